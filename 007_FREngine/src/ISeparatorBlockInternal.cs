/*
 * Wraps a native separator block so managed callers can read and change its separator kind, start
 * and end coordinates and precise width. It also exposes the shared block members: region, name,
 * description, moving and conversion to other block kinds. Every member follows one path: look up
 * a function pointer in the native object's virtual table at a fixed byte offset, turn it into a
 * delegate, call it with the native instance pointer, and turn a failing HRESULT into an
 * exception. Interface results come back as raw pointers, which are wrapped in new managed
 * objects, or become null when the pointer is zero. The native reference is dropped through
 * Release when the wrapper is disposed or finalized.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Holds the native instance pointer in __Instance and the object's virtual table pointer in
    /// __OriginalVTables; the pointer constructor sets both before any member can run, and every
    /// call depends on them.
    /// </summary>
    internal unsafe class ISeparatorBlockInternal : ISeparatorBlock, IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into unmanaged memory from Marshal.AllocHGlobal, sized
        /// by sizeof of the struct; the returned pointer is what __Instance ends up holding.
        /// </summary>
        private static unsafe void* __CopyValue(ISeparatorBlock.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ISeparatorBlock.__Internal));
            *(ISeparatorBlock.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance is already set when the lines
        /// below run.
        /// </summary>
        internal ISeparatorBlockInternal(ISeparatorBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks this wrapper as owner of the copy made by __CopyValue.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address so a later lookup of that address
            // finds this object; an earlier entry for the same address is replaced.
            IBlock.NativeToManagedMap[__Instance] = this;
        }
    
        /// <summary>
        /// Wraps an existing native pointer without copying it; the base gets null and false, so
        /// the state is filled in here instead.
        /// </summary>
        internal ISeparatorBlockInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of a native interface object is its virtual table
            // pointer; it is read once here and reused for every later call.
            __OriginalVTables = new void*[]{*(void**) __Instance};
        }

        /// <summary>
        /// Turns the function pointer stored at a byte offset in the captured table into a delegate
        /// of type T, building a new delegate on every call. The offsets step by 8, one 64-bit
        /// pointer per slot, so offset 240 is slot 30 and offsets 8 and 16 are slots 1 and 2, the
        /// standard COM AddRef and Release.
        /// </summary>
        private T GetVTableDelegate<T>(int offset) where T : Delegate
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + offset);
            // The cast goes through object because GetDelegateForFunctionPointer returns Delegate,
            // which cannot be cast to a generic T directly.
            return (T) (object) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(T));
        }
    
        /// <summary>
        /// Separator-specific members sit at offsets 240 to 336, after the shared block members,
        /// which start at 56.
        /// </summary>
        public override SeparatorTypeEnum GetSeparatorType()
        {
            SeparatorTypeEnum __out0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_FREngine_SeparatorTypeEnumPtr>(240);
            // __PointerAdjustment is set to 0 in the constructor, so this passes the same address
            // as __Instance; the native call writes the enum through the address of __out0.
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            // ThrowExceptionForHR throws only for failure HRESULTs, so a successful call falls
            // through and returns the value written into __out0.
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutSeparatorType(SeparatorTypeEnum Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_FREngine_SeparatorTypeEnum>(248);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override int GetStartPointX()
        {
            // Starts at 0 and is overwritten by the native getter through its address; the
            // coordinate getters and setters below follow the same pattern at consecutive offsets
            // 256 to 312, getter before setter, X before Y.
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(256);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutStartPointX(int Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int>(264);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override int GetStartPointY()
        {
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(272);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutStartPointY(int Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int>(280);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override int GetEndPointX()
        {
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(288);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutEndPointX(int Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int>(296);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override int GetEndPointY()
        {
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(304);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutEndPointY(int Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int>(312);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        /// <summary>
        /// Reads the precise width the same way as the coordinates, at offset 320, with its setter
        /// at 328.
        /// </summary>
        public override int GetPreciseWidth()
        {
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(320);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutPreciseWidth(int Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int>(328);
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override void CopyFrom(ISeparatorBlock From)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(336);
            // A null source is sent as a zero pointer rather than rejected in managed code, so the
            // native method decides how an empty source is handled.
            var __arg0 = From is null ? IntPtr.Zero : From.__Instance;
            var __ret = __func(( /*native*/__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        /// <summary>
        /// Returns the owning engine as a wrapper around the pointer the native call writes out.
        /// </summary>
        public override IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(56);
            var __arg0 = IntPtr.Zero;
            // The native method receives the address of __arg0 and writes an interface pointer
            // into it; __arg0 starts at zero, so a successful call that writes nothing yields null
            // below.
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer maps to null; any other pointer is passed to the target type's
            // __CreateInstance to get the managed wrapper.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IEngine) IEngine.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        /// <summary>
        /// Shared block members from here on pass __Instance directly, without __PointerAdjustment.
        /// </summary>
        public override BlockTypeEnum getType()
        {
            BlockTypeEnum __out0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr>(64);
            var __ret = __func(__Instance, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        /// <summary>
        /// Returns null when the native call writes a zero region pointer.
        /// </summary>
        public override IRegion GetRegion()
        {
            global::FREngine.IRegion __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(72);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IRegion) IRegion.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override void PutRegion(IRegion Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(80);
            // As in CopyFrom, a null region is passed as a zero pointer.
            var __arg0 = Value is null ? IntPtr.Zero : Value.__Instance;
            var __ret = __func(__Instance, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override int GetBackgroundColor()
        {
            int __out0 = 0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_intPtr>(104);
            var __ret = __func(__Instance, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override string GetName()
        {
            string __out0 = "";
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_charPtrPtr>(112);
            // The string travels through a by-ref delegate parameter whose marshaling is fixed by
            // the Func_int_IntPtr_charPtrPtr declaration; __out0 holds whatever the call returns.
            var __ret = __func(__Instance, ref __out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutName(string Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_charPtr>(120);
            // The managed string is handed straight to the delegate, which marshals it according
            // to its own declaration.
            var __ret = __func(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override string GetDescription()
        {
            string __out0 = "";
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_charPtrPtr>(128);
            var __ret = __func(__Instance, ref __out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        public override void PutDescription(string Value)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_charPtr>(136);
            var __ret = __func(__Instance, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        public override BlockLayerTypeEnum GetBlockLayerType()
        {
            BlockLayerTypeEnum __out0;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr>(144);
            var __ret = __func(__Instance, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }
    
        /// <summary>
        /// Both deltas are passed unchanged, including zero or negative values, and a failure
        /// HRESULT from the native move is thrown as an exception.
        /// </summary>
        public override void Move(int DeltaX, int DeltaY)
        {
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_int_int>(152);
            var __ret = __func(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(__ret);
        }
    
        /// <summary>
        /// Each GetAs member asks the native object for a view of itself as another block kind, at
        /// offsets 160 through 232 in steps of 8; a zero pointer, returned as null, means the
        /// native side gave no such view.
        /// </summary>
        public override ITextBlock GetAsTextBlock()
        {
            global::FREngine.ITextBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(160);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ITextBlock) ITextBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override IBarcodeBlock GetAsBarcodeBlock()
        {
            global::FREngine.IBarcodeBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(168);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IBarcodeBlock) IBarcodeBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override IRasterPictureBlock GetAsRasterPictureBlock()
        {
            global::FREngine.IRasterPictureBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(176);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IRasterPictureBlock) IRasterPictureBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override ITableBlock GetAsTableBlock()
        {
            global::FREngine.ITableBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(184);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ITableBlock) ITableBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override ICheckmarkBlock GetAsCheckmarkBlock()
        {
            global::FREngine.ICheckmarkBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(192);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ICheckmarkBlock) ICheckmarkBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override ICheckmarkGroup GetAsCheckmarkGroup()
        {
            global::FREngine.ICheckmarkGroup __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(200);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ICheckmarkGroup) ICheckmarkGroup.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override ISeparatorBlock GetAsSeparatorBlock()
        {
            global::FREngine.ISeparatorBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(208);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ISeparatorBlock) ISeparatorBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override ISeparatorGroup GetAsSeparatorGroup()
        {
            global::FREngine.ISeparatorGroup __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(216);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ISeparatorGroup) ISeparatorGroup.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        public override IVectorPictureBlock GetAsVectorPictureBlock()
        {
            global::FREngine.IVectorPictureBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(224);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IVectorPictureBlock) IVectorPictureBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        /// <summary>
        /// This last conversion, at 232, is the slot just before the first separator member at 240.
        /// </summary>
        public override IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            global::FREngine.IAutoAnalysisBlock __ret = null;
            var __func = GetVTableDelegate<Delegates.Func_int_IntPtr_IntPtr>(232);
            var __arg0 = IntPtr.Zero;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __func(__Instance, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IAutoAnalysisBlock) IAutoAnalysisBlock.__CreateInstance(__arg0, false);
            return __ret;
        }
    
        /// <summary>
        /// Increments the native reference count; the result is the new count as a uint, not an
        /// HRESULT, so nothing is checked for failure.
        /// </summary>
        public virtual uint AddRef()
        {
            var __func = GetVTableDelegate<Delegates.Func_uint_IntPtr>(8);
            var __ret = __func(__Instance);
            return __ret;
        }
    
        /// <summary>
        /// Decrements the native reference count; once it reaches zero the native object may free
        /// itself, so __Instance must not be used after the last Release.
        /// </summary>
        public virtual uint Release()
        {
            var __func = GetVTableDelegate<Delegates.Func_uint_IntPtr>(16);
            var __ret = __func(__Instance);
            return __ret;
        }
    
        /// <summary>
        /// Releases now and tells the garbage collector to skip the finalizer, which would
        /// otherwise call Release a second time for the same reference.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs whether disposing is true or false, so the native reference is dropped
            // on both the explicit and the finalizer path, before the base class does its own
            // cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only if Dispose was not called, and passes false so the base knows managed objects
        /// may already be gone.
        /// </summary>
        ~ISeparatorBlockInternal()
        {
            Dispose(false);
        }
    }
}
