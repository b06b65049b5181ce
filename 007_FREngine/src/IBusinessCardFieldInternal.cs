/*
 * Gives managed access to a native business-card field through its vtable. It exposes the field's
 * value, normalised value, type, confidence, per-character parameters and its component parts.
 * Each method takes a function pointer from a fixed slot of the vtable snapshot made at
 * construction, calls it with the instance pointer and an out location, and throws on a failing
 * HRESULT. Components come back as IBusinessCardFieldComponent wrappers. They can be fetched by
 * position, with GetComponentsCount giving the count to iterate get_Component over, or by
 * searching on a component type. Disposal drops one native reference.
 */
using System;
using System.Runtime.InteropServices;

using System.Security;

namespace FREngine
{
    /// <unmanaged>IBusinessCardField</unmanaged>
    internal unsafe class IBusinessCardFieldInternal : IBusinessCardField, System.IDisposable
    {
        private static unsafe void* __CopyValue(__Internal native)
        {
            // Allocates unmanaged memory the exact size of the struct and copies the value in,
            // giving the wrapper a fixed native address that it did not receive from the engine.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal IBusinessCardFieldInternal(FREngine.IBusinessCardField.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the memory as allocated by this wrapper, and maps the address to this object
            // so later lookups of the same pointer return it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IBusinessCardFieldInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The vtable pointer is read once from the first word of the native object. Every slot
            // lookup below indexes into this captured table, not into the live object.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <unmanaged>Application</unmanaged>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[7];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            // retVal is always null at this point, so __base starts as IntPtr.Zero and is filled
            // only by the native call through __ptr_.
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IEngineInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>Value</unmanaged>
        public override unsafe string GetValue()
        {
            var ___retVal = "";
            var ___ptr = ((void**) __OriginalVTables[0])[8];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(___ptr));
            // The string result is returned through the ref parameter, and the delegate type's
            // marshalling turns it into a managed string.
            var __ret = ___delegate((__Instance + __PointerAdjustment), ref ___retVal);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>get_Type</unmanaged>
        public override unsafe FREngine.BusinessCardFieldTypeEnum getType()
        {
            var ___ret = default(FREngine.BusinessCardFieldTypeEnum);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnumPtr>(new IntPtr(__slot));
            var ___ptr1 = &___ret;
            // The native side writes the type into the stack local through its address. Because
            // any failure code throws first, the default value is never returned as if it were a
            // real type.
            var ___ptr = __delegate((__Instance + __PointerAdjustment), ___ptr1);
            
            Marshal.ThrowExceptionForHR(___ptr);
            return ___ret;
        }

        /// <unmanaged>get_ComponentsCount</unmanaged>
        public override unsafe int GetComponentsCount()
        {
            var ___ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var ___ptr1 = &___ret;
            // The count is written into the local through its address. On failure the exception
            // prevents the default 0 from passing as a genuine count.
            var ___ptr = __delegate((__Instance + __PointerAdjustment), ___ptr1);
            
            Marshal.ThrowExceptionForHR(___ptr);
            return ___ret;
        }

        /// <unmanaged>get_Component</unmanaged>
        public override unsafe FREngine.IBusinessCardFieldComponent get_Component(int Index = 0)
        {
            FREngine.IBusinessCardFieldComponent retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[11];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardFieldComponentInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // Index defaults to 0, so get_Component() asks for position 0. Values are forwarded
            // unchecked, and only a native failure code stops a bad index.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Index, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            // A zero pointer after a success code is turned into null rather than a wrapper.
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCardFieldComponent.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>FindComponent</unmanaged>
        public override unsafe FREngine.IBusinessCardFieldComponent FindComponent(FREngine.BusinessCardFieldComponentTypeEnum Type)
        {
            FREngine.IBusinessCardFieldComponent retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[12];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldComponentTypeEnum_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardFieldComponentInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // The component type is passed by value. If the native side reports success but writes
            // no pointer, the caller gets null, so a missing component shows up as null rather
            // than as an exception.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Type, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCardFieldComponent.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>GetCharParams</unmanaged>
        public override unsafe FREngine.ICharParams GetCharParams(int Position)
        {
            FREngine.ICharParams retVal = null;
            // This interface keeps GetCharParams in slot 13, read on a 64-bit process from byte
            // offset 13 × 8 = 104.
            var ___ptr = ((void**) __OriginalVTables[0])[13];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.ICharParamsInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Position, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.ICharParams.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>Confidence</unmanaged>
        public override unsafe int GetConfidence()
        {
            var ___retVal = default(int);
            var ___ptr = ((void**) __OriginalVTables[0])[14];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(___ptr));
            // Passes the address of the local so the native side can write the confidence into it.
            // The cast to int* leaves the pointer unchanged.
            int* __ptr_FREngine_Confidence1 = &___retVal;
            var ___value = (int*) __ptr_FREngine_Confidence1;
            var __ret = ___delegate((__Instance + __PointerAdjustment), ___value);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>NormalizedValue</unmanaged>
        public override unsafe string GetNormalizedValue()
        {
            var ___retVal = "";
            var ___ptr = ((void**) __OriginalVTables[0])[15];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(___ptr));
            // NormalizedValue is slot 15 here but slot 11 on the component wrapper. Slots belong
            // to each interface, so a method copied between wrappers must be renumbered.
            var __ret = ___delegate((__Instance + __PointerAdjustment), ref ___retVal);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>AddRef</unmanaged>
        public virtual unsafe uint AddRef()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[1];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Unlike the accessors, this passes __Instance without __PointerAdjustment. The two
            // agree only because the constructor sets the adjustment to 0.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        public virtual unsafe uint Release()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[2];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Returns the reference count the native object reports after the decrement. No
            // HRESULT applies to this call.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            if (__released)
                return;
            __released = true;
            // Drops the native reference before the base class disposes, while the instance
            // pointer and vtable snapshot are still usable.
            Release();
            base.Dispose(disposing);
        }

        ~IBusinessCardFieldInternal()
        {
            // Reached only when Dispose() was not called, since Dispose() suppresses finalization.
            Dispose(false);
        }
    }
}
