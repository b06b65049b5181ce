/*
 * Defines the abstract managed face of a native page-analysis settings object, plus the plumbing
 * that lets a managed subclass stand behind a native function table. Each public property forwards
 * to an abstract Get/Put pair, so every read and write reaches the subclass. Construction either
 * wraps an existing native pointer, or allocates an 8-byte block, records it in NativeToManagedMap
 * and calls SetupVTables. SetupVTables turns 48 static delegates into function pointers once,
 * builds one shared 55-slot table whose first seven slots are copied from the instance's current
 * table, and points the instance at it. Equality and hashing compare native addresses, not managed
 * references.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// IPageAnalysisParams interface provides parameters of page analyzing
    /// </summary>
    public abstract unsafe partial class IPageAnalysisParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout, which holds only the table pointer at offset 0, so
        /// sizeof(__Internal) is 8 and that is the block size the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IPageAnalysisParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same calling convention as ctor; the first argument is the target instance address
            /// and _0 is the address of the object to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IPageAnalysisParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

            /// <summary>
            /// Offset 0 holds the pointer to the function table; SetupVTables reads and then
            /// overwrites exactly these first 8 bytes of the instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Keyed by native address, so a native pointer can be mapped back to its managed wrapper;
        /// only the allocating constructors add entries, and the pointer-wrapping constructor does
        /// not. The concurrent dictionary lets entries be added from several threads without extra
        /// locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageAnalysisParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageAnalysisParams>();
        /// <summary>
        /// Holds the table pointer the instance had before replacement; a non-null value also tells
        /// SetupVTables to return at once, so a wrapper built around an existing pointer, which
        /// sets this field, never gets the managed table installed.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the native block itself with AllocHGlobal;
        /// wrappers of existing pointers keep the default false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds an IPageAnalysisParamsInternal around an existing native address without
        /// allocating or registering anything; skipVTables is handed through unchanged.
        /// </summary>
        internal static IPageAnalysisParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPageAnalysisParamsInternal((void *) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but receives the layout struct by value, so the wrapper is
        /// built from a copy of its 8 bytes rather than from a live address.
        /// </summary>
        internal static IPageAnalysisParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPageAnalysisParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Native address of the wrapped object, and IntPtr.Zero when constructed from a null
        /// pointer; equality, hashing and the map key all use this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Adopts an existing native object: a null pointer leaves the wrapper empty, with a Zero
        /// address and no recorded table. Otherwise the address and its current table pointer are
        /// recorded. Nothing is allocated or registered, and __ownsNativeInstance stays false.
        /// </summary>
        private protected IPageAnalysisParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Dereferencing the first 8 bytes reads the object's table pointer; recording it here
            // makes any later SetupVTables call return immediately.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Creates a native-sized block owned by this wrapper; registration precedes SetupVTables,
        /// so the address is already mapped before the instance's table pointer is replaced.
        /// </summary>
        private protected IPageAnalysisParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Because the class is abstract, GetType() always names a subclass here, so the
            // comparison is false and SetupVTables builds and installs the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IPageAnalysisParams");
        }

        /// <summary>
        /// Allocates and registers a fresh block just like the default constructor. The source
        /// stands for a C++ reference, so a null source raises ArgumentNullException.
        /// </summary>
        private protected IPageAnalysisParams(FREngine.IPageAnalysisParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPageAnalysisParams.__Internal*) __Instance) = *((IPageAnalysisParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPageAnalysisParams");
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
        /// Each property below only forwards to its abstract Get/Put method, with no caching, so
        /// every read calls into the subclass again and the value seen is whatever that
        /// implementation keeps.
        /// </summary>
        public IEngine Application { get { return GetApplication(); } }

        public bool DetectBarcodes { get { return GetDetectBarcodes(); } set { PutDetectBarcodes(value); } }

        /// <summary>
        /// Object-valued settings are passed through exactly as the subclass returns and accepts
        /// them; whether the getter hands back a shared object or a copy depends on that
        /// implementation.
        /// </summary>
        public BarcodeParams BarcodeParams { get { return GetBarcodeParams(); } set { PutBarcodeParams(value); } }

        public bool DetectText { get { return GetDetectText(); } set { PutDetectText(value); } }

        public bool DetectTables { get { return GetDetectTables(); } set { PutDetectTables(value); } }

        public TableAnalysisParams TableAnalysisParams { get { return GetTableAnalysisParams(); } set { PutTableAnalysisParams(value); } }

        public bool DetectPictures { get { return GetDetectPictures(); } set { PutDetectPictures(value); } }

        public bool DetectSeparators { get { return GetDetectSeparators(); } set { PutDetectSeparators(value); } }

        public bool DetectVectorGraphics { get { return GetDetectVectorGraphics(); } set { PutDetectVectorGraphics(value); } }

        public bool NoShadowsMode { get { return GetNoShadowsMode(); } set { PutNoShadowsMode(value); } }

        public bool ProhibitDoublePageMode { get { return GetProhibitDoublePageMode(); } set { PutProhibitDoublePageMode(value); } }

        public bool ProhibitCJKColumns { get { return GetProhibitCJKColumns(); } set { PutProhibitCJKColumns(value); } }

        public bool CollectPdfExportData { get { return GetCollectPdfExportData(); } set { PutCollectPdfExportData(value); } }

        public bool DetectVerticalEuropeanText { get { return GetDetectVerticalEuropeanText(); } set { PutDetectVerticalEuropeanText(value); } }

        /// <summary>
        /// Enum-valued modes use the same forwarding with no range check, so any value of the enum
        /// type, including an undefined numeric one, reaches PutPaperSizeDetectionMode as given.
        /// </summary>
        public PaperSizeDetectionModeEnum PaperSizeDetectionMode { get { return GetPaperSizeDetectionMode(); } set { PutPaperSizeDetectionMode(value); } }

        public PageAnalysisModeEnum AnalysisMode { get { return GetAnalysisMode(); } set { PutAnalysisMode(value); } }

        public PageObjectsUsageModeEnum PageObjectsUsageMode { get { return GetPageObjectsUsageMode(); } set { PutPageObjectsUsageMode(value); } }

        public SpeedQualityModeEnum SpeedQualityMode { get { return GetSpeedQualityMode(); } set { PutSpeedQualityMode(value); } }

        public bool DetectCheckmarks { get { return GetDetectCheckmarks(); } set { PutDetectCheckmarks(value); } }

        public bool DetectHandwritten { get { return GetDetectHandwritten(); } set { PutDetectHandwritten(value); } }

        public bool DetectStamps { get { return GetDetectStamps(); } set { PutDetectStamps(value); } }

        public bool DetectTextOnPictures { get { return GetDetectTextOnPictures(); } set { PutDetectTextOnPictures(value); } }

        /// <summary>
        /// Reference to application root object;
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// Flag of detecting barcodes on a page;
        /// </summary>
        public abstract bool GetDetectBarcodes();

        /// <summary>
        /// Flag of detecting barcodes on a page;
        /// </summary>
        public abstract void PutDetectBarcodes(bool Value);

        /// <summary>
        /// An object containing parameters of barcodes detecting;
        /// </summary>
        public abstract BarcodeParams GetBarcodeParams();

        /// <summary>
        /// An object containing parameters of barcodes detecting;
        /// </summary>
        public abstract void PutBarcodeParams(BarcodeParams Value);

        /// <summary>
        /// Flag of detecting text;
        /// </summary>
        public abstract bool GetDetectText();

        /// <summary>
        /// Flag of detecting text;
        /// </summary>
        public abstract void PutDetectText(bool Value);

        /// <summary>
        /// Flag of detecting tables;
        /// </summary>
        public abstract bool GetDetectTables();

        /// <summary>
        /// Flag of detecting tables;
        /// </summary>
        public abstract void PutDetectTables(bool Value);

        /// <summary>
        /// An object containing table analysis parameters;
        /// </summary>
        public abstract TableAnalysisParams GetTableAnalysisParams();

        /// <summary>
        /// An object containing table analysis parameters;
        /// </summary>
        public abstract void PutTableAnalysisParams(TableAnalysisParams Value);

        /// <summary>
        /// Flag of detecting pictures;
        /// </summary>
        public abstract bool GetDetectPictures();

        /// <summary>
        /// Flag of detecting pictures;
        /// </summary>
        public abstract void PutDetectPictures(bool Value);

        /// <summary>
        /// Flag of detecting  separators;
        /// </summary>
        public abstract bool GetDetectSeparators();

        /// <summary>
        /// Flag of detecting  separators;
        /// </summary>
        public abstract void PutDetectSeparators(bool Value);

        /// <summary>
        /// Flag of detecting vector graphics;
        /// </summary>
        public abstract bool GetDetectVectorGraphics();

        /// <summary>
        /// Flag of detecting vector graphics;
        /// </summary>
        public abstract void PutDetectVectorGraphics(bool Value);

        /// <summary>
        /// Flag of disabling shadows detection mode;
        /// </summary>
        public abstract bool GetNoShadowsMode();

        /// <summary>
        /// Flag of disabling shadows detection mode;
        /// </summary>
        public abstract void PutNoShadowsMode(bool Value);

        /// <summary>
        /// Flag of prohibiting detection of double spread pages;
        /// </summary>
        public abstract bool GetProhibitDoublePageMode();

        /// <summary>
        /// Flag of prohibiting detection of double spread pages;
        /// </summary>
        public abstract void PutProhibitDoublePageMode(bool Value);

        /// <summary>
        /// Flag of disabling columns lookup for chars of CJK scripts and for surrogate symbols
        /// </summary>
        public abstract bool GetProhibitCJKColumns();

        /// <summary>
        /// Flag of disabling columns lookup for chars of CJK scripts and for surrogate symbols
        /// </summary>
        public abstract void PutProhibitCJKColumns(bool Value);

        /// <summary>
        /// Flag of additionally collecting all necessary data about objects on a page on PDF export;
        /// </summary>
        public abstract bool GetCollectPdfExportData();

        /// <summary>
        /// Flag of additionally collecting all necessary data about objects on a page on PDF export;
        /// </summary>
        public abstract void PutCollectPdfExportData(bool Value);

        /// <summary>
        /// DetectVerticalEuropeanText
        /// </summary>
        public abstract bool GetDetectVerticalEuropeanText();

        /// <summary>
        /// DetectVerticalEuropeanText
        /// </summary>
        public abstract void PutDetectVerticalEuropeanText(bool Value);

        /// <summary>
        /// Method for copying parameters of page analyzing from another object;
        /// </summary>
        public abstract void CopyFrom(FREngine.PageAnalysisParams From);

        /// <summary>
        /// Method for saving object to file;
        /// </summary>
        /// <remarks>
        /// <param name="Path">Path to file where data should be saved</param>
        /// </remarks>
        public abstract void SaveToFile(string Path);

        /// <summary>
        /// Method for loading object from file;
        /// </summary>
        /// <remarks>
        /// <param name="Path">Path to file from which data should be read</param>
        /// </remarks>
        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Method for saving object in memory block;
        /// </summary>
        public abstract IHandle SaveToMemory();

        /// <summary>
        /// Method for loading object from memory block;
        /// </summary>
        /// <remarks>
        /// <param name="HGlobal">Handle of memory where data should be read from</param>
        /// </remarks>
        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// PaperSizeDetectionMode;
        /// </summary>
        public abstract FREngine.PaperSizeDetectionModeEnum GetPaperSizeDetectionMode();

        /// <summary>
        /// PaperSizeDetectionMode;
        /// </summary>
        public abstract void PutPaperSizeDetectionMode(FREngine.PaperSizeDetectionModeEnum Value);

        /// <summary>
        /// Page analysis mode;
        /// </summary>
        public abstract FREngine.PageAnalysisModeEnum GetAnalysisMode();

        /// <summary>
        /// Page analysis mode;
        /// </summary>
        public abstract void PutAnalysisMode(FREngine.PageAnalysisModeEnum Value);

        /// <summary>
        /// Page objects usage mode;
        /// </summary>
        public abstract FREngine.PageObjectsUsageModeEnum GetPageObjectsUsageMode();

        /// <summary>
        /// Page objects usage mode;
        /// </summary>
        public abstract void PutPageObjectsUsageMode(FREngine.PageObjectsUsageModeEnum Value);

        /// <summary>
        /// Speed vs quality mode;
        /// </summary>
        public abstract FREngine.SpeedQualityModeEnum GetSpeedQualityMode();

        /// <summary>
        /// Speed vs quality mode;
        /// </summary>
        public abstract void PutSpeedQualityMode(FREngine.SpeedQualityModeEnum Value);

        /// <summary>
        /// Flag of detecting check marks on a page;
        /// </summary>
        public abstract bool GetDetectCheckmarks();

        /// <summary>
        /// Flag of detecting check marks on a page;
        /// </summary>
        public abstract void PutDetectCheckmarks(bool Value);

        /// <summary>
        /// Flag of detecting handwritten text on a page;
        /// </summary>
        public abstract bool GetDetectHandwritten();

        /// <summary>
        /// Flag of detecting handwritten text on a page;
        /// </summary>
        public abstract void PutDetectHandwritten(bool Value);

        /// <summary>
        /// Flag of detecting stamps on a page;
        /// </summary>
        public abstract bool GetDetectStamps();

        /// <summary>
        /// Flag of detecting stamps on a page;
        /// </summary>
        public abstract void PutDetectStamps(bool Value);

        /// <summary>
        /// Flag of detecting text on a picture inside a page;
        /// </summary>
        public abstract bool GetDetectTextOnPictures();

        /// <summary>
        /// Flag of detecting text on a picture inside a page;
        /// </summary>
        public abstract void PutDetectTextOnPictures(bool Value);

        /// <summary>
        /// A static field keeps the delegate reachable for the life of the process.
        /// Marshal.GetFunctionPointerForDelegate does not keep it alive, so without this reference
        /// the collector could free it while the native table still points at it. This one becomes
        /// _Thunks[0], which is table slot 7 at byte offset 56.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Entry point for table slot 7; __instance is the native object's address and Result is
        /// the address where the native caller expects its out value.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[1]; the GetDetectBarcodes hook ends up in table slot 8, byte
        /// offset 64.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectBarcodesDelegateInstance;

        /// <summary>
        /// Result arrives as ref bool, which the marshaller maps to a pointer to the native out
        /// value, matching the Func_int_IntPtr_boolPtr signature the delegate is declared with.
        /// </summary>
        private static int _GetDetectBarcodesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[2]; the PutDetectBarcodes hook lands in slot 9, byte offset 72.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectBarcodesDelegateInstance;

        /// <summary>
        /// Setter hooks receive the new value directly rather than through a pointer, matching
        /// Func_int_IntPtr_bool.
        /// </summary>
        private static int _PutDetectBarcodesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[3], slot 10, byte offset 80.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetBarcodeParamsDelegateInstance;

        private static int _GetBarcodeParamsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[4], slot 11, byte offset 88; it shares the Func_int_IntPtr_IntPtr
        /// type with the getter, since both pass one native pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutBarcodeParamsDelegateInstance;

        private static int _PutBarcodeParamsDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[5], slot 12, byte offset 96.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectTextDelegateInstance;

        private static int _GetDetectTextDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[6], slot 13, byte offset 104.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectTextDelegateInstance;

        private static int _PutDetectTextDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[7], slot 14, byte offset 112.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectTablesDelegateInstance;

        private static int _GetDetectTablesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[8], slot 15, byte offset 120.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectTablesDelegateInstance;

        private static int _PutDetectTablesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[9], slot 16, byte offset 128.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetTableAnalysisParamsDelegateInstance;

        private static int _GetTableAnalysisParamsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[10], slot 17, byte offset 136.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutTableAnalysisParamsDelegateInstance;

        private static int _PutTableAnalysisParamsDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[11], slot 18, byte offset 144.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectPicturesDelegateInstance;

        private static int _GetDetectPicturesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[12], slot 19, byte offset 152.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectPicturesDelegateInstance;

        private static int _PutDetectPicturesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[13], slot 20, byte offset 160.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectSeparatorsDelegateInstance;

        private static int _GetDetectSeparatorsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[14], slot 21, byte offset 168.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectSeparatorsDelegateInstance;

        private static int _PutDetectSeparatorsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[15], slot 22, byte offset 176.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectVectorGraphicsDelegateInstance;

        private static int _GetDetectVectorGraphicsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[16], slot 23, byte offset 184.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectVectorGraphicsDelegateInstance;

        private static int _PutDetectVectorGraphicsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[17], slot 24, byte offset 192.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetNoShadowsModeDelegateInstance;

        private static int _GetNoShadowsModeDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[18], slot 25, byte offset 200.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutNoShadowsModeDelegateInstance;

        private static int _PutNoShadowsModeDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[19], slot 26, byte offset 208.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitDoublePageModeDelegateInstance;

        private static int _GetProhibitDoublePageModeDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[20], slot 27, byte offset 216.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutProhibitDoublePageModeDelegateInstance;

        private static int _PutProhibitDoublePageModeDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[21], slot 28, byte offset 224.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitCJKColumnsDelegateInstance;

        private static int _GetProhibitCJKColumnsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[22], slot 29, byte offset 232.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutProhibitCJKColumnsDelegateInstance;

        private static int _PutProhibitCJKColumnsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[23], slot 30, byte offset 240.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetCollectPdfExportDataDelegateInstance;

        private static int _GetCollectPdfExportDataDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[24], slot 31, byte offset 248.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutCollectPdfExportDataDelegateInstance;

        private static int _PutCollectPdfExportDataDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[25], slot 32, byte offset 256.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectVerticalEuropeanTextDelegateInstance;

        private static int _GetDetectVerticalEuropeanTextDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[26], slot 33, byte offset 264; this is the last of the property
        /// pairs that started at index 1.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectVerticalEuropeanTextDelegateInstance;

        private static int _PutDetectVerticalEuropeanTextDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[27], slot 34, byte offset 272; From is received only as a native
        /// address.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[28], slot 35, byte offset 280.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Path is received as a managed string, which the marshaller builds from the native
        /// character pointer that Func_int_IntPtr_charPtr declares.
        /// </summary>
        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[29], slot 36, byte offset 288.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[30], slot 37, byte offset 296; the handle result is passed back
        /// through the Result pointer rather than as the int return.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[31], slot 38, byte offset 304.
        /// </summary>
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// HGlobal is a 64-bit integer, wide enough to carry a native memory handle in a 64-bit
        /// process.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[32], slot 39, byte offset 312.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnumPtr _GetPaperSizeDetectionModeDelegateInstance;

        /// <summary>
        /// Result is a raw enum pointer here rather than a ref parameter, so the hook must run in
        /// an unsafe context to write through it.
        /// </summary>
        private static int _GetPaperSizeDetectionModeDelegateHook(IntPtr __instance, FREngine.PaperSizeDetectionModeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[33], slot 40, byte offset 320.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnum _PutPaperSizeDetectionModeDelegateInstance;

        private static int _PutPaperSizeDetectionModeDelegateHook(IntPtr __instance, FREngine.PaperSizeDetectionModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[34], slot 41, byte offset 328.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnumPtr _GetAnalysisModeDelegateInstance;

        private static int _GetAnalysisModeDelegateHook(IntPtr __instance, FREngine.PageAnalysisModeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[35], slot 42, byte offset 336.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnum _PutAnalysisModeDelegateInstance;

        private static int _PutAnalysisModeDelegateHook(IntPtr __instance, FREngine.PageAnalysisModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[36], slot 43, byte offset 344.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnumPtr _GetPageObjectsUsageModeDelegateInstance;

        private static int _GetPageObjectsUsageModeDelegateHook(IntPtr __instance, FREngine.PageObjectsUsageModeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[37], slot 44, byte offset 352.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnum _PutPageObjectsUsageModeDelegateInstance;

        private static int _PutPageObjectsUsageModeDelegateHook(IntPtr __instance, FREngine.PageObjectsUsageModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[38], slot 45, byte offset 360.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnumPtr _GetSpeedQualityModeDelegateInstance;

        private static int _GetSpeedQualityModeDelegateHook(IntPtr __instance, FREngine.SpeedQualityModeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[39], slot 46, byte offset 368.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnum _PutSpeedQualityModeDelegateInstance;

        private static int _PutSpeedQualityModeDelegateHook(IntPtr __instance, FREngine.SpeedQualityModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[40], slot 47, byte offset 376.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectCheckmarksDelegateInstance;

        private static int _GetDetectCheckmarksDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[41], slot 48, byte offset 384.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectCheckmarksDelegateInstance;

        private static int _PutDetectCheckmarksDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[42], slot 49, byte offset 392.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectHandwrittenDelegateInstance;

        private static int _GetDetectHandwrittenDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[43], slot 50, byte offset 400.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectHandwrittenDelegateInstance;

        private static int _PutDetectHandwrittenDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[44], slot 51, byte offset 408.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectStampsDelegateInstance;

        private static int _GetDetectStampsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[45], slot 52, byte offset 416.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectStampsDelegateInstance;

        private static int _PutDetectStampsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[46], slot 53, byte offset 424.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectTextOnPicturesDelegateInstance;

        private static int _GetDetectTextOnPicturesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept alive for _Thunks[47], slot 54, byte offset 432, which is the last 8 bytes of the
        /// 440-byte table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutDetectTextOnPicturesDelegateInstance;

        private static int _PutDetectTextOnPicturesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// A single table shared by every instance and built on first use; its length of 1 matches
        /// the one table pointer the layout has at offset 0.
        /// </summary>
        private static void* [] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 48 hooks, where index i lands in table slot i + 7 of the
        /// managed table.
        /// </summary>
        private static void* [] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Points the instance at the shared managed table. It returns early if a table was already
        /// recorded, records the current one otherwise, and stops there when destructorOnly is set.
        /// The static thunks and table are built only on the first full call and then reused for
        /// all later instances.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Makes the call idempotent per instance, and turns it into a no-op for wrappers of
            // existing native pointers, which record the table in their constructor.
            if (__OriginalVTables != null)
                return;

            // The original table pointer must be read before the final step overwrites offset 0,
            // or it would be lost.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // 48 = 1 for GetApplication, 26 for the thirteen Get/Put pairs that follow it, 5
                // for CopyFrom through LoadFromMemory, and 16 for the last eight Get/Put pairs.
                _Thunks = new void*[48];
                unsafe
                {
                    // The field starts null, so += with a method group leaves a delegate for just
                    // that method, which is then converted to a native pointer straight away.
                    _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                    _GetDetectBarcodesDelegateInstance += _GetDetectBarcodesDelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetDetectBarcodesDelegateInstance).ToPointer();
                    _PutDetectBarcodesDelegateInstance += _PutDetectBarcodesDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutDetectBarcodesDelegateInstance).ToPointer();
                    _GetBarcodeParamsDelegateInstance += _GetBarcodeParamsDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetBarcodeParamsDelegateInstance).ToPointer();
                    _PutBarcodeParamsDelegateInstance += _PutBarcodeParamsDelegateHook;
                    _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutBarcodeParamsDelegateInstance).ToPointer();
                    _GetDetectTextDelegateInstance += _GetDetectTextDelegateHook;
                    _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetDetectTextDelegateInstance).ToPointer();
                    _PutDetectTextDelegateInstance += _PutDetectTextDelegateHook;
                    _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutDetectTextDelegateInstance).ToPointer();
                    _GetDetectTablesDelegateInstance += _GetDetectTablesDelegateHook;
                    _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetDetectTablesDelegateInstance).ToPointer();
                    _PutDetectTablesDelegateInstance += _PutDetectTablesDelegateHook;
                    _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutDetectTablesDelegateInstance).ToPointer();
                    _GetTableAnalysisParamsDelegateInstance += _GetTableAnalysisParamsDelegateHook;
                    _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetTableAnalysisParamsDelegateInstance).ToPointer();
                    _PutTableAnalysisParamsDelegateInstance += _PutTableAnalysisParamsDelegateHook;
                    _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutTableAnalysisParamsDelegateInstance).ToPointer();
                    _GetDetectPicturesDelegateInstance += _GetDetectPicturesDelegateHook;
                    _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetDetectPicturesDelegateInstance).ToPointer();
                    _PutDetectPicturesDelegateInstance += _PutDetectPicturesDelegateHook;
                    _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutDetectPicturesDelegateInstance).ToPointer();
                    _GetDetectSeparatorsDelegateInstance += _GetDetectSeparatorsDelegateHook;
                    _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetDetectSeparatorsDelegateInstance).ToPointer();
                    _PutDetectSeparatorsDelegateInstance += _PutDetectSeparatorsDelegateHook;
                    _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutDetectSeparatorsDelegateInstance).ToPointer();
                    _GetDetectVectorGraphicsDelegateInstance += _GetDetectVectorGraphicsDelegateHook;
                    _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetDetectVectorGraphicsDelegateInstance).ToPointer();
                    _PutDetectVectorGraphicsDelegateInstance += _PutDetectVectorGraphicsDelegateHook;
                    _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutDetectVectorGraphicsDelegateInstance).ToPointer();
                    _GetNoShadowsModeDelegateInstance += _GetNoShadowsModeDelegateHook;
                    _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetNoShadowsModeDelegateInstance).ToPointer();
                    _PutNoShadowsModeDelegateInstance += _PutNoShadowsModeDelegateHook;
                    _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutNoShadowsModeDelegateInstance).ToPointer();
                    _GetProhibitDoublePageModeDelegateInstance += _GetProhibitDoublePageModeDelegateHook;
                    _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetProhibitDoublePageModeDelegateInstance).ToPointer();
                    _PutProhibitDoublePageModeDelegateInstance += _PutProhibitDoublePageModeDelegateHook;
                    _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_PutProhibitDoublePageModeDelegateInstance).ToPointer();
                    _GetProhibitCJKColumnsDelegateInstance += _GetProhibitCJKColumnsDelegateHook;
                    _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetProhibitCJKColumnsDelegateInstance).ToPointer();
                    _PutProhibitCJKColumnsDelegateInstance += _PutProhibitCJKColumnsDelegateHook;
                    _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutProhibitCJKColumnsDelegateInstance).ToPointer();
                    _GetCollectPdfExportDataDelegateInstance += _GetCollectPdfExportDataDelegateHook;
                    _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetCollectPdfExportDataDelegateInstance).ToPointer();
                    _PutCollectPdfExportDataDelegateInstance += _PutCollectPdfExportDataDelegateHook;
                    _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_PutCollectPdfExportDataDelegateInstance).ToPointer();
                    _GetDetectVerticalEuropeanTextDelegateInstance += _GetDetectVerticalEuropeanTextDelegateHook;
                    _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetDetectVerticalEuropeanTextDelegateInstance).ToPointer();
                    _PutDetectVerticalEuropeanTextDelegateInstance += _PutDetectVerticalEuropeanTextDelegateHook;
                    _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_PutDetectVerticalEuropeanTextDelegateInstance).ToPointer();
                    // From index 27 the order switches from property pairs to CopyFrom,
                    // SaveToFile, LoadFromFile, SaveToMemory and LoadFromMemory (27 to 31), then
                    // the four enum modes (32 to 39) and the last four flag pairs (40 to 47).
                    _CopyFromDelegateInstance += _CopyFromDelegateHook;
                    _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                    _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                    _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                    _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                    _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                    _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                    _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                    _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                    _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                    _GetPaperSizeDetectionModeDelegateInstance += _GetPaperSizeDetectionModeDelegateHook;
                    _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeDetectionModeDelegateInstance).ToPointer();
                    _PutPaperSizeDetectionModeDelegateInstance += _PutPaperSizeDetectionModeDelegateHook;
                    _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_PutPaperSizeDetectionModeDelegateInstance).ToPointer();
                    _GetAnalysisModeDelegateInstance += _GetAnalysisModeDelegateHook;
                    _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetAnalysisModeDelegateInstance).ToPointer();
                    _PutAnalysisModeDelegateInstance += _PutAnalysisModeDelegateHook;
                    _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_PutAnalysisModeDelegateInstance).ToPointer();
                    _GetPageObjectsUsageModeDelegateInstance += _GetPageObjectsUsageModeDelegateHook;
                    _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_GetPageObjectsUsageModeDelegateInstance).ToPointer();
                    _PutPageObjectsUsageModeDelegateInstance += _PutPageObjectsUsageModeDelegateHook;
                    _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_PutPageObjectsUsageModeDelegateInstance).ToPointer();
                    _GetSpeedQualityModeDelegateInstance += _GetSpeedQualityModeDelegateHook;
                    _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_GetSpeedQualityModeDelegateInstance).ToPointer();
                    _PutSpeedQualityModeDelegateInstance += _PutSpeedQualityModeDelegateHook;
                    _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_PutSpeedQualityModeDelegateInstance).ToPointer();
                    _GetDetectCheckmarksDelegateInstance += _GetDetectCheckmarksDelegateHook;
                    _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_GetDetectCheckmarksDelegateInstance).ToPointer();
                    _PutDetectCheckmarksDelegateInstance += _PutDetectCheckmarksDelegateHook;
                    _Thunks[41] = Marshal.GetFunctionPointerForDelegate(_PutDetectCheckmarksDelegateInstance).ToPointer();
                    _GetDetectHandwrittenDelegateInstance += _GetDetectHandwrittenDelegateHook;
                    _Thunks[42] = Marshal.GetFunctionPointerForDelegate(_GetDetectHandwrittenDelegateInstance).ToPointer();
                    _PutDetectHandwrittenDelegateInstance += _PutDetectHandwrittenDelegateHook;
                    _Thunks[43] = Marshal.GetFunctionPointerForDelegate(_PutDetectHandwrittenDelegateInstance).ToPointer();
                    _GetDetectStampsDelegateInstance += _GetDetectStampsDelegateHook;
                    _Thunks[44] = Marshal.GetFunctionPointerForDelegate(_GetDetectStampsDelegateInstance).ToPointer();
                    _PutDetectStampsDelegateInstance += _PutDetectStampsDelegateHook;
                    _Thunks[45] = Marshal.GetFunctionPointerForDelegate(_PutDetectStampsDelegateInstance).ToPointer();
                    _GetDetectTextOnPicturesDelegateInstance += _GetDetectTextOnPicturesDelegateHook;
                    _Thunks[46] = Marshal.GetFunctionPointerForDelegate(_GetDetectTextOnPicturesDelegateInstance).ToPointer();
                    _PutDetectTextOnPicturesDelegateInstance += _PutDetectTextOnPicturesDelegateHook;
                    _Thunks[47] = Marshal.GetFunctionPointerForDelegate(_PutDetectTextOnPicturesDelegateInstance).ToPointer();
                }
            }

            // The table lives in unmanaged memory from AllocHGlobal, so the collector never moves
            // it while native code holds its address.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                unsafe
                {
                    // 440 bytes = 55 slots of 8 bytes: slots 0 to 6 are copied from the instance's
                    // current table, and slots 7 to 54 hold the 48 thunks. For example,
                    // _Thunks[47] (PutDetectTextOnPictures) sits in slot 54 at byte offset 432.
                    var vfptr0 = (void**) Marshal.AllocHGlobal(440).ToPointer();
                    // The first seven entries are read through the instance's current table
                    // pointer at byte offsets 0 to 48, so those slots keep their existing targets;
                    // only slots from 7 on are redirected to managed hooks.
                    __ManagedVTables[0] = vfptr0;
                    *(vfptr0 + 0) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0);
                    *(vfptr0 + 1) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 8);
                    *(vfptr0 + 2) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 16);
                    *(vfptr0 + 3) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 24);
                    *(vfptr0 + 4) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 32);
                    *(vfptr0 + 5) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 40);
                    *(vfptr0 + 6) = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 48);
                    *(vfptr0 + 7) = _Thunks[0];
                    *(vfptr0 + 8) = _Thunks[1];
                    *(vfptr0 + 9) = _Thunks[2];
                    *(vfptr0 + 10) = _Thunks[3];
                    *(vfptr0 + 11) = _Thunks[4];
                    *(vfptr0 + 12) = _Thunks[5];
                    *(vfptr0 + 13) = _Thunks[6];
                    *(vfptr0 + 14) = _Thunks[7];
                    *(vfptr0 + 15) = _Thunks[8];
                    *(vfptr0 + 16) = _Thunks[9];
                    *(vfptr0 + 17) = _Thunks[10];
                    *(vfptr0 + 18) = _Thunks[11];
                    *(vfptr0 + 19) = _Thunks[12];
                    *(vfptr0 + 20) = _Thunks[13];
                    *(vfptr0 + 21) = _Thunks[14];
                    *(vfptr0 + 22) = _Thunks[15];
                    *(vfptr0 + 23) = _Thunks[16];
                    *(vfptr0 + 24) = _Thunks[17];
                    *(vfptr0 + 25) = _Thunks[18];
                    *(vfptr0 + 26) = _Thunks[19];
                    *(vfptr0 + 27) = _Thunks[20];
                    *(vfptr0 + 28) = _Thunks[21];
                    *(vfptr0 + 29) = _Thunks[22];
                    *(vfptr0 + 30) = _Thunks[23];
                    *(vfptr0 + 31) = _Thunks[24];
                    *(vfptr0 + 32) = _Thunks[25];
                    *(vfptr0 + 33) = _Thunks[26];
                    *(vfptr0 + 34) = _Thunks[27];
                    *(vfptr0 + 35) = _Thunks[28];
                    *(vfptr0 + 36) = _Thunks[29];
                    *(vfptr0 + 37) = _Thunks[30];
                    *(vfptr0 + 38) = _Thunks[31];
                    *(vfptr0 + 39) = _Thunks[32];
                    *(vfptr0 + 40) = _Thunks[33];
                    *(vfptr0 + 41) = _Thunks[34];
                    *(vfptr0 + 42) = _Thunks[35];
                    *(vfptr0 + 43) = _Thunks[36];
                    *(vfptr0 + 44) = _Thunks[37];
                    *(vfptr0 + 45) = _Thunks[38];
                    *(vfptr0 + 46) = _Thunks[39];
                    *(vfptr0 + 47) = _Thunks[40];
                    *(vfptr0 + 48) = _Thunks[41];
                    *(vfptr0 + 49) = _Thunks[42];
                    *(vfptr0 + 50) = _Thunks[43];
                    *(vfptr0 + 51) = _Thunks[44];
                    *(vfptr0 + 52) = _Thunks[45];
                    *(vfptr0 + 53) = _Thunks[46];
                    *(vfptr0 + 54) = _Thunks[47];
                }
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, so two distinct wrappers around the same address are equal.
        /// Both null gives true and exactly one null gives false. Two wrappers built from null
        /// pointers both hold IntPtr.Zero and therefore compare equal.
        /// </summary>
        public static bool operator== (IPageAnalysisParams obj1, IPageAnalysisParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined through == so the two operators can never disagree.
        /// </summary>
        public static bool operator!= (IPageAnalysisParams obj1, IPageAnalysisParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object of another type becomes null through the as-cast and returns false; otherwise
        /// the address comparison in == decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            return false;

            var r = obj as IPageAnalysisParams;
            return r is not null && this == r;
        }

        /// <summary>
        /// Hashes the native address, so equal wrappers, which share an address, get equal hash
        /// codes as Equals requires.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
