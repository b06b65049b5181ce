/*
 * Wraps native training data that holds a categories collection and can be written to or read from
 * a file path. Each method calls a function pointer from the table captured at construction,
 * passing the object's address, and throws when the native call returns a failing result code.
 * GetCategories wraps the address it gets back as an ICategories. SaveToFile and LoadFromFile pass
 * the path string straight to the native side.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ITrainingDataInternal : ITrainingData, System.IDisposable
    {
        /// <summary>
        /// Copies the struct into a newly allocated unmanaged block of its own size and returns
        /// that block as the instance address.
        /// </summary>
        private static unsafe void* __CopyValue(ITrainingData.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((IntPtr) sizeof(ITrainingData.__Internal));
            *(ITrainingData.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ITrainingDataInternal(ITrainingData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The copied block is marked as owned, and its address is registered in
            // NativeToManagedMap so the same address maps back to this wrapper.
            NativeToManagedMap[__Instance] = this;
        }

        internal ITrainingDataInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The function table is read from the first word of the object and kept for every call
            // below.
            __OriginalVTables = new void*[] {(void *) *(IntPtr*) ((__Instance + __PointerAdjustment))};
        }

#region Public methods

        public override unsafe ICategories GetCategories()
        {
            ICategories __value = null;
            // Index 7 (offset 56); the native call writes the categories collection's address into
            // __valuePtr, which starts at zero because __value is null.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero address after success yields null; otherwise a new ICategories wrapper is
            // built on each call.
            __value = __valuePtr == global::System.IntPtr.Zero ? null : ICategories.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Index 8 (offset 64); the path is passed to the native call unchanged, and a failing
            // code becomes an exception.
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Uses the same delegate type as SaveToFile but index 9 (offset 72), so only the table
            // index separates loading from saving.
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public virtual unsafe uint AddRef()
        {
            // Index 1 is the COM AddRef entry; it returns the new count and no result code is
            // checked.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Both the explicit path and the finalizer path drop one native reference before the
            // base class runs its cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITrainingDataInternal()
        {
            Dispose(false);
        }
        #endregion
    }
}
