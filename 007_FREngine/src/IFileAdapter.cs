/*
 * Lets managed code describe an input file to the native engine: a subclass supplies the file
 * name, the password and the collection of pages to process. Constructing a subclass allocates an
 * 8-byte block holding only a table pointer, registers it in NativeToManagedMap and points it at a
 * shared six-slot table, with the three IUnknown entries first and the three callbacks after. A
 * native call through a slot lands in a static hook that finds the managed object by the block's
 * address, calls the override and writes its value through the out parameter. __CreateInstance
 * instead wraps an existing native object and leaves its table alone.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IFileAdapter : global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFileAdapter@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFileAdapter@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Offset of the table pointer inside the native block; nothing in this class assigns it,
        /// so it stays 0, matching vfptr_IUnknown at offset 0.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Table pointer recorded at wrapping or at first setup; once it is non-null, SetupVTables
        /// does nothing.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Lets the static hooks, which receive only a block address, reach the managed override;
        /// only the two allocating constructors add entries, and the concurrent dictionary needs no
        /// extra locking across threads.
        /// </summary>
        internal readonly static ConcurrentDictionary<IntPtr, global::FREngine.IFileAdapter> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::FREngine.IFileAdapter>();

        /// <summary>
        /// Set only by the allocating constructors, marking a block this wrapper allocated itself.
        /// </summary>
        private protected bool __ownsNativeInstance;

        public abstract string GetFileName();

        public abstract string GetPassword();

        public abstract global::FREngine.IIntsCollection GetPagesToProcess();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native pointer in the concrete IFileAdapterInternal, since the
        /// abstract class cannot be created directly.
        /// </summary>
        internal static new global::FREngine.IFileAdapter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IFileAdapterInternal((global::FREngine.IFileAdapter.__Internal*) native, skipVTables);
        }

        internal static global::FREngine.IFileAdapter __CreateInstance(global::FREngine.IFileAdapter.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IFileAdapterInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping path: the address is not added to NativeToManagedMap, and recording the current
        /// table here makes SetupVTables return at once, so the object's own table stays in place.
        /// </summary>
        private protected IFileAdapter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };
        }

        /// <summary>
        /// Subclass path: the block is sizeof(__Internal), 8 bytes, because it holds only the table
        /// pointer, and it is registered before SetupVTables so the hooks can resolve the address
        /// as soon as the table is live.
        /// </summary>
        protected IFileAdapter()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFileAdapter.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() names a subclass, the argument is false, and the
            // full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IFileAdapter");
        }

        /// <summary>
        /// _0 is checked before the block is allocated and registered, so a null argument throws
        /// with nothing allocated or mapped.
        /// </summary>
        private protected IFileAdapter(global::FREngine.IFileAdapter _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFileAdapter.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFileAdapter.__Internal*) __Instance) = *((IFileAdapter.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFileAdapter");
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
        /// Static delegate fields keep each hook reachable while its function pointer sits in the
        /// native table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetFileNameDelegateInstance;

        /// <summary>
        /// Native code passes the block address and a string slot; an unregistered address throws
        /// instead of returning an error code, and every completed call reports 0.
        /// </summary>
        private static int _GetFileNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___fileAdapter = (global::FREngine.IFileAdapter) NativeToManagedMap[__instance];
            // For owned blocks this re-runs SetupVTables, which returns at once because
            // construction already recorded __OriginalVTables.
            if (___fileAdapter.__ownsNativeInstance)
                ___fileAdapter.SetupVTables();
            Result = ___fileAdapter.GetFileName();
            return 0;
        }


        private static Delegates.Func_int_IntPtr_charPtrPtr _GetPasswordDelegateInstance;

        /// <summary>
        /// Uses the same lookup and status as the file-name hook; the override's password is
        /// written through Result.
        /// </summary>
        private static int _GetPasswordDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___fileAdapter = (global::FREngine.IFileAdapter) NativeToManagedMap[__instance];
            if (___fileAdapter.__ownsNativeInstance)
                ___fileAdapter.SetupVTables();
            Result = ___fileAdapter.GetPassword();
            return 0;
        }


        private static Delegates.Func_int_IntPtr_IntPtr _GetPagesToProcessDelegateInstance;

        /// <summary>
        /// PageIndices is the address of a pointer slot: the hook reads it, maps any existing
        /// native collection to a wrapper through IEnumerable.NativeToManagedMap or
        /// IIntsCollection.__CreateInstance, and finally writes the native address of the
        /// collection the override returns, or zero for null.
        /// </summary>
        private static int _GetPagesToProcessDelegateHook(global::System.IntPtr __instance, global::System.IntPtr PageIndices)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___fileAdapter = (global::FREngine.IFileAdapter) NativeToManagedMap[__instance];
            if (___fileAdapter.__ownsNativeInstance)
                ___fileAdapter.SetupVTables();
            var __ptrPageIndices = PageIndices == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) PageIndices;
            global::FREngine.IIntsCollection __result0;
            if (__ptrPageIndices == IntPtr.Zero) __result0 = null;
            else if (global::FREngine.IEnumerable.NativeToManagedMap.ContainsKey(__ptrPageIndices))
                __result0 = (global::FREngine.IIntsCollection) (object) global::FREngine.IEnumerable.NativeToManagedMap[__ptrPageIndices];
            else __result0 = global::FREngine.IIntsCollection.__CreateInstance(__ptrPageIndices);
            __result0 = ___fileAdapter.GetPagesToProcess();
            *(IntPtr*) PageIndices = __result0 is null ? global::System.IntPtr.Zero : __result0.__Instance;
            return 0;
        }


        /// <summary>
        /// Installs the managed table on this object once; the thunk array and the table itself are
        /// built only on the first call made for any instance.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            if (_Thunks == null)
            {
                // Thunks 0 to 2 are GetFileName, GetPassword and GetPagesToProcess, and thunks 3
                // to 5 are QueryInterface, AddRef and Release; the table below reorders them.
                _Thunks = new void*[6];

                _GetFileNameDelegateInstance += _GetFileNameDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetFileNameDelegateInstance).ToPointer();

                _GetPasswordDelegateInstance += _GetPasswordDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetPasswordDelegateInstance).ToPointer();

                _GetPagesToProcessDelegateInstance += _GetPagesToProcessDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetPagesToProcessDelegateInstance).ToPointer();

                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();

                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();

                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();

            }

            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                const int NUM_BASE_TYPES = 1;

                __ManagedVTables = new void*[NUM_BASE_TYPES];
                // Six slots of 8 bytes, 48 in all: the IUnknown layout puts QueryInterface, AddRef
                // and Release in slots 0 to 2, so thunk 3 goes to slot 0 and thunk 0, GetFileName,
                // to slot 3.
                var native = Marshal.AllocHGlobal(_Thunks.Length * sizeof(void*));
                __ManagedVTables[0] = native.ToPointer();
                ((void**)native)[0] = _Thunks[3];
                ((void**)native)[1] = _Thunks[4];
                ((void**)native)[2] = _Thunks[5];
                ((void**)native)[3] = _Thunks[0];
                ((void**)native)[4] = _Thunks[1];
                ((void**)native)[5] = _Thunks[2];
            }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;

        /// <summary>
        /// Returns 1 without touching any state, so native AddRef calls do not keep the managed
        /// object alive.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;

        /// <summary>
        /// Likewise returns 1 and frees nothing, so a native Release never ends the block's or the
        /// wrapper's life.
        /// </summary>
        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        /// <summary>
        /// Returns 0 for every interface id and writes the object's own address to obj.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }

        /// <summary>
        /// Null pairs are equal and a single null is unequal; otherwise equality means the same
        /// native address.
        /// </summary>
        public static bool operator==(IFileAdapter obj1, IFileAdapter obj2)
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

        public static bool operator!=(IFileAdapter obj1, IFileAdapter obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Arguments that are not an IFileAdapter become null and give false, while others use
            // the address comparison.
            var ret = obj as global::FREngine.IFileAdapter;
            return !ReferenceEquals(ret, null) && ret == this;
        }

        /// <summary>
        /// Hashes the native address to agree with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
