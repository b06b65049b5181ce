/*
 * Forwards block operations to a native object reached through a raw interface pointer, calling
 * the function stored at a fixed index of that object's method table. Each call reads its slot
 * from the table captured at construction, builds a delegate, passes the object pointer first, and
 * turns a failing HRESULT into an exception. Native code writes numbers and enums straight into
 * the return variable. Interface results arrive as raw pointers that are handed to a
 * __CreateInstance method or mapped to null. Disposal and finalization both end in one Release on
 * the native reference count.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Every override reads a pointer from __OriginalVTables[0] plus a slot index, so each index
    /// must match the native method order exactly. A wrong index calls a different native function
    /// through a mismatched signature.
    /// </summary>
    internal unsafe class IBlockInternal : IBlock, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct, copies the struct into it and
        /// returns the address, so the wrapper points at a heap copy rather than at the caller's
        /// value.
        /// </summary>
        private static unsafe void* __CopyValue(IBlock.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IBlock.__Internal));
            *(IBlock.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when only the struct value is available. The copy made by __CopyValue goes to the
        /// pointer constructor, which runs first, so __Instance and the method table are already
        /// set when the lines below execute.
        /// </summary>
        internal IBlockInternal(IBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks that the native memory came from this wrapper's own allocation rather than
            // from a pointer handed in.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address so lookups for the same pointer can
            // find this managed object; the pointer constructor alone never registers.
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native object without copying it; __ownsNativeInstance is set only
        /// when the struct constructor above chains here.
        /// </summary>
        internal unsafe IBlockInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // Both constructors set this to zero, so __Instance + __PointerAdjustment in the calls
            // below equals __Instance.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // A COM object's first pointer-sized field is its method table pointer. Reading it
            // once here fixes the table that all later calls index into.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Out-pointer pattern shared by every interface-returning getter. A local pointer starts
        /// at zero and its address goes to native code; after the HRESULT check, whatever pointer
        /// was left there decides the result.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // Slot 7 is the lowest index this class calls besides AddRef and Release.
            // ILayoutBlocksInternal uses slot 7 for GetEnumerator, so slot numbers only make sense
            // per interface.
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 7);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null here, so __arg1 always starts as IntPtr.Zero before native code
            // writes to it.
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            // ThrowExceptionForHR throws only for failure codes, that is, negative HRESULTs.
            // Success codes, including S_FALSE, pass through and the out value is used as written.
            Marshal.ThrowExceptionForHR(____result);
            // A zero pointer after success becomes null; any other pointer is handed to
            // IEngine.__CreateInstance to build the result.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Enum getter: the native function writes through ___Type, which points at __ret itself,
        /// so no conversion step follows the call.
        /// </summary>
        public override unsafe global::FREngine.BlockTypeEnum getType()
        {
            var __ret = default(global::FREngine.BlockTypeEnum);
            var ___Type = &__ret;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 8);
            var __call = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            // If the call fails, the exception is thrown before __ret is returned, so callers
            // never receive the default enum value from a failed call.
            var ____result = __call(__Instance + __PointerAdjustment, ___Type);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override unsafe global::FREngine.IRegion GetRegion()
        {
            var __ret = default(global::FREngine.IRegion);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 9);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// A null Value is passed as a zero pointer. Native code alone decides whether to accept
        /// it, and the HRESULT checked below reports that decision.
        /// </summary>
        public override unsafe void PutRegion(global::FREngine.IRegion Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 10);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance;
            var ____result = __call(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Returns the color exactly as native code writes the int; no unpacking or range check
        /// happens here.
        /// </summary>
        public override unsafe int GetBackgroundColor()
        {
            var __ret = default(int);
            var ___pColor = &__ret;
            // Slot 13 follows PutRegion's 10, and this class never calls 11 or 12. Each method's
            // slot must therefore be copied exactly rather than counted from its neighbours.
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 13);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____result = __call(__Instance + __PointerAdjustment, ___pColor);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// String getter: __ret starts as an empty string and is passed by reference so the native
        /// call can replace it. After a failing HRESULT the exception keeps the empty string from
        /// reaching the caller.
        /// </summary>
        public override unsafe string GetName()
        {
            var __ret = (string) "";
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 14);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var ____result = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// Passes the managed string as the single argument after the object pointer; the
        /// Func_int_IntPtr_charPtr delegate type governs how it is converted for native code.
        /// </summary>
        public override unsafe void PutName(string Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 15);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____result = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Same by-reference string pattern as GetName, at slot 16.
        /// </summary>
        public override unsafe string GetDescription()
        {
            var __ret = (string) "";
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 16);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var ____result = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// Setter paired with GetDescription: slot 17 directly follows the getter's 16, just as
        /// PutName's 15 follows GetName's 14.
        /// </summary>
        public override unsafe void PutDescription(string Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 17);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____result = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Enum out-pointer pattern again: ___layerType aliases __ret, so the native write is the
        /// return value.
        /// </summary>
        public override unsafe global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            var __ret = default(global::FREngine.BlockLayerTypeEnum);
            var ___layerType = &__ret;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 18);
            var __call = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            var ____result = __call(__Instance + __PointerAdjustment, ___layerType);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// Both offsets are passed by value in DeltaX, DeltaY order; for example, Move(10, -5)
        /// sends 10 and -5 unchanged. Any failure surfaces only as the exception below.
        /// </summary>
        public override unsafe void Move(int DeltaX, int DeltaY)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 19);
            var __call = (Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int));
            var ____result = __call(__Instance + __PointerAdjustment, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// The typed view getters from here through GetAsAutoAnalysisBlock differ only in slot (20
        /// to 29) and in which __CreateInstance builds the result. Each returns null when native
        /// code leaves the pointer at zero after a successful call.
        /// </summary>
        public override unsafe global::FREngine.ITextBlock GetAsTextBlock()
        {
            var __ret = default(global::FREngine.ITextBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 20);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            // Example: if the call succeeds and __arg1 is still IntPtr.Zero, this yields null. If
            // native code wrote a nonzero pointer, ITextBlock.__CreateInstance builds the result
            // from it.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITextBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Barcode view at slot 21, with the same out-pointer and null-on-zero rules as
        /// GetAsTextBlock.
        /// </summary>
        public override unsafe global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            var __ret = default(global::FREngine.IBarcodeBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 21);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IBarcodeBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Raster picture view at slot 22.
        /// </summary>
        public override unsafe global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            var __ret = default(global::FREngine.IRasterPictureBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 22);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IRasterPictureBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Table view at slot 23; this method builds the result from the raw pointer alone and does
        /// not consult NativeToManagedMap.
        /// </summary>
        public override unsafe global::FREngine.ITableBlock GetAsTableBlock()
        {
            var __ret = default(global::FREngine.ITableBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 23);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITableBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Checkmark view at slot 24.
        /// </summary>
        public override unsafe global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            var __ret = default(global::FREngine.ICheckmarkBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 24);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ICheckmarkBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Checkmark group view at slot 25.
        /// </summary>
        public override unsafe global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            var __ret = default(global::FREngine.ICheckmarkGroup);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 25);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ICheckmarkGroup.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Separator view at slot 26.
        /// </summary>
        public override unsafe global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            var __ret = default(global::FREngine.ISeparatorBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 26);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISeparatorBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Separator group view at slot 27.
        /// </summary>
        public override unsafe global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            var __ret = default(global::FREngine.ISeparatorGroup);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 27);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISeparatorGroup.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Vector picture view at slot 28.
        /// </summary>
        public override unsafe global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            var __ret = default(global::FREngine.IVectorPictureBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 28);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IVectorPictureBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Auto-analysis view at slot 29, the highest slot this class calls.
        /// </summary>
        public override unsafe global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            var __ret = default(global::FREngine.IAutoAnalysisBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 29);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IAutoAnalysisBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Slot 1 of a COM method table is AddRef. Its result is returned without an HRESULT check
        /// because AddRef returns the new reference count, not a status.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 1);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Slot 2 is Release, which decrements the native reference count and returns the new
        /// count. The native object may free itself when the count reaches zero.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 2);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Runs disposal explicitly, then SuppressFinalize stops the finalizer from calling
        /// Dispose(false) and issuing a second Release.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// The first call issues the one Release before handing over to the base class, whether
        /// disposing is true or false.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Runs only if Dispose was never called, since Dispose suppresses finalization; it
        /// releases the native reference with disposing set to false.
        /// </summary>
        ~IBlockInternal()
        {
            Dispose(disposing: false);
        }
        
    }
}
