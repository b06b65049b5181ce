/*
 * Lets a managed class act as a native read stream: a subclass implements Read and Close, and the
 * engine reaches them through a native block whose first word points at a table of delegate
 * thunks. Constructing a subclass allocates that block, registers the wrapper in
 * NativeToManagedMap under the block's address, and installs the table. When the engine calls a
 * slot, the thunk receives the block address, looks up the wrapper in the map and forwards to the
 * abstract method. Wrappers over existing native pointers skip both the map and the table, and
 * equality goes by native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IReadStream : IDisposable
    {
        /// <summary>
        /// One 8-byte field at offset 0 for the vtable pointer, so each allocated block is exactly
        /// one pointer wide.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IReadStream@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IReadStream@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Offset from __Instance to the vtable pointer; it is 0 unless a subclass sets it.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the lookup key used by every hook: the address the engine passes back as
        /// __instance must be the block a constructor registered here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IReadStream> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IReadStream>();
        /// <summary>
        /// Once this is non-null, SetupVTables does nothing further for this wrapper.
        /// </summary>
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without ownership or a map entry, so engine calls on
        /// that address cannot reach this wrapper through the hooks below.
        /// </summary>
        private protected IReadStream(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((IntPtr) native + 0 + __PointerAdjustment) };
        }

        /// <summary>
        /// This constructor is protected so user subclasses can be created. Registration comes
        /// before SetupVTables so the block is findable as soon as its table is installed.
        /// </summary>
        protected IReadStream()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IReadStream.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IReadStream");
        }

        /// <summary>
        /// Allocates and registers a new block like the default constructor; a null _0 throws
        /// ArgumentNullException.
        /// </summary>
        private protected IReadStream(global::FREngine.IReadStream _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IReadStream.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IReadStream.__Internal*) __Instance) = *((IReadStream.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IReadStream");
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing pointer in the concrete IReadStreamInternal type without taking
        /// ownership.
        /// </summary>
        internal static global::FREngine.IReadStream __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IReadStreamInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IReadStream __CreateInstance(global::FREngine.IReadStream.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IReadStreamInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Implementations return a byte count and hand the buffer back through Data; Count is
        /// passed through unchanged from the native caller.
        /// </summary>
        public abstract int Read(out byte[] Data, int Count);

        /// <summary>
        /// Kept in a static field so the delegate behind the exported function pointer stays alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bytesPtr_int_intPtr _ReadDelegateInstance;

        /// <summary>
        /// Handles the Read slot. It throws when the address was never registered. Otherwise it
        /// calls Read, stores the returned count in *BytesRead, and passes Data back as a SafeArray
        /// through the ref parameter. It returns 0, the COM success code, whatever the count is.
        /// </summary>
        private static int _ReadDelegateHook(global::System.IntPtr __instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray)] ref byte[] Data, int Count, int* BytesRead)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __dispatch = (global::FREngine.IReadStream)global::FREngine.IReadStream.NativeToManagedMap[__instance];
            // For a registered wrapper this call returns at once, because its constructor already
            // ran SetupVTables and set __OriginalVTables.
            if (__dispatch.__ownsNativeInstance)
                __dispatch.SetupVTables();
            *BytesRead = __dispatch.Read(out Data, Count);
            return 0;
        }

        public abstract void Close();

        private static Delegates.Func_int_IntPtr _CloseDelegateInstance;

        /// <summary>
        /// Handles the Close slot with the same lookup as the Read hook, then returns 0 after Close
        /// completes.
        /// </summary>
        private static int _CloseDelegateHook(global::System.IntPtr __instance)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __dispatch = (global::FREngine.IReadStream)global::FREngine.IReadStream.NativeToManagedMap[__instance];
            if (__dispatch.__ownsNativeInstance)
                __dispatch.SetupVTables();
            __dispatch.Close();
            return 0;
        }

        /// <summary>
        /// Built once and shared by every stream instance; the thunk array and the table must both
        /// exist before any block points at the table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the original table, then, unless destructorOnly is set, writes the shared
        /// managed table's address into the instance.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance.ToPointer() + 0 + __PointerAdjustment) };
            
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Creates the thunks in the order Close, QueryInterface, AddRef, Release, Read,
                // which differs from the table order below.
                _Thunks = new void*[5];
                _CloseDelegateInstance += _CloseDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
                _ReadDelegateInstance += _ReadDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ReadDelegateInstance).ToPointer();
                    }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // Allocates five 8-byte slots, 40 bytes in all. The table follows IUnknown order:
                // QueryInterface at slot 0, AddRef at 1 and Release at 2, then Read at slot 3 and
                // Close at slot 4. Thunk 0, Close, therefore lands in slot 4.
                var vfptr0 = Marshal.AllocHGlobal(5 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**)vfptr0)[0] = _Thunks[1];
                ((void**)vfptr0)[1] = _Thunks[2];
                ((void**)vfptr0)[2] = _Thunks[3];
                ((void**)vfptr0)[3] = _Thunks[4];
                ((void**)vfptr0)[4] = _Thunks[0];
            }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
            }
        }

        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;

        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;

        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }

        /// <summary>
        /// Null handling is the same as for IHandle. Otherwise two streams are equal exactly when
        /// they wrap the same native address.
        /// </summary>
        public static bool operator==(IReadStream obj1, IReadStream obj2)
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

        public static bool operator!=(IReadStream obj1, IReadStream obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for non-stream objects.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var instance = obj as global::FREngine.IReadStream;
            return instance != null && instance == this;
        }

        /// <summary>
        /// Matches == by hashing the native address.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
