/*
 * Wraps a native document object behind an abstract managed class: derived classes implement the
 * abstract operations, and every public property forwards to one of their Get or Put methods. A
 * wrapper either adopts an existing native pointer and records its table pointer, or allocates its
 * own eight-byte native block, registers itself in a shared address-to-wrapper map and installs a
 * managed virtual table. That table is built once per process from static thunks, one per hooked
 * operation, placed between entries copied from the native table, and then written into the first
 * word of the instance. Equality and hashing go by the native address, not by the managed
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IFRDocument : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: eight bytes, one pointer on a 64-bit process,
        /// holding the virtual table pointer at offset zero. The allocating constructors request a
        /// block of exactly this size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Offset zero is where SetupVTables reads the original table pointer and where it
            /// later writes the managed one.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to the native export named by EntryPoint with the cdecl convention; the caller
            /// passes the instance pointer in and receives a pointer back.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRDocument@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding style as ctor, with a second pointer _0 for the source object passed
            /// after the instance pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRDocument@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object this wrapper stands for; it stays zero when the adopting
        /// constructor receives a null pointer. Equality, hashing and the map key all read it, and
        /// derived classes can replace it through the private protected setter.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Process-wide lookup from native address to wrapper, shared by every instance and safe
        /// for concurrent writes. Only the two allocating constructors add entries, each keyed by
        /// the block it allocated; the adopting constructor and __CreateInstance add none.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRDocument> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRDocument>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Wraps an existing native pointer in a new IFRDocumentInternal on every call. Two calls
        /// on one address therefore give two distinct managed objects, which still compare equal
        /// through == because both hold the same __Instance.
        /// </summary>
        internal static IFRDocument __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFRDocumentInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that passes the layout struct itself, by value, to the IFRDocumentInternal
        /// constructor instead of a pointer to it.
        /// </summary>
        internal static IFRDocument __CreateInstance(IFRDocument.__Internal native, bool skipVTables = false)
        {
            return new IFRDocumentInternal(native, skipVTables);
        }

        /// <summary>
        /// Holds the native table pointer captured before any replacement. A non-null value also
        /// tells SetupVTables that this instance is already set up, so that method returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the constructors that allocate the native block with AllocHGlobal;
        /// adopting an existing pointer leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without allocating. For a null pointer it returns
        /// early, leaving __Instance zero and __OriginalVTables null. Otherwise it stores the
        /// address and captures the table pointer from offset zero. Because __OriginalVTables is
        /// then set, any later SetupVTables call on this instance exits immediately, and the native
        /// table stays in place.
        /// </summary>
        private protected IFRDocument(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((IntPtr)native + 0) };
        }

        /// <summary>
        /// Creates a wrapper that owns its native block: eight bytes from the process heap,
        /// matching __Internal, registered in NativeToManagedMap before the table is installed. The
        /// class is abstract, so GetType is always a derived type. A derived type whose full name
        /// differs from FREngine.IFRDocument passes false and receives the full managed table.
        /// </summary>
        private protected IFRDocument()
        {
            // The block has to exist before SetupVTables runs, because that method dereferences
            // offset zero of it.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFRDocument");
        }

        /// <summary>
        /// Requires _0 to be non-null, then allocates and registers exactly like the parameterless
        /// constructor and installs the table. _0's block is copied into the new one.
        /// </summary>
        private protected IFRDocument(FREngine.IFRDocument _0)
        {
            if (ReferenceEquals(_0, null)) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IFRDocument.__Internal*) __Instance) = *((IFRDocument.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IFRDocument");
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true, which is the path for
        /// explicit disposal. It is virtual, so derived classes can replace it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Export, ExportPages and ExportToMemory return an int result from the derived
        /// implementation. None of them has a hook in the thunk table below.
        /// </summary>
        public abstract int Export(string FileName, FileExportFormatEnum Format, object ExportParams);

        /// <summary>
        /// AdditionalFiles and AdditionalDirectories are ref parameters, so an implementation can
        /// replace the caller's collection references. PageIndices selects the pages to write.
        /// </summary>
        public abstract int ExportPages(string ExportFileName, FileExportFormatEnum Fromat, object ExportParams, IIntsCollection PageIndices, ref IStringsCollection AdditionalFiles, ref IStringsCollection AdditionalDirectories);

        /// <summary>
        /// Writes through the supplied IFileWriter instead of to a path; the int result comes from
        /// the derived class.
        /// </summary>
        public abstract int ExportToMemory(IFileWriter FileWriter, FileExportFormatEnum Format, object ExportParams);

        /// <summary>
        /// Like every property in this class, it forwards to an abstract method on each access and
        /// caches nothing, so each read reaches the derived class again.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Native calls through slot 7 of the managed table go to _GetApplicationDelegateHook,
        /// which is thunk 0.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// DocumentProcessingParams defaults to null and is passed on unchanged. ProcessPages
        /// applies the same work only to the pages in PageIndices.
        /// </summary>
        public abstract void Process(DocumentProcessingParams DocumentProcessingParams = null);

        /// <summary>
        /// Pairs with Process. Each whole-document method here has a page-indexed twin that differs
        /// only by its leading PageIndices argument.
        /// </summary>
        public abstract void ProcessPages(IIntsCollection PageIndices, DocumentProcessingParams DocumentProcessingParams = null);

        /// <summary>
        /// All three parameter sets are optional and independent, so a caller can pass any subset
        /// and leave the rest null.
        /// </summary>
        public abstract void Preprocess(PagePreprocessingParams PreprocessingParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        /// <summary>
        /// Its hook is thunk 4, at slot 11; the page-indexed hooks take one more pointer argument
        /// than their whole-document twins.
        /// </summary>
        public abstract void PreprocessPages(IIntsCollection PageIndices, PagePreprocessingParams PreprocessingParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        /// <summary>
        /// Same optional trio as Preprocess, except that the first parameter is PageAnalysisParams.
        /// </summary>
        public abstract void Analyze(PageAnalysisParams AnalysisParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        /// <summary>
        /// Page-indexed twin of Analyze; its hook is thunk 6, at slot 13.
        /// </summary>
        public abstract void AnalyzePages(IIntsCollection PageIndices, PageAnalysisParams AnalysisParams = null, ObjectsExtractionParams ExtractionParams = null, RecognizerParams RecognizerParams = null);

        /// <summary>
        /// Recognize takes page-level synthesis settings, while Synthesize below takes
        /// document-level ones.
        /// </summary>
        public abstract void Recognize(SynthesisParamsForPage SynthesisParamsForPage = null, ObjectsExtractionParams ExtractionParams = null);

        /// <summary>
        /// Page-indexed twin of Recognize; its hook is thunk 8, at slot 15.
        /// </summary>
        public abstract void RecognizePages(IIntsCollection PageIndices, SynthesisParamsForPage SynthesisParamsForPage = null, ObjectsExtractionParams ExtractionParams = null);

        /// <summary>
        /// SynthesisParamsForDocument defaults to null; the hook is thunk 9, at slot 16.
        /// </summary>
        public abstract void Synthesize(SynthesisParamsForDocument SynthesisParamsForDocument = null);

        /// <summary>
        /// SynthesizePages is thunk 10, the last one placed before the two native slots 18 and 19
        /// that the table keeps.
        /// </summary>
        public abstract void SynthesizePages(IIntsCollection PageIndices, SynthesisParamsForDocument SynthesisParamsForDocument = null);

        /// <summary>
        /// The AddImageFile family differs only in how the source arrives: a path, a path with a
        /// password, a path with an IImagePasswordCallback, an ImageDocument, a memory handle, a
        /// stream or a PDF attachment. PrepareMode and PageIndices default to null and are passed
        /// through unchanged.
        /// </summary>
        public abstract void AddImageFile(string ImageFileName, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null);

        /// <summary>
        /// The password travels as a plain string argument alongside the file name.
        /// </summary>
        public abstract void AddImageFileWithPassword(string ImageFileName, string Password, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null);

        /// <summary>
        /// Instead of a fixed password, a callback object is passed on to the implementation.
        /// </summary>
        public abstract void AddImageFileWithPasswordCallback(string ImageFileName, IImagePasswordCallback Callback, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null);

        /// <summary>
        /// Takes a whole ImageDocument, with no page selection or prepare mode.
        /// </summary>
        public abstract void AddImageDocument(ImageDocument ImageDocument);

        /// <summary>
        /// HGlobal is carried as a 64-bit integer, and the native hook receives the same long.
        /// FileName is optional and comes last, after the page selection.
        /// </summary>
        public abstract void AddImageFileFromMemory(long HGlobal, IImagePasswordCallback Callback = null, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null, string FileName = null);

        /// <summary>
        /// Read-only; there is no Put method for the page collection.
        /// </summary>
        public FRPages Pages
        {
            get
            {
                return GetPages();
            }
        }

        public abstract FRPages GetPages();

        /// <summary>
        /// Reads go through GetTempDir and writes through PutTempDir; the setter passes value
        /// unchanged, including null.
        /// </summary>
        public string TempDir
        {
            get
            {
                return GetTempDir();
            }

            set
            {
                PutTempDir(value);
            }
        }

        public abstract string GetTempDir();

        public abstract void PutTempDir(string TempDirPath);

        /// <summary>
        /// Settable like TempDir. The setter hands the object to PutDocumentContentInfo, and the
        /// hook receives it as a raw pointer named Value.
        /// </summary>
        public IDocumentContentInfo DocumentContentInfo
        {
            get
            {
                return GetDocumentContentInfo();
            }

            set
            {
                PutDocumentContentInfo(value);
            }
        }

        public abstract IDocumentContentInfo GetDocumentContentInfo();

        public abstract void PutDocumentContentInfo(IDocumentContentInfo Value);

        /// <summary>
        /// An enum property; the native getter hook receives a typed pointer to the enum as its
        /// output, while the setter hook takes the value directly.
        /// </summary>
        public FREngine.PageFlushingPolicyEnum PageFlushingPolicy
        {
            get
            {
                return GetPageFlushingPolicy();
            }

            set
            {
                PutPageFlushingPolicy(value);
            }
        }

        public abstract FREngine.PageFlushingPolicyEnum GetPageFlushingPolicy();

        public abstract void PutPageFlushingPolicy(FREngine.PageFlushingPolicyEnum Value);

        /// <summary>
        /// Read-only text view, fetched through GetPlainText on every access.
        /// </summary>
        public IPlainText PlainText
        {
            get
            {
                return GetPlainText();
            }
        }

        public abstract IPlainText GetPlainText();

        /// <summary>
        /// <para>Closes the document and releases all memory allocated for storing it.</para>
        /// </summary>
        public abstract void Close();

        /// <summary>
        /// <para>Saves the document to a folder.</para>
        /// </summary>
        /// <param name="Path">
        /// <para>Path of the folder to save the document to.</para>
        /// </param>
        public abstract void SaveToFolder(string Path);

        /// <summary>
        /// <para>Loads the document from a folder.</para>
        /// </summary>
        /// <param name="Path">
        /// <para>Path of the folder to load the document from.</para>
        /// </param>
        public abstract void LoadFromFolder(string Path);

        /// <summary>
        /// <para>Adds Page to the document.</para>
        /// </summary>
        /// <param name="Page">
        /// <para>Page to be added to the document.</para>
        /// </param>
        public abstract void AddPage(FRPage Page);

        /// <summary>
        /// Read-only, forwarding to GetBusinessCards; the hook is thunk 28, at slot 37.
        /// </summary>
        public IBusinessCards BusinessCards
        {
            get
            {
                return GetBusinessCards();
            }
        }

        public abstract IBusinessCards GetBusinessCards();

        /// <summary>
        /// Computed by the derived class on each read. The native hook side receives this bool by
        /// ref instead of as a return value.
        /// </summary>
        public bool DocumentStructureOutOfDate
        {
            get
            {
                return GetDocumentStructureOutOfDate();
            }
        }

        public abstract bool GetDocumentStructureOutOfDate();

        /// <summary>
        /// The hook for this getter receives its string result by ref, just as the temp directory
        /// getter does.
        /// </summary>
        public string BasicLanguage
        {
            get
            {
                return GetBasicLanguage();
            }
        }

        public abstract string GetBasicLanguage();

        /// <summary>
        /// Read-only collection from GetDetectedLanguages; the hook is thunk 31, at slot 40.
        /// </summary>
        public IDetectedLanguages DetectedLanguages
        {
            get
            {
                return GetDetectedLanguages();
            }
        }

        public abstract IDetectedLanguages GetDetectedLanguages();

        /// <summary>
        /// Unlike most methods here, ExtractionParams has no default. The split regions come back
        /// as the return value, while the native hook receives them as a trailing pointer argument.
        /// </summary>
        public abstract ISplitRegions SplitPages(IIntsCollection PageIndices, PageSplitTypeEnum PageSplittingType, ObjectsExtractionParams ExtractionParams);

        /// <summary>
        /// Read-only attachment collection; one attachment can be handed to
        /// AddImageFileFromAttachment.
        /// </summary>
        public IPDFAttachments PDFAttachments
        {
            get
            {
                return GetPDFAttachments();
            }
        }

        public abstract IPDFAttachments GetPDFAttachments();

        /// <summary>
        /// Read-only font name collection from GetPDFFontNames; the hook is thunk 34, at slot 43.
        /// </summary>
        public IStringsCollection PDFFontNames
        {
            get
            {
                return GetPDFFontNames();
            }
        }

        public abstract IStringsCollection GetPDFFontNames();

        /// <summary>
        /// Same optional tail as AddImageFileFromMemory, with an IReadStream in place of the memory
        /// handle.
        /// </summary>
        public abstract void AddImageFileFromStream(IReadStream Stream, IImagePasswordCallback Callback = null, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null, string FileName = null);

        /// <summary>
        /// Takes a folder path and a version value; its hook is thunk 36, the first placed after
        /// native slot 45.
        /// </summary>
        public abstract void ConvertFromOldVersion(string Path, FREngineVersionEnum FreVersion);

        /// <summary>
        /// Read-only bool; its hook receives the value by ref.
        /// </summary>
        public bool SourceHasDigitalSignature
        {
            get
            {
                return GetSourceHasDigitalSignature();
            }
        }

        public abstract bool GetSourceHasDigitalSignature();

        /// <summary>
        /// PageIndices defaults to null. The bool result is returned here but is delivered by ref
        /// in the native hook signature.
        /// </summary>
        public abstract bool CheckTextLayer(CheckingTextModeEnum CheckingMode, IIntsCollection PageIndices = null);

        /// <summary>
        /// A 64-bit size from the derived class; the native hook receives a long pointer to write
        /// into.
        /// </summary>
        public long AllocatedSize
        {
            get
            {
                return GetAllocatedSize();
            }
        }

        public abstract long GetAllocatedSize();

        /// <summary>
        /// Attachment replaces the path or stream; the remaining optional parameters match the
        /// other AddImageFile variants.
        /// </summary>
        public abstract void AddImageFileFromAttachment(IPDFAttachment Attachment, IImagePasswordCallback Callback = null, PrepareImageMode PrepareMode = null, IIntsCollection PageIndices = null);

        #region Virtual table interop

        /// <summary>
        /// Each hook is a pair: a static delegate field and a static method with the matching
        /// signature. The field keeps the delegate reachable for the life of the process, because
        /// the native table holds only the function pointer made from it, and that pointer must
        /// stay valid for as long as native code can call it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook takes the native instance pointer first and returns an int status to the
        /// native caller; this one returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 1, placed at slot 8 of the managed table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _ProcessDelegateInstance;

        private static int _ProcessDelegateHook(IntPtr __instance, IntPtr DocumentProcessingParams)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 2, at slot 9; the page indices arrive as a raw pointer before the parameter
        /// pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _ProcessPagesDelegateInstance;

        private static int _ProcessPagesDelegateHook(IntPtr __instance, IntPtr PageIndices, IntPtr DocumentProcessingParams)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 3, at slot 10; the three optional parameter sets arrive as three separate
        /// pointers.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _PreprocessDelegateInstance;

        private static int _PreprocessDelegateHook(IntPtr __instance, IntPtr PreprocessingParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr _PreprocessPagesDelegateInstance;

        private static int _PreprocessPagesDelegateHook(IntPtr __instance, IntPtr PageIndices, IntPtr PreprocessingParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 5, at slot 12.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _AnalyzeDelegateInstance;

        private static int _AnalyzeDelegateHook(IntPtr __instance, IntPtr AnalysisParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr _AnalyzePagesDelegateInstance;

        private static int _AnalyzePagesDelegateHook(IntPtr __instance, IntPtr PageIndices, IntPtr AnalysisParams, IntPtr ExtractionParams, IntPtr RecognizerParams)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 7, at slot 14.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _RecognizeDelegateInstance;

        private static int _RecognizeDelegateHook(IntPtr __instance, IntPtr SynthesisParamsForPage, IntPtr ExtractionParams)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _RecognizePagesDelegateInstance;

        private static int _RecognizePagesDelegateHook(IntPtr __instance, IntPtr PageIndices, IntPtr SynthesisParamsForPage, IntPtr ExtractionParams)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 9, at slot 16.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _SynthesizeDelegateInstance;

        private static int _SynthesizeDelegateHook(IntPtr __instance, IntPtr SynthesisParamsForDocument)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _SynthesizePagesDelegateInstance;

        private static int _SynthesizePagesDelegateHook(IntPtr __instance, IntPtr PageIndices, IntPtr SynthesisParamsForDocument)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 11 is the first placed after the kept native slots 18 and 19, so it lands at slot
        /// 20, two past its index.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr _AddImageFileDelegateInstance;

        /// <summary>
        /// Takes ImageFileName as a managed string, where most hooks take raw pointers; the
        /// conversion is fixed by the charPtr delegate type.
        /// </summary>
        private static int _AddImageFileDelegateHook(IntPtr __instance, string ImageFileName, IntPtr PrepareMode, IntPtr PageIndices)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 12, at slot 21; both string arguments are taken as managed strings.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr _AddImageFileWithPasswordDelegateInstance;

        private static int _AddImageFileWithPasswordDelegateHook(IntPtr __instance, string ImageFileName, string Password, IntPtr PrepareMode, IntPtr PageIndices)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr_IntPtr _AddImageFileWithPasswordCallbackDelegateInstance;

        private static int _AddImageFileWithPasswordCallbackDelegateHook(IntPtr __instance, string ImageFileName, IntPtr Callback, IntPtr PrepareMode, IntPtr PageIndices)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 14, at slot 23.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _AddImageDocumentDelegateInstance;

        private static int _AddImageDocumentDelegateHook(IntPtr __instance, IntPtr ImageDocument)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 15, at slot 24; the memory handle keeps its 64-bit integer form here.
        /// </summary>
        private static Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_IntPtr_charPtr _AddImageFileFromMemoryDelegateInstance;

        private static int _AddImageFileFromMemoryDelegateHook(IntPtr __instance, long HGlobal, IntPtr Callback, IntPtr PrepareMode, IntPtr PageIndices, string FileName)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 16, at slot 25.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetPagesDelegateInstance;

        private static int _GetPagesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Output values reach getter hooks by ref or through a typed pointer, because the int
        /// return carries the status. Thunk 17, at slot 26.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTempDirDelegateInstance;

        private static int _GetTempDirDelegateHook(IntPtr __instance, ref string TempDirPath)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 18, at slot 27.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _PutTempDirDelegateInstance;

        private static int _PutTempDirDelegateHook(IntPtr __instance, string TempDirPath)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetDocumentContentInfoDelegateInstance;

        private static int _GetDocumentContentInfoDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutDocumentContentInfoDelegateInstance;

        private static int _PutDocumentContentInfoDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 21, at slot 30.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr _GetPageFlushingPolicyDelegateInstance;

        /// <summary>
        /// The result arrives as a pointer to the enum, so the hook signature is unsafe.
        /// </summary>
        private static int _GetPageFlushingPolicyDelegateHook(IntPtr __instance, FREngine.PageFlushingPolicyEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 22, at slot 31; the enum is passed by value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum _PutPageFlushingPolicyDelegateInstance;

        private static int _PutPageFlushingPolicyDelegateHook(IntPtr __instance, FREngine.PageFlushingPolicyEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPlainTextDelegateInstance;

        private static int _GetPlainTextDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Takes only the instance pointer; thunk 24, at slot 33.
        /// </summary>
        private static Delegates.Func_int_IntPtr _CloseDelegateInstance;

        private static int _CloseDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 25, at slot 34; LoadFromFolder follows as thunk 26 at slot 35.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFolderDelegateInstance;

        private static int _SaveToFolderDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFolderDelegateInstance;

        private static int _LoadFromFolderDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 27, at slot 36.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _AddPageDelegateInstance;

        private static int _AddPageDelegateHook(IntPtr __instance, IntPtr Page)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBusinessCardsDelegateInstance;

        private static int _GetBusinessCardsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 29, at slot 38.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDocumentStructureOutOfDateDelegateInstance;

        private static int _GetDocumentStructureOutOfDateDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetBasicLanguageDelegateInstance;

        private static int _GetBasicLanguageDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetDetectedLanguagesDelegateInstance;

        private static int _GetDetectedLanguagesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 32, at slot 41; the split type passes as an enum value between two pointers.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_FREngine_PageSplitTypeEnum_IntPtr_IntPtr _SplitPagesDelegateInstance;

        private static int _SplitPagesDelegateHook(IntPtr __instance, IntPtr PageIndices, FREngine.PageSplitTypeEnum PageSplittingType, IntPtr ExtractionParams, IntPtr SplitRegions)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPDFAttachmentsDelegateInstance;

        private static int _GetPDFAttachmentsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPDFFontNamesDelegateInstance;

        private static int _GetPDFFontNamesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 35, at slot 44, the last one before native slot 45, which the table keeps.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_charPtr _AddImageFileFromStreamDelegateInstance;

        private static int _AddImageFileFromStreamDelegateHook(IntPtr __instance, IntPtr Stream, IntPtr Callback, IntPtr PrepareMode, IntPtr PageIndices, string FileName)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 36, at slot 46; from here on the thunk index trails the slot index by ten.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr_FREngine_FREngineVersionEnum _ConvertFromOldVersionDelegateInstance;

        private static int _ConvertFromOldVersionDelegateHook(IntPtr __instance, string Path, FREngine.FREngineVersionEnum FreVersion)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 37, at slot 47.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetSourceHasDigitalSignatureDelegateInstance;

        private static int _GetSourceHasDigitalSignatureDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 38, at slot 48.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_CheckingTextModeEnum_IntPtr_boolPtr _CheckTextLayerDelegateInstance;

        private static int _CheckTextLayerDelegateHook(IntPtr __instance, FREngine.CheckingTextModeEnum CheckingMode, IntPtr PageIndices, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 39, at slot 49; the result is a raw long pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_longPtr _GetAllocatedSizeDelegateInstance;

        private static int _GetAllocatedSizeDelegateHook(IntPtr __instance, long* Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 40, at slot 50, the last entry: 50 × 8 = 400, so it fills bytes 400 to 407 of the
        /// 408-byte table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr _AddImageFileFromAttachmentDelegateInstance;

        private static int _AddImageFileFromAttachmentDelegateHook(IntPtr __instance, IntPtr Attachment, IntPtr Callback, IntPtr PrepareMode, IntPtr PageIndices)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all instances and built lazily by the first SetupVTables call that gets past
        /// the destructorOnly check. __ManagedVTables holds one table pointer per table in the
        /// layout, and _Thunks holds the 41 function pointers made from the hook delegates.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed table into this instance. The order matters: the original pointer
        /// is saved first so it survives the overwrite at the end, the thunks are created before
        /// the table that embeds them, and the table is filled before its address goes into offset
        /// zero.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Stops repeated setup, and also stops setup for adopted instances, whose constructor
            // already filled __OriginalVTables.
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr)__Instance + 0) };

            // With destructorOnly the instance keeps its native table, and only the original
            // pointer is recorded.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Runs once per process; every later instance reuses the same thunks.
            if (_Thunks == null)
            {
                // 41 matches the number of hooks, indexed 0 to 40 in declaration order.
                _Thunks = new void*[41];
                // Adding to a still-null delegate field yields the hook delegate itself; its
                // function pointer is then stored as thunk 0.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _ProcessDelegateInstance += _ProcessDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_ProcessDelegateInstance).ToPointer();
                _ProcessPagesDelegateInstance += _ProcessPagesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ProcessPagesDelegateInstance).ToPointer();
                _PreprocessDelegateInstance += _PreprocessDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PreprocessDelegateInstance).ToPointer();
                _PreprocessPagesDelegateInstance += _PreprocessPagesDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PreprocessPagesDelegateInstance).ToPointer();
                _AnalyzeDelegateInstance += _AnalyzeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_AnalyzeDelegateInstance).ToPointer();
                _AnalyzePagesDelegateInstance += _AnalyzePagesDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_AnalyzePagesDelegateInstance).ToPointer();
                _RecognizeDelegateInstance += _RecognizeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_RecognizeDelegateInstance).ToPointer();
                _RecognizePagesDelegateInstance += _RecognizePagesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_RecognizePagesDelegateInstance).ToPointer();
                _SynthesizeDelegateInstance += _SynthesizeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_SynthesizeDelegateInstance).ToPointer();
                _SynthesizePagesDelegateInstance += _SynthesizePagesDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SynthesizePagesDelegateInstance).ToPointer();
                _AddImageFileDelegateInstance += _AddImageFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_AddImageFileDelegateInstance).ToPointer();
                _AddImageFileWithPasswordDelegateInstance += _AddImageFileWithPasswordDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_AddImageFileWithPasswordDelegateInstance).ToPointer();
                _AddImageFileWithPasswordCallbackDelegateInstance += _AddImageFileWithPasswordCallbackDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_AddImageFileWithPasswordCallbackDelegateInstance).ToPointer();
                _AddImageDocumentDelegateInstance += _AddImageDocumentDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_AddImageDocumentDelegateInstance).ToPointer();
                _AddImageFileFromMemoryDelegateInstance += _AddImageFileFromMemoryDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_AddImageFileFromMemoryDelegateInstance).ToPointer();
                _GetPagesDelegateInstance += _GetPagesDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetPagesDelegateInstance).ToPointer();
                _GetTempDirDelegateInstance += _GetTempDirDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetTempDirDelegateInstance).ToPointer();
                _PutTempDirDelegateInstance += _PutTempDirDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutTempDirDelegateInstance).ToPointer();
                _GetDocumentContentInfoDelegateInstance += _GetDocumentContentInfoDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetDocumentContentInfoDelegateInstance).ToPointer();
                _PutDocumentContentInfoDelegateInstance += _PutDocumentContentInfoDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_PutDocumentContentInfoDelegateInstance).ToPointer();
                _GetPageFlushingPolicyDelegateInstance += _GetPageFlushingPolicyDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetPageFlushingPolicyDelegateInstance).ToPointer();
                _PutPageFlushingPolicyDelegateInstance += _PutPageFlushingPolicyDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutPageFlushingPolicyDelegateInstance).ToPointer();
                _GetPlainTextDelegateInstance += _GetPlainTextDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetPlainTextDelegateInstance).ToPointer();
                _CloseDelegateInstance += _CloseDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance).ToPointer();
                _SaveToFolderDelegateInstance += _SaveToFolderDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_SaveToFolderDelegateInstance).ToPointer();
                _LoadFromFolderDelegateInstance += _LoadFromFolderDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_LoadFromFolderDelegateInstance).ToPointer();
                _AddPageDelegateInstance += _AddPageDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_AddPageDelegateInstance).ToPointer();
                _GetBusinessCardsDelegateInstance += _GetBusinessCardsDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetBusinessCardsDelegateInstance).ToPointer();
                _GetDocumentStructureOutOfDateDelegateInstance += _GetDocumentStructureOutOfDateDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetDocumentStructureOutOfDateDelegateInstance).ToPointer();
                _GetBasicLanguageDelegateInstance += _GetBasicLanguageDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetBasicLanguageDelegateInstance).ToPointer();
                _GetDetectedLanguagesDelegateInstance += _GetDetectedLanguagesDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetDetectedLanguagesDelegateInstance).ToPointer();
                _SplitPagesDelegateInstance += _SplitPagesDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_SplitPagesDelegateInstance).ToPointer();
                _GetPDFAttachmentsDelegateInstance += _GetPDFAttachmentsDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetPDFAttachmentsDelegateInstance).ToPointer();
                _GetPDFFontNamesDelegateInstance += _GetPDFFontNamesDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetPDFFontNamesDelegateInstance).ToPointer();
                _AddImageFileFromStreamDelegateInstance += _AddImageFileFromStreamDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_AddImageFileFromStreamDelegateInstance).ToPointer();
                _ConvertFromOldVersionDelegateInstance += _ConvertFromOldVersionDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_ConvertFromOldVersionDelegateInstance).ToPointer();
                _GetSourceHasDigitalSignatureDelegateInstance += _GetSourceHasDigitalSignatureDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_GetSourceHasDigitalSignatureDelegateInstance).ToPointer();
                _CheckTextLayerDelegateInstance += _CheckTextLayerDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_CheckTextLayerDelegateInstance).ToPointer();
                _GetAllocatedSizeDelegateInstance += _GetAllocatedSizeDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetAllocatedSizeDelegateInstance).ToPointer();
                _AddImageFileFromAttachmentDelegateInstance += _AddImageFileFromAttachmentDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_AddImageFileFromAttachmentDelegateInstance).ToPointer();
            }

            // The table is copied from the native table of whichever instance first reaches this
            // point and is then shared, so later instances run with the entries copied from that
            // first instance.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 408 bytes is 51 pointer slots of 8 bytes, indexed 0 to 50. Slots 0 to 6, 18, 19
                // and 45 copy the native entries, and the other 41 take the thunks in order:
                // thunks 0 to 10 sit at slots 7 to 17, thunks 11 to 35 at slots 20 to 44, and
                // thunks 36 to 40 at slots 46 to 50. For example, thunk 17 (the temp directory
                // getter) goes to slot 17 + 9 = 26, byte offset 208.
                var vfptr0 = Marshal.AllocHGlobal(408);
                // This is the pointer that the final statement writes into offset zero of the
                // instance, replacing the native table pointer saved earlier.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((IntPtr*)vfptr0)[0] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[0];
                ((IntPtr*)vfptr0)[1] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[1];
                ((IntPtr*)vfptr0)[2] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[2];
                ((IntPtr*)vfptr0)[3] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[3];
                ((IntPtr*)vfptr0)[4] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[4];
                ((IntPtr*)vfptr0)[5] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[5];
                ((IntPtr*)vfptr0)[6] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[6];
                ((IntPtr*)vfptr0)[7] = (IntPtr) _Thunks[0];
                ((IntPtr*)vfptr0)[8] = (IntPtr) _Thunks[1];
                ((IntPtr*)vfptr0)[9] = (IntPtr) _Thunks[2];
                ((IntPtr*)vfptr0)[10] = (IntPtr) _Thunks[3];
                ((IntPtr*)vfptr0)[11] = (IntPtr) _Thunks[4];
                ((IntPtr*)vfptr0)[12] = (IntPtr) _Thunks[5];
                ((IntPtr*)vfptr0)[13] = (IntPtr) _Thunks[6];
                ((IntPtr*)vfptr0)[14] = (IntPtr) _Thunks[7];
                ((IntPtr*)vfptr0)[15] = (IntPtr) _Thunks[8];
                ((IntPtr*)vfptr0)[16] = (IntPtr) _Thunks[9];
                ((IntPtr*)vfptr0)[17] = (IntPtr) _Thunks[10];
                ((IntPtr*)vfptr0)[18] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[18];
                ((IntPtr*)vfptr0)[19] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[19];
                ((IntPtr*)vfptr0)[20] = (IntPtr) _Thunks[11];
                ((IntPtr*)vfptr0)[21] = (IntPtr) _Thunks[12];
                ((IntPtr*)vfptr0)[22] = (IntPtr) _Thunks[13];
                ((IntPtr*)vfptr0)[23] = (IntPtr) _Thunks[14];
                ((IntPtr*)vfptr0)[24] = (IntPtr) _Thunks[15];
                ((IntPtr*)vfptr0)[25] = (IntPtr) _Thunks[16];
                ((IntPtr*)vfptr0)[26] = (IntPtr) _Thunks[17];
                ((IntPtr*)vfptr0)[27] = (IntPtr) _Thunks[18];
                ((IntPtr*)vfptr0)[28] = (IntPtr) _Thunks[19];
                ((IntPtr*)vfptr0)[29] = (IntPtr) _Thunks[20];
                ((IntPtr*)vfptr0)[30] = (IntPtr) _Thunks[21];
                ((IntPtr*)vfptr0)[31] = (IntPtr) _Thunks[22];
                ((IntPtr*)vfptr0)[32] = (IntPtr) _Thunks[23];
                ((IntPtr*)vfptr0)[33] = (IntPtr) _Thunks[24];
                ((IntPtr*)vfptr0)[34] = (IntPtr) _Thunks[25];
                ((IntPtr*)vfptr0)[35] = (IntPtr) _Thunks[26];
                ((IntPtr*)vfptr0)[36] = (IntPtr) _Thunks[27];
                ((IntPtr*)vfptr0)[37] = (IntPtr) _Thunks[28];
                ((IntPtr*)vfptr0)[38] = (IntPtr) _Thunks[29];
                ((IntPtr*)vfptr0)[39] = (IntPtr) _Thunks[30];
                ((IntPtr*)vfptr0)[40] = (IntPtr) _Thunks[31];
                ((IntPtr*)vfptr0)[41] = (IntPtr) _Thunks[32];
                ((IntPtr*)vfptr0)[42] = (IntPtr) _Thunks[33];
                ((IntPtr*)vfptr0)[43] = (IntPtr) _Thunks[34];
                ((IntPtr*)vfptr0)[44] = (IntPtr) _Thunks[35];
                ((IntPtr*)vfptr0)[45] = ((IntPtr*) *(void**)((IntPtr) __Instance + 0))[45];
                ((IntPtr*)vfptr0)[46] = (IntPtr) _Thunks[36];
                ((IntPtr*)vfptr0)[47] = (IntPtr) _Thunks[37];
                ((IntPtr*)vfptr0)[48] = (IntPtr) _Thunks[38];
                ((IntPtr*)vfptr0)[49] = (IntPtr) _Thunks[39];
                ((IntPtr*)vfptr0)[50] = (IntPtr) _Thunks[40];
            }

            *(void**)((IntPtr)__Instance + 0) = __ManagedVTables[0];
            }
        }
        #endregion

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Otherwise two wrappers are equal
        /// when they point at the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IFRDocument obj1, IFRDocument obj2) {
            if(ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if(ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Two wrappers made by __CreateInstance on the same address A both hold A, so this
            // comparison yields true for them.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of ==, so the same null rules apply.
        /// </summary>
        public static bool operator!=(IFRDocument obj1, IFRDocument obj2) {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null argument or a non-wrapper object gives false; a wrapper falls through to the
        /// native-address comparison in ==.
        /// </summary>
        public override bool Equals(object obj) {
            if(ReferenceEquals(obj, null))
            {
                return false;
            }
            var document = obj as IFRDocument;

            return document != null && document == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under == share a hash code and
        /// stay consistent as dictionary or set keys.
        /// </summary>
        public override int GetHashCode() {
            return __Instance.GetHashCode();
        }
    }
}
