/*
 * Wraps a native scan-source capabilities object so that a .NET subclass can supply the answers.
 * Each wrapper holds the address of an 8-byte native block whose first word is a vtable pointer.
 * The allocating constructors register the wrapper in NativeToManagedMap and call SetupVTables.
 * That builds one shared 21-slot vtable: seven entries are copied from an existing table and
 * fourteen point to delegate thunks. The public properties forward to abstract getters that
 * derived classes implement, wrappers built over an existing native pointer keep that object's own
 * table, and equality and hashing follow the native address rather than the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    #nullable disable

    /// <summary>Managed wrapper for the native <see cref="IScanSourceCapabilities"/> type.</summary>
    public unsafe abstract partial class IScanSourceCapabilities : IDisposable
    {
        /// <summary>
        /// Address of the native block; it stays zero when the pointer constructor receives a null
        /// pointer, because that constructor returns before assigning it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Lookup from native address to wrapper, shared by all instances; only the two allocating
        /// constructors add entries, and the pointer-wrapping constructor adds none.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSourceCapabilities> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSourceCapabilities>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Wraps an existing native object through the nested internal subclass, passing the raw
        /// pointer on unchanged.
        /// </summary>
        internal static IScanSourceCapabilities __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IScanSourceCapabilitiesInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native struct by value.
        /// </summary>
        internal static IScanSourceCapabilities __CreateInstance(IScanSourceCapabilities.__Internal native, bool skipVTables = false)
        {
            return new IScanSourceCapabilitiesInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Holds the vtable pointer read from the instance before any replacement; SetupVTables
        /// treats a non-null value as already set up and returns at once.
        /// </summary>
        private protected unsafe void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose native block was allocated here with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// For a null pointer the wrapper keeps a zero __Instance and null __OriginalVTables.
        /// Otherwise the current vtable is recorded, so any later SetupVTables call returns early
        /// and the existing native object keeps its own table.
        /// </summary>
        private protected unsafe IScanSourceCapabilities(void* native, bool skipVTables = false)
        {
            if (native == (void*)0)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }
        
        /// <summary>
        /// Allocates sizeof(__Internal), which is 8 bytes, and registers the wrapper under that
        /// address before the vtable is installed.
        /// </summary>
        private protected IScanSourceCapabilities()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so the runtime type is always a derived one whose full name
            // differs from this string; the full thunk table is then installed, and
            // destructor-only mode applies only on an exact name match.
            SetupVTables(GetType().FullName == "FREngine.IScanSourceCapabilities");
        }


        /// <summary>
        /// Allocates and registers exactly like the parameterless constructor; the map entry is
        /// written after the null check, so a null argument throws before any address is
        /// registered.
        /// </summary>
        private protected IScanSourceCapabilities(IScanSourceCapabilities _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IScanSourceCapabilities.__Internal*) __Instance) = *((IScanSourceCapabilities.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IScanSourceCapabilities");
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
        /// Static delegate fields keep each hook delegate reachable, so the function pointers taken
        /// from them in SetupVTables stay callable by native code; there is one field per thunk, in
        /// _Thunks order.
        /// </summary>
        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetResolutionsDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetColorModesDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBrightnessControlsDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPaperSizesDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetPaperFeedModesDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetHasDuplexModeDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetMaxPaperWidthDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetMaxPaperHeightDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetRotationEnabledDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRotationAnglesDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnum_intPtr _GetCompressionsDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetDiscardBlankPagesSupportedDelegateInstance;
        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetCorrectSkewSupportedDelegateInstance;
        
        /// <summary>
        /// One unmanaged vtable shared by every instance, built on the first full SetupVTables call
        /// and then written into each new instance.
        /// </summary>
        private static void*[] __ManagedVTables = null;
        
        /// <summary>
        /// Native-callable pointers for the fourteen hooks; entry n is placed at vtable slot 7 + n.
        /// </summary>
        private static void*[] _Thunks = null;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Each abstract getter is what a derived class implements, and the matching property below
        /// calls it on every read, with no caching.
        /// </summary>
        public abstract IEngine GetApplication();
        
        public abstract IIntsCollection GetResolutions();
        
        public abstract global::System.Int32 GetColorModes();
        
        public abstract global::System.Int32 GetBrightnessControls();
        
        public abstract IIntsCollection GetPaperSizes();
        
        public abstract global::System.Int32 GetPaperFeedModes();
        
        public abstract global::System.Boolean GetHasDuplexMode();
        
        public abstract global::System.Int32 GetMaxPaperWidth();
        
        public abstract global::System.Int32 GetMaxPaperHeight();
        
        public abstract global::System.Boolean GetRotationEnabled();
        
        public abstract global::System.Int32 GetRotationAngles();
        
        /// <summary>
        /// Takes the colour mode whose compression options are wanted; it has no property wrapper
        /// because it needs an argument.
        /// </summary>
        public abstract global::System.Int32 get_Compressions(global::FREngine.ScanColorModeEnum ColorMode);
        
        public abstract global::System.Boolean GetDiscardBlankPagesSupported();
        
        public abstract global::System.Boolean GetCorrectSkewSupported();
        
        /// <summary>
        /// Every property forwards directly to its abstract getter, so each read reaches the
        /// derived implementation again.
        /// </summary>
        public IEngine Application
        {
            get
            {
              return GetApplication();
            }
        }
        
        public IIntsCollection Resolutions
        {
            get
            {
              return GetResolutions();
            }
        }
        
        public global::System.Int32 ColorModes
        {
            get
            {
              return GetColorModes();
            }
        }
        
        public global::System.Int32 BrightnessControls
        {
            get
            {
              return GetBrightnessControls();
            }
        }
        
        public IIntsCollection PaperSizes
        {
            get
            {
              return GetPaperSizes();
            }
        }
        
        public global::System.Int32 PaperFeedModes
        {
            get
            {
              return GetPaperFeedModes();
            }
        }
        
        public global::System.Boolean HasDuplexMode
        {
            get
            {
              return GetHasDuplexMode();
            }
        }
        
        public global::System.Int32 MaxPaperWidth
        {
            get
            {
              return GetMaxPaperWidth();
            }
        }
        
        public global::System.Int32 MaxPaperHeight
        {
            get
            {
              return GetMaxPaperHeight();
            }
        }
        
        public global::System.Boolean RotationEnabled
        {
            get
            {
              return GetRotationEnabled();
            }
        }
        
        public global::System.Int32 RotationAngles
        {
            get
            {
              return GetRotationAngles();
            }
        }
        
        public global::System.Boolean DiscardBlankPagesSupported
        {
            get
            {
              return GetDiscardBlankPagesSupported();
            }
        }
        
        public global::System.Boolean CorrectSkewSupported
        {
            get
            {
              return GetCorrectSkewSupported();
            }
        }

        
        /// <summary>
        /// Native entry placed at vtable slot 7; like the other hooks in this class, it returns 0
        /// as its status and does no wrapper lookup.
        /// </summary>
        private static global::System.Int32 _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetResolutionsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        
        private static global::System.Int32 _GetColorModesDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetBrightnessControlsDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        
        
        private static global::System.Int32 _GetPaperSizesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetPaperFeedModesDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        

        /// <summary>
        /// Boolean results arrive as a ref parameter, while the integer hooks receive a raw Int32
        /// pointer.
        /// </summary>
        private static global::System.Int32 _GetHasDuplexModeDelegateHook(global::System.IntPtr __instance, ref global::System.Boolean Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetMaxPaperWidthDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetMaxPaperHeightDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetRotationEnabledDelegateHook(global::System.IntPtr __instance, ref global::System.Boolean Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetRotationAnglesDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }
        

        /// <summary>
        /// Entry at slot 18; the colour mode arrives as a plain enum value ahead of the result
        /// pointer.
        /// </summary>
        private static global::System.Int32 _GetCompressionsDelegateHook(global::System.IntPtr __instance, ScanColorModeEnum ColorMode, global::System.Int32* Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetDiscardBlankPagesSupportedDelegateHook(global::System.IntPtr __instance, ref global::System.Boolean Result)
        {
            return 0;
        }
        

        private static global::System.Int32 _GetCorrectSkewSupportedDelegateHook(global::System.IntPtr __instance, ref global::System.Boolean Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Order matters here. The current table pointer is saved first so slots 0–6 can be copied
        /// from it, then the thunks and the shared table are built once, and only then is the
        /// instance pointed at the new table. A second call on the same wrapper stops at the first
        /// check.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            // Destructor-only mode records the original table and leaves the instance's vtable
            // pointer unchanged.
            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            // Thunks are created once for all instances, and later calls reuse them.
            if (_Thunks == null)
            {
                _Thunks = new void*[14];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetResolutionsDelegateInstance += _GetResolutionsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetResolutionsDelegateInstance).ToPointer();
                _GetColorModesDelegateInstance += _GetColorModesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetColorModesDelegateInstance).ToPointer();
                _GetBrightnessControlsDelegateInstance += _GetBrightnessControlsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetBrightnessControlsDelegateInstance).ToPointer();
                _GetPaperSizesDelegateInstance += _GetPaperSizesDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizesDelegateInstance).ToPointer();
                _GetPaperFeedModesDelegateInstance += _GetPaperFeedModesDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetPaperFeedModesDelegateInstance).ToPointer();
                _GetHasDuplexModeDelegateInstance += _GetHasDuplexModeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetHasDuplexModeDelegateInstance).ToPointer();
                _GetMaxPaperWidthDelegateInstance += _GetMaxPaperWidthDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetMaxPaperWidthDelegateInstance).ToPointer();
                _GetMaxPaperHeightDelegateInstance += _GetMaxPaperHeightDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetMaxPaperHeightDelegateInstance).ToPointer();
                _GetRotationEnabledDelegateInstance += _GetRotationEnabledDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetRotationEnabledDelegateInstance).ToPointer();
                _GetRotationAnglesDelegateInstance += _GetRotationAnglesDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetRotationAnglesDelegateInstance).ToPointer();
                _GetCompressionsDelegateInstance += _GetCompressionsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetCompressionsDelegateInstance).ToPointer();
                _GetDiscardBlankPagesSupportedDelegateInstance += _GetDiscardBlankPagesSupportedDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetDiscardBlankPagesSupportedDelegateInstance).ToPointer();
                _GetCorrectSkewSupportedDelegateInstance += _GetCorrectSkewSupportedDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetCorrectSkewSupportedDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // 21 slots of 8 bytes each: 7 are copied from the table of whichever instance
                // first reaches this block, and 14 hold thunks. For example, _Thunks[0] lands at
                // offset 56 = 7 × 8, _Thunks[11] at 144 = 18 × 8 and _Thunks[13] at 160 = 20 × 8.
                var vfptr0 = Marshal.AllocHGlobal(21 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (0 * 8)));
                *(void**)(vfptr0 + 8) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (1 * 8)));
                *(void**)(vfptr0 + 16) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (2 * 8)));
                *(void**)(vfptr0 + 24) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (3 * 8)));
                *(void**)(vfptr0 + 32) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (4 * 8)));
                *(void**)(vfptr0 + 40) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (5 * 8)));
                *(void**)(vfptr0 + 48) = *(void**)((new IntPtr((void*) *((void**) __Instance)) + 0 + (6 * 8)));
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
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        // True if C# wrapper and C++ both have the same pointer
        public static bool operator ==(IScanSourceCapabilities obj1, IScanSourceCapabilities obj2)
        {
            // Two nulls compare equal, and exactly one null compares unequal.
            if (obj1 is null && obj2 is null)
            {
                return true;
            }

            if (obj1 is null != obj2 is null)
            {
                return false;
            }

            // Two distinct wrappers around the same native address are equal.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IScanSourceCapabilities obj1, IScanSourceCapabilities obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Non-wrapper objects are unequal; otherwise this defers to ==, so Equals agrees with
        /// native-address identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (obj is not IScanSourceCapabilities)
            {
                return false;
            }
            var item = obj as IScanSourceCapabilities;
            return !ReferenceEquals(item, null) && item == this;

        }

        /// <summary>
        /// Hashes the native address so the result stays consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
                return __Instance.GetHashCode();
        }

        /// <summary>
        /// Mirrors the native layout of a single 8-byte vtable pointer at offset 0; the allocating
        /// constructors size their block from this.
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
            EntryPoint="??0IScanSourceCapabilities@@QEAA@XZ")]
            [SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor that takes the target address and the source object's
            /// address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IScanSourceCapabilities@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

    }
}
