/*
 * Wraps the native outcome of validating a model: five double-valued scores and a confusion
 * matrix. The scores come from table slots 7 to 11, in the order accuracy, standard deviation,
 * precision, recall and F-measure; the native side writes each one into a local passed by address.
 * GetConfusionMatrix reads slot 12 and wraps the pointer it gets as an IConfusionMatrix. Each
 * getter throws for a failing HRESULT, so a failed call never returns the default 0.0.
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

    internal unsafe class IValidationResultInternal : IValidationResult, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory sized for IValidationResult.__Internal and copies the given
        /// struct into it by value.
        /// </summary>
        private static unsafe void* __CopyValue(IValidationResult.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IValidationResult.__Internal));
            *(IValidationResult.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// On this owning path the copy is made first; the wrapper then flags it as owned and
        /// registers itself under the copy's address in NativeToManagedMap.
        /// </summary>
        internal unsafe IValidationResultInternal(IValidationResult.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IValidationResultInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The method table is read only once, here, so later calls do not see changes to the
            // object's first word.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe double GetAccuracy()
        {
            double ___retval = default(global::System.Double);
            // The score getters use consecutive slots 7 to 11, so each index must match the native
            // table position exactly. All five share the same delegate type, so a wrong index
            // would call another score getter and return its value without any error.
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            // ThrowExceptionForHR throws only for negative codes, so a positive success code
            // returns the value the native side wrote.
            Marshal.ThrowExceptionForHR(__call_result);
            return ((double) ___retval);
        }

        public override unsafe double GetStandardDeviation()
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

        public override unsafe double GetPrecision()
        {
            double ___retval = default(global::System.Double);
            // Precision, recall and F-measure come from slots 9, 10 and 11; they use the same
            // delegate type as accuracy, so only the slot index tells them apart.
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[9];

            var __delegate = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((double) ___retval);
        }

        public override unsafe double GetRecall()
        {
            double ___retval = default(global::System.Double);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[10];

            var __delegate = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((double) ___retval);
        }

        public override unsafe double GetFMeasure()
        {
            double ___retval = default(global::System.Double);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[11];

            var __delegate = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((double) ___retval);
        }

        public override unsafe IConfusionMatrix GetConfusionMatrix()
        {
            IConfusionMatrix ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[12];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // ___ret is still null, so the out slot starts at zero, and the native method fills it
            // with the matrix's interface pointer.
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // Wraps the returned pointer through IConfusionMatrix.__CreateInstance, or returns
            // null when the pointer is zero.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IConfusionMatrix.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[1];

            var __delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Passes __Instance itself as the interface pointer and returns the count that the
            // native AddRef reports.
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
            // Both Dispose() and the finalizer reach this line; Dispose() then calls
            // GC.SuppressFinalize, so the finalizer does not call Release a second time for the
            // same wrapper.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IValidationResultInternal()
        {
            Dispose(disposing: false);
        }

    }
}
