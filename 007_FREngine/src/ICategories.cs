/*
 * Wraps a native, index-addressed collection of categories behind an abstract managed class whose
 * indexer and Count property forward to abstract methods. The owning constructors first chain to
 * the pointer constructor with null, which only resets __PointerAdjustment. They then allocate an
 * 8-byte native block, register it by address and call SetupVTables. SetupVTables builds a single
 * fifteen-slot table for the class, keeping seven slots from the instance's table and aiming eight
 * at managed stubs, and installs it in the instance. Wrappers compare and hash by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Class ICategories</summary>
    public unsafe abstract class ICategories : IEnumerable, IDisposable
    {
        /// <summary>
        /// Layout is one pointer at offset 0 holding the vtable pointer, and sizeof gives the 8
        /// bytes the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICategories@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICategories@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Resets __PointerAdjustment first. A null pointer stops there, leaving __Instance and
        /// __OriginalVTables untouched. Otherwise the pointer is stored and its current vtable
        /// pointer saved.
        /// </summary>
        private protected ICategories(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { (void*) *((IntPtr*) __Instance + 0) };
        }


        /// <summary>
        /// Chaining with null leaves __OriginalVTables null, which is what lets SetupVTables run
        /// fully on the block allocated and registered here.
        /// </summary>
        private protected ICategories() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ICategories.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICategories");
        }

        /// <summary>
        /// Same sequence as the parameterless constructor. A null source raises
        /// ArgumentNullException before the allocation, and the source's block is
        /// copied into the new one.
        /// </summary>
        private protected ICategories(ICategories _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ICategories.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ICategories.__Internal*) __Instance) = *((ICategories.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ICategories");
        }

        /// <summary>
        /// Implemented by subclasses. Indices and Find's result pass through as plain ints, with no
        /// range check at this level.
        /// </summary>
        public abstract ICategory GetElement(int Index);
        public abstract ICategory AddNew(string Label);
        public abstract void DeleteAt(int Index);
        public abstract void DeleteAll();
        public abstract int GetCount();
        public abstract int Find(string Description);
        public abstract ICategory Item(int Index);

        /// <summary>
        /// Passes the native pointer to ICategoriesInternal as void*, with skipVTables forwarded
        /// unchanged.
        /// </summary>
        internal static ICategories __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICategoriesInternal(native.ToPointer(), skipVTables);
        }

        internal static ICategories __CreateInstance(ICategories.__Internal native, bool skipVTables = false)
        {
            return new ICategoriesInternal(native, skipVTables);
        }

        /// <summary>
        /// IndexerName makes the indexer compile to a property called Element rather than the
        /// default Item, which would clash with the Item method above. Each read calls GetElement.
        /// </summary>
        [IndexerName("Element")]
        public ICategory this[int Index] 
        {
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Calls GetCount on every read, so the count is never stored in the wrapper.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        #region VTable hooking

        /// <summary>
        /// Each stub has a static delegate field so the delegate behind its native function pointer
        /// stays alive for as long as the table can reach it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_IntPtr _AddNewDelegateInstance;
        private static int _AddNewDelegateHook(IntPtr __instance, string Label, IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        private static int _DeleteAtDelegateHook(IntPtr __instance, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        private static int _DeleteAllDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_intPtr _FindDelegateInstance;
        private static int _FindDelegateHook(IntPtr __instance, string Description, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The __OriginalVTables guard patches an instance at most once, and destructorOnly stops
        /// right after the original pointer is saved.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *((IntPtr*) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Eight thunks are created. Their order (enumerator, element, add, delete at,
                // delete all, count, find, item) maps them onto slots 7 through 14.
                _Thunks = new void*[8];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _FindDelegateInstance += _FindDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_FindDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            // Built once for the class and reused, so every later instance receives the copy made
            // from the first instance's table rather than its own.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 120 bytes is fifteen 8-byte slots: seven copied entries followed by the eight
                // thunks. For example, _Thunks[5], the count stub, lands at slot 7 + 5 = 12.
                var native = Marshal.AllocHGlobal(120);
                __ManagedVTables[0] = native.ToPointer();
                *((long*) native + 0) = *(((long*) *(void**) __Instance) + 0);
                *((long*) native + 1) = *(((long*) *(void**) __Instance) + 1);
                *((long*) native + 2) = *(((long*) *(void**) __Instance) + 2);
                *((long*) native + 3) = *(((long*) *(void**) __Instance) + 3);
                *((long*) native + 4) = *(((long*) *(void**) __Instance) + 4);
                *((long*) native + 5) = *(((long*) *(void**) __Instance) + 5);
                *((long*) native + 6) = *(((long*) *(void**) __Instance) + 6);
                *((long*) native + 7) = (long) _Thunks[0];
                *((long*) native + 8) = (long) _Thunks[1];
                *((long*) native + 9) = (long) _Thunks[2];
                *((long*) native + 10) = (long) _Thunks[3];
                *((long*) native + 11) = (long) _Thunks[4];
                *((long*) native + 12) = (long) _Thunks[5];
                *((long*) native + 13) = (long) _Thunks[6];
                *((long*) native + 14) = (long) _Thunks[7];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Null-aware pointer equality: two distinct wrappers over one native address compare
        /// equal, and a non-null wrapper never equals null.
        /// </summary>
        public static bool operator==(ICategories obj1, ICategories obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ICategories obj1, ICategories obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Arguments of another type fall out through the as-cast. Otherwise the operator decides,
        /// which means by native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null) {
                return false;
            }
            var other = obj as ICategories;
            return other != null && other == this;
        }

        /// <summary>
        /// Matches the operators, since equal native addresses give equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
