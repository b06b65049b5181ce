/*
 * Wraps a native picture-change record behind an abstract managed class whose only query is
 * GetApplication, which links back to the engine. It is built the same way as ITextChange.
 * __CreateInstance wraps an existing pointer without registering it, while the protected
 * constructors allocate 8 unmanaged bytes, register them in NativeToManagedMap and call
 * SetupVTables. That method builds one managed vtable per class, with a single managed thunk in
 * its last slot. Equality and hashing go by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;
    using __IntPtr = global::System.IntPtr;

    unsafe public abstract partial class IPictureChange : IDisposable
    {
        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// Filled only by the allocating constructors and keyed by native address. Pointers wrapped
        /// through __CreateInstance never appear here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IPictureChange> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IPictureChange>();

        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Its first 8 bytes are the vtable pointer that SetupVTables saves and replaces.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        internal static IPictureChange __CreateInstance(System.IntPtr native, bool skipVTables = false)
        {
            return new IPictureChangeInternal(native.ToPointer(), skipVTables);
        }
        
        internal static IPictureChange __CreateInstance(IPictureChange.__Internal native, bool skipVTables = false)
        {
            return new IPictureChangeInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero. Otherwise the current vtable pointer is
        /// recorded, which makes any later SetupVTables call on this wrapper a no-op.
        /// </summary>
        private protected IPictureChange(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// The class is abstract, so the runtime type name never equals FREngine.IPictureChange and
        /// SetupVTables always runs in full mode here.
        /// </summary>
        private protected IPictureChange()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPictureChange");
        }

        private protected IPictureChange(FREngine.IPictureChange _0)
        {
            // The null check comes before the allocation and registration, so neither has
            // happened when it throws.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPictureChange.__Internal*) __Instance) = *((IPictureChange.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPictureChange");
        }
        
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Calls GetApplication on every read and caches nothing.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }
        
        
        private static int _GetApplicationDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return default;
        }
        
        /// <summary>
        /// This static field keeps the delegate alive for the process, because native code holds
        /// only its raw function pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Saves the original vtable pointer on the first call and returns early after that. The
        /// thunk array and the managed table are static, so they are built once and reused by every
        /// later instance.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // One thunk, for GetApplication, which becomes the last slot of the managed table.
                _Thunks = new void*[1];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 8 slots of 8 bytes, at offsets 0 through 56. Slots 0 to 6 are copied
                // from the first qualifying instance's native vtable and slot 7 gets _Thunks[0].
                // The layout of those first seven slots is the same as in ITextChange. Only the
                // count of thunks differs.
                IntPtr vfptr0 = Marshal.AllocHGlobal(8 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(*(IntPtr*) __Instance + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(*(IntPtr*) __Instance + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(*(IntPtr*) __Instance + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(*(IntPtr*) __Instance + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(*(IntPtr*) __Instance + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(*(IntPtr*) __Instance + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(*(IntPtr*) __Instance + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Both null gives true and exactly one null gives false. Otherwise two wrappers are equal
        /// exactly when they wrap the same native address.
        /// </summary>
        public static bool operator==(IPictureChange obj1, IPictureChange obj2){
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) ^ ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IPictureChange obj1, IPictureChange obj2){
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for a non-IPictureChange object, and otherwise uses
        /// operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var item = obj as FREngine.IPictureChange;
            return !ReferenceEquals(item, null) && item == this;
        }

        /// <summary>
        /// Hashes the native address, in line with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// One 8-byte vtable pointer at offset 0. That size is the amount the allocating
        /// constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imports from the FREngine library using Cdecl, each taking the target instance
            /// address first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureChange@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureChange@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
