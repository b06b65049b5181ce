/*
 * Lets managed code serve as a native disconnect callback. A subclass implements OnDisconnect, and
 * an owning instance gets an 8-byte native object whose vtable is replaced by a shared four-slot
 * managed table. Native calls through slot 3 reach _OnDisconnectDelegateHook, which finds the
 * wrapper in NativeToManagedMap by its pointer, calls OnDisconnect and writes the answer back
 * through Result. The first three slots hold QueryInterface, AddRef and Release hooks in the
 * standard IUnknown order. Wrappers adopted from an existing pointer keep their native vtable and
 * are not entered in the map.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Microsoft.Win32.SafeHandles;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

namespace FREngine
{
    public abstract unsafe partial class ILicensingConnectionRecoveryCallback : IDisposable
    {
        /// <summary>
        /// Called only from _OnDisconnectDelegateHook, which hands the return value back to the
        /// native caller through Result.
        /// </summary>
        public abstract bool OnDisconnect();

        /// <summary>
        /// Maps each owned native block to its wrapper so the static hooks can reach the instance.
        /// The concurrent dictionary allows lookups from native calls while other threads construct
        /// wrappers.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ILicensingConnectionRecoveryCallback> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ILicensingConnectionRecoveryCallback>();

        /// <summary>
        /// Address of the native object. It is what ==, Equals and GetHashCode compare.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        internal static ILicensingConnectionRecoveryCallback __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ILicensingConnectionRecoveryCallbackInternal((void*) native, skipVTables);
        }
        
        internal static ILicensingConnectionRecoveryCallback __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ILicensingConnectionRecoveryCallbackInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Holds the vtable pointer found on the object before any swap. A non-null value also
        /// makes SetupVTables return without doing anything.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only for wrappers that allocated their own native block in the protected or copy
        /// constructor.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Adopting path: no allocation and no map entry. A non-null pointer has its native vtable
        /// recorded, so it is never replaced.
        /// </summary>
        private protected ILicensingConnectionRecoveryCallback(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }
        
        /// <summary>
        /// Protected, so application subclasses can create callbacks. It allocates and registers an
        /// 8-byte object and installs the managed vtable, so a native call to slot 3 reaches the
        /// subclass override.
        /// </summary>
        protected ILicensingConnectionRecoveryCallback() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ILicensingConnectionRecoveryCallback");
        }
        
        private protected ILicensingConnectionRecoveryCallback(FREngine.ILicensingConnectionRecoveryCallback _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ILicensingConnectionRecoveryCallback.__Internal*) __Instance) = *((ILicensingConnectionRecoveryCallback.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ILicensingConnectionRecoveryCallback");
        }
        
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Static so the delegate, and the function pointer taken from it, stay valid for as long
        /// as native code may call slot 3.
        /// </summary>
        static Delegates.Func_int_IntPtr_boolPtr _OnDisconnectDelegateInstance;
        /// <summary>
        /// Throws when the pointer was never registered, for example on a wrapper built from an
        /// existing native pointer. For owning instances SetupVTables returns at once, because
        /// their constructor already set __OriginalVTables. On success it returns 0 after storing
        /// the override's answer in Result.
        /// </summary>
        static int _OnDisconnectDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (ILicensingConnectionRecoveryCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            Result = __target.OnDisconnect();
            return 0;
        }

        /// <summary>
        /// A table shared by all owning callbacks, plus the thunk pointers that fill it. Both are
        /// built once.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            
            if (destructorOnly)
            {
                return;
            }
            
            lock (__VTablesLock)
            {
            // Thunk indexes differ from slot positions: _Thunks[0] is OnDisconnect but goes in
            // slot 3, after the three IUnknown entries.
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _OnDisconnectDelegateInstance += _OnDisconnectDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnDisconnectDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Four 8-byte slots, all managed: offsets 0, 8 and 16 hold QueryInterface, AddRef
                // and Release, and offset 24 holds OnDisconnect. Nothing is copied from the native
                // table.
                IntPtr vfptr0 = Marshal.AllocHGlobal(8 * 4);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = (void*) _Thunks[1];
                *(void**)(vfptr0 + 8) = (void*) _Thunks[2];
                *(void**)(vfptr0 + 16) = (void*) _Thunks[3];
                *(void**)(vfptr0 + 24) = (void*) _Thunks[0];
            }
            
            *(void**) ((IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// One 8-byte vtable pointer at offset 0, which matches the 4 * 2 bytes the owning
        /// constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILicensingConnectionRecoveryCallback@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILicensingConnectionRecoveryCallback@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Always reports a count of 1 and changes nothing, so native reference counting does not
        /// govern the wrapper's lifetime. Release below behaves the same way.
        /// </summary>
        static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
        static uint _AddRefDelegateHook(System.IntPtr __instance)
        {
            return 1;
        }
        
        static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
        static uint _ReleaseDelegateHook(System.IntPtr __instance)
        {
            return 1;
        }

        static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;
        static int _QueryInterfaceDelegateHook(System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, System.IntPtr obj)
        {
            return 0;
        }

        /// <summary>
        /// Compares native pointers: two nulls are equal, a single null is unequal, and two
        /// wrappers around the same object are equal.
        /// </summary>
        public static bool operator==(ILicensingConnectionRecoveryCallback obj1, ILicensingConnectionRecoveryCallback obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(ILicensingConnectionRecoveryCallback obj1, ILicensingConnectionRecoveryCallback obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects of another type give false through the as cast. Otherwise operator== compares
        /// the pointers.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as ILicensingConnectionRecoveryCallback;
            return result != null && result == this;
        }

        /// <summary>
        /// Uses the pointer's hash, which keeps it consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
