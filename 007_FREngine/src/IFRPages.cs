/*
 * Wraps a native page collection that supports indexed access, counting, deletion, reordering by a
 * list of integers, swapping two positions and finding a page's index, with every operation
 * implemented by a concrete subclass. It follows the same pattern as the other wrappers, but
 * registers in FREngine.IEnumerable's NativeToManagedMap and sets __PointerAdjustment to 0
 * explicitly. The allocating constructors first chain to the pointer constructor with null, which
 * only sets the adjustment; they then allocate an 8-byte block, register it and run SetupVTables.
 * SetupVTables builds one shared 16-slot table: seven entries copied from the native table,
 * followed by nine thunks in the order of the delegate fields.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    /// <summary>
    /// IEnumerable here resolves to FREngine.IEnumerable, because only System is imported and
    /// System.Collections is not.
    /// </summary>
    public unsafe abstract class IFRPages : IEnumerable, IDisposable
    {
        /// <summary>
        /// An 8-byte image of the native object, just its method-table pointer at offset 0; the
        /// allocating constructors use its size for the block they request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPages@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPages@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Held in static fields so each delegate outlives every native call made through the
        /// function pointer that SetupVTables takes from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _RenumberDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int _SwapDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr_intPtr _IndexOfDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Implemented by the subclass. The indexer, Application and Count forward to GetElement,
        /// GetApplication and GetCount. GetElement and Item take the same Index but occupy separate
        /// table slots.
        /// </summary>
        public abstract FRPage GetElement(int Index);
        public abstract IEngine GetApplication();
        public abstract int GetCount();
        public abstract FRPage Item(int Index);
        public abstract void DeleteAt(int Index);
        public abstract void Renumber(IIntsCollection NewOrder);
        public abstract void Swap(int FirstIndex, int SecondIndex);
        public abstract int IndexOf(FRPage Page);

        /// <summary>
        /// Wraps an existing native pointer in the concrete subclass without allocating or
        /// registering anything.
        /// </summary>
        internal static global::FREngine.IFRPages __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IFRPagesInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IFRPages __CreateInstance(global::FREngine.IFRPages.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IFRPagesInternal(native, skipVTables);
        }

        /// <summary>
        /// Hands a null pointer to the base constructor and then fills this class's fields itself.
        /// With null input it stops after setting the adjustment, leaving __Instance and
        /// __OriginalVTables unset.
        /// </summary>
        private protected IFRPages(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // With an adjustment of 0 this reads the object's first 8 bytes, its method-table
            // pointer, and keeps it as the original table.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
        }

        /// <summary>
        /// Chaining with a null __Internal pointer sets __PointerAdjustment without recording a
        /// table, so the SetupVTables call below still performs its full setup.
        /// </summary>
        private protected IFRPages() : this((global::FREngine.IFRPages.__Internal*) null)
        {
            // Allocates 8 bytes and marks this wrapper as the block's owner.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRPages.__Internal));
            __ownsNativeInstance = true;
            // The entry goes into the map declared on FREngine.IEnumerable, keyed by the new
            // address; an existing entry at that address is overwritten.
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IFRPages; in that case only the original table is saved.
            SetupVTables(GetType().FullName == "FREngine.IFRPages");
        }

        /// <summary>
        /// Allocates and registers a new block in the same way as the parameterless constructor; a
        /// null _0 throws ArgumentNullException.
        /// </summary>
        private protected unsafe IFRPages(global::FREngine.IFRPages _0) : this((global::FREngine.IFRPages.__Internal*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRPages.__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFRPages.__Internal*) __Instance) = *((IFRPages.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRPages");
        }

        /// <summary>
        /// IndexerName exposes the indexer under the name Element. Its default metadata name, Item,
        /// would clash with the Item method declared above.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public FRPage this[int Index]
        {
            // Read-only: positions can be read through the indexer, while removal and reordering
            // go through DeleteAt, Renumber and Swap.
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

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Out-values such as the count arrive as a raw int pointer, matching the pointer-taking
        /// delegate type this hook is attached to; the int return value is the status.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static int _RenumberDelegateHook(global::System.IntPtr __instance, global::System.IntPtr NewOrder)
        {
            return 0;
        }

        private static int _SwapDelegateHook(global::System.IntPtr __instance, int FirstIndex, int SecondIndex)
        {
            return 0;
        }

        /// <summary>
        /// Receives the page as a native pointer and writes its answer through an int pointer,
        /// mirroring the argument shape of IndexOf.
        /// </summary>
        private static int _IndexOfDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Page, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Swaps the instance's method-table pointer for the shared managed table, so native calls
        /// into slots 7 to 15 reach the nine thunks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Patching happens at most once per instance, and a wrapper that adopted an existing
            // pointer already has __OriginalVTables set, so it is skipped.
            if(__OriginalVTables != null) {
                return;
            }
            // Captures the current table pointer before the final line replaces it.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
            if (destructorOnly) {
                return;
            }
            lock (__VTablesLock)
            {
            // Built only by the first instance, since _Thunks is static. Slot order follows the
            // delegate fields: 0 GetEnumerator, 1 GetElement, 2 GetApplication, 3 GetCount, 4
            // Item, 5 DeleteAt, 6 Renumber, 7 Swap, 8 IndexOf.
            if (_Thunks == null) {
                _Thunks = new void*[9];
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
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _RenumberDelegateInstance += _RenumberDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_RenumberDelegateInstance).ToPointer();
                _SwapDelegateInstance += _SwapDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_SwapDelegateInstance).ToPointer();
                _IndexOfDelegateInstance += _IndexOfDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_IndexOfDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null) {
                __ManagedVTables = new void*[1];
                // 16 slots of 8 bytes, 128 bytes in total: slots 0 to 6 are copied from the native
                // table and slots 7 to 15 take _Thunks[0] to _Thunks[8]. For example, slot 10 gets
                // _Thunks[3], the GetCount thunk.
                var vfptr0 = (void**)Marshal.AllocHGlobal(16 * 8);
                // The copied entries come from the first instance that reaches this point; every
                // later instance points at this same table.
                __ManagedVTables[0] = vfptr0;
                ((void**)vfptr0)[0] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[0];
                ((void**)vfptr0)[1] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[1];
                ((void**)vfptr0)[2] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[2];
                ((void**)vfptr0)[3] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[3];
                ((void**)vfptr0)[4] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[4];
                ((void**)vfptr0)[5] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[5];
                ((void**)vfptr0)[6] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                ((void**)vfptr0)[15] = _Thunks[8];
            }
            ((void**) __Instance)[__PointerAdjustment / 8] = (void*)__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equal when both wrappers hold the same native address, even as different managed
        /// objects. Two nulls are equal; exactly one null is not.
        /// </summary>
        public static bool operator==(IFRPages obj1, IFRPages obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            }
            // Both-null has already returned, so equal null-ness here means two non-null wrappers,
            // and their addresses are compared.
            if (ReferenceEquals(obj1, null) == ReferenceEquals(obj2, null)) {
                return obj1.__Instance == obj2.__Instance;
            }
            return false;
        }

        public static bool operator!=(IFRPages obj1, IFRPages obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for an object that is not an IFRPages; otherwise the address
        /// comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) {
                return false;
            }
            var __oobj = obj as IFRPages;
            return !ReferenceEquals(__oobj, null) && __oobj == this;
        }

        /// <summary>
        /// Hashes the native address so the hash agrees with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
