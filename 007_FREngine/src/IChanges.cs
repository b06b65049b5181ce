/*
 * Wraps a native collection of changes as an abstract managed type whose count and elements come
 * from the abstract GetCount and GetElement, exposed through Count and an indexer. A wrapper
 * either adopts an existing native pointer and records its vtable, or allocates its own eight-byte
 * native block. An owned block is registered in IEnumerable.NativeToManagedMap and gets a vtable
 * whose last four slots call static managed hooks. The thunks and the patched table are static:
 * they are built on the first full setup and shared by every later instance. Equality and hashing
 * follow the native pointer, not the managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IChanges : IEnumerable, global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object layout: a single eight-byte field holding the vtable pointer,
        /// so the size of this struct is exactly what owned instances allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native default constructor by its mangled symbol; it takes the memory to
            /// construct in and returns it.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IChanges@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IChanges@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }


        /// <summary>
        /// Wraps an existing native pointer in the concrete nested IChangesInternal type, so
        /// callers get an instance of this abstract class; skipVTables is passed through.
        /// </summary>
        internal static global::FREngine.IChanges __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IChangesInternal((native).ToPointer(), skipVTables);
        }

        internal static global::FREngine.IChanges __CreateInstance(global::FREngine.IChanges.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IChangesInternal(native, skipVTables);
        }

        /// <summary>
        /// Static delegate fields keep each hook reachable for the life of the class, because a
        /// function pointer handed to native code stays callable only while its delegate is not
        /// collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Reached when native code calls the matching patched vtable slot; this and the hooks
        /// below return 0 and do not write to Result.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Static, so every instance that runs full setup shares one patched table, built from the
        /// first such instance's original entries.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract global::FREngine.IChange GetElement(int Index);

        public abstract global::FREngine.IChange Item(int Index);

        public abstract int GetCount();

        /// <summary>
        /// Adopts an existing native object: a null pointer returns early and leaves __Instance
        /// unset; otherwise the pointer is stored and its current vtable pointer saved, which makes
        /// any later SetupVTables call return at once.
        /// </summary>
        private protected IChanges(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null) return;
                __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**)((__Instance + __PointerAdjustment).ToPointer()) };
        }

        /// <summary>
        /// Chains through the pointer constructor with null, which leaves __OriginalVTables null so
        /// the SetupVTables call at the end still runs.
        /// </summary>
        private protected IChanges()
            : this((void*) null, false)
        {
            // The wrapper owns this block, sized to the one vtable pointer in __Internal, and
            // registers itself so the address maps back to this managed object.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IChanges.__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly FREngine.IChanges; in
            // that case only the original table is recorded and no thunks are installed.
            SetupVTables(GetType().FullName == "FREngine.IChanges");
        }

        private protected IChanges(global::FREngine.IChanges _0)
            : this((void*) null, false)
        {
            // A null source is rejected because the native copy constructor takes its argument by
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IChanges.__Internal));
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IChanges.__Internal*) __Instance) = *((IChanges.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IChanges");
        }

        /// <summary>
        /// IndexerName exposes the indexer as Element to other languages; it reads through
        /// GetElement, not Item.
        /// </summary>
        [IndexerName("Element")]
        public global::FREngine.IChange this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Not cached: each read calls GetCount again.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Runs at most once per instance, because a recorded original table means setup already
        /// happened or the wrapper adopted an existing native object.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)((__Instance + __PointerAdjustment).ToPointer()) };

            if (destructorOnly)
                return;

            // Built once per process; each hook delegate becomes a native-callable function
            // pointer, in slot order GetEnumerator, GetElement, Item, GetCount.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                var _GetEnumeratorIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance);
                _Thunks[0] = _GetEnumeratorIntPtr.ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                var _GetElementIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance);
                _Thunks[1] = _GetElementIntPtr.ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                var _ItemIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance);
                _Thunks[2] = _ItemIntPtr.ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                var _GetCountIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance);
                _Thunks[3] = _GetCountIntPtr.ToPointer();
            }


            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Eleven 8-byte pointer slots: entries 0 to 6 are copied from the instance's
                // current table, and the four thunks fill slots 7 to 10.
                var vfptr0 = (void**) global::System.Runtime.InteropServices.Marshal.AllocHGlobal(11 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Reads the vtable pointer stored at the start of the native object, so that its
                // leading entries can be copied.
                var __vfptr0 = (void**) new global::System.IntPtr((void*)(*(void**) __Instance)).ToPointer();
                for (int j = 0; j < 7; ++j)
                    vfptr0[j] = __vfptr0[j];

                vfptr0[7 + 0] = _Thunks[0];
                vfptr0[7 + 1] = _Thunks[1];
                vfptr0[7 + 2] = _Thunks[2];
                vfptr0[7 + 3] = _Thunks[3];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native pointers: two nulls are equal, a null and a non-null are not, and two
        /// distinct wrappers over the same native object are equal.
        /// </summary>
        public static bool operator==(global::FREngine.IChanges obj1, global::FREngine.IChanges obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return (obj1.__Instance == obj2.__Instance);
        }

        public static bool operator!=(global::FREngine.IChanges obj1, global::FREngine.IChanges obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not IChanges compare unequal; otherwise the pointer-based operator
        /// decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var __obj = obj as global::FREngine.IChanges;
            return !ReferenceEquals(__obj, null) && __obj == this;
        }

        /// <summary>
        /// Hashes the native pointer, so the hash agrees with Equals for wrappers that share one
        /// native object.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
