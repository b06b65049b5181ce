/*
 * Wraps a native collection of PDF pictures. A read-only indexer named Element and the Count and
 * Application properties forward to abstract methods, alongside the abstract Item, DeleteAt,
 * DeleteAll and AddNew. Because the class derives from IEnumerable, the instance address,
 * ownership flag and original-table record live in that base, and new blocks are registered in
 * IEnumerable.NativeToManagedMap. Allocating constructors first run the pointer constructor with
 * null, then allocate, register and call SetupVTables, which builds one 15-slot managed table for
 * the class from seven native entries and eight hook pointers. Equality follows the native
 * address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract class IPDFPictures : IEnumerable, IDisposable
    {
        /// <summary>
        /// Same layout as the other wrappers: a single table pointer at offset 0, 8 bytes, which is
        /// what the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPDFPictures@@QEAA@XZ",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPDFPictures@@QEAA@AEBU0@@Z",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Declared on this class, so IPDFPictures has its own shared table and thunk array, each
        /// built once.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Always returns a new wrapper and looks nothing up in the map, so identity is by address
        /// through == rather than by reference.
        /// </summary>
        internal static IPDFPictures __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPDFPicturesInternal((void*) native, skipVTables);
        }

        internal static IPDFPictures __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPDFPicturesInternal(native, skipVTables);
        }

        /// <summary>
        /// Chains to the base with null and false, then sets the pointer adjustment to 0. A null
        /// native returns there; otherwise the address and its current table are recorded, which
        /// later makes SetupVTables return without patching.
        /// </summary>
        private protected IPDFPictures(void* native, bool skipVTables = false)
            : base(null, false)
        {
            base.__PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Runs the pointer constructor with null first, which returns before touching __Instance.
        /// Only then is the block allocated, owned and registered under its address in the base
        /// class's map, before patching.
        /// </summary>
        private protected IPDFPictures()
            : this(null, false)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            SetupVTables(this.GetType().FullName == "FREngine.IPDFPictures");
        }

        /// <summary>
        /// A null _0 throws ArgumentNullException, as the parameter stands for a C++ reference; a
        /// non-null source continues exactly as in the parameterless constructor.
        /// </summary>
        private protected IPDFPictures(IPDFPictures _0)
            : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0",
                    "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPDFPictures.__Internal*) __Instance) = *((IPDFPictures.__Internal*) __arg0);
            SetupVTables(this.GetType().FullName == "FREngine.IPDFPictures");
        }

        /// <summary>
        /// GetElement backs the indexer; Item, DeleteAt, DeleteAll and AddNew have no property
        /// wrappers and are called directly.
        /// </summary>
        public abstract IPDFPicture GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract IPDFPicture Item(int Index);

        public abstract void DeleteAt(int Index);

        public abstract void DeleteAll();

        public abstract IPDFPicture AddNew();

        /// <summary>
        /// The enumerator hook comes first in the thunk array, so it fills slot 7 of the managed
        /// table, ahead of GetElement at slot 8.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// IndexerName sets the name the indexer gets in metadata, so languages without C# indexer
        /// syntax see it as Element; there is no setter, so elements cannot be replaced through it.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public IPDFPicture this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Index arrives as an int between the instance address and the result pointer, the same
        /// shape as the Item hook at slot 11.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return default(int);
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// Count calls GetCount on every read instead of caching, so it reflects additions and
        /// deletions made in between.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// DeleteAt sits at slot 12; DeleteAll at slot 13 takes only the instance address, and
        /// AddNew at slot 14 receives a result pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(IntPtr __instance, int Index)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(IntPtr __instance)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_IntPtr _AddNewDelegateInstance;

        private static int _AddNewDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// Same order as in the other wrappers: record the original table, or stop if it is already
        /// recorded; stop if destructorOnly; create the thunks once; create the shared table once;
        /// then point offset 0 of this instance at it.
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
                // Eight hooks, one per entry; _Thunks[i] is placed at table slot 7 + i.
                _Thunks = new void*[8];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] =
                    Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] =
                    Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] =
                    Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] =
                    Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] =
                    Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[5] =
                    Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[6] =
                    Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[7] =
                    Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
            }

            // The first instance to get here supplies its first seven native entries to every
            // later instance, since the table is never rebuilt.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 120 bytes is 15 eight-byte slots: slots 0 to 6 are copied from the native table,
                // and slots 7 to 14 take _Thunks[0] to _Thunks[7]; for example, slot 10 holds
                // _Thunks[3], the GetCount hook.
                var vfptr0 = Marshal.AllocHGlobal(120);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 0);
                ((void**) vfptr0)[1] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 1);
                ((void**) vfptr0)[2] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 2);
                ((void**) vfptr0)[3] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 3);
                ((void**) vfptr0)[4] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 4);
                ((void**) vfptr0)[5] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 5);
                ((void**) vfptr0)[6] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 6);
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two null collections are equal and one null is not; otherwise two wrappers are equal
        /// when they wrap the same native address.
        /// </summary>
        public static bool operator ==(IPDFPictures obj1, IPDFPictures obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPDFPictures obj1, IPDFPictures obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null or a non-IPDFPictures object yields false; otherwise == decides by address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as IPDFPictures;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the address that == compares, so equal wrappers share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }

}
