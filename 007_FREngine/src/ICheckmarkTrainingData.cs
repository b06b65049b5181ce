/*
 * Wraps a native checkmark-training-data object, either by adopting an existing native address or
 * by allocating an 8-byte block that holds only a table pointer. The allocating constructors
 * register that block in NativeToManagedMap and call SetupVTables. On first use, SetupVTables
 * builds one shared 13-slot function table: the first seven slots copy the instance's current
 * entries and the last six point at the static hook delegates. Each patched instance then has its
 * first word pointed at that shared table. Equality and hashing go by native address, so distinct
 * wrappers of one address compare equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe abstract partial class ICheckmarkTrainingData : global::System.IDisposable
    {
        /// <summary>
        /// The native layout is a single 8-byte table pointer at offset 0, so sizeof(__Internal) is
        /// 8, and that is all the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// A native entry that takes the address to construct in place and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkTrainingData@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// A native entry that takes the destination address and the address of a source
            /// object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkTrainingData@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the table pointer the instance had before any patching. Once it is non-null,
        /// SetupVTables treats the instance as done and returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// This is true only for instances whose native block this class allocated with
        /// AllocHGlobal. Wrappers built from an existing address leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Maps a native address back to the wrapper that allocated it. Only the allocating
        /// constructors add entries, and a second registration for the same address overwrites the
        /// first.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, ICheckmarkTrainingData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, ICheckmarkTrainingData>();
        
        /// <summary>
        /// The static delegate fields keep the hook delegates reachable for the life of the
        /// process. If one were collected, the function pointer taken from it in SetupVTables would
        /// dangle.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        
        /// <summary>
        /// A single table shared by every instance, built by the first instance that runs
        /// SetupVTables past the destructorOnly check.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        /// <summary>
        /// Function pointers for the six hooks, in the order they fill table slots 7 to 12.
        /// </summary>
        private static void*[] _Thunks;
        
        private static readonly object __VTablesLock = new object();
        
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Each call creates a new wrapper object around the address and neither reads nor writes
        /// NativeToManagedMap. Two calls for one address therefore give two objects that still
        /// compare == equal.
        /// </summary>
        internal static global::FREngine.ICheckmarkTrainingData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.ICheckmarkTrainingDataInternal((void*) native, skipVTables);
        }
        
        internal static global::FREngine.ICheckmarkTrainingData __CreateInstance(global::FREngine.ICheckmarkTrainingData.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.ICheckmarkTrainingDataInternal(native, skipVTables);
        }
        
        /// <summary>
        /// A null address leaves __Instance as IntPtr.Zero and nothing recorded. Otherwise the
        /// current table pointer is saved, which makes any later SetupVTables call a no-op, so an
        /// adopted instance keeps its own table.
        /// </summary>
        private protected ICheckmarkTrainingData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)};
        }
        
        private protected ICheckmarkTrainingData()
        {
            // Reserves exactly sizeof(__Internal), which is 8 bytes, for the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ICheckmarkTrainingData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.ICheckmarkTrainingData. Any type with another name gets the full table
            // patch.
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkTrainingData");
        }
        
        private protected ICheckmarkTrainingData(global::FREngine.ICheckmarkTrainingData _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ICheckmarkTrainingData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ICheckmarkTrainingData.__Internal*) __Instance) = *((ICheckmarkTrainingData.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkTrainingData");
        }
        
        public abstract IEngine GetApplication();
        
        public abstract void SaveToFile(string Path);
        
        public abstract void LoadFromFile(string Path);
        
        public abstract IHandle SaveToMemory();
        
        public abstract void LoadFromMemory(long HGlobal);
        
        public abstract void CopyFrom(ICheckmarkTrainingData From);
        
        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Calls GetApplication on every read; nothing is cached.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        /// <summary>
        /// This is the entry placed in table slot 7 through _Thunks[0]. Like the other hooks, it
        /// returns default(int), which is 0, to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }
        
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }
        
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return default;
        }
        
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return default;
        }
        
        /// <summary>
        /// Runs at most once per instance, guarded by __OriginalVTables. It records the current
        /// table pointer and, unless destructorOnly is set, builds the shared thunks and table if
        /// needed and repoints the instance at that table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Built only once; every later instance reuses the same six function pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[6];
                // Adding a delegate to a null field yields that delegate alone, so each field ends
                // up holding exactly one hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }
            // After this block, the instance's first word is overwritten with the shared table.
            // The copied slots therefore come from whichever instance built the table first.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 104 bytes is 13 slots of 8 bytes. Slots 0 to 6 (offsets 0 to 48) copy the
                // entries of the table the instance currently points at, and slots 7 to 12
                // (offsets 56 to 96) take _Thunks[0] to _Thunks[5]. For example, offset 80 is 80/8
                // = slot 10, which gets _Thunks[3], the SaveToMemory hook.
                __ManagedVTables[0] = Marshal.AllocHGlobal(104).ToPointer();
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 0).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 0);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 8).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 8);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 16).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 16);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 24).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 24);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 32).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 32);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 40).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 40);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 48).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 48);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 56).ToPointer() = _Thunks[0];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 64).ToPointer() = _Thunks[1];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 72).ToPointer() = _Thunks[2];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 80).ToPointer() = _Thunks[3];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 88).ToPointer() = _Thunks[4];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 96).ToPointer() = _Thunks[5];
            }
            }
            *(void**) this.__Instance = __ManagedVTables[0];
        }
        
        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise equality is identity of the native
        /// address, so two separate wrappers of the same address compare equal.
        /// </summary>
        public static bool operator==(global::FREngine.ICheckmarkTrainingData obj1, global::FREngine.ICheckmarkTrainingData obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            else
            {
                return obj1.__Instance == obj2.__Instance;
            }
        }
        
        public static bool operator!=(global::FREngine.ICheckmarkTrainingData obj1, global::FREngine.ICheckmarkTrainingData obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Null and objects of other types give false; wrappers defer to ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            global::FREngine.ICheckmarkTrainingData obj_ = obj as global::FREngine.ICheckmarkTrainingData;
            if (ReferenceEquals(obj_, null))
            {
                return false;
            }
            return obj_ == this;
        }
        
        /// <summary>
        /// Hashes the native address, so wrappers that compare equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
