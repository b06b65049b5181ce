/*
 * Wraps a native training data set behind an abstract managed class that exposes its categories
 * and saves or loads the set through a file path. Construction takes one of two routes. The
 * wrapper either adopts an existing native pointer and records its vtable pointer, or allocates an
 * 8-byte block, registers it in NativeToManagedMap and calls SetupVTables. That method builds one
 * shared ten-slot table per class, with seven slots copied from the instance's table and three
 * aimed at managed stubs, and installs it in the instance. Equality and hashing use the native
 * address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Class ITrainingData</summary>
    public unsafe abstract partial class ITrainingData : IDisposable
    {
        /// <summary>
        /// Native layout is a single vtable pointer at offset 0. Its 8-byte size is what the owning
        /// constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingData@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingData@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The wrapped native address, which serves as the map key and is the only thing equality
        /// and hashing look at.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static and keyed by native address. Entries come only from the allocating constructors,
        /// and the indexer assignment makes a repeated address map to the latest wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainingData> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainingData>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A null pointer returns immediately and leaves __Instance zero. Otherwise the pointer is
        /// kept and the vtable pointer stored in its first 8 bytes is saved.
        /// </summary>
        private protected ITrainingData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *((IntPtr*) __Instance + 0) };
        }


        /// <summary>
        /// Allocates the __Internal size with AllocHGlobal, marks the block as owned, registers it,
        /// and patches its vtable unless the runtime type is exactly FREngine.ITrainingData.
        /// </summary>
        private protected ITrainingData()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainingData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITrainingData");
        }

        /// <summary>
        /// Follows the same allocation and registration. A null source throws
        /// ArgumentNullException, and its block is copied into the new one.
        /// </summary>
        private protected ITrainingData(ITrainingData _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainingData.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITrainingData.__Internal*) __Instance) = *((ITrainingData.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITrainingData");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Supplied by subclasses. Paths reach them unchanged, with no validation at this level.
        /// </summary>
        public abstract ICategories GetCategories();
        public abstract void SaveToFile(string Path);
        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Hands the pointer to ITrainingDataInternal as void*, forwarding skipVTables without
        /// allocating here.
        /// </summary>
        internal static ITrainingData __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITrainingDataInternal(native.ToPointer(), skipVTables);
        }

        internal static ITrainingData __CreateInstance(ITrainingData.__Internal native, bool skipVTables = false)
        {
            return new ITrainingDataInternal(native, skipVTables);
        }

        /// <summary>
        /// Read-only, and calls GetCategories on every access instead of keeping the result.
        /// </summary>
        public ICategories Categories
        {
            get
            {
                return GetCategories();
            }
        }

        #region VTable hooking

        /// <summary>
        /// The static delegate fields keep the stubs alive, since the native table holds only raw
        /// function pointers obtained from them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetCategoriesDelegateInstance;
        private static int _GetCategoriesDelegateHook(IntPtr __instance, IntPtr Result)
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

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance because of the __OriginalVTables check. The first full
        /// run builds the static thunks and table, and every instance patched afterwards has that
        /// same table written over its vtable pointer.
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
                // Creation order fixes the slots: categories at 7, save at 8 and load at 9.
                _Thunks = new void*[3];
                _GetCategoriesDelegateInstance += _GetCategoriesDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetCategoriesDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 80 bytes is ten slots of 8 bytes. Slots 0 to 6 are copied from the current
                // instance's table and slots 7 to 9 receive the thunks.
                var native = Marshal.AllocHGlobal(80);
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
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise wrappers are equal exactly when
        /// they hold the same native address.
        /// </summary>
        public static bool operator==(ITrainingData obj1, ITrainingData obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITrainingData obj1, ITrainingData obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not an ITrainingData. Otherwise it
        /// defers to the operator's address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null) {
                return false;
            }
            var other = obj as ITrainingData;
            return other != null && other == this;
        }

        /// <summary>
        /// Uses the native address so the hash agrees with the equality operators.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
