/*
 * Wraps a native dictionary description of any kind and exposes the settings all kinds share: the
 * owning engine, type and weight, and conversion to the standard, user, RegExp or external
 * description. Each member looks up a fixed slot in the function table cached at construction and
 * builds a delegate for it. It then calls that delegate with the instance pointer plus
 * __PointerAdjustment and raises any failing status through Marshal.ThrowExceptionForHR.
 * Conversions return null for a zero pointer; otherwise they hand the pointer to the target type's
 * __CreateInstance. Dispose and the finalizer both end in Release through slot 2.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IDictionaryDescriptionInternal : FREngine.IDictionaryDescription, System.IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into memory from Marshal.AllocHGlobal, so the wrapper has a
        /// stable unmanaged address to point at.
        /// </summary>
        private static void* __CopyValue(IDictionaryDescription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IDictionaryDescription.__Internal));
            *(global::FREngine.IDictionaryDescription.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds the wrapper over a private copy, marks that copy as owned, and records it in
        /// NativeToManagedMap so lookups by pointer return this wrapper.
        /// </summary>
        internal IDictionaryDescriptionInternal(global::FREngine.IDictionaryDescription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IDictionaryDescription.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer without copying it or adjusting its count; the first word at
        /// that address is cached as the function table.
        /// </summary>
        internal IDictionaryDescriptionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With a zero offset, every call below passes __Instance itself as the object pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default(global::FREngine.IEngine);
            // Slot 7 holds the engine getter; the slot lookup and delegate creation are repeated
            // on every call.
            var __fnptr = ((void**) __OriginalVTables[0])[7];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out pointer starts at zero because __result0 is null; slot 7 overwrites it, and
            // a zero result becomes null.
            nint _out_Application = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, new System.IntPtr(&_out_Application));
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = _out_Application == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(_out_Application);
            return __result0;
        }

        public override global::FREngine.DictionaryTypeEnum getType()
        {
            var __ret = new global::FREngine.DictionaryTypeEnum();
            var __fnptr = ((void**) __OriginalVTables[0])[8];
            var __slot = (Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr));
            // Slot 8 writes the type into the local enum through its address, and that value is
            // returned once the status check passes.
            var _out_Type = &__ret;
            var __ret0 = __slot(__Instance + __PointerAdjustment, _out_Type);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override int GetWeight()
        {
            int __ret = default(int);
            var __fnptr = ((void**) __OriginalVTables[0])[9];
            var __slot = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Slot 9 writes the weight through the pointer; on a failing status, the exception
            // fires before the default 0 is returned.
            int* _out_Weight = &__ret;
            var __ret0 = __slot(__Instance + __PointerAdjustment, _out_Weight);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutWeight(int NewValue)
        {
            var __fnptr = ((void**) __OriginalVTables[0])[10];
            var __slot = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_int));
            // Slot 10 receives the weight unchecked; only a failing status from the native side
            // stops it.
            var __ret = __slot(__Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override global::FREngine.StandardDictionaryDescription GetAsStandardDictionaryDescription()
        {
            global::FREngine.StandardDictionaryDescription __result0 = default(global::FREngine.StandardDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[11];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_AsStandardDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, new System.IntPtr(&_out_AsStandardDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // For slot 11, a zero pointer yields null, and otherwise the pointer is wrapped by
            // IStandardDictionaryDescription.__CreateInstance and cast to
            // StandardDictionaryDescription.
            __result0 = _out_AsStandardDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.StandardDictionaryDescription) global::FREngine.IStandardDictionaryDescription.__CreateInstance(_out_AsStandardDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.UserDictionaryDescription GetAsUserDictionaryDescription()
        {
            global::FREngine.UserDictionaryDescription __result0 = default(global::FREngine.UserDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[12];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_AsUserDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, new System.IntPtr(&_out_AsUserDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // Slot 12 works the same way, with IUserDictionaryDescription.__CreateInstance and a
            // cast to UserDictionaryDescription.
            __result0 = _out_AsUserDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.UserDictionaryDescription) global::FREngine.IUserDictionaryDescription.__CreateInstance(_out_AsUserDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.RegExpDictionaryDescription GetAsRegExpDictionaryDescription()
        {
            global::FREngine.RegExpDictionaryDescription __result0 = default(global::FREngine.RegExpDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[13];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_AsRegExpDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, new System.IntPtr(&_out_AsRegExpDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // Slot 13 works the same way, with IRegExpDictionaryDescription.__CreateInstance and a
            // cast to RegExpDictionaryDescription.
            __result0 = _out_AsRegExpDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.RegExpDictionaryDescription) global::FREngine.IRegExpDictionaryDescription.__CreateInstance(_out_AsRegExpDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.IExternalDictionaryDescription GetAsExternalDictionaryDescription()
        {
            global::FREngine.IExternalDictionaryDescription __result0 = default(global::FREngine.IExternalDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[14];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_ppExternalDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, new System.IntPtr(&_out_ppExternalDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // The slot 14 result is wrapped directly without a cast, because __CreateInstance
            // already returns IExternalDictionaryDescription.
            __result0 = _out_ppExternalDictionaryDescription == IntPtr.Zero ? null : global::FREngine.IExternalDictionaryDescription.__CreateInstance(_out_ppExternalDictionaryDescription);
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __fnptr = ((void**) __OriginalVTables[0])[1];
            var __slot = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_uint_IntPtr));
            // Slot 1 returns the updated count, not a status, so nothing is checked.
            var __ret = __slot(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __fnptr = ((void**) __OriginalVTables[0])[2];
            var __slot = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_uint_IntPtr));
            // Slot 2 returns the count after release, again without a status check.
            var __ret = __slot(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Shares cleanup with the finalizer, then suppresses finalization so Release is not
            // reached a second time from there.
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The first call releases the native object once before the base cleanup runs.
            if (!__released)
            {
                __released = true;
                this.Release();
            }
            base.Dispose(disposing);
        }

        ~IDictionaryDescriptionInternal()
        {
            // Runs only if Dispose was never called, and takes the same release path with
            // disposing false.
            Dispose(disposing: false);
        }
    }
}
