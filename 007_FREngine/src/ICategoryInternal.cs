/*
 * Wraps a native category that carries a text label and a collection of classification objects.
 * Reading the label, writing it, and fetching the collection each call a function pointer taken
 * from the table captured at construction. A failing result code is turned into an exception.
 * GetObjects wraps the address the native call writes as an IClassificationObjects, or returns
 * null when that address is zero.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ICategoryInternal : ICategory, System.IDisposable
    {
        /// <summary>
        /// Copies the struct into a new unmanaged block of its own size, so the owning constructor
        /// has native memory to wrap.
        /// </summary>
        private static unsafe void* __CopyValue(ICategory.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((IntPtr) sizeof(ICategory.__Internal));
            *(ICategory.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ICategoryInternal(ICategory.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The copied block is marked as owned, and its address is registered in
            // NativeToManagedMap for later lookups.
            NativeToManagedMap[__Instance] = this;
        }

        internal ICategoryInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first word at the object address is saved as the function table, and every
            // method below indexes it.
            __OriginalVTables = new void*[] {(void *) *(IntPtr*) ((__Instance + __PointerAdjustment))};
        }

#region Public methods

        public override unsafe string GetLabel()
        {
            var __value = "";
            // Index 7 (offset 56); the label comes back through the ref string and is returned
            // only after ThrowExceptionForHR lets the result code pass.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe void PutLabel(string Value)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Index 8 (offset 64) passes the new label to the native call; if the native call
            // rejects the value, an exception is thrown instead of a silent failure.
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe IClassificationObjects GetObjects()
        {
            IClassificationObjects __value = null;
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __value is null, so the out address starts at zero and only the native call at index
            // 9 (offset 72) fills it.
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero address after success returns null; otherwise a new collection wrapper is
            // built around the address.
            __value = __valuePtr == global::System.IntPtr.Zero ? null : IClassificationObjects.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public virtual unsafe uint AddRef()
        {
            // Index 1 is the COM AddRef entry; the new count is returned without any result-code
            // check.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            // Index 2 is the COM Release entry, which Dispose calls once per wrapper.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // The reference was released by Dispose(true), so the finalizer is suppressed and does
            // not release it a second time.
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
            // Releases one native reference on both the explicit path and the finalizer path
            // before the base class cleans up.
            base.Dispose(disposing);
        }

        ~ICategoryInternal()
        {
            Dispose(false);
        }
        #endregion
    }
}
