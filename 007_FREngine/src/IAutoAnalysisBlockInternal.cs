/*
 * Wraps one native COM-style block object so managed callers can read and change it through
 * ordinary methods. The native address is held in __Instance, and a snapshot of the object's
 * virtual-function table is held in __OriginalVTables. Every member reads one slot from that table
 * and turns it into a delegate. It then calls that delegate with __Instance as the first argument
 * and turns a failing HRESULT into an exception. Members that return objects wrap the returned
 * address in a new managed wrapper, or return null when a successful call yields a zero address.
 * Reference counts change only through AddRef and Release, and both disposal and finalization call
 * Release before passing control to the base class.
 */
using FREngine;
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Implements IAutoAnalysisBlock over a native object, and also implements IDisposable so that
    /// the object's reference is dropped when the wrapper is disposed or finalized.
    /// </summary>
    internal unsafe class IAutoAnalysisBlockInternal : IAutoAnalysisBlock, IDisposable
    {
        // Helper to clone values
        private static unsafe void* __CopyValue(IAutoAnalysisBlock.__Internal native)
        {
            // AllocHGlobal memory lies outside the garbage-collected heap, so it keeps a fixed
            // address that the wrapper can store as __Instance.
            IntPtr ptr = Marshal.AllocHGlobal(sizeof(global::FREngine.IAutoAnalysisBlock.__Internal));
            *(global::FREngine.IAutoAnalysisBlock.__Internal*) ptr = native;
            // Returns the raw pointer for the chained pointer constructor to use as the native
            // address.
            return ptr.ToPointer();
        }

        /// <summary>
        /// Value constructor: __CopyValue first copies the struct to unmanaged memory, and the
        /// pointer constructor then runs on that copy, so __Instance ends up pointing at the copy
        /// rather than at the argument.
        /// </summary>
        internal IAutoAnalysisBlockInternal(global::FREngine.IAutoAnalysisBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this path sets ownership, because only here does the wrapper allocate the
            // native memory itself; the pointer constructor does not set this flag.
            __ownsNativeInstance = true;
            // This line runs after the chained constructor, so __Instance is already the copy's
            // address when it becomes the map key; because the indexer assigns, any earlier entry
            // for the same address is replaced.
            IBlock.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Pointer constructor: wraps an existing native object without copying it; the skipVTables
        /// argument is accepted but not read here.
        /// </summary>
        internal IAutoAnalysisBlockInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With zero adjustment, __Instance is exactly the native address that was passed in.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the native address, which for a COM object is
            // its vtable pointer, and stores it as the only table. Every method below indexes this
            // snapshot, so the native pointer must be non-zero and valid when this runs.
            __OriginalVTables = new void*[] { *((void**) __Instance) };
        }

        #region IAutoAnalysisBlock

        public override global::FREngine.IEngine GetApplication()
        {
            // Slot 7 of the table; each slot is one pointer wide, so in a 64-bit process this
            // entry lies 7 × 8 = 56 bytes past the table start. The delegate is built anew on
            // every call and is not cached.
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[7]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Starts at zero so that the null check below has a defined value to compare against.
            var __ret = IntPtr.Zero;
            // The native method writes the engine's address into __ret through the pointer passed
            // as the second argument, and its int return value is an HRESULT.
            var ___retVal = ___GetApplicationDelegate(__Instance, new IntPtr(&__ret));
            // A negative HRESULT becomes an exception here, before __ret is read, so a failed call
            // never produces a wrapper. Success codes, including positive ones, pass through.
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IEngine __result0;
            // A zero address from a successful call becomes null; any other address is wrapped by
            // IEngine.__CreateInstance with false as its second argument, which is the same flag
            // every GetAs method passes.
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.BlockTypeEnum getType()
        {
            // The native call fills enum results by address, writing straight into __ret, which
            // starts at the enum's zero value.
            var __ret = new global::FREngine.BlockTypeEnum();
            var ___getTypeDelegate = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[8]), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr));
            var ___retVal = ___getTypeDelegate(__Instance, &__ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            return __ret;
        }

        public override global::FREngine.IRegion GetRegion()
        {
            // Slot 9 reads the region and slot 10 in PutRegion writes it, so the two methods form
            // a get/put pair on the same native property.
            var ___GetRegionDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[9]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetRegionDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IRegion __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IRegion.__CreateInstance(__ret, false);
            return __result0;
        }

        public override void PutRegion(global::FREngine.IRegion Value)
        {
            var ___PutRegionDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[10]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null region is sent as a zero address, so null is forwarded to the native side
            // rather than rejected here. Otherwise the region's own __Instance is passed, and its
            // reference count is not touched on this side.
            var ___retVal = ___PutRegionDelegate(__Instance, ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
        }

        public override int GetBackgroundColor()
        {
            // The native call writes the colour as one raw int, and it is returned unchanged
            // without being split into components.
            var __ret = new int();
            var ___GetBackgroundColorDelegate = (Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[13]), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ___retVal = ___GetBackgroundColorDelegate(__Instance, &__ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            return __ret;
        }

        public override string GetName()
        {
            // The marshalled delegate fills the name through the ref parameter; the empty string
            // comes back only if the call leaves that reference unchanged.
            var name = "";
            var ___GetNameDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[14]), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var ___retVal = ___GetNameDelegate(__Instance, ref name);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            return name;
        }

        public override void PutName(string Value)
        {
            // The managed string goes to the delegate as it is, and the delegate's marshalling
            // handles conversion to the native string type.
            var ___PutNameDelegate = (Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[15]), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ___retVal = ___PutNameDelegate(__Instance, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
        }

        public override string GetDescription()
        {
            // Works the same way as GetName, but reads slot 16; PutDescription writes through slot
            // 17.
            var description = "";
            var ___GetDescriptionDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[16]), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var ___retVal = ___GetDescriptionDelegate(__Instance, ref description);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            return description;
        }

        public override void PutDescription(string Value)
        {
            var ___PutDescriptionDelegate = (Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[17]), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ___retVal = ___PutDescriptionDelegate(__Instance, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
        }

        public override global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            // Uses slot 18 and the same fill-by-address pattern as getType.
            var __ret = new global::FREngine.BlockLayerTypeEnum();
            var ___GetBlockLayerTypeDelegate = (Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[18]), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr));
            var ___retVal = ___GetBlockLayerTypeDelegate(__Instance, &__ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            return __ret;
        }

        /// <summary>
        /// The offsets are passed straight through, so Move(10, -5) asks the native block to shift
        /// 10 units along X and 5 units back along Y. Any unit or bounds handling happens on the
        /// native side.
        /// </summary>
        public override void Move(int DeltaX, int DeltaY)
        {
            var ___MoveDelegate = (Delegates.Func_int_IntPtr_int_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[19]), typeof(Delegates.Func_int_IntPtr_int_int));
            var ___retVal = ___MoveDelegate(__Instance, DeltaX, DeltaY);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
        }

        public override global::FREngine.ITextBlock GetAsTextBlock()
        {
            // Each GetAs method asks the native object, through its own slot from 20 to 29, for a
            // view of itself as another block kind. A successful call that yields a zero address
            // returns null instead of throwing.
            var ___GetAsTextBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[20]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsTextBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ITextBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ITextBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            // Uses slot 21 and the same shape as GetAsTextBlock: if the call fails it throws, if
            // the address is zero it returns null, and otherwise it returns a fresh barcode
            // wrapper.
            var ___GetAsBarcodeBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[21]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsBarcodeBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IBarcodeBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IBarcodeBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            var ___GetAsRasterPictureBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[22]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsRasterPictureBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IRasterPictureBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IRasterPictureBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.ITableBlock GetAsTableBlock()
        {
            // Slot 23; as with the other views, the result's second __CreateInstance argument is
            // false.
            var ___GetAsTableBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[23]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsTableBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ITableBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ITableBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            var ___GetAsCheckmarkBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[24]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsCheckmarkBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ICheckmarkBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ICheckmarkBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            // Slot 25 returns a group view rather than a single block, but the address handling is
            // the same as for the block views.
            var ___GetAsCheckmarkGroupDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[25]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsCheckmarkGroupDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ICheckmarkGroup __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ICheckmarkGroup.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            var ___GetAsSeparatorBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[26]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsSeparatorBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ISeparatorBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ISeparatorBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            var ___GetAsSeparatorGroupDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[27]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsSeparatorGroupDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.ISeparatorGroup __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.ISeparatorGroup.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            var ___GetAsVectorPictureBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[28]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsVectorPictureBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IVectorPictureBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IVectorPictureBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            // Slot 29 returns a view of this block's own kind, and
            // IAutoAnalysisBlock.__CreateInstance wraps the returned native address again.
            var ___GetAsAutoAnalysisBlockDelegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[29]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            var ___retVal = ___GetAsAutoAnalysisBlockDelegate(__Instance, new IntPtr(&__ret));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retVal);
            global::FREngine.IAutoAnalysisBlock __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IAutoAnalysisBlock.__CreateInstance(__ret, false);
            return __result0;
        }

        public virtual uint AddRef()
        {
            // Slots 1 and 2 hold AddRef and Release in the standard COM IUnknown layout. Both
            // return the count that the native object reports, and unlike the other members they
            // return no HRESULT to check.
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[1]), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(((void**) __OriginalVTables[0])[2]), typeof(Delegates.Func_uint_IntPtr));
            // Each call drops one reference, and a COM object may free itself when its count
            // reaches zero. After that, the table snapshot and __Instance no longer refer to a
            // live object.
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        #endregion

        private bool __releasedOnce;

        public override void Dispose()
        {
            // Runs the release path, and SuppressFinalize then stops the finalizer from calling
            // Release a second time for the same wrapper.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(bool disposing)
        {
            // Release runs once, on the first call, whether disposing is true or false, and it runs
            // before the base class's own cleanup.
            if (__releasedOnce) return;
            __releasedOnce = true;
            Release();
            base.Dispose(disposing);
        }

        ~IAutoAnalysisBlockInternal()
        {
            // The finalizer passes false, so the base class is told that it is running from
            // finalization rather than from an explicit Dispose call.
            Dispose(disposing: false);
        }
    }
}
