/*
 * Wraps a native change record that reports an edit length, a reference text, a user text and a
 * link back to the engine, behind an abstract managed class. A wrapper comes either from an
 * existing native pointer through __CreateInstance, which keeps that pointer and records its
 * current vtable pointer, or from the protected constructors, which allocate an unmanaged block,
 * register it in NativeToManagedMap and call SetupVTables. SetupVTables builds one managed vtable
 * shared by the whole class and points the instance at it. The properties forward to the abstract
 * getters, and equality and hashing go by native address rather than by managed identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;
    using __IntPtr = global::System.IntPtr;

    unsafe public abstract partial class ITextChange : IDisposable
    {
        public abstract FREngine.IEngine GetApplication();

        public abstract int GetEditLength();

        public abstract string GetReferenceText();

        public abstract string GetUserText();

        /// <summary>
        /// Keyed by native address. Only the two allocating constructors add entries, so wrappers
        /// made through __CreateInstance are never registered here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ITextChange> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ITextChange>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the instance had before any patching. SetupVTables treats a
        /// non-null value as already set up and returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when this wrapper allocated the native block itself with AllocHGlobal.
        /// Wrappers around an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Native address of the wrapped object. Its first 8 bytes hold the vtable pointer that
        /// SetupVTables reads and then overwrites.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps the given pointer as is, without copying the native object or adding it to
        /// NativeToManagedMap.
        /// </summary>
        internal static ITextChange __CreateInstance(System.IntPtr native, bool skipVTables = false)
        {
            return new ITextChangeInternal(native.ToPointer(), skipVTables);
        }
        
        internal static ITextChange __CreateInstance(ITextChange.__Internal native, bool skipVTables = false)
        {
            return new ITextChangeInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at IntPtr.Zero and __OriginalVTables null. Otherwise
        /// the current vtable pointer is saved, so any later SetupVTables call on this wrapper
        /// returns without patching. skipVTables is not read here.
        /// </summary>
        private protected ITextChange(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 8 bytes and room for one vtable pointer, and
        /// takes ownership of it. The class is abstract, so GetType().FullName is always a subclass
        /// name here, and the argument to SetupVTables is always false, which means the full vtable
        /// setup runs.
        /// </summary>
        private protected ITextChange()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITextChange");
        }

        private protected ITextChange(FREngine.ITextChange _0)
        {
            // The null check runs before the allocation and the map registration below, so neither
            // has happened when it throws.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITextChange.__Internal*) __Instance) = *((ITextChange.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITextChange");
        }
        
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Each read calls the getter again and caches nothing. The same holds for EditLength,
        /// ReferenceText and UserText below.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }
        
        public int EditLength
        {
            get
            {
                var __ret = GetEditLength();
                return __ret;
            }
        }
        
        public string ReferenceText
        {
            get
            {
                var __ret = GetReferenceText();
                return __ret;
            }
        }
        
        public string UserText
        {
            get
            {
                var __ret = GetUserText();
                return __ret;
            }
        }
        
        
        private static int _GetApplicationDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return default;
        }
        
        private static int _GetEditLengthDelegateHook(__IntPtr __instance, int* Result)
        {
            return default;
        }
        
        private static int _GetReferenceTextDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default;
        }
        
        private static int _GetUserTextDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default;
        }
        
        /// <summary>
        /// These static fields keep the delegates reachable for the life of the process. The
        /// patched vtable holds only the raw pointers from GetFunctionPointerForDelegate, and the
        /// garbage collector does not track those.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_intPtr _GetEditLengthDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetReferenceTextDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetUserTextDelegateInstance;

        /// <summary>
        /// Shared by every instance of the class: one managed vtable and one thunk array, built by
        /// the first SetupVTables call that gets past its early returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Returns at once if an original vtable is already recorded, and otherwise saves it first.
        /// With destructorOnly set it stops there and leaves the vtable pointer untouched.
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
            // The thunks are built once per process, in the order application, edit length,
            // reference text, user text. That order decides which managed vtable slot each getter
            // fills.
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetEditLengthDelegateInstance += _GetEditLengthDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetEditLengthDelegateInstance).ToPointer();
                _GetReferenceTextDelegateInstance += _GetReferenceTextDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetReferenceTextDelegateInstance).ToPointer();
                _GetUserTextDelegateInstance += _GetUserTextDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetUserTextDelegateInstance).ToPointer();
            }

            // Allocates 11 slots of 8 bytes, at offsets 0 through 80. Slots 0 to 6 are copied from
            // the vtable of whichever instance first gets here, and slots 7 to 10 (offsets 56 to
            // 80) take _Thunks[0] to [3]. Every call that reaches this point, later instances
            // included, then overwrites its own vtable pointer with this shared table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                IntPtr vfptr0 = Marshal.AllocHGlobal(11 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(*(IntPtr*) __Instance + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(*(IntPtr*) __Instance + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(*(IntPtr*) __Instance + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(*(IntPtr*) __Instance + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(*(IntPtr*) __Instance + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(*(IntPtr*) __Instance + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(*(IntPtr*) __Instance + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls compare equal and exactly one null compares unequal. Otherwise the test is on
        /// native address, so two separate wrappers over the same native object are equal.
        /// </summary>
        public static bool operator==(ITextChange obj1, ITextChange obj2){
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

        public static bool operator!=(ITextChange obj1, ITextChange obj2){
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null argument or an object that is not an ITextChange gives false. Anything else
        /// defers to operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var item = obj as FREngine.ITextChange;
            return !ReferenceEquals(item, null) && item == this;
        }

        /// <summary>
        /// Agrees with operator== because both use __Instance. Every wrapper built from a null
        /// pointer has IntPtr.Zero as its address, so all of them share one hash and compare equal.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Matches the native layout: a single 8-byte vtable pointer at offset 0. This is why the
        /// allocating constructors request 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds exports of the FREngine library with the Cdecl convention, with the target
            /// instance address as the first argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextChange@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextChange@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
