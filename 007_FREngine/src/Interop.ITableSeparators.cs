/*
 * Wraps a native collection of table separators in an abstract managed class. Indexed access,
 * count, deletion by index or in full, AddNew at a position and IndexOf are all exposed through
 * abstract methods. The class derives from IEnumerable and uses that base's __Instance,
 * __ownsNativeInstance, __OriginalVTables, __PointerAdjustment and NativeToManagedMap rather than
 * declaring its own. The allocating constructors first chain through the pointer constructor with
 * null, then allocate an 8-byte block and call SetupVTables. SetupVTables installs a 16-slot table
 * shared by the type, made of seven copied entries and nine hook pointers. Two wrappers compare
 * equal when they hold the same native address.
 */
namespace FREngine
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;

    /// <summary>
    /// <para>An ITableSeparators collection contains the table separators of a table.</para>
    /// <para>A table separator can separate rows or columns in a table. In which case it</para>
    /// <para>divides the table area into multiple areas. Or a table separator can separate</para>
    /// <para>header rows or columns from the rest of the table. In this case, the headers</para>
    /// <para>are part of a different area.</para>
    /// </summary>
    public unsafe abstract class ITableSeparators : IEnumerable, global::System.IDisposable
    {
        /// <summary>
        /// An 8-byte layout holding only the pointer at offset 0; its size fixes how many bytes the
        /// allocating constructors request.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableSeparators@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableSeparators@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The static field keeps the delegate alive for as long as native code can call the
        /// function pointer made from it; this holds for every delegate field below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Slot 7, the first after the seven copied entries; like every hook in this class it
        /// returns 0 and writes nothing through its result pointer.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Slot 8; Index selects the element and Result is the out pointer.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Slot 10; the count would be written through the int pointer Result.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Slot 11; same shape as the element hook, an Index plus a result pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Slot 12; removes by Index and has no result pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        /// <summary>
        /// Slot 13; takes only the instance pointer, because it removes every element.
        /// </summary>
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _AddNewDelegateInstance;

        /// <summary>
        /// Slot 14; Position is the coordinate passed for the new separator, and Result is the out
        /// pointer.
        /// </summary>
        private static int _AddNewDelegateHook(global::System.IntPtr __instance, int Position, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_intPtr _IndexOfDelegateInstance;

        /// <summary>
        /// Slot 15; Separator arrives as a native address and the index would go out through the
        /// int pointer Result.
        /// </summary>
        private static int _IndexOfDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Separator, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Static, so the thunks and the table are built once and shared by every instance of every
        /// subclass.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Must run only after __Instance points at memory whose first word is a readable vtable
        /// pointer, since every copied slot dereferences it; a non-null __OriginalVTables makes it
        /// return at once.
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
            if (_Thunks == null)
            {
                // Nine thunks in slot order: GetEnumerator, GetElement, GetApplication, GetCount,
                // Item, DeleteAt, DeleteAll, AddNew, IndexOf.
                _Thunks = new void*[9];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[5] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[6] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[7] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
                _IndexOfDelegateInstance += _IndexOfDelegateHook;
                _Thunks[8] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_IndexOfDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 7 copied entries plus 9 thunks give 16 slots of 8 bytes, so 16 * 8 = 128 bytes.
                var vfptr0 = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(16 * 8);
                // Slots 0 to 6 copy the current table at byte offsets 0 to 48; slots 7 to 15 take
                // _Thunks[0] to _Thunks[8]. The method's last statement installs the table in this
                // instance.
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**) vfptr0)[0] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 0);
                ((void**) vfptr0)[1] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 8);
                ((void**) vfptr0)[2] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 16);
                ((void**) vfptr0)[3] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 24);
                ((void**) vfptr0)[4] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 32);
                ((void**) vfptr0)[5] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 40);
                ((void**) vfptr0)[6] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 48);

                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Chains to the IEnumerable base with a null pointer and then sets its own state; a null
        /// native returns early with __PointerAdjustment at 0 and __Instance unset.
        /// </summary>
        private protected ITableSeparators(void* native, bool skipVTables = false) : base(null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the existing vtable makes any later SetupVTables call return at its first
            // check.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Trace: this(null, false) sets __PointerAdjustment to 0 and returns at its null check.
        /// This body then allocates sizeof(__Internal) = 8 bytes, marks them owned and registers
        /// the wrapper before installing the vtable.
        /// </summary>
        private protected ITableSeparators() : this(null, false)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableSeparators.__Internal));
            __ownsNativeInstance = true;
            // Registers the wrapper in the map declared on the IEnumerable base, keyed by the new
            // block's address.
            IEnumerable.NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name equals
            // FREngine.ITableSeparators; SetupVTables then stops after recording the original
            // table.
            SetupVTables(GetType().FullName == "FREngine.ITableSeparators");
        }

        /// <summary>
        /// Runs the same allocation and registration as the parameterless constructor after
        /// testing _0. A null _0 throws ArgumentNullException, and _0's block is copied into the new one.
        /// </summary>
        private protected ITableSeparators(ITableSeparators _0) : this(null, false)
        {
            if ((object) _0 == null)
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableSeparators.__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            *((ITableSeparators.__Internal*) __Instance) = *((ITableSeparators.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITableSeparators");
        }

        /// <summary>
        /// Each call builds a new ITableSeparatorsInternal around the address without a map lookup;
        /// because equality compares addresses, wrappers of the same collection still match.
        /// </summary>
        internal static ITableSeparators __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITableSeparatorsInternal((void*) native, skipVTables);
        }

        internal static ITableSeparators __CreateInstance(ITableSeparators.__Internal native, bool skipVTables = false)
        {
            return new ITableSeparatorsInternal(native, skipVTables);
        }

        /// <summary>Provide access to individual elements of this collection.</summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.ITableSeparator this[int Index]
        {
            // IndexerName changes the indexer's name from its default Item, which would clash with
            // the Item(int) method declared below; the getter forwards to GetElement.
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>A reference to the engine application.</summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>The number of elements in this collection.</summary>
        public int Count
        {
            // Calls GetCount on every read; nothing is cached, so the value follows any AddNew,
            // DeleteAt or DeleteAll done meanwhile.
            get
            {
                return GetCount();
            }
        }

        /// <summary>Provide access to individual elements of this collection.</summary>
        public abstract global::FREngine.ITableSeparator GetElement(int Index);

        /// <summary>A reference to the engine application.</summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>The number of elements in this collection.</summary>
        public abstract int GetCount();

        /// <summary>Provide access to individual elements of this collection.</summary>
        public abstract global::FREngine.ITableSeparator Item(int Index);

        /// <summary>
        /// <para>Removes a table separator at the specified index position for the table.</para>
        /// </summary>
        public abstract void DeleteAt(int Index);

        /// <summary>
        /// <para>Removes all the table separators for the typographic table.</para>
        /// </summary>
        public abstract void DeleteAll();

        /// <summary>
        /// <para>Add a new table separator to the table. Returns a reference to</para>
        /// <para>the newly created table separator.</para>
        /// </summary>
        public abstract global::FREngine.ITableSeparator AddNew(int Position);

        /// <summary>Returns the index of the Separator table separator in the collection.</summary>
        public abstract int IndexOf(global::FREngine.ITableSeparator Separator);

        /// <summary>
        /// Two null references are equal and a single null is unequal; otherwise the native
        /// addresses are compared.
        /// </summary>
        public static bool operator==(ITableSeparators obj1, ITableSeparators obj2)
        {
            if ((object) obj1 == null && (object) obj2 == null)
            {
                return true;
            }

            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITableSeparators obj1, ITableSeparators obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The as cast turns any object that is not an ITableSeparators into false; otherwise the
        /// result matches ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var __result0 = obj as ITableSeparators;
            return (__result0 != (object) null) && (__result0 == this);
        }

        /// <summary>
        /// Hashing __Instance keeps the hash consistent with the address-based ==.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
