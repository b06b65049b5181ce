/*
 * Wraps a native classification-result object so managed callers can read its category label and
 * probability. Each getter takes a function pointer from the native method table cached at
 * construction, calls it with the instance pointer and an out location, and turns a failing
 * HRESULT into an exception before returning the value. AddRef and Release forward to table slots
 * 1 and 2, and every disposal path ends in Release, so the native reference is handed back.
 */
using FREngine;
using System;
using System.CodeDom.Compiler;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
#pragma warning disable CS1591

#pragma warning disable CS0067
#pragma warning disable CS0108
#pragma warning disable CS0114
#pragma warning disable CS0649

namespace FREngine
{
    //
    // Managed interface Wrappers
    //

    internal unsafe class IClassificationResultInternal : IClassificationResult, IDisposable
    {
        /// <summary>
        /// Copies the by-value native struct into newly allocated unmanaged memory so the wrapper
        /// can hold a stable pointer; that pointer refers to the copy, not to the caller's struct.
        /// </summary>
        private static unsafe void* __CopyValue(IClassificationResult.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IClassificationResult.__Internal));
            *(IClassificationResult.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal unsafe IClassificationResultInternal(IClassificationResult.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Reads the first pointer-sized word at the native address, which is the method-table
        /// pointer in the COM layout, and caches it, so native must point to a live object.
        /// </summary>
        internal unsafe IClassificationResultInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe string GetCategoryLabel()
        {
            string ___retval = "";
            // Slot 7 holds the label getter; each entry is IntPtr.Size bytes, so in a 64-bit
            // process this reads byte offset 7 × 8 = 56.
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __call_result = __delegate(__Instance + __PointerAdjustment, ref ___retval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((string) ___retval);
        }

        public override unsafe double GetProbability()
        {
            double ___retval = default(global::System.Double);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[8];

            var __delegate = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((double) ___retval);
        }

        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[1];

            var __delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[2];

            var __delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs on every disposal path, including the finalizer, and Dispose() suppresses
        /// finalization afterwards, so an explicitly disposed wrapper calls Release once.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (__released)
                return;
            __released = true;
            Release();
            base.Dispose(disposing);
        }

        ~IClassificationResultInternal()
        {
            Dispose(disposing: false);
        }

    }
}
