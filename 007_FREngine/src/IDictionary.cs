/*
 * Wraps three native engine interfaces as abstract managed classes: an enumerator over dictionary
 * words with confidences, a user dictionary, and a collection of dictionary descriptions. Their
 * operations are abstract methods, and properties read through them. A wrapper can adopt an
 * existing native object through __CreateInstance, which builds a concrete Internal subclass
 * around the pointer and keeps its vtable. Constructing a managed subclass instead allocates a
 * pointer-sized native block, records it in a native-to-managed map, and points its vtable at a
 * table built once per class: seven copied entries followed by function pointers for static hook
 * delegates. Equality and hashing use the native address, so two wrappers around one pointer
 * compare equal.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IEnumDictionaryWords : IDisposable
    {
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the native block had before any replacement. A non-null value
        /// also makes SetupVTables return at once, so the swap happens at most once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Set to true only by the allocating constructors. Wrappers built from an existing native
        /// pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// The hook delegates live in static fields so they stay reachable while native code may
        /// call through the function pointers taken from them. A collected delegate would leave
        /// those pointers dangling.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr _ResetDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr_charPtrPtr _NextDelegateInstance;
        /// <summary>
        /// One replacement table shared by every managed-subclass instance of this class, allocated
        /// once and never freed here.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable function pointers for the hooks, in the order they occupy the table
        /// after the copied entries.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Maps a native block's address to the managed wrapper that allocated it. The allocating
        /// constructors add themselves here before the vtable swap.
        /// </summary>
        internal static readonly ConcurrentDictionary<nint, IEnumDictionaryWords> NativeToManagedMap = new ConcurrentDictionary<nint, IEnumDictionaryWords>();

        public abstract IEngine GetApplication();

        public abstract void Reset();

        /// <summary>
        /// Confidence is passed by ref, so an implementation can write a score back alongside the
        /// returned word.
        /// </summary>
        public abstract string Next(ref int Confidence);

        /// <summary>
        /// Address of the native object. It stays zero when the wrapping constructor gets null, and
        /// it is what equality, hashing and the map key use.
        /// </summary>
        internal nint __Instance { get; private protected set; }

        public IEngine Application
        {
            // Reads GetApplication on every access; nothing is cached.
            get { return GetApplication(); }
        }

        /// <summary>
        /// Adopts an existing native object by building the concrete IEnumDictionaryWordsInternal
        /// around the raw pointer; no native memory is allocated here.
        /// </summary>
        internal static IEnumDictionaryWords __CreateInstance(nint native, bool skipVTables = false)
        {
            return new IEnumDictionaryWordsInternal(((IntPtr) native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that takes the native struct by value instead of an address.
        /// </summary>
        internal static IEnumDictionaryWords __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IEnumDictionaryWordsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping constructor. With a null pointer it returns early and leaves __Instance at
        /// zero. Otherwise it records the current vtable pointer, which also keeps SetupVTables
        /// from replacing it, and leaves ownership false.
        /// </summary>
        private protected IEnumDictionaryWords(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;

            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Constructor for managed subclasses. It allocates sizeof(__Internal), which is 8 bytes
        /// (one pointer slot), marks the block owned, registers it in the map, then installs the
        /// managed table.
        /// </summary>
        private protected IEnumDictionaryWords()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly this class. Any
            // subclass gets false, so the full thunk table is installed.
            SetupVTables(GetType().FullName == "FREngine.IEnumDictionaryWords");
        }

        /// <summary>
        /// Follows the same allocate, own, register and install steps as the parameterless
        /// constructor. A null source is rejected with ArgumentNullException because the native
        /// counterpart takes a reference.
        /// </summary>
        private protected IEnumDictionaryWords(IEnumDictionaryWords _0)
        {
            if ((object)_0 == null)
                throw new ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IEnumDictionaryWords.__Internal*) __Instance) = *((IEnumDictionaryWords.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IEnumDictionaryWords");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        private static int _GetApplicationDelegateHook(nint __instance, nint Result)
        {
            return 0;
        }

        private static int _ResetDelegateHook(nint __instance)
        {
            return 0;
        }

        private static int _NextDelegateHook(nint __instance, int* Confidence, ref string Result)
        {
            return 0;
        }

        /// <summary>
        /// Swaps this instance's vtable pointer for the shared managed table. Order matters: the
        /// original pointer is saved first, thunks exist before the table that stores them, and the
        /// instance's first word is overwritten last.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)__Instance };

            if (destructorOnly)
                return;

            // Thunks are built once per class, and later instances reuse the same function
            // pointers.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_GetApplicationDelegateHook;
                // GetFunctionPointerForDelegate gives an unmanaged-callable stub that stays valid
                // only while its delegate is alive, hence the static field above.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _ResetDelegateInstance += (Delegates.Func_int_IntPtr)_ResetDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_ResetDelegateInstance).ToPointer();
                _NextDelegateInstance += (Delegates.Func_int_IntPtr_intPtr_charPtrPtr)_NextDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_NextDelegateInstance).ToPointer();
            }

            // 80 bytes is ten 8-byte slots: seven copied entries, then the three thunks at slots
            // 7, 8 and 9 for GetApplication, Reset and Next in that order.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                nint vtable = Marshal.AllocHGlobal(80);
                __ManagedVTables[0] = ((IntPtr) vtable).ToPointer();

                nint* entries = (nint*)vtable;
                nint* originalEntries = *(nint**)__Instance;
                // The first seven entries are carried over unchanged, so calls through those slots
                // keep their targets.
                for (int i = 0; i < 7; i++)
                    entries[i] = originalEntries[i];
                for (int i = 0; i < _Thunks.Length; i++)
                    entries[7 + i] = (nint)_Thunks[i];
            }

            *(nint*)__Instance = (nint)__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address; a null and a non-null
        /// wrapper are never equal. The casts to object keep the null checks from recursing into
        /// this operator.
        /// </summary>
        public static bool operator ==(IEnumDictionaryWords obj1, IEnumDictionaryWords obj2)
        {
            bool firstIsNull = (object)obj1 == null;
            bool secondIsNull = (object)obj2 == null;
            if (firstIsNull && secondIsNull)
                return true;
            if (firstIsNull != secondIsNull)
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IEnumDictionaryWords obj1, IEnumDictionaryWords obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects that are not IEnumDictionaryWords, then defers to
        /// the address comparison in operator ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            IEnumDictionaryWords other = obj as IEnumDictionaryWords;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, matching equality, so wrappers of one native object share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Native layout is a single pointer: the vtable pointer at offset 0, which SetupVTables
        /// reads and overwrites. Size = 8 is what the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal nint vfptr_IUnknown;

            /// <summary>
            /// Imported native constructor taking the block's address; the cctor below also takes
            /// the source object's address.
            /// </summary>
            [DllImport("FREngine", EntryPoint = "??0IEnumDictionaryWords@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint ctor(nint __instance);

            [DllImport("FREngine", EntryPoint = "??0IEnumDictionaryWords@@QEAA@AEBU0@@Z", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint cctor(nint __instance, nint _0);
        }
    }
}

namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IDictionary : IDisposable
    {
        private protected int __PointerAdjustment;
        /// <summary>
        /// Same role as in the enumerator wrapper: a non-null value means the vtable was already
        /// recorded, so SetupVTables does nothing.
        /// </summary>
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static so the eleven hook delegates outlive every function pointer taken from them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;
        private static Delegates.Func_int_IntPtr _EditDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr_int _AddWordDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _AddWordsDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _DeleteWordDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _DeleteWordsDelegateInstance;
        private static Delegates.Func_int_IntPtr _DeleteAllWordsDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetWordsCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _EnumWordsDelegateInstance;
        /// <summary>
        /// Shared replacement table for all managed IDictionary subclasses, built from the first
        /// instance that installs it.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        internal static readonly ConcurrentDictionary<nint, IDictionary> NativeToManagedMap = new ConcurrentDictionary<nint, IDictionary>();

        public abstract IEngine GetApplication();

        public abstract string GetName();

        public abstract void PutName(string Value);

        /// <summary>
        /// Weight defaults to 100 when omitted. AddWords takes an optional weights collection that
        /// may be null.
        /// </summary>
        public abstract void AddWord(string Word, int Weight = 100);

        public abstract void AddWords(IStringsCollection Words, IIntsCollection Weights = null);

        public abstract void DeleteWord(string Word);

        public abstract void DeleteWords(IStringsCollection Words);

        public abstract void DeleteAllWords();

        public abstract int GetWordsCount();

        public abstract IEnumDictionaryWords EnumWords();

        public abstract void Edit();

        internal nint __Instance { get; private protected set; }

        public IEngine Application
        {
            get { return GetApplication(); }
        }

        /// <summary>
        /// Reads go through GetName and writes through PutName, so both directions reach the
        /// subclass implementation.
        /// </summary>
        public string Name
        {
            get { return GetName(); }
            set { PutName(value); }
        }

        public int WordsCount
        {
            // Calls GetWordsCount on each read; the count is never stored on the managed side.
            get { return GetWordsCount(); }
        }

        /// <summary>
        /// Adopts an existing native dictionary by wrapping its pointer in IDictionaryInternal.
        /// </summary>
        internal static IDictionary __CreateInstance(nint native, bool skipVTables = false)
        {
            return new IDictionaryInternal(((IntPtr) native).ToPointer(), skipVTables);
        }

        internal static IDictionary __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IDictionaryInternal(native, skipVTables);
        }

        /// <summary>
        /// With null it returns leaving __Instance at zero; otherwise it records the existing
        /// vtable and leaves ownership false.
        /// </summary>
        private protected IDictionary(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;

            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Same allocate, own, register and install order as the enumerator wrapper, but here the
        /// table receives eleven thunks.
        /// </summary>
        private protected IDictionary()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDictionary");
        }

        private protected IDictionary(IDictionary _0)
        {
            if ((object)_0 == null)
                throw new ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IDictionary.__Internal*) __Instance) = *((IDictionary.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IDictionary");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        private static int _GetApplicationDelegateHook(nint __instance, nint Result)
        {
            return 0;
        }

        private static int _GetNameDelegateHook(nint __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutNameDelegateHook(nint __instance, string Value)
        {
            return 0;
        }

        private static int _EditDelegateHook(nint __instance)
        {
            return 0;
        }

        private static int _AddWordDelegateHook(nint __instance, string Word, int Weight)
        {
            return 0;
        }

        private static int _AddWordsDelegateHook(nint __instance, nint Words, nint Weights)
        {
            return 0;
        }

        private static int _DeleteWordDelegateHook(nint __instance, string Word)
        {
            return 0;
        }

        private static int _DeleteWordsDelegateHook(nint __instance, nint Words)
        {
            return 0;
        }

        private static int _DeleteAllWordsDelegateHook(nint __instance)
        {
            return 0;
        }

        private static int _GetWordsCountDelegateHook(nint __instance, int* Result)
        {
            return 0;
        }

        private static int _EnumWordsDelegateHook(nint __instance, nint Result)
        {
            return 0;
        }

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)__Instance };

            if (destructorOnly)
                return;

            // The thunk order differs from the declaration order above: Edit sits at index 3,
            // right after PutName. The table layout follows these indices.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[11];
                _GetApplicationDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetNameDelegateInstance += (Delegates.Func_int_IntPtr_charPtrPtr)_GetNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
                _PutNameDelegateInstance += (Delegates.Func_int_IntPtr_charPtr)_PutNameDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutNameDelegateInstance).ToPointer();
                _EditDelegateInstance += (Delegates.Func_int_IntPtr)_EditDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_EditDelegateInstance).ToPointer();
                _AddWordDelegateInstance += (Delegates.Func_int_IntPtr_charPtr_int)_AddWordDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_AddWordDelegateInstance).ToPointer();
                _AddWordsDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr_IntPtr)_AddWordsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_AddWordsDelegateInstance).ToPointer();
                _DeleteWordDelegateInstance += (Delegates.Func_int_IntPtr_charPtr)_DeleteWordDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DeleteWordDelegateInstance).ToPointer();
                _DeleteWordsDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_DeleteWordsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_DeleteWordsDelegateInstance).ToPointer();
                _DeleteAllWordsDelegateInstance += (Delegates.Func_int_IntPtr)_DeleteAllWordsDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_DeleteAllWordsDelegateInstance).ToPointer();
                _GetWordsCountDelegateInstance += (Delegates.Func_int_IntPtr_intPtr)_GetWordsCountDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetWordsCountDelegateInstance).ToPointer();
                _EnumWordsDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_EnumWordsDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_EnumWordsDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 144 bytes is eighteen 8-byte slots: seven copied entries plus eleven thunks at
                // slots 7 through 17. For example, EnumWords is thunk 10 and lands at slot 17.
                nint vtable = Marshal.AllocHGlobal(144);
                __ManagedVTables[0] = ((IntPtr) vtable).ToPointer();

                nint* entries = (nint*)vtable;
                nint* originalEntries = *(nint**)__Instance;
                for (int i = 0; i < 7; i++)
                    entries[i] = originalEntries[i];
                for (int i = 0; i < _Thunks.Length; i++)
                    entries[7 + i] = (nint)_Thunks[i];
            }

            *(nint*)__Instance = (nint)__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses after handling nulls, so two wrappers of one dictionary are
        /// equal.
        /// </summary>
        public static bool operator ==(IDictionary obj1, IDictionary obj2)
        {
            bool firstIsNull = (object)obj1 == null;
            bool secondIsNull = (object)obj2 == null;
            if (firstIsNull && secondIsNull)
                return true;
            if (firstIsNull != secondIsNull)
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IDictionary obj1, IDictionary obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// False for null or a non-IDictionary argument; otherwise the address comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            IDictionary other = obj as IDictionary;
            return other != null && other == this;
        }

        /// <summary>
        /// Consistent with equality because both use __Instance.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// One pointer at offset 0, the slot SetupVTables overwrites; its 8-byte size is the
        /// allocation size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal nint vfptr_IUnknown;

            [DllImport("FREngine", EntryPoint = "??0IDictionary@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint ctor(nint __instance);

            [DllImport("FREngine", EntryPoint = "??0IDictionary@@QEAA@AEBU0@@Z", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint cctor(nint __instance, nint _0);
        }
    }
}

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IDictionaryDescriptions : IEnumerable, IDisposable
    {
        /// <summary>
        /// Instance state such as __Instance, the ownership flag and the native-to-managed map
        /// comes from the IEnumerable base, so only static hook delegates and tables are declared
        /// here.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        /// <summary>
        /// The hook receives the DictionaryTypeEnum by value, then the address for the result.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnum_IntPtr _AddNewDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract IDictionaryDescription GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract IDictionaryDescription Item(int Index);

        public abstract void DeleteAt(int Index);

        public abstract void DeleteAll();

        public abstract IDictionaryDescription AddNew(DictionaryTypeEnum Type);

        /// <summary>
        /// IndexerName exposes this indexer as Element to languages that use named indexers. It
        /// calls GetElement, which is separate from the abstract Item method.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public IDictionaryDescription this[int Index]
        {
            get { return GetElement(Index); }
        }

        public IEngine Application
        {
            get { return GetApplication(); }
        }

        public int Count
        {
            get { return GetCount(); }
        }

        /// <summary>
        /// Adopts an existing native collection by wrapping its pointer in
        /// IDictionaryDescriptionsInternal.
        /// </summary>
        internal static IDictionaryDescriptions __CreateInstance(nint native, bool skipVTables = false)
        {
            return new IDictionaryDescriptionsInternal(((IntPtr) native).ToPointer(), skipVTables);
        }

        internal static IDictionaryDescriptions __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IDictionaryDescriptionsInternal(native, skipVTables);
        }

        /// <summary>
        /// Passes a null pointer to the IEnumerable base and zeroes __PointerAdjustment. With a
        /// null native pointer it stops there; otherwise it records the address and the current
        /// vtable.
        /// </summary>
        private protected IDictionaryDescriptions(void* native, bool skipVTables = false)
            : base((void*)null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;

            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Chains to the wrapping constructor with null, which only zeroes the adjustment. It then
        /// allocates the 8-byte block, registers it in IEnumerable's map rather than a map of its
        /// own, and installs the table.
        /// </summary>
        private protected IDictionaryDescriptions()
            : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDictionaryDescriptions");
        }

        /// <summary>
        /// Same steps as the parameterless constructor, with a null source rejected because the
        /// native counterpart takes a reference.
        /// </summary>
        private protected IDictionaryDescriptions(IDictionaryDescriptions _0)
            : this(null, false)
        {
            if ((object)_0 == null)
                throw new ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            *((IDictionaryDescriptions.__Internal*) __Instance) = *((IDictionaryDescriptions.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IDictionaryDescriptions");
        }

        private static int _GetEnumeratorDelegateHook(nint __instance, nint Result)
        {
            return 0;
        }

        private static int _GetElementDelegateHook(nint __instance, int Index, nint Result)
        {
            return 0;
        }

        private static int _GetApplicationDelegateHook(nint __instance, nint Result)
        {
            return 0;
        }

        private static int _GetCountDelegateHook(nint __instance, int* Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(nint __instance, int Index, nint Result)
        {
            return 0;
        }

        private static int _DeleteAtDelegateHook(nint __instance, int Index)
        {
            return 0;
        }

        private static int _DeleteAllDelegateHook(nint __instance)
        {
            return 0;
        }

        private static int _AddNewDelegateHook(nint __instance, DictionaryTypeEnum Type, nint Result)
        {
            return 0;
        }

        /// <summary>
        /// Runs only while __OriginalVTables is still null, which holds after the null-pointer
        /// chaining since that path returns before recording any vtable.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)__Instance };

            if (destructorOnly)
                return;

            // Eight thunks, with GetEnumerator first. A subclass's own hooks therefore start at
            // slot 7 with GetEnumerator and end with AddNew at slot 14.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetEnumeratorDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += (Delegates.Func_int_IntPtr_int_IntPtr)_GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += (Delegates.Func_int_IntPtr_IntPtr)_GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += (Delegates.Func_int_IntPtr_intPtr)_GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += (Delegates.Func_int_IntPtr_int_IntPtr)_ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += (Delegates.Func_int_IntPtr_int)_DeleteAtDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += (Delegates.Func_int_IntPtr)_DeleteAllDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += (Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnum_IntPtr)_AddNewDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 120 bytes is fifteen 8-byte slots: seven copied entries plus eight thunks.
                nint vtable = Marshal.AllocHGlobal(120);
                __ManagedVTables[0] = ((IntPtr) vtable).ToPointer();

                nint* entries = (nint*)vtable;
                nint* originalEntries = *(nint**)__Instance;
                for (int i = 0; i < 7; i++)
                    entries[i] = originalEntries[i];
                for (int i = 0; i < _Thunks.Length; i++)
                    entries[7 + i] = (nint)_Thunks[i];
            }

            *(nint*)__Instance = (nint)__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-aware comparison of native addresses, as in the other two wrappers.
        /// </summary>
        public static bool operator ==(IDictionaryDescriptions obj1, IDictionaryDescriptions obj2)
        {
            bool firstIsNull = (object)obj1 == null;
            bool secondIsNull = (object)obj2 == null;
            if (firstIsNull && secondIsNull)
                return true;
            if (firstIsNull != secondIsNull)
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IDictionaryDescriptions obj1, IDictionaryDescriptions obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// False for null or an object of another type; otherwise operator == compares addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            IDictionaryDescriptions other = obj as IDictionaryDescriptions;
            return other != null && other == this;
        }

        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Single vtable pointer at offset 0. Its size, 8 bytes, is what the allocating
        /// constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal nint vfptr_IUnknown;

            [DllImport("FREngine", EntryPoint = "??0IDictionaryDescriptions@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint ctor(nint __instance);

            [DllImport("FREngine", EntryPoint = "??0IDictionaryDescriptions@@QEAA@AEBU0@@Z", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern nint cctor(nint __instance, nint _0);
        }
    }
}
