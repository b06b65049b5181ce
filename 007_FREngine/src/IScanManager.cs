/*
 * Wraps a native scan-manager object in an abstract managed class whose subclasses supply
 * GetApplication, GetScanSources, FindScanSources and PumpMessages. A wrapper either adopts an
 * existing native pointer and records its vtable, or allocates its own eight-byte native block,
 * registers it in NativeToManagedMap and installs a managed vtable. That table keeps the first
 * seven native slots and points slots 7 to 10 at thunks. The thunks are built once per class from
 * static delegates bound to the hook methods. Equality and hashing go by the native address, so
 * two wrappers over one object compare equal.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    #region Dependencies

    #pragma warning disable 1591

    #pragma warning restore 1591
    #endregion
    
    /// <summary>
    /// Represents an interface to the scan manager.
    /// </summary>
    public abstract unsafe partial class IScanManager : IDisposable
    {
        /// <summary>
        /// Native layout is one pointer at offset 0, the vtable pointer. Size 8 is therefore the
        /// whole object, and it is exactly what the allocating constructors reserve with
        /// AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Entry points imported from the FREngine library with the C calling convention. Each
            /// takes the instance address, and the second also takes the source object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanManager@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanManager@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Address of the native object. It stays IntPtr.Zero when the adopting constructor is
        /// given a null pointer, so equality and hashing then use zero.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Keyed by native address. Only the two allocating constructors add entries, so a wrapper
        /// made by __CreateInstance over an existing pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanManager> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanManager>();
        
        /// <summary>
        /// Adopts an existing native object by wrapping it in IScanManagerInternal. No memory is
        /// allocated and __ownsNativeInstance stays false.
        /// </summary>
        internal static IScanManager __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IScanManagerInternal((void*) native, skipVTables);
        }

        internal static IScanManager __CreateInstance(global::FREngine.IScanManager.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IScanManagerInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting path: a null pointer returns at once, leaving every field at its default.
        /// Otherwise the current vtable pointer is saved, and because __OriginalVTables is now
        /// non-null, any later SetupVTables call on this instance returns without swapping the
        /// native table.
        /// </summary>
        private protected IScanManager(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates an eight-byte block, marks it owned, and registers it under its new address.
        /// Only then does it install the managed vtable, so the map entry exists before the vtable
        /// pointer is written.
        /// </summary>
        private protected IScanManager()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanManager.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IScanManager");
        }
        
        /// <summary>
        /// Copy form: it builds a separate owned block rather than sharing the one behind _0. A
        /// null _0 is rejected with ArgumentNullException.
        /// </summary>
        private protected IScanManager(global::FREngine.IScanManager _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanManager.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IScanManager.__Internal*) __Instance) = *((IScanManager.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IScanManager");
        }
        
        public virtual void Dispose() => Dispose(disposing: true);

        /// <summary>
        /// Retrieves the engine instance; the one that caused this object to be created.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                // Forwards to the abstract GetApplication, so a subclass implements only the
                // method and the property follows it.
                return GetApplication();
            }
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Retrieves the list of scan sources installed on the system that could be successfully accessed.
        /// </summary>
        public global::FREngine.IScanSources ScanSources
        {
            get
            {
                return GetScanSources();
            }
        }
        
        private protected int __PointerAdjustment;
        
        /// <summary>
        /// The vtable pointer the instance had before any swap. A non-null value is what marks
        /// SetupVTables as done for this instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only when the constructor allocated __Instance itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while native code holds the
        /// function pointer taken from it. Otherwise the garbage collector could reclaim the
        /// delegate behind a live pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Managed target of thunk 0, which sits in vtable slot 7. It receives the native this
        /// pointer and the address Result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetScanSourcesDelegateInstance;
        
        /// <summary>
        /// Managed target of thunk 1, which sits in vtable slot 8.
        /// </summary>
        private static int _GetScanSourcesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_FREngine_ScanSourceApiTypeEnum_IntPtr _FindScanSourcesDelegateInstance;

        /// <summary>
        /// Managed target of thunk 2 in slot 9. The two enum values arrive by value, ahead of the
        /// Result address.
        /// </summary>
        private static int _FindScanSourcesDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanSourceUITypeEnum UiType, global::FREngine.ScanSourceApiTypeEnum ApiType, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr _PumpMessagesDelegateInstance;

        /// <summary>
        /// Managed target of thunk 3 in slot 10. It takes only the instance address.
        /// </summary>
        private static int _PumpMessagesDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// One table per class, shared by every instance. It is built by the first SetupVTables
        /// call that passes the early returns and is never rebuilt or freed.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns early if the original table is already recorded. When destructorOnly is true, it
        /// records the table and stops without replacing the vtable pointer.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Builds the four thunks once per class. The += on a still-null static delegate yields
            // a single-target delegate, and the null check stops later instances from adding the
            // same hook again.
            if (_Thunks is null)
            {
                _Thunks = new void*[4];
                
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetScanSourcesDelegateInstance += _GetScanSourcesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetScanSourcesDelegateInstance).ToPointer();
                _FindScanSourcesDelegateInstance += _FindScanSourcesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_FindScanSourcesDelegateInstance).ToPointer();
                _PumpMessagesDelegateInstance += _PumpMessagesDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PumpMessagesDelegateInstance).ToPointer();
            }

            // Allocates 11 slots of 8 bytes (88 bytes). Slots 0 to 6 are copied from the table the
            // instance points to now, and slot 7 + i holds _Thunks[i], so thunk 2 lands in slot 9.
            // The assignment after this block then points this instance at the shared table, even
            // when the table already existed.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = (void**) Marshal.AllocHGlobal(11 * 8);
                __ManagedVTables[0] = vfptr0;
                vfptr0[0] = *((void**) *(void**) __Instance + 0 + 0);
                vfptr0[1] = *((void**) *(void**) __Instance + 0 + 1);
                vfptr0[2] = *((void**) *(void**) __Instance + 0 + 2);
                vfptr0[3] = *((void**) *(void**) __Instance + 0 + 3);
                vfptr0[4] = *((void**) *(void**) __Instance + 0 + 4);
                vfptr0[5] = *((void**) *(void**) __Instance + 0 + 5);
                vfptr0[6] = *((void**) *(void**) __Instance + 0 + 6);
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
            }
            
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal. Otherwise the wrappers compare by
        /// native address, regardless of their managed identity.
        /// </summary>
        public static bool operator==(IScanManager obj1, IScanManager obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IScanManager obj1, IScanManager obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Goes through operator==, so any object that is not an IScanManager is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            return (obj is IScanManager __obj && __obj == this);
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// The four abstract members share their names with the hooks in slots 7 to 10, in the same
        /// order.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        public abstract global::FREngine.IScanSources GetScanSources();
        
        public abstract global::FREngine.IScanSources FindScanSources(global::FREngine.ScanSourceUITypeEnum UiType, global::FREngine.ScanSourceApiTypeEnum ApiType);
        
        public abstract void PumpMessages();
    }
}
