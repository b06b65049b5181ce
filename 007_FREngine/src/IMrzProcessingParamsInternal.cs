/*
 * Wraps a native settings object that holds the machine-readable-zone format and the minimum line
 * length. It dispatches each call through the function table read from the object's first pointer
 * when the wrapper is built. A failing status becomes a managed exception through
 * Marshal.ThrowExceptionForHR, and both disposal and finalization call Release to give up the
 * wrapper's reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IMrzProcessingParamsInternal : FREngine.MrzProcessingParams, System.IDisposable
    {
        private static void* __CopyValue(IMrzProcessingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IMrzProcessingParams.__Internal));
            *(IMrzProcessingParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies the struct into unmanaged memory that the wrapper then owns, and registers it in
        /// NativeToManagedMap only after the pointer constructor has set __Instance.
        /// </summary>
        internal IMrzProcessingParamsInternal(IMrzProcessingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IMrzProcessingParams.NativeToManagedMap[__Instance] = this;
        }

        internal IMrzProcessingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new System.IntPtr(native);
            __OriginalVTables = new void*[]{
                *((void**) (__Instance + __PointerAdjustment))};
        }

        public override unsafe FREngine.IEngine GetApplication()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IEngine __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override unsafe FREngine.MrzFormatEnum GetFormat()
        {
            // The local holds the enum's default value until the native getter at slot 8 writes
            // through its address.
            var __ret = new FREngine.MrzFormatEnum();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_MrzFormatEnumPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// The enum value is passed unchanged with no check that it is a defined member, so an
        /// undefined value fails only if the native call returns a failing status.
        /// </summary>
        public override unsafe void PutFormat(FREngine.MrzFormatEnum Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_MrzFormatEnum>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetMinMrzLineLength()
        {
            int __ret = default(int);
            // The getter uses offset 80 (slot 10) and the setter uses 88 (slot 11): with 8-byte
            // pointers, each offset is the slot number times 8.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutMinMrzLineLength(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public virtual unsafe uint AddRef()
        {
            // Slots 1 and 2 are the IUnknown reference-count calls; the count comes back without a
            // status check.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new System.IntPtr(__slot))(__Instance);
            return ___ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new System.IntPtr(__slot))(__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            // Suppressing finalization stops the finalizer from calling Release again after an
            // explicit dispose.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IMrzProcessingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
