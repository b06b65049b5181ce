/*
 * Wraps a native external-dictionary description so managed code can read and change its settings
 * through the object's function table. Every member reads a function pointer from a fixed slot of
 * the table cached at construction, turns it into a delegate of the matching signature, calls it
 * with the instance pointer, and raises a failing status through Marshal.ThrowExceptionForHR.
 * Slots 7 to 14 carry the settings every dictionary description shares. Slots 15 to 19 carry the
 * external-only settings. Slots 1 and 2 adjust the native reference count, which Dispose and the
 * finalizer lower through Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IExternalDictionaryDescriptionInternal : FREngine.IExternalDictionaryDescription, System.IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into a block from Marshal.AllocHGlobal, so the wrapper
        /// points at a stable unmanaged address rather than at the caller's copy.
        /// </summary>
        private static void* __CopyValue(IExternalDictionaryDescription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IExternalDictionaryDescription.__Internal));
            *(global::FREngine.IExternalDictionaryDescription.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds the wrapper over a private copy of the struct and marks that instance as owned.
        /// It also registers the wrapper in IDictionaryDescription.NativeToManagedMap, so the same
        /// native pointer maps back to this object.
        /// </summary>
        internal IExternalDictionaryDescriptionInternal(global::FREngine.IExternalDictionaryDescription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IDictionaryDescription.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer without copying it and without touching its reference count.
        /// The first pointer-sized word at that address is read as the function table, so the
        /// pointer must refer to a live object for as long as the wrapper is used.
        /// </summary>
        internal IExternalDictionaryDescriptionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With a zero offset, calls that add __PointerAdjustment pass __Instance unchanged as
            // the object pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Only this one table is cached, and every slot index used below (1, 2, 7 to 19) is
            // read from it.
            __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
        }

        public override void SetDictionary(global::FREngine.IExternalDictionary Dictionary)
        {
            // The slot is fetched and a fresh delegate is built on every call; nothing is cached
            // between calls.
            var __fnptr = ((void**) __OriginalVTables[0])[15];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null dictionary is sent to slot 15 as a zero pointer instead of being
            // dereferenced, so no managed null-reference error arises here.
            var __ptrDictionary = (object) Dictionary == null ? new global::System.IntPtr(0) : Dictionary.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, __ptrDictionary);
            // A failing status becomes a .NET exception, so callers never receive the raw status
            // code.
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetCheckPrefixes()
        {
            // Slot 16 writes the prefix-check flag into _out_NewValue through the ref argument. On
            // a failing status, the exception is thrown before the default false can be returned.
            var __fnptr = ((void**) __OriginalVTables[0])[16];
            var __slot = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            bool _out_NewValue = default(bool);
            var __ret = __slot(__Instance + __PointerAdjustment, ref _out_NewValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _out_NewValue;
        }

        public override void PutCheckPrefixes(bool NewValue)
        {
            // Slot 17 receives the flag by value; the managed side does no validation.
            var __fnptr = ((void**) __OriginalVTables[0])[17];
            var __slot = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __slot(__Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetFullFuzzySupport()
        {
            // Slot 18 reads the full-fuzzy flag the same way as the prefix flag, with the result
            // written through the ref argument.
            var __fnptr = ((void**) __OriginalVTables[0])[18];
            var __slot = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            bool _out_NewValue = default(bool);
            var __ret = __slot(__Instance + __PointerAdjustment, ref _out_NewValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _out_NewValue;
        }

        public override void PutFullFuzzySupport(bool NewValue)
        {
            // Slot 19 stores the full-fuzzy flag; it is the setter paired with slot 18.
            var __fnptr = ((void**) __OriginalVTables[0])[19];
            var __slot = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __slot(__Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default(global::FREngine.IEngine);
            var __fnptr = ((void**) __OriginalVTables[0])[7];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out slot starts at zero because __result0 is still null, and the native call in
            // slot 7 overwrites it with the engine pointer.
            nint _out_Application = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance, new System.IntPtr(&_out_Application));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer back from slot 7 yields null; any other value is wrapped through
            // IEngine.__CreateInstance.
            __result0 = _out_Application == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(_out_Application);
            return __result0;
        }

        public override global::FREngine.DictionaryTypeEnum getType()
        {
            var __ret = new global::FREngine.DictionaryTypeEnum();
            var __fnptr = ((void**) __OriginalVTables[0])[8];
            var __slot = (Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr));
            // Slot 8 writes the type straight into the local enum through its address, so the
            // returned value is exactly what the native side stored.
            var _out_Type = &__ret;
            var __ret0 = __slot(__Instance, _out_Type);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override int GetWeight()
        {
            int __ret = default(int);
            var __fnptr = ((void**) __OriginalVTables[0])[9];
            var __slot = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Slot 9 writes the weight into the local int through its address; on failure, the
            // exception prevents the default 0 from being returned.
            int* _out_Weight = &__ret;
            var __ret0 = __slot(__Instance, _out_Weight);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutWeight(int NewValue)
        {
            var __fnptr = ((void**) __OriginalVTables[0])[10];
            var __slot = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_int));
            // The weight goes to slot 10 unchecked, and a failing status is raised as an exception
            // on the next line.
            var __ret = __slot(__Instance, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override global::FREngine.StandardDictionaryDescription GetAsStandardDictionaryDescription()
        {
            global::FREngine.StandardDictionaryDescription __result0 = default(global::FREngine.StandardDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[11];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out pointer starts at zero, and slot 11 fills it with the standard-description
            // view.
            nint _out_AsStandardDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance, new System.IntPtr(&_out_AsStandardDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer yields null. Otherwise
            // IStandardDictionaryDescription.__CreateInstance wraps the pointer, and the result is
            // cast to StandardDictionaryDescription.
            __result0 = _out_AsStandardDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.StandardDictionaryDescription) global::FREngine.IStandardDictionaryDescription.__CreateInstance(_out_AsStandardDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.UserDictionaryDescription GetAsUserDictionaryDescription()
        {
            global::FREngine.UserDictionaryDescription __result0 = default(global::FREngine.UserDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[12];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_AsUserDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance, new System.IntPtr(&_out_AsUserDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // As with the standard view, slot 12 yields null for a zero pointer, and otherwise a
            // wrapper from IUserDictionaryDescription.__CreateInstance cast to
            // UserDictionaryDescription.
            __result0 = _out_AsUserDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.UserDictionaryDescription) global::FREngine.IUserDictionaryDescription.__CreateInstance(_out_AsUserDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.RegExpDictionaryDescription GetAsRegExpDictionaryDescription()
        {
            global::FREngine.RegExpDictionaryDescription __result0 = default(global::FREngine.RegExpDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[13];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_AsRegExpDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance, new System.IntPtr(&_out_AsRegExpDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // Slot 13 follows the same pattern: null for zero, otherwise
            // IRegExpDictionaryDescription.__CreateInstance cast to RegExpDictionaryDescription.
            __result0 = _out_AsRegExpDictionaryDescription == IntPtr.Zero ? null : (global::FREngine.RegExpDictionaryDescription) global::FREngine.IRegExpDictionaryDescription.__CreateInstance(_out_AsRegExpDictionaryDescription);
            return __result0;
        }

        public override global::FREngine.IExternalDictionaryDescription GetAsExternalDictionaryDescription()
        {
            global::FREngine.IExternalDictionaryDescription __result0 = default(global::FREngine.IExternalDictionaryDescription);
            var __fnptr = ((void**) __OriginalVTables[0])[14];
            var __slot = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            nint _out_ppExternalDictionaryDescription = (object) __result0 == null ? new global::System.IntPtr(0) : __result0.__Instance;
            var __ret = __slot(__Instance, new System.IntPtr(&_out_ppExternalDictionaryDescription));
            Marshal.ThrowExceptionForHR(__ret);
            // Slot 14 needs no cast, because __CreateInstance already returns
            // IExternalDictionaryDescription.
            __result0 = _out_ppExternalDictionaryDescription == IntPtr.Zero ? null : global::FREngine.IExternalDictionaryDescription.__CreateInstance(_out_ppExternalDictionaryDescription);
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __fnptr = ((void**) __OriginalVTables[0])[1];
            var __slot = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_uint_IntPtr));
            // Slot 1 returns the new count rather than a status, so no exception check follows.
            var __ret = __slot(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __fnptr = ((void**) __OriginalVTables[0])[2];
            var __slot = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fnptr), typeof(Delegates.Func_uint_IntPtr));
            // Slot 2 also returns the count rather than a status; the result is passed back
            // unchecked.
            var __ret = __slot(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Runs the shared cleanup, then suppresses finalization so the finalizer does not
            // repeat it.
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The first call releases the native object once, whether it comes from Dispose or from
            // the finalizer, before the base cleanup runs.
            if (!__released)
            {
                __released = true;
                this.Release();
            }
            base.Dispose(disposing);
        }

        ~IExternalDictionaryDescriptionInternal()
        {
            // Reached only when Dispose was not called, and it follows the same release path with
            // disposing false.
            Dispose(disposing: false);
        }
    }
}
