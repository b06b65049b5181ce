/*
 * Wraps a trained native classification model. Classify sends a classification object's native
 * pointer to slot 7 and wraps the result collection it gets back. GetCategoryLabels and
 * GetLanguages return string collections from slots 8 and 9, GetClassifierType reads an enum from
 * slot 10, and SaveToFile passes a path to slot 11. Every method reads its function pointer from
 * the table cached by the pointer constructor and raises an exception for a failing HRESULT, so a
 * value is returned only after a successful call.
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

    internal unsafe class IModelInternal : IModel, IDisposable
    {
        /// <summary>
        /// Allocates exactly sizeof(IModel.__Internal) bytes with AllocHGlobal and copies the
        /// struct into them; the wrapper built from this pointer refers to the copy.
        /// </summary>
        private static unsafe void* __CopyValue(IModel.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IModel.__Internal));
            *(IModel.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal unsafe IModelInternal(IModel.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IModelInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reading *(void**)__Instance dereferences the native pointer, so native must be
            // non-null and point to an object whose first word is its method table.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe IClassificationResults Classify(IClassificationObject Object)
        {
            IClassificationResults ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // A null Object is sent as a zero pointer; otherwise its __Instance goes across as it
            // is, and this method makes no AddRef call on it.
            var __ptrObject = Object is null ? global::System.IntPtr.Zero : Object.__Instance;
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, ((IntPtr) __ptrObject), __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // The native result pointer is wrapped as IClassificationResults; zero produces null,
            // so a successful call can still return no results object.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IClassificationResults.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe IStringsCollection GetCategoryLabels()
        {
            IStringsCollection ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[8];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // Labels come back as a native string collection wrapped through
            // IStringsCollection.__CreateInstance, and a zero pointer gives null.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IStringsCollection.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe IStringsCollection GetLanguages()
        {
            IStringsCollection ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[9];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IStringsCollection.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe ClassifierTypeEnum GetClassifierType()
        {
            // The enum local is passed by address, so the native method writes the classifier type
            // straight into it; if the call fails, the exception is thrown before that value is
            // returned.
            ClassifierTypeEnum ___retval = default(FREngine.ClassifierTypeEnum);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[10];

            var __delegate = (Delegates.Func_int_IntPtr_FREngine_ClassifierTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ClassifierTypeEnumPtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ___retval;
        }

        public override unsafe void SaveToFile(string FilePath)
        {
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[11];

            var __delegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // FilePath is marshalled through the delegate's declared string parameter. The method
            // returns nothing but the HRESULT, so a failed save shows up only as the exception on
            // the next line.
            var __call_result = __delegate(__Instance + __PointerAdjustment, ((string) FilePath));
            Marshal.ThrowExceptionForHR(__call_result);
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
            // Returns the reference count that the native Release reports, without checking it.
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
            // Explicit Dispose and the finalizer both reach this point; GC.SuppressFinalize in
            // Dispose() stops one wrapper from reaching it twice through both paths.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IModelInternal()
        {
            Dispose(disposing: false);
        }

    }
}
