/*
 * Wraps a native list-parameters object in an abstract managed class. The class exposes the list's
 * owner, the list itself, the nesting level and the ordinal number, and lets a paragraph join or
 * leave a list, all through abstract methods with matching properties. A wrapper either adopts an
 * existing native pointer through __CreateInstance, keeping that object's own virtual table, or
 * allocates its own 8-byte native block and records it in NativeToManagedMap. For blocks it
 * allocates, SetupVTables builds one shared replacement table and writes it into the block.
 * Equality and hashing follow the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>/// IListParams リストのパラメータ</para>
    /// <para>/// IListParams types list sets list of instruments.</para>
    /// <para>/// The IList interface describes the list of list templates that defines</para>
    /// <para>/// the number of levels of the list, visual settings to show "bullets",</para>
    /// <para>/// "numerationes" and multilevel lists etc. Each list template has</para>
    /// <para>/// ParagraphStyles of corresponding level. ParagraphStyle could be changed.</para>
    /// <para>/// This interface describes common parameters of both lists and contains</para>
    /// <para>/// enough information to add list or part of list in text region.</para>
    /// <para>/// The GetApplication method returns identification of list's owner.</para>
    ///</summary>
    public unsafe abstract partial class IListParams : IDisposable
    {
        /// <summary>
        /// Native layout of the object: only the virtual-table pointer at offset 0, so 8 bytes in
        /// total. This matches the Marshal.AllocHGlobal(8) blocks the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native default constructor by its mangled entry point with the Cdecl
            /// convention; __instance is the memory to construct into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IListParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imports the native copy constructor: _0 points to the source object and __instance
            /// to the destination memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IListParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps a native address to its wrapper so a pointer coming back from native code can be
        /// turned into the same managed object. Only the owning constructors add entries, and they
        /// do so before SetupVTables runs.
        /// </summary>
        internal readonly static System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IListParams>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IListParams>();

        private protected int __PointerAdjustment;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _AddToListDelegateInstance;
        private static Delegates.Func_int_IntPtr _RemoveFromListDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetListDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetListLevelDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutListLevelDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetOrdinalNumberDelegateInstance;
        /// <summary>
        /// Holds the virtual-table pointer found in the native block when the wrapper first saw it.
        /// SetupVTables treats non-null as "already set up" and returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// One replacement table shared by every instance of the class, built the first time
        /// SetupVTables runs past its guards.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native entry points for the seven managed hooks. The delegates behind them stay
        /// referenced by the static fields above, so the garbage collector cannot collect them
        /// while native code holds these pointers.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// True when this wrapper allocated the native block itself; false when it wraps a pointer
        /// it was given.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// <para>TECHNICAL NOTES</para>
        /// <para>Return application's object that owner of list.</para>
        /// <para>Result - engine's object.</para>
        /// <para>This function is used to determine list's owner. This method</para>
        /// <para>returns Idispatch identification of list's owner - instance of</para>
        /// <para>IEngine object or IExternalDocument.</para>
        ///</summary>

        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// <para>Add list to document list collection.</para>
        /// <para>ListParams [in] - using ListParams object as parameter.</para>
        ///</summary>

        public abstract void AddToList(FREngine.ListParams ListParams);

        /// <summary>
        /// <para>Result - list object.</para>
        /// <para>Returns list that is associated with this List parameters</para>
        /// <para>object.</para>
        ///</summary>

        public abstract FREngine.IList GetList();

        /// <summary>
        /// <para>Result - level of list [0..8]</para>
        /// <para>The returned value determines the current nest level of list.</para>
        /// <para>For the non-member of list it equals -1.</para>
        ///</summary>

        public abstract int GetListLevel();

        /// <summary>
        /// <para>Value - level of list [-1..8]</para>
        /// <para>Sets the nest level of list. For the non-member of list</para>
        /// <para>level equals -1.</para>
        ///</summary>

        public abstract void PutListLevel(int Value);

        /// <summary>
        /// <para>Result - ordinal number.</para>
        /// <para>Property denotes the ordinal number of list,</para>
        /// <para>the object belongs to.</para>
        ///</summary>

        public abstract int GetOrdinalNumber();

        /// <summary>
        /// <para>Removes list paragraph from the document list.</para>
        ///</summary>

        public abstract void RemoveFromList();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Adopts an existing native object by casting the pointer to void* and building the
        /// concrete IListParamsInternal wrapper around it.
        /// </summary>
        internal static IListParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IListParamsInternal((void*) native, skipVTables);
        }

        internal static IListParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IListParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps memory owned elsewhere. A null pointer leaves __Instance at zero. Otherwise the
        /// current table pointer is stored, so a later SetupVTables call returns immediately and
        /// the native object keeps its own virtual table.
        /// </summary>
        private protected IListParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
        }

        /// <summary>
        /// Allocates an 8-byte native block, marks it as owned and registers it in the map, then
        /// installs the managed table. The argument to SetupVTables is false for any derived type,
        /// so derived wrappers get the full table.
        /// </summary>
        private protected IListParams()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IListParams");
        }

        /// <summary>
        /// Same allocation and registration as the default constructor. A null source throws
        /// ArgumentNullException, because the native copy constructor takes a reference.
        /// </summary>
        private protected IListParams(IListParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = (_0 is null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IListParams.__Internal*) __Instance) = *((IListParams.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.IListParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// <para>TECHNICAL NOTES</para>
        /// <para>Return application's object that owner of list.</para>
        /// <para>Result - engine's object.</para>
        /// <para>This function is used to determine list's owner. This method</para>
        /// <para>returns Idispatch identification of list's owner - instance of</para>
        /// <para>IEngine object or IExternalDocument.</para>
        ///</summary>
        public FREngine.IEngine Application => GetApplication();

        /// <summary>
        /// <para>Result - list object.</para>
        /// <para>Returns list that is associated with this List parameters</para>
        /// <para>object.</para>
        ///</summary>
        public FREngine.IList List => GetList();

        /// <summary>
        /// <para>Result - level of list [0..8]</para>
        /// <para>The returned value determines the current nest level of list.</para>
        /// <para>For the non-member of list it equals -1.</para>
        ///</summary>
        ///
        /// <summary>
        /// <para>Value - level of list [-1..8]</para>
        /// <para>Sets the nest level of list. For the non-member of list</para>
        /// <para>level equals -1.</para>
        ///</summary>
        public int ListLevel
        {
            // Both accessors go through the abstract methods, so each read or write reaches the
            // concrete implementation and nothing is cached here.
            get => GetListLevel();
            set => PutListLevel(value);
        }

        /// <summary>
        /// <para>Result - ordinal number.</para>
        /// <para>Property denotes the ordinal number of list,</para>
        /// <para>the object belongs to.</para>
        ///</summary>
        public int OrdinalNumber => GetOrdinalNumber();

        /// <summary>
        /// Each hook mirrors its native slot: the object pointer comes first, results pass back
        /// through a pointer argument, and the int return is the call's status.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _AddToListDelegateHook(IntPtr __instance, IntPtr ListParams)
        {
            return 0;
        }

        private static int _RemoveFromListDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        private static int _GetListDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetListLevelDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutListLevelDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetOrdinalNumberDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Runs once per wrapper; the first guard makes any repeat call a no-op. The thunks and the
        /// shared table are built only on the first call in the process, while every later owned
        /// instance just gets its table pointer overwritten.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Thunk order is GetApplication, AddToList, RemoveFromList, GetList, GetListLevel,
            // PutListLevel, GetOrdinalNumber. Note that RemoveFromList is third here even though
            // it is declared last above.
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _AddToListDelegateInstance += _AddToListDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddToListDelegateInstance).ToPointer();
                _RemoveFromListDelegateInstance += _RemoveFromListDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_RemoveFromListDelegateInstance).ToPointer();
                _GetListDelegateInstance += _GetListDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetListDelegateInstance).ToPointer();
                _GetListLevelDelegateInstance += _GetListLevelDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetListLevelDelegateInstance).ToPointer();
                _PutListLevelDelegateInstance += _PutListLevelDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutListLevelDelegateInstance).ToPointer();
                _GetOrdinalNumberDelegateInstance += _GetOrdinalNumberDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetOrdinalNumberDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Makes room for 14 pointer slots of 8 bytes each, 112 bytes in all: 7 copied from
                // the existing table plus 7 thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(14 * 8);
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 are copied unchanged from the table currently in the block, so
                // calls to those entries behave as before.
                vfptr0[0] = ((void**) ((IntPtr*) __Instance)[0])[0];
                vfptr0[1] = ((void**) ((IntPtr*) __Instance)[0])[1];
                vfptr0[2] = ((void**) ((IntPtr*) __Instance)[0])[2];
                vfptr0[3] = ((void**) ((IntPtr*) __Instance)[0])[3];
                vfptr0[4] = ((void**) ((IntPtr*) __Instance)[0])[4];
                vfptr0[5] = ((void**) ((IntPtr*) __Instance)[0])[5];
                vfptr0[6] = ((void**) ((IntPtr*) __Instance)[0])[6];
                // Slots 7 to 13 take the thunks in order. For example, native slot 9 reaches
                // _Thunks[2], the RemoveFromList hook, and slot 11 reaches _Thunks[4], the
                // GetListLevel hook.
                vfptr0[7] = (void*) _Thunks[0];
                vfptr0[8] = (void*) _Thunks[1];
                vfptr0[9] = (void*) _Thunks[2];
                vfptr0[10] = (void*) _Thunks[3];
                vfptr0[11] = (void*) _Thunks[4];
                vfptr0[12] = (void*) _Thunks[5];
                vfptr0[13] = (void*) _Thunks[6];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Otherwise two wrappers are equal
        /// when they point at the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IListParams obj1, IListParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        public static bool operator!=(IListParams obj1, IListParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Any object that is not an IListParams gives false; otherwise the result is the same as
        /// the address comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            var __objIListParams = obj as FREngine.IListParams;
            return !ReferenceEquals(__objIListParams, null) &&
                obj is FREngine.IListParams && this == (FREngine.IListParams) obj;
        }
        /// <summary>
        /// Hashes the native address, so wrappers that are equal under operator== always produce
        /// the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
