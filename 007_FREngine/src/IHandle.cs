/*
 * Wraps a native engine handle object in a managed abstract class whose subclasses supply the
 * application, the handle value, detach and close. A wrapper either adopts an existing native
 * pointer, which it neither owns nor registers, or allocates its own 8-byte native block. In the
 * second case it registers itself in NativeToManagedMap under that block's address and points the
 * block at a shared thunk table. SetupVTables builds that table once for all instances: seven
 * entries copied from the block's current table, followed by five delegate thunks. Equality and
 * hashing go by the native address in __Instance, so two wrappers over one pointer compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IHandle : IDisposable
    {
        /// <summary>
        /// Mirrors the native object layout: one 8-byte slot at offset 0 that holds the vtable
        /// pointer. This is why the allocating constructors request exactly sizeof(__Internal)
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds to the native constructors by their exported symbol names in the FREngine
            /// library with the Cdecl convention; each takes the instance address and returns a
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHandle@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHandle@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Byte offset from __Instance to the vtable pointer that SetupVTables reads and
        /// overwrites; it is 0 unless a subclass sets it.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps each allocated native block back to its managed wrapper. Only the allocating
        /// constructors add entries, so adopted pointers never appear here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHandle> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHandle>();
        /// <summary>
        /// Holds the table pointer found in the instance before any managed table is installed.
        /// Once it is non-null, SetupVTables returns at once, so the setup runs at most once per
        /// wrapper.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated __Instance itself, so only then does the wrapper
        /// own that memory.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts a native object held elsewhere: no allocation, no map entry, and
        /// __ownsNativeInstance stays false. A null pointer leaves __Instance at IntPtr.Zero.
        /// Recording the original table here means a later SetupVTables call does nothing for this
        /// wrapper.
        /// </summary>
        private protected IHandle(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((IntPtr) native + 0 + __PointerAdjustment) };
        }

        /// <summary>
        /// Registers the new block before SetupVTables installs the shared table, so any call made
        /// through that table can already find this wrapper by address.
        /// </summary>
        private protected IHandle()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHandle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IHandle");
        }

        /// <summary>
        /// Allocates and registers a fresh block just like the default constructor. Passing a null
        /// _0 throws ArgumentNullException.
        /// </summary>
        private protected IHandle(global::FREngine.IHandle _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHandle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IHandle.__Internal*) __Instance) = *((IHandle.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IHandle");
        }

        /// <summary>
        /// Both overloads wrap an existing pointer or struct in the concrete IHandleInternal type
        /// without taking ownership.
        /// </summary>
        internal static global::FREngine.IHandle __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IHandleInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IHandle __CreateInstance(global::FREngine.IHandle.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IHandleInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::System.IntPtr GetHandle();

        public abstract long GetHandleAsInt64();

        public abstract global::System.IntPtr Detach();

        public abstract void CloseHandle();

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// These properties call their abstract getter on every read and cache nothing.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public global::System.IntPtr Handle
        {
            get
            {
                return GetHandle();
            }
        }

        public long HandleAsInt64
        {
            get
            {
                return GetHandleAsInt64();
            }
        }

        /// <summary>
        /// The static delegate fields keep each hook delegate reachable. Without them, the garbage
        /// collector could collect a delegate whose function pointer the native side still holds.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_voidPtrPtr _GetHandleDelegateInstance;

        private static int _GetHandleDelegateHook(global::System.IntPtr __instance, void** Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_longPtr _GetHandleAsInt64DelegateInstance;

        private static int _GetHandleAsInt64DelegateHook(global::System.IntPtr __instance, long* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_voidPtrPtr _DetachDelegateInstance;

        private static int _DetachDelegateHook(global::System.IntPtr __instance, void** Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CloseHandleDelegateInstance;

        private static int _CloseHandleDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// Shared by every instance: one native table and the five thunk pointers, built by the
        /// first SetupVTables call that is not destructor-only.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the instance's current table first. Unless destructorOnly is set, it then
        /// installs the shared managed table by writing its address at __Instance plus
        /// __PointerAdjustment.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance.ToPointer() + 0 + __PointerAdjustment) };
            
            // With destructorOnly set, the instance keeps its original table and no thunks or
            // managed table are created.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetHandleDelegateInstance += _GetHandleDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetHandleDelegateInstance).ToPointer();
                _GetHandleAsInt64DelegateInstance += _GetHandleAsInt64DelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetHandleAsInt64DelegateInstance).ToPointer();
                _DetachDelegateInstance += _DetachDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_DetachDelegateInstance).ToPointer();
                _CloseHandleDelegateInstance += _CloseHandleDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_CloseHandleDelegateInstance).ToPointer();
                    }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // Allocates twelve 8-byte pointer slots, 96 bytes in all. Nothing here frees it,
                // because every instance keeps pointing at it.
                var vfptr0 = Marshal.AllocHGlobal(12 * 8);
                // Slots 0 to 6 copy the first seven entries of the table this instance currently
                // points at (byte offsets 0 through 48). Slots 7 to 11 hold thunks 0 to 4, so
                // GetApplication sits in slot 7 and CloseHandle in slot 11.
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**)vfptr0)[0] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 0);
                ((void**)vfptr0)[1] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 8);
                ((void**)vfptr0)[2] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 16);
                ((void**)vfptr0)[3] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 24);
                ((void**)vfptr0)[4] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 32);
                ((void**)vfptr0)[5] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 40);
                ((void**)vfptr0)[6] = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 48);
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
               }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise two wrappers match when they hold the
        /// same native address, even if they are distinct managed objects.
        /// </summary>
        public static bool operator==(IHandle obj1, IHandle obj2)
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

        public static bool operator!=(IHandle obj1, IHandle obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for anything that is not an IHandle; otherwise it defers to
        /// ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var instance = obj as global::FREngine.IHandle;
            return instance != null && instance == this;
        }

        /// <summary>
        /// Hashes the native address so the result agrees with ==. If __Instance changes, the hash
        /// changes with it.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
