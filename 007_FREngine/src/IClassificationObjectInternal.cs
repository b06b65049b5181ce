/*
 * Wraps a native classification object so managed code can read and set its description and read
 * the integer that GetSuitableClassifiers returns. The function-table address is captured once in
 * the constructor and shared by every method. Each call follows the same steps: read a function
 * pointer at a fixed index, turn it into a delegate, pass the native address, and throw an
 * exception for a failing result code. Disposal and finalization both drop the native reference
 * count through Release.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IClassificationObjectInternal : IClassificationObject, System.IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block the size of the struct and copies the struct into it, so
        /// the wrapper has its own native memory to point at.
        /// </summary>
        private static unsafe void* __CopyValue(IClassificationObject.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((IntPtr) sizeof(IClassificationObject.__Internal));
            *(IClassificationObject.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// This is the owning path: the copied block is marked as owned, and its address is
        /// registered in NativeToManagedMap so later lookups of that address find this wrapper.
        /// </summary>
        internal IClassificationObjectInternal(IClassificationObject.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IClassificationObjectInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word at the object address is read once as the function
            // table, and every method indexes into it, so the native object must already be valid
            // here.
            __OriginalVTables = new void*[] {(void *) *(IntPtr*) ((__Instance + __PointerAdjustment))};
        }

#region Public methods

        public override unsafe string GetDescription()
        {
            var __value = "";
            // Reads index 7 of the table, at byte offset 7 * 8 = 56 with 8-byte pointers; the
            // native call writes the description back through the ref string.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref __value);
            // A failing result code is thrown here, so the empty starting value is never returned
            // after an error.
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe void PutDescription(string Description)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Description);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe int GetSuitableClassifiers()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Starts at zero, and the native call fills it through its address; it is returned
            // only when the call succeeds.
            var __value = default(int);
            var __ret = __call(__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public virtual unsafe uint AddRef()
        {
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
            // Dispose(true) has already released the reference, so the finalizer is suppressed to
            // keep it from calling Release again.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Runs on both the explicit and the finalizer path; the first disposal drops one native
            // reference before the base class cleans up.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IClassificationObjectInternal()
        {
            Dispose(false);
        }
        #endregion
    }
}
