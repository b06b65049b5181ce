/*
 * Wraps a native barcode block that is reached through its table of function pointers: each member
 * reads one slot from the table captured at construction, turns it into a delegate, and calls it
 * with the native instance pointer. A negative returned status is turned into an exception.
 * Getters pass the address of a local that the native side fills. Interface results come back as
 * raw pointers and are wrapped in new managed objects, with a zero pointer becoming null. Slots 7
 * to 29 serve the general block members and slots 30 to 44 the barcode-specific ones, while slots
 * 1 and 2 adjust the native reference count used by AddRef, Release and disposal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
#pragma warning disable CS1591

namespace FREngine
{
    /// <summary>
    /// Holds one native pointer in __Instance and the table pointer read from it in
    /// __OriginalVTables[0]. Every member goes through these two values, so both must stay valid
    /// for as long as the wrapper is used.
    /// </summary>
    internal unsafe class IBarcodeBlockInternal : IBarcodeBlock, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the __Internal struct with AllocHGlobal and
        /// copies the struct into it. The copy lives outside the managed heap, where the garbage
        /// collector cannot move it. The returned pointer is what the by-value constructor hands to
        /// the pointer constructor.
        /// </summary>
        private static void* __CopyValue(IBarcodeBlock.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IBarcodeBlock.__Internal));
            *(IBarcodeBlock.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Builds a wrapper around a copy of a by-value struct. The pointer constructor runs first
        /// on the copied memory. This body then marks the instance as owned and records it in
        /// NativeToManagedMap under its native address.
        /// </summary>
        internal IBarcodeBlockInternal(IBarcodeBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native object without copying it and without marking ownership. The
        /// base constructor is given a null struct pointer, and the fields are set here instead.
        /// </summary>
        internal IBarcodeBlockInternal(void* native, bool skipVTables = false)
            : base((IBarcodeBlock.__Internal*) null)
        {
            // With an adjustment of 0, __Instance + __PointerAdjustment equals __Instance, so the
            // barcode-specific members and the general block members pass the same address.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of the native object is the address of its function
            // table. It is read once here and reused by every call, so later members never read
            // the object's header again.
            __OriginalVTables = new[] { ((void**) __Instance)[0] };
        }
        
        public override ImageProcessingParams GetImageProcessingParams()
        {
            ImageProcessingParams __result0 = null;
            // Slot 30 lies at byte offset 240 from the table start in a 64-bit process (30 × 8)
            // and at offset 120 in a 32-bit one. The delegate is rebuilt on every call.
            var __slot = ((void**) __OriginalVTables[0])[30]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // __result0 is always null here, so __result1 starts as IntPtr.Zero. The native method
            // writes an interface pointer into it through the address passed on the next line.
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance + __PointerAdjustment, new IntPtr(&__result1));
            // A negative status throws the matching exception before the output is read; zero and
            // positive statuses return normally.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer after success maps to null. Otherwise
            // IImageProcessingParams.__CreateInstance wraps the pointer, and the cast to
            // ImageProcessingParams throws InvalidCastException if the created object is not of
            // that type.
            __result0 = __result1 == IntPtr.Zero ? null : (ImageProcessingParams) IImageProcessingParams.__CreateInstance(__result1);
            return __result0;
        }
        
        public override void PutImageProcessingParams(ImageProcessingParams Value)
        {
            // Slot 31 receives the argument's native address, or a zero pointer when Value is
            // null. Any refusal comes back as a failing status, which then throws.
            var __slot = ((void**) __OriginalVTables[0])[31]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = (Value == null ? IntPtr.Zero : Value.__Instance);
            var __ret = __ptr(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override BarcodeParams GetBarcodeParams()
        {
            BarcodeParams __result0 = null;
            // Follows the same output-pointer pattern as GetImageProcessingParams through slot 32,
            // and wraps a non-zero result with IBarcodeParams.__CreateInstance.
            var __slot = ((void**) __OriginalVTables[0])[32]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance + __PointerAdjustment, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : (BarcodeParams) IBarcodeParams.__CreateInstance(__result1);
            return __result0;
        }
        
        public override void PutBarcodeParams(BarcodeParams Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[33]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // A null Value sends zero to slot 33; otherwise the wrapper's __Instance is sent.
            var __arg0 = (Value == null ? IntPtr.Zero : Value.__Instance);
            var __ret = __ptr(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override BarcodeTypeEnum GetBarcodeType()
        {
            // Left unassigned in C#: the native call in slot 34 writes the enum directly through
            // its address. No wrapping is needed because an enum is a plain value.
            BarcodeTypeEnum __result0;
            var __slot = ((void**) __OriginalVTables[0])[34]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BarcodeTypeEnumPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override IBarcodeText GetBarcodeText()
        {
            IBarcodeText __result0 = null;
            // Slot 35 returns an interface pointer that is wrapped by
            // IBarcodeText.__CreateInstance, or null when the pointer is zero.
            var __slot = ((void**) __OriginalVTables[0])[35]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance + __PointerAdjustment, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IBarcodeText.__CreateInstance(__result1);
            return __result0;
        }
        
        public override void PutBarcodeText(IBarcodeText Value)
        {
            // Slot 36 receives Value's native address, or zero for null.
            var __slot = ((void**) __OriginalVTables[0])[36]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = (Value == null ? IntPtr.Zero : Value.__Instance);
            var __ret = __ptr(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override BarcodeSupplementTypeEnum GetSupplementType()
        {
            BarcodeSupplementTypeEnum __result0;
            // Slot 37 writes the supplement kind straight into the local enum.
            var __slot = ((void**) __OriginalVTables[0])[37]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BarcodeSupplementTypeEnumPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override string GetSupplementValue()
        {
            string value = "";
            // The string is passed by reference to slot 38. How the native characters become a
            // .NET string is decided by the marshaling of the Func_int_IntPtr_charPtrPtr delegate
            // type.
            var __slot = ((void**) __OriginalVTables[0])[38]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            return value;
        }
        
        public override string GetText()
        {
            string value = "";
            // Uses the same by-reference string pattern as GetSupplementValue, through slot 39.
            var __slot = ((void**) __OriginalVTables[0])[39]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            return value;
        }
        
        public override void CopyFrom(IBarcodeBlock From)
        {
            // From is read only for its __Instance; the call goes through slot 40 of this object's
            // table, not From's. A null From sends zero.
            var __slot = ((void**) __OriginalVTables[0])[40]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = (From == null ? IntPtr.Zero : From.__Instance);
            var __ret = __ptr(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override IText GetEditableText()
        {
            IText __result0 = null;
            // Slot 41 yields an editable text object, wrapped by IText.__CreateInstance or null
            // for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[41]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance + __PointerAdjustment, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IText.__CreateInstance(__result1);
            return __result0;
        }
        
        public override int GetQrCodeSequenceIndex()
        {
            int __result0 = default(int);
            // Starts at 0 via default(int), and the native call in slot 42 overwrites it. On a
            // failing status the method throws instead of returning that 0.
            var __slot = ((void**) __OriginalVTables[0])[42]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override int GetQrCodeSequenceCount()
        {
            int __result0 = default(int);
            // Slot 43 fills the count through the same pointer-to-int pattern.
            var __slot = ((void**) __OriginalVTables[0])[43]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override int GetQrCodeSequenceId()
        {
            int __result0 = default(int);
            // Slot 44 fills the identifier through the same pointer-to-int pattern.
            var __slot = ((void**) __OriginalVTables[0])[44]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override IEngine GetApplication()
        {
            IEngine __result0 = null;
            // From here down, the general block members pass __Instance without
            // __PointerAdjustment. Because the constructor fixes the adjustment at 0, the address
            // matches the one used above.
            var __slot = ((void**) __OriginalVTables[0])[7]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IEngine.__CreateInstance(__result1);
            return __result0;
        }
        
        public override BlockTypeEnum getType()
        {
            BlockTypeEnum __result0;
            // Slot 8 writes the block's kind into the local enum.
            var __slot = ((void**) __OriginalVTables[0])[8]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override IRegion GetRegion()
        {
            IRegion __result0 = null;
            // Slot 9 returns the region pointer, which is wrapped by IRegion.__CreateInstance or
            // becomes null.
            var __slot = ((void**) __OriginalVTables[0])[9]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IRegion.__CreateInstance(__result1);
            return __result0;
        }
        
        public override void PutRegion(IRegion Value)
        {
            // Slot 10 receives the region's native address, or zero for null.
            var __slot = ((void**) __OriginalVTables[0])[10]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = (Value == null ? IntPtr.Zero : Value.__Instance);
            var __ret = __ptr(__Instance, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override int GetBackgroundColor()
        {
            int value = default(int);
            // Slot 13 fills an int that is returned exactly as the native side wrote it, with no
            // conversion.
            var __slot = ((void**) __OriginalVTables[0])[13]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, &value);
            Marshal.ThrowExceptionForHR(__ret);
            return value;
        }
        
        public override string GetName()
        {
            string value = "";
            // Slot 14 fills the name through by-reference string marshaling.
            var __slot = ((void**) __OriginalVTables[0])[14]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            return value;
        }
        
        public override void PutName(string Value)
        {
            // Slot 15 receives Value through the Func_int_IntPtr_charPtr delegate's string
            // marshaling.
            var __slot = ((void**) __OriginalVTables[0])[15]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override string GetDescription()
        {
            string value = "";
            // Slot 16 fills the description by reference.
            var __slot = ((void**) __OriginalVTables[0])[16]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            return value;
        }
        
        public override void PutDescription(string Value)
        {
            // Slot 17 receives the new description string.
            var __slot = ((void**) __OriginalVTables[0])[17]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override BlockLayerTypeEnum GetBlockLayerType()
        {
            BlockLayerTypeEnum __result0;
            // Slot 18 writes the layer kind into the local enum.
            var __slot = ((void**) __OriginalVTables[0])[18]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, &__result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        
        public override void Move(int DeltaX, int DeltaY)
        {
            // Both offsets go to slot 19 unchanged: Move(10, -5) passes 10 and -5 as two separate
            // ints after the instance pointer.
            var __slot = ((void**) __OriginalVTables[0])[19]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_int>(new IntPtr(__slot));
            var __ret = __ptr(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override ITextBlock GetAsTextBlock()
        {
            ITextBlock __result0 = null;
            // Slot 20 gives a text-block view. If the native side reports success but writes zero,
            // the result is null; a failing status throws instead, so callers must handle both
            // outcomes.
            var __slot = ((void**) __OriginalVTables[0])[20]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ITextBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override IBarcodeBlock GetAsBarcodeBlock()
        {
            IBarcodeBlock __result0 = null;
            // Slot 21 returns a new wrapper from IBarcodeBlock.__CreateInstance rather than this,
            // even when the returned pointer equals __Instance.
            var __slot = ((void**) __OriginalVTables[0])[21]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IBarcodeBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override IRasterPictureBlock GetAsRasterPictureBlock()
        {
            IRasterPictureBlock __result0 = null;
            // Slot 22 gives a raster-picture view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[22]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IRasterPictureBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override ITableBlock GetAsTableBlock()
        {
            ITableBlock __result0 = null;
            // Slot 23 gives a table view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[23]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ITableBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override ICheckmarkBlock GetAsCheckmarkBlock()
        {
            ICheckmarkBlock __result0 = null;
            // Slot 24 gives a checkmark-block view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[24]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ICheckmarkBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override ICheckmarkGroup GetAsCheckmarkGroup()
        {
            ICheckmarkGroup __result0 = null;
            // Slot 25 gives a checkmark-group view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[25]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ICheckmarkGroup.__CreateInstance(__result1);
            return __result0;
        }
        
        public override ISeparatorBlock GetAsSeparatorBlock()
        {
            ISeparatorBlock __result0 = null;
            // Slot 26 gives a separator-block view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[26]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ISeparatorBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override ISeparatorGroup GetAsSeparatorGroup()
        {
            ISeparatorGroup __result0 = null;
            // Slot 27 gives a separator-group view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[27]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : ISeparatorGroup.__CreateInstance(__result1);
            return __result0;
        }
        
        public override IVectorPictureBlock GetAsVectorPictureBlock()
        {
            IVectorPictureBlock __result0 = null;
            // Slot 28 gives a vector-picture view, with null for a zero pointer.
            var __slot = ((void**) __OriginalVTables[0])[28]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IVectorPictureBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public override IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            IAutoAnalysisBlock __result0 = null;
            // Slot 29 gives an auto-analysis view, the last of the conversion slots 20 to 29.
            var __slot = ((void**) __OriginalVTables[0])[29]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __result1 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ret = __ptr(__Instance, new IntPtr(&__result1));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __result1 == IntPtr.Zero ? null : IAutoAnalysisBlock.__CreateInstance(__result1);
            return __result0;
        }
        
        public virtual uint AddRef()
        {
            // Slot 1 returns the reference count itself rather than a status, so its result is not
            // passed to ThrowExceptionForHR.
            var __slot = ((void**) __OriginalVTables[0])[1]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance);
            return __ret;
        }
        
        public virtual uint Release()
        {
            // Slot 2 returns the count that remains after the call. Once it reaches zero,
            // __Instance must not be used again.
            var __slot = ((void**) __OriginalVTables[0])[2]; var __ptr = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __ptr(__Instance);
            return __ret;
        }
        
        public override void Dispose()
        {
            // Runs the shared disposal with disposing set to true. It then removes this object
            // from the finalizer queue, so the finalizer does not call Release a second time.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __referenceReleased;
        
        public override void Dispose(bool disposing)
        {
            // Release runs whether disposing is true or false, so both explicit disposal and
            // finalization give up one native reference before the base class's disposal runs.
            // The native reference is given up only once, however often Dispose is called.
            if (!__referenceReleased)
            {
                __referenceReleased = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        ~IBarcodeBlockInternal()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization. It
            // passes disposing as false, so the same Release path runs from the finalizer thread.
            Dispose(disposing: false);
        }
    }
}
#pragma warning restore CS1591
