/*
 * Wraps a native confusion matrix and exposes its axis labels, its size and the values of single
 * cells. GetAxisLabels wraps the string collection from slot 7, GetSize reads an int from slot 8,
 * and GetElement sends a row and column number to slot 9 and reads back one int. The native side
 * writes results into locals whose addresses are passed in, and each call's HRESULT is checked
 * before the local is returned.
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

    internal unsafe class IConfusionMatrixInternal : IConfusionMatrix, IDisposable
    {
        /// <summary>
        /// Copies the struct value into unmanaged memory and returns a raw pointer to the copy for
        /// the pointer constructor.
        /// </summary>
        private static unsafe void* __CopyValue(IConfusionMatrix.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IConfusionMatrix.__Internal));
            *(IConfusionMatrix.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal unsafe IConfusionMatrixInternal(IConfusionMatrix.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IConfusionMatrixInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Every method here uses this cached method-table pointer. Indexes 1 and 2 are AddRef
            // and Release, and the matrix's own methods start at 7.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe IStringsCollection GetAxisLabels()
        {
            IStringsCollection ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // A zero pointer returned on success becomes null rather than an empty collection.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IStringsCollection.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe int GetSize()
        {
            int ___retval = default(global::System.Int32);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[8];

            var __delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The address of the stack local is handed to the native method, which stores the size
            // there; the local stays 0 only if the native side writes nothing.
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((int) ___retval);
        }

        public override unsafe int GetElement(int RowNumber, int ColumnNumber)
        {
            int ___retval = default(global::System.Int32);
            // Slot 9 sits at byte offset 9 × IntPtr.Size, which is 72 in a 64-bit process.
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[9];

            var __delegate = (Delegates.Func_int_IntPtr_int_int_intPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_intPtr));
            var __ptrRetval = &___retval;
// RowNumber and ColumnNumber go through unchanged and in that order. Bounds against GetSize are
// left to the native method, so an out-of-range pair is reported only if that method returns a
// failure code.
var __call_result = __delegate(__Instance + __PointerAdjustment, ((int) RowNumber), ((int) ColumnNumber), __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((int) ___retval);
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

        public override void Dispose(bool disposing)
        {
            // Both Dispose() and the finalizer reach this Release call.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IConfusionMatrixInternal()
        {
            Dispose(disposing: false);
        }

    }
}
