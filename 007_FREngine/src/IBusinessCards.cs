/*
 * Abstract managed wrapper around a native collection of business cards, with the same lifecycle
 * as the field wrapper. It either adopts a native pointer and records its vtable, or allocates an
 * 8-byte block, registers it in NativeToManagedMap and points it at a shared managed vtable whose
 * last five slots are static hooks. The Element indexer, Application and Count forward to abstract
 * methods that a concrete subclass implements. __CreateInstance always builds
 * IBusinessCardsInternal, and equality and hashing follow the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract class IBusinessCards : IEnumerable, global::System.IDisposable
    {
        /// <summary>
        /// One 8-byte vtable pointer at offset 0; its size fixes the allocation made in the owning
        /// constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCards@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCards@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Adopting constructor. It zeroes __PointerAdjustment even when native is null; for a
        /// non-null pointer it stores the address and records the current vtable, which keeps
        /// SetupVTables from ever swapping it.
        /// </summary>
        private protected IBusinessCards(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**)((IntPtr)native)};
        }

        /// <summary>
        /// Chains to the adopting constructor with null, which only resets the adjustment and
        /// leaves __OriginalVTables null for SetupVTables. It then allocates, registers and hooks
        /// the block in that order.
        /// </summary>
        private protected IBusinessCards() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCards.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = (global::FREngine.IBusinessCards) this;
            SetupVTables(GetType().FullName == "FREngine.IBusinessCards");
        }

        /// <summary>
        /// Same allocation and registration as the parameterless constructor; a null source throws
        /// ArgumentNullException.
        /// </summary>
        private protected IBusinessCards(global::FREngine.IBusinessCards _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCards.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = (global::FREngine.IBusinessCards) this;
            var ___arg0 = _0.__Instance;
            *((IBusinessCards.__Internal*) __Instance) = *((IBusinessCards.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IBusinessCards");
        }

        /// <summary>
        /// GetElement backs the indexer. Item has the same signature, but the indexer never calls
        /// it.
        /// </summary>
        public abstract global::FREngine.IBusinessCard GetElement(int Index);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetCount();

        public abstract global::FREngine.IBusinessCard Item(int Index);
        /// <summary>
        /// Always builds IBusinessCardsInternal around the pointer without looking up
        /// NativeToManagedMap, so each call yields a new wrapper.
        /// </summary>
        internal static new IBusinessCards __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardsInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IBusinessCards __CreateInstance(global::FREngine.IBusinessCards.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardsInternal(native, skipVTables);
        }

        /// <summary>
        /// IndexerName exposes the indexer as a property named Element to languages that see it by
        /// name. It passes Index straight to GetElement, so range rules belong to the subclass.
        /// </summary>
        [IndexerName("Element")]
        public IBusinessCard this[int Index]
        {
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

        /// <summary>
        /// Calls GetCount on every read, so a loop bound written as Count queries the native side
        /// on each iteration.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Hook delegates live in static fields so the function pointers made from them stay valid
        /// while the managed vtable refers to them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Every hook takes the instance pointer, passes its result through the last argument and
        /// returns an int status, which is 0 here.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all hooked instances and built from the first instance that reaches that step
        /// of SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the five hooks, in managed-table slot order.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Same sequence as the field wrapper: record the original vtable, build the five thunks
        /// once, build the shared table once, then point the instance at it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] {*(void**) __Instance};
            if (destructorOnly)
                return;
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
                // 96 bytes is 12 slots of 8. Slots 0 to 6 (offsets 0 to 48) are copied from the
                // current table, and slots 7 to 11 (offsets 56 to 88) hold _Thunks[0] to
                // _Thunks[4]; 7 + 5 = 12 and 12 × 8 = 96.
                var vfptr0 = Marshal.AllocHGlobal(96);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((IntPtr) (*(void**) __Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**)((IntPtr) (*(void**) __Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**)((IntPtr) (*(void**) __Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**)((IntPtr) (*(void**) __Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**)((IntPtr) (*(void**) __Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**)((IntPtr) (*(void**) __Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**)((IntPtr) (*(void**) __Instance) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-safe address comparison: equal when both are null or both wrap the same native
        /// pointer.
        /// </summary>
        public static bool operator==(global::FREngine.IBusinessCards obj1, global::FREngine.IBusinessCards obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.IBusinessCards obj1, global::FREngine.IBusinessCards obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not IBusinessCards are never equal; the others are compared by native
        /// address through operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            var inst = obj as global::FREngine.IBusinessCards;
            return (inst is not null) && (inst == this);
        }

        /// <summary>
        /// Hash of the native address, consistent with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
