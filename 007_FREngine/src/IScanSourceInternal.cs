/*
 * Wraps a native scan-source object behind the managed IScanSource contract by calling entries of
 * its function table directly. Each method reads a function pointer from the table saved at
 * construction and turns it into a typed delegate. It calls that delegate with the object pointer,
 * any arguments and an address for the result, throws if the returned HRESULT reports failure, and
 * wraps any returned object pointer in a managed wrapper. AddRef and Release adjust the native
 * reference count, and Dispose or the finalizer releases one reference.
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
    internal unsafe class IScanSourceInternal : FREngine.IScanSource, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct and copies the struct value
        /// into it, so the wrapper points at its own block rather than at the by-value parameter,
        /// which goes away when the call returns.
        /// </summary>
        private static void* __CopyValue(FREngine.IScanSource.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IScanSource.__Internal));
            *(FREngine.IScanSource.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds from a struct value: the block made by __CopyValue is marked as owned, and the
        /// wrapper is registered in NativeToManagedMap under that new address so the pointer can be
        /// mapped back to this object.
        /// </summary>
        internal IScanSourceInternal(FREngine.IScanSource.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying. The first pointer-sized word at that
        /// address is read as the function table, and every call below indexes into that saved
        /// table; with an adjustment of zero, calls pass __Instance unchanged.
        /// </summary>
        internal IScanSourceInternal(void* native, bool skipVTables = false)
        : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            // Each method uses a fixed entry number, so the number, not the method's place in this
            // class, picks the native function; for example, CancelScan uses 16 while
            // ResetSettings, written above it, uses 17.
            var __slot = (void*) ((void**) __OriginalVTables[0])[7];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // Throws for a failing HRESULT and does nothing on success, so the result below is
            // read only after a successful call.
            Marshal.ThrowExceptionForHR(___ret);
            // A null pointer written back yields null rather than a wrapper.
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret, false);
            return ____result;
        }

        public override string GetName()
        {
            string __ret = "";
            var __slot = (void*) ((void**) __OriginalVTables[0])[8];
            // The native method writes the name through the ref argument, and that value is
            // returned once the HRESULT check passes.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override FREngine.ScanSourceApiTypeEnum GetApiType()
        {
            var __ret = new FREngine.ScanSourceApiTypeEnum();
            var __slot = (void*) ((void**) __OriginalVTables[0])[9];
            // Enum results are written straight into the local through its address, so no wrapper
            // or null check is needed.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ScanSourceApiTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanSourceApiTypeEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override FREngine.ScanSourceStatusEnum GetStatus()
        {
            var __ret = new FREngine.ScanSourceStatusEnum();
            var __slot = (void*) ((void**) __OriginalVTables[0])[10];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ScanSourceStatusEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanSourceStatusEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override FREngine.IScanSourceCapabilities GetCapabilities()
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[11];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IScanSourceCapabilities.__CreateInstance(__ret, false);
            return ____result;
        }

        public override FREngine.ScanSourceSettings GetScanSettings()
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[12];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // Casting through object lets the created wrapper be converted to ScanSourceSettings;
            // if the runtime instance is not of that type, the cast throws InvalidCastException.
            var ____result = __ret == IntPtr.Zero ? null : (FREngine.ScanSourceSettings) (object) FREngine.IScanSourceSettings.__CreateInstance(__ret, false);
            return ____result;
        }

        public override int GetAvailableUserInterfaceTypes()
        {
            int __ret = 0;
            var __slot = (void*) ((void**) __OriginalVTables[0])[13];
            // The value comes back as a plain int rather than as a ScanSourceUITypeEnum.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override FREngine.IStringsCollection Scan(FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, FREngine.IScanCallback callback)
        {
            var __ret = IntPtr.Zero;
            var __slot = (void*) ((void**) __OriginalVTables[0])[14];
            // A null callback is passed as a null pointer; otherwise the callback's own native
            // instance is handed over. The collection the native call writes back is wrapped, or
            // returned as null if none comes back.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, UserInterfaceType, Folder, callback is null ? IntPtr.Zero : callback.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____result = __ret == IntPtr.Zero ? null : FREngine.IStringsCollection.__CreateInstance(__ret, false);
            return ____result;
        }

        public override void BeginScan(FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, FREngine.IScanCallback Callback)
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[15];
            // Takes the same arguments as Scan but calls entry 15 instead of 14 and passes no
            // result slot, so nothing is returned beyond the HRESULT check.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr)))(__Instance + __PointerAdjustment, UserInterfaceType, Folder, Callback is null ? IntPtr.Zero : Callback.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void ResetSettings()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[17];
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public virtual uint AddRef()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[1];
            // AddRef and Release pass __Instance without the pointer adjustment and return the
            // native count without any HRESULT check.
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public override void CancelScan()
        {
            var __slot = (void*) ((void**) __OriginalVTables[0])[16];
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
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
            // Suppressing finalization keeps the finalizer from calling Release a second time
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The first Dispose drops one native reference before the base class runs its own
            // cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A wrapper that is never disposed still releases its reference when collected, through
        /// Dispose(false).
        /// </summary>
        ~IScanSourceInternal() { Dispose(disposing: false); }
    }
}
