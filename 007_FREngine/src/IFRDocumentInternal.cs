/*
 * Wraps a native recognition document reached through a raw interface pointer, and calls each
 * native method through a function pointer read at a fixed byte offset in the object's vtable.
 * Every wrapper turns a null argument into IntPtr.Zero and passes the instance address first. It
 * then turns a failure HRESULT into an exception through Marshal.ThrowExceptionForHR, and wraps
 * any returned interface pointer in a new managed object. Calls that can grow or shrink the
 * document's native memory then call updateAllocatedSize, which asks the native side for its
 * current size and reports the difference to the garbage collector. Construction captures the
 * vtable and queries the connection-point container before building the event provider, and the
 * three events forward handler subscriptions to that provider. Dispose removes any reported memory
 * pressure, disposes the provider and container, and releases the native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// One instance owns one native document pointer in __Instance, and all native calls go through
    /// the vtable captured in __OriginalVTables[0] at construction. It is disposable and also has a
    /// finalizer, and both routes end in Dispose(bool), which undoes the memory pressure and
    /// releases the native reference.
    /// </summary>
    internal class IFRDocumentInternal : FRDocument, IDisposable
    {
        /// <summary>
        /// Built in the pointer constructor from _connectionPointContainer and disposed in
        /// Dispose(bool). The OnProgress, OnWarning and OnPageProcessed accessors add and remove
        /// handlers on this provider, so no handler list lives on this class itself.
        /// </summary>
        private DIFRDocumentEvents_EventProvider _eventProvider;
        /// <summary>
        /// Set only by InitConnectionPointContainer. It is null when the native query succeeds but
        /// writes back a null pointer, and in that case the event provider is built with null.
        /// </summary>
        private ConnectionPointContainerWrapper _connectionPointContainer;

        /// <summary>
        /// Allocates unmanaged memory sized by sizeof of the struct and copies the struct into it
        /// bitwise, so the native value outlives the caller's copy. The returned pointer becomes
        /// __Instance through the pointer constructor.
        /// </summary>
        private static unsafe void* __CopyValue(IFRDocument.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IFRDocument.__Internal));
            *(IFRDocument.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the heap copy, so vtable capture and event wiring
        /// run first. Only after that does it mark the wrapper as owning the native block and
        /// register it in NativeToManagedMap under __Instance, so a later lookup of that address
        /// finds this wrapper.
        /// </summary>
        internal unsafe IFRDocumentInternal(IFRDocument.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IFRDocument.NativeToManagedMap[__Instance] = (IFRDocument) this;
        }

        /// <summary>
        /// Bytes this wrapper has reported through GC.AddMemoryPressure and not yet removed.
        /// updateAllocatedSize keeps it equal to the last GetAllocatedSize result, and
        /// Dispose(bool) removes it and resets it to zero, so additions and removals stay balanced.
        /// </summary>
        private long allocatedSize = 0;

        /// <summary>
        /// The base gets null and the fields are filled here instead. __Instance must be set before
        /// the vtable read and before InitConnectionPointContainer, because both dereference it.
        /// __PointerAdjustment is zero, so every call passes the unadjusted instance address.
        /// </summary>
        internal unsafe IFRDocumentInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new System.IntPtr(native);
            
            // Stores the first pointer-sized word of the native object as the vtable address.
            // Every method below reads its function pointer from this captured table rather than
            // re-reading the object.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0)};
            
            // Must run before the provider is built on the next line, because the provider takes
            // the container. A failure HRESULT from the query throws out of the constructor, so no
            // half-wired wrapper is returned.
            InitConnectionPointContainer();
            _eventProvider = new DIFRDocumentEvents_EventProvider(_connectionPointContainer);
        }

        /// <summary>
        /// Each wrapper follows one pattern: read a function pointer at a fixed offset, bind it to
        /// a delegate with Marshal.GetDelegateForFunctionPointer, and call it.
        /// Marshal.ThrowExceptionForHR throws for a failure (negative) HRESULT and returns for a
        /// success code, so updateAllocatedSize runs only after success, and the int returned here
        /// is always a success code such as 0.
        /// </summary>
        public override unsafe int Export(string FileName, FileExportFormatEnum Format, object ExportParams)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 144);
            // ExportParams is typed object, so its native pointer is found by reflection on a
            // property named __Instance, public or non-public. A non-null argument must expose
            // such a property holding an IntPtr, while null is passed as IntPtr.Zero.
            var __target0 = ExportParams == null ? System.IntPtr.Zero : (IntPtr) ExportParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ExportParams, null);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr)))((__Instance + __PointerAdjustment), FileName, Format, __target0);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
            return __ret;
        }

        /// <summary>
        /// Exports the pages listed in PageIndices, or passes a null pointer when PageIndices is
        /// null. The two ref collections are in-out: their current native pointers go in, and the
        /// pointers the native call leaves behind come back as new wrappers.
        /// </summary>
        public override unsafe int ExportPages(string ExportFileName, FileExportFormatEnum Format, object ExportParams, IIntsCollection PageIndices, ref IStringsCollection AdditionalFiles, ref IStringsCollection AdditionalDirectories)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 152);
            var __target0 = ExportParams == null ? System.IntPtr.Zero : (IntPtr) ExportParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ExportParams, null);
            var __target1 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var ____target2 = AdditionalFiles == null ? System.IntPtr.Zero : AdditionalFiles.__Instance;
            var ____target3 = AdditionalDirectories == null ? System.IntPtr.Zero : AdditionalDirectories.__Instance;
            // The addresses of the two stack locals are passed so the native side can write
            // replacement pointers into them. These addresses are valid only while this method
            // runs.
            IntPtr ___target2 = new System.IntPtr(&____target2);
            IntPtr ___target3 = new System.IntPtr(&____target3);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), ExportFileName, Format, __target0, __target1, ___target2, ___target3);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
            // Runs only after a success HRESULT, so a failing export leaves the caller's
            // references untouched. Otherwise both ref arguments are replaced with new wrappers
            // built from whatever pointers the locals now hold, even when the caller passed null.
            AdditionalFiles = IStringsCollection.__CreateInstance(____target2);
            AdditionalDirectories = IStringsCollection.__CreateInstance(____target3);
            return __ret;
        }

        /// <summary>
        /// Writes the export through the FileWriter's native pointer instead of to a named file.
        /// ExportParams is resolved by the same reflection lookup as in Export.
        /// </summary>
        public override unsafe int ExportToMemory(IFileWriter FileWriter, FileExportFormatEnum Format, object ExportParams)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 360);
            var __target0 = FileWriter == null ? System.IntPtr.Zero : FileWriter.__Instance;
            var __target1 = ExportParams == null ? System.IntPtr.Zero : (IntPtr) ExportParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ExportParams, null);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_FREngine_FileExportFormatEnum_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_FREngine_FileExportFormatEnum_IntPtr)))((__Instance + __PointerAdjustment), __target0, Format, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
            return __ret;
        }

        /// <summary>
        /// This is the out-parameter pattern. The wrapper local starts as null, so the pointer
        /// local starts as IntPtr.Zero, and its address lets the native call write an interface
        /// pointer. A zero result returns null, otherwise a new IEngine wrapper. The call is
        /// read-only, so memory pressure is not resynced.
        /// </summary>
        public override unsafe IEngine GetApplication()
        {
            IEngine Engine = default(IEngine);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 56);
            var _Engine = Engine == null ? System.IntPtr.Zero : Engine.__Instance;
            IntPtr _Engine_pointer = new System.IntPtr(&_Engine);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _Engine_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            Engine = _Engine == IntPtr.Zero ? null : IEngine.__CreateInstance(_Engine);
            return Engine;
        }

        /// <summary>
        /// default for a reference-type parameter is null, so omitting DocumentProcessingParams
        /// passes a null pointer. After success the document's native size is re-read, because
        /// processing can change it.
        /// </summary>
        public override unsafe void Process(DocumentProcessingParams DocumentProcessingParams = default(DocumentProcessingParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 64);
            var __target0 = DocumentProcessingParams == null ? System.IntPtr.Zero : DocumentProcessingParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Same as Process but restricted to PageIndices. A null collection goes through as a null
        /// pointer, and the pressure resync follows success.
        /// </summary>
        public override unsafe void ProcessPages(IIntsCollection PageIndices, DocumentProcessingParams DocumentProcessingParams = default(DocumentProcessingParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 72);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = DocumentProcessingParams == null ? System.IntPtr.Zero : DocumentProcessingParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Each of the three optional parameter objects maps null to a null pointer on its own, so
        /// any subset can be supplied. Memory pressure is resynced after a successful call.
        /// </summary>
        public override unsafe void Preprocess(PagePreprocessingParams PreprocessingParams = default(PagePreprocessingParams), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams), RecognizerParams RecognizerParams = default(RecognizerParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 80);
            var __target0 = PreprocessingParams == null ? System.IntPtr.Zero : PreprocessingParams.__Instance;
            var __target1 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __target2 = RecognizerParams == null ? System.IntPtr.Zero : RecognizerParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Page-restricted form of Preprocess. PageIndices is passed first, followed by the same
        /// three optional parameter pointers in the same order.
        /// </summary>
        public override unsafe void PreprocessPages(IIntsCollection PageIndices, PagePreprocessingParams PreprocessingParams = default(PagePreprocessingParams), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams), RecognizerParams RecognizerParams = default(RecognizerParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 88);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = PreprocessingParams == null ? System.IntPtr.Zero : PreprocessingParams.__Instance;
            var __target2 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __target3 = RecognizerParams == null ? System.IntPtr.Zero : RecognizerParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2, __target3);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Takes PageAnalysisParams in the first position where Preprocess takes
        /// PagePreprocessingParams. The other two parameters and the post-call resync match
        /// Preprocess.
        /// </summary>
        public override unsafe void Analyze(PageAnalysisParams AnalysisParams = default(PageAnalysisParams), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams), RecognizerParams RecognizerParams = default(RecognizerParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 96);
            var __target0 = AnalysisParams == null ? System.IntPtr.Zero : AnalysisParams.__Instance;
            var __target1 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __target2 = RecognizerParams == null ? System.IntPtr.Zero : RecognizerParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Page-restricted form of Analyze. The argument order is indices, analysis, extraction,
        /// recognizer, which matches the five-pointer delegate.
        /// </summary>
        public override unsafe void AnalyzePages(IIntsCollection PageIndices, PageAnalysisParams AnalysisParams = default(PageAnalysisParams), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams), RecognizerParams RecognizerParams = default(RecognizerParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 104);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = AnalysisParams == null ? System.IntPtr.Zero : AnalysisParams.__Instance;
            var __target2 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __target3 = RecognizerParams == null ? System.IntPtr.Zero : RecognizerParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2, __target3);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Takes page-level synthesis parameters together with extraction parameters. Either may be
        /// null, and pressure is resynced after success.
        /// </summary>
        public override unsafe void Recognize(SynthesisParamsForPage SynthesisParamsForPage = default(SynthesisParamsForPage), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 112);
            var __target0 = SynthesisParamsForPage == null ? System.IntPtr.Zero : SynthesisParamsForPage.__Instance;
            var __target1 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Page-restricted form of Recognize. The index collection comes first in the native
        /// argument list.
        /// </summary>
        public override unsafe void RecognizePages(IIntsCollection PageIndices, SynthesisParamsForPage SynthesisParamsForPage = default(SynthesisParamsForPage), ObjectsExtractionParams ExtractionParams = default(ObjectsExtractionParams))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 120);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = SynthesisParamsForPage == null ? System.IntPtr.Zero : SynthesisParamsForPage.__Instance;
            var __target2 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Document-level synthesis with one optional parameter object. Pressure is resynced after
        /// success.
        /// </summary>
        public override unsafe void Synthesize(SynthesisParamsForDocument SynthesisParamsForDocument = default(SynthesisParamsForDocument))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 128);
            var __target0 = SynthesisParamsForDocument == null ? System.IntPtr.Zero : SynthesisParamsForDocument.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Page-restricted form of Synthesize, with PageIndices passed ahead of the parameter
        /// pointer.
        /// </summary>
        public override unsafe void SynthesizePages(IIntsCollection PageIndices, SynthesisParamsForDocument SynthesisParamsForDocument = default(SynthesisParamsForDocument))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 136);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = SynthesisParamsForDocument == null ? System.IntPtr.Zero : SynthesisParamsForDocument.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// The file name is passed as a string through the delegate. PrepareMode and PageIndices
        /// default to null and then go through as null pointers. Adding pages changes native
        /// memory, so pressure is resynced after success.
        /// </summary>
        public override unsafe void AddImageFile(string ImageFileName, PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 160);
            var __target0 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target1 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), ImageFileName, __target0, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Same as AddImageFile, with the password string passed directly after the file name.
        /// </summary>
        public override unsafe void AddImageFileWithPassword(string ImageFileName, string Password, PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 168);
            var __target0 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target1 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), ImageFileName, Password, __target0, __target1);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Passes the callback's native pointer in the place where AddImageFileWithPassword takes a
        /// password string. The remaining arguments follow in the same order.
        /// </summary>
        public override unsafe void AddImageFileWithPasswordCallback(string ImageFileName, IImagePasswordCallback Callback, PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 176);
            var __target0 = Callback == null ? System.IntPtr.Zero : Callback.__Instance;
            var __target1 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target2 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), ImageFileName, __target0, __target1, __target2);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Adds from an existing ImageDocument wrapper by passing its native pointer. A null
        /// argument becomes IntPtr.Zero.
        /// </summary>
        public override unsafe void AddImageDocument(ImageDocument ImageDocument)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 184);
            var __target0 = ImageDocument == null ? System.IntPtr.Zero : ImageDocument.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// HGlobal is a long and goes to the native call as a 64-bit integer, not as a wrapper
        /// pointer. FileName is optional and defaults to null. The callback, mode and indices map
        /// null to null pointers as elsewhere.
        /// </summary>
        public override unsafe void AddImageFileFromMemory(long HGlobal, IImagePasswordCallback Callback = default(IImagePasswordCallback), PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection), string FileName = default(string))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 192);
            var __target0 = Callback == null ? System.IntPtr.Zero : Callback.__Instance;
            var __target1 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target2 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_IntPtr_charPtr)))((__Instance + __PointerAdjustment), HGlobal, __target0, __target1, __target2, FileName);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// The returned pointer is wrapped by IFRPages.__CreateInstance and then explicitly cast to
        /// FRPages. That cast throws InvalidCastException if the wrapper created is not an FRPages.
        /// </summary>
        public override unsafe FRPages GetPages()
        {
            FRPages Pages = default(FRPages);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 200);
            var _Pages = Pages == null ? System.IntPtr.Zero : Pages.__Instance;
            IntPtr _Pages_pointer = new System.IntPtr(&_Pages);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _Pages_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            Pages = _Pages == IntPtr.Zero ? null : (FRPages) IFRPages.__CreateInstance(_Pages);
            return Pages;
        }

        /// <summary>
        /// The delegate takes the string by reference, so whatever the native call writes back
        /// replaces the initial empty string. The HRESULT check runs first, so a failed call never
        /// returns a value.
        /// </summary>
        public override unsafe string GetTempDir()
        {
            string TempDirPath = "";
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 208);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((__Instance + __PointerAdjustment), ref TempDirPath);
            Marshal.ThrowExceptionForHR(__ret);
            return TempDirPath;
        }

        /// <summary>
        /// Setter paired with GetTempDir. It changes only a setting, so memory pressure is not
        /// touched.
        /// </summary>
        public override unsafe void PutTempDir(string TempDirPath)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 216);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((__Instance + __PointerAdjustment), TempDirPath);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Out-parameter getter: a zero pointer gives null, and any other value gives a new
        /// IDocumentContentInfo wrapper.
        /// </summary>
        public override unsafe IDocumentContentInfo GetDocumentContentInfo()
        {
            IDocumentContentInfo Value = default(IDocumentContentInfo);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 224);
            var _Value = Value == null ? System.IntPtr.Zero : Value.__Instance;
            IntPtr _Value_pointer = new System.IntPtr(&_Value);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _Value_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            Value = _Value == IntPtr.Zero ? null : IDocumentContentInfo.__CreateInstance(_Value);
            return Value;
        }

        /// <summary>
        /// Passes the wrapper's native pointer, or IntPtr.Zero for null, and does not resync memory
        /// pressure.
        /// </summary>
        public override unsafe void PutDocumentContentInfo(IDocumentContentInfo Value)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 232);
            var __target0 = Value == null ? System.IntPtr.Zero : Value.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The address of an unassigned enum local is handed to the native call. The local is
        /// returned only after the HRESULT check has passed.
        /// </summary>
        public override unsafe PageFlushingPolicyEnum GetPageFlushingPolicy()
        {
            PageFlushingPolicyEnum Value;
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 240);
            var __ret = ((Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr)))((__Instance + __PointerAdjustment), &Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// The enum value is passed directly as a value argument, and no resync follows.
        /// </summary>
        public override unsafe void PutPageFlushingPolicy(PageFlushingPolicyEnum Value)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 248);
            var __ret = ((Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum)))((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Out-parameter getter that returns null when the native side writes a zero pointer.
        /// </summary>
        public override unsafe IPlainText GetPlainText()
        {
            IPlainText PlainText = default(IPlainText);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 256);
            var _PlainText = PlainText == null ? System.IntPtr.Zero : PlainText.__Instance;
            IntPtr _PlainText_pointer = new System.IntPtr(&_PlainText);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _PlainText_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            PlainText = _PlainText == IntPtr.Zero ? null : IPlainText.__CreateInstance(_PlainText);
            return PlainText;
        }

        /// <summary>
        /// Calls the native close method and throws on failure. It does not resync pressure, so
        /// allocatedSize keeps its last value until a later resync or Dispose.
        /// </summary>
        public override unsafe void Close()
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 264);
            var __ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))((__Instance + __PointerAdjustment));
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Writes the document to the given folder path. Unlike LoadFromFolder, it is not followed
        /// by a pressure resync.
        /// </summary>
        public override unsafe void SaveToFolder(string Path)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 272);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Loads from the folder, then resyncs pressure so the garbage collector sees the native
        /// size after loading.
        /// </summary>
        public override unsafe void LoadFromFolder(string Path)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 280);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Passes the page's native pointer and resyncs pressure after success.
        /// </summary>
        public override unsafe void AddPage(FRPage Page)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 288);
            var __target0 = Page == null ? System.IntPtr.Zero : Page.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Out-parameter getter using the same null-to-null and pointer-to-wrapper rule as the
        /// other getters.
        /// </summary>
        public override unsafe IBusinessCards GetBusinessCards()
        {
            IBusinessCards BusinessCards = default(IBusinessCards);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 296);
            var _BusinessCards = BusinessCards == null ? System.IntPtr.Zero : BusinessCards.__Instance;
            IntPtr _BusinessCards_pointer = new System.IntPtr(&_BusinessCards);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _BusinessCards_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            BusinessCards = _BusinessCards == IntPtr.Zero ? null : IBusinessCards.__CreateInstance(_BusinessCards);
            return BusinessCards;
        }

        /// <summary>
        /// The bool local is passed by reference, so the value written natively is returned after
        /// the HRESULT check.
        /// </summary>
        public override unsafe bool GetDocumentStructureOutOfDate()
        {
            bool Value = default(bool);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 304);
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((__Instance + __PointerAdjustment), ref Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// Same by-reference string pattern as GetTempDir. The initial empty string is replaced by
        /// what the native call writes.
        /// </summary>
        public override unsafe string GetBasicLanguage()
        {
            string Value = "";
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 312);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((__Instance + __PointerAdjustment), ref Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// Out-parameter getter returning an IDetectedLanguages wrapper, or null for a zero
        /// pointer.
        /// </summary>
        public override unsafe IDetectedLanguages GetDetectedLanguages()
        {
            IDetectedLanguages RetVal = default(IDetectedLanguages);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 320);
            var _RetVal = RetVal == null ? System.IntPtr.Zero : RetVal.__Instance;
            IntPtr _RetVal_pointer = new System.IntPtr(&_RetVal);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _RetVal_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            RetVal = _RetVal == IntPtr.Zero ? null : IDetectedLanguages.__CreateInstance(_RetVal);
            return RetVal;
        }

        /// <summary>
        /// Combines inputs with an out-parameter: RetVal starts null, so its pointer local starts
        /// at zero before its address is passed last. Pressure is resynced before the returned
        /// ISplitRegions is wrapped.
        /// </summary>
        public override unsafe ISplitRegions SplitPages(IIntsCollection PageIndices, PageSplitTypeEnum PageSplittingType, ObjectsExtractionParams ExtractionParams)
        {
            ISplitRegions RetVal = default(ISplitRegions);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 328);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __target1 = ExtractionParams == null ? System.IntPtr.Zero : ExtractionParams.__Instance;
            var _RetVal = RetVal == null ? System.IntPtr.Zero : RetVal.__Instance;
            IntPtr _RetVal_pointer = new System.IntPtr(&_RetVal);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_FREngine_PageSplitTypeEnum_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_FREngine_PageSplitTypeEnum_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, PageSplittingType, __target1, _RetVal_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
            RetVal = _RetVal == IntPtr.Zero ? null : ISplitRegions.__CreateInstance(_RetVal);
            return RetVal;
        }

        /// <summary>
        /// Out-parameter getter. The wrapper it returns can be passed back to
        /// AddImageFileFromAttachment by way of an IPDFAttachment.
        /// </summary>
        public override unsafe IPDFAttachments GetPDFAttachments()
        {
            IPDFAttachments RetVal = default(IPDFAttachments);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 336);
            var _RetVal = RetVal == null ? System.IntPtr.Zero : RetVal.__Instance;
            IntPtr _RetVal_pointer = new System.IntPtr(&_RetVal);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _RetVal_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            RetVal = _RetVal == IntPtr.Zero ? null : IPDFAttachments.__CreateInstance(_RetVal);
            return RetVal;
        }

        /// <summary>
        /// Out-parameter getter returning an IStringsCollection, or null when the native pointer is
        /// zero.
        /// </summary>
        public override unsafe IStringsCollection GetPDFFontNames()
        {
            IStringsCollection Value = default(IStringsCollection);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 344);
            var _Value = Value == null ? System.IntPtr.Zero : Value.__Instance;
            IntPtr _Value_pointer = new System.IntPtr(&_Value);
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), _Value_pointer);
            Marshal.ThrowExceptionForHR(__ret);
            Value = _Value == IntPtr.Zero ? null : IStringsCollection.__CreateInstance(_Value);
            return Value;
        }

        /// <summary>
        /// Same argument layout as AddImageFileFromMemory, except the first argument is the
        /// stream's native pointer instead of an HGlobal value.
        /// </summary>
        public override unsafe void AddImageFileFromStream(IReadStream Stream, IImagePasswordCallback Callback = default(IImagePasswordCallback), PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection), string FileName = default(string))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 352);
            var __target0 = Stream == null ? System.IntPtr.Zero : Stream.__Instance;
            var __target1 = Callback == null ? System.IntPtr.Zero : Callback.__Instance;
            var __target2 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target3 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_charPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2, __target3, FileName);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Passes the folder path and the version enum directly, and resyncs pressure after
        /// success.
        /// </summary>
        public override unsafe void ConvertFromOldVersion(string Path, FREngineVersionEnum FreVersion)
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 368);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_FREngineVersionEnum)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_FREngineVersionEnum)))((__Instance + __PointerAdjustment), Path, FreVersion);
            Marshal.ThrowExceptionForHR(__ret);
            updateAllocatedSize();
        }

        /// <summary>
        /// Same by-reference bool pattern as GetDocumentStructureOutOfDate.
        /// </summary>
        public override unsafe bool GetSourceHasDigitalSignature()
        {
            bool Value = default(bool);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 376);
            var __ret = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((__Instance + __PointerAdjustment), ref Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// PageIndices is optional and defaults to a null pointer. The bool result is written
        /// through the reference argument after the mode and indices.
        /// </summary>
        public override unsafe bool CheckTextLayer(CheckingTextModeEnum CheckingMode, IIntsCollection PageIndices = default(IIntsCollection))
        {
            bool Value = default(bool);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 384);
            var __target0 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_FREngine_CheckingTextModeEnum_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_CheckingTextModeEnum_IntPtr_boolPtr)))((__Instance + __PointerAdjustment), CheckingMode, __target0, ref Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// updateAllocatedSize relies on this as its source of truth. It passes a pointer to a
        /// local long and returns that local after the HRESULT check, and it does not resync
        /// pressure itself.
        /// </summary>
        public override unsafe long GetAllocatedSize()
        {
            long Value = default(long);
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 392);
            var ___Value = &Value;
            var __Value = ___Value;
            var __ret = ((Delegates.Func_int_IntPtr_longPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_longPtr)))((__Instance + __PointerAdjustment), __Value);
            Marshal.ThrowExceptionForHR(__ret);
            return Value;
        }

        /// <summary>
        /// Passes the attachment's native pointer first, then the optional callback, mode and
        /// indices, each mapped from null to IntPtr.Zero.
        /// </summary>
        public override unsafe void AddImageFileFromAttachment(IPDFAttachment Attachment, IImagePasswordCallback Callback = default(IImagePasswordCallback), PrepareImageMode PrepareMode = default(PrepareImageMode), IIntsCollection PageIndices = default(IIntsCollection))
        {
            
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 400);
            var __target0 = Attachment == null ? System.IntPtr.Zero : Attachment.__Instance;
            var __target1 = Callback == null ? System.IntPtr.Zero : Callback.__Instance;
            var __target2 = PrepareMode == null ? System.IntPtr.Zero : PrepareMode.__Instance;
            var __target3 = PageIndices == null ? System.IntPtr.Zero : PageIndices.__Instance;
            var __ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), __target0, __target1, __target2, __target3);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Unlike the methods above, this passes __Instance without adding __PointerAdjustment,
        /// which the constructor sets to zero. It returns the uint produced by the native call
        /// unchanged and throws nothing.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Called once from Dispose(bool) to give up this wrapper's reference. Like AddRef, it
        /// returns the native uint result and performs no HRESULT check.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose stops the finalizer from running
        /// Dispose(false) a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// The steps run in a fixed order: remove reported pressure, dispose the event provider,
        /// dispose the container, release the native reference, then call the base. The disposing
        /// flag reaches only the base, so the finalizer path runs the same native cleanup.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (allocatedSize > 0)
            {
                GC.RemoveMemoryPressure(allocatedSize);
            }

            // Zeroing keeps allocatedSize consistent with the pressure now reported, which is
            // none. A later updateAllocatedSize would then add the full native size again instead
            // of a difference.
            allocatedSize = 0;
            _eventProvider?.Dispose();
            _connectionPointContainer?.Dispose();
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose() was not called, because Dispose() suppresses finalization.
        /// </summary>
        ~IFRDocumentInternal()
        {
            Dispose(disposing: false);
        }

        /// <summary>
        /// Reports only the change since the last report, so the total pressure always matches the
        /// latest native size. For example, with allocatedSize 1000 and a native size of 4000,
        /// toAdd is 3000, which is added, and allocatedSize becomes 4000. If the next read is 2500,
        /// toAdd is -1500, so 1500 is removed. An equal value makes no call.
        /// </summary>
        private void updateAllocatedSize()
        {
            var all = GetAllocatedSize();
            var toAdd = all - allocatedSize;
            if (toAdd < 0)
            {
                GC.RemoveMemoryPressure(-toAdd);
            }
            else if (toAdd > 0)
            {
                GC.AddMemoryPressure(toAdd);
            }

            allocatedSize = all;
        }

        /// <summary>
        /// Each accessor casts the provider to DIFRDocumentEvents_Event and forwards the handler,
        /// so subscriptions are held by the provider and end when Dispose(bool) disposes it.
        /// </summary>
        public override event DIFRDocumentEvents_OnProgressEventHandler OnProgress
        {
            add => ((DIFRDocumentEvents_Event) _eventProvider).OnProgress += value;
            remove => ((DIFRDocumentEvents_Event) _eventProvider).OnProgress -= value;
        }

        public override event DIFRDocumentEvents_OnWarningEventHandler OnWarning
        {
            add => ((DIFRDocumentEvents_Event) _eventProvider).OnWarning += value;
            remove => ((DIFRDocumentEvents_Event) _eventProvider).OnWarning -= value;
        }

        public override event DIFRDocumentEvents_OnPageProcessedEventHandler OnPageProcessed
        {
            add => ((DIFRDocumentEvents_Event) _eventProvider).OnPageProcessed += value;
            remove => ((DIFRDocumentEvents_Event) _eventProvider).OnPageProcessed -= value;
        }

        /// <summary>
        /// Calls the function at the start of the captured vtable with the interface ID, the
        /// instance address and the address of the stack local __container, which the native call
        /// fills. Failure throws into the constructor, and a zero pointer leaves the container
        /// null.
        /// </summary>
        private unsafe void InitConnectionPointContainer()
        {
            // find IConnectionPointContainer interface
            var __slot = *(void**) __OriginalVTables[0];
            IntPtr __container;
            var __ret = ((Delegates.Func_int_IntPtr_Guid_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_Guid_IntPtr)))(
                (__Instance + __PointerAdjustment),
                new Guid("B196B284-BAB4-101A-B69C-00AA00341D07"), new IntPtr(&__container));
            Marshal.ThrowExceptionForHR(__ret);

            _connectionPointContainer = __container == IntPtr.Zero
                ? null
                : ConnectionPointContainerWrapper.__CreateInstance(__container);
        }
    }
}
