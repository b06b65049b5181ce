/*
 * Wraps the native scan manager, which hands out collections of scan sources, either all of them
 * or filtered by user-interface and API type, and runs the engine's message pump. Each call
 * resolves a function from the table read at construction and raises an exception on a failing
 * HRESULT. Returned pointers are wrapped, giving null when the native side writes back none.
 * Disposal releases one native reference, either explicitly or from the finalizer.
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
    internal unsafe class IScanManagerInternal : FREngine.IScanManager, IDisposable
    {
        private static void* __CopyValue(FREngine.IScanManager.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IScanManager.__Internal));
            *(FREngine.IScanManager.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies a struct value into owned unmanaged memory and registers the wrapper in
        /// NativeToManagedMap under the new address.
        /// </summary>
        internal IScanManagerInternal(FREngine.IScanManager.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IScanManagerInternal(void* native, bool skipVTables = false)
        : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            // The object's first word is taken as its function table; entries 7 to 10 serve the
            // methods below, and entries 1 and 2 serve reference counting.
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

        public override FREngine.IScanSources GetScanSources()
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[8];
            // Takes no filter and uses entry 8.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IScanSources.__CreateInstance(__ret, false);
            return ____result;
        }

        public override FREngine.IScanSources FindScanSources(FREngine.ScanSourceUITypeEnum UiType, FREngine.ScanSourceApiTypeEnum ApiType)
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[9];
            // Both filter values are passed by value to entry 9; the result is a new collection
            // wrapper, or null if the native side returns no pointer.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_FREngine_ScanSourceApiTypeEnum_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_FREngine_ScanSourceApiTypeEnum_IntPtr)))(__Instance + __PointerAdjustment, UiType, ApiType, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IScanSources.__CreateInstance(__ret, false);
            return ____result;
        }

        public virtual uint AddRef()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[1];
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public override void PumpMessages()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[10];
            // Takes no arguments; any failing HRESULT from the pump becomes an exception.
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public virtual uint Release()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[2];
            // Returns the native count straight back with no HRESULT check; Dispose(bool) calls it
            // once per wrapper.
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
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IScanManagerInternal() { Dispose(disposing: false); }
    }
}
