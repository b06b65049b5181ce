/*
 * Lets a managed class act as a native write stream: a subclass implements Write, and the engine
 * calls it through a four-slot table of delegate thunks installed in a small native block.
 * Constructing a subclass allocates the block, registers the wrapper in NativeToManagedMap under
 * its address and installs the shared table. Each Write call from the engine arrives with the
 * block address, which is used to find the wrapper and forward the bytes. Dispose removes the
 * registration and frees the block when this wrapper owns it, and equality goes by native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Not partial, unlike the other wrappers, so its Dispose(bool) lives in this class.
    /// </summary>
    public unsafe abstract class IWriteStream : IDisposable
    {
        /// <summary>
        /// The single 8-byte field holds the vtable pointer, which sets the allocation size used by
        /// the constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWriteStream@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWriteStream@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Every hook resolves its managed target through this map, so an address must be
        /// registered here before the engine can call through it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IWriteStream> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IWriteStream>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing pointer with no ownership and no map entry; a null pointer leaves
        /// __Instance at IntPtr.Zero.
        /// </summary>
        private protected IWriteStream(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        /// <summary>
        /// Registration precedes SetupVTables so the wrapper is findable once the thunk table is in
        /// place.
        /// </summary>
        protected IWriteStream()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IWriteStream.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IWriteStream");
        }

        /// <summary>
        /// Allocates and registers a new block like the default constructor; a null _0 throws
        /// ArgumentNullException.
        /// </summary>
        private protected IWriteStream(global::FREngine.IWriteStream _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IWriteStream.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IWriteStream.__Internal*) __Instance) = *((IWriteStream.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IWriteStream");
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing pointer in the concrete IWriteStreamInternal type without taking
        /// ownership.
        /// </summary>
        internal static global::FREngine.IWriteStream __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IWriteStreamInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IWriteStream __CreateInstance(global::FREngine.IWriteStream.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IWriteStreamInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// A second call returns immediately because __Instance is already zero. Removing the map
        /// entry first makes a later Write callback on that address throw instead of reaching this
        /// object. TryRemove simply returns false for adopted pointers that were never registered.
        /// </summary>
        public virtual void Dispose(bool disposing)
        {
            if (__Instance == global::System.IntPtr.Zero)
                return;
            global::FREngine.IWriteStream __dummy;
            global::FREngine.IWriteStream.NativeToManagedMap.TryRemove(__Instance, out __dummy);
            // Only memory this wrapper allocated is freed; an adopted native object is left alone.
            if (__ownsNativeInstance)
                Marshal.FreeHGlobal(__Instance);
            // After this line the disposed wrapper compares equal to any other disposed or
            // null-pointer wrapper, since == compares addresses.
            __Instance = global::System.IntPtr.Zero;
        }

        public abstract void Write(byte[] Data);

        /// <summary>
        /// Kept in a static field so the function pointer given to the native table keeps a live
        /// delegate behind it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bytes _WriteDelegateInstance;

        /// <summary>
        /// Handles the Write slot. It throws if no wrapper is registered under __instance,
        /// otherwise hands the SafeArray bytes to Write and returns 0.
        /// </summary>
        private static int _WriteDelegateHook(global::System.IntPtr __instance, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SafeArray)] byte[] Data)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __dispatch = (global::FREngine.IWriteStream)global::FREngine.IWriteStream.NativeToManagedMap[__instance];
            // For a registered wrapper this is a no-op, because construction already set
            // __OriginalVTables.
            if (__dispatch.__ownsNativeInstance)
                __dispatch.SetupVTables();
            __dispatch.Write(Data);
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per wrapper, guarded by __OriginalVTables. It installs the shared
        /// table unless destructorOnly is set.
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
                // Creates the thunks in the same order as the table slots, so thunk i goes into
                // slot i.
                _Thunks = new void*[4];
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
                _WriteDelegateInstance += _WriteDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_WriteDelegateInstance).ToPointer();
                    }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // Allocates four 8-byte slots, 32 bytes: QueryInterface, AddRef, Release, then
                // Write at slot 3.
                var vfptr0 = Marshal.AllocHGlobal(4 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**)vfptr0)[0] = _Thunks[0];
                ((void**)vfptr0)[1] = _Thunks[1];
                ((void**)vfptr0)[2] = _Thunks[2];
                ((void**)vfptr0)[3] = _Thunks[3];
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
        /// Two nulls are equal and one null is not; otherwise the native addresses decide.
        /// </summary>
        public static bool operator==(IWriteStream obj1, IWriteStream obj2)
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

        public static bool operator!=(IWriteStream obj1, IWriteStream obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects that are not write streams.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var instance = obj as global::FREngine.IWriteStream;
            return instance != null && instance == this;
        }

        /// <summary>
        /// Hashes the native address, in step with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
