/*
 * Wraps a native collection of classification results, giving indexed access, a count and an
 * enumerator. GetElement and Item call table slots 8 and 9 with the same signature. Both turn the
 * returned interface pointer into an IClassificationResult wrapper, or into null when the native
 * side returns none. GetCount reads slot 10, and GetEnumerator reads slot 7 and tags the
 * enumerator wrapper with the element type. Every call checks its HRESULT, and disposal returns
 * the native reference through Release.
 */
using FREngine;
using System;
using System.CodeDom.Compiler;
using System.Collections;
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

    internal unsafe class IClassificationResultsInternal : IClassificationResults, IDisposable
    {
        private static unsafe void* __CopyValue(IClassificationResults.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IClassificationResults.__Internal));
            *(IClassificationResults.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// This is the owning constructor. The struct is first copied to unmanaged memory; the
        /// wrapper then marks itself as owner and records itself in NativeToManagedMap under the
        /// copy's address.
        /// </summary>
        internal unsafe IClassificationResultsInternal(IClassificationResults.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IClassificationResultsInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Caches the method-table pointer read from the object's first word; every call below
            // indexes into this cached table rather than reading the object again.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + __PointerAdjustment) };
        }

        public override unsafe IClassificationResult GetElement(int Index)
        {
            IClassificationResult ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[8];

            var __delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // ___ret is always null at this point, so the out slot starts at zero, and the native
            // method overwrites it with the element's interface pointer.
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            // Index is passed unchanged; any range rule is enforced by the native method, and a
            // failure code it returns becomes an exception on the next line.
            var __call_result = __delegate(__Instance + __PointerAdjustment, ((int) Index), __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            // A zero pointer yields null instead of a wrapper, so callers must handle a null
            // element even when the call succeeds.
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IClassificationResult.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe IClassificationResult Item(int Index)
        {
            IClassificationResult ___ret = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[9];

            var __delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptrRetval___0 = ___ret is null ? global::System.IntPtr.Zero : ___ret.__Instance;
            var __ptr___ret = new IntPtr(&__ptrRetval___0);
            var __call_result = __delegate(__Instance + __PointerAdjustment, ((int) Index), __ptr___ret);
            Marshal.ThrowExceptionForHR(__call_result);
            ___ret = __ptrRetval___0 == IntPtr.Zero ? null : IClassificationResult.__CreateInstance(__ptrRetval___0);
            return ___ret;
        }

        public override unsafe int GetCount()
        {
            int ___retval = default(global::System.Int32);
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[10];

            var __delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptrRetval = &___retval;
var __call_result = __delegate(__Instance + __PointerAdjustment, __ptrRetval);
            Marshal.ThrowExceptionForHR(__call_result);
            return ((int) ___retval);
        }

        public override unsafe IEnumerator GetEnumerator()
        {
            IEnumerator ___retval = null;
            var __slot = ((void**)(((void**) __OriginalVTables[0])))[7];

            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRetval___retval = ___retval is null ? global::System.IntPtr.Zero : ___retval.__Instance;
            var __ptr___retval = new IntPtr(&__ptrRetval___retval);
            // This call passes __Instance without adding __PointerAdjustment; the two values are
            // equal because the constructor sets the adjustment to 0.
            var __call_result = __delegate(__Instance, __ptr___retval);
            Marshal.ThrowExceptionForHR(__call_result);
            ___retval = __ptrRetval___retval == IntPtr.Zero ? null : IEnumerator.__CreateInstance(__ptrRetval___retval);
            ((IEnumeratorInternal) ___retval).CollectionElementType = typeof(IClassificationResult);
            ((IEnumeratorInternal) ___retval).UnknownOffset = 0;
            return ___retval;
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

        /// <summary>
        /// Both Dispose() and the finalizer route here, so the native reference is released whether
        /// or not the caller disposes explicitly.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        private bool __released;

        ~IClassificationResultsInternal()
        {
            Dispose(disposing: false);
        }

    }
}
