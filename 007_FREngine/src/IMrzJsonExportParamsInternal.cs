/*
 * Wraps a native settings object for the passport-zone JSON export in a managed class, reading and
 * writing whether coordinates are written without deskewing and returning the owning engine. Every
 * call fetches a function pointer from the vtable captured at construction, turns it into a
 * delegate, passes the native pointer as the first argument and converts a failing HRESULT into an
 * exception. Reference counting goes through AddRef and Release, and Dispose or the finalizer
 * releases one reference.
 */
#pragma warning disable CA1069 // Enums values should not be duplicated

using System;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine
{
    /// <summary>
    /// Internal type of IMrzJsonExportParams wrapper.
    /// </summary>
    internal class IMrzJsonExportParamsInternal : MrzJsonExportParams, IDisposable
    {
        /// <summary>
        /// Copies the struct into a newly allocated unmanaged block so the pointer constructor has
        /// a stable address to wrap.
        /// </summary>
        private static unsafe void* __CopyValue(IMrzJsonExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IMrzJsonExportParams.__Internal));
            *(IMrzJsonExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance is already set when the wrapper
        /// marks itself as owner and registers under that address in the native-to-managed map.
        /// </summary>
        internal unsafe IMrzJsonExportParamsInternal(IMrzJsonExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             __ownsNativeInstance = true;
            IMrzJsonExportParams.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IMrzJsonExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the vtable pointer stored in the object's first word once; later calls index
            // this saved table rather than rereading the object.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override unsafe IEngine GetApplication()
        {
            IEngine __ret = null;
            // Offsets step by 8 bytes per slot, so 56 / 8 gives slot 7; this stride matches the
            // pointer size only in a 64-bit process.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56); // #7
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            IntPtr __ptr1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            // The native method writes the interface pointer into __ptr1 through this address, and
            // a zero result comes back as null.
            IntPtr __ptr = new IntPtr(&__ptr1);
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr1 == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr1, false);
            return __ret;
        }

        public override unsafe bool GetWriteNondeskewedCoordinates()
        {
            bool __ret = false;
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64); // #8
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutWriteNondeskewedCoordinates(bool Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72); // #9
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

         public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8); // #1
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16); // #2
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing : true);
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
            base.Dispose( disposing);
        }

         ~IMrzJsonExportParamsInternal()
        {
             Dispose( disposing : false);
        }
    }

    #pragma warning restore CA1069 // Enums values should not be duplicated
}
