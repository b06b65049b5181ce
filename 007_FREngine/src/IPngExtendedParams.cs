/*
 * Wraps a native options object for PNG export in a managed class whose abstract members
 * (application, transparent colour, copy, file and memory save/load) are implemented by derived
 * types. A wrapper either adopts an existing native address, recording that object's virtual-table
 * pointer and leaving it unchanged, or allocates its own 8-byte instance. An allocated instance
 * goes through SetupVTables, which points it at a shared managed table. That table's first seven
 * slots are copied from the native table and its last eight call static hook delegates. Allocated
 * instances are registered in NativeToManagedMap by address, and equality and hashing follow that
 * address, so two wrappers of one native object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public unsafe abstract partial class IPngExtendedParams : IDisposable
    {
        /// <summary>
        /// Keyed by native instance address, so a native pointer can be mapped back to its managed
        /// wrapper; only the two allocating constructors add entries, and assigning through the
        /// indexer replaces any earlier wrapper stored under the same address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IPngExtendedParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IPngExtendedParams>();

        /// <summary>
        /// Mirrors the native layout as a single pointer at offset 0 holding the virtual-table
        /// address, which SetupVTables reads and replaces; sizeof(__Internal) supplies the 8 bytes
        /// the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports bind exported FREngine entry points with the Cdecl convention and take
            /// the instance address as their first argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPngExtendedParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPngExtendedParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Hands the native address, as a raw pointer, to IPngExtendedParamsInternal together with
        /// skipVTables.
        /// </summary>
        internal static IPngExtendedParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IPngExtendedParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static IPngExtendedParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPngExtendedParamsInternal(native, skipVTables);
        }

        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Set to true only by the constructors that allocate with AllocHGlobal; the constructor
        /// that adopts an existing pointer leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// A null pointer leaves __Instance as IntPtr.Zero and records nothing. Otherwise the
        /// object's current table pointer is stored in __OriginalVTables, and because SetupVTables
        /// returns as soon as that field is set, an adopted object keeps its native table.
        /// </summary>
        private protected IPngExtendedParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates and registers an owned instance before installing tables. The flag passed to
        /// SetupVTables is true only when the runtime type's full name is exactly
        /// FREngine.IPngExtendedParams, and then only the original table pointer is recorded.
        /// </summary>
        private protected IPngExtendedParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPngExtendedParams");
        }

        /// <summary>
        /// Allocates and registers exactly like the parameterless constructor, and throws
        /// ArgumentNullException for a null source before any table is set up.
        /// </summary>
        private protected IPngExtendedParams(global::FREngine.IPngExtendedParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPngExtendedParams.__Internal*) __Instance) = *((IPngExtendedParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPngExtendedParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Each read calls the abstract GetApplication, so the result is whatever the derived class
        /// returns; nothing is cached here.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract int GetTransparentColor();

        public abstract void PutTransparentColor(int Value);

        /// <summary>
        /// Reads and writes go straight to GetTransparentColor and PutTransparentColor on every
        /// access.
        /// </summary>
        public int TransparentColor
        {
            get
            {
                return GetTransparentColor();
            }

            set
            {
                PutTransparentColor(value);
            }
        }

        public abstract void CopyFrom(global::FREngine.PngExtendedParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract global::FREngine.IHandle SaveToMemory();

        /// <summary>
        /// The memory location arrives as a 64-bit integer rather than as a pointer type.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Each hook has the native slot's shape: the instance address first, then the arguments or
        /// a pointer that receives the result, and an int status handed back to the native caller;
        /// every hook here returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetTransparentColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutTransparentColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Keeping the delegates in static fields keeps them reachable, which the function pointers
        /// obtained from GetFunctionPointerForDelegate need in order to stay callable from native
        /// code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetTransparentColorDelegateInstance;

        private static Delegates.Func_int_IntPtr_int _PutTransparentColorDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// A single table shared by every instance of the class, built from whichever instance
        /// first gets past the early returns in SetupVTables.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the eight hooks, in the same order as the hook slots of the
        /// managed table.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs its work at most once per wrapper, because a recorded __OriginalVTables ends it at
        /// once. It first saves the current table pointer, then builds the static thunks and table
        /// if needed, and finally writes the shared table's address into the instance's first 8
        /// bytes.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            // With destructorOnly the instance keeps its original table and no hooks are created.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunks are built lazily, on the first call that reaches this point, and are
            // reused by every later instance.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTransparentColorDelegateInstance += _GetTransparentColorDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTransparentColorDelegateInstance).ToPointer();
                _PutTransparentColorDelegateInstance += _PutTransparentColorDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutTransparentColorDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The 120 bytes hold 15 eight-byte slots. Offsets 0 to 48 (slots 0–6) are copied
                // from the table the instance currently points to, and offsets 56 to 112 take
                // _Thunks[0] to _Thunks[7]. Thunk k lands at 56 + 8k, so _Thunks[7] sits at 112,
                // the last slot.
                var vfptr0 = Marshal.AllocHGlobal(120);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
                *(void**) (vfptr0 + 96) = _Thunks[5];
                *(void**) (vfptr0 + 104) = _Thunks[6];
                *(void**) (vfptr0 + 112) = _Thunks[7];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses. Two nulls give true and exactly one null gives false;
        /// otherwise distinct wrappers holding the same address are equal.
        /// </summary>
        public static bool operator==(IPngExtendedParams obj1, IPngExtendedParams obj2)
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

        public static bool operator!=(IPngExtendedParams obj1, IPngExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of other types give false; otherwise the result is the address
        /// comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            global::FREngine.IPngExtendedParams instance = obj as global::FREngine.IPngExtendedParams;
            return !ReferenceEquals(instance, null) && instance == this;
        }

        /// <summary>
        /// Hashes the native address, the same value Equals compares, so equal wrappers produce
        /// equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
