/*
 * Calls a native COM-style object through its function table to ask for an image password, and
 * turns a failing HRESULT into an exception. Both constructors save the object's first vtable
 * pointer, and each call reads its function from that saved table by byte offset. The struct
 * constructor copies the native value into unmanaged memory, marks the wrapper as owner and
 * registers it in NativeToManagedMap. Disposal, whether explicit or by finalizer, calls Release on
 * the native object before base disposal.
 */
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IImagePasswordCallbackInternal : IImagePasswordCallback, System.IDisposable
    {
        static private void* __CopyValue(IImagePasswordCallback.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IImagePasswordCallback.__Internal));
            *(global::FREngine.IImagePasswordCallback.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IImagePasswordCallbackInternal(global::FREngine.IImagePasswordCallback.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IImagePasswordCallbackInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // This table is read only once, and every method below looks up its function in this
            // saved copy.
            __OriginalVTables = new void*[] { *((void**) __Instance) };
        }

        public override string GetPassword(bool OwnerNeeded, ref bool IsResultValid)
        {
            var __ret = "";
            // With 8-byte pointers, offset 24 is slot 3, just after the three IUnknown slots;
            // AddRef and Release use offsets 8 and 16.
            var __slot = *(void**)((long)__OriginalVTables[0] + 24);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool_boolPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool_boolPtr_charPtrPtr));
            var __ret0 = __call(__Instance + __PointerAdjustment, OwnerNeeded, ref IsResultValid, ref __ret);
            // A negative HRESULT throws here, so the password is returned only when the native
            // call succeeds.
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**)((long)__OriginalVTables[0] + 8);
            var ___dele = (global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___dele(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**)((long)__OriginalVTables[0] + 16);
            var ___dele = (global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___dele(__Instance);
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
            // Release runs before base disposal on the first Dispose(bool) call, including the call
            // from the finalizer.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IImagePasswordCallbackInternal()
        {
            Dispose(disposing: false);
        }
    }
}
