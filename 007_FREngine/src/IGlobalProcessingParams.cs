/*
 * Wraps a native global processing settings object, exposing its engine reference and a low-memory
 * flag as properties over abstract Get and Put methods. Construction follows the same two paths:
 * adopt an existing native pointer, or allocate an 8-byte block, register it in NativeToManagedMap
 * and install a shared managed table whose three hook slots follow seven copied entries. Wrappers
 * are compared and hashed by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe abstract partial class IGlobalProcessingParams : IDisposable
    {
        /// <summary>
        /// Only a table pointer, so each allocated block is 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IGlobalProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IGlobalProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Separate from the map kept for the blank-page settings type; only the allocating
        /// constructors add entries here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IGlobalProcessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IGlobalProcessingParams>();
        
        private protected void*[] __OriginalVTables;
        
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        private protected bool __ownsNativeInstance;
        
        internal static global::FREngine.IGlobalProcessingParams __CreateInstance(global::FREngine.IGlobalProcessingParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IGlobalProcessingParamsInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Adopting constructor: with a non-null pointer it records the object's current table,
        /// which later makes SetupVTables leave it alone; a null pointer leaves every field at its
        /// default.
        /// </summary>
        private protected IGlobalProcessingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            this.__OriginalVTables = new void*[]{ *(void**) ((IntPtr) native + 0) };
        }
        
        internal static global::FREngine.IGlobalProcessingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IGlobalProcessingParamsInternal(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Allocation, registration and table installation must stay in this order, since
        /// SetupVTables works through __Instance.
        /// </summary>
        private protected IGlobalProcessingParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IGlobalProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IGlobalProcessingParams");
        }
        
        /// <summary>
        /// Same as the default constructor, then copies the source's block; a null source throws
        /// ArgumentNullException.
        /// </summary>
        private protected IGlobalProcessingParams(global::FREngine.IGlobalProcessingParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IGlobalProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IGlobalProcessingParams.__Internal*) __Instance) = *((IGlobalProcessingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IGlobalProcessingParams");
        }
        
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract global::FREngine.IEngine GetApplication();
        
        public abstract bool GetLowMemoryMode();
        
        public abstract void PutLowMemoryMode(bool Value);
        
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        /// <summary>
        /// Each access goes straight to the subclass's Get or Put method; nothing is stored in the
        /// wrapper.
        /// </summary>
        public bool LowMemoryMode
        {
            get
            {
                return GetLowMemoryMode();
            }
            set
            {
                PutLowMemoryMode(value);
            }
        }
        
        /// <summary>
        /// Held in static fields so the delegates behind the thunk pointers stay reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetLowMemoryModeDelegateInstance;

        /// <summary>
        /// The flag is returned through a by-reference bool.
        /// </summary>
        private static int _GetLowMemoryModeDelegateHook(IntPtr __instance, ref bool Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutLowMemoryModeDelegateInstance;

        private static int _PutLowMemoryModeDelegateHook(IntPtr __instance, bool Value)
        {
            return default(int);
        }
        
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Same sequence as in the blank-page settings type: record the current table, build thunks
        /// and table once, then point the object's first word at the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (this.__OriginalVTables != null)
                return;
            
            this.__OriginalVTables = new void*[]{ *(void**) ((IntPtr) __Instance + 0) };
            
            if (destructorOnly)
                return;
            
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Three thunks, in the order GetApplication, GetLowMemoryMode, PutLowMemoryMode.
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetLowMemoryModeDelegateInstance += _GetLowMemoryModeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetLowMemoryModeDelegateInstance).ToPointer();
                _PutLowMemoryModeDelegateInstance += _PutLowMemoryModeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutLowMemoryModeDelegateInstance).ToPointer();
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 10 slots of 8 bytes: seven copied entries at offsets 0 to 48, then the thunks at
                // 56, 64 and 72, since offset is 56 + 8 * index.
                var vfptr0 = Marshal.AllocHGlobal(8 * 10);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**) (new IntPtr(*(void**) __Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**) (new IntPtr(*(void**) __Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**) (new IntPtr(*(void**) __Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**) (new IntPtr(*(void**) __Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**) (new IntPtr(*(void**) __Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**) (new IntPtr(*(void**) __Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**) (new IntPtr(*(void**) __Instance) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Null-aware comparison of native addresses; two nulls are equal.
        /// </summary>
        public static bool operator==(IGlobalProcessingParams obj1, IGlobalProcessingParams obj2)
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

        public static bool operator!=(IGlobalProcessingParams obj1, IGlobalProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Anything not of this type yields false through the null check after the cast.
            var other = obj as IGlobalProcessingParams;
            return other != null && other == this;
        }

        /// <summary>
        /// Consistent with ==, because both depend only on __Instance.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
