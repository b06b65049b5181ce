/*
 * Exposes a native collection of predefined languages through an Element indexer, Application,
 * Count and the abstract Item and Find methods. Wrappers over an existing object come from a raw
 * address. The parameterless and copying constructors first chain to the pointer constructor with
 * null, then allocate an 8-byte object, register it and call SetupVTables. SetupVTables fills a
 * shared 13-slot function table, with seven slots copied from the native table and six pointing at
 * managed hooks. Equality and hashing go by native address.
 */
namespace FREngine
{
    using Microsoft.Win32.SafeHandles;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe partial class IPredefinedLanguages
    {
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The indexer's metadata name is set to Element because the default name Item would clash
        /// with the abstract Item(int) method below; reads go to GetElement.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public FREngine.IPredefinedLanguage this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Calls GetCount on every read; nothing is cached.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _FindDelegateHook(global::System.IntPtr __instance, string InternalName, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_IntPtr _FindDelegateInstance;

        // C++ member functions
        public abstract FREngine.IPredefinedLanguage GetElement(int Index);

        public abstract FREngine.IEngine GetApplication();

        public abstract int GetCount();

        public abstract FREngine.IPredefinedLanguage Item(int Index);

        public abstract FREngine.IPredefinedLanguage Find(string InternalName);

        /// <summary>
        /// Each call builds a new IPredefinedLanguagesInternal over the address without checking
        /// NativeToManagedMap.
        /// </summary>
        internal static IPredefinedLanguages __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPredefinedLanguagesInternal(native.ToPointer(), skipVTables);
        }

        internal static IPredefinedLanguages __CreateInstance(IPredefinedLanguages.__Internal native, bool skipVTables = false)
        {
            return new IPredefinedLanguagesInternal(native, skipVTables);
        }

        /// <summary>
        /// Copies the layout into a new 8-byte block from Marshal.AllocHGlobal; the caller gets its
        /// address, which stays valid until Marshal.FreeHGlobal releases it.
        /// </summary>
        private static void* __CopyValue(IPredefinedLanguages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(IPredefinedLanguages.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Zeroes __PointerAdjustment first. A null pointer then returns before touching __Instance
        /// or __OriginalVTables, and the allocating constructors rely on this when they chain here
        /// with null before setting both up themselves.
        /// </summary>
        private protected IPredefinedLanguages(void* native, bool skipVTables = false) : base((void*) 0)
        {
            __PointerAdjustment = 0;
            if ((nint) native == IntPtr.Zero)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{(void*) ((IPredefinedLanguages.__Internal*) __Instance)->vfptr_IUnknown};
        }

        private protected IPredefinedLanguages() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IPredefinedLanguages.
            SetupVTables(GetType().FullName == "FREngine.IPredefinedLanguages");
        }

        /// <summary>
        /// Allocates and registers a fresh object just as the parameterless constructor does; a
        /// null _0 throws ArgumentNullException.
        /// </summary>
        private protected IPredefinedLanguages(IPredefinedLanguages _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IPredefinedLanguages.__Internal*) __Instance) = *((IPredefinedLanguages.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPredefinedLanguages");
        }

        /// <summary>
        /// Returns at once if __OriginalVTables is already set, so an instance is switched at most
        /// once, and records the old table pointer before replacing it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            var native = (IPredefinedLanguages.__Internal*) __Instance;
            __OriginalVTables = new void*[]{(void*) native->vfptr_IUnknown};

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Filled once per process in the order GetEnumerator, GetElement, GetApplication,
            // GetCount, Item, Find. The static delegate fields keep the hooks alive for as long as
            // their function pointers are used.
            if (_Thunks == null) 
            {
                _Thunks = new void*[6];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _FindDelegateInstance += _FindDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_FindDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null) 
            {
                __ManagedVTables = new void*[1];
                // 13 * 8 = 104 bytes hold 13 pointer slots: 0 to 6 are copied from the first
                // instance's native table, and 7 to 12 are set to _Thunks[0] to _Thunks[5]. The
                // line after this block points the object's first 8 bytes at the shared table.
                var vfptr0 = Marshal.AllocHGlobal(13 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) native->vfptr_IUnknown)[0];
                ((void**) vfptr0)[1] = ((void**) native->vfptr_IUnknown)[1];
                ((void**) vfptr0)[2] = ((void**) native->vfptr_IUnknown)[2];
                ((void**) vfptr0)[3] = ((void**) native->vfptr_IUnknown)[3];
                ((void**) vfptr0)[4] = ((void**) native->vfptr_IUnknown)[4];
                ((void**) vfptr0)[5] = ((void**) native->vfptr_IUnknown)[5];
                ((void**) vfptr0)[6] = ((void**) native->vfptr_IUnknown)[6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
            }

            *(void**) native = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null equals only null; two non-null wrappers are equal when they hold the same native
        /// address, whatever their managed identity.
        /// </summary>
        public static bool operator ==(IPredefinedLanguages obj1, IPredefinedLanguages obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            else return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPredefinedLanguages obj1, IPredefinedLanguages obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as IPredefinedLanguages;
            // Casting null makes != use the overloaded operator, so a non-collection argument,
            // which as turns into null, gives false.
            return other != (IPredefinedLanguages) null && other == this;
        }

        /// <summary>
        /// Uses the address that == compares, keeping equal wrappers in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
