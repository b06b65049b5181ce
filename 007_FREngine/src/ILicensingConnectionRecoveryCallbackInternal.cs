/*
 * Lets managed code call a native connection-recovery callback object. OnDisconnect invokes the
 * object's vtable slot 3 and returns the boolean that the native code writes back, throwing on a
 * failing HRESULT. Construction, reference counting and disposal follow the same pattern as the
 * license collection wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
using __IntPtr = global::System.IntPtr;

#pragma warning disable CS0109 // Member does not hide an inherited member; new keyword is not required

namespace FREngine
{
    internal unsafe class ILicensingConnectionRecoveryCallbackInternal : global::FREngine.ILicensingConnectionRecoveryCallback, global::System.IDisposable
    {
        #region ILCopy
        private static unsafe void* __CopyValue(global::FREngine.ILicensingConnectionRecoveryCallback.__Internal native)
        {
            // Copies the struct by value into unmanaged memory from AllocHGlobal; the returned
            // pointer becomes the wrapped instance.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ILicensingConnectionRecoveryCallback.__Internal));
            *(global::FREngine.ILicensingConnectionRecoveryCallback.__Internal*) ret = native;
            return ret.ToPointer();
        }
        #endregion

        /// <summary>
        /// Marks the copy as owned and registers it in NativeToManagedMap under its new unmanaged
        /// address.
        /// </summary>
        internal ILicensingConnectionRecoveryCallbackInternal(global::FREngine.ILicensingConnectionRecoveryCallback.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ILicensingConnectionRecoveryCallbackInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of the native object is taken as its vtable, and every
            // later call indexes into it.
            __OriginalVTables = new void*[] {*(void**) (__Instance + 0)};
        }

        #region VTable invokers

        public override bool OnDisconnect()
        {
            var __ret = (bool) default(bool);
            // Slot 3 is the first entry after the three IUnknown methods QueryInterface, AddRef
            // and Release.
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 3);
            // The result comes back through ref __ret, which starts false, so a success code that
            // leaves it unwritten yields false.
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 1);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 2);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        #endregion

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the native reference first and then lets the base class clean up, on both
            // the explicit and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ILicensingConnectionRecoveryCallbackInternal()
        {
            // Runs only when Dispose was never called, because Dispose suppresses finalization.
            Dispose(disposing: false);
        }
    }
}
