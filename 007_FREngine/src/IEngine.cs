/*
 * Wraps a native engine object whose first eight bytes hold a pointer to its method table, and
 * maps native addresses back to their managed wrappers through one process-wide concurrent
 * dictionary. A wrapper either adopts an existing native pointer or reserves an eight-byte block
 * of its own. Only the constructors that reserve a block register in the map and call
 * SetupVTables. SetupVTables builds 114 function-pointer thunks from static delegates in
 * DelegateHooks, and once per process it builds a 124-slot table that mixes those thunks with
 * entries copied from the native table. It then points the instance at that table. Engine
 * settings, factories, licensing, logging and image-opening calls are abstract members that
 * subclasses implement, and equality compares native addresses only.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IEngine : global::System.IDisposable
    {
        /// <summary>
        /// Native layout of the object: exactly 8 bytes, holding one pointer at offset 0. The
        /// allocating constructors reserve the same 8 bytes with AllocHGlobal, so the managed block
        /// and this struct agree in size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Offset 0 is the slot SetupVTables reads the original table pointer from and later
            /// overwrites with the managed table, both through *(void**) __Instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Bound by its exact exported symbol name with the Cdecl convention. DllImport
            /// resolves the symbol at the first call, so a symbol that does not match surfaces as
            /// EntryPointNotFoundException at that call rather than at load. It takes the address
            /// of memory the caller already reserved and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEngine@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Takes the destination instance pointer plus a second pointer, _0, mirroring the
            /// managed constructor that receives another IEngine. It is bound by exact symbol name
            /// with Cdecl, like ctor.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEngine@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Address of the native object. The pointer-wrapping constructor sets it from its
        /// argument, and the other two constructors set it from AllocHGlobal. Equality, hashing and
        /// every table read or write in SetupVTables go through this single value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Process-wide map from native address to wrapper, shared by all instances and safe for
        /// concurrent access. Entries are written with the indexer, so a second wrapper registered
        /// under the same address replaces the first instead of throwing. No code in this class
        /// removes entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEngine> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEngine>();
        
        /// <summary>
        /// Wraps an existing native pointer. It converts the IntPtr to a raw pointer and passes it,
        /// with skipVTables unchanged, to IEngineInternal's constructor.
        /// </summary>
        internal static IEngine __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEngineInternal(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Overload that receives the __Internal struct by value, that is, a copy of the 8-byte
        /// layout rather than its address, and forwards it with skipVTables to IEngineInternal.
        /// </summary>
        internal static global::FREngine.IEngine __CreateInstance(global::FREngine.IEngine.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IEngineInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Per-instance record of the table pointer found at offset 0 before any swap. A non-null
        /// value is also the marker that SetupVTables checks to return early, so the swap runs at
        /// most once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only when this wrapper reserved __Instance itself with AllocHGlobal. The
        /// pointer-wrapping constructor leaves it at its default, false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Adopts an existing native object without allocating, without registering in
        /// NativeToManagedMap and without calling SetupVTables. skipVTables is not read here.
        /// Example: if native is null, __Instance stays IntPtr.Zero and __OriginalVTables stays
        /// null.
        /// </summary>
        private protected IEngine(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Saves the object's current table pointer. Because __OriginalVTables is now non-null,
            // any later SetupVTables call on this instance returns at its first line and leaves
            // the native table in place.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }
        
        /// <summary>
        /// Builds a wrapper backed by its own memory. It reserves 8 bytes, the size of __Internal,
        /// and marks them as owned. It then registers the wrapper under the new address and finally
        /// installs the managed table.
        /// </summary>
        private protected IEngine()
        {
            // AllocHGlobal throws OutOfMemoryException rather than returning zero, so a successful
            // return always gives a usable 8-byte block.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // The wrapper is registered under its fresh address before SetupVTables changes what
            // that address points at.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IEngine. For any other runtime type, the full thunk and table setup runs.
            SetupVTables(GetType().FullName == "FREngine.IEngine");
        }
        
        /// <summary>
        /// Refuses a null _0, then allocates and registers exactly as the parameterless constructor
        /// does before installing the managed table.
        /// </summary>
        private protected IEngine(global::FREngine.IEngine _0)
        {
            if (ReferenceEquals(_0, null))
                throw new ArgumentNullException(nameof(_0), "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IEngine.__Internal*) __Instance) = *((IEngine.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IEngine");
        }
        
        /// <summary>
        /// Virtual, so a subclass can replace the IDisposable entry point. The base version
        /// forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// The two writer factories and RecognizeImageFile return an int code. The writer factories
        /// also hand their product back through a ref parameter, so the caller's variable is
        /// overwritten.
        /// </summary>
        public abstract int CreateMultipageImageWriter(string FileName, global::FREngine.ImageFileFormatEnum FileFormat, object ExtendedParams, ref global::FREngine.IMultipageImageWriter Result);
        public abstract int CreateExportFileWriter(string FileName, global::FREngine.FileExportFormatEnum ExportFormat, object Params, ref global::FREngine.IExportFileWriter Result);
        public abstract int RecognizeImageFile(string ImageFileName, global::FREngine.IPrepareImageMode PrepareMode, global::FREngine.IDocumentProcessingParams DocumentProcessingParams, global::FREngine.FileExportFormatEnum ExportFormat, object ExportParams, global::FREngine.IImagePasswordCallback PasswordCallback, string OutputFileName);
        /// <summary>
        /// Each writable setting is a pair of abstract Get and Put methods plus a property that
        /// forwards to them. The property caches nothing, so every read calls the Get method again
        /// and every write calls the Put method.
        /// </summary>
        public abstract global::FREngine.MessagesLanguageEnum GetMessagesLanguage();
        public abstract void PutMessagesLanguage(global::FREngine.MessagesLanguageEnum Value);
        public global::FREngine.MessagesLanguageEnum MessagesLanguage
        {
            get => GetMessagesLanguage();
            set => PutMessagesLanguage(value);
        }
        /// <summary>
        /// The parent window is carried as a 64-bit long, matching the long and long* parameters of
        /// its two hooks. A caller holding an IntPtr handle converts it, for example with ToInt64.
        /// </summary>
        public abstract long GetParentWindow();
        public abstract void PutParentWindow(long Value);
        public long ParentWindow
        {
            get => GetParentWindow();
            set => PutParentWindow(value);
        }
        public abstract string GetApplicationTitle();
        public abstract void PutApplicationTitle(string Value);
        public string ApplicationTitle
        {
            get => GetApplicationTitle();
            set => PutApplicationTitle(value);
        }
        /// <summary>
        /// Read-only values have only a Get method. The property over it is an expression-bodied
        /// getter, so each access makes a fresh call.
        /// </summary>
        public abstract string GetPath();
        public string Path => GetPath();
        public abstract global::FREngine.IMultiProcessingParams GetMultiProcessingParams();
        public global::FREngine.IMultiProcessingParams MultiProcessingParams => GetMultiProcessingParams();
        public abstract global::FREngine.IPredefinedLanguages GetPredefinedLanguages();
        public global::FREngine.IPredefinedLanguages PredefinedLanguages => GetPredefinedLanguages();
        /// <summary>
        /// The speed limit is a plain int in both directions. Its hooks take int* for reading and
        /// int for writing.
        /// </summary>
        public abstract int GetRecognitionSpeedLimit();
        public abstract void PutRecognitionSpeedLimit(int Value);
        public int RecognitionSpeedLimit
        {
            get => GetRecognitionSpeedLimit();
            set => PutRecognitionSpeedLimit(value);
        }
        public abstract int GetTotalObjectsCount();
        public int TotalObjectsCount => GetTotalObjectsCount();
        public abstract string GetVersion();
        public string Version => GetVersion();
        public abstract global::FREngine.IPredefinedLanguages GetAvailablePredefinedLanguages();
        public global::FREngine.IPredefinedLanguages AvailablePredefinedLanguages => GetAvailablePredefinedLanguages();
        /// <summary>
        /// Boolean setting. Its Get hook returns the value through a ref bool, while the Put hook
        /// takes a bool by value.
        /// </summary>
        public abstract bool GetAutoCleanRecognizerSession();
        public abstract void PutAutoCleanRecognizerSession(bool Value);
        public bool AutoCleanRecognizerSession
        {
            get => GetAutoCleanRecognizerSession();
            set => PutAutoCleanRecognizerSession(value);
        }
        /// <summary>
        /// Every parameter after TargetPdfFile defaults to null, so a call may pass only the source
        /// and target file names. The return type is void, unlike the int-returning hook behind the
        /// same operation.
        /// </summary>
        public abstract void InjectTextLayer(string SourcePdfFile, string TargetPdfFile, global::FREngine.IImagePasswordCallback PasswordCallback = default, global::FREngine.PrepareImageMode PrepareMode = default, global::FREngine.DocumentProcessingParams DocumentProcessingParams = default, global::FREngine.IIntsCollection PageIndices = default, global::FREngine.IProcessingEvents ProcessingEvents = default, global::FREngine.TextLayerInjectionParams TextLayerInjectionParams = default);
        /// <summary>
        /// Licensing group. SetCurrentLicense defaults IsSharedCPUCoresMode to false, and
        /// GetAvailableLicenses defaults Reserved to null, so only the project id is required.
        /// </summary>
        public abstract global::FREngine.ILicense GetCurrentLicense();
        public global::FREngine.ILicense CurrentLicense => GetCurrentLicense();
        public abstract global::FREngine.ILicenses GetAvailableLicenses(string CustomerProjectId, string Reserved = default);
        public abstract void SetCurrentLicense(global::FREngine.ILicense TargetLicense, bool IsSharedCPUCoresMode = false);
        public abstract void SetLicensingConnectionRecoveryCallback(global::FREngine.ILicensingConnectionRecoveryCallback Callback);
        public abstract bool RestartLicensing();
        /// <summary>
        /// Parameter-object factories. Each is a separate argument-free abstract call that returns
        /// a new object, except GetGlobalProcessingParams below, which backs a read-only property.
        /// </summary>
        public abstract global::FREngine.DocumentProcessingParams CreateDocumentProcessingParams();
        public abstract global::FREngine.PageProcessingParams CreatePageProcessingParams();
        public abstract global::FREngine.PagePreprocessingParams CreatePagePreprocessingParams();
        public abstract global::FREngine.PageAnalysisParams CreatePageAnalysisParams();
        public abstract global::FREngine.TableAnalysisParams CreateTableAnalysisParams();
        public abstract global::FREngine.RecognizerParams CreateRecognizerParams();
        public abstract global::FREngine.BarcodeParams CreateBarcodeParams();
        public abstract global::FREngine.ImageProcessingParams CreateImageProcessingParams();
        public abstract global::FREngine.SynthesisParamsForPage CreateSynthesisParamsForPage();
        public abstract global::FREngine.SynthesisParamsForDocument CreateSynthesisParamsForDocument();
        /// <summary>
        /// Declared among the factories, yet its hook is thunk 112, placed in slot 122. Managed
        /// declaration order does not decide table order; only the _Thunks assignments in
        /// SetupVTables do.
        /// </summary>
        public abstract global::FREngine.GlobalProcessingParams GetGlobalProcessingParams();
        public global::FREngine.GlobalProcessingParams GlobalProcessingParams => GetGlobalProcessingParams();
        public abstract global::FREngine.ObjectsExtractionParams CreateObjectsExtractionParams();
        public abstract global::FREngine.PrepareImageMode CreatePrepareImageMode();
        public abstract global::FREngine.JpegExtendedParams CreateJpegExtendedParams();
        public abstract global::FREngine.TiffExtendedParams CreateTiffExtendedParams();
        public abstract global::FREngine.PDFExportParams CreatePDFExportParams();
        public abstract global::FREngine.RTFExportParams CreateRTFExportParams();
        public abstract global::FREngine.TextExportParams CreateTextExportParams();
        public abstract global::FREngine.XLExportParams CreateXLExportParams();
        public abstract global::FREngine.HTMLExportParams CreateHTMLExportParams();
        public abstract global::FREngine.XMLExportParams CreateXMLExportParams();
        public abstract global::FREngine.PPTExportParams CreatePPTExportParams();
        public abstract global::FREngine.AltoExportParams CreateAltoExportParams();
        public abstract global::FREngine.EBookExportParams CreateEBookExportParams();
        public abstract global::FREngine.XPSExportParams CreateXPSExportParams();
        public abstract global::FREngine.IRegion CreateRegion();
        public abstract global::FREngine.IImageModification CreateImageModification();
        /// <summary>
        /// Coordinates default to 0. CreateRectangle() therefore passes Left, Top, Right and Bottom
        /// as 0, and CreatePoint() passes X and Y as 0.
        /// </summary>
        public abstract global::FREngine.IFRRectangle CreateRectangle(int Left = default, int Top = default, int Right = default, int Bottom = default);
        public abstract global::FREngine.IPoint CreatePoint(int X = default, int Y = default);
        public abstract global::FREngine.ICharParams CreateCharParams();
        public abstract global::FREngine.ParagraphParams CreateParagraphParams();
        public abstract global::FREngine.IStringsCollection CreateStringsCollection();
        public abstract global::FREngine.IIntsCollection CreateIntsCollection();
        public abstract global::FREngine.IRegionsCollection CreateRegionsCollection();
        /// <summary>
        /// WriteScanLog defaults to true, unlike most optional bool parameters in this class, which
        /// default to false.
        /// </summary>
        public abstract global::FREngine.IScanManager CreateScanManager(bool WriteScanLog = true);
        public abstract global::FREngine.ILanguageDatabase CreateLanguageDatabase();
        public abstract global::FREngine.IBatchProcessor CreateBatchProcessor();
        public abstract global::FREngine.FRDocument CreateFRDocument();
        /// <summary>
        /// PrepareMode defaults to null, so the image file name alone is enough for a call.
        /// </summary>
        public abstract global::FREngine.FRDocument CreateFRDocumentFromImage(string ImageFileName, global::FREngine.PrepareImageMode PrepareMode = default);
        public abstract global::FREngine.IDocumentInformationDictionary CreateDocumentInformationDictionary();
        public abstract global::FREngine.ITrainingImage CreateTrainingImage();
        public abstract global::FREngine.ITrainingImagesCollection CreateTrainingImagesCollection();
        public abstract global::FREngine.ITextOrientation CreateTextOrientation();
        public abstract global::FREngine.IHyperlink CreateHyperlink();
        /// <summary>
        /// Returns nothing. The file name is the only input, and the hook receives it together with
        /// the instance pointer.
        /// </summary>
        public abstract void CreateEmptyUserPattern(string FileName);
        public abstract global::FREngine.EmptyPageDetectionParams CreateEmptyPageDetectionParams();
        public abstract global::FREngine.PngExtendedParams CreatePngExtendedParams();
        public abstract void SetParallelProcessingCallback(global::FREngine.IParallelProcessingCallback Callback);
        public abstract global::FREngine.TextLayerInjectionParams CreateTextLayerInjectionParams();
        public abstract global::FREngine.ImageDocument LoadImageDoc(string FolderName);
        /// <summary>
        /// Image-input group. Bitmap handles, DIB HGLOBALs, raw data addresses and memory blocks
        /// are all passed as 64-bit long rather than IntPtr, so callers convert handles themselves,
        /// for example handle.ToInt64().
        /// </summary>
        public abstract void PrepareBitmap(long BitmapHandle, string DestinationFolderName, int XResolution, int YResolution, global::FREngine.PrepareImageMode PrepareMode = default);
        public abstract global::FREngine.ImageDocument OpenBitmap(long BitmapHandle, int XResolution, int YResolution, global::FREngine.PrepareImageMode PrepareMode = default);
        /// <summary>
        /// The raw-bits variants take the format, Width, Height, ByteWidth and both resolutions as
        /// separate arguments, because RawDataPtr is only an address and carries no image
        /// description.
        /// </summary>
        public abstract void PrepareBitmapBits(global::FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, string DestinationFolderName, global::FREngine.PrepareImageMode PrepareMode = default);
        public abstract global::FREngine.ImageDocument OpenBitmapBits(global::FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, global::FREngine.PrepareImageMode PrepareMode = default);
        public abstract void PrepareDib(long DibHglobal, string DestinationFolderName, int XResolution, int YResolution, global::FREngine.PrepareImageMode PrepareMode = default);
        public abstract global::FREngine.ImageDocument OpenDib(long DibHglobal, int XResolution, int YResolution, global::FREngine.PrepareImageMode PrepareMode = default);
        /// <summary>
        /// Loads from a memory block identified by a long, with no callback or preparation
        /// arguments, unlike OpenImageFileFromMemory below.
        /// </summary>
        public abstract global::FREngine.ImageDocument LoadImageDocFromMemory(long HGlobal);
        public abstract global::FREngine.ImageDocument LoadImageDocFromFile(string FileName);
        /// <summary>
        /// Callback, PrepareMode and FileName all default to null, so OpenImageFileFromMemory(h) is
        /// a complete call.
        /// </summary>
        public abstract global::FREngine.ImageDocument OpenImageFileFromMemory(long HGlobal, global::FREngine.IImagePasswordCallback Callback = default, global::FREngine.PrepareImageMode PrepareMode = default, string FileName = default);
        public abstract void CleanRecognizerSession();
        /// <summary>
        /// Logging and timing group. WriteMethodCalls defaults to true, so StartLogging(path)
        /// enables it without a second argument.
        /// </summary>
        public abstract void StartLogging(string LogFileName, bool WriteMethodCalls = true);
        public abstract void StopLogging();
        public abstract void ResetTimers();
        public abstract void DumpTimers(string FilePath);
        /// <summary>
        /// Conversions between the engine's LanguageIdEnum and Win32 locale ids, one in each
        /// direction. Their hooks return the converted value through int* and LanguageIdEnum*
        /// pointers instead.
        /// </summary>
        public abstract int ConvertLanguageIdToLCID(global::FREngine.LanguageIdEnum LanguageId);
        public abstract global::FREngine.LanguageIdEnum ConvertLCIDToLanguageId(int Win32Locale);
        /// <summary>
        /// PasswordCallback defaults to null. The page count is the int return value here, while
        /// the hook delivers it through an int* parameter.
        /// </summary>
        public abstract int GetNumberOfPagesInImageFile(string ImageFilePath, global::FREngine.IImagePasswordCallback PasswordCallback = default);
        public abstract void EditUserPattern(string FileName);
        /// <summary>
        /// Flags is a plain int and TextType an enum. Both pass straight through to the hook with
        /// matching types, while TrainingImages becomes an IntPtr there.
        /// </summary>
        public abstract void TrainUserPattern(string FileName, global::FREngine.ITrainingImagesCollection TrainingImages, string CharacterOrLigature, int Flags, global::FREngine.TextTypeEnum TextType);
        public abstract void MergePatterns(global::FREngine.IStringsCollection SourceFilesNames, string DestinationFileName);
        /// <summary>
        /// LoadFlags is a FREngineModuleEnum, passed by value to the hook unchanged.
        /// </summary>
        public abstract void LoadModule(global::FREngine.FREngineModuleEnum LoadFlags);
        public abstract void LoadProfile(string FileName);
        public abstract void LoadPredefinedProfile(string ProfileName);
        /// <summary>
        /// PDF probes come in file-name and IReadStream forms, each with an optional password
        /// callback that defaults to null. The bool answer comes back as the return value.
        /// </summary>
        public abstract bool IsPdfWithTextualContent(string FileName, global::FREngine.IImagePasswordCallback Callback = default);
        public abstract bool IsPdfWithTextualContentFromStream(global::FREngine.IReadStream Stream, global::FREngine.IImagePasswordCallback Callback = default);
        public abstract global::FREngine.IClassificationEngine CreateClassificationEngine();
        public abstract global::FREngine.MrzProcessingParams CreateMrzProcessingParams();
        public abstract global::FREngine.SortingBlocksParams CreateSortingBlocksParams();
        public abstract global::FREngine.IComparator CreateComparator();
        public abstract global::FREngine.MrzXmlExportParams CreateMrzXmlExportParams();
        public abstract global::FREngine.MrzJsonExportParams CreateMrzJsonExportParams();
        public abstract global::FREngine.IPageMargins CreatePageMargins();
        public abstract global::FREngine.ILayout CreateLayoutFromStream(global::FREngine.IReadStream ReadStream);
        public abstract global::FREngine.BusinessCardSynthesisParams CreateBusinessCardSynthesisParams();
        /// <summary>
        /// OperationTimeout defaults to 1. The hook takes it as an int and returns the bool answer
        /// through a ref parameter.
        /// </summary>
        public abstract bool ReleaseOnlineLicense(int OperationTimeout = 1);
        public abstract bool IsPdfPortfolio(string FileName, global::FREngine.IImagePasswordCallback Callback = default);
        public abstract bool IsPdfPortfolioFromStream(global::FREngine.IReadStream Stream, global::FREngine.IImagePasswordCallback Callback = default);
        public abstract void SetProcessorSleepOnStart(bool Value);
        public abstract global::FREngine.JsonExportParams CreateJsonExportParams();
        public abstract void EnableProcessorLogging(string Settings);
        public abstract void EnableEngineLogging(string Settings);
        /// <summary>
        /// Last abstract member. Its hook is thunk 113, which fills slot 123, the final slot of the
        /// 124-slot table.
        /// </summary>
        public abstract void LoadMultiProcessingParamsFromProfile();
        
        /// <summary>
        /// Holds one static delegate field and one static hook method for each of the 114 thunks.
        /// The static fields keep every delegate reachable for the life of the process, as
        /// GetFunctionPointerForDelegate requires while native code can still call the pointer.
        /// Each hook returns int and would pass values back through pointer, ref or IntPtr
        /// parameters, whereas the matching abstract members return values directly. As written,
        /// each hook ignores its arguments, writes nothing back and returns 0, the default int.
        /// </summary>
        private static class DelegateHooks
        {
            /// <summary>
            /// Set once by SetupVTables. Its function pointer becomes thunk 0; every other field
            /// below works the same way for its own index.
            /// </summary>
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnumPtr GetMessagesLanguageDelegateInstance;
            
            /// <summary>
            /// Thunk 0, placed in slot 7 at byte offset 56. Result is a raw MessagesLanguageEnum
            /// pointer, so the storage for the value belongs to the caller.
            /// </summary>
            public static int GetMessagesLanguageDelegateHook(global::System.IntPtr __instance, global::FREngine.MessagesLanguageEnum* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnum PutMessagesLanguageDelegateInstance;
            
            /// <summary>
            /// Thunk 1, slot 8, offset 64. The new language arrives by value as the enum itself.
            /// </summary>
            public static int PutMessagesLanguageDelegateHook(global::System.IntPtr __instance, global::FREngine.MessagesLanguageEnum Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_longPtr GetParentWindowDelegateInstance;
            
            /// <summary>
            /// Thunk 2, slot 9, offset 72. Result is a long*, matching the 64-bit long used for the
            /// parent window on the managed side.
            /// </summary>
            public static int GetParentWindowDelegateHook(global::System.IntPtr __instance, long* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long PutParentWindowDelegateInstance;
            
            /// <summary>
            /// Thunk 3, slot 10, offset 80. Value is the window as a long passed by value.
            /// </summary>
            public static int PutParentWindowDelegateHook(global::System.IntPtr __instance, long Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr GetApplicationTitleDelegateInstance;
            
            /// <summary>
            /// Thunk 4, slot 11, offset 88. Result is a ref string, so a managed string would
            /// replace the caller's reference.
            /// </summary>
            public static int GetApplicationTitleDelegateHook(global::System.IntPtr __instance, ref string Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr PutApplicationTitleDelegateInstance;
            
            /// <summary>
            /// Thunk 5, slot 12, offset 96. The title arrives as a managed string parameter.
            /// </summary>
            public static int PutApplicationTitleDelegateHook(global::System.IntPtr __instance, string Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr GetPathDelegateInstance;
            
            /// <summary>
            /// Thunk 6, slot 13, offset 104. It has the same shape as the title getter and shares
            /// its delegate type, Func_int_IntPtr_charPtrPtr.
            /// </summary>
            public static int GetPathDelegateHook(global::System.IntPtr __instance, ref string Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr GetMultiProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 7, slot 14, offset 112. Result is an untyped IntPtr rather than a typed
            /// pointer, as in all object-returning hooks here.
            /// </summary>
            public static int GetMultiProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr GetPredefinedLanguagesDelegateInstance;
            
            /// <summary>
            /// Thunk 8, slot 15, offset 120. It shares the Func_int_IntPtr_IntPtr delegate type
            /// with every argument-free object getter and factory.
            /// </summary>
            public static int GetPredefinedLanguagesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_intPtr GetRecognitionSpeedLimitDelegateInstance;
            
            /// <summary>
            /// Thunk 9, slot 16, offset 128. Result is an int* that the caller owns.
            /// </summary>
            public static int GetRecognitionSpeedLimitDelegateHook(global::System.IntPtr __instance, int* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_int PutRecognitionSpeedLimitDelegateInstance;
            
            /// <summary>
            /// Thunk 10, slot 17, offset 136. The limit arrives as an int by value.
            /// </summary>
            public static int PutRecognitionSpeedLimitDelegateHook(global::System.IntPtr __instance, int Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_intPtr GetTotalObjectsCountDelegateInstance;
            
            /// <summary>
            /// Thunk 11, slot 18, offset 144. It has the same int* shape as the speed-limit getter.
            /// </summary>
            public static int GetTotalObjectsCountDelegateHook(global::System.IntPtr __instance, int* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr GetVersionDelegateInstance;
            
            /// <summary>
            /// Thunk 12, slot 19, offset 152. Result is a ref string.
            /// </summary>
            public static int GetVersionDelegateHook(global::System.IntPtr __instance, ref string Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr GetAvailablePredefinedLanguagesDelegateInstance;
            
            /// <summary>
            /// Thunk 13, slot 20, offset 160. It has the same shape as
            /// GetPredefinedLanguagesDelegateHook and differs only in its slot.
            /// </summary>
            public static int GetAvailablePredefinedLanguagesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_boolPtr GetAutoCleanRecognizerSessionDelegateInstance;
            
            /// <summary>
            /// Thunk 14, slot 21, offset 168. Result is a ref bool.
            /// </summary>
            public static int GetAutoCleanRecognizerSessionDelegateHook(global::System.IntPtr __instance, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_bool PutAutoCleanRecognizerSessionDelegateInstance;
            
            /// <summary>
            /// Thunk 15, slot 22, offset 176. Value is a bool by value.
            /// </summary>
            public static int PutAutoCleanRecognizerSessionDelegateHook(global::System.IntPtr __instance, bool Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr CleanRecognizerSessionDelegateInstance;
            
            /// <summary>
            /// Thunk 16, slot 23, offset 184. It takes only the instance pointer, so its delegate
            /// type is the bare Func_int_IntPtr.
            /// </summary>
            public static int CleanRecognizerSessionDelegateHook(global::System.IntPtr __instance)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr InjectTextLayerDelegateInstance;
            
            /// <summary>
            /// Thunk 17, slot 24, offset 192. This is the widest string hook: two file names and
            /// then six IntPtr object arguments in the same order as the managed InjectTextLayer.
            /// </summary>
            public static int InjectTextLayerDelegateHook(global::System.IntPtr __instance, string SourcePdfFile, string TargetPdfFile, global::System.IntPtr PasswordCallback, global::System.IntPtr PrepareMode, global::System.IntPtr DocumentProcessingParams, global::System.IntPtr PageIndices, global::System.IntPtr ProcessingEvents, global::System.IntPtr TextLayerInjectionParams)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr GetCurrentLicenseDelegateInstance;
            
            /// <summary>
            /// Thunk 18, slot 25, offset 200. The license object comes back through an IntPtr
            /// Result.
            /// </summary>
            public static int GetCurrentLicenseDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr GetAvailableLicensesDelegateInstance;
            
            /// <summary>
            /// Thunk 19, slot 26, offset 208. The two strings precede Result, and Reserved arrives
            /// even when the managed default of null is used.
            /// </summary>
            public static int GetAvailableLicensesDelegateHook(global::System.IntPtr __instance, string CustomerProjectId, string Reserved, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_bool SetCurrentLicenseDelegateInstance;
            
            /// <summary>
            /// Thunk 20, slot 27, offset 216. The license is an IntPtr and the shared-cores flag a
            /// bool, in managed parameter order.
            /// </summary>
            public static int SetCurrentLicenseDelegateHook(global::System.IntPtr __instance, global::System.IntPtr TargetLicense, bool IsSharedCPUCoresMode)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr SetLicensingConnectionRecoveryCallbackDelegateInstance;
            
            /// <summary>
            /// Thunk 21, slot 28, offset 224. The callback object arrives as an IntPtr.
            /// </summary>
            public static int SetLicensingConnectionRecoveryCallbackDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Callback)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_boolPtr RestartLicensingDelegateInstance;
            
            /// <summary>
            /// Thunk 22, slot 29, offset 232. The bool answer would go back through ref bool
            /// Result.
            /// </summary>
            public static int RestartLicensingDelegateHook(global::System.IntPtr __instance, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateDocumentProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 23, slot 30, offset 240. It is the first of the parameter-object factories,
            /// all shaped as instance plus IntPtr Result.
            /// </summary>
            public static int CreateDocumentProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePageProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 24, slot 31, offset 248.
            /// </summary>
            public static int CreatePageProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePagePreprocessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 25, slot 32, offset 256.
            /// </summary>
            public static int CreatePagePreprocessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePageAnalysisParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 26, slot 33, offset 264.
            /// </summary>
            public static int CreatePageAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTableAnalysisParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 27, slot 34, offset 272.
            /// </summary>
            public static int CreateTableAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateRecognizerParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 28, slot 35, offset 280.
            /// </summary>
            public static int CreateRecognizerParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateBarcodeParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 29, slot 36, offset 288.
            /// </summary>
            public static int CreateBarcodeParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateImageProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 30, slot 37, offset 296.
            /// </summary>
            public static int CreateImageProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateSynthesisParamsForPageDelegateInstance;
            
            /// <summary>
            /// Thunk 31, slot 38, offset 304.
            /// </summary>
            public static int CreateSynthesisParamsForPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateSynthesisParamsForDocumentDelegateInstance;
            
            /// <summary>
            /// Thunk 32, slot 39, offset 312.
            /// </summary>
            public static int CreateSynthesisParamsForDocumentDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateObjectsExtractionParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 33, slot 40, offset 320. GetGlobalProcessingParams is declared just before
            /// this member on the managed side, but it does not sit next to it in the table.
            /// </summary>
            public static int CreateObjectsExtractionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePrepareImageModeDelegateInstance;
            
            /// <summary>
            /// Thunk 34, slot 41, offset 328.
            /// </summary>
            public static int CreatePrepareImageModeDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateJpegExtendedParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 35, slot 42, offset 336. It is the first of the extended-parameter and
            /// export-parameter factories.
            /// </summary>
            public static int CreateJpegExtendedParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTiffExtendedParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 36, slot 43, offset 344.
            /// </summary>
            public static int CreateTiffExtendedParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePDFExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 37, slot 44, offset 352.
            /// </summary>
            public static int CreatePDFExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateRTFExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 38, slot 45, offset 360.
            /// </summary>
            public static int CreateRTFExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTextExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 39, slot 46, offset 368.
            /// </summary>
            public static int CreateTextExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateXLExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 40, slot 47, offset 376.
            /// </summary>
            public static int CreateXLExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateHTMLExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 41, slot 48, offset 384.
            /// </summary>
            public static int CreateHTMLExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateXMLExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 42, slot 49, offset 392.
            /// </summary>
            public static int CreateXMLExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePPTExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 43, slot 50, offset 400.
            /// </summary>
            public static int CreatePPTExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateAltoExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 44, slot 51, offset 408.
            /// </summary>
            public static int CreateAltoExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateEBookExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 45, slot 52, offset 416.
            /// </summary>
            public static int CreateEBookExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateXPSExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 46, slot 53, offset 424.
            /// </summary>
            public static int CreateXPSExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateRegionDelegateInstance;
            
            /// <summary>
            /// Thunk 47, slot 54, offset 432.
            /// </summary>
            public static int CreateRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateImageModificationDelegateInstance;
            
            /// <summary>
            /// Thunk 48, slot 55, offset 440.
            /// </summary>
            public static int CreateImageModificationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int_IntPtr CreateRectangleDelegateInstance;
            
            /// <summary>
            /// Thunk 49, slot 56, offset 448. The four coordinates arrive as ints before Result.
            /// With the managed defaults, all four are 0.
            /// </summary>
            public static int CreateRectangleDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_int_int_IntPtr CreatePointDelegateInstance;
            
            /// <summary>
            /// Thunk 50, slot 57, offset 456. X and Y precede Result, in the same order as
            /// CreatePoint.
            /// </summary>
            public static int CreatePointDelegateHook(global::System.IntPtr __instance, int X, int Y, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateCharParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 51, slot 58, offset 464.
            /// </summary>
            public static int CreateCharParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateParagraphParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 52, slot 59, offset 472.
            /// </summary>
            public static int CreateParagraphParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateStringsCollectionDelegateInstance;
            
            /// <summary>
            /// Thunk 53, slot 60, offset 480.
            /// </summary>
            public static int CreateStringsCollectionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateIntsCollectionDelegateInstance;
            
            /// <summary>
            /// Thunk 54, slot 61, offset 488.
            /// </summary>
            public static int CreateIntsCollectionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateRegionsCollectionDelegateInstance;
            
            /// <summary>
            /// Thunk 55, slot 62, offset 496.
            /// </summary>
            public static int CreateRegionsCollectionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_bool_IntPtr CreateScanManagerDelegateInstance;
            
            /// <summary>
            /// Thunk 56, slot 63, offset 504. The bool comes before Result, so the managed default
            /// of true arrives here as true.
            /// </summary>
            public static int CreateScanManagerDelegateHook(global::System.IntPtr __instance, bool WriteScanLog, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateLanguageDatabaseDelegateInstance;
            
            /// <summary>
            /// Thunk 57, slot 64, offset 512.
            /// </summary>
            public static int CreateLanguageDatabaseDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateBatchProcessorDelegateInstance;
            
            /// <summary>
            /// Thunk 58, slot 65, offset 520.
            /// </summary>
            public static int CreateBatchProcessorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateFRDocumentDelegateInstance;
            
            /// <summary>
            /// Thunk 59, slot 66, offset 528.
            /// </summary>
            public static int CreateFRDocumentDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr CreateFRDocumentFromImageDelegateInstance;
            
            /// <summary>
            /// Thunk 60, slot 67, offset 536. It takes the file name, then the prepare mode as an
            /// IntPtr, then Result.
            /// </summary>
            public static int CreateFRDocumentFromImageDelegateHook(global::System.IntPtr __instance, string ImageFileName, global::System.IntPtr PrepareMode, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateDocumentInformationDictionaryDelegateInstance;
            
            /// <summary>
            /// Thunk 61, slot 68, offset 544.
            /// </summary>
            public static int CreateDocumentInformationDictionaryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTrainingImageDelegateInstance;
            
            /// <summary>
            /// Thunk 62, slot 69, offset 552.
            /// </summary>
            public static int CreateTrainingImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTrainingImagesCollectionDelegateInstance;
            
            /// <summary>
            /// Thunk 63, slot 70, offset 560.
            /// </summary>
            public static int CreateTrainingImagesCollectionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTextOrientationDelegateInstance;
            
            /// <summary>
            /// Thunk 64, slot 71, offset 568.
            /// </summary>
            public static int CreateTextOrientationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateHyperlinkDelegateInstance;
            
            /// <summary>
            /// Thunk 65, slot 72, offset 576.
            /// </summary>
            public static int CreateHyperlinkDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr CreateEmptyUserPatternDelegateInstance;
            
            /// <summary>
            /// Thunk 66, slot 73, offset 584. It takes only a file name and has no Result.
            /// </summary>
            public static int CreateEmptyUserPatternDelegateHook(global::System.IntPtr __instance, string FileName)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateEmptyPageDetectionParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 67, slot 74, offset 592. This is the last thunk before the first native gap;
            /// slot 75 keeps the native entry.
            /// </summary>
            public static int CreateEmptyPageDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePngExtendedParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 68, slot 76, offset 608. From here the slot is the thunk index plus 8.
            /// </summary>
            public static int CreatePngExtendedParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr SetParallelProcessingCallbackDelegateInstance;
            
            /// <summary>
            /// Thunk 69, slot 77, offset 616. The callback object arrives as an IntPtr; slot 78
            /// after it stays native.
            /// </summary>
            public static int SetParallelProcessingCallbackDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Callback)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateTextLayerInjectionParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 70, slot 79, offset 632. From here the slot is the thunk index plus 9.
            /// </summary>
            public static int CreateTextLayerInjectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr LoadImageDocDelegateInstance;
            
            /// <summary>
            /// Thunk 71, slot 80, offset 640. The folder name precedes Result.
            /// </summary>
            public static int LoadImageDocDelegateHook(global::System.IntPtr __instance, string FolderName, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr PrepareBitmapDelegateInstance;
            
            /// <summary>
            /// Thunk 72, slot 81, offset 648. The handle is a long and both resolutions are ints,
            /// and there is no Result because PrepareBitmap returns void.
            /// </summary>
            public static int PrepareBitmapDelegateHook(global::System.IntPtr __instance, long BitmapHandle, string DestinationFolderName, int XResolution, int YResolution, global::System.IntPtr PrepareMode)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr OpenBitmapDelegateInstance;
            
            /// <summary>
            /// Thunk 73, slot 82, offset 656. It has the same inputs as PrepareBitmap minus the
            /// folder, plus an IntPtr Result.
            /// </summary>
            public static int OpenBitmapDelegateHook(global::System.IntPtr __instance, long BitmapHandle, int XResolution, int YResolution, global::System.IntPtr PrepareMode, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_charPtr_IntPtr PrepareBitmapBitsDelegateInstance;
            
            /// <summary>
            /// Thunk 74, slot 83, offset 664. It takes the format enum, five ints in managed order,
            /// the long data address, the folder name and the prepare mode.
            /// </summary>
            public static int PrepareBitmapBitsDelegateHook(global::System.IntPtr __instance, global::FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, string DestinationFolderName, global::System.IntPtr PrepareMode)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_IntPtr_IntPtr OpenBitmapBitsDelegateInstance;
            
            /// <summary>
            /// Thunk 75, slot 84, offset 672. It is PrepareBitmapBits without the folder and with
            /// an IntPtr Result added last.
            /// </summary>
            public static int OpenBitmapBitsDelegateHook(global::System.IntPtr __instance, global::FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, global::System.IntPtr PrepareMode, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr PrepareDibDelegateInstance;
            
            /// <summary>
            /// Thunk 76, slot 85, offset 680. It has the same signature shape and delegate type as
            /// PrepareBitmapDelegateHook.
            /// </summary>
            public static int PrepareDibDelegateHook(global::System.IntPtr __instance, long DibHglobal, string DestinationFolderName, int XResolution, int YResolution, global::System.IntPtr PrepareMode)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr OpenDibDelegateInstance;
            
            /// <summary>
            /// Thunk 77, slot 86, offset 688. It shares its delegate type with
            /// OpenBitmapDelegateHook.
            /// </summary>
            public static int OpenDibDelegateHook(global::System.IntPtr __instance, long DibHglobal, int XResolution, int YResolution, global::System.IntPtr PrepareMode, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_IntPtr LoadImageDocFromMemoryDelegateInstance;
            
            /// <summary>
            /// Thunk 78, slot 87, offset 696. The memory block is a long, followed by Result.
            /// </summary>
            public static int LoadImageDocFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr LoadImageDocFromFileDelegateInstance;
            
            /// <summary>
            /// Thunk 79, slot 88, offset 704. It shares its delegate type with
            /// LoadImageDocDelegateHook.
            /// </summary>
            public static int LoadImageDocFromFileDelegateHook(global::System.IntPtr __instance, string FileName, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_charPtr_IntPtr OpenImageFileFromMemoryDelegateInstance;
            
            /// <summary>
            /// Thunk 80, slot 89, offset 712. The string FileName sits between the IntPtr arguments
            /// and Result, following managed parameter order.
            /// </summary>
            public static int OpenImageFileFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal, global::System.IntPtr Callback, global::System.IntPtr PrepareMode, string FileName, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_bool StartLoggingDelegateInstance;
            
            /// <summary>
            /// Thunk 81, slot 90, offset 720. It takes the log path and the bool flag, and has no
            /// Result.
            /// </summary>
            public static int StartLoggingDelegateHook(global::System.IntPtr __instance, string LogFileName, bool WriteMethodCalls)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr StopLoggingDelegateInstance;
            
            /// <summary>
            /// Thunk 82, slot 91, offset 728. It takes only the instance pointer.
            /// </summary>
            public static int StopLoggingDelegateHook(global::System.IntPtr __instance)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr ResetTimersDelegateInstance;
            
            /// <summary>
            /// Thunk 83, slot 92, offset 736. It takes only the instance pointer.
            /// </summary>
            public static int ResetTimersDelegateHook(global::System.IntPtr __instance)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr DumpTimersDelegateInstance;
            
            /// <summary>
            /// Thunk 84, slot 93, offset 744. This is the last thunk before slot 94, which keeps
            /// its native entry.
            /// </summary>
            public static int DumpTimersDelegateHook(global::System.IntPtr __instance, string FilePath)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum_intPtr ConvertLanguageIdToLCIDDelegateInstance;
            
            /// <summary>
            /// Thunk 85, slot 95, offset 760. From here the slot is the thunk index plus 10. The id
            /// is taken by value and the LCID is returned through an int*.
            /// </summary>
            public static int ConvertLanguageIdToLCIDDelegateHook(global::System.IntPtr __instance, global::FREngine.LanguageIdEnum LanguageId, int* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_int_FREngine_LanguageIdEnumPtr ConvertLCIDToLanguageIdDelegateInstance;
            
            /// <summary>
            /// Thunk 86, slot 96, offset 768. The locale is an int by value and the language id is
            /// returned through a LanguageIdEnum*.
            /// </summary>
            public static int ConvertLCIDToLanguageIdDelegateHook(global::System.IntPtr __instance, int Win32Locale, global::FREngine.LanguageIdEnum* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr_intPtr GetNumberOfPagesInImageFileDelegateInstance;
            
            /// <summary>
            /// Thunk 87, slot 97, offset 776. The page count would come back through an int* placed
            /// after the callback IntPtr.
            /// </summary>
            public static int GetNumberOfPagesInImageFileDelegateHook(global::System.IntPtr __instance, string ImageFilePath, global::System.IntPtr PasswordCallback, int* Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr EditUserPatternDelegateInstance;
            
            /// <summary>
            /// Thunk 88, slot 98, offset 784. It takes only a file name.
            /// </summary>
            public static int EditUserPatternDelegateHook(global::System.IntPtr __instance, string FileName)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr_charPtr_int_FREngine_TextTypeEnum TrainUserPatternDelegateInstance;
            
            /// <summary>
            /// Thunk 89, slot 99, offset 792. It takes two strings separated by the training-images
            /// IntPtr, then Flags and TextType.
            /// </summary>
            public static int TrainUserPatternDelegateHook(global::System.IntPtr __instance, string FileName, global::System.IntPtr TrainingImages, string CharacterOrLigature, int Flags, global::FREngine.TextTypeEnum TextType)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_charPtr MergePatternsDelegateInstance;
            
            /// <summary>
            /// Thunk 90, slot 100, offset 800. The source-names collection is an IntPtr and the
            /// destination a string.
            /// </summary>
            public static int MergePatternsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr SourceFilesNames, string DestinationFileName)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_FREngine_FREngineModuleEnum LoadModuleDelegateInstance;
            
            /// <summary>
            /// Thunk 91, slot 101, offset 808. The module flags arrive as the enum by value.
            /// </summary>
            public static int LoadModuleDelegateHook(global::System.IntPtr __instance, global::FREngine.FREngineModuleEnum LoadFlags)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr LoadProfileDelegateInstance;
            
            /// <summary>
            /// Thunk 92, slot 102, offset 816. It takes only a file name.
            /// </summary>
            public static int LoadProfileDelegateHook(global::System.IntPtr __instance, string FileName)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr LoadPredefinedProfileDelegateInstance;
            
            /// <summary>
            /// Thunk 93, slot 103, offset 824. It shares its delegate type with
            /// LoadProfileDelegateHook.
            /// </summary>
            public static int LoadPredefinedProfileDelegateHook(global::System.IntPtr __instance, string ProfileName)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr IsPdfWithTextualContentDelegateInstance;
            
            /// <summary>
            /// Thunk 94, slot 104, offset 832. It takes the file name, the callback IntPtr and a
            /// ref bool Result.
            /// </summary>
            public static int IsPdfWithTextualContentDelegateHook(global::System.IntPtr __instance, string FileName, global::System.IntPtr Callback, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr IsPdfWithTextualContentFromStreamDelegateInstance;
            
            /// <summary>
            /// Thunk 95, slot 105, offset 840. It takes the stream and callback as IntPtrs, then a
            /// ref bool Result.
            /// </summary>
            public static int IsPdfWithTextualContentFromStreamDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Stream, global::System.IntPtr Callback, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateClassificationEngineDelegateInstance;
            
            /// <summary>
            /// Thunk 96, slot 106, offset 848.
            /// </summary>
            public static int CreateClassificationEngineDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateMrzProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 97, slot 107, offset 856.
            /// </summary>
            public static int CreateMrzProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateSortingBlocksParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 98, slot 108, offset 864.
            /// </summary>
            public static int CreateSortingBlocksParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateComparatorDelegateInstance;
            
            /// <summary>
            /// Thunk 99, slot 109, offset 872.
            /// </summary>
            public static int CreateComparatorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateMrzXmlExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 100, slot 110, offset 880.
            /// </summary>
            public static int CreateMrzXmlExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateMrzJsonExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 101, slot 111, offset 888.
            /// </summary>
            public static int CreateMrzJsonExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreatePageMarginsDelegateInstance;
            
            /// <summary>
            /// Thunk 102, slot 112, offset 896.
            /// </summary>
            public static int CreatePageMarginsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr CreateLayoutFromStreamDelegateInstance;
            
            /// <summary>
            /// Thunk 103, slot 113, offset 904. The stream IntPtr precedes Result.
            /// </summary>
            public static int CreateLayoutFromStreamDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ReadStream, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateBusinessCardSynthesisParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 104, slot 114, offset 912.
            /// </summary>
            public static int CreateBusinessCardSynthesisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_int_boolPtr ReleaseOnlineLicenseDelegateInstance;
            
            /// <summary>
            /// Thunk 105, slot 115, offset 920. The timeout is an int and the answer a ref bool.
            /// </summary>
            public static int ReleaseOnlineLicenseDelegateHook(global::System.IntPtr __instance, int OperationTimeout, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr IsPdfPortfolioDelegateInstance;
            
            /// <summary>
            /// Thunk 106, slot 116, offset 928. It shares its delegate type with
            /// IsPdfWithTextualContentDelegateHook.
            /// </summary>
            public static int IsPdfPortfolioDelegateHook(global::System.IntPtr __instance, string FileName, global::System.IntPtr Callback, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr IsPdfPortfolioFromStreamDelegateInstance;
            
            /// <summary>
            /// Thunk 107, slot 117, offset 936. It shares its delegate type with
            /// IsPdfWithTextualContentFromStreamDelegateHook.
            /// </summary>
            public static int IsPdfPortfolioFromStreamDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Stream, global::System.IntPtr Callback, ref bool Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_bool SetProcessorSleepOnStartDelegateInstance;
            
            /// <summary>
            /// Thunk 108, slot 118, offset 944. Value is a bool by value.
            /// </summary>
            public static int SetProcessorSleepOnStartDelegateHook(global::System.IntPtr __instance, bool Value)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr CreateJsonExportParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 109, slot 119, offset 952.
            /// </summary>
            public static int CreateJsonExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr EnableProcessorLoggingDelegateInstance;
            
            /// <summary>
            /// Thunk 110, slot 120, offset 960. The settings arrive as a string.
            /// </summary>
            public static int EnableProcessorLoggingDelegateHook(global::System.IntPtr __instance, string Settings)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_charPtr EnableEngineLoggingDelegateInstance;
            
            /// <summary>
            /// Thunk 111, slot 121, offset 968. It shares its delegate type with
            /// EnableProcessorLoggingDelegateHook.
            /// </summary>
            public static int EnableEngineLoggingDelegateHook(global::System.IntPtr __instance, string Settings)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr_IntPtr GetGlobalProcessingParamsDelegateInstance;
            
            /// <summary>
            /// Thunk 112, slot 122, offset 976. It is declared last among the getters although its
            /// managed member sits among the factories.
            /// </summary>
            public static int GetGlobalProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
            {
                return default;
            }
            
            public static global::FREngine.Delegates.Func_int_IntPtr LoadMultiProcessingParamsFromProfileDelegateInstance;
            
            /// <summary>
            /// Thunk 113, slot 123, offset 984. It takes only the instance pointer and fills the
            /// final table slot.
            /// </summary>
            public static int LoadMultiProcessingParamsFromProfileDelegateHook(global::System.IntPtr __instance)
            {
                return default;
            }
        }
        
        /// <summary>
        /// One shared managed table for every instance, held as an array with one entry per native
        /// table pointer. The 992-byte block it points to is reserved once and stays referenced
        /// through this static field.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        /// <summary>
        /// Function pointers for the 114 hooks, created once and reused by all instances. Indexes
        /// follow hook declaration order, not table slots.
        /// </summary>
        private static void*[] _Thunks;
        
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Installs the shared managed table on this instance. The steps run in a fixed order: the
        /// original table pointer is saved first, the thunks are built before the table that copies
        /// them, and the instance's offset-0 pointer is overwritten last. The final assignment
        /// replaces the object's own table with __ManagedVTables[0].
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Returns at once if this instance already saved a table, whether from an earlier call
            // or from the pointer-wrapping constructor. This keeps a second call from recording
            // the managed table as the original.
            if (__OriginalVTables is not null) return;
            // Reads offset 0 before anything changes it. This is the only record this instance
            // keeps of the table it started with.
            __OriginalVTables = new void*[] { *(void**) __Instance };
            // With destructorOnly, the original pointer is saved but no thunks or table are built,
            // and offset 0 is left unchanged.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // _Thunks is static, so the delegates and their function pointers are created only by
            // the first instance to reach this line; later instances reuse them.
            if (_Thunks is null)
            {
                // 114 entries, indexes 0 to 113, one for each hook in DelegateHooks.
                _Thunks = new void*[114];
                // Using += on a null delegate field yields a delegate for just this hook. Keeping
                // it in a static field stops the garbage collector from reclaiming it while its
                // function pointer is still in use.
                DelegateHooks.GetMessagesLanguageDelegateInstance += DelegateHooks.GetMessagesLanguageDelegateHook;
                // GetFunctionPointerForDelegate returns an unmanaged entry point that calls the
                // delegate. ToPointer turns it into void* so it can be copied straight into a
                // table slot.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetMessagesLanguageDelegateInstance).ToPointer();
                DelegateHooks.PutMessagesLanguageDelegateInstance += DelegateHooks.PutMessagesLanguageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PutMessagesLanguageDelegateInstance).ToPointer();
                DelegateHooks.GetParentWindowDelegateInstance += DelegateHooks.GetParentWindowDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetParentWindowDelegateInstance).ToPointer();
                DelegateHooks.PutParentWindowDelegateInstance += DelegateHooks.PutParentWindowDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PutParentWindowDelegateInstance).ToPointer();
                DelegateHooks.GetApplicationTitleDelegateInstance += DelegateHooks.GetApplicationTitleDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetApplicationTitleDelegateInstance).ToPointer();
                DelegateHooks.PutApplicationTitleDelegateInstance += DelegateHooks.PutApplicationTitleDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PutApplicationTitleDelegateInstance).ToPointer();
                DelegateHooks.GetPathDelegateInstance += DelegateHooks.GetPathDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetPathDelegateInstance).ToPointer();
                DelegateHooks.GetMultiProcessingParamsDelegateInstance += DelegateHooks.GetMultiProcessingParamsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetMultiProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.GetPredefinedLanguagesDelegateInstance += DelegateHooks.GetPredefinedLanguagesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetPredefinedLanguagesDelegateInstance).ToPointer();
                DelegateHooks.GetRecognitionSpeedLimitDelegateInstance += DelegateHooks.GetRecognitionSpeedLimitDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetRecognitionSpeedLimitDelegateInstance).ToPointer();
                DelegateHooks.PutRecognitionSpeedLimitDelegateInstance += DelegateHooks.PutRecognitionSpeedLimitDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PutRecognitionSpeedLimitDelegateInstance).ToPointer();
                DelegateHooks.GetTotalObjectsCountDelegateInstance += DelegateHooks.GetTotalObjectsCountDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetTotalObjectsCountDelegateInstance).ToPointer();
                DelegateHooks.GetVersionDelegateInstance += DelegateHooks.GetVersionDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetVersionDelegateInstance).ToPointer();
                DelegateHooks.GetAvailablePredefinedLanguagesDelegateInstance += DelegateHooks.GetAvailablePredefinedLanguagesDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetAvailablePredefinedLanguagesDelegateInstance).ToPointer();
                DelegateHooks.GetAutoCleanRecognizerSessionDelegateInstance += DelegateHooks.GetAutoCleanRecognizerSessionDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetAutoCleanRecognizerSessionDelegateInstance).ToPointer();
                DelegateHooks.PutAutoCleanRecognizerSessionDelegateInstance += DelegateHooks.PutAutoCleanRecognizerSessionDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PutAutoCleanRecognizerSessionDelegateInstance).ToPointer();
                DelegateHooks.CleanRecognizerSessionDelegateInstance += DelegateHooks.CleanRecognizerSessionDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CleanRecognizerSessionDelegateInstance).ToPointer();
                DelegateHooks.InjectTextLayerDelegateInstance += DelegateHooks.InjectTextLayerDelegateHook;
                // The widest hook is wrapped the same way as the rest; its delegate type alone
                // fixes the nine-argument native signature.
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.InjectTextLayerDelegateInstance).ToPointer();
                DelegateHooks.GetCurrentLicenseDelegateInstance += DelegateHooks.GetCurrentLicenseDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetCurrentLicenseDelegateInstance).ToPointer();
                DelegateHooks.GetAvailableLicensesDelegateInstance += DelegateHooks.GetAvailableLicensesDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetAvailableLicensesDelegateInstance).ToPointer();
                DelegateHooks.SetCurrentLicenseDelegateInstance += DelegateHooks.SetCurrentLicenseDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.SetCurrentLicenseDelegateInstance).ToPointer();
                DelegateHooks.SetLicensingConnectionRecoveryCallbackDelegateInstance += DelegateHooks.SetLicensingConnectionRecoveryCallbackDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.SetLicensingConnectionRecoveryCallbackDelegateInstance).ToPointer();
                DelegateHooks.RestartLicensingDelegateInstance += DelegateHooks.RestartLicensingDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.RestartLicensingDelegateInstance).ToPointer();
                DelegateHooks.CreateDocumentProcessingParamsDelegateInstance += DelegateHooks.CreateDocumentProcessingParamsDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateDocumentProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePageProcessingParamsDelegateInstance += DelegateHooks.CreatePageProcessingParamsDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePageProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePagePreprocessingParamsDelegateInstance += DelegateHooks.CreatePagePreprocessingParamsDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePagePreprocessingParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePageAnalysisParamsDelegateInstance += DelegateHooks.CreatePageAnalysisParamsDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePageAnalysisParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateTableAnalysisParamsDelegateInstance += DelegateHooks.CreateTableAnalysisParamsDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTableAnalysisParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateRecognizerParamsDelegateInstance += DelegateHooks.CreateRecognizerParamsDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateRecognizerParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateBarcodeParamsDelegateInstance += DelegateHooks.CreateBarcodeParamsDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateBarcodeParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateImageProcessingParamsDelegateInstance += DelegateHooks.CreateImageProcessingParamsDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateImageProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateSynthesisParamsForPageDelegateInstance += DelegateHooks.CreateSynthesisParamsForPageDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateSynthesisParamsForPageDelegateInstance).ToPointer();
                DelegateHooks.CreateSynthesisParamsForDocumentDelegateInstance += DelegateHooks.CreateSynthesisParamsForDocumentDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateSynthesisParamsForDocumentDelegateInstance).ToPointer();
                DelegateHooks.CreateObjectsExtractionParamsDelegateInstance += DelegateHooks.CreateObjectsExtractionParamsDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateObjectsExtractionParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePrepareImageModeDelegateInstance += DelegateHooks.CreatePrepareImageModeDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePrepareImageModeDelegateInstance).ToPointer();
                DelegateHooks.CreateJpegExtendedParamsDelegateInstance += DelegateHooks.CreateJpegExtendedParamsDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateJpegExtendedParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateTiffExtendedParamsDelegateInstance += DelegateHooks.CreateTiffExtendedParamsDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTiffExtendedParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePDFExportParamsDelegateInstance += DelegateHooks.CreatePDFExportParamsDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePDFExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateRTFExportParamsDelegateInstance += DelegateHooks.CreateRTFExportParamsDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateRTFExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateTextExportParamsDelegateInstance += DelegateHooks.CreateTextExportParamsDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTextExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateXLExportParamsDelegateInstance += DelegateHooks.CreateXLExportParamsDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateXLExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateHTMLExportParamsDelegateInstance += DelegateHooks.CreateHTMLExportParamsDelegateHook;
                _Thunks[41] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateHTMLExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateXMLExportParamsDelegateInstance += DelegateHooks.CreateXMLExportParamsDelegateHook;
                _Thunks[42] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateXMLExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePPTExportParamsDelegateInstance += DelegateHooks.CreatePPTExportParamsDelegateHook;
                _Thunks[43] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePPTExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateAltoExportParamsDelegateInstance += DelegateHooks.CreateAltoExportParamsDelegateHook;
                _Thunks[44] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateAltoExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateEBookExportParamsDelegateInstance += DelegateHooks.CreateEBookExportParamsDelegateHook;
                _Thunks[45] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateEBookExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateXPSExportParamsDelegateInstance += DelegateHooks.CreateXPSExportParamsDelegateHook;
                _Thunks[46] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateXPSExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateRegionDelegateInstance += DelegateHooks.CreateRegionDelegateHook;
                _Thunks[47] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateRegionDelegateInstance).ToPointer();
                DelegateHooks.CreateImageModificationDelegateInstance += DelegateHooks.CreateImageModificationDelegateHook;
                _Thunks[48] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateImageModificationDelegateInstance).ToPointer();
                DelegateHooks.CreateRectangleDelegateInstance += DelegateHooks.CreateRectangleDelegateHook;
                _Thunks[49] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateRectangleDelegateInstance).ToPointer();
                DelegateHooks.CreatePointDelegateInstance += DelegateHooks.CreatePointDelegateHook;
                _Thunks[50] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePointDelegateInstance).ToPointer();
                DelegateHooks.CreateCharParamsDelegateInstance += DelegateHooks.CreateCharParamsDelegateHook;
                _Thunks[51] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateCharParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateParagraphParamsDelegateInstance += DelegateHooks.CreateParagraphParamsDelegateHook;
                _Thunks[52] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateParagraphParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateStringsCollectionDelegateInstance += DelegateHooks.CreateStringsCollectionDelegateHook;
                _Thunks[53] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateStringsCollectionDelegateInstance).ToPointer();
                DelegateHooks.CreateIntsCollectionDelegateInstance += DelegateHooks.CreateIntsCollectionDelegateHook;
                _Thunks[54] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateIntsCollectionDelegateInstance).ToPointer();
                DelegateHooks.CreateRegionsCollectionDelegateInstance += DelegateHooks.CreateRegionsCollectionDelegateHook;
                _Thunks[55] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateRegionsCollectionDelegateInstance).ToPointer();
                DelegateHooks.CreateScanManagerDelegateInstance += DelegateHooks.CreateScanManagerDelegateHook;
                _Thunks[56] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateScanManagerDelegateInstance).ToPointer();
                DelegateHooks.CreateLanguageDatabaseDelegateInstance += DelegateHooks.CreateLanguageDatabaseDelegateHook;
                _Thunks[57] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateLanguageDatabaseDelegateInstance).ToPointer();
                DelegateHooks.CreateBatchProcessorDelegateInstance += DelegateHooks.CreateBatchProcessorDelegateHook;
                _Thunks[58] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateBatchProcessorDelegateInstance).ToPointer();
                DelegateHooks.CreateFRDocumentDelegateInstance += DelegateHooks.CreateFRDocumentDelegateHook;
                _Thunks[59] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateFRDocumentDelegateInstance).ToPointer();
                DelegateHooks.CreateFRDocumentFromImageDelegateInstance += DelegateHooks.CreateFRDocumentFromImageDelegateHook;
                _Thunks[60] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateFRDocumentFromImageDelegateInstance).ToPointer();
                DelegateHooks.CreateDocumentInformationDictionaryDelegateInstance += DelegateHooks.CreateDocumentInformationDictionaryDelegateHook;
                _Thunks[61] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateDocumentInformationDictionaryDelegateInstance).ToPointer();
                DelegateHooks.CreateTrainingImageDelegateInstance += DelegateHooks.CreateTrainingImageDelegateHook;
                _Thunks[62] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTrainingImageDelegateInstance).ToPointer();
                DelegateHooks.CreateTrainingImagesCollectionDelegateInstance += DelegateHooks.CreateTrainingImagesCollectionDelegateHook;
                _Thunks[63] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTrainingImagesCollectionDelegateInstance).ToPointer();
                DelegateHooks.CreateTextOrientationDelegateInstance += DelegateHooks.CreateTextOrientationDelegateHook;
                _Thunks[64] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTextOrientationDelegateInstance).ToPointer();
                DelegateHooks.CreateHyperlinkDelegateInstance += DelegateHooks.CreateHyperlinkDelegateHook;
                _Thunks[65] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateHyperlinkDelegateInstance).ToPointer();
                DelegateHooks.CreateEmptyUserPatternDelegateInstance += DelegateHooks.CreateEmptyUserPatternDelegateHook;
                _Thunks[66] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateEmptyUserPatternDelegateInstance).ToPointer();
                DelegateHooks.CreateEmptyPageDetectionParamsDelegateInstance += DelegateHooks.CreateEmptyPageDetectionParamsDelegateHook;
                _Thunks[67] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateEmptyPageDetectionParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePngExtendedParamsDelegateInstance += DelegateHooks.CreatePngExtendedParamsDelegateHook;
                _Thunks[68] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePngExtendedParamsDelegateInstance).ToPointer();
                DelegateHooks.SetParallelProcessingCallbackDelegateInstance += DelegateHooks.SetParallelProcessingCallbackDelegateHook;
                // Thunk 69 is the last one before the second native gap in the table at slot 78.
                _Thunks[69] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.SetParallelProcessingCallbackDelegateInstance).ToPointer();
                DelegateHooks.CreateTextLayerInjectionParamsDelegateInstance += DelegateHooks.CreateTextLayerInjectionParamsDelegateHook;
                _Thunks[70] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateTextLayerInjectionParamsDelegateInstance).ToPointer();
                DelegateHooks.LoadImageDocDelegateInstance += DelegateHooks.LoadImageDocDelegateHook;
                _Thunks[71] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadImageDocDelegateInstance).ToPointer();
                DelegateHooks.PrepareBitmapDelegateInstance += DelegateHooks.PrepareBitmapDelegateHook;
                _Thunks[72] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PrepareBitmapDelegateInstance).ToPointer();
                DelegateHooks.OpenBitmapDelegateInstance += DelegateHooks.OpenBitmapDelegateHook;
                _Thunks[73] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.OpenBitmapDelegateInstance).ToPointer();
                DelegateHooks.PrepareBitmapBitsDelegateInstance += DelegateHooks.PrepareBitmapBitsDelegateHook;
                _Thunks[74] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PrepareBitmapBitsDelegateInstance).ToPointer();
                DelegateHooks.OpenBitmapBitsDelegateInstance += DelegateHooks.OpenBitmapBitsDelegateHook;
                _Thunks[75] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.OpenBitmapBitsDelegateInstance).ToPointer();
                DelegateHooks.PrepareDibDelegateInstance += DelegateHooks.PrepareDibDelegateHook;
                _Thunks[76] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.PrepareDibDelegateInstance).ToPointer();
                DelegateHooks.OpenDibDelegateInstance += DelegateHooks.OpenDibDelegateHook;
                _Thunks[77] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.OpenDibDelegateInstance).ToPointer();
                DelegateHooks.LoadImageDocFromMemoryDelegateInstance += DelegateHooks.LoadImageDocFromMemoryDelegateHook;
                _Thunks[78] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadImageDocFromMemoryDelegateInstance).ToPointer();
                DelegateHooks.LoadImageDocFromFileDelegateInstance += DelegateHooks.LoadImageDocFromFileDelegateHook;
                _Thunks[79] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadImageDocFromFileDelegateInstance).ToPointer();
                DelegateHooks.OpenImageFileFromMemoryDelegateInstance += DelegateHooks.OpenImageFileFromMemoryDelegateHook;
                _Thunks[80] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.OpenImageFileFromMemoryDelegateInstance).ToPointer();
                DelegateHooks.StartLoggingDelegateInstance += DelegateHooks.StartLoggingDelegateHook;
                _Thunks[81] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.StartLoggingDelegateInstance).ToPointer();
                DelegateHooks.StopLoggingDelegateInstance += DelegateHooks.StopLoggingDelegateHook;
                _Thunks[82] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.StopLoggingDelegateInstance).ToPointer();
                DelegateHooks.ResetTimersDelegateInstance += DelegateHooks.ResetTimersDelegateHook;
                _Thunks[83] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.ResetTimersDelegateInstance).ToPointer();
                DelegateHooks.DumpTimersDelegateInstance += DelegateHooks.DumpTimersDelegateHook;
                _Thunks[84] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.DumpTimersDelegateInstance).ToPointer();
                DelegateHooks.ConvertLanguageIdToLCIDDelegateInstance += DelegateHooks.ConvertLanguageIdToLCIDDelegateHook;
                _Thunks[85] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.ConvertLanguageIdToLCIDDelegateInstance).ToPointer();
                DelegateHooks.ConvertLCIDToLanguageIdDelegateInstance += DelegateHooks.ConvertLCIDToLanguageIdDelegateHook;
                _Thunks[86] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.ConvertLCIDToLanguageIdDelegateInstance).ToPointer();
                DelegateHooks.GetNumberOfPagesInImageFileDelegateInstance += DelegateHooks.GetNumberOfPagesInImageFileDelegateHook;
                _Thunks[87] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetNumberOfPagesInImageFileDelegateInstance).ToPointer();
                DelegateHooks.EditUserPatternDelegateInstance += DelegateHooks.EditUserPatternDelegateHook;
                _Thunks[88] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.EditUserPatternDelegateInstance).ToPointer();
                DelegateHooks.TrainUserPatternDelegateInstance += DelegateHooks.TrainUserPatternDelegateHook;
                _Thunks[89] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.TrainUserPatternDelegateInstance).ToPointer();
                DelegateHooks.MergePatternsDelegateInstance += DelegateHooks.MergePatternsDelegateHook;
                _Thunks[90] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.MergePatternsDelegateInstance).ToPointer();
                DelegateHooks.LoadModuleDelegateInstance += DelegateHooks.LoadModuleDelegateHook;
                _Thunks[91] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadModuleDelegateInstance).ToPointer();
                DelegateHooks.LoadProfileDelegateInstance += DelegateHooks.LoadProfileDelegateHook;
                _Thunks[92] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadProfileDelegateInstance).ToPointer();
                DelegateHooks.LoadPredefinedProfileDelegateInstance += DelegateHooks.LoadPredefinedProfileDelegateHook;
                _Thunks[93] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadPredefinedProfileDelegateInstance).ToPointer();
                DelegateHooks.IsPdfWithTextualContentDelegateInstance += DelegateHooks.IsPdfWithTextualContentDelegateHook;
                _Thunks[94] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.IsPdfWithTextualContentDelegateInstance).ToPointer();
                DelegateHooks.IsPdfWithTextualContentFromStreamDelegateInstance += DelegateHooks.IsPdfWithTextualContentFromStreamDelegateHook;
                _Thunks[95] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.IsPdfWithTextualContentFromStreamDelegateInstance).ToPointer();
                DelegateHooks.CreateClassificationEngineDelegateInstance += DelegateHooks.CreateClassificationEngineDelegateHook;
                _Thunks[96] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateClassificationEngineDelegateInstance).ToPointer();
                DelegateHooks.CreateMrzProcessingParamsDelegateInstance += DelegateHooks.CreateMrzProcessingParamsDelegateHook;
                _Thunks[97] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateMrzProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateSortingBlocksParamsDelegateInstance += DelegateHooks.CreateSortingBlocksParamsDelegateHook;
                _Thunks[98] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateSortingBlocksParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateComparatorDelegateInstance += DelegateHooks.CreateComparatorDelegateHook;
                _Thunks[99] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateComparatorDelegateInstance).ToPointer();
                DelegateHooks.CreateMrzXmlExportParamsDelegateInstance += DelegateHooks.CreateMrzXmlExportParamsDelegateHook;
                _Thunks[100] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateMrzXmlExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreateMrzJsonExportParamsDelegateInstance += DelegateHooks.CreateMrzJsonExportParamsDelegateHook;
                _Thunks[101] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateMrzJsonExportParamsDelegateInstance).ToPointer();
                DelegateHooks.CreatePageMarginsDelegateInstance += DelegateHooks.CreatePageMarginsDelegateHook;
                _Thunks[102] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreatePageMarginsDelegateInstance).ToPointer();
                DelegateHooks.CreateLayoutFromStreamDelegateInstance += DelegateHooks.CreateLayoutFromStreamDelegateHook;
                _Thunks[103] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateLayoutFromStreamDelegateInstance).ToPointer();
                DelegateHooks.CreateBusinessCardSynthesisParamsDelegateInstance += DelegateHooks.CreateBusinessCardSynthesisParamsDelegateHook;
                _Thunks[104] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateBusinessCardSynthesisParamsDelegateInstance).ToPointer();
                DelegateHooks.ReleaseOnlineLicenseDelegateInstance += DelegateHooks.ReleaseOnlineLicenseDelegateHook;
                _Thunks[105] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.ReleaseOnlineLicenseDelegateInstance).ToPointer();
                DelegateHooks.IsPdfPortfolioDelegateInstance += DelegateHooks.IsPdfPortfolioDelegateHook;
                _Thunks[106] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.IsPdfPortfolioDelegateInstance).ToPointer();
                DelegateHooks.IsPdfPortfolioFromStreamDelegateInstance += DelegateHooks.IsPdfPortfolioFromStreamDelegateHook;
                _Thunks[107] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.IsPdfPortfolioFromStreamDelegateInstance).ToPointer();
                DelegateHooks.SetProcessorSleepOnStartDelegateInstance += DelegateHooks.SetProcessorSleepOnStartDelegateHook;
                _Thunks[108] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.SetProcessorSleepOnStartDelegateInstance).ToPointer();
                DelegateHooks.CreateJsonExportParamsDelegateInstance += DelegateHooks.CreateJsonExportParamsDelegateHook;
                _Thunks[109] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.CreateJsonExportParamsDelegateInstance).ToPointer();
                DelegateHooks.EnableProcessorLoggingDelegateInstance += DelegateHooks.EnableProcessorLoggingDelegateHook;
                _Thunks[110] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.EnableProcessorLoggingDelegateInstance).ToPointer();
                DelegateHooks.EnableEngineLoggingDelegateInstance += DelegateHooks.EnableEngineLoggingDelegateHook;
                _Thunks[111] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.EnableEngineLoggingDelegateInstance).ToPointer();
                DelegateHooks.GetGlobalProcessingParamsDelegateInstance += DelegateHooks.GetGlobalProcessingParamsDelegateHook;
                _Thunks[112] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.GetGlobalProcessingParamsDelegateInstance).ToPointer();
                DelegateHooks.LoadMultiProcessingParamsFromProfileDelegateInstance += DelegateHooks.LoadMultiProcessingParamsFromProfileDelegateHook;
                // The last thunk, index 113. Exactly 114 assignments fill _Thunks from 0 to 113,
                // so no entry is left null.
                _Thunks[113] = Marshal.GetFunctionPointerForDelegate(DelegateHooks.LoadMultiProcessingParamsFromProfileDelegateInstance).ToPointer();
            }
            // Built once per process, like _Thunks, and shared by every instance that gets here.
            // Its copied native entries come from the table of whichever instance builds it first.
            if (__ManagedVTables is null)
            {
                // One table per native table pointer. __Internal has a single pointer at offset 0,
                // so one entry is enough.
                __ManagedVTables = new void*[1];
                // 992 bytes hold 124 eight-byte pointers, slots 0 through 123. The block comes
                // from AllocHGlobal, so the garbage collector never moves it while native code
                // holds its address.
                var vfptr0 = (void**)Marshal.AllocHGlobal(992).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 copy the object's own entries at byte offsets 0 to 48, since offset
                // = slot * 8. Calls through these slots keep reaching the native implementations.
                vfptr0[0] = *(void**) ((byte*) (*(void**) __Instance) + 0);
                vfptr0[1] = *(void**) ((byte*) (*(void**) __Instance) + 8);
                vfptr0[2] = *(void**) ((byte*) (*(void**) __Instance) + 16);
                vfptr0[3] = *(void**) ((byte*) (*(void**) __Instance) + 24);
                vfptr0[4] = *(void**) ((byte*) (*(void**) __Instance) + 32);
                vfptr0[5] = *(void**) ((byte*) (*(void**) __Instance) + 40);
                vfptr0[6] = *(void**) ((byte*) (*(void**) __Instance) + 48);
                // From slot 7, the table takes thunks in order: slot s gets _Thunks[s - 7], up to
                // slot 74, which gets _Thunks[67].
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
                vfptr0[18] = _Thunks[11];
                vfptr0[19] = _Thunks[12];
                vfptr0[20] = _Thunks[13];
                vfptr0[21] = _Thunks[14];
                vfptr0[22] = _Thunks[15];
                vfptr0[23] = _Thunks[16];
                vfptr0[24] = _Thunks[17];
                vfptr0[25] = _Thunks[18];
                vfptr0[26] = _Thunks[19];
                vfptr0[27] = _Thunks[20];
                vfptr0[28] = _Thunks[21];
                vfptr0[29] = _Thunks[22];
                vfptr0[30] = _Thunks[23];
                vfptr0[31] = _Thunks[24];
                vfptr0[32] = _Thunks[25];
                vfptr0[33] = _Thunks[26];
                vfptr0[34] = _Thunks[27];
                vfptr0[35] = _Thunks[28];
                vfptr0[36] = _Thunks[29];
                vfptr0[37] = _Thunks[30];
                vfptr0[38] = _Thunks[31];
                vfptr0[39] = _Thunks[32];
                vfptr0[40] = _Thunks[33];
                vfptr0[41] = _Thunks[34];
                vfptr0[42] = _Thunks[35];
                vfptr0[43] = _Thunks[36];
                vfptr0[44] = _Thunks[37];
                vfptr0[45] = _Thunks[38];
                vfptr0[46] = _Thunks[39];
                vfptr0[47] = _Thunks[40];
                vfptr0[48] = _Thunks[41];
                vfptr0[49] = _Thunks[42];
                vfptr0[50] = _Thunks[43];
                vfptr0[51] = _Thunks[44];
                vfptr0[52] = _Thunks[45];
                vfptr0[53] = _Thunks[46];
                vfptr0[54] = _Thunks[47];
                vfptr0[55] = _Thunks[48];
                vfptr0[56] = _Thunks[49];
                vfptr0[57] = _Thunks[50];
                vfptr0[58] = _Thunks[51];
                vfptr0[59] = _Thunks[52];
                vfptr0[60] = _Thunks[53];
                vfptr0[61] = _Thunks[54];
                vfptr0[62] = _Thunks[55];
                vfptr0[63] = _Thunks[56];
                vfptr0[64] = _Thunks[57];
                vfptr0[65] = _Thunks[58];
                vfptr0[66] = _Thunks[59];
                vfptr0[67] = _Thunks[60];
                vfptr0[68] = _Thunks[61];
                vfptr0[69] = _Thunks[62];
                vfptr0[70] = _Thunks[63];
                vfptr0[71] = _Thunks[64];
                vfptr0[72] = _Thunks[65];
                vfptr0[73] = _Thunks[66];
                vfptr0[74] = _Thunks[67];
                // Slot 75 keeps the native entry at offset 600, which is 75 * 8. After it the
                // thunk index lags the slot by 8, so slot 76 gets _Thunks[68].
                vfptr0[75] = *(void**) ((byte*) (*(void**) __Instance) + 600);
                vfptr0[76] = _Thunks[68];
                vfptr0[77] = _Thunks[69];
                // Slot 78, at offset 624 = 78 * 8, is native again. After it the lag is 9, so slot
                // 79 gets _Thunks[70].
                vfptr0[78] = *(void**) ((byte*) (*(void**) __Instance) + 624);
                vfptr0[79] = _Thunks[70];
                vfptr0[80] = _Thunks[71];
                vfptr0[81] = _Thunks[72];
                vfptr0[82] = _Thunks[73];
                vfptr0[83] = _Thunks[74];
                vfptr0[84] = _Thunks[75];
                vfptr0[85] = _Thunks[76];
                vfptr0[86] = _Thunks[77];
                vfptr0[87] = _Thunks[78];
                vfptr0[88] = _Thunks[79];
                vfptr0[89] = _Thunks[80];
                vfptr0[90] = _Thunks[81];
                vfptr0[91] = _Thunks[82];
                vfptr0[92] = _Thunks[83];
                vfptr0[93] = _Thunks[84];
                // Slot 94, at offset 752 = 94 * 8, is the last native copy. From slot 95 the lag
                // is 10, ending with slot 123 = _Thunks[113].
                vfptr0[94] = *(void**) ((byte*) (*(void**) __Instance) + 752);
                vfptr0[95] = _Thunks[85];
                vfptr0[96] = _Thunks[86];
                vfptr0[97] = _Thunks[87];
                vfptr0[98] = _Thunks[88];
                vfptr0[99] = _Thunks[89];
                vfptr0[100] = _Thunks[90];
                vfptr0[101] = _Thunks[91];
                vfptr0[102] = _Thunks[92];
                vfptr0[103] = _Thunks[93];
                vfptr0[104] = _Thunks[94];
                vfptr0[105] = _Thunks[95];
                vfptr0[106] = _Thunks[96];
                vfptr0[107] = _Thunks[97];
                vfptr0[108] = _Thunks[98];
                vfptr0[109] = _Thunks[99];
                vfptr0[110] = _Thunks[100];
                vfptr0[111] = _Thunks[101];
                vfptr0[112] = _Thunks[102];
                vfptr0[113] = _Thunks[103];
                vfptr0[114] = _Thunks[104];
                vfptr0[115] = _Thunks[105];
                vfptr0[116] = _Thunks[106];
                vfptr0[117] = _Thunks[107];
                vfptr0[118] = _Thunks[108];
                vfptr0[119] = _Thunks[109];
                vfptr0[120] = _Thunks[110];
                vfptr0[121] = _Thunks[111];
                vfptr0[122] = _Thunks[112];
                // Final slot, 123. Seven leading copies plus three gap copies plus 114 thunks make
                // 124 slots, or 992 bytes, which matches the allocation above.
                vfptr0[123] = _Thunks[113];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Compares wrappers by native address, not by reference. Two nulls are equal, and one null
        /// against a non-null is unequal. Two distinct wrappers around the same address, for
        /// example 0x1000, compare equal.
        /// </summary>
        public static bool operator==(IEngine obj1, IEngine obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // At this point at most one operand is null, because the both-null case has already
            // returned. This check returns false in the mixed case so that the next line never
            // dereferences null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }
        
        /// <summary>
        /// Defined through == so the two operators can never disagree.
        /// </summary>
        public static bool operator!=(IEngine obj1, IEngine obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Returns false for null and for any object that is not an IEngine. Any IEngine falls
        /// through to == and its address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            var __obj = obj as global::FREngine.IEngine;
            var ____obj = __obj is not null ? (IEngine) __obj : null;
            return ____obj is not null && this == ____obj;
        }
        
        /// <summary>
        /// Hashes the same value that == compares, so equal wrappers always hash alike, as
        /// Dictionary and HashSet require.
        /// </summary>
        public override int GetHashCode()
        {
            return (__Instance).GetHashCode();
        }
    }
}
