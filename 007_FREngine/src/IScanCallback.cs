/*
 * Lets a .NET subclass receive scan notifications from native code. Each allocating constructor
 * creates an 8-byte native block, registers it in NativeToManagedMap and points it at a shared
 * six-slot vtable. The first three slots are the COM IUnknown methods, and the last three are the
 * image-scanned, scan-complete and error hooks. When native code calls a hook it passes the
 * block's address; the hook finds the wrapper in the map, calls the matching abstract handler and
 * returns 0. Wrappers built over an existing native pointer keep their original table and are not
 * registered.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    #nullable disable

    public unsafe abstract partial class IScanCallback : IDisposable
    {
        /// <summary>
        /// The hooks depend on this map, so an address missing from it makes every callback on that
        /// address throw.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanCallback>
        NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanCallback>();

        private protected int __PointerAdjustment;

        internal global::System.IntPtr __Instance { get; private protected set; }

        internal static IScanCallback __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IScanCallbackInternal(native.ToPointer(), skipVTables);
        }

        internal static IScanCallback __CreateInstance(IScanCallback.__Internal native, bool skipVTables = false)
        {
            return new IScanCallbackInternal(native, skipVTables);
        }

        /// <summary>
        /// Recording the existing vtable makes any later SetupVTables return early, so the native
        /// object's own table stays in place; nothing is added to the map.
        /// </summary>
        private protected unsafe IScanCallback(void* native, bool skipVTables = false)
        {
            if (native == (void*)0)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// This constructor is protected rather than private protected, so application subclasses
        /// derive through it; it allocates 8 bytes and registers the address before installing the
        /// hooks.
        /// </summary>
        protected IScanCallback()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IScanCallback");
        }

        private protected unsafe void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Checks the argument before registering the new address, so a null argument throws before
        /// the map entry exists.
        /// </summary>
        private protected IScanCallback(IScanCallback _0)
        {
          if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IScanCallback.__Internal*) __Instance) = *((IScanCallback.__Internal*) __arg0);

            SetupVTables(GetType().FullName == "FREngine.IScanCallback");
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
        /// Static fields keep the hook delegates alive, so the function pointers handed to native
        /// code remain callable.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_boolPtr _OnImageScannedDelegateInstance;
        private static global::FREngine.Delegates.Func_int_IntPtr _OnScanCompleteDelegateInstance;
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr _OnErrorDelegateInstance;

        /// <summary>
        /// One unmanaged six-slot table shared by all instances and built once; the three IUnknown
        /// delegates below are held for the same lifetime reason as the hook delegates.
        /// </summary>
        private static void*[] __ManagedVTables = null;
        private static void*[] _Thunks = null;
        private static readonly object __VTablesLock = new object();
        private static global::FREngine.Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
        private static global::FREngine.Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
        private static global::FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        /// <summary>
        /// Cancel is passed by reference, so a handler that sets it makes that value visible to
        /// whoever called the hook.
        /// </summary>
        public abstract void OnImageScanned(string SourceName, string path, ref bool Cancel);

        public abstract void OnError(string SourceName, string Message);
        
        public abstract void OnScanComplete();

        /// <summary>
        /// Strings are marshalled according to the delegate signature. The lookup uses the raw
        /// address native code passes in, which is the block a wrapper registered, and SetupVTables
        /// returns at once for any instance already set up.
        /// </summary>
        private static int _OnImageScannedDelegateHook(global::System.IntPtr __instance, string SourceName, string path, ref global::System.Boolean Cancel)
        {

            // An unregistered address, for example one wrapped from an existing native pointer,
            // throws instead of dispatching.
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IScanCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnImageScanned(SourceName, path, ref Cancel);
            return 0;
        }

        /// <summary>
        /// Same lookup-then-dispatch pattern with no arguments; it returns 0 once the handler
        /// finishes.
        /// </summary>
        private static int _OnScanCompleteDelegateHook(global::System.IntPtr __instance)
        {

            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IScanCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnScanComplete();
            return 0;
        }

        /// <summary>
        /// Passes the source name and message to OnError; an exception thrown by the handler is not
        /// caught here.
        /// </summary>
        private static int _OnErrorDelegateHook(global::System.IntPtr __instance, string SourceName, string Message)
        {

            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IScanCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnError(SourceName, Message);
            return 0;
        }

        /// <summary>
        /// Same pattern as in the capabilities class: save the current table pointer, stop there in
        /// destructor-only mode, build the thunks and shared table once, then point this instance
        /// at the table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Indices 0–2 hold the notification hooks and 3–5 the IUnknown methods; the table
                // below reorders them.
                _Thunks = new void*[6];
                _OnImageScannedDelegateInstance += _OnImageScannedDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnImageScannedDelegateInstance).ToPointer();
                _OnScanCompleteDelegateInstance += _OnScanCompleteDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_OnScanCompleteDelegateInstance).ToPointer();
                _OnErrorDelegateInstance += _OnErrorDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_OnErrorDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // Six 8-byte slots with IUnknown first: QueryInterface at 0, AddRef at 8, Release
                // at 16, then OnImageScanned at 24, OnScanComplete at 32 and OnError at 40. So
                // _Thunks[3] lands in slot 0 and _Thunks[0] in slot 3.
                var vfptr0 = Marshal.AllocHGlobal(6 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = _Thunks[3];
                *(void**)(vfptr0 + 8) = _Thunks[4];
                *(void**)(vfptr0 + 16) = _Thunks[5];
                *(void**)(vfptr0 + 24) = _Thunks[0];
                *(void**)(vfptr0 + 32) = _Thunks[1];
                *(void**)(vfptr0 + 40) = _Thunks[2];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Returns a constant 1 and keeps no count, so native AddRef and Release calls have no
        /// effect on the wrapper or its block.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }
        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }
        /// <summary>
        /// Returns 0 for every requested interface id.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }
        // True if C# wrapper and C++ both have the same pointer
        public static bool operator ==(IScanCallback obj1, IScanCallback obj2)
        {
            if (obj1 is null && obj2 is null)
            {
                return true;
            }

            if (obj1 is null != obj2 is null)
            {
                return false;
            }

            // Wrappers are equal when they share a native address, even if they are distinct
            // managed objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IScanCallback obj1, IScanCallback obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Defers to == after the type checks, so Equals matches native-address identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (obj is not IScanCallback)
            {
                return false;
            }
            var item = obj as IScanCallback;
            return !ReferenceEquals(item, null) && item == this;

        }

        /// <summary>
        /// Hashes the native address to stay consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
                return __Instance.GetHashCode();
        }

        /// <summary>
        /// Native layout of a single vtable pointer at offset 0, 8 bytes in total, which sets the
        /// size the constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor imported from the FREngine library with the Cdecl convention; it
            /// receives the address to construct in.
            /// </summary>
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IScanCallback@@QEAA@XZ")]
            [SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor that takes the target address and the source object's
            /// address.
            /// </summary>
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IScanCallback@@QEAA@AEBU0@@Z")]
            [SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
