/*
 * Binds a native settings object, whose only data is a pointer to its table of functions (its
 * vtable), to a managed class that exposes its font-detection switches as properties. Managed code
 * gets an instance in one of two ways: wrap an existing native address through __CreateInstance,
 * or let a constructor allocate its own 8-byte block. For a self-allocated block, SetupVTables
 * builds one shared 37-slot function table: the first seven slots are copied from the current
 * table, and the other thirty point at static delegates. It then points the block at that table.
 * Every property forwards to an abstract Get or Put method that derived types implement. Equality
 * and hashing compare native addresses, not managed references.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IFontFormattingDetectionParams : IDisposable
    {
        /// <summary>
        /// Native memory layout of the object: 8 bytes, holding only the vtable pointer at offset
        /// 0, which is why the allocating constructors reserve exactly 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Read and overwritten through raw pointer casts in the constructors and SetupVTables,
            /// not through this field.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports use the Cdecl convention and bind to the FREngine library by exported
            /// symbol. ctor takes the address of the target memory, and cctor also takes a source
            /// object's address as _0. Both return a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IFontFormattingDetectionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
            EntryPoint="??0IFontFormattingDetectionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Offset between the managed wrapper's native address and the object start; declared for
        /// derived types and not read here.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer that the native block had before any replacement. SetupVTables
        /// returns at once when this is non-null, so it also works as a "tables already set up"
        /// flag per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when a constructor of this class allocated the native block with
        /// Marshal.AllocHGlobal, as opposed to wrapping an address supplied from outside.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps each self-allocated native address to its managed wrapper. Only the allocating
        /// constructors add entries. The wrapping constructor does not, so wrapped instances are
        /// not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFontFormattingDetectionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFontFormattingDetectionParams>();

        /// <summary>
        /// One static delegate per native-facing method. They are kept in static fields because a
        /// function pointer from Marshal.GetFunctionPointerForDelegate is valid only while its
        /// delegate stays reachable. SetupVTables fills each field once, when _Thunks is first
        /// built.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectSerifsDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectSerifsDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectBoldDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectBoldDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectItalicDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectItalicDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectUnderlineStrikeoutDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectUnderlineStrikeoutDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectSubscriptsSuperscriptsDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectSubscriptsSuperscriptsDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectScalingDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectScalingDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectSpacingDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectSpacingDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectSmallCapsDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectSmallCapsDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectDropCapsDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectDropCapsDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectFontSizeDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectFontSizeDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectFontFamilyDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutDetectFontFamilyDelegateInstance;

        /// <summary>
        /// The monospace pair uses the enum type instead of bool, so its getter delegate carries a
        /// pointer to the enum rather than a ref bool.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnumPtr _GetMonospaceDetectionModeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnum _PutMonospaceDetectionModeDelegateInstance;

        /// <summary>
        /// Abstract operations that derived types implement. The properties further down call
        /// these, so any override changes the property behaviour too.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// The source parameter is typed as FontFormattingDetectionParams, not as this abstract
        /// class.
        /// </summary>
        public abstract void CopyFrom(FREngine.FontFormattingDetectionParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns the saved settings as an IHandle; LoadFromMemory takes a handle value passed as
        /// a 64-bit integer named HGlobal.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(global::System.Int64 HGlobal);

        public abstract bool GetDetectSerifs();

        public abstract void PutDetectSerifs(bool Value);

        public abstract bool GetDetectBold();

        public abstract void PutDetectBold(bool Value);

        public abstract bool GetDetectItalic();

        public abstract void PutDetectItalic(bool Value);

        public abstract bool GetDetectUnderlineStrikeout();

        public abstract void PutDetectUnderlineStrikeout(bool Value);

        public abstract bool GetDetectSubscriptsSuperscripts();

        public abstract void PutDetectSubscriptsSuperscripts(bool Value);

        public abstract bool GetDetectScaling();

        public abstract void PutDetectScaling(bool Value);

        public abstract bool GetDetectSpacing();

        public abstract void PutDetectSpacing(bool Value);

        public abstract bool GetDetectSmallCaps();

        public abstract void PutDetectSmallCaps(bool Value);

        public abstract bool GetDetectDropCaps();

        public abstract void PutDetectDropCaps(bool Value);

        public abstract bool GetDetectFontSize();

        public abstract void PutDetectFontSize(bool Value);

        public abstract bool GetDetectFontFamily();

        public abstract void PutDetectFontFamily(bool Value);

        /// <summary>
        /// The only setting that is not a bool; it takes a MonospaceDetectionModeEnum value.
        /// </summary>
        public abstract FREngine.MonospaceDetectionModeEnum GetMonospaceDetectionMode();

        public abstract void PutMonospaceDetectionMode(FREngine.MonospaceDetectionModeEnum Value);

        /// <summary>
        /// Native address of the object. It stays IntPtr.Zero when the wrapping constructor got a
        /// null pointer. Equality and hashing are based on it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native address in the concrete IFontFormattingDetectionParamsInternal
        /// type. No native memory is allocated here, and the address is not added to
        /// NativeToManagedMap by this class's wrapping constructor.
        /// </summary>
        internal static IFontFormattingDetectionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFontFormattingDetectionParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but hands the concrete type an __Internal struct value
        /// instead of an address.
        /// </summary>
        internal static IFontFormattingDetectionParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IFontFormattingDetectionParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping constructor. It records the native block's current vtable pointer in
        /// __OriginalVTables, which makes any later SetupVTables call return immediately, so the
        /// native table is left untouched. On a null pointer it returns early, leaving __Instance
        /// as zero and __OriginalVTables as null. skipVTables is not read here.
        /// </summary>
        private protected IFontFormattingDetectionParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocating constructor. It reserves 8 bytes (the size of __Internal), marks the block as
        /// owned, and registers it in NativeToManagedMap before building tables. The type-name test
        /// is true only when the runtime type's full name equals this abstract class's name, so a
        /// derived type with another name passes false and gets the full 37-slot table.
        /// </summary>
        private protected IFontFormattingDetectionParams()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFontFormattingDetectionParams");
        }

        /// <summary>
        /// Copy-style constructor. It checks _0 first and then allocates and registers its own
        /// block, so a null _0 throws ArgumentNullException before the allocation and map entry
        /// exist. The source's address is read into __arg0 before the tables are set up.
        /// </summary>
        private protected IFontFormattingDetectionParams(FREngine.IFontFormattingDetectionParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFontFormattingDetectionParams.__Internal*) __Instance) = *((IFontFormattingDetectionParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFontFormattingDetectionParams");
        }

        /// <summary>
        /// Public disposal entry point; all the work happens in the Dispose(bool) overload, called
        /// here with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; each access calls GetApplication again rather than returning a stored engine.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Every property below follows this pattern: the getter calls the matching abstract Get
        /// method and the setter calls the matching Put method. Nothing is cached, so each read and
        /// write reaches the derived implementation.
        /// </summary>
        public bool DetectSerifs
        {
            get
            {
                return GetDetectSerifs();
            }
            set
            {
                PutDetectSerifs(value);
            }
        }

        public bool DetectBold
        {
            get
            {
                return GetDetectBold();
            }
            set
            {
                PutDetectBold(value);
            }
        }

        public bool DetectItalic
        {
            get
            {
                return GetDetectItalic();
            }
            set
            {
                PutDetectItalic(value);
            }
        }

        public bool DetectUnderlineStrikeout
        {
            get
            {
                return GetDetectUnderlineStrikeout();
            }
            set
            {
                PutDetectUnderlineStrikeout(value);
            }
        }

        public bool DetectSubscriptsSuperscripts
        {
            get
            {
                return GetDetectSubscriptsSuperscripts();
            }
            set
            {
                PutDetectSubscriptsSuperscripts(value);
            }
        }

        public bool DetectScaling
        {
            get
            {
                return GetDetectScaling();
            }
            set
            {
                PutDetectScaling(value);
            }
        }

        public bool DetectSpacing
        {
            get
            {
                return GetDetectSpacing();
            }
            set
            {
                PutDetectSpacing(value);
            }
        }

        public bool DetectSmallCaps
        {
            get
            {
                return GetDetectSmallCaps();
            }
            set
            {
                PutDetectSmallCaps(value);
            }
        }

        public bool DetectDropCaps
        {
            get
            {
                return GetDetectDropCaps();
            }
            set
            {
                PutDetectDropCaps(value);
            }
        }

        public bool DetectFontSize
        {
            get
            {
                return GetDetectFontSize();
            }
            set
            {
                PutDetectFontSize(value);
            }
        }

        public bool DetectFontFamily
        {
            get
            {
                return GetDetectFontFamily();
            }
            set
            {
                PutDetectFontFamily(value);
            }
        }

        /// <summary>
        /// Same forwarding pattern as the bool properties, but for the enum-valued monospace mode.
        /// </summary>
        public MonospaceDetectionModeEnum MonospaceDetectionMode
        {
            get
            {
                return GetMonospaceDetectionMode();
            }
            set
            {
                PutMonospaceDetectionMode(value);
            }
        }

        /// <summary>
        /// Each hook's parameter list mirrors its delegate type: the native object address first,
        /// then the argument value or the place a result would go. SetupVTables wraps the hooks in
        /// this order into _Thunks[0] to _Thunks[29].
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return default;
        }

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, global::System.Int64 HGlobal)
        {
            return default;
        }

        private static int _GetDetectSerifsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectSerifsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectBoldDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectBoldDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectItalicDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectItalicDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectUnderlineStrikeoutDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectUnderlineStrikeoutDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectSubscriptsSuperscriptsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectSubscriptsSuperscriptsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectScalingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectScalingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectSpacingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectSpacingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectSmallCapsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectSmallCapsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectDropCapsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectDropCapsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectFontSizeDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectFontSizeDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        private static int _GetDetectFontFamilyDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static int _PutDetectFontFamilyDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        /// <summary>
        /// Unlike the bool getters, which take ref bool, this getter receives a raw pointer to the
        /// enum, matching its unsafe delegate type.
        /// </summary>
        private static int _GetMonospaceDetectionModeDelegateHook(global::System.IntPtr __instance, FREngine.MonospaceDetectionModeEnum* Result)
        {
            return default;
        }

        private static int _PutMonospaceDetectionModeDelegateHook(global::System.IntPtr __instance, FREngine.MonospaceDetectionModeEnum Value)
        {
            return default;
        }

        /// <summary>
        /// Shared by all instances: one entry pointing to the 37-slot table built by the first
        /// SetupVTables call that got past its early returns. Every later self-allocated instance
        /// is pointed at that same table.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the thirty managed hooks, indexed in declaration order from
        /// GetApplication (0) to PutMonospaceDetectionMode (29). Built once per process and then
        /// reused.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Replaces the native block's vtable pointer with a pointer to the managed table. With
        /// destructorOnly set, it only records the original pointer and returns.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Instances built by the wrapping constructor already have __OriginalVTables set, so
            // they always leave here and keep their native table.
            if (__OriginalVTables != null)
                return;
            // Saves the vtable pointer the block has before replacement, for every path that
            // reaches this line, including the destructorOnly path.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The thunks are static, so only the first instance to get here creates the delegates
            // and their function pointers; later instances reuse them.
            if (_Thunks == null)
            {
                // Thirty entries, one per hook. The index used here plus seven gives the table
                // slot the hook occupies; for example _Thunks[6], the GetDetectSerifs hook, lands
                // in slot 13.
                _Thunks = new void*[30];
                // The field starts out null, so += leaves it holding just this hook. Because of
                // the enclosing null check on _Thunks, this runs only once.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetDetectSerifsDelegateInstance += _GetDetectSerifsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetDetectSerifsDelegateInstance).ToPointer();
                _PutDetectSerifsDelegateInstance += _PutDetectSerifsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutDetectSerifsDelegateInstance).ToPointer();
                _GetDetectBoldDelegateInstance += _GetDetectBoldDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetDetectBoldDelegateInstance).ToPointer();
                _PutDetectBoldDelegateInstance += _PutDetectBoldDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutDetectBoldDelegateInstance).ToPointer();
                _GetDetectItalicDelegateInstance += _GetDetectItalicDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetDetectItalicDelegateInstance).ToPointer();
                _PutDetectItalicDelegateInstance += _PutDetectItalicDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutDetectItalicDelegateInstance).ToPointer();
                _GetDetectUnderlineStrikeoutDelegateInstance += _GetDetectUnderlineStrikeoutDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetDetectUnderlineStrikeoutDelegateInstance).ToPointer();
                _PutDetectUnderlineStrikeoutDelegateInstance += _PutDetectUnderlineStrikeoutDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutDetectUnderlineStrikeoutDelegateInstance).ToPointer();
                _GetDetectSubscriptsSuperscriptsDelegateInstance += _GetDetectSubscriptsSuperscriptsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetDetectSubscriptsSuperscriptsDelegateInstance).ToPointer();
                _PutDetectSubscriptsSuperscriptsDelegateInstance += _PutDetectSubscriptsSuperscriptsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_PutDetectSubscriptsSuperscriptsDelegateInstance).ToPointer();
                _GetDetectScalingDelegateInstance += _GetDetectScalingDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetDetectScalingDelegateInstance).ToPointer();
                _PutDetectScalingDelegateInstance += _PutDetectScalingDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutDetectScalingDelegateInstance).ToPointer();
                _GetDetectSpacingDelegateInstance += _GetDetectSpacingDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetDetectSpacingDelegateInstance).ToPointer();
                _PutDetectSpacingDelegateInstance += _PutDetectSpacingDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_PutDetectSpacingDelegateInstance).ToPointer();
                _GetDetectSmallCapsDelegateInstance += _GetDetectSmallCapsDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetDetectSmallCapsDelegateInstance).ToPointer();
                _PutDetectSmallCapsDelegateInstance += _PutDetectSmallCapsDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutDetectSmallCapsDelegateInstance).ToPointer();
                _GetDetectDropCapsDelegateInstance += _GetDetectDropCapsDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetDetectDropCapsDelegateInstance).ToPointer();
                _PutDetectDropCapsDelegateInstance += _PutDetectDropCapsDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutDetectDropCapsDelegateInstance).ToPointer();
                _GetDetectFontSizeDelegateInstance += _GetDetectFontSizeDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetDetectFontSizeDelegateInstance).ToPointer();
                _PutDetectFontSizeDelegateInstance += _PutDetectFontSizeDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutDetectFontSizeDelegateInstance).ToPointer();
                _GetDetectFontFamilyDelegateInstance += _GetDetectFontFamilyDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetDetectFontFamilyDelegateInstance).ToPointer();
                _PutDetectFontFamilyDelegateInstance += _PutDetectFontFamilyDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutDetectFontFamilyDelegateInstance).ToPointer();
                _GetMonospaceDetectionModeDelegateInstance += _GetMonospaceDetectionModeDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetMonospaceDetectionModeDelegateInstance).ToPointer();
                _PutMonospaceDetectionModeDelegateInstance += _PutMonospaceDetectionModeDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutMonospaceDetectionModeDelegateInstance).ToPointer();
            }
            // Built only once, so slots 0 to 6 of the shared table are copied from whatever table
            // the first instance reaching this point was pointing at.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 296 bytes hold 37 pointer slots of 8 bytes each. Slots 0 to 6 are copied from
                // the block's current table, and slots 7 to 36 take _Thunks[0] to _Thunks[29].
                // After the table is filled, the instance's first 8 bytes are overwritten to point
                // at it.
                var vfptr0 = Marshal.AllocHGlobal(296);
                // Keeps the table's address in the static array; the same table is installed into
                // every later instance that reaches this step.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[0];
                ((void**) vfptr0)[1] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[1];
                ((void**) vfptr0)[2] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[2];
                ((void**) vfptr0)[3] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[3];
                ((void**) vfptr0)[4] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[4];
                ((void**) vfptr0)[5] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[5];
                ((void**) vfptr0)[6] = ((void**) new global::System.IntPtr(*(void**) __Instance) + 0)[6];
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
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-aware comparison: two nulls are equal, one null is unequal, and otherwise the
        /// native addresses are compared. Two wrappers created separately around the same native
        /// pointer therefore compare equal, and so do two wrappers built from a null pointer, since
        /// both have address zero.
        /// </summary>
        public static bool operator ==(IFontFormattingDetectionParams obj1, IFontFormattingDetectionParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators follow the same null and address rules.
        /// </summary>
        public static bool operator !=(IFontFormattingDetectionParams obj1, IFontFormattingDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects of other types, which the as cast turns into
        /// null. Otherwise it uses == and so compares native addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as IFontFormattingDetectionParams;

            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address, the same value == compares, so wrappers that are equal always
        /// hash alike in dictionaries and sets.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
