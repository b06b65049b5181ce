/*
 * Wraps the native sorting-parameters object behind an abstract managed class, leaving the gap
 * value, gap unit, copying and file or memory persistence to a derived type. Constructors either
 * adopt an existing native pointer or allocate an 8-byte instance, register it in
 * NativeToManagedMap and call SetupVTables. SetupVTables builds one shared 16-slot vtable whose
 * slots 7–15 point at static hook delegates. The Gap and GapMeasurementUnit properties forward to
 * the abstract getters and setters, while equality and hashing follow the native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using TYPE = FREngine.ISortingBlocksParamsInternal;

namespace FREngine
{
    public unsafe abstract partial class ISortingBlocksParams : IDisposable
    {
        /// <summary>
        /// Holds the native address of the wrapped object; the private protected setter limits
        /// rebinding to this class and to derived classes in the same assembly.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Maps native addresses back to wrappers. Only the allocating constructors add entries,
        /// and a later wrapper stored under the same address replaces the earlier one through the
        /// indexer.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ISortingBlocksParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ISortingBlocksParams>();

        /// <summary>
        /// Holds only the vtable pointer at offset 0; its 8-byte size is what the allocating
        /// constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISortingBlocksParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISortingBlocksParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The constructors shown here leave this at its default of 0.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Both overloads create an instance of the TYPE alias class and pass skipVTables through
        /// unchanged.
        /// </summary>
        internal static ISortingBlocksParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new TYPE((void*) native, skipVTables);
        }

        internal static ISortingBlocksParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new TYPE(native, skipVTables);
        }

        /// <summary>
        /// Adopts an existing native object without owning or registering it, and a null pointer
        /// leaves __Instance as IntPtr.Zero. Recording the vtable pointer here makes any later
        /// SetupVTables call return at once.
        /// </summary>
        private protected ISortingBlocksParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(global::System.IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Owns fresh unmanaged memory and registers it under its own address. It then swaps in the
        /// managed vtable unless the runtime type is exactly ISortingBlocksParams.
        /// </summary>
        private protected ISortingBlocksParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISortingBlocksParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ISortingBlocksParams");
        }

        /// <summary>
        /// True only for wrappers that allocated their own memory.
        /// </summary>
        private protected bool __ownsNativeInstance;

        private protected ISortingBlocksParams(global::FREngine.ISortingBlocksParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISortingBlocksParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ISortingBlocksParams.__Internal*) __Instance) = *((ISortingBlocksParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ISortingBlocksParams");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract int GetGap();

        public abstract void PutGap(int Value);

        /// <summary>
        /// Every read or write goes straight to the abstract accessor, so nothing is cached here
        /// and the value lives wherever the derived class keeps it.
        /// </summary>
        public int Gap
        {
            get
            {
                return GetGap();
            }

            set
            {
                PutGap(value);
            }
        }

        public abstract GapMeasurementUnitEnum GetGapMeasurementUnit();

        public abstract void PutGapMeasurementUnit(GapMeasurementUnitEnum Value);

        public GapMeasurementUnitEnum GapMeasurementUnit
        {
            get
            {
                return GetGapMeasurementUnit();
            }

            set
            {
                PutGapMeasurementUnit(value);
            }
        }

        /// <summary>
        /// CopyFrom takes the SortingBlocksParams type rather than this abstract type.
        /// </summary>
        public abstract void CopyFrom(SortingBlocksParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract IHandle SaveToMemory();

        /// <summary>
        /// The memory handle arrives as a long, and the LoadFromMemory hook receives it unchanged
        /// as a long.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// The static delegates keep their hooks alive, because the raw function pointers held by
        /// native callers stay valid only while these delegates are reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetGapDelegateInstance;

        /// <summary>
        /// Like every hook in this class, returns 0 and uses none of its arguments.
        /// </summary>
        private static int _GetGapDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutGapDelegateInstance;

        private static int _PutGapDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnumPtr _GetGapMeasurementUnitDelegateInstance;

        private static int _GetGapMeasurementUnitDelegateHook(IntPtr __instance, GapMeasurementUnitEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnum _PutGapMeasurementUnitDelegateInstance;

        private static int _PutGapMeasurementUnitDelegateHook(IntPtr __instance, GapMeasurementUnitEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Holds the vtable pointer read at offset 0 before the swap; a non-null value also marks
        /// this wrapper's setup as done.
        /// </summary>
        private protected unsafe void*[] __OriginalVTables;

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs its work once per wrapper. The first call in the process also fills the static
        /// thunks and table, while later calls reuse them and only overwrite this instance's vtable
        /// pointer.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *(global::System.IntPtr*) (__Instance + 0) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Creates nine thunks, one per delegate, in this order: GetGap, PutGap,
                // GetGapMeasurementUnit, PutGapMeasurementUnit, CopyFrom, SaveToFile,
                // LoadFromFile, SaveToMemory and LoadFromMemory.
                _Thunks = new void*[9];
                _GetGapDelegateInstance += _GetGapDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetGapDelegateInstance).ToPointer();
                _PutGapDelegateInstance += _PutGapDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutGapDelegateInstance).ToPointer();
                _GetGapMeasurementUnitDelegateInstance += _GetGapMeasurementUnitDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetGapMeasurementUnitDelegateInstance).ToPointer();
                _PutGapMeasurementUnitDelegateInstance += _PutGapMeasurementUnitDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutGapMeasurementUnitDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 16 slots of 8 bytes each, 128 bytes in all: seven copied native
                // entries followed by nine thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(16 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // These entries are copied from whichever instance first builds the table, and
                // later instances share them instead of using their own.
                vfptr0[0] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[0];
                vfptr0[1] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[1];
                vfptr0[2] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[2];
                vfptr0[3] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[3];
                vfptr0[4] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[4];
                vfptr0[5] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[5];
                vfptr0[6] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[6];
                // From slot 7 onward, slot = thunk index + 7; for example LoadFromMemory, thunk 8,
                // lands in slot 15, the last one.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
                vfptr0[15] = _Thunks[8];
            }
            *(void***) __Instance = (void**) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Returns true when both are null or both wrap the same native address; a single null is
        /// never equal.
        /// </summary>
        public static bool operator ==(ISortingBlocksParams obj1, ISortingBlocksParams obj2)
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

        public static bool operator !=(ISortingBlocksParams obj1, ISortingBlocksParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for an object that is not an ISortingBlocksParams; otherwise
        /// the native addresses decide.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            var result = obj as ISortingBlocksParams;
            return !ReferenceEquals(result, null) && this == result;
        }

        /// <summary>
        /// Hashes the native address, consistent with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
