/*
 * Presents the native list of recognized words as an abstract managed class with an indexer, a
 * count and the owning engine. A wrapper either adopts a native address and keeps its table
 * pointer, or allocates an 8-byte native block, registers it in NativeToManagedMap and lets
 * SetupVTables swap in a managed table. That table is built once for the class: it copies seven
 * slots from the native table and appends five static thunks. Wrappers compare and hash by native
 * address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Class Words.
    /// </summary>
    public abstract unsafe class IWords : IEnumerable, IDisposable
    {
        /// <summary>
        /// One 8-byte field: the table pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import from the FREngine library that takes the address to construct at.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWords@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same import with an extra source address _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWords@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Returns a new IWordsInternal over the native address and forwards skipVTables.
        /// </summary>
        internal static IWords __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IWordsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// By-value overload that forwards the struct to IWordsInternal.
        /// </summary>
        internal static global::FREngine.IWords __CreateInstance(IWords.__Internal native, bool skipVTables = false)
        {
            return new IWordsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: it sets __PointerAdjustment to 0. For a non-null address it stores
        /// the address and saves the current table pointer, which makes SetupVTables skip this
        /// instance later.
        /// </summary>
        private protected IWords(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;

            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {*(void**) ((ulong) __Instance + 0)};


        }

        /// <summary>
        /// Owning constructor: the chained call with null leaves the saved table pointer unset, so
        /// SetupVTables goes on to install the managed table on the block allocated here.
        /// </summary>
        private protected unsafe IWords() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Maps the new native address back to this wrapper.
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IWords");
        }

        /// <summary>
        /// Copy form: it allocates and registers its own block like the parameterless constructor
        /// and throws ArgumentNullException for a null source.
        /// </summary>
        private protected unsafe IWords(IWords _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IWords.__Internal*) __Instance) = *((IWords.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IWords");
        }

        /// <summary>
        /// Exposed under the name Element because the default indexer name Item is taken by the
        /// Item method. Each read calls GetElement with the index unchanged.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public IWord this[int Index]
        {
            get => GetElement(Index);
        }

        public IEngine Application
        {
            get => GetApplication();
        }

        /// <summary>
        /// Re-read from GetCount on every access.
        /// </summary>
        public int Count
        {
            get => GetCount();
        }

        /// <summary>
        /// Hook whose function pointer becomes a table slot; it takes the native instance address
        /// first and returns an int status.
        /// </summary>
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

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int *Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }


        /// <summary>
        /// Held in static fields so each delegate stays reachable while the function pointer taken
        /// from it is in use.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Class-wide: one managed table and five thunk pointers shared by every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] __Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the shared managed table on this instance unless a table pointer is already
        /// saved. With destructorOnly set, it stops after saving the original pointer.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return ;
            __OriginalVTables = new void*[] {*(void**) ((ulong) __Instance + 0)};
            if (destructorOnly)
	        {
	            return ;
            }

            lock (__VTablesLock)
            {
            if (__Thunks is null)
            {
                // The thunk order GetEnumerator, GetElement, GetApplication, GetCount, Item
                // decides their table slots 7 to 11.
                __Thunks = new void*[5];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                __Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                __Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                __Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                __Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                __Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 96 bytes is 12 slots of 8. Offsets 0 to 48 copy seven slots of the current
                // native table, and offsets 56 to 88 hold the five thunks.
                var vfptrBehindRttiPointer = Marshal.AllocHGlobal(96);
                __ManagedVTables[0] = vfptrBehindRttiPointer.ToPointer();
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 0 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 8 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 16 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 24 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 32 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 40 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 48 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 56) = (IntPtr) __Thunks[0];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 64) = (IntPtr) __Thunks[1];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 72) = (IntPtr) __Thunks[2];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 80) = (IntPtr) __Thunks[3];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 88) = (IntPtr) __Thunks[4];
            }

            *(void**) ((ulong) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Implemented by the concrete wrapper; the indexer and the properties forward here.
        /// </summary>
        public abstract IWord GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract IWord Item(int Index);

        /// <summary>
        /// Null-aware: two nulls are equal and a single null is not; otherwise equal native
        /// addresses decide.
        /// </summary>
        public static bool operator ==(global::FREngine.IWords obj1, global::FREngine.IWords obj2)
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

        public static bool operator !=(global::FREngine.IWords obj1, global::FREngine.IWords obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for objects that are not IWords; otherwise it applies the
        /// address test in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var __otherRef = obj as global::FREngine.IWords;
            return !ReferenceEquals(__otherRef, null) && __otherRef == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under Equals hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
