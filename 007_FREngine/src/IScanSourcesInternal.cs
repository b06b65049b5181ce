/*
 * Wraps a native collection of scan sources so managed code can count them, fetch one by index and
 * enumerate them. Calls go through the function table read from the native object at construction,
 * and each failing HRESULT is turned into an exception. Each returned source pointer becomes an
 * IScanSource wrapper. Ownership, reference counting and disposal follow the same pattern as
 * IScanSourceInternal.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
#pragma warning disable CS1591
namespace FREngine
{
    internal unsafe class IScanSourcesInternal : FREngine.IScanSources, IDisposable
    {
        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory so the owning constructor has a
        /// stable address to store.
        /// </summary>
        private static void* __CopyValue(FREngine.IScanSources.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IScanSources.__Internal));
            *(FREngine.IScanSources.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copied block as owned and registers this wrapper under its address in
        /// NativeToManagedMap.
        /// </summary>
        internal IScanSourcesInternal(FREngine.IScanSources.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IScanSourcesInternal(void* native, bool skipVTables = false)
        : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            // Saves the function table pointer found at the start of the native object; every
            // method below indexes into it.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// GetElement and Item both take an index and return a source, but they call different
        /// entries (8 and 11). Neither checks the index here, so only the native side judges an
        /// out-of-range value, and any failure code becomes an exception.
        /// </summary>
        public override FREngine.IScanSource GetElement(int Index)
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[8];
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // A null pointer written back gives null instead of a wrapper.
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IScanSource.__CreateInstance(__ret, false);
            return ____result;
        }

        public override FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[9];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret, false);
            return ____result;
        }

        public override int GetCount()
        {
            int __ret = 0;
            var __slot = (void*) ((void**) __OriginalVTables[0])[10];
            // The count is written into the local through its address and returned after the
            // HRESULT check.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override FREngine.IScanSource Item(int Index)
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[11];
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IScanSource.__CreateInstance(__ret, false);
            return ____result;
        }

        public override FREngine.IEnumerator GetEnumerator()
        {
            var __ret = IntPtr.Zero;
            // Calls entry 7, which sits before GetElement's entry 8 in the table even though this
            // method comes last here.
            var __slot = (void*) ((void**) __OriginalVTables[0])[7];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // The returned enumerator wrapper is given IScanSource as its element type and an
            // offset of zero before it is handed out.
            FREngine.IEnumerator __result0 = __ret == IntPtr.Zero ? null : FREngine.IEnumerator.__CreateInstance(__ret, false);
            ((IEnumeratorInternal)(object)__result0).CollectionElementType = typeof(FREngine.IScanSource);
            ((IEnumeratorInternal)(object)__result0).UnknownOffset = 0;
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[1];
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[2];
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // One native reference is released on the first dispose, then the base class cleans up.
            // The finalizer takes the same path with disposing false, and SuppressFinalize stops it
            // from running after an explicit Dispose.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IScanSourcesInternal() { Dispose(disposing: false); }
    }
}
