/*
 * Wraps a native set of list levels. Callers read levels by zero-based index, count them, clear
 * them with DeleteAll or append one with AddNew, each through an abstract method that a derived
 * class implements. Construction follows the paragraph collection's pattern: either adopt an
 * existing native pointer untouched, or allocate 8 bytes, register in NativeToManagedMap and let
 * SetupVTables install a class-wide table. Here the table has 14 slots, seven copied from the
 * native table and seven pointing at hooks, among them DeleteAll and AddNew. Equality and hashing
 * compare native addresses.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>A set of lists of various levels.</para>
    /// </summary>
    public abstract unsafe class IList : IEnumerable, IDisposable
    {
        #region VTable

        /// <summary>
        /// Each static delegate field keeps its hook reachable so the function pointer in the
        /// managed table stays valid for as long as the class is loaded.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// The DeleteAll delegate takes only the instance pointer, because the operation has no
        /// input and returns no object.
        /// </summary>
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        /// <summary>
        /// Holds the AddNew hook, the seventh, whose pointer lands in slot 13.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _AddNewDelegateInstance;

        #pragma warning disable CS0169
        /// <summary>
        /// One table for the class, shared by every instance patched after the first full
        /// SetupVTables run.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven hook pointers, in the order of the delegate fields.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        #pragma warning restore CS0169

        #endregion

        /// <summary>
        /// <para>List level by number(zero - based).</para>
        /// </summary>
        /// <param name="Index">
        /// <para>List level number.</para>
        /// </param>
        /// <returns>
        /// <para>List level object.</para>
        /// </returns>
        public abstract IListLevel GetElement(int Index);

        /// <summary>
        /// <para>Returns the Engine interface.</para>
        /// </summary>
        /// <returns>Interface.</returns>
        public abstract IEngine GetApplication();

        /// <summary>
        /// <para>Gets the number of element in a collection.</para>
        /// </summary>
        /// <returns>Number of elements in a collection.</returns>
        public abstract int GetCount();

        /// <summary>
        /// <para>List level by number(zero - based).</para>
        /// </summary>
        /// <param name="Index">
        /// <para>List level number.</para>
        /// </param>
        /// <returns>
        /// <para>List level object.</para>
        /// </returns>
        public abstract IListLevel Item(int Index);

        /// <summary>
        /// <para>Deletes all of the elements in a collection.</para>
        /// </summary>
        public abstract void DeleteAll();

        /// <summary>
        /// <para>Creates a new instance of the IListLevel object.</para>
        /// <para>List level was created.</para>
        /// </summary>
        /// <returns>
        /// <para>New level of a list.</para>
        /// </returns>
        public abstract IListLevel AddNew();

        /// <summary>
        /// Wraps an existing native object at the given address in the concrete IListInternal
        /// subclass.
        /// </summary>
        internal static IList __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IListInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Builds the wrapper from the native layout passed by value.
        /// </summary>
        internal static IList __CreateInstance(global::FREngine.IList.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IListInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: recording the table pointer now means SetupVTables will not patch
        /// this object later. A null pointer leaves the fields unset for the allocating
        /// constructors to fill.
        /// </summary>
        private protected IList(void* native, bool skipVTables = false)
            : base((void*) 0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return ;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };
        }

        private protected IList()
            : this((void*) null)
        {
            // Allocates sizeof(__Internal), 8 bytes. __OriginalVTables is still null after the
            // chained null call, so SetupVTables goes on to patch.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IList.__Internal));
            __ownsNativeInstance = true;
            // Registers the wrapper under its new address; an earlier entry for the same address
            // is overwritten.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only for a runtime type named exactly FREngine.IList; derived
            // types get the hook slots.
            SetupVTables(GetType().FullName == "FREngine.IList");
        }

        private protected IList(IList _0)
            : this((void*) null)
        {
            // Throws ArgumentNullException for a null source, since the parameter stands for a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IList.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr_0 = (_0 as global::FREngine.IList)?.__Instance ?? global::System.IntPtr.Zero;
            *((IList.__Internal*) __Instance) = *((IList.__Internal*) __ptr_0);
            SetupVTables(GetType().FullName == "FREngine.IList");
        }

        /// <summary>
        /// <para>List level by number(zero - based).</para>
        /// </summary>
        /// <param name="Index">
        /// <para>List level number.</para>
        /// </param>
        /// <returns>
        /// <para>List level object.</para>
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public IListLevel this[int Index]
        {
            get
            {
                // The indexer, named Element for other languages, goes through GetElement, not
                // Item.
                return GetElement(Index);
            }
        }

        /// <summary>
        /// <para>Returns the Engine interface.</para>
        /// </summary>
        /// <returns>Interface.</returns>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Gets the number of element in a collection.</para>
        /// </summary>
        /// <returns>Number of elements in a collection.</returns>
        public int Count
        {
            get
            {
                // Asks the implementation each time, so after DeleteAll or AddNew the next read
                // reflects the change.
                return GetCount();
            }
        }

        #region VTable


        #region Function0
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function1
        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function2
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function3
        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region Function4
        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function5
        /// <summary>
        /// Takes only the instance pointer, matching a slot with no result.
        /// </summary>
        private static int _DeleteAllDelegateHook(IntPtr __instance)
        {
            return 0;
        }
        #endregion
        #region Function6
        /// <summary>
        /// Returns the new level through the Result pointer.
        /// </summary>
        private static int _AddNewDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Points the native object's first word at the class-wide table, at most once per
        /// instance, once __Instance holds writable memory.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Adopted objects were marked in their constructor and keep their own table.
            if (__OriginalVTables is not null)
                return;

            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };

            // The base-type case records the pointer and stops.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The first full run creates the thunks; every later instance reuses them.
            if (_Thunks is null)
            {
                _Thunks = new void*[7];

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

                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();

                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();

            }

            // The table is copied from the first patched instance's native table and shared
            // afterwards.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                
                // Allocates 14 slots of 8 bytes, 112 bytes. Slots 0 to 6 are copied and slots 7 to
                // 13 are hooks. DeleteAll's thunk, _Thunks[5], sits at offset 12 * 8 = 96, and
                // AddNew's, _Thunks[6], at 104.
                var vfptr0 = Marshal.AllocHGlobal(14 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 1 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 1 * 8);
                *(void**)(vfptr0 + 2 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 2 * 8);
                *(void**)(vfptr0 + 3 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 3 * 8);
                *(void**)(vfptr0 + 4 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 4 * 8);
                *(void**)(vfptr0 + 5 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 5 * 8);
                *(void**)(vfptr0 + 6 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 6 * 8);
                *(void**)(vfptr0 + 7 * 8) = (_Thunks[0]);
                *(void**)(vfptr0 + 8 * 8) = (_Thunks[1]);
                *(void**)(vfptr0 + 9 * 8) = (_Thunks[2]);
                *(void**)(vfptr0 + 10 * 8) = (_Thunks[3]);
                *(void**)(vfptr0 + 11 * 8) = (_Thunks[4]);
                *(void**)(vfptr0 + 12 * 8) = (_Thunks[5]);
                *(void**)(vfptr0 + 13 * 8) = (_Thunks[6]);

            }
            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Both null means equal, and one null means unequal. Otherwise two wrappers are equal when
        /// they wrap the same native address.
        /// </summary>
        public static bool operator ==(IList obj1, IList obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
              return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
              return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IList obj1, IList obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Uses ==, so a non-IList object, turned into null by as, is unequal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            return (obj as global::FREngine.IList) == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, in line with Equals.
            return ((IntPtr) __Instance).GetHashCode();
        }

        /// <summary>
        /// Native layout: 8 bytes holding the table pointer at offset 0.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size=8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl entry point taking the instance address and returning a pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IList@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Cdecl entry point taking the instance address and another instance's address.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IList@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
