/*
 * Wraps the native result of training, from which callers get the trained model and its validation
 * outcome. GetModel reads slot 7 and GetValidationResult reads slot 8 of the cached method table.
 * Each passes the address of a zeroed pointer, lets the native method fill it and checks the
 * HRESULT. It then wraps the pointer as IModel or IValidationResult, or gives null if the pointer
 * stays zero.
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

    internal unsafe class ITrainingResultInternal : ITrainingResult, IDisposable
    {
        /// <summary>
        /// Copies the struct into unmanaged memory so that the owning constructor can work from a
        /// pointer.
        /// </summary>
        private static unsafe void* __CopyValue(ITrainingResult.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(ITrainingResult.__Internal));
            *(ITrainingResult.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal unsafe ITrainingResultInternal(ITrainingResult.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe ITrainingResultInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Caches the method-table pointer from the object's first word, so native must be a
            // valid, non-null object pointer.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe IModel GetModel()
        {
            IModel ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            // The out argument is the address of a local on this method's stack, so the native
            // method writes the model pointer there before the call returns.
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // Zero means no model came back; the method then returns null without throwing,
            // provided the HRESULT indicated success.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IModel.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe IValidationResult GetValidationResult()
        {
            IValidationResult ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[8];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // Wrapped through IValidationResult.__CreateInstance, whose getters read the scores
            // and the confusion matrix.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IValidationResult.__CreateInstance(__ptrRetval___0);
            return ___ret;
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
            // Returns the remaining reference count that the native Release reports; Dispose
            // ignores this value.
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
            // Dispose() and the finalizer both call Release here before the base disposal runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITrainingResultInternal()
        {
            Dispose(disposing: false);
        }

    }
}
