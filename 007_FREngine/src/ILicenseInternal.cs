/*
 * Wraps a native licence object behind the ILicense base so managed callers can query it through
 * its virtual function table. A wrapper is built either from a native pointer or from a struct
 * value that is first copied into unmanaged memory. Both paths capture the object's table pointer
 * once. Every query reads a fixed slot offset from that saved table, turns the function pointer
 * into a delegate, calls it with the instance pointer and an out location, and turns a failing
 * HRESULT into an exception before returning the value. AddRef and Release change the native
 * reference count, and disposal or finalisation releases one reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Every member call depends on __Instance and __OriginalVTables, which the pointer constructor
    /// sets before any query can run.
    /// </summary>
    internal unsafe class ILicenseInternal : ILicense, IDisposable
    {
        /// <summary>
        /// Copies the struct into a block from Marshal.AllocHGlobal so the wrapper has a fixed
        /// native address outside the garbage-collected heap. The wrapper then points at this copy
        /// rather than at the caller's value.
        /// </summary>
        private static void* __CopyValue(ILicense.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ILicense.__Internal));
            *(ILicense.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, so the table pointer is read
        /// from the copy. It then marks the instance as owned and records it in NativeToManagedMap,
        /// keyed by that address.
        /// </summary>
        internal ILicenseInternal(ILicense.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object in place, without copying it and without adding a
        /// reference.
        /// </summary>
        internal ILicenseInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // A zero adjustment means every call passes __Instance unchanged as the object
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the object, its table pointer, only once.
            // Later calls index this saved table, so the native object must stay alive and keep
            // that layout for the wrapper's lifetime.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + 0) };
        }

        #region Virtual table interop

        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            // Slots are pointer-sized, so with 8-byte pointers offset 56 is index 7. Each
            // following method sits 8 bytes further on, up to 176 for index 22. Changing an offset
            // calls a different native function.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            // __ret is always null here, so __arg0 starts as IntPtr.Zero and serves only as the
            // out location the native call writes the engine pointer into.
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            // ThrowExceptionForHR throws for a negative HRESULT and returns for success codes, so
            // the out value is read only after a successful call.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer back yields null; otherwise a new IEngine wrapper is created over the
            // returned pointer, with false as the second argument.
            var __result0 = __arg0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__arg0, false);
            return __result0;
        }

        public override unsafe int GetAvailableTextTypes()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            // The out int is a local on the stack, so its address can be passed straight to native
            // code without pinning.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAvailableBarcodeModules()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAvailableEngineModules()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAvailableExportFormats()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAvailableVisualComponents()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAvailableLanguageSets()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe FREngine.VolumeRefreshingPeriodEnum get_VolumeRefreshingPeriod(
            FREngine.LicenseCounterTypeEnum CounterType)
        {
            // The enum is written by the callee through its address, the same out pattern as the
            // int getters. CounterType is passed by value ahead of it.
            var __ret = new FREngine.VolumeRefreshingPeriodEnum();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_FREngine_VolumeRefreshingPeriodEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_FREngine_VolumeRefreshingPeriodEnumPtr)))(__Instance + __PointerAdjustment, CounterType, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int get_Volume(FREngine.LicenseCounterTypeEnum CounterType)
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            // get_Volume and get_VolumeRemaining share one delegate shape and differ only in slot,
            // 120 versus 128, so swapping the offsets would silently swap the two counters.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr)))(__Instance + __PointerAdjustment, CounterType, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int get_VolumeRemaining(FREngine.LicenseCounterTypeEnum CounterType)
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr)))(__Instance + __PointerAdjustment, CounterType, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe bool ExpirationDate(ref int Year, ref int Month, ref int Day)
        {
            var __ret = new bool();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            // The three ref ints are pinned for the duration of the call so the native side can
            // write the date parts straight into the caller's variables. The dates come back
            // through them, while the method's return value is a separate bool.
            fixed (int* __refKind1 = &Year) fixed (int* __refKind2 = &Month) fixed (int* __refKind3 = &Day)
                {
                var ___ret = ((Delegates.Func_int_IntPtr_intPtr_intPtr_intPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(Delegates.Func_int_IntPtr_intPtr_intPtr_intPtr_boolPtr)))(__Instance + __PointerAdjustment,
                    __refKind1, __refKind2, __refKind3, ref __ret);
                Marshal.ThrowExceptionForHR(___ret);
                var __result0 = __ret;
                return __result0;
            }
        }

        public override unsafe string GetSerialNumber()
        {
            var __ret = "";
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            // The string comes back through a ref parameter, so any conversion from the native
            // string happens in the delegate's marshalling, not in this method.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetAllowedCoresCount()
        {
            var __ret = new int();
            // Same out-int pattern as the other getters, at offset 152 here and 160 for the
            // minimum per-instance count.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe int GetMinimumCoresCountPerInstance()
        {
            var __ret = new int();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        public override unsafe string GetCustomerProjectId()
        {
            var __ret = "";
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            // Uses the same string delegate shape as GetSerialNumber, one slot later at 168.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result0 = __ret;
            return __result0;
        }

        /// <summary>
        /// Returns nothing itself: the refresh date for CounterType arrives only through the three
        /// pinned ref ints, and a failing HRESULT throws after the call.
        /// </summary>
        public override unsafe void VolumeRefreshingDate(FREngine.LicenseCounterTypeEnum CounterType, ref int Year,
            ref int Month, ref int Day)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            fixed (int* __refKind1 = &Year) fixed (int* __refKind2 = &Month) fixed (int* __refKind3 = &Day)
                {
                var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr_intPtr_intPtr)))(__Instance + __PointerAdjustment,
                    CounterType, __refKind1, __refKind2, __refKind3);
                Marshal.ThrowExceptionForHR(___ret);
            }
        }

        public virtual unsafe uint AddRef()
        {
            // Index 1 of the table. The call returns the new reference count rather than an
            // HRESULT, so no exception check follows.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            var __result0 = ___ret;
            return __result0;
        }

        public virtual unsafe uint Release()
        {
            // Index 2. Each call drops one native reference, and the native object may free itself
            // once the count reaches zero.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            var __result0 = ___ret;
            return __result0;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalisation after an explicit dispose keeps the finalizer from calling
            // Release a second time for the same reference.
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base dispose, while __Instance and the saved table are still
            // in place, and it runs whether disposing is true or false.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ILicenseInternal()
        {
            // Runs only if Dispose was never called, releasing the reference through the same
            // Dispose path with disposing false.
            Dispose(disposing: false);
        }

        #endregion
    }
}
