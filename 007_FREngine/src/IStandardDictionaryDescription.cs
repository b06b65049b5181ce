/*
 * Extends the dictionary description wrapper with language and trigram settings for standard
 * dictionaries. Each constructor passes null to the base so the base does nothing, then does the
 * same adopt-or-allocate work itself and registers allocated blocks in the base class's shared
 * native-to-managed map. Redeclared static fields give this class its own thunks and managed
 * table, covering the 8 inherited callbacks plus 4 new ones in a 19-slot table. Equality and
 * hashing again compare native addresses.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract class IStandardDictionaryDescription : FREngine.IDictionaryDescription, global::System.IDisposable
    {
        /// <summary>
        /// Same 8-byte layout as the base, holding only the virtual-table pointer, so the slot
        /// offsets used below match the base's.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native export bound with Cdecl; it takes the instance address first and returns a
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IStandardDictionaryDescription@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same export pattern with a second pointer argument, _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IStandardDictionaryDescription@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The base constructor returns at once on null, so adoption happens here. Recording the
        /// native table in __OriginalVTables makes any later SetupVTables call a no-op, so the
        /// native table stays in place.
        /// </summary>
        private protected IStandardDictionaryDescription(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((global::System.IntPtr) native + 0) };
        }
        
        /// <summary>
        /// new hides the base factories, so a call through this type yields the concrete
        /// IStandardDictionaryDescriptionInternal wrapper.
        /// </summary>
        internal static new IStandardDictionaryDescription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IStandardDictionaryDescriptionInternal(native.ToPointer(), skipVTables);
        }

        internal static new IStandardDictionaryDescription __CreateInstance(IStandardDictionaryDescription.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IStandardDictionaryDescriptionInternal(native, skipVTables);
        }

        /// <summary>
        /// Allocation, ownership, registration in the base's shared map and table setup all happen
        /// here, because the base did nothing. The SetupVTables called is this class's private
        /// 19-slot version, not the base's.
        /// </summary>
        private protected IStandardDictionaryDescription() : base((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IStandardDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IStandardDictionaryDescription");
        }

        /// <summary>
        /// Rejects a null _0 because it stands for a C++ reference. The new wrapper gets its own
        /// block and table rather than sharing _0's address.
        /// </summary>
        private protected IStandardDictionaryDescription(IStandardDictionaryDescription _0) : base((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IStandardDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IStandardDictionaryDescription.__Internal*) __Instance) = *((IStandardDictionaryDescription.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IStandardDictionaryDescription");
        }

        /// <summary>
        /// LanguageId and CanUseTrigrams forward each get and set to the abstract accessors, with
        /// no caching.
        /// </summary>
        public abstract FREngine.LanguageIdEnum GetLanguageId();
        public FREngine.LanguageIdEnum LanguageId
        {
            get => GetLanguageId();
            set => PutLanguageId(value);
        }
        
        public abstract void PutLanguageId(FREngine.LanguageIdEnum NewValue);
        
        public abstract bool GetCanUseTrigrams();
        public bool CanUseTrigrams
        {
            get => GetCanUseTrigrams();
            set => PutCanUseTrigrams(value);
        }
        
        public abstract void PutCanUseTrigrams(bool NewValue);

        #region Virtual Table Dispatches

        /// <summary>
        /// Redeclares the base's static delegate fields by name, so this class keeps its own
        /// delegate instances, reachable for as long as native code may call their pointers.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr _GetTypeDelegateInstance;
        static int _GetTypeDelegateHook(global::System.IntPtr __instance, FREngine.DictionaryTypeEnum* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_intPtr _GetWeightDelegateInstance;
        static int _GetWeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_int _PutWeightDelegateInstance;
        static int _PutWeightDelegateHook(global::System.IntPtr __instance, int NewValue)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsStandardDictionaryDescriptionDelegateInstance;
        static int _GetAsStandardDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsUserDictionaryDescriptionDelegateInstance;
        static int _GetAsUserDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsRegExpDictionaryDescriptionDelegateInstance;
        static int _GetAsRegExpDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsExternalDictionaryDescriptionDelegateInstance;
        static int _GetAsExternalDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// The four delegates for the standard-description methods start here; they fill thunk
        /// entries 8–11.
        /// </summary>
        static Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr _GetLanguageIdDelegateInstance;
        static int _GetLanguageIdDelegateHook(global::System.IntPtr __instance, FREngine.LanguageIdEnum* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum _PutLanguageIdDelegateInstance;
        static int _PutLanguageIdDelegateHook(global::System.IntPtr __instance, FREngine.LanguageIdEnum NewValue)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_boolPtr _GetCanUseTrigramsDelegateInstance;
        static int _GetCanUseTrigramsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_bool _PutCanUseTrigramsDelegateInstance;
        static int _PutCanUseTrigramsDelegateHook(global::System.IntPtr __instance, bool NewValue)
        {
            return 0;
        }

        #endregion

        #region Virtual Table Setup

        /// <summary>
        /// These are separate from the base's tables. Objects built by this class's constructors
        /// get this 19-slot table, not the base's 15-slot one.
        /// </summary>
        static void*[] __ManagedVTables;
        static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Same sequence as the base's setup: record the current table, stop if destructorOnly is
        /// set, build the 12 thunks once, build the shared table once, then install it in this
        /// object's header.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((global::System.IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Entries 0–7 keep the base's order and entries 8–11 add the four new accessors.
                // Thunk i goes to table slot i + 7, so the order must match the native method
                // order.
                _Thunks = new void*[12];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetWeightDelegateInstance += _GetWeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWeightDelegateInstance).ToPointer();
                _PutWeightDelegateInstance += _PutWeightDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutWeightDelegateInstance).ToPointer();
                _GetAsStandardDictionaryDescriptionDelegateInstance += _GetAsStandardDictionaryDescriptionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAsStandardDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsUserDictionaryDescriptionDelegateInstance += _GetAsUserDictionaryDescriptionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsUserDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsRegExpDictionaryDescriptionDelegateInstance += _GetAsRegExpDictionaryDescriptionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsRegExpDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsExternalDictionaryDescriptionDelegateInstance += _GetAsExternalDictionaryDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAsExternalDictionaryDescriptionDelegateInstance).ToPointer();
                _GetLanguageIdDelegateInstance += _GetLanguageIdDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetLanguageIdDelegateInstance).ToPointer();
                _PutLanguageIdDelegateInstance += _PutLanguageIdDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutLanguageIdDelegateInstance).ToPointer();
                _GetCanUseTrigramsDelegateInstance += _GetCanUseTrigramsDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetCanUseTrigramsDelegateInstance).ToPointer();
                _PutCanUseTrigramsDelegateInstance += _PutCanUseTrigramsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutCanUseTrigramsDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 19 slots × 8 bytes = 152 bytes: 7 copied entries, 8 thunks for inherited methods
                // and 4 for new ones.
                var vfptr0 = (void**) Marshal.AllocHGlobal(8 * 19).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0–6 are read from the first instance's current table at byte offsets 0 to
                // 48, then shared by every later instance.
                vfptr0[0] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 0);
                vfptr0[1] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 8);
                vfptr0[2] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 16);
                vfptr0[3] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 24);
                vfptr0[4] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 32);
                vfptr0[5] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 40);
                vfptr0[6] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 48);
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
                // Thunk 8 goes to slot 15 through thunk 11 at slot 18, following the i + 7 rule.
                vfptr0[15] = _Thunks[8];
                vfptr0[16] = _Thunks[9];
                vfptr0[17] = _Thunks[10];
                vfptr0[18] = _Thunks[11];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Equal when both are null or both wrap the same native address; null never equals a
        /// non-null wrapper.
        /// </summary>
        public static bool operator ==(IStandardDictionaryDescription obj1, IStandardDictionaryDescription obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IStandardDictionaryDescription obj1, IStandardDictionaryDescription obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A plain IDictionaryDescription that is not a standard one compares false here even at
        /// the same address, because the as cast yields null.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __target = obj as IStandardDictionaryDescription;
            return !ReferenceEquals(__target, null) && (FREngine.IStandardDictionaryDescription) __target == this;
        }

        /// <summary>
        /// Hashes the native address to match ==, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
