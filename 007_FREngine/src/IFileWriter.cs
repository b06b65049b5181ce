/*
 * Lets a managed subclass stand in for a native writer object. The parameterless constructor
 * allocates an 8-byte native block, registers it in a static map keyed by its address, and points
 * its first word at a shared six-slot function table. Native callers invoke slots of that table,
 * which land in static hooks that look the address up in the map and forward to the subclass's
 * Open, Write or Close. The delegates behind the table are built once and kept in static fields,
 * and every owned instance shares the one table. Equality and hashing follow the native address,
 * not the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;
namespace FREngine
{
    public abstract unsafe partial class IFileWriter : global::System.IDisposable
    {
        /// <summary>
        /// True when this object allocated its native block itself; the hooks use it to decide
        /// whether to re-run table setup.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Holds the table pointer the native object had before any replacement; once non-null it
        /// also marks setup as done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Native layout of the object: one 8-byte table pointer at offset 0 and nothing else.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFileWriter@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFileWriter@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Address of the native block; it is the key in NativeToManagedMap and the basis of
        /// equality and hashing.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        public abstract void Write(byte[] Data);

        public abstract void Open(string FileName, ref int BufferSize);

        public abstract void Close();

        /// <summary>
        /// Both factories wrap an existing native object in the internal concrete subclass without
        /// allocating, and pass skipVTables through unchanged.
        /// </summary>
        internal static IFileWriter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFileWriterInternal(native.ToPointer(), skipVTables);
        }

        internal static IFileWriter __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IFileWriterInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native object without taking ownership. A null pointer leaves
        /// __Instance as zero. Otherwise the object's current first word is saved, which makes
        /// later SetupVTables calls return at once, so its native table is never replaced.
        /// </summary>
        private protected unsafe IFileWriter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) ((System.IntPtr*) __Instance)[0] };
        }

        protected unsafe IFileWriter()
        {
            // The block is sized to __Internal, so it holds just the single table pointer that
            // SetupVTables fills in.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            // Registered before the table is installed so that any hook called through it can
            // already find this object by address.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly the base name. In
            // that case SetupVTables records the old pointer and stops without installing the
            // managed table.
            SetupVTables(GetType().FullName == "FREngine.IFileWriter");
        }

        /// <summary>
        /// Builds its own native block and table the same way as the parameterless constructor; _0
        /// must be non-null or ArgumentNullException is thrown.
        /// </summary>
        private protected unsafe IFileWriter(IFileWriter _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFileWriter.__Internal*) __Instance) = *((IFileWriter.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFileWriter");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Two wrappers are equal when they hold the same native address. Two nulls are equal, and
        /// a null is never equal to a non-null.
        /// </summary>
        public static bool operator ==(IFileWriter obj1, IFileWriter obj2)
        {
            if (ReferenceEquals(obj1, null))
            {
                if (ReferenceEquals(obj2, null))
                    return true;
            }
            else if (!ReferenceEquals(obj2, null))
                return obj1.__Instance == obj2.__Instance;
            return false;
        }

        public static bool operator !=(IFileWriter obj1, IFileWriter obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Defers to ==, so null and objects that are not IFileWriter are never equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var objAsIFileWriter = obj as IFileWriter;

            return !ReferenceEquals(objAsIFileWriter, null) && objAsIFileWriter == this;
        }

        /// <summary>
        /// Hashes the native address so it agrees with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Shared across all instances and threads. The static hooks receive only a native address
        /// and resolve it here, so an address missing from the map makes them throw.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IFileWriter>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IFileWriter>();

        /// <summary>
        /// Static delegate fields keep each hook delegate reachable, so the garbage collector
        /// cannot reclaim it while native code holds its function pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bytes _WriteDelegateInstance;

        /// <summary>
        /// Resolves the native address to its managed object, re-runs table setup for owned
        /// instances, then forwards the array to the override. It returns 0 whenever Write returns
        /// normally.
        /// </summary>
        private static int _WriteDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.SafeArray)] byte[] Data)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IFileWriter) NativeToManagedMap[__instance];
            // SetupVTables returns at once once the original pointer is saved, so only a
            // first-ever call through this path can change anything.
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.Write(Data);
            var __ret = 0;
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtr_intPtr _OpenDelegateInstance;

        /// <summary>
        /// Same pattern as the Write hook: it resolves the address, re-checks the table, forwards
        /// to Open and returns 0.
        /// </summary>
        private static int _OpenDelegateHook(global::System.IntPtr __instance, string FileName, int* BufferSize)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IFileWriter) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.Open(FileName, ref *BufferSize);
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CloseDelegateInstance;

        /// <summary>
        /// A single table shared by every owned instance, allocated on first setup and reused
        /// afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the six hooks, stored in fill order; the table layout below
        /// reorders them.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;

        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;

        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        /// <summary>
        /// Follows the same pattern as the Write hook: it resolves the address, re-checks the
        /// table, forwards to Close and returns 0.
        /// </summary>
        private static int _CloseDelegateHook(global::System.IntPtr __instance)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IFileWriter) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.Close();
            var __ret = 0;
            return __ret;
        }

        /// <summary>
        /// Order matters here. The original pointer is saved first, then the thunks are built and
        /// the shared table is filled, and only then is the object's first word pointed at that
        /// table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return;

            __OriginalVTables = new void*[] { (void*) ((System.IntPtr*) __Instance)[0] };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks is null)
            {
                _Thunks = new void*[6];
                _OpenDelegateInstance += _OpenDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OpenDelegateInstance).ToPointer();
                _CloseDelegateInstance += _CloseDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
                _WriteDelegateInstance += _WriteDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_WriteDelegateInstance).ToPointer();
            }

            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];

                // Six 8-byte slots, one per thunk; the 8-byte stride assumes 64-bit pointers. The
                // slots run QueryInterface, AddRef, Release, then Open, Write, Close. So offset 32
                // (slot 4) holds the Write hook, which is _Thunks[5].
                var native = Marshal.AllocHGlobal(6 * 8);
                __ManagedVTables[0] = native.ToPointer();
                *(void**) (native + (0 * 8)) = _Thunks[2];
                *(void**) (native + (1 * 8)) = _Thunks[3];
                *(void**) (native + (2 * 8)) = _Thunks[4];
                *(void**) (native + (3 * 8)) = _Thunks[0];
                *(void**) (native + (4 * 8)) = _Thunks[5];
                *(void**) (native + (5 * 8)) = _Thunks[1];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Returns a fixed count of 1 and touches no state, so these calls do not govern the
        /// object's lifetime.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            var __ret = 1u;
            return __ret;
        }

        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            var __ret = 1u;
            return __ret;
        }

        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            int __ret = 0;
            return __ret;
        }
    }
}
