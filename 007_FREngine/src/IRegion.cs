/*
 * Wraps a native region object in an abstract managed class whose members are left to derived
 * classes. A wrapper either adopts an existing native address through __CreateInstance and the
 * pointer constructor, which only record the current table pointer, or allocates its own
 * pointer-sized block, registers itself in NativeToManagedMap and calls SetupVTables. SetupVTables
 * builds, once per process, a shared 30-slot function table. Its first seven slots are copied from
 * the instance's current table and the remaining 23 point at marshalled delegates, and it then
 * points the instance at that table. Equality and hashing use only the native address, so two
 * wrappers over one address compare equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;
    public unsafe abstract partial class IRegion : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The struct is exactly one pointer wide: the table pointer at offset 0 is the whole
            /// native layout, which is why the allocating constructors reserve sizeof(__Internal),
            /// 8 bytes.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native entry point resolved by export name from the FREngine library with the Cdecl
            /// convention; it takes the instance address and returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegion@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);

            /// <summary>
            /// Like ctor, but it also takes the address of a second instance as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegion@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps native addresses to the wrapper that allocated them; written by the allocating
        /// constructors and shared by all instances and threads, and the indexer overwrites rather
        /// than duplicates an entry when an address repeats.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IRegion> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IRegion>();

        /// <summary>
        /// Address of the native object; zero when the pointer constructor was given null, and the
        /// only value that ==, Equals and GetHashCode look at.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Table pointer read from the instance before any replacement; once it is non-null,
        /// SetupVTables returns at once, so it is set at most once per wrapper.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated __Instance themselves with AllocHGlobal; the
        /// pointer constructors leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native address without adding it to NativeToManagedMap; skipVTables is
        /// passed on to IRegionInternal's constructor.
        /// </summary>
        internal static IRegion __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IRegionInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that takes the struct by value instead of an address and hands that copy to
        /// IRegionInternal.
        /// </summary>
        internal static IRegion __CreateInstance(global::FREngine.IRegion.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IRegionInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object this wrapper does not own. A null pointer leaves __Instance zero
        /// and __OriginalVTables null. Otherwise the object's first pointer-sized word is saved as
        /// the original table, which also makes any later SetupVTables call return without
        /// replacing it. skipVTables is not read here.
        /// </summary>
        private protected IRegion(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
        }

        /// <summary>
        /// Allocates a fresh 8-byte native block owned by this wrapper and registers it before
        /// SetupVTables runs, so the map already resolves the address when the table is swapped.
        /// </summary>
        private protected IRegion()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegion.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly FREngine.IRegion;
            // for any other type the full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IRegion");
        }

        /// <summary>
        /// Requires _0 to be non-null; the new wrapper gets its own block, map entry and table
        /// exactly as the parameterless constructor does, and _0's block is copied into it.
        /// </summary>
        private protected IRegion(global::FREngine.IRegion _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegion.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IRegion.__Internal*) __Instance) = *((IRegion.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IRegion");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each read-only property calls its abstract getter on every access, so nothing is cached
        /// and every read reaches the derived implementation again.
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

        public bool IsEmpty
        {
            get
            {
                return GetIsEmpty();
            }
        }

        public global::FREngine.IFRRectangle BoundingRectangle
        {
            get
            {
                return GetBoundingRectangle();
            }
        }

        /// <summary>
        /// The abstract members below are the region API that derived classes implement; the
        /// properties above route through GetApplication, GetCount, GetIsEmpty and
        /// GetBoundingRectangle.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Edges come as four ints in Left, Top, Right, Bottom order, the same order used by
        /// IsRectInRegion, HasIntersectionWithRect, CutRect and their native slots.
        /// </summary>
        public abstract void AddRect(int Left, int Top, int Right, int Bottom);

        public abstract void MakeEmpty();

        public abstract int GetCount();

        /// <summary>
        /// Per-index edge getters; each matching native slot takes the instance address, Index and
        /// an int pointer for the result.
        /// </summary>
        public abstract int get_Left(int Index);

        public abstract int get_Top(int Index);

        public abstract int get_Right(int Index);

        public abstract int get_Bottom(int Index);

        public abstract void CopyFrom(FREngine.IRegion From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract FREngine.IHandle SaveToMemory();

        /// <summary>
        /// HGlobal is a 64-bit long here and in the matching native slot, while SaveToMemory hands
        /// back an IHandle.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        public abstract bool GetIsEmpty();

        /// <summary>
        /// The tests return bool here, whereas their native slots take a bool by reference for the
        /// answer and return an int status.
        /// </summary>
        public abstract bool IsEqual(FREngine.IRegion Region);

        public abstract bool IsRegionInRegion(FREngine.IRegion Region);

        public abstract bool IsRectInRegion(int Left, int Top, int Right, int Bottom);

        public abstract bool IsPointInRegion(int X, int Y);

        public abstract bool HasIntersectionWithRegion(FREngine.IRegion Region);

        public abstract bool HasIntersectionWithRect(int Left, int Top, int Right, int Bottom);

        public abstract FREngine.IFRRectangle GetBoundingRectangle();

        public abstract void AddRegion(FREngine.IRegion Region);

        public abstract void CutRect(int Left, int Top, int Right, int Bottom);

        #region Virtual table interop

        /// <summary>
        /// Each static delegate field keeps its delegate reachable for the life of the process. The
        /// function pointer from Marshal.GetFunctionPointerForDelegate is only valid while the
        /// delegate lives, so native calls through a slot would break if it were collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Native shape of GetApplication: the instance address plus a location for the result,
        /// with the int return value as the status; this hook returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_int_int _AddRectDelegateInstance;

        private static int _AddRectDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _MakeEmptyDelegateInstance;

        private static int _MakeEmptyDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// The count travels through an int pointer because the return value is the status code.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetLeftDelegateInstance;

        private static int _GetLeftDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetTopDelegateInstance;

        private static int _GetTopDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetRightDelegateInstance;

        private static int _GetRightDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetBottomDelegateInstance;

        private static int _GetBottomDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// The hook receives Path already as a managed string.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// HGlobal arrives as a 64-bit long, matching LoadFromMemory's managed parameter.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsEmptyDelegateInstance;

        /// <summary>
        /// Result is a bool reference into the native caller's storage; the int returned, here 0,
        /// is the status.
        /// </summary>
        private static int _GetIsEmptyDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_boolPtr _IsEqualDelegateInstance;

        private static int _IsEqualDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_boolPtr _IsRegionInRegionDelegateInstance;

        private static int _IsRegionInRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_int_int_boolPtr _IsRectInRegionDelegateInstance;

        /// <summary>
        /// The rect tests take five arguments after the instance address: four edges, then the bool
        /// reference for the answer.
        /// </summary>
        private static int _IsRectInRegionDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_boolPtr _IsPointInRegionDelegateInstance;

        private static int _IsPointInRegionDelegateHook(global::System.IntPtr __instance, int X, int Y, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_boolPtr _HasIntersectionWithRegionDelegateInstance;

        private static int _HasIntersectionWithRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_int_int_boolPtr _HasIntersectionWithRectDelegateInstance;

        private static int _HasIntersectionWithRectDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBoundingRectangleDelegateInstance;

        private static int _GetBoundingRectangleDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _AddRegionDelegateInstance;

        private static int _AddRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_int_int _CutRectDelegateInstance;

        /// <summary>
        /// Last hook; its thunk fills _Thunks[22] and table slot 29.
        /// </summary>
        private static int _CutRectDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        /// <summary>
        /// Shared function table built by the first wrapper that runs SetupVTables; every later
        /// wrapper is pointed at the same block.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// The 23 thunk addresses, in slot order from GetApplication at 0 to CutRect at 22; filled
        /// once and reused by every instance.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Swaps the instance's table pointer for the shared managed table. It returns early if a
        /// table pointer is already recorded; otherwise it records the current one and stops there
        /// when destructorOnly is set. The thunks and the managed table are each built only on
        /// first use. Finally the instance's first word is overwritten to point at
        /// __ManagedVTables[0].
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // The thunks are built before the table because table slots 7 to 29 are filled from
            // _Thunks.
            if (_Thunks == null)
            {
                // 23 entries, one per managed hook, in the same order as the abstract methods.
                _Thunks = new void*[23];
                // Adding a handler to a null delegate field yields that handler, so this stores
                // the hook before its pointer is taken.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _AddRectDelegateInstance += _AddRectDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddRectDelegateInstance).ToPointer();
                _MakeEmptyDelegateInstance += _MakeEmptyDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_MakeEmptyDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetIsEmptyDelegateInstance += _GetIsEmptyDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetIsEmptyDelegateInstance).ToPointer();
                _IsEqualDelegateInstance += _IsEqualDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_IsEqualDelegateInstance).ToPointer();
                _IsRegionInRegionDelegateInstance += _IsRegionInRegionDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_IsRegionInRegionDelegateInstance).ToPointer();
                _IsRectInRegionDelegateInstance += _IsRectInRegionDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_IsRectInRegionDelegateInstance).ToPointer();
                _IsPointInRegionDelegateInstance += _IsPointInRegionDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_IsPointInRegionDelegateInstance).ToPointer();
                _HasIntersectionWithRegionDelegateInstance += _HasIntersectionWithRegionDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_HasIntersectionWithRegionDelegateInstance).ToPointer();
                _HasIntersectionWithRectDelegateInstance += _HasIntersectionWithRectDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_HasIntersectionWithRectDelegateInstance).ToPointer();
                _GetBoundingRectangleDelegateInstance += _GetBoundingRectangleDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetBoundingRectangleDelegateInstance).ToPointer();
                _AddRegionDelegateInstance += _AddRegionDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_AddRegionDelegateInstance).ToPointer();
                _CutRectDelegateInstance += _CutRectDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_CutRectDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // In a 64-bit process, 240 bytes hold 30 eight-byte slots: 7 copied plus 23 thunks
                // gives 30, so indexes run from 0 to 29.
                var vfptrs0 = (void**)Marshal.AllocHGlobal(240).ToPointer();
                __ManagedVTables[0] = vfptrs0;
                // Slots 0 to 6 are read from the table the instance points at right now, so they
                // keep whatever targets the first instance to reach this point had.
                vfptrs0[0] = ((void**)(*(void**)__Instance))[0];
                vfptrs0[1] = ((void**)(*(void**)__Instance))[1];
                vfptrs0[2] = ((void**)(*(void**)__Instance))[2];
                vfptrs0[3] = ((void**)(*(void**)__Instance))[3];
                vfptrs0[4] = ((void**)(*(void**)__Instance))[4];
                vfptrs0[5] = ((void**)(*(void**)__Instance))[5];
                vfptrs0[6] = ((void**)(*(void**)__Instance))[6];
                // From slot 7 on, slot n holds _Thunks[n - 7]; for example, slot 10 gets
                // _Thunks[3], the GetCount hook.
                vfptrs0[7] = _Thunks[0];
                vfptrs0[8] = _Thunks[1];
                vfptrs0[9] = _Thunks[2];
                vfptrs0[10] = _Thunks[3];
                vfptrs0[11] = _Thunks[4];
                vfptrs0[12] = _Thunks[5];
                vfptrs0[13] = _Thunks[6];
                vfptrs0[14] = _Thunks[7];
                vfptrs0[15] = _Thunks[8];
                vfptrs0[16] = _Thunks[9];
                vfptrs0[17] = _Thunks[10];
                vfptrs0[18] = _Thunks[11];
                vfptrs0[19] = _Thunks[12];
                vfptrs0[20] = _Thunks[13];
                vfptrs0[21] = _Thunks[14];
                vfptrs0[22] = _Thunks[15];
                vfptrs0[23] = _Thunks[16];
                vfptrs0[24] = _Thunks[17];
                vfptrs0[25] = _Thunks[18];
                vfptrs0[26] = _Thunks[19];
                vfptrs0[27] = _Thunks[20];
                vfptrs0[28] = _Thunks[21];
                vfptrs0[29] = _Thunks[22];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Null-aware comparison of native addresses. Two nulls give true and exactly one null
        /// gives false. Otherwise two wrappers are equal when __Instance matches, even if they are
        /// different objects, so two wrappers built from a null pointer both hold zero and compare
        /// equal.
        /// </summary>
        public static bool operator ==(global::FREngine.IRegion obj1, global::FREngine.IRegion obj2)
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

        /// <summary>
        /// Defined through == so the two operators cannot disagree.
        /// </summary>
        public static bool operator !=(global::FREngine.IRegion obj1, global::FREngine.IRegion obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IRegion, null included, is unequal; otherwise the answer comes
        /// from ==, so the native addresses are compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as global::FREngine.IRegion;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return other == this;
        }

        /// <summary>
        /// Hashes the same address that == compares, so equal wrappers hash alike; the value
        /// follows __Instance, whose setter derived classes can reach.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
