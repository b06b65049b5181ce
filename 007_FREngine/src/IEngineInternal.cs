/*
 * Wraps a native engine object that is reached through a pointer to its function table. Each
 * public method looks up a fixed index in that table and turns the entry into a callable delegate.
 * It then calls the delegate with the object pointer plus marshalled arguments, and a failing
 * status code becomes a managed exception. Managed wrappers passed in are reduced to their
 * __Instance pointers, or to zero for null. Native objects handed back through out-pointers are
 * wrapped with the matching type's __CreateInstance, and a zero pointer becomes null. The
 * constructors set __Instance and __PointerAdjustment before any call can run, and disposal or
 * finalization ends with a call to Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Implements the abstract IEngine members by calling straight into the native table. It sets,
    /// but does not declare, the fields __Instance, __PointerAdjustment, __OriginalVTables and
    /// __ownsNativeInstance. Every call re-reads the table through __Instance instead of caching
    /// function pointers.
    /// </summary>
    internal unsafe class IEngineInternal : FREngine.IEngine, IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into a fresh block from Marshal.AllocHGlobal, sized by
        /// sizeof(IEngine.__Internal). The wrapper can then point at memory on the unmanaged heap,
        /// which the garbage collector never moves, rather than at the caller's temporary argument.
        /// </summary>
        private static unsafe void* __CopyValue(IEngine.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IEngine.__Internal));
            *(IEngine.__Internal*) ret = native;
            // Converts the IntPtr to a raw pointer so it can feed the void* constructor chained
            // below.
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a copy of a by-value native struct. The chained constructor
        /// receives the copied block's address, so __Instance already points at that block when
        /// this body runs.
        /// </summary>
        internal unsafe IEngineInternal(IEngine.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the wrapper as owner because the native memory was allocated here by
            // __CopyValue rather than handed in by native code.
            __ownsNativeInstance = true;
            // Registers this wrapper under its native address so a later lookup by pointer finds
            // this same managed object. It must come after the chained constructor, because that
            // constructor is what sets __Instance; doing it earlier would file the wrapper under a
            // stale key.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object pointer without copying it. The base constructor gets
        /// null and false, and the fields below are then filled in directly.
        /// </summary>
        internal unsafe IEngineInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With an adjustment of 0, the table lookup and the this-pointer passed to native
            // calls both resolve to __Instance itself. A nonzero value would shift both.
            __PointerAdjustment= 0;
            __Instance = new IntPtr(native);
            // Snapshots the object's first pointer-sized word, which is the address of its
            // function table, at construction time. Later calls read the table through __Instance
            // again rather than through this saved array.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Creates a multipage image writer through table index 75 and hands it back through the
        /// ref parameter. The int result is the native status code, which is always zero or
        /// positive when the method returns, because failures throw first.
        /// </summary>
        public override int CreateMultipageImageWriter(string FileName, FREngine.ImageFileFormatEnum FileFormat, object ExtendedParams, ref FREngine.IMultipageImageWriter Result)
        {
            // The object's first word points to its function table: [0] fetches the table, and
            // [75] fetches the function pointer stored at that position.
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][75];
            // Seeds the out-slot with the caller's current wrapper pointer, or zero if Result is
            // null. The native call gets an in-out pointer it may keep or overwrite.
            IntPtr __result = Result == null ? IntPtr.Zero : (IntPtr) Result.__Instance;
            // ExtendedParams is reduced to its native pointer by reflection. Its runtime type must
            // expose an instance property, public or not, named __Instance whose boxed value
            // unboxes to IntPtr. GetType is called on it directly, so a null argument fails in
            // managed code before the native call.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_ImageFileFormatEnum_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_ImageFileFormatEnum_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName, FileFormat, (IntPtr) ExtendedParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(ExtendedParams, null), new IntPtr(&__result));
            // Marshal.ThrowExceptionForHR does nothing for zero or positive codes and throws a
            // mapped exception for negative ones. Result is therefore reassigned only after a
            // successful call, and every method below relies on the same check.
            Marshal.ThrowExceptionForHR(___ret);
            // Result is replaced by a new wrapper around whatever pointer the native side left in
            // __result; the caller's earlier wrapper object is not reused.
            Result = FREngine.IMultipageImageWriter.__CreateInstance(__result, false);
            return ___ret;
        }

        /// <summary>
        /// Creates an export file writer for FileName in ExportFormat through table index 78. It
        /// follows the same in-out Result pattern as CreateMultipageImageWriter and returns the
        /// non-negative status code.
        /// </summary>
        public override int CreateExportFileWriter(string FileName, FREngine.FileExportFormatEnum ExportFormat, object Params, ref FREngine.IExportFileWriter Result)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][78];
            // Passes the caller's existing writer pointer in, or zero when Result is null, so the
            // native side sees either a prior object or an empty slot.
            IntPtr __result = Result == null ? IntPtr.Zero : (IntPtr) Result.__Instance;
            // Params is unwrapped by the same reflective __Instance lookup as ExtendedParams
            // above. A null Params, or one whose type lacks an IntPtr-valued __Instance property,
            // throws before any native code runs.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName, ExportFormat, (IntPtr) Params.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(Params, null), new IntPtr(&__result));
            Marshal.ThrowExceptionForHR(___ret);
            // The fresh wrapper replaces the caller's reference. If the call threw, the line above
            // stops execution and Result keeps its old value.
            Result = FREngine.IExportFileWriter.__CreateInstance(__result, false);
            return ___ret;
        }

        /// <summary>
        /// Recognizes one image file and writes the output to OutputFileName in a single native
        /// call at index 94. Only the status code comes back, and it is non-negative whenever the
        /// method returns.
        /// </summary>
        public override int RecognizeImageFile(string ImageFileName, FREngine.IPrepareImageMode PrepareMode, FREngine.IDocumentProcessingParams DocumentProcessingParams, FREngine.FileExportFormatEnum ExportFormat, object ExportParams, FREngine.IImagePasswordCallback PasswordCallback, string OutputFileName)
        {
            // Index 94 is read from the table at call time, so the delegate always reflects the
            // table the native object currently points to.
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][94];
            // Every object argument is optional on the managed side: PrepareMode,
            // DocumentProcessingParams, PasswordCallback and ExportParams each become a zero
            // pointer when null. Only a non-null ExportParams goes through the reflective
            // __Instance lookup, so its runtime type must carry that property.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr_FREngine_FileExportFormatEnum_IntPtr_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, ImageFileName, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, DocumentProcessingParams == null ? IntPtr.Zero : (IntPtr) DocumentProcessingParams.__Instance, ExportFormat, ExportParams == null ? IntPtr.Zero : (IntPtr) ExportParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(ExportParams, null), PasswordCallback == null ? IntPtr.Zero : (IntPtr) PasswordCallback.__Instance, OutputFileName);
            Marshal.ThrowExceptionForHR(___ret);
            return ___ret;
        }

        /// <summary>
        /// Reads the engine's message language from index 7. __ret is filled through its address by
        /// the native call and is returned only after the status check passes, so its unset initial
        /// value never reaches a caller.
        /// </summary>
        public override FREngine.MessagesLanguageEnum GetMessagesLanguage()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][7];
            FREngine.MessagesLanguageEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnumPtr)))((IntPtr) __Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Setter paired with GetMessagesLanguage at the next index, 8. The enum is passed by
        /// value, and a value the native side rejects surfaces as an exception from the status
        /// check.
        /// </summary>
        public override void PutMessagesLanguage(FREngine.MessagesLanguageEnum Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][8];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MessagesLanguageEnum)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reads the parent window value as a 64-bit long from index 9. __ret starts at 0 and is
        /// returned after the native call writes into it through its address.
        /// </summary>
        public override long GetParentWindow()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][9];
            long __ret = default(long);
            var ___ret = ((Delegates.Func_int_IntPtr_longPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_longPtr)))((IntPtr) __Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Writes the parent window value through index 10. The long is passed by value, so a
        /// 64-bit handle keeps all its bits on either pointer size.
        /// </summary>
        public override void PutParentWindow(long Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][10];
            var ___ret = ((Delegates.Func_int_IntPtr_long)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reads the application title from index 11. __ret is passed by ref, so the delegate's
        /// marshalling assigns the native string into it before the method returns it.
        /// </summary>
        public override string GetApplicationTitle()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][11];
            string __ret = "";
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Sets the application title through index 12. The managed string is handed to the
        /// delegate, whose marshalling converts it for the native call.
        /// </summary>
        public override void PutApplicationTitle(string Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][12];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reads the engine path from index 13, using the same by-ref string pattern as
        /// GetApplicationTitle. The method has no setter counterpart.
        /// </summary>
        public override string GetPath()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][13];
            string __ret = "";
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Returns the engine's multi-processing settings object from index 14. The native call
        /// stores an object pointer into __ret, and a zero pointer maps to null rather than to an
        /// empty wrapper.
        /// </summary>
        public override FREngine.IMultiProcessingParams GetMultiProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][14];
            // Starting at zero means a call that succeeds without writing a pointer still yields
            // null instead of a wrapper over garbage.
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IMultiProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Returns the predefined languages object from index 15. A zero pointer gives null, and
        /// otherwise a new wrapper is built on each call, so two calls give two distinct managed
        /// objects.
        /// </summary>
        public override FREngine.IPredefinedLanguages GetPredefinedLanguages()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][15];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IPredefinedLanguages.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Reads the recognition speed limit as an int from index 16. __ret starts at 0 and is
        /// overwritten through its address by the native call.
        /// </summary>
        public override int GetRecognitionSpeedLimit()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][16];
            int __ret = default(int);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((IntPtr) __Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Writes the speed limit through index 17. Any range rule is enforced natively and
        /// reported as a failing status, which throws.
        /// </summary>
        public override void PutRecognitionSpeedLimit(int Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][17];
            var ___ret = ((Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reads the total object count from index 18. No setter exists among these methods, so the
        /// value is read-only from managed code.
        /// </summary>
        public override int GetTotalObjectsCount()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][18];
            int __ret = default(int);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((IntPtr) __Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Reads the version string from index 19, using the same by-ref string pattern as GetPath.
        /// </summary>
        public override string GetVersion()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][19];
            string __ret = "";
            var ___ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Returns the available predefined languages from index 20. It yields the same wrapper
        /// type as GetPredefinedLanguages but comes from a separate table entry.
        /// </summary>
        public override FREngine.IPredefinedLanguages GetAvailablePredefinedLanguages()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][20];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IPredefinedLanguages.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Reads the automatic recognizer-session cleaning flag from index 21. The bool is passed
        /// by ref, and its native size and conversion are set by the delegate's declaration.
        /// </summary>
        public override bool GetAutoCleanRecognizerSession()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][21];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Sets the automatic cleaning flag through index 22. The manual counterpart,
        /// CleanRecognizerSession, lives at index 23 further down.
        /// </summary>
        public override void PutAutoCleanRecognizerSession(bool Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][22];
            var ___ret = ((Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Injects a text layer into SourcePdfFile and writes TargetPdfFile through index 24. Six
        /// optional wrapper arguments default to null and are then sent as zero pointers, so a call
        /// with only the two file names passes six zeros.
        /// </summary>
        public override void InjectTextLayer(string SourcePdfFile, string TargetPdfFile, FREngine.IImagePasswordCallback PasswordCallback = null, FREngine.PrepareImageMode PrepareMode = null, FREngine.DocumentProcessingParams DocumentProcessingParams = null, FREngine.IIntsCollection PageIndices = null, FREngine.IProcessingEvents ProcessingEvents = null, FREngine.TextLayerInjectionParams TextLayerInjectionParams = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][24];
            // The arguments keep the native order: both file names, then callback, prepare mode,
            // processing params, page indices, events and injection params. Swapping two wrappers
            // of compatible pointer type would not be caught at compile time.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, SourcePdfFile, TargetPdfFile, PasswordCallback == null ? IntPtr.Zero : (IntPtr) PasswordCallback.__Instance, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, DocumentProcessingParams == null ? IntPtr.Zero : (IntPtr) DocumentProcessingParams.__Instance, PageIndices == null ? IntPtr.Zero : (IntPtr) PageIndices.__Instance, ProcessingEvents == null ? IntPtr.Zero : (IntPtr) ProcessingEvents.__Instance, TextLayerInjectionParams == null ? IntPtr.Zero : (IntPtr) TextLayerInjectionParams.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Returns the active license object from index 25, with null for a zero pointer.
        /// </summary>
        public override FREngine.ILicense GetCurrentLicense()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][25];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ILicense.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Lists licenses for CustomerProjectId through index 26. Reserved defaults to null and is
        /// passed to the delegate as given.
        /// </summary>
        public override FREngine.ILicenses GetAvailableLicenses(string CustomerProjectId, string Reserved = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][26];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_charPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, CustomerProjectId, Reserved, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ILicenses.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Activates TargetLicense through index 27. A null license becomes a zero pointer, and
        /// IsSharedCPUCoresMode defaults to false.
        /// </summary>
        public override void SetCurrentLicense(FREngine.ILicense TargetLicense, bool IsSharedCPUCoresMode = false)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][27];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_bool)))((IntPtr) __Instance + __PointerAdjustment, TargetLicense == null ? IntPtr.Zero : (IntPtr) TargetLicense.__Instance, IsSharedCPUCoresMode);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Registers the licensing recovery callback at index 28. Null is sent as a zero pointer
        /// and left for the native side to interpret.
        /// </summary>
        public override void SetLicensingConnectionRecoveryCallback(FREngine.ILicensingConnectionRecoveryCallback Callback)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][28];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Asks the native side to restart licensing through index 29. The returned bool is
        /// separate from the status code: a failure status throws, while a false result returns
        /// normally.
        /// </summary>
        public override bool RestartLicensing()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][29];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Creates document processing settings from index 30. The wrapper from
        /// IDocumentProcessingParams.__CreateInstance is cast to DocumentProcessingParams, so its
        /// runtime type must be that class or the cast throws InvalidCastException.
        /// </summary>
        public override FREngine.DocumentProcessingParams CreateDocumentProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][30];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.DocumentProcessingParams) FREngine.IDocumentProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates page processing settings from index 31, using the same
        /// cast-from-interface-wrapper pattern, so the factory must return a PageProcessingParams
        /// instance.
        /// </summary>
        public override FREngine.PageProcessingParams CreatePageProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][31];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PageProcessingParams) FREngine.IPageProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates page preprocessing settings from index 32. A zero pointer short-circuits to null
        /// before the cast is attempted.
        /// </summary>
        public override FREngine.PagePreprocessingParams CreatePagePreprocessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][32];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PagePreprocessingParams) FREngine.IPagePreprocessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates page analysis settings from index 33. The pointer goes through
        /// IPageAnalysisParams.__CreateInstance and the result is cast to PageAnalysisParams.
        /// </summary>
        public override FREngine.PageAnalysisParams CreatePageAnalysisParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][33];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PageAnalysisParams) FREngine.IPageAnalysisParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates table analysis settings from index 34 with the same zero-to-null and cast rules.
        /// </summary>
        public override FREngine.TableAnalysisParams CreateTableAnalysisParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][34];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.TableAnalysisParams) FREngine.ITableAnalysisParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates recognizer settings from index 35. Each call builds a new native object and a
        /// new wrapper; nothing is cached on this engine wrapper.
        /// </summary>
        public override FREngine.RecognizerParams CreateRecognizerParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][35];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.RecognizerParams) FREngine.IRecognizerParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates barcode settings from index 36, cast from the IBarcodeParams wrapper to
        /// BarcodeParams.
        /// </summary>
        public override FREngine.BarcodeParams CreateBarcodeParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][36];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.BarcodeParams) FREngine.IBarcodeParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates image processing settings from index 37 with the usual zero-to-null rule.
        /// </summary>
        public override FREngine.ImageProcessingParams CreateImageProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][37];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageProcessingParams) FREngine.IImageProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates per-page synthesis settings from index 38. The document-level variant follows at
        /// index 39.
        /// </summary>
        public override FREngine.SynthesisParamsForPage CreateSynthesisParamsForPage()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][38];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.SynthesisParamsForPage) FREngine.ISynthesisParamsForPage.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates document-level synthesis settings from index 39, cast to
        /// SynthesisParamsForDocument.
        /// </summary>
        public override FREngine.SynthesisParamsForDocument CreateSynthesisParamsForDocument()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][39];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.SynthesisParamsForDocument) FREngine.ISynthesisParamsForDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates object extraction settings from index 40 with the shared out-pointer pattern.
        /// </summary>
        public override FREngine.ObjectsExtractionParams CreateObjectsExtractionParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][40];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ObjectsExtractionParams) FREngine.IObjectsExtractionParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a PrepareImageMode from index 41. Its wrapper is what the image-opening methods
        /// below accept, each passing a zero pointer when it is null.
        /// </summary>
        public override FREngine.PrepareImageMode CreatePrepareImageMode()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][41];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PrepareImageMode) FREngine.IPrepareImageMode.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates JPEG extended parameters from index 42. An object like this is what
        /// CreateMultipageImageWriter unwraps reflectively as ExtendedParams.
        /// </summary>
        public override FREngine.JpegExtendedParams CreateJpegExtendedParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][42];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.JpegExtendedParams) FREngine.IJpegExtendedParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates TIFF extended parameters from index 43, following the same cast pattern as the
        /// JPEG variant.
        /// </summary>
        public override FREngine.TiffExtendedParams CreateTiffExtendedParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][43];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.TiffExtendedParams) FREngine.ITiffExtendedParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates PDF export settings from index 44. Such objects can be passed as the untyped
        /// export params of RecognizeImageFile or CreateExportFileWriter, which unwrap them by
        /// reflection.
        /// </summary>
        public override FREngine.PDFExportParams CreatePDFExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][44];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PDFExportParams) FREngine.IPDFExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates RTF export settings from index 45 with the zero-to-null rule.
        /// </summary>
        public override FREngine.RTFExportParams CreateRTFExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][45];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.RTFExportParams) FREngine.IRTFExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates plain-text export settings from index 46.
        /// </summary>
        public override FREngine.TextExportParams CreateTextExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][46];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.TextExportParams) FREngine.ITextExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates spreadsheet export settings from index 47, cast from the IXLExportParams
        /// wrapper.
        /// </summary>
        public override FREngine.XLExportParams CreateXLExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][47];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.XLExportParams) FREngine.IXLExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates HTML export settings from index 48.
        /// </summary>
        public override FREngine.HTMLExportParams CreateHTMLExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][48];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.HTMLExportParams) FREngine.IHTMLExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates XML export settings from index 49.
        /// </summary>
        public override FREngine.XMLExportParams CreateXMLExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][49];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.XMLExportParams) FREngine.IXMLExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates presentation export settings from index 50.
        /// </summary>
        public override FREngine.PPTExportParams CreatePPTExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][50];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PPTExportParams) FREngine.IPPTExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates ALTO export settings from index 51.
        /// </summary>
        public override FREngine.AltoExportParams CreateAltoExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][51];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.AltoExportParams) FREngine.IAltoExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates e-book export settings from index 52.
        /// </summary>
        public override FREngine.EBookExportParams CreateEBookExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][52];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.EBookExportParams) FREngine.IEBookExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates XPS export settings from index 53, the last of the consecutive export-settings
        /// factories.
        /// </summary>
        public override FREngine.XPSExportParams CreateXPSExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][53];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.XPSExportParams) FREngine.IXPSExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a region object from index 54. Unlike the settings factories, the interface
        /// wrapper is returned as is, with no cast to a concrete class.
        /// </summary>
        public override FREngine.IRegion CreateRegion()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][54];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IRegion.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates an image modification object from index 55, returned as the interface wrapper.
        /// </summary>
        public override FREngine.IImageModification CreateImageModification()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][55];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IImageModification.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a rectangle from index 56 from four coordinates passed in the order Left, Top,
        /// Right, Bottom. For example, CreateRectangle(10, 20, 110, 220) sends exactly those four
        /// ints, and a call with no arguments sends four zeros.
        /// </summary>
        public override FREngine.IFRRectangle CreateRectangle(int Left = 0, int Top = 0, int Right = 0, int Bottom = 0)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][56];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_int_int_int_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_int_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, Left, Top, Right, Bottom, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IFRRectangle.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a point from index 57. X and Y default to 0, so CreatePoint() asks for the
        /// origin, and CreatePoint(5, 7) passes 5 then 7.
        /// </summary>
        public override FREngine.IPoint CreatePoint(int X = 0, int Y = 0)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][57];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_int_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, X, Y, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IPoint.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates character parameters from index 58, returned as the ICharParams wrapper without
        /// a cast.
        /// </summary>
        public override FREngine.ICharParams CreateCharParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][58];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ICharParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates paragraph parameters from index 59, cast to ParagraphParams.
        /// </summary>
        public override FREngine.ParagraphParams CreateParagraphParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][59];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ParagraphParams) FREngine.IParagraphParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates an empty strings collection from index 60. A filled one is what MergePatterns
        /// takes as its list of source file names.
        /// </summary>
        public override FREngine.IStringsCollection CreateStringsCollection()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][60];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IStringsCollection.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates an ints collection from index 61. It can serve as the PageIndices argument of
        /// InjectTextLayer.
        /// </summary>
        public override FREngine.IIntsCollection CreateIntsCollection()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][61];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IIntsCollection.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a regions collection from index 62.
        /// </summary>
        public override FREngine.IRegionsCollection CreateRegionsCollection()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][62];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IRegionsCollection.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a scan manager from index 63. WriteScanLog defaults to true and is passed as a
        /// bool ahead of the out-pointer.
        /// </summary>
        public override FREngine.IScanManager CreateScanManager(bool WriteScanLog = true)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][63];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_bool_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, WriteScanLog, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IScanManager.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a language database from index 64.
        /// </summary>
        public override FREngine.ILanguageDatabase CreateLanguageDatabase()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][64];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ILanguageDatabase.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a batch processor from index 65.
        /// </summary>
        public override FREngine.IBatchProcessor CreateBatchProcessor()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][65];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IBatchProcessor.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates an empty document from index 66. The IFRDocument wrapper is cast to FRDocument,
        /// so the same runtime-type rule as the settings factories applies.
        /// </summary>
        public override FREngine.FRDocument CreateFRDocument()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][66];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.FRDocument) FREngine.IFRDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a document from an image file through index 67. PrepareMode is optional and goes
        /// out as a zero pointer when null.
        /// </summary>
        public override FREngine.FRDocument CreateFRDocumentFromImage(string ImageFileName, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][67];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, ImageFileName, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.FRDocument) FREngine.IFRDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a document information dictionary from index 68.
        /// </summary>
        public override FREngine.IDocumentInformationDictionary CreateDocumentInformationDictionary()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][68];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IDocumentInformationDictionary.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates one training image from index 69. Collections of these, from index 70, feed
        /// TrainUserPattern.
        /// </summary>
        public override FREngine.ITrainingImage CreateTrainingImage()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][69];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ITrainingImage.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a training images collection from index 70, returned as the interface wrapper.
        /// </summary>
        public override FREngine.ITrainingImagesCollection CreateTrainingImagesCollection()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][70];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ITrainingImagesCollection.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a text orientation object from index 71.
        /// </summary>
        public override FREngine.ITextOrientation CreateTextOrientation()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][71];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ITextOrientation.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a hyperlink object from index 72.
        /// </summary>
        public override FREngine.IHyperlink CreateHyperlink()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][72];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IHyperlink.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates an empty user pattern file at FileName through index 73. Only the status is
        /// reported, so success means the native side accepted the path.
        /// </summary>
        public override void CreateEmptyUserPattern(string FileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][73];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Creates empty page detection settings from index 74, cast to EmptyPageDetectionParams.
        /// </summary>
        public override FREngine.EmptyPageDetectionParams CreateEmptyPageDetectionParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][74];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.EmptyPageDetectionParams) FREngine.IEmptyPageDetectionParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates PNG extended parameters from index 76, built the same way as the JPEG and TIFF
        /// variants.
        /// </summary>
        public override FREngine.PngExtendedParams CreatePngExtendedParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][76];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.PngExtendedParams) FREngine.IPngExtendedParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Registers the parallel processing callback through table index 77. A null callback is
        /// sent as a zero pointer.
        /// </summary>
        public override void SetParallelProcessingCallback(FREngine.IParallelProcessingCallback Callback)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][77];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Creates text layer injection settings from index 79. This is the concrete type
        /// InjectTextLayer accepts as its last argument.
        /// </summary>
        public override FREngine.TextLayerInjectionParams CreateTextLayerInjectionParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][79];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.TextLayerInjectionParams) FREngine.ITextLayerInjectionParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Loads an image document from FolderName through table index 80 and wraps the result as
        /// ImageDocument.
        /// </summary>
        public override FREngine.ImageDocument LoadImageDoc(string FolderName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][80];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, FolderName, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Prepares a bitmap for processing through index 81 and writes into DestinationFolderName.
        /// The bitmap handle travels as a 64-bit long, and no object is returned, only the status.
        /// </summary>
        public override void PrepareBitmap(long BitmapHandle, string DestinationFolderName, int XResolution, int YResolution, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][81];
            var ___ret = ((Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, BitmapHandle, DestinationFolderName, XResolution, YResolution, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Opens a bitmap directly as an image document through index 82. It uses the same handle
        /// and resolution arguments as PrepareBitmap but without a destination folder, and the
        /// result comes back through the out-pointer.
        /// </summary>
        public override FREngine.ImageDocument OpenBitmap(long BitmapHandle, int XResolution, int YResolution, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][82];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, BitmapHandle, XResolution, YResolution, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Prepares raw pixel data through index 83. The format, the four size and resolution ints,
        /// and the RawDataPtr address carried as a long are passed unchanged, so the buffer must
        /// match what those values describe.
        /// </summary>
        public override void PrepareBitmapBits(FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, string DestinationFolderName, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][83];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_charPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, Format, Width, Height, ByteWidth, XResolution, YResolution, RawDataPtr, DestinationFolderName, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Opens raw pixel data as an image document through index 84. It takes the same arguments
        /// as PrepareBitmapBits minus the destination folder, plus the out-pointer for the result.
        /// </summary>
        public override FREngine.ImageDocument OpenBitmapBits(FREngine.BitmapBitsFormatEnum Format, int Width, int Height, int ByteWidth, int XResolution, int YResolution, long RawDataPtr, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][84];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BitmapBitsFormatEnum_int_int_int_int_int_long_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, Format, Width, Height, ByteWidth, XResolution, YResolution, RawDataPtr, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Prepares a device-independent bitmap held in the global memory handle DibHglobal through
        /// index 85. It shares its delegate shape with PrepareBitmap.
        /// </summary>
        public override void PrepareDib(long DibHglobal, string DestinationFolderName, int XResolution, int YResolution, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][85];
            var ___ret = ((Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_charPtr_int_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, DibHglobal, DestinationFolderName, XResolution, YResolution, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Opens a device-independent bitmap as an image document through index 86. It shares its
        /// delegate shape with OpenBitmap.
        /// </summary>
        public override FREngine.ImageDocument OpenDib(long DibHglobal, int XResolution, int YResolution, FREngine.PrepareImageMode PrepareMode = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][86];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_int_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, DibHglobal, XResolution, YResolution, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Loads an image document from the global memory handle HGlobal through index 87.
        /// </summary>
        public override FREngine.ImageDocument LoadImageDocFromMemory(long HGlobal)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][87];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_long_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, HGlobal, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Loads an image document from a single file through index 88, as opposed to LoadImageDoc,
        /// which takes a folder.
        /// </summary>
        public override FREngine.ImageDocument LoadImageDocFromFile(string FileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][88];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Opens an image file already held in memory through index 89. Callback and PrepareMode
        /// become zero pointers when null, and FileName defaults to null and is passed as given.
        /// </summary>
        public override FREngine.ImageDocument OpenImageFileFromMemory(long HGlobal, FREngine.IImagePasswordCallback Callback = null, FREngine.PrepareImageMode PrepareMode = null, string FileName = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][89];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_IntPtr_IntPtr_charPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, HGlobal, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance, PrepareMode == null ? IntPtr.Zero : (IntPtr) PrepareMode.__Instance, FileName, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Starts logging to LogFileName through index 90. WriteMethodCalls defaults to true, and
        /// StopLogging at index 91 ends the session.
        /// </summary>
        public override void StartLogging(string LogFileName, bool WriteMethodCalls = true)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][90];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_bool)))((IntPtr) __Instance + __PointerAdjustment, LogFileName, WriteMethodCalls);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Resets the engine's timers through index 92. It takes only the object pointer, so any
        /// state it touches is held natively.
        /// </summary>
        public override void ResetTimers()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][92];
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Writes the timer data to FilePath through index 93, pairing with ResetTimers.
        /// </summary>
        public override void DumpTimers(string FilePath)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][93];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, FilePath);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Converts a LanguageId to a Windows locale identifier through index 95. The int is
        /// written through __ret's address and returned only on success.
        /// </summary>
        public override int ConvertLanguageIdToLCID(FREngine.LanguageIdEnum LanguageId)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][95];
            int __ret = default(int);
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum_intPtr)))((IntPtr) __Instance + __PointerAdjustment, LanguageId, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Converts a Windows locale identifier back to a LanguageId through index 96. __ret is
        /// unset until the native call writes it, and the status check guards the read.
        /// </summary>
        public override FREngine.LanguageIdEnum ConvertLCIDToLanguageId(int Win32Locale)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][96];
            FREngine.LanguageIdEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_int_FREngine_LanguageIdEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_FREngine_LanguageIdEnumPtr)))((IntPtr) __Instance + __PointerAdjustment, Win32Locale, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Counts the pages in an image file through index 97. A null PasswordCallback goes out as
        /// a zero pointer, and __ret starts at 0.
        /// </summary>
        public override int GetNumberOfPagesInImageFile(string ImageFilePath, FREngine.IImagePasswordCallback PasswordCallback = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][97];
            int __ret = default(int);
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_intPtr)))((IntPtr) __Instance + __PointerAdjustment, ImageFilePath, PasswordCallback == null ? IntPtr.Zero : (IntPtr) PasswordCallback.__Instance, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Opens the user pattern at FileName for editing through index 98.
        /// </summary>
        public override void EditUserPattern(string FileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][98];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Trains the user pattern at FileName through index 99 using TrainingImages for
        /// CharacterOrLigature. Flags and TextType pass through unchanged, and a null collection
        /// becomes a zero pointer.
        /// </summary>
        public override void TrainUserPattern(string FileName, FREngine.ITrainingImagesCollection TrainingImages, string CharacterOrLigature, int Flags, FREngine.TextTypeEnum TextType)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][99];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_charPtr_int_FREngine_TextTypeEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_charPtr_int_FREngine_TextTypeEnum)))((IntPtr) __Instance + __PointerAdjustment, FileName, TrainingImages == null ? IntPtr.Zero : (IntPtr) TrainingImages.__Instance, CharacterOrLigature, Flags, TextType);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Merges the pattern files named in SourceFilesNames into DestinationFileName through
        /// index 100. The collection is typically built with CreateStringsCollection.
        /// </summary>
        public override void MergePatterns(FREngine.IStringsCollection SourceFilesNames, string DestinationFileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][100];
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, SourceFilesNames == null ? IntPtr.Zero : (IntPtr) SourceFilesNames.__Instance, DestinationFileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Loads engine modules selected by LoadFlags through index 101. The enum is passed by
        /// value.
        /// </summary>
        public override void LoadModule(FREngine.FREngineModuleEnum LoadFlags)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][101];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_FREngineModuleEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_FREngineModuleEnum)))((IntPtr) __Instance + __PointerAdjustment, LoadFlags);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Loads a profile from the file at FileName through index 102.
        /// </summary>
        public override void LoadProfile(string FileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][102];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Loads a built-in profile by name through index 103. It differs from LoadProfile only in
        /// its table entry and in taking a name rather than a path.
        /// </summary>
        public override void LoadPredefinedProfile(string ProfileName)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][103];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, ProfileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reports whether a PDF file has textual content through index 104. The bool answer comes
        /// back by ref, separate from the status, so a failure throws instead of returning false.
        /// </summary>
        public override bool IsPdfWithTextualContent(string FileName, FREngine.IImagePasswordCallback Callback = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][104];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Stream variant of IsPdfWithTextualContent at index 105. The stream and callback wrappers
        /// go out as pointers, and a null stream becomes zero.
        /// </summary>
        public override bool IsPdfWithTextualContentFromStream(FREngine.IReadStream Stream, FREngine.IImagePasswordCallback Callback = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][105];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, Stream == null ? IntPtr.Zero : (IntPtr) Stream.__Instance, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Creates a classification engine from index 106, returned as the interface wrapper.
        /// </summary>
        public override FREngine.IClassificationEngine CreateClassificationEngine()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][106];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IClassificationEngine.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates MRZ processing settings from index 107, cast to MrzProcessingParams.
        /// </summary>
        public override FREngine.MrzProcessingParams CreateMrzProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][107];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.MrzProcessingParams) FREngine.IMrzProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates block sorting settings from index 108.
        /// </summary>
        public override FREngine.SortingBlocksParams CreateSortingBlocksParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][108];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.SortingBlocksParams) FREngine.ISortingBlocksParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a comparator from index 109.
        /// </summary>
        public override FREngine.IComparator CreateComparator()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][109];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IComparator.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates MRZ XML export settings from index 110.
        /// </summary>
        public override FREngine.MrzXmlExportParams CreateMrzXmlExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][110];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.MrzXmlExportParams) FREngine.IMrzXmlExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates MRZ JSON export settings from index 111.
        /// </summary>
        public override FREngine.MrzJsonExportParams CreateMrzJsonExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][111];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.MrzJsonExportParams) FREngine.IMrzJsonExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates a page margins object from index 112.
        /// </summary>
        public override FREngine.IPageMargins CreatePageMargins()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][112];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.IPageMargins.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Builds a layout from ReadStream through index 113. A null stream is sent as a zero
        /// pointer, and a zero result pointer gives null.
        /// </summary>
        public override FREngine.ILayout CreateLayoutFromStream(FREngine.IReadStream ReadStream)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][113];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, ReadStream == null ? IntPtr.Zero : (IntPtr) ReadStream.__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : FREngine.ILayout.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Creates business card synthesis settings from index 114.
        /// </summary>
        public override FREngine.BusinessCardSynthesisParams CreateBusinessCardSynthesisParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][114];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.BusinessCardSynthesisParams) FREngine.IBusinessCardSynthesisParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Releases an online license through index 115. OperationTimeout defaults to 1 and is
        /// passed as an int, and the bool result is returned only after the status check passes.
        /// </summary>
        public override bool ReleaseOnlineLicense(int OperationTimeout = 1)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][115];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_int_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, OperationTimeout, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Reports whether a file is a PDF portfolio through index 116. It has the same shape as
        /// IsPdfWithTextualContent.
        /// </summary>
        public override bool IsPdfPortfolio(string FileName, FREngine.IImagePasswordCallback Callback = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][116];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, FileName, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Stream variant of IsPdfPortfolio at index 117.
        /// </summary>
        public override bool IsPdfPortfolioFromStream(FREngine.IReadStream Stream, FREngine.IImagePasswordCallback Callback = null)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][117];
            bool __ret = default(bool);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, Stream == null ? IntPtr.Zero : (IntPtr) Stream.__Instance, Callback == null ? IntPtr.Zero : (IntPtr) Callback.__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Sets the processor sleep-on-start flag through index 118. No getter exists among these
        /// methods.
        /// </summary>
        public override void SetProcessorSleepOnStart(bool Value)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][118];
            var ___ret = ((Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))((IntPtr) __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Creates JSON export settings from index 119.
        /// </summary>
        public override FREngine.JsonExportParams CreateJsonExportParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][119];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.JsonExportParams) FREngine.IJsonExportParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Enables processor logging with a Settings string through index 120. The string is passed
        /// to native code without any checking here.
        /// </summary>
        public override void EnableProcessorLogging(string Settings)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][120];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, Settings);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Enables engine logging through index 121, the engine-side counterpart of
        /// EnableProcessorLogging.
        /// </summary>
        public override void EnableEngineLogging(string Settings)
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][121];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, Settings);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Returns the global processing settings from index 122. The IGlobalProcessingParams
        /// wrapper is cast to GlobalProcessingParams, so it must have that runtime type.
        /// </summary>
        public override FREngine.GlobalProcessingParams GetGlobalProcessingParams()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][122];
            IntPtr __ret = IntPtr.Zero;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((IntPtr) __Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            return __ret == IntPtr.Zero ? null : (FREngine.GlobalProcessingParams) FREngine.IGlobalProcessingParams.__CreateInstance(__ret, false);
        }

        /// <summary>
        /// Runs index 123 with only the object pointer. Any input it uses comes from state the
        /// native object already holds.
        /// </summary>
        public override void LoadMultiProcessingParamsFromProfile()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][123];
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Follows the IUnknown layout, where slot 1 is AddRef and raises the native reference
        /// count. The result is a count, not an HRESULT, so there is no status check, and the
        /// unadjusted __Instance is passed as the this-pointer.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][1];
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((IntPtr) __Instance);
            return ___ret;
        }

        /// <summary>
        /// Cleans the recognizer session on demand through index 23, between the getter and setter
        /// of the automatic cleaning flag at 21 and 22.
        /// </summary>
        public override void CleanRecognizerSession()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][23];
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Ends logging started by StartLogging; it sits at index 91, right after StartLogging's
        /// index 90.
        /// </summary>
        public override void StopLogging()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][91];
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))((IntPtr) __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Slot 2 of the IUnknown layout lowers the native reference count. Like AddRef, it returns
        /// the count without a status check and passes __Instance unadjusted.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = (void*) ((void***) __Instance + __PointerAdjustment)[0][2];
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((IntPtr) __Instance);
            return ___ret;
        }

        /// <summary>
        /// Disposes deterministically, then suppresses finalization so the finalizer does not run
        /// afterwards and call Release a second time for this wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Calls Release before handing off to the base class. This runs both when disposing is
        /// true and when it is false, so it also executes on the finalizer thread.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's reference on the native object; when the count reaches zero
            // under the IUnknown convention, the native side frees the object.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Safety net for wrappers never disposed explicitly: it routes to Dispose(false), which
        /// still calls Release.
        /// </summary>
        ~IEngineInternal()
        {
            Dispose(disposing: false);
        }
    }
}
