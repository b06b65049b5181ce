/*
 * Wraps a native scan-source object in an abstract class. Subclasses supply its name, API type,
 * status, capabilities, settings, available interface types and the scan operations, and each
 * property forwards to one of those methods. A wrapper either adopts an existing native pointer,
 * or allocates an owned eight-byte block, registers it and swaps in a managed vtable. That table
 * keeps the first seven native slots and fills slots 7 to 17 with eleven thunks. The thunks are
 * made once per class from static delegates over the hook methods. Equality and hashing follow the
 * native address.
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
    /// Represents a scan source object.
    /// </summary>
    public abstract unsafe partial class IScanSource : IDisposable
    {
        /// <summary>
        /// The only field is the vtable pointer at offset 0, so the eight bytes reserved by the
        /// allocating constructors cover the whole native object.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Native entry points in the FREngine library, called with Cdecl. Each receives the
            /// address of the object to construct.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSource@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSource@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Native address behind this wrapper. It is zero if the adopting constructor was given
        /// null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Lookup from native address to the wrapper that allocated that address. It is filled only
        /// by the allocating constructors and is static, so every IScanSource wrapper shares it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSource> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSource>();
        
        /// <summary>
        /// Wraps an existing pointer in IScanSourceInternal without allocating, registering or
        /// taking ownership.
        /// </summary>
        internal static IScanSource __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IScanSourceInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Builds IScanSourceInternal from an __Internal value rather than from an address.
        /// </summary>
        internal static IScanSource __CreateInstance(global::FREngine.IScanSource.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IScanSourceInternal(native, skipVTables);
        }

        /// <summary>
        /// For a non-null pointer, stores it and records its current vtable. That makes any later
        /// SetupVTables call return immediately, so an adopted object keeps its native table.
        /// </summary>
        private protected IScanSource(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Order matters here: allocate, mark owned, and register under the new address before
        /// SetupVTables reads and overwrites the first eight bytes of the block.
        /// </summary>
        private protected IScanSource()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSource.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IScanSource");
        }
        
        /// <summary>
        /// Copying builds an independent owned block rather than sharing the one behind _0. A null
        /// _0 raises ArgumentNullException.
        /// </summary>
        private protected IScanSource(global::FREngine.IScanSource _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSource.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IScanSource.__Internal*) __Instance) = *((IScanSource.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IScanSource");
        }
        
        /// <summary>
        /// Routes to the Dispose(bool) overload with disposing set to true. It is virtual, so a
        /// subclass can replace it.
        /// </summary>
        public virtual void Dispose() => Dispose(disposing: true);

        /// <summary>
        /// Retrieves the engine instance; the one that caused this object to be created.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                // Every property in this class is a thin forwarder like this one. Changing what a
                // property returns means changing the matching abstract method in the subclass.
                return GetApplication();
            }
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Retrieves the name of the scan source.
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }
        }

        /// <summary>
        /// Retrieves the type of API used by the scan source.
        /// </summary>
        public global::FREngine.ScanSourceApiTypeEnum ApiType
        {
            get
            {
                return GetApiType();
            }
        }

        /// <summary>
        /// Retrieves the status of the scan source.
        /// </summary>
        public global::FREngine.ScanSourceStatusEnum Status
        {
            get
            {
                return GetStatus();
            }
        }

        /// <summary>
        /// Retrieves the capabilities of the scan source.
        /// </summary>
        public global::FREngine.IScanSourceCapabilities Capabilities
        {
            get
            {
                return GetCapabilities();
            }
        }

        /// <summary>
        /// Allows accessing the settings of the scan source. All settings are one-time only.
        /// </summary>
        public global::FREngine.ScanSourceSettings ScanSettings
        {
            get
            {
                // Each read calls GetScanSettings again, so what comes back depends entirely on
                // the subclass.
                return GetScanSettings();
            }
        }

        /// <summary>
        /// Retrieves all possible user interface types for performing scan, which can be a combination of them.
        /// </summary>
        public int AvailableUserInterfaceTypes
        {
            get
            {
                // Returned as a plain int rather than ScanSourceUITypeEnum, because the value can
                // hold a combination of types.
                return GetAvailableUserInterfaceTypes();
            }
        }
        
        private protected int __PointerAdjustment;
        
        /// <summary>
        /// The native vtable pointer seen before any swap. Its being non-null is the guard that
        /// stops SetupVTables from running twice on one instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// Set only by the constructors that call AllocHGlobal themselves.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static delegate fields keep the marshalled function pointers valid: a pointer taken with
        /// GetFunctionPointerForDelegate lasts only while its delegate is reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Target of thunk 0, placed in slot 7. Result is the raw address for the engine object.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        
        /// <summary>
        /// Target of thunk 1 in slot 8. Here the name comes back through a ref string parameter
        /// rather than a raw address.
        /// </summary>
        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanSourceApiTypeEnumPtr _GetApiTypeDelegateInstance;
        
        /// <summary>
        /// Targets of thunks 2 and 3, in slots 9 and 10. Result points straight at enum storage.
        /// </summary>
        private static int _GetApiTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanSourceApiTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanSourceStatusEnumPtr _GetStatusDelegateInstance;
        
        private static int _GetStatusDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanSourceStatusEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetCapabilitiesDelegateInstance;
        
        private static int _GetCapabilitiesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetScanSettingsDelegateInstance;
        
        private static int _GetScanSettingsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableUserInterfaceTypesDelegateInstance;

        /// <summary>
        /// Target of thunk 6 in slot 13. Result points at an int.
        /// </summary>
        private static int _GetAvailableUserInterfaceTypesDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr_IntPtr _ScanDelegateInstance;

        /// <summary>
        /// Target of thunk 7 in slot 14. It takes the interface type, the folder string and a
        /// callback address, followed by Result.
        /// </summary>
        private static int _ScanDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, global::System.IntPtr callback, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_ScanSourceUITypeEnum_charPtr_IntPtr _BeginScanDelegateInstance;

        /// <summary>
        /// Target of thunk 8 in slot 15. It takes the same inputs as the Scan hook but has no
        /// Result.
        /// </summary>
        private static int _BeginScanDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, global::System.IntPtr Callback)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr _CancelScanDelegateInstance;

        /// <summary>
        /// Target of thunk 9 in slot 16.
        /// </summary>
        private static int _CancelScanDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr _ResetSettingsDelegateInstance;

        /// <summary>
        /// Target of thunk 10 in slot 17, after CancelScan's slot even though ResetSettings is
        /// declared first among the abstract methods below.
        /// </summary>
        private static int _ResetSettingsDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// Shared by every IScanSource wrapper, and allocated once with AllocHGlobal.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Two early exits come first: a table recorded earlier, or destructorOnly being true,
        /// which is decided by comparing the runtime type's full name with "FREngine.IScanSource".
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
            // Creates all eleven thunks in one pass on the first call for the class. Each delegate
            // is combined with += from null, so it holds exactly one hook.
            if (_Thunks is null)
            {
                _Thunks = new void*[11];
                
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
                _GetApiTypeDelegateInstance += _GetApiTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApiTypeDelegateInstance).ToPointer();
                _GetStatusDelegateInstance += _GetStatusDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetStatusDelegateInstance).ToPointer();
                _GetCapabilitiesDelegateInstance += _GetCapabilitiesDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetCapabilitiesDelegateInstance).ToPointer();
                _GetScanSettingsDelegateInstance += _GetScanSettingsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetScanSettingsDelegateInstance).ToPointer();
                _GetAvailableUserInterfaceTypesDelegateInstance += _GetAvailableUserInterfaceTypesDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAvailableUserInterfaceTypesDelegateInstance).ToPointer();
                _ScanDelegateInstance += _ScanDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_ScanDelegateInstance).ToPointer();
                _BeginScanDelegateInstance += _BeginScanDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_BeginScanDelegateInstance).ToPointer();
                _CancelScanDelegateInstance += _CancelScanDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_CancelScanDelegateInstance).ToPointer();
                _ResetSettingsDelegateInstance += _ResetSettingsDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_ResetSettingsDelegateInstance).ToPointer();
            }

            // Reserves 18 slots of 8 bytes (144 bytes). Slots 0 to 6 are copied from the
            // instance's current table, and slot 7 + i receives _Thunks[i], so thunk 10 fills slot
            // 17. Whether or not this block runs, the instance's first eight bytes are then
            // pointed at the shared table.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = (void**) Marshal.AllocHGlobal(18 * 8);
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
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
                vfptr0[15] = _Thunks[8];
                vfptr0[16] = _Thunks[9];
                vfptr0[17] = _Thunks[10];
            }
            
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls compare equal, and one null against a non-null compares unequal. Otherwise the
        /// result depends only on __Instance, so separate wrappers over one native source are
        /// equal.
        /// </summary>
        public static bool operator==(IScanSource obj1, IScanSource obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IScanSource obj1, IScanSource obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            // Uses operator== after a type test, so comparing with any other type yields false.
            return (obj is IScanSource __obj && __obj == this);
        }

        public override int GetHashCode()
        {
            // Hashing the address matches operator==, so equal wrappers share a hash code.
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Subclasses implement the members below. Their names match the hooks, whose slot order is
        /// fixed by the _Thunks indices rather than by this declaration order.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        public abstract string GetName();
        
        public abstract global::FREngine.ScanSourceApiTypeEnum GetApiType();
        
        public abstract global::FREngine.ScanSourceStatusEnum GetStatus();
        
        public abstract global::FREngine.IScanSourceCapabilities GetCapabilities();
        
        public abstract global::FREngine.ScanSourceSettings GetScanSettings();
        
        public abstract int GetAvailableUserInterfaceTypes();
        
        /// <summary>
        /// Scan returns a strings collection, while BeginScan returns nothing. Both take the same
        /// interface type, folder and callback.
        /// </summary>
        public abstract global::FREngine.IStringsCollection Scan(global::FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, global::FREngine.IScanCallback callback);
        
        public abstract void BeginScan(global::FREngine.ScanSourceUITypeEnum UserInterfaceType, string Folder, global::FREngine.IScanCallback Callback);
        
        public abstract void ResetSettings();
        
        /// <summary>
        /// Its hook sits in slot 16, before ResetSettings in slot 17, although it is declared last
        /// here.
        /// </summary>
        public abstract void CancelScan();
    }
}
