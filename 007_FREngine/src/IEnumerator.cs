/*
 * Wraps three native engine interfaces (an enumerator, a string collection and a fuzzy-string
 * collection) as abstract managed classes whose objects each stand for one native instance
 * address. A wrapper is made in one of two ways. __CreateInstance wraps an existing native
 * pointer, recording its current vtable and changing nothing. A managed subclass's constructor
 * allocates an 8-byte block, registers it in NativeToManagedMap and calls SetupVTables.
 * SetupVTables builds one table per class that keeps the leading original entries, fills the rest
 * with pointers to static managed hooks, then points the instance at it. Equality and hashing in
 * every class go by native address, not by managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IEnumerator : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The only field is the vtable pointer at offset 0; it matches the 8 bytes the
            /// constructors allocate and the offset SetupVTables reads and overwrites.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its decorated export name with the Cdecl
            /// convention; it takes the address to construct at and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEnumerator@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor the same way, with _0 the address of the source
            /// instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEnumerator@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address this wrapper stands for; equality, hashing and the map key all use it. It
        /// stays IntPtr.Zero when the pointer constructor is given null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Number of pointer-sized slots added to __Instance when SetupVTables reads the current
        /// vtable pointer. This class never sets it, so it is 0 here; the collection classes set it
        /// to 0 explicitly.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to its managed wrapper. Only constructors that allocate their own
        /// block add entries, so wrappers made by __CreateInstance are not found here.
        /// ConcurrentDictionary allows registration from several threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumerator> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumerator>();
        /// <summary>
        /// Holds the vtable pointer the instance had before any swap; once it is non-null,
        /// SetupVTables returns at once, so setup runs at most once per object.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when the wrapper allocated its native block itself with AllocHGlobal; wrappers
        /// of an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in IEnumeratorInternal; skipVTables is passed on to
        /// that constructor.
        /// </summary>
        internal static IEnumerator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEnumeratorInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the struct by value instead of a pointer; the struct goes to the
        /// IEnumeratorInternal constructor that accepts it.
        /// </summary>
        internal static IEnumerator __CreateInstance(IEnumerator.__Internal native, bool skipVTables = false)
        {
            return new IEnumeratorInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrap constructor: records the address and its current vtable pointer but neither
        /// registers the wrapper nor swaps the table. A null pointer returns at once, leaving
        /// __Instance zero and __OriginalVTables null, which lets constructors chain through it
        /// with null before allocating.
        /// </summary>
        private protected IEnumerator(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Keeps the first pointer of the native block, its vtable address, as the original
            // table; setting it also makes any later SetupVTables call return early.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Constructor for managed subclasses: allocates the native block, marks it owned and
        /// registers the wrapper, then installs the managed table.
        /// </summary>
        private protected IEnumerator()
        {
            // 8 bytes holds just the vtable pointer, matching the size of __Internal.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables, so the map already holds the wrapper when
            // the table is swapped.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IEnumerator; then only the original table is recorded, otherwise the
            // managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IEnumerator");
        }

        /// <summary>
        /// Allocates and registers its own block exactly as the parameterless constructor does; the
        /// source must be non-null, and the new object gets its table from SetupVTables.
        /// </summary>
        private protected IEnumerator(global::FREngine.IEnumerator _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IEnumerator.__Internal*) __Instance) = *((IEnumerator.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IEnumerator");
        }

        public abstract object GetCurrent();

        public abstract bool MoveNext();

        public abstract void Reset();

        /// <summary>
        /// Calls GetCurrent on every read; nothing is cached, so the value follows the subclass's
        /// state.
        /// </summary>
        public object Current
        {
            get
            {
                return this.GetCurrent();
            }
        }

        /// <summary>
        /// Forwards to Dispose(bool) with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Held in a static field so the delegate stays reachable for as long as native code may
        /// call the function pointer made from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _MoveNextDelegateInstance;

        /// <summary>
        /// Native callers reach this through the slot at byte offset 64 of the managed table; its
        /// int return is the status the native side receives.
        /// </summary>
        private static int _MoveNextDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept static for the same reason; its pointer fills the slot at byte offset 72.
        /// </summary>
        private static Delegates.Func_int_IntPtr _ResetDelegateInstance;

        private static int _ResetDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// One managed vtable shared by all instances of this class, built on the first setup that
        /// is not destructor-only and reused afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Unmanaged entry points for the hooks, in vtable order: index 0 is MoveNext and index 1
        /// is Reset.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed vtable on an owned instance. It records the original table, or
        /// returns if one is already recorded, and stops if destructor-only. Otherwise it builds
        /// the thunks and the shared table once, then overwrites the pointer at offset 0 of the
        /// native block with the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Wrappers built from an existing pointer have already set this field, so SetupVTables
            // never alters a table on them.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            // Destructor-only instances stop here, keeping their original table in place.
            if (destructorOnly)
                return;

            // Thunks are created once per class, not per instance, because the hooks are static
            // and receive the instance address as their first argument.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                // += on a null delegate field just assigns the hook; the pointer is taken from the
                // field, so it refers to the delegate that stays alive.
                _MoveNextDelegateInstance += _MoveNextDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_MoveNextDelegateInstance).ToPointer();
                _ResetDelegateInstance += _ResetDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_ResetDelegateInstance).ToPointer();
            }

            // The shared table is built from the first instance set up; later instances get the
            // same pointer whatever their own original table was.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 80 bytes is 10 pointer slots: slots 0 to 7 (offsets 0 to 56) are copied from the
                // table the instance points at, and slots 8 and 9 (offsets 64 and 72) get the
                // MoveNext and Reset thunks. Copying reads through the instance's current vtable
                // pointer, so it must run before that pointer is replaced.
                var vfptr0 = Marshal.AllocHGlobal(80);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 48);
                *(void**)(vfptr0 + 56) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 56);
                *(void**) (vfptr0 + 64) = _Thunks[0];
                *(void**) (vfptr0 + 72) = _Thunks[1];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null or both stand for the same native address, so
        /// separate wrapper objects around one native instance compare equal.
        /// </summary>
        public static bool operator==(IEnumerator obj1, IEnumerator obj2)
        {
            if (!ReferenceEquals(obj1, null) && !ReferenceEquals(obj2, null))
            {
                return obj1.__Instance == obj2.__Instance;
            }
            else if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else return false;
        }

        public static bool operator!=(IEnumerator obj1, IEnumerator obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of other types give false; otherwise the address comparison in
        /// operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var inst = obj as IEnumerator;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hash of the native address, consistent with Equals; a wrapper made with a null pointer
        /// hashes as IntPtr.Zero.
        /// </summary>
        public override int GetHashCode()
        {
			return __Instance.GetHashCode();
        }
    }

    /// <summary>
    /// Abstract wrapper for a native string collection; it derives from FREngine.IEnumerable and
    /// repeats IEnumerator's construction, vtable and equality pattern with its own 11 hooks.
    /// </summary>
    public unsafe abstract class IStringsCollection : global::FREngine.IEnumerable, IDisposable
    {
        /// <summary>
        /// Same single-vtable-pointer layout, 8 bytes, as the enumerator's.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IStringsCollection@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IStringsCollection@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Declared with new so it hides any inherited __CreateInstance; it wraps an existing
        /// native pointer in IStringsCollectionInternal without swapping its table.
        /// </summary>
        internal static new IStringsCollection __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IStringsCollectionInternal(native.ToPointer(), skipVTables);
        }

        internal static new IStringsCollection __CreateInstance(IStringsCollection.__Internal native, bool skipVTables = false)
        {
            return new IStringsCollectionInternal(native, skipVTables);
        }

        /// <summary>
        /// Sets __PointerAdjustment to 0 and, for a non-null pointer, records the address and its
        /// current vtable; as in IEnumerator, nothing is registered and no table is swapped.
        /// </summary>
        private protected IStringsCollection(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Chains to the pointer constructor with null, which only zeroes __PointerAdjustment, then
        /// allocates, registers and sets up the table like IEnumerator's parameterless constructor.
        /// </summary>
        private protected IStringsCollection() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Destructor-only when the runtime type is exactly FREngine.IStringsCollection; any
            // subclass name gets the managed table.
            SetupVTables(GetType().FullName == "FREngine.IStringsCollection");
        }

        private protected IStringsCollection(global::FREngine.IStringsCollection _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IStringsCollection.__Internal*) __Instance) = *((IStringsCollection.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IStringsCollection");
        }

        public abstract string GetElement(int Index);

        public abstract void PutElement(int Index, string Value);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetCount();

        /// <summary>
        /// Item is a separate abstract method from the indexer; native code reaches it through its
        /// own slot at offset 96.
        /// </summary>
        public abstract string Item(int Index);

        public abstract void InsertAt(string Value, int Index);

        public abstract void Add(string Value);

        public abstract void DeleteAt(int Index);

        public abstract void DeleteAll();

        public abstract void CopyFrom(global::FREngine.IStringsCollection From);

        /// <summary>
        /// Naming the indexer Element keeps its property from clashing with the Item method above,
        /// since an indexer is otherwise named Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public string this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
            set
            {
                PutElement(Index, value);
            }
        }

        /// <summary>
        /// Application and Count call their abstract getters on every read.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Each static delegate field below keeps its hook's function pointer valid, and one set
        /// serves every instance.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_charPtrPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_charPtr _PutElementDelegateInstance;

        private static int _PutElementDelegateHook(global::System.IntPtr __instance, int Index, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_charPtrPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_int _InsertAtDelegateInstance;

        private static int _InsertAtDelegateHook(global::System.IntPtr __instance, string Value, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _AddDelegateInstance;

        private static int _AddDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Shared across all IStringsCollection instances and separate from IEnumerator's static
        /// tables.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;

            // Thunk index follows vtable order: 0 GetEnumerator, 1 GetElement, 2 PutElement, 3
            // GetApplication, 4 GetCount, 5 Item, 6 InsertAt, 7 Add, 8 DeleteAt, 9 DeleteAll, 10
            // CopyFrom. Reordering these assignments changes which method native code calls.
            lock (__VTablesLock)
            {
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
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 144 bytes is 18 slots: slots 0 to 6 (offsets 0 to 48) are copied from the
                // current table, and slots 7 to 17 (offsets 56 to 136) take the 11 thunks. For
                // example, thunk 4 (GetCount) lands at 56 + 4 × 8 = 88. Each added thunk needs 8
                // more bytes here.
                var vfptr0 = Marshal.AllocHGlobal(144);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
                *(void**) (vfptr0 + 96) = _Thunks[5];
                *(void**) (vfptr0 + 104) = _Thunks[6];
                *(void**) (vfptr0 + 112) = _Thunks[7];
                *(void**) (vfptr0 + 120) = _Thunks[8];
                *(void**) (vfptr0 + 128) = _Thunks[9];
                *(void**) (vfptr0 + 136) = _Thunks[10];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Address equality, with the same null rules as IEnumerator's operator.
        /// </summary>
        public static bool operator==(IStringsCollection obj1, IStringsCollection obj2)
        {
            if (!ReferenceEquals(obj1, null) && !ReferenceEquals(obj2, null))
            {
                return obj1.__Instance == obj2.__Instance;
            }
            else if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else return false;
        }

        public static bool operator!=(IStringsCollection obj1, IStringsCollection obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var inst = obj as IStringsCollection;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hash of the native address, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
			return __Instance.GetHashCode();
        }
    }

    /// <summary>
    /// Read-only counterpart for fuzzy strings: elements are IFuzzyString objects, and without
    /// setters or editing methods only five hooks go into its table.
    /// </summary>
    public unsafe abstract class IFuzzyStrings : global::FREngine.IEnumerable, IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFuzzyStrings@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFuzzyStrings@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Declared with new to hide any inherited factory; wraps an existing pointer in
        /// IFuzzyStringsInternal.
        /// </summary>
        internal static new IFuzzyStrings __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFuzzyStringsInternal(native.ToPointer(), skipVTables);
        }

        internal static new IFuzzyStrings __CreateInstance(IFuzzyStrings.__Internal native, bool skipVTables = false)
        {
            return new IFuzzyStringsInternal(native, skipVTables);
        }

        /// <summary>
        /// Same wrap rules as IStringsCollection's pointer constructor: no registration and no
        /// table swap.
        /// </summary>
        private protected IFuzzyStrings(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates an owned 8-byte block, registers it under its address and installs the managed
        /// table unless the runtime type is exactly FREngine.IFuzzyStrings.
        /// </summary>
        private protected IFuzzyStrings() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFuzzyStrings");
        }

        /// <summary>
        /// Behaves like the parameterless constructor, then copies the source's block; it throws
        /// when the source is null.
        /// </summary>
        private protected IFuzzyStrings(global::FREngine.IFuzzyStrings _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFuzzyStrings.__Internal*) __Instance) = *((IFuzzyStrings.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFuzzyStrings");
        }

        public abstract global::FREngine.IFuzzyString GetElement(int Index);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetCount();

        public abstract global::FREngine.IFuzzyString Item(int Index);

        /// <summary>
        /// Named Element for the same reason as in IStringsCollection, a clash with the Item
        /// method; this indexer is get-only.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IFuzzyString this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The GetElement and Item hooks receive Result as a raw pointer, unlike the string
        /// collection's by-reference strings.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;

            // Thunk order: 0 GetEnumerator, 1 GetElement, 2 GetApplication, 3 GetCount, 4 Item.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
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
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 96 bytes is 12 slots: 7 copied entries at offsets 0 to 48, then the five thunks
                // at 56 to 88. Item, thunk 4, sits at 56 + 4 × 8 = 88.
                var vfptr0 = Marshal.AllocHGlobal(96);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(*((void**) __Instance + __PointerAdjustment)) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Address equality, with both-null equal and one-null unequal.
        /// </summary>
        public static bool operator==(IFuzzyStrings obj1, IFuzzyStrings obj2)
        {
            if (!ReferenceEquals(obj1, null) && !ReferenceEquals(obj2, null))
            {
                return obj1.__Instance == obj2.__Instance;
            }
            else if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else return false;
        }

        public static bool operator!=(IFuzzyStrings obj1, IFuzzyStrings obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or another type, else compares native addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var inst = obj as IFuzzyStrings;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hash of the native address, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
			return __Instance.GetHashCode();
        }
    }
}
