/*
 * Wraps a native list of office converter type values as an abstract managed class whose derived
 * type supplies the list operations; the indexer and the Count and Application properties only
 * forward to those abstract methods. A wrapper either records an existing native pointer without
 * owning it, or allocates its own eight-byte native block, registers it in NativeToManagedMap and
 * points it at a managed vtable. That vtable and its thunks are static, built by the first
 * instance that needs them and shared by every later one. Equality and hashing look only at the
 * native pointer.
 */
#pragma warning disable CS0109 // Member does not hide an accessible member; new keyword is not required
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS1573 // Missing param tag for parameter

namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// IOfficeConverters interface
    /// </summary>
    public abstract unsafe class IOfficeConverters : IEnumerable, global::System.IDisposable
    {
        /// <summary>
        /// COM interface IOfficeConverters
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The object's first eight bytes hold its vtable pointer, so sizeof this struct is 8,
            /// and that is the size the owning constructors allocate.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry points that take the memory to construct in; the second
            /// also takes the instance to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOfficeConverters@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOfficeConverters@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

        }

        /// <summary>
        /// Each delegate is kept in a static field so it stays reachable for the whole process,
        /// because the pointer GetFunctionPointerForDelegate returns for it, which is stored in the
        /// shared vtable, is only valid while the delegate is alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, FREngine.OfficeConverterTypeEnum* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnum _PutElementDelegateInstance;

        private static int _PutElementDelegateHook(global::System.IntPtr __instance, int Index, FREngine.OfficeConverterTypeEnum Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, FREngine.OfficeConverterTypeEnum* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_int _InsertAtDelegateInstance;

        private static int _InsertAtDelegateHook(global::System.IntPtr __instance, FREngine.OfficeConverterTypeEnum Value, int Index)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum _AddDelegateInstance;

        private static int _AddDelegateHook(global::System.IntPtr __instance, FREngine.OfficeConverterTypeEnum Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_intPtr _FindDelegateInstance;

        private static int _FindDelegateHook(global::System.IntPtr __instance, FREngine.OfficeConverterTypeEnum Value, int* Result)
        {
            return default(int);
        }

        /// <summary>
        /// __ManagedVTables holds the one replacement table shared by all instances; _Thunks holds
        /// the eleven native-callable pointers written into it.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The abstract members below are implemented by the concrete derived class, and their
        /// order matches managed vtable slots 8 to 17, since slot 7 holds the GetEnumerator thunk.
        /// </summary>
        public abstract OfficeConverterTypeEnum GetElement(global::System.Int32 Index);

        public abstract void PutElement(global::System.Int32 Index, FREngine.OfficeConverterTypeEnum Value);

        public abstract IEngine GetApplication();

        public abstract global::System.Int32 GetCount();

        public abstract OfficeConverterTypeEnum Item(global::System.Int32 Index);

        public abstract void InsertAt(FREngine.OfficeConverterTypeEnum Value, global::System.Int32 Index);

        public abstract void Add(FREngine.OfficeConverterTypeEnum Value);

        public abstract void DeleteAt(global::System.Int32 Index);

        public abstract void DeleteAll();

        public abstract global::System.Int32 Find(FREngine.OfficeConverterTypeEnum Value);

        /// <summary>
        /// Wraps a pointer obtained elsewhere; the pointer constructor records its current vtable,
        /// so SetupVTables never replaces that table, and it neither sets ownership nor adds a map
        /// entry.
        /// </summary>
        internal static new IOfficeConverters __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IOfficeConvertersInternal((void*) native, skipVTables);
        }

        internal static new IOfficeConverters __CreateInstance(global::FREngine.IOfficeConverters.__Internal native, bool skipVTables = false)
        {
            return new IOfficeConvertersInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __OriginalVTables null, and the owning constructors depend on that
        /// so their SetupVTables call does real work. A non-null pointer gets its vtable recorded,
        /// which turns any later SetupVTables call into a no-op.
        /// </summary>
        private protected IOfficeConverters(void* native, bool skipVTables = false)
            : base((void*)0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Owned construction: after chaining with a null pointer it allocates 8 bytes, marks them
        /// as owned and registers them so lookups by native pointer find this wrapper, then
        /// installs the managed vtable.
        /// </summary>
        private protected IOfficeConverters() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IOfficeConverters.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IOfficeConverters");
        }

        /// <summary>
        /// _0 must not be null, or ArgumentNullException is thrown. The new wrapper allocates its
        /// own block instead of sharing _0's pointer, so it compares unequal to _0.
        /// </summary>
        private protected IOfficeConverters(IOfficeConverters _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IOfficeConverters.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IOfficeConverters.__Internal*) __Instance) = *((IOfficeConverters.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IOfficeConverters");
        }

        /// <summary>
        /// Renamed to Element because an indexer's default name is Item, which would clash with the
        /// Item method. Reads go through GetElement and writes through PutElement, with the same
        /// index.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerNameAttribute("Element")]
        public FREngine.OfficeConverterTypeEnum this[global::System.Int32 Index]
        {
            get
            {
                var __ret = GetElement(Index);
                return __ret;
            }

            set
            {
                PutElement(Index, value);
            }
        }

        public FREngine.IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }

        public global::System.Int32 Count
        {
            get
            {
                var __ret = GetCount();
                return __ret;
            }
        }

        /// <summary>
        /// Returns at once if a table is already recorded, so it runs at most once per instance and
        /// never on wrapped pointers. With destructorOnly true it only records the original table,
        /// and the instance keeps its native vtable.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The thunks are created once per process, in the same order as managed slots 7 to 17.
            if (_Thunks == null)
            {
                _Thunks = new void*[11];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _PutElementDelegateInstance += _PutElementDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _InsertAtDelegateInstance += _InsertAtDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_InsertAtDelegateInstance).ToPointer();
                _AddDelegateInstance += _AddDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _FindDelegateInstance += _FindDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_FindDelegateInstance).ToPointer();
            }
            // The table has 18 eight-byte slots, 144 bytes. Slots 0 to 6 (offsets 0 to 48) are
            // copied from the table the instance points at, and slots 7 to 17 (offsets 56 to 136)
            // get _Thunks[0] to _Thunks[10]. Because the table is built only once, the copied
            // slots come from the first instance set up.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(18 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = (void*)_Thunks[0];
                *(void**) (vfptr0 + 64) = (void*)_Thunks[1];
                *(void**) (vfptr0 + 72) = (void*)_Thunks[2];
                *(void**) (vfptr0 + 80) = (void*)_Thunks[3];
                *(void**) (vfptr0 + 88) = (void*)_Thunks[4];
                *(void**) (vfptr0 + 96) = (void*)_Thunks[5];
                *(void**) (vfptr0 + 104) = (void*)_Thunks[6];
                *(void**) (vfptr0 + 112) = (void*)_Thunks[7];
                *(void**) (vfptr0 + 120) = (void*)_Thunks[8];
                *(void**) (vfptr0 + 128) = (void*)_Thunks[9];
                *(void**) (vfptr0 + 136) = (void*)_Thunks[10];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equality means the same native pointer. Two nulls are equal, a null and a non-null are
        /// not, and two distinct wrappers over one pointer are equal.
        /// </summary>
        public static bool operator==(IOfficeConverters obj1, IOfficeConverters obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IOfficeConverters obj1, IOfficeConverters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for an object that is not IOfficeConverters; otherwise the
        /// pointer comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var ret = obj as IOfficeConverters;
            return ret != null && ret == this;
        }

        /// <summary>
        /// Hashes the native pointer, so wrappers that are equal under operator== get the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
