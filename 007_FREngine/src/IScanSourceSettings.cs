/*
 * Wraps a native scanner settings object behind managed properties, and lets a managed subclass
 * stand in for one by giving native code a function table that points at managed callbacks. Each
 * property simply forwards to an abstract Get/Put pair that a subclass implements. The owning
 * constructors allocate the native object memory, record the wrapper in a process-wide pointer map
 * and call SetupVTables. SetupVTables builds one static set of 37 callback thunks and one static
 * 44-slot table, both shared by every instance, and points each object's first word at that table.
 * Equality and hashing go by the native pointer, not by wrapper identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe partial class IScanSourceSettings : IDisposable
    {
        /// <summary>
        /// Native layout of the object: 8 bytes holding nothing but the function-table pointer,
        /// which is why allocating sizeof(__Internal) is enough for a full object.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// First word of the object; SetupVTables reads the existing table through it and then
            /// overwrites it with the managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imported from the FREngine library by its exported entry point; takes the memory to
            /// construct into and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSourceSettings@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Same as ctor but also takes the source object to copy from, matching the managed
            /// copy constructor's argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSourceSettings@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }


        /// <summary>
        /// Address of the native object this wrapper stands for; comparisons, hashing and table
        /// setup all go through it, and it stays IntPtr.Zero when a wrapper is made from a null
        /// pointer.
        /// </summary>
        internal System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Shared across threads and across all instances, keyed by native address so a pointer
        /// coming back from native code can be mapped to its managed wrapper; the owning
        /// constructors add themselves here, and a later wrapper for the same address replaces the
        /// earlier entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSourceSettings> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IScanSourceSettings>();

        /// <summary>
        /// Wraps a native pointer that already exists, through the concrete
        /// IScanSourceSettingsInternal subclass, since this class is abstract and cannot be created
        /// directly.
        /// </summary>
        internal static IScanSourceSettings __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IScanSourceSettingsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the struct by value, so the callee receives a copy of the 8-byte layout rather
        /// than the caller's native object.
        /// </summary>
        internal static IScanSourceSettings __CreateInstance(global::FREngine.IScanSourceSettings.__Internal native, bool skipVTables = false)
        {
            return new IScanSourceSettingsInternal(native, skipVTables);
        }

        /// <summary>
        /// Non-owning wrapper: it neither allocates nor adds itself to NativeToManagedMap, and
        /// because it fills __OriginalVTables, any later SetupVTables call returns early, so the
        /// native object keeps its own table.
        /// </summary>
        private protected IScanSourceSettings(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper with __Instance left at zero and no recorded table;
            // nothing is dereferenced.
            if ((__Internal*) native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Remembers the object's current table pointer, which also marks the table as already
            // set up.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Owning constructor used when a managed subclass implements the interface: the object
        /// memory comes from the unmanaged heap, so it is not moved or collected by the garbage
        /// collector.
        /// </summary>
        private protected IScanSourceSettings()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSourceSettings.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables runs, so the map entry exists by the time the
            // object's table points at managed thunks.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly the base class
            // name; for any subclass it is false, so the full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IScanSourceSettings");
        }

        /// <summary>
        /// Allocates and registers a fresh native object just like the default constructor.
        /// </summary>
        private protected IScanSourceSettings(global::FREngine.IScanSourceSettings _0)
        {
            // This check runs before the allocation and map insertion below, so it guards all of
            // the setup.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSourceSettings.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IScanSourceSettings.__Internal*) __Instance) = *((IScanSourceSettings.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IScanSourceSettings");
        }


        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the table pointer the object had before SetupVTables replaced it; being non-null
        /// is also what makes SetupVTables a no-op on a second call.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only for wrappers whose memory was allocated here with AllocHGlobal; the
        /// constructor that wraps an existing pointer leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;


        // Get pointer to IScanApplication.
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Read-only; every read calls GetApplication again, so the result is whatever the
        /// implementation returns at that moment.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }




        // Get Rotation angle.
        public abstract global::FREngine.ScanRotationAngleEnum GetRotationAngle();

        // Put Rotation angle.
        public abstract void PutRotationAngle(global::FREngine.ScanRotationAngleEnum Value);

        /// <summary>
        /// Like every property below, it stores nothing in the wrapper: the getter and setter go
        /// straight to the abstract methods, so values live wherever the subclass keeps them.
        /// </summary>
        public ScanRotationAngleEnum RotationAngle
        {
            get
            {
                return GetRotationAngle();
            }

            set
            {
                PutRotationAngle(value);
            }
        }




        // Get Resolution of the scaning image, in DPI.
        public abstract int GetResolution();

        // Resolution of the scaning image, in DPI.
        public abstract void PutResolution(int Value);

        /// <summary>
        /// An int with no range check in the wrapper; any value, zero or negative included, is
        /// passed to PutResolution unchanged.
        /// </summary>
        public int Resolution
        {
            get
            {
                return GetResolution();
            }

            set
            {
                PutResolution(value);
            }
        }




        // Get Predefined paper size.
        public abstract global::FREngine.ScanPaperSizeEnum GetPaperSize();

        // Predefined paper size.
        public abstract void PutPaperSize(global::FREngine.ScanPaperSizeEnum Value);

        /// <summary>
        /// Forwards the enum value unchanged, with no check that it is a defined member.
        /// </summary>
        public ScanPaperSizeEnum PaperSize
        {
            get
            {
                return GetPaperSize();
            }

            set
            {
                PutPaperSize(value);
            }
        }




        // Get left edge of the Window of interest, in pixels Default value is 0.
        public abstract int GetPaperLeft();

        // left edge of the Window of interest, in pixels Default value is 0.
        public abstract void PutPaperLeft(int Value);

        /// <summary>
        /// Each edge of the window is a separate call, so setting all four margins means four
        /// independent Put calls with no grouping between them.
        /// </summary>
        public int PaperLeft
        {
            get
            {
                return GetPaperLeft();
            }

            set
            {
                PutPaperLeft(value);
            }
        }




        // Get top edge of the Window of interest, in pixels Default value is 0.
        public abstract int GetPaperTop();

        // top edge of the Window of interest, in pixels Default value is 0.
        public abstract void PutPaperTop(int Value);

        public int PaperTop
        {
            get
            {
                return GetPaperTop();
            }

            set
            {
                PutPaperTop(value);
            }
        }




        // Get right edge of the Window of interest in pixels Default value is 0.
        public abstract int GetPaperRight();

        // right edge of the Window of interest in pixels Default value is 0.
        public abstract void PutPaperRight(int Value);

        public int PaperRight
        {
            get
            {
                return GetPaperRight();
            }

            set
            {
                PutPaperRight(value);
            }
        }




        // Get Bottom edge of the Window of interest, in pixels Default value is 0.
        public abstract int GetPaperBottom();

        // Bottom edge of the Window of interest, in pixels Default value is 0.
        public abstract void PutPaperBottom(int Value);

        public int PaperBottom
        {
            get
            {
                return GetPaperBottom();
            }

            set
            {
                PutPaperBottom(value);
            }
        }




        // Get Brightness control.
        public abstract global::FREngine.ScanBrightnessControlEnum GetBrightnessControl();

        // Put Brightness control.
        public abstract void PutBrightnessControl(global::FREngine.ScanBrightnessControlEnum Value);

        /// <summary>
        /// BrightnessControl and Brightness are separate settings with their own Get/Put pairs; the
        /// wrapper does not tie one to the other.
        /// </summary>
        public ScanBrightnessControlEnum BrightnessControl
        {
            get
            {
                return GetBrightnessControl();
            }

            set
            {
                PutBrightnessControl(value);
            }
        }




        // Get brightness value.
        public abstract int GetBrightness();

        // Put brightness value.
        public abstract void PutBrightness(int Value);

        public int Brightness
        {
            get
            {
                return GetBrightness();
            }

            set
            {
                PutBrightness(value);
            }
        }




        // Get Color mode of image.
        public abstract global::FREngine.ScanColorModeEnum GetColorMode();

        // Color mode of image.
        public abstract void PutColorMode(global::FREngine.ScanColorModeEnum Value);

        public ScanColorModeEnum ColorMode
        {
            get
            {
                return GetColorMode();
            }

            set
            {
                PutColorMode(value);
            }
        }




        // Get Paper feed mode.
        public abstract global::FREngine.ScanPaperFeedModeEnum GetPaperFeedMode();

        // Paper feed mode.
        public abstract void PutPaperFeedMode(global::FREngine.ScanPaperFeedModeEnum Value);

        public ScanPaperFeedModeEnum PaperFeedMode
        {
            get
            {
                return GetPaperFeedMode();
            }

            set
            {
                PutPaperFeedMode(value);
            }
        }




        // Get Pause between pages mode.
        public abstract global::FREngine.ScanPauseModeEnum GetPauseBetweenPagesMode();

        // Pause between pages mode.
        public abstract void PutPauseBetweenPagesMode(global::FREngine.ScanPauseModeEnum Value);

        public ScanPauseModeEnum PauseBetweenPagesMode
        {
            get
            {
                return GetPauseBetweenPagesMode();
            }

            set
            {
                PutPauseBetweenPagesMode(value);
            }
        }




        // Get Timeout for automatic page feed, in milliseconds If 0 - scanner will wait for the next sheet forever.
        public abstract int GetDelay();

        // Timeout for automatic page feed, in milliseconds If 0 - scanner will wait for the next sheet forever.
        public abstract void PutDelay(int Value);

        /// <summary>
        /// Passed through as-is, so the zero case in the comment above is handled by the
        /// implementation, not by the wrapper.
        /// </summary>
        public int Delay
        {
            get
            {
                return GetDelay();
            }

            set
            {
                PutDelay(value);
            }
        }




        // Get Duplex mode. Default value is false (one-size scanning mode).
        public abstract bool GetDuplexMode();

        // Duplex mode. Default value is false (one-size scanning mode).
        public abstract void PutDuplexMode(bool Value);

        /// <summary>
        /// Bool settings here (duplex, multiple images, blank pages, skew) all forward directly,
        /// with no defaulting in the wrapper itself.
        /// </summary>
        public bool DuplexMode
        {
            get
            {
                return GetDuplexMode();
            }

            set
            {
                PutDuplexMode(value);
            }
        }




        // Get Compression mode.
        public abstract global::FREngine.ScanCompressionTypeEnum GetCompressionType();

        // Compression mode.
        public abstract void PutCompressionType(global::FREngine.ScanCompressionTypeEnum Value);

        public ScanCompressionTypeEnum CompressionType
        {
            get
            {
                return GetCompressionType();
            }

            set
            {
                PutCompressionType(value);
            }
        }




        // Get Allow scanning of more than one images from one scan process.
        public abstract bool GetMultipleImagesEnabled();

        // Allow scanning of more than one images from one scan process.
        public abstract void PutMultipleImagesEnabled(bool Value);

        public bool MultipleImagesEnabled
        {
            get
            {
                return GetMultipleImagesEnabled();
            }

            set
            {
                PutMultipleImagesEnabled(value);
            }
        }




        // Get Discard blank pages from scanned images. Default value is false (all images saved).
        public abstract bool GetDiscardBlankPages();

        // Discard blank pages from scanned images. Default value is false (all images saved).
        public abstract void PutDiscardBlankPages(bool Value);

        public bool DiscardBlankPages
        {
            get
            {
                return GetDiscardBlankPages();
            }

            set
            {
                PutDiscardBlankPages(value);
            }
        }




        // Get Correct skew.
        public abstract bool GetCorrectSkew();

        // Put Correct skew.
        public abstract void PutCorrectSkew(bool Value);

        public bool CorrectSkew
        {
            get
            {
                return GetCorrectSkew();
            }

            set
            {
                PutCorrectSkew(value);
            }
        }




        #region VTables




        /// <summary>
        /// Kept in a static field so the delegate behind the native function pointer stays
        /// reachable; Marshal.GetFunctionPointerForDelegate requires the delegate to stay alive for
        /// as long as native code may call the pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Entry point native code reaches through table slot 7; it receives the raw object pointer
        /// and an out-pointer, and returns an int status to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnumPtr _GetRotationAngleDelegateInstance;

        /// <summary>
        /// Getter hooks take a pointer to caller-owned storage for the value, while the matching
        /// Put hooks take the value itself.
        /// </summary>
        private static int _GetRotationAngleDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanRotationAngleEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanRotationAngleEnum _PutRotationAngleDelegateInstance;

        private static int _PutRotationAngleDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanRotationAngleEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetResolutionDelegateInstance;

        private static int _GetResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutResolutionDelegateInstance;

        private static int _PutResolutionDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnumPtr _GetPaperSizeDelegateInstance;

        private static int _GetPaperSizeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPaperSizeEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPaperSizeEnum _PutPaperSizeDelegateInstance;

        private static int _PutPaperSizeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPaperSizeEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPaperLeftDelegateInstance;

        private static int _GetPaperLeftDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPaperLeftDelegateInstance;

        private static int _PutPaperLeftDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPaperTopDelegateInstance;

        private static int _GetPaperTopDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPaperTopDelegateInstance;

        private static int _PutPaperTopDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPaperRightDelegateInstance;

        private static int _GetPaperRightDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPaperRightDelegateInstance;

        private static int _PutPaperRightDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPaperBottomDelegateInstance;

        private static int _GetPaperBottomDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPaperBottomDelegateInstance;

        private static int _PutPaperBottomDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnumPtr _GetBrightnessControlDelegateInstance;

        private static int _GetBrightnessControlDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanBrightnessControlEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanBrightnessControlEnum _PutBrightnessControlDelegateInstance;

        private static int _PutBrightnessControlDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanBrightnessControlEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBrightnessDelegateInstance;

        private static int _GetBrightnessDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutBrightnessDelegateInstance;

        private static int _PutBrightnessDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnumPtr _GetColorModeDelegateInstance;

        private static int _GetColorModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanColorModeEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnum _PutColorModeDelegateInstance;

        private static int _PutColorModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanColorModeEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnumPtr _GetPaperFeedModeDelegateInstance;

        private static int _GetPaperFeedModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPaperFeedModeEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPaperFeedModeEnum _PutPaperFeedModeDelegateInstance;

        private static int _PutPaperFeedModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPaperFeedModeEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnumPtr _GetPauseBetweenPagesModeDelegateInstance;

        private static int _GetPauseBetweenPagesModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPauseModeEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanPauseModeEnum _PutPauseBetweenPagesModeDelegateInstance;

        private static int _PutPauseBetweenPagesModeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanPauseModeEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetDelayDelegateInstance;

        private static int _GetDelayDelegateHook(global::System.IntPtr __instance, int* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutDelayDelegateInstance;

        private static int _PutDelayDelegateHook(global::System.IntPtr __instance, int Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDuplexModeDelegateInstance;

        /// <summary>
        /// Bool getters use ref bool instead of a raw pointer, so the marshaller maps the native
        /// out-pointer to a managed reference.
        /// </summary>
        private static int _GetDuplexModeDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDuplexModeDelegateInstance;

        private static int _PutDuplexModeDelegateHook(global::System.IntPtr __instance, bool Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnumPtr _GetCompressionTypeDelegateInstance;

        private static int _GetCompressionTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanCompressionTypeEnum* Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ScanCompressionTypeEnum _PutCompressionTypeDelegateInstance;

        private static int _PutCompressionTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ScanCompressionTypeEnum Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetMultipleImagesEnabledDelegateInstance;

        private static int _GetMultipleImagesEnabledDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutMultipleImagesEnabledDelegateInstance;

        private static int _PutMultipleImagesEnabledDelegateHook(global::System.IntPtr __instance, bool Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDiscardBlankPagesDelegateInstance;

        private static int _GetDiscardBlankPagesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDiscardBlankPagesDelegateInstance;

        private static int _PutDiscardBlankPagesDelegateHook(global::System.IntPtr __instance, bool Value)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCorrectSkewDelegateInstance;

        private static int _GetCorrectSkewDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {


            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutCorrectSkewDelegateInstance;

        private static int _PutCorrectSkewDelegateHook(global::System.IntPtr __instance, bool Value)
        {


            return 0;
        }

        /// <summary>
        /// One table shared by all instances, built once from the first instance's table and reused
        /// by every later one.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 37 hooks, in the order the interface's methods appear; index i
        /// ends up in table slot i + 7.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Redirects the object's native table to managed thunks; it runs at most once per instance
        /// and builds the shared thunks and table on first use.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Returns early for wrappers of existing native objects and on repeat calls, since
            // those already have a recorded original table.
            if (__OriginalVTables != null)
                return;
            
            // Saved before the pointer is overwritten at the end of this method, so the old table
            // stays reachable.
            __OriginalVTables = new void*[] { *(void**) __Instance };

            // Records the original table but leaves the object's own table pointer unchanged.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Both static arrays are built lazily, so the first instance that reaches this point
            // pays the cost and later instances only rewrite their own first word.
            if (_Thunks == null) {
                // 37 entries, one for GetApplication plus a Get/Put pair for each of the 18
                // settings (1 + 18 × 2 = 37).
                _Thunks = new void*[37];
                // Adding a method to a null delegate field yields a delegate for just that method,
                // so after this line the field holds exactly one hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // The order of these assignments fixes which hook each native slot calls; moving
                // one shifts calls to the wrong method.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetRotationAngleDelegateInstance += _GetRotationAngleDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetRotationAngleDelegateInstance).ToPointer();

                _PutRotationAngleDelegateInstance += _PutRotationAngleDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutRotationAngleDelegateInstance).ToPointer();

                _GetResolutionDelegateInstance += _GetResolutionDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetResolutionDelegateInstance).ToPointer();

                _PutResolutionDelegateInstance += _PutResolutionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutResolutionDelegateInstance).ToPointer();

                _GetPaperSizeDelegateInstance += _GetPaperSizeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeDelegateInstance).ToPointer();

                _PutPaperSizeDelegateInstance += _PutPaperSizeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutPaperSizeDelegateInstance).ToPointer();

                _GetPaperLeftDelegateInstance += _GetPaperLeftDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetPaperLeftDelegateInstance).ToPointer();

                _PutPaperLeftDelegateInstance += _PutPaperLeftDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutPaperLeftDelegateInstance).ToPointer();

                _GetPaperTopDelegateInstance += _GetPaperTopDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetPaperTopDelegateInstance).ToPointer();

                _PutPaperTopDelegateInstance += _PutPaperTopDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutPaperTopDelegateInstance).ToPointer();

                _GetPaperRightDelegateInstance += _GetPaperRightDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetPaperRightDelegateInstance).ToPointer();

                _PutPaperRightDelegateInstance += _PutPaperRightDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutPaperRightDelegateInstance).ToPointer();

                _GetPaperBottomDelegateInstance += _GetPaperBottomDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetPaperBottomDelegateInstance).ToPointer();

                _PutPaperBottomDelegateInstance += _PutPaperBottomDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutPaperBottomDelegateInstance).ToPointer();

                _GetBrightnessControlDelegateInstance += _GetBrightnessControlDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetBrightnessControlDelegateInstance).ToPointer();

                _PutBrightnessControlDelegateInstance += _PutBrightnessControlDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutBrightnessControlDelegateInstance).ToPointer();

                _GetBrightnessDelegateInstance += _GetBrightnessDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetBrightnessDelegateInstance).ToPointer();

                _PutBrightnessDelegateInstance += _PutBrightnessDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutBrightnessDelegateInstance).ToPointer();

                _GetColorModeDelegateInstance += _GetColorModeDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetColorModeDelegateInstance).ToPointer();

                _PutColorModeDelegateInstance += _PutColorModeDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_PutColorModeDelegateInstance).ToPointer();

                _GetPaperFeedModeDelegateInstance += _GetPaperFeedModeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetPaperFeedModeDelegateInstance).ToPointer();

                _PutPaperFeedModeDelegateInstance += _PutPaperFeedModeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutPaperFeedModeDelegateInstance).ToPointer();

                _GetPauseBetweenPagesModeDelegateInstance += _GetPauseBetweenPagesModeDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetPauseBetweenPagesModeDelegateInstance).ToPointer();

                _PutPauseBetweenPagesModeDelegateInstance += _PutPauseBetweenPagesModeDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_PutPauseBetweenPagesModeDelegateInstance).ToPointer();

                _GetDelayDelegateInstance += _GetDelayDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetDelayDelegateInstance).ToPointer();

                _PutDelayDelegateInstance += _PutDelayDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_PutDelayDelegateInstance).ToPointer();

                _GetDuplexModeDelegateInstance += _GetDuplexModeDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_GetDuplexModeDelegateInstance).ToPointer();

                _PutDuplexModeDelegateInstance += _PutDuplexModeDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_PutDuplexModeDelegateInstance).ToPointer();

                _GetCompressionTypeDelegateInstance += _GetCompressionTypeDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetCompressionTypeDelegateInstance).ToPointer();

                _PutCompressionTypeDelegateInstance += _PutCompressionTypeDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_PutCompressionTypeDelegateInstance).ToPointer();

                _GetMultipleImagesEnabledDelegateInstance += _GetMultipleImagesEnabledDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetMultipleImagesEnabledDelegateInstance).ToPointer();

                _PutMultipleImagesEnabledDelegateInstance += _PutMultipleImagesEnabledDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_PutMultipleImagesEnabledDelegateInstance).ToPointer();

                _GetDiscardBlankPagesDelegateInstance += _GetDiscardBlankPagesDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetDiscardBlankPagesDelegateInstance).ToPointer();

                _PutDiscardBlankPagesDelegateInstance += _PutDiscardBlankPagesDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_PutDiscardBlankPagesDelegateInstance).ToPointer();

                _GetCorrectSkewDelegateInstance += _GetCorrectSkewDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetCorrectSkewDelegateInstance).ToPointer();

                _PutCorrectSkewDelegateInstance += _PutCorrectSkewDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_PutCorrectSkewDelegateInstance).ToPointer();
            }

            // Slots 0 to 6 are copied from the object's existing table, and slots 7 to 43 take
            // _Thunks[0] to _Thunks[36]; for example, _Thunks[36] (PutCorrectSkew) lands in slot
            // 43. After this block, the object's first word is pointed at the shared table.
            if (__ManagedVTables == null) {
                // One entry, because the object has a single table pointer at offset 0.
                __ManagedVTables = new void*[1];
                // 44 slots of 8 bytes: the 7 copied entries plus the 37 thunks (7 + 37 = 44), with
                // one pointer per slot.
                var vfptr0 = Marshal.AllocHGlobal(44 * 8);
                // The table lives on the unmanaged heap, so its address stays fixed while native
                // objects point at it.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) *(void**) __Instance)[0];
                ((void**) vfptr0)[1] = ((void**) *(void**) __Instance)[1];
                ((void**) vfptr0)[2] = ((void**) *(void**) __Instance)[2];
                ((void**) vfptr0)[3] = ((void**) *(void**) __Instance)[3];
                ((void**) vfptr0)[4] = ((void**) *(void**) __Instance)[4];
                ((void**) vfptr0)[5] = ((void**) *(void**) __Instance)[5];
                ((void**) vfptr0)[6] = ((void**) *(void**) __Instance)[6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
                ((void**) vfptr0)[16] = _Thunks[9];
                ((void**) vfptr0)[17] = _Thunks[10];
                ((void**) vfptr0)[18] = _Thunks[11];
                ((void**) vfptr0)[19] = _Thunks[12];
                ((void**) vfptr0)[20] = _Thunks[13];
                ((void**) vfptr0)[21] = _Thunks[14];
                ((void**) vfptr0)[22] = _Thunks[15];
                ((void**) vfptr0)[23] = _Thunks[16];
                ((void**) vfptr0)[24] = _Thunks[17];
                ((void**) vfptr0)[25] = _Thunks[18];
                ((void**) vfptr0)[26] = _Thunks[19];
                ((void**) vfptr0)[27] = _Thunks[20];
                ((void**) vfptr0)[28] = _Thunks[21];
                ((void**) vfptr0)[29] = _Thunks[22];
                ((void**) vfptr0)[30] = _Thunks[23];
                ((void**) vfptr0)[31] = _Thunks[24];
                ((void**) vfptr0)[32] = _Thunks[25];
                ((void**) vfptr0)[33] = _Thunks[26];
                ((void**) vfptr0)[34] = _Thunks[27];
                ((void**) vfptr0)[35] = _Thunks[28];
                ((void**) vfptr0)[36] = _Thunks[29];
                ((void**) vfptr0)[37] = _Thunks[30];
                ((void**) vfptr0)[38] = _Thunks[31];
                ((void**) vfptr0)[39] = _Thunks[32];
                ((void**) vfptr0)[40] = _Thunks[33];
                ((void**) vfptr0)[41] = _Thunks[34];
                ((void**) vfptr0)[42] = _Thunks[35];
                ((void**) vfptr0)[43] = _Thunks[36];
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Virtual so subclasses can extend disposal; it passes true to the Dispose overload that
        /// takes a bool.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        #endregion


        /// <summary>
        /// Two wrappers are equal when they point at the same native object, even if they are
        /// distinct managed instances; for example, two wrappers both holding address 0x1000
        /// compare equal.
        /// </summary>
        public static bool operator==(IScanSourceSettings obj1, IScanSourceSettings obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // Exactly one side null gives false, so __Instance is dereferenced only when both
            // sides are non-null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            // With native-pointer equality, two zero-pointer wrappers (both made from null) also
            // compare equal.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator!=(IScanSourceSettings obj1, IScanSourceSettings obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IScanSourceSettings, null included, gives false; otherwise it
        /// defers to the == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            // Uses as rather than a cast, so a different type becomes null here instead of
            // throwing.
            var __obj = obj as IScanSourceSettings;
            return !ReferenceEquals(__obj, null) && __obj == this;
        }

        /// <summary>
        /// Hashes the same native pointer that equality compares, so wrappers that are equal share
        /// a hash code and work correctly as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
