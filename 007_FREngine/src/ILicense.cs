/*
 * Wraps a native license object in an abstract managed class whose members report licensed
 * features, volume counters, expiry, serial number, core limits and project id. A wrapper is made
 * in one of two ways. It can adopt an existing native pointer through __CreateInstance, which
 * records that object's current vtable. Or it can allocate its own 8-byte native block, register
 * it in NativeToManagedMap and install a managed vtable. That vtable copies the first seven slots
 * of the instance's existing table and points the other sixteen at thunks built from static
 * delegates to the static hook methods. The thunks and the managed vtable are static, so the first
 * allocating instance builds them and every later one shares them.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class ILicense : IDisposable
    {
        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the vtable pointer found in the instance's first word before any replacement; once
        /// it is non-null, SetupVTables returns at once, so the original table is recorded only
        /// once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two allocating constructors here, which obtain the native block
        /// from AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Native layout of the object: 8 bytes holding only the vtable pointer, which is why the
        /// allocating constructors reserve sizeof(__Internal) bytes and the managed table is
        /// written at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from the FREngine library with the Cdecl convention; it receives the
            /// storage address as __instance and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0ILicense@@QEAA@XZ", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imported copy entry; the second argument is the address of the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0ILicense@@QEAA@AEBU0@@Z", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; equality, hashing and all vtable reads and writes go
        /// through this pointer.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Shared across all threads and instances and keyed by native address; the allocating
        /// constructors enter themselves here before their vtable is installed.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ILicense> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ILicense>();

        /// <summary>
        /// Wraps an existing native pointer in an ILicenseInternal, passing skipVTables on to that
        /// type's constructor.
        /// </summary>
        internal static ILicense __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ILicenseInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Like the pointer overload, but receives the native layout by value, so the wrapper is
        /// built from a copy of the 8-byte struct rather than from an address.
        /// </summary>
        internal static ILicense __CreateInstance(ILicense.__Internal native, bool skipVTables = false)
        {
            return new ILicenseInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object without allocating. For a non-null pointer it stores the address
        /// and remembers the object's current vtable, and because that record is now non-null, a
        /// later SetupVTables call leaves the instance's table untouched.
        /// </summary>
        private protected ILicense(void* native, bool skipVTables = false)
        {
            // A null native pointer returns early, leaving __Instance as IntPtr.Zero and no vtable
            // recorded.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the first 8 bytes of the object, its vtable pointer, so the native table is
            // known before anything could replace it.
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
        }

        /// <summary>
        /// Each hook delegate is kept in a static field so it stays reachable for the life of the
        /// process and the function pointer handed to native code in _Thunks stays valid; the other
        /// *DelegateInstance fields do the same for their slots.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Target of vtable slot 7 (_Thunks[0]); native calls through the managed table arrive here
        /// with the object address as __instance and a pointer for the result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableTextTypesDelegateInstance;

        private static int _GetAvailableTextTypesDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableBarcodeModulesDelegateInstance;

        private static int _GetAvailableBarcodeModulesDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableEngineModulesDelegateInstance;

        private static int _GetAvailableEngineModulesDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableExportFormatsDelegateInstance;

        private static int _GetAvailableExportFormatsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableVisualComponentsDelegateInstance;

        private static int _GetAvailableVisualComponentsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAvailableLanguageSetsDelegateInstance;

        private static int _GetAvailableLanguageSetsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        /// <summary>
        /// Delegate shape for the per-counter hooks: object address, counter type, then a pointer
        /// to the result.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_FREngine_VolumeRefreshingPeriodEnumPtr _GetVolumeRefreshingPeriodDelegateInstance;

        /// <summary>
        /// Target of slot 14 (_Thunks[7]), the first of three per-counter slots; slots 15 and 16
        /// follow with the same counter-type argument.
        /// </summary>
        private static int _GetVolumeRefreshingPeriodDelegateHook(global::System.IntPtr __instance, global::FREngine.LicenseCounterTypeEnum CounterType, global::FREngine.VolumeRefreshingPeriodEnum* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr _GetVolumeDelegateInstance;

        private static int _GetVolumeDelegateHook(global::System.IntPtr __instance, global::FREngine.LicenseCounterTypeEnum CounterType, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr _GetVolumeRemainingDelegateInstance;

        private static int _GetVolumeRemainingDelegateHook(global::System.IntPtr __instance, global::FREngine.LicenseCounterTypeEnum CounterType, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr_intPtr_intPtr_boolPtr _ExpirationDateDelegateInstance;

        /// <summary>
        /// Target of slot 17 (_Thunks[10]); the year, month and day arrive as pointers and the
        /// time-limitation flag as a ref bool.
        /// </summary>
        private static int _ExpirationDateDelegateHook(global::System.IntPtr __instance, int* Year, int* Month, int* Day, ref bool HasTimeLimitation)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetSerialNumberDelegateInstance;

        /// <summary>
        /// Target of slot 18 (_Thunks[11]); the string result is passed by ref rather than through
        /// a raw pointer.
        /// </summary>
        private static int _GetSerialNumberDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetAllowedCoresCountDelegateInstance;

        private static int _GetAllowedCoresCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetMinimumCoresCountPerInstanceDelegateInstance;

        private static int _GetMinimumCoresCountPerInstanceDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetCustomerProjectIdDelegateInstance;

        private static int _GetCustomerProjectIdDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_FREngine_LicenseCounterTypeEnum_intPtr_intPtr_intPtr _VolumeRefreshingDateDelegateInstance;

        /// <summary>
        /// Target of slot 22 (_Thunks[15]), the last of the 23 entries, at byte offset 176.
        /// </summary>
        private static int _VolumeRefreshingDateDelegateHook(global::System.IntPtr __instance, global::FREngine.LicenseCounterTypeEnum CounterType, int* Year, int* Month, int* Day)
        {
            return default;
        }

        /// <summary>
        /// One managed vtable shared by every allocating instance; index 0 points to a 184-byte
        /// block from AllocHGlobal.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Sixteen native-callable pointers, one per hook, in the order of slots 7 through 22.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed vtable on this instance in three steps: it records the original
        /// table, builds the shared thunks and table on first use, and then overwrites the object's
        /// first word. With destructorOnly set to true it stops after recording the original table,
        /// leaving the native vtable in place.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // The table is already recorded, as happens for adopted pointers, so the instance
            // keeps whatever vtable it has.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Built once per process; the hooks are static, so one set of pointers serves every
            // instance, and the object is told apart by the __instance argument.
            if (_Thunks == null)
            {
                _Thunks = new void*[16];
                // Using += on a null delegate field simply assigns the hook;
                // GetFunctionPointerForDelegate then yields the unmanaged entry stored at the
                // matching _Thunks index.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetAvailableTextTypesDelegateInstance += _GetAvailableTextTypesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetAvailableTextTypesDelegateInstance).ToPointer();
                _GetAvailableBarcodeModulesDelegateInstance += _GetAvailableBarcodeModulesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetAvailableBarcodeModulesDelegateInstance).ToPointer();
                _GetAvailableEngineModulesDelegateInstance += _GetAvailableEngineModulesDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetAvailableEngineModulesDelegateInstance).ToPointer();
                _GetAvailableExportFormatsDelegateInstance += _GetAvailableExportFormatsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAvailableExportFormatsDelegateInstance).ToPointer();
                _GetAvailableVisualComponentsDelegateInstance += _GetAvailableVisualComponentsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAvailableVisualComponentsDelegateInstance).ToPointer();
                _GetAvailableLanguageSetsDelegateInstance += _GetAvailableLanguageSetsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAvailableLanguageSetsDelegateInstance).ToPointer();
                _GetVolumeRefreshingPeriodDelegateInstance += _GetVolumeRefreshingPeriodDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetVolumeRefreshingPeriodDelegateInstance).ToPointer();
                _GetVolumeDelegateInstance += _GetVolumeDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetVolumeDelegateInstance).ToPointer();
                _GetVolumeRemainingDelegateInstance += _GetVolumeRemainingDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetVolumeRemainingDelegateInstance).ToPointer();
                _ExpirationDateDelegateInstance += _ExpirationDateDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_ExpirationDateDelegateInstance).ToPointer();
                _GetSerialNumberDelegateInstance += _GetSerialNumberDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetSerialNumberDelegateInstance).ToPointer();
                _GetAllowedCoresCountDelegateInstance += _GetAllowedCoresCountDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetAllowedCoresCountDelegateInstance).ToPointer();
                _GetMinimumCoresCountPerInstanceDelegateInstance += _GetMinimumCoresCountPerInstanceDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetMinimumCoresCountPerInstanceDelegateInstance).ToPointer();
                _GetCustomerProjectIdDelegateInstance += _GetCustomerProjectIdDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetCustomerProjectIdDelegateInstance).ToPointer();
                _VolumeRefreshingDateDelegateInstance += _VolumeRefreshingDateDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_VolumeRefreshingDateDelegateInstance).ToPointer();
            }
            // Built from the first instance that reaches this point, so its seven copied slots
            // come from that instance's original table and are reused for all later instances.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 8 bytes times 23 slots gives 184 bytes. Slots 0 to 6 (offsets 0 to 48) copy the
                // original entries, and slots 7 to 22 (offsets 56 to 176) hold _Thunks[0] to [15].
                // For example, offset 120 / 8 is slot 15, which holds _Thunks[8], the volume hook.
                var vfptr0 = Marshal.AllocHGlobal(8 * 23);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[0];
                *(void**)(vfptr0 + 8) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[1];
                *(void**)(vfptr0 + 16) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[2];
                *(void**)(vfptr0 + 24) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[3];
                *(void**)(vfptr0 + 32) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[4];
                *(void**)(vfptr0 + 40) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[5];
                *(void**)(vfptr0 + 48) = ((void**)((void**) new global::System.IntPtr((void*) ((void**) __Instance)[0]) + 0))[6];
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
                *(void**)(vfptr0 + 168) = _Thunks[14];
                *(void**)(vfptr0 + 176) = _Thunks[15];
            }
            *((void**)__Instance + 0) = __ManagedVTables[0];
            }
        }
    }

    public unsafe abstract partial class ILicense
    {
        /// <summary>
        /// Allocates an 8-byte native block, marks it owned and registers it in the map before the
        /// vtable is installed, so the map entry already exists when the new table comes into use.
        /// </summary>
        private protected ILicense()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes destructorOnly as true only when the runtime type's full name is exactly
            // FREngine.ILicense; any other type name gets the full managed vtable.
            SetupVTables(GetType().FullName == "FREngine.ILicense");
        }

        /// <summary>
        /// Requires a non-null source, then allocates and registers a fresh block the same way as
        /// the parameterless constructor.
        /// </summary>
        private protected ILicense(ILicense _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ILicense.__Internal*) __Instance) = *((ILicense.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ILicense");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
    }

    public unsafe abstract partial class ILicense
    {
        /// <summary>
        /// Each property read calls its abstract getter again, so values are never cached and
        /// always reflect what the subclass returns at that moment.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int AvailableTextTypes
        {
            get
            {
                return GetAvailableTextTypes();
            }
        }

        public int AvailableBarcodeModules
        {
            get
            {
                return GetAvailableBarcodeModules();
            }
        }

        public int AvailableEngineModules
        {
            get
            {
                return GetAvailableEngineModules();
            }
        }

        public int AvailableExportFormats
        {
            get
            {
                return GetAvailableExportFormats();
            }
        }

        public int AvailableVisualComponents
        {
            get
            {
                return GetAvailableVisualComponents();
            }
        }

        public int AvailableLanguageSets
        {
            get
            {
                return GetAvailableLanguageSets();
            }
        }

        public string SerialNumber
        {
            get
            {
                return GetSerialNumber();
            }
        }

        public int AllowedCoresCount
        {
            get
            {
                return GetAllowedCoresCount();
            }
        }

        public int MinimumCoresCountPerInstance
        {
            get
            {
                return GetMinimumCoresCountPerInstance();
            }
        }

        public string CustomerProjectId
        {
            get
            {
                return GetCustomerProjectId();
            }
        }

        /// <summary>
        /// Equality is by native address: two distinct wrappers over the same pointer are equal,
        /// two nulls are equal, and a null never equals a non-null wrapper.
        /// </summary>
        public static bool operator ==(ILicense obj1, ILicense obj2)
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

        public static bool operator !=(ILicense obj1, ILicense obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects that are not an ILicense give false; otherwise the result comes from
        /// ==, and so from the native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var __obj = obj as ILicense;
            return !ReferenceEquals(__obj, null) && __obj == this;
        }

        /// <summary>
        /// Hashes the native address, which matches ==, so wrappers that compare equal also hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        public abstract IEngine GetApplication();

        public abstract int GetAvailableTextTypes();

        public abstract int GetAvailableBarcodeModules();

        public abstract int GetAvailableEngineModules();

        public abstract int GetAvailableExportFormats();

        public abstract int GetAvailableVisualComponents();

        public abstract int GetAvailableLanguageSets();

        /// <summary>
        /// Per-counter queries take a LicenseCounterTypeEnum argument, so they stay methods rather
        /// than properties; they line up with the hooks at slots 14 to 16.
        /// </summary>
        public abstract VolumeRefreshingPeriodEnum get_VolumeRefreshingPeriod(LicenseCounterTypeEnum CounterType);

        public abstract int get_Volume(LicenseCounterTypeEnum CounterType);

        public abstract int get_VolumeRemaining(LicenseCounterTypeEnum CounterType);

        /// <summary>
        /// Returns a flag and fills the date through ref parameters, matching the slot-17 hook's
        /// three pointers plus its ref bool.
        /// </summary>
        public abstract bool ExpirationDate(ref int Year, ref int Month, ref int Day);

        public abstract string GetSerialNumber();

        public abstract int GetAllowedCoresCount();

        public abstract int GetMinimumCoresCountPerInstance();

        public abstract string GetCustomerProjectId();

        /// <summary>
        /// Fills the year, month and day for the given counter through ref parameters and returns
        /// nothing; it lines up with the slot-22 hook.
        /// </summary>
        public abstract void VolumeRefreshingDate(LicenseCounterTypeEnum CounterType, ref int Year, ref int Month, ref int Day);
    }
}
