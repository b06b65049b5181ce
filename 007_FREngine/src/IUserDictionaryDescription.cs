/*
 * Lets an application subclass describe a user dictionary by its file name, as a native object the
 * engine can call back into. The parameterless and copying constructors allocate an eight-byte
 * native block that holds only a table pointer, record it in the shared native-to-managed map, and
 * point it at one process-wide table of seventeen entries. The first seven entries are copied from
 * the table the block points to already, and the other ten are function pointers to the static
 * hooks below. Wrapping an existing native pointer leaves that object's table untouched. Equality
 * and hashing go by native address, so all wrappers around one native object count as the same.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe abstract class IUserDictionaryDescription : global::FREngine.IDictionaryDescription, global::System.IDisposable
    {
        /// <summary>
        /// Native layout: the object is only its table pointer at offset 0, which is why the
        /// constructors allocate sizeof this struct, 8 bytes, and nothing more.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal unsafe struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IUserDictionaryDescription@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IUserDictionaryDescription@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Each static delegate field keeps its delegate reachable for the life of the process. The
        /// table holds raw pointers from GetFunctionPointerForDelegate, and those pointers stay
        /// callable only while their delegate is not collected.
        /// </summary>
        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr _GetTypeDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_intPtr _GetWeightDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_int _PutWeightDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsStandardDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsUserDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsRegExpDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsExternalDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_charPtrPtr _GetFileNameDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_charPtr _PutFileNameDelegateInstance;

        /// <summary>
        /// The class is abstract, so a pointer received from native code is wrapped in the concrete
        /// internal subclass. No hook table is installed on this path, because the pointer-taking
        /// constructor records the object's existing table.
        /// </summary>
        internal static new IUserDictionaryDescription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IUserDictionaryDescriptionInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same wrapping, but built from the layout struct passed by value rather than from a
        /// pointer.
        /// </summary>
        internal static new IUserDictionaryDescription __CreateInstance(FREngine.IUserDictionaryDescription.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IUserDictionaryDescriptionInternal(native, skipVTables);
        }

        /// <summary>
        /// First step of every constructor. With a null pointer it returns at once and leaves
        /// __Instance and __OriginalVTables for the calling constructor to fill. With a real
        /// pointer it adopts that object and records its current table, which later makes
        /// SetupVTables return without changing it.
        /// </summary>
        private protected unsafe IUserDictionaryDescription(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // The interface starts at the object's first byte, so no offset is applied between the
            // managed and native addresses.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            this.__OriginalVTables = new void*[] { *(void**)((IntPtr)native + 0 + 0) };
        }

        /// <summary>
        /// Builds a new native object for an application subclass. It allocates the block, marks it
        /// as owned by this wrapper, registers the address so that calls arriving with it find this
        /// wrapper, and then installs the managed table.
        /// </summary>
        private protected unsafe IUserDictionaryDescription()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IUserDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            // Indexer assignment: if this address is already a key, the earlier wrapper is
            // replaced.
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type is this class itself. For any subclass
            // it is false, so the hook table is built and installed.
            SetupVTables(GetType().FullName == "FREngine.IUserDictionaryDescription");
        }

        /// <summary>
        /// Copy form: allocates and registers a fresh block, as the parameterless constructor does.
        /// A null source is rejected with ArgumentNullException because the native signature takes
        /// a reference.
        /// </summary>
        private protected unsafe IUserDictionaryDescription(global::FREngine.IUserDictionaryDescription _0)
            : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IUserDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IUserDictionaryDescription.__Internal*) __Instance) = *((IUserDictionaryDescription.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IUserDictionaryDescription");
        }

        /// <summary>
        /// Property view of the file name; both the getter and the setter forward to the abstract
        /// methods a subclass supplies.
        /// </summary>
        public string FileName
        {
            get
            {
                return GetFileName();
            }

            set
            {
                PutFileName(value);
            }
        }

        public abstract global::System.String GetFileName();

        public abstract void PutFileName(global::System.String NewValue);

        /// <summary>
        /// The hooks are the managed targets of the ten table entries that follow the seven copied
        /// ones, in the order declared here. Native code calls each one with the object's address
        /// as __instance, and the int it returns goes back to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static unsafe int _GetTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.DictionaryTypeEnum* Result)
        {
            return 0;
        }

        private static unsafe int _GetWeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutWeightDelegateHook(global::System.IntPtr __instance, int NewValue)
        {
            return 0;
        }

        private static int _GetAsStandardDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsUserDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsRegExpDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsExternalDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetFileNameDelegateHook(global::System.IntPtr __instance, ref global::System.String Result)
        {
            return 0;
        }

        private static int _PutFileNameDelegateHook(global::System.IntPtr __instance, global::System.String NewValue)
        {
            return 0;
        }

        /// <summary>
        /// One table shared by every instance of this class. It is built by the first SetupVTables
        /// call that gets past both early returns and is reused by every later call.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the ten hooks, in the slot order SetupVTables writes them. They
        /// are also built only once per process.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the object's current table and then, for subclasses, points the object at the
        /// shared managed table. It must run after __Instance is set, because it reads the table
        /// pointer stored there.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // An already recorded table means the object was adopted from native code or set up
            // earlier, so its table is left as it is.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Runs only once, so each += acts on a null static field and leaves exactly one hook
            // in each delegate.
            if (_Thunks == null)
            {
                var _thunks = new void*[10];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetWeightDelegateInstance += _GetWeightDelegateHook;
                _thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWeightDelegateInstance).ToPointer();
                _PutWeightDelegateInstance += _PutWeightDelegateHook;
                _thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutWeightDelegateInstance).ToPointer();
                _GetAsStandardDictionaryDescriptionDelegateInstance += _GetAsStandardDictionaryDescriptionDelegateHook;
                _thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAsStandardDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsUserDictionaryDescriptionDelegateInstance += _GetAsUserDictionaryDescriptionDelegateHook;
                _thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsUserDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsRegExpDictionaryDescriptionDelegateInstance += _GetAsRegExpDictionaryDescriptionDelegateHook;
                _thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsRegExpDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsExternalDictionaryDescriptionDelegateInstance += _GetAsExternalDictionaryDescriptionDelegateHook;
                _thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAsExternalDictionaryDescriptionDelegateInstance).ToPointer();
                _GetFileNameDelegateInstance += _GetFileNameDelegateHook;
                _thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetFileNameDelegateInstance).ToPointer();
                _PutFileNameDelegateInstance += _PutFileNameDelegateHook;
                _thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutFileNameDelegateInstance).ToPointer();
                _Thunks = _thunks;
            }

            // Layout traced: 17 × 8 = 136 bytes. Offsets 0 through 48 (slots 0 to 6) are copied
            // from the table __Instance points to now. Offsets 56 through 128 (slots 7 to 16) take
            // _Thunks[0] to _Thunks[9], so slot 7 reaches the GetApplication hook and slot 16 the
            // PutFileName hook.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(17 * 8);
                __ManagedVTables[0] = (void*) vfptr0;
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equality is by native address. Two wrappers made separately for one native pointer
        /// compare equal, two nulls are equal, and null against a wrapper is not.
        /// </summary>
        public static bool operator==(IUserDictionaryDescription obj1, IUserDictionaryDescription obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IUserDictionaryDescription obj1, IUserDictionaryDescription obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object that is not this wrapper type casts to null and compares unequal; otherwise
        /// the address comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as global::FREngine.IUserDictionaryDescription;
            return result != (global::FREngine.IUserDictionaryDescription) null && (result == this);
        }

        /// <summary>
        /// Hashes the same address that equality compares, so equal wrappers always share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
