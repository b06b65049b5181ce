/*
 * Steps through dictionary words from the native engine one at a time, each with a confidence
 * value. Reset and Next call entries 8 and 9 of the native function table. Next pins the caller's
 * confidence variable so the native call can write into it while returning the word. Failing
 * HRESULTs become exceptions, and disposal releases one native reference.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
#pragma warning disable CS1591
namespace FREngine
{
    internal unsafe class IEnumDictionaryWordsInternal : FREngine.IEnumDictionaryWords, IDisposable
    {
        private static void* __CopyValue(FREngine.IEnumDictionaryWords.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IEnumDictionaryWords.__Internal));
            *(FREngine.IEnumDictionaryWords.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns a copy of the struct in unmanaged memory and maps that address back to this
        /// wrapper.
        /// </summary>
        internal IEnumDictionaryWordsInternal(FREngine.IEnumDictionaryWords.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IEnumDictionaryWordsInternal(void* native, bool skipVTables = false)
        : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[7];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret, false);
            return ____result;
        }

        /// <summary>
        /// Calls entry 8 with no arguments; a failing result throws.
        /// </summary>
        public override void Reset()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[8];
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe string Next(ref int Confidence)
        {
            string __ret = "";
            var __slot = (void*) ((void**) __OriginalVTables[0])[9];
            // Pinning keeps Confidence at a fixed address while the native method writes the
            // word's confidence through the pointer; the pin ends when the return leaves the
            // block.
            fixed (int* __Confidence1 = &Confidence)
            {
                // The word comes back through the ref argument while the confidence lands directly
                // in the caller's variable; a failing HRESULT throws before the word is returned.
                var ___ret = ((Delegates.Func_int_IntPtr_intPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr_charPtrPtr)))(__Instance + __PointerAdjustment, __Confidence1, ref __ret);
                Marshal.ThrowExceptionForHR(___ret);
                return __ret;
            }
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
            // Releases one native reference before the base cleanup; SuppressFinalize in Dispose()
            // keeps the finalizer from releasing again.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IEnumDictionaryWordsInternal() { Dispose(disposing: false); }
    }
}
