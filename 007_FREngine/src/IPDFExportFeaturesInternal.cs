/*
 * Wraps a native COM-style object that holds PDF export settings, and calls each of its functions
 * through the object's own table of function pointers. Construction either adopts a native
 * pointer, or copies a native struct into unmanaged memory and registers the wrapper in
 * IPDFExportFeatures.NativeToManagedMap; either way it then caches the function table once. Every
 * getter and setter follows the same path: read a fixed slot from the cached table, turn it into a
 * delegate, call it with the object pointer, and turn a failing result code into an exception.
 * Explicit disposal and finalization both end in the native Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <inheritdoc cref="IPDFExportFeatures" />
    internal unsafe class IPDFExportFeaturesInternal : PDFExportFeatures, IDisposable
    {
        #region Construction

        /// <summary>
        /// Copies the struct by value into a new block of unmanaged memory sized by sizeof of the
        /// struct, so the data no longer depends on the caller's copy. The block comes from
        /// Marshal.AllocHGlobal, and the garbage collector does not track it.
        /// </summary>
        private static void* __CopyValue(IPDFExportFeatures.__Internal native)
        {
            var __mem = Marshal.AllocHGlobal(sizeof(IPDFExportFeatures.__Internal));
            *(IPDFExportFeatures.__Internal*)__mem = native;
            return __mem.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a private copy of a native struct. The chained constructor runs
        /// first, so __Instance already holds the copy's address before this body marks the memory
        /// as owned and registers the wrapper.
        /// </summary>
        internal IPDFExportFeaturesInternal(IPDFExportFeatures.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The key is the copied address in __Instance, not the address of the caller's struct,
            // so only lookups with the copy's address reach this wrapper.
            IPDFExportFeatures.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Adopts an existing native object pointer without copying it or marking it as owned.
        /// native must point at a live object whose first pointer-sized field is its function
        /// table, because the body reads that field at once; a null pointer faults during
        /// construction.
        /// </summary>
        internal IPDFExportFeaturesInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With an adjustment of 0, every getter and setter passes __Instance itself as the
            // object pointer.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Caches the table pointer read from the object's first word. All later calls index
            // this cached copy, so they keep using the table the object had when the wrapper was
            // built.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        #endregion
        #region Base members

        /// <summary>
        /// Reads table entry 7 (byte 56 divided by the 8-byte entry size that all offsets here
        /// assume). The native function writes an interface pointer into the local __ptr through
        /// __ptrPtr. A zero result gives null; otherwise IEngine.__CreateInstance wraps the
        /// pointer.
        /// </summary>
        public override IEngine GetApplication()
        {
            var __ret = default(IEngine);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 56);
            // A new delegate is built from the raw function pointer on every call. Its delegate
            // type must match the native signature exactly, because a mismatch corrupts the call
            // instead of failing with an error.
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still default at this point, so the out slot starts at IntPtr.Zero. If the
            // call succeeds without writing to it, the method returns null.
            var __ptr = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrPtr = new IntPtr(&__ptr);
            // __Instance plus __PointerAdjustment is the object pointer the native function takes
            // as its first argument; the second argument is the address it writes its result to.
            var __result0 = __call((__Instance + __PointerAdjustment), __ptrPtr);
            // Marshal.ThrowExceptionForHR throws only for failure codes, which are negative. A
            // positive success code such as 1 gets past the nonzero test but throws nothing, and
            // the method goes on to wrap whatever was written.
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr);
            return __ret;
        }

        /// <summary>
        /// Uses the same out-pointer path as GetApplication, through entry 8 (byte 64). The pointer
        /// is wrapped by IPDFEncryptionInfo.__CreateInstance and then cast, so the cast throws
        /// InvalidCastException if that wrapper is not a PDFEncryptionInfo.
        /// </summary>
        public override PDFEncryptionInfo GetEncryptionInfo()
        {
            var __ret = default(PDFEncryptionInfo);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 64);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrPtr = new IntPtr(&__ptr);
            var __result0 = __call((__Instance + __PointerAdjustment), __ptrPtr);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr == IntPtr.Zero ? null : (PDFEncryptionInfo)IPDFEncryptionInfo.__CreateInstance(__ptr);
            return __ret;
        }

        /// <summary>
        /// Reads entry 9 (byte 72). The native function writes the enum straight into __ret through
        /// its address, so __ret keeps its default value only if the call writes nothing.
        /// </summary>
        public override FontEmbeddingModeEnum GetFontEmbeddingMode()
        {
            var __ret = default(FontEmbeddingModeEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 72);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// A setter takes the slot right after its getter: here entry 10 (byte 80). The value is
        /// passed by value. Any integer held in the enum, named or not, is passed through
        /// unchanged, and only the native result code decides whether it is rejected.
        /// </summary>
        public override void PutFontEmbeddingMode(FontEmbeddingModeEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 80);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Each getter and setter pair sits in consecutive slots 8 bytes apart. PDF version uses
        /// entries 11 and 12 (bytes 88 and 96).
        /// </summary>
        public override PDFVersionEnum GetPDFVersion()
        {
            var __ret = default(PDFVersionEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 88);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFVersionEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFVersionEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 12 (byte 96). The version is handed to the native object as is; nothing in this
        /// method compares it with other settings such as the compliance flags.
        /// </summary>
        public override void PutPDFVersion(PDFVersionEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 96);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFVersionEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFVersionEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Boolean getters pass __ret by reference instead of by address, and the delegate type
        /// sets how the native value becomes a bool. This one is entry 13 (byte 104).
        /// </summary>
        public override bool GetReplaceUncertainWordsWithImage()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 104);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 14 (byte 112), the setter paired with entry 13. A failing result code throws
        /// before the method returns, so the caller knows the value was not stored.
        /// </summary>
        public override void PutReplaceUncertainWordsWithImage(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 112);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 15 (byte 120). __ret starts false, so a successful call that writes nothing
        /// reports false.
        /// </summary>
        public override bool GetWriteRunningTitles()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 120);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 16 (byte 128), paired with the getter in entry 15.
        /// </summary>
        public override void PutWriteRunningTitles(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 128);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Three-state getter at entry 17 (byte 136). Like the other enum getters, it writes
        /// through the address of __ret.
        /// </summary>
        public override ThreeStatePropertyValueEnum GetWriteTaggedPDF()
        {
            var __ret = default(ThreeStatePropertyValueEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 136);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 18 (byte 144). The three-state value is passed by value, exactly as the caller
        /// supplied it.
        /// </summary>
        public override void PutWriteTaggedPDF(ThreeStatePropertyValueEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 144);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 19 (byte 152). No setter follows this getter: the next slot, byte 160, belongs to
        /// GetWriteLinks. Callers get a wrapper from IPaperSizeParams.__CreateInstance, or null
        /// when the native side writes zero.
        /// </summary>
        public override PaperSizeParams GetPaperSizeParams()
        {
            var __ret = default(PaperSizeParams);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 152);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrPtr = new IntPtr(&__ptr);
            var __result0 = __call((__Instance + __PointerAdjustment), __ptrPtr);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr == IntPtr.Zero ? null : (PaperSizeParams)IPaperSizeParams.__CreateInstance(__ptr);
            return __ret;
        }

        /// <summary>
        /// Entry 20 (byte 160).
        /// </summary>
        public override bool GetWriteLinks()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 160);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 21 (byte 168), paired with entry 20.
        /// </summary>
        public override void PutWriteLinks(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 168);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 22 (byte 176), another getter with no setter slot after it. The pointer is wrapped
        /// by IDocumentContentInfoWritingParams.__CreateInstance and cast to
        /// DocumentContentInfoWritingParams; a zero pointer gives null.
        /// </summary>
        public override DocumentContentInfoWritingParams GetMetaDataWritingParams()
        {
            var __ret = default(DocumentContentInfoWritingParams);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 176);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrPtr = new IntPtr(&__ptr);
            var __result0 = __call((__Instance + __PointerAdjustment), __ptrPtr);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr == IntPtr.Zero ? null : (DocumentContentInfoWritingParams)IDocumentContentInfoWritingParams.__CreateInstance(__ptr);
            return __ret;
        }

        /// <summary>
        /// Entry 23 (byte 184), a three-state getter written through the address of __ret.
        /// </summary>
        public override ThreeStatePropertyValueEnum GetWriteXmpMetadata()
        {
            var __ret = default(ThreeStatePropertyValueEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 184);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 24 (byte 192), paired with entry 23.
        /// </summary>
        public override void PutWriteXmpMetadata(ThreeStatePropertyValueEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 192);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 25 (byte 200).
        /// </summary>
        public override bool GetEnableLinearization()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 200);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 26 (byte 208), paired with entry 25.
        /// </summary>
        public override void PutEnableLinearization(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 208);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 27 (byte 216).
        /// </summary>
        public override bool GetWriteSourceOutline()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 216);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 28 (byte 224), paired with entry 27.
        /// </summary>
        public override void PutWriteSourceOutline(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 224);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 29 (byte 232). The enum is written through the address of __ret, which starts at
        /// the enum's default.
        /// </summary>
        public override TextAndBackgroundColorModeEnum GetTextAndBackgroundColorMode()
        {
            var __ret = default(TextAndBackgroundColorModeEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 232);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 30 (byte 240), paired with entry 29.
        /// </summary>
        public override void PutTextAndBackgroundColorMode(TextAndBackgroundColorModeEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 240);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 31 (byte 248).
        /// </summary>
        public override bool GetWriteSourceAttachments()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 248);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 32 (byte 256), paired with entry 31.
        /// </summary>
        public override void PutWriteSourceAttachments(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 256);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 33 (byte 264). The time-zone enum is read through the address of __ret.
        /// </summary>
        public override TimeZoneTypeEnum GetReferenceTimeZone()
        {
            var __ret = default(TimeZoneTypeEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 264);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 34 (byte 272), paired with entry 33.
        /// </summary>
        public override void PutReferenceTimeZone(TimeZoneTypeEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 272);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 35 (byte 280).
        /// </summary>
        public override bool GetEnableZugferdCompliance()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 280);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 36 (byte 288), paired with entry 35. Like every setter here, it returns nothing,
        /// and a failing code surfaces only as an exception.
        /// </summary>
        public override void PutEnableZugferdCompliance(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 288);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 37 (byte 296).
        /// </summary>
        public override bool GetEnablePDFUACompliance()
        {
            var __ret = false;
            var __slot = *(void**)((nint)__OriginalVTables[0] + 296);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), ref __ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 38 (byte 304), paired with entry 37.
        /// </summary>
        public override void PutEnablePDFUACompliance(bool Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 304);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Entry 39 (byte 312), the last getter slot used by this class.
        /// </summary>
        public override PageOrientationEnum GetPageOrientation()
        {
            var __ret = default(PageOrientationEnum);
            var __slot = *(void**)((nint)__OriginalVTables[0] + 312);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr));
            var __result0 = __call((__Instance + __PointerAdjustment), &__ret);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Entry 40 (byte 320), the highest table offset this class reads.
        /// </summary>
        public override void PutPageOrientation(PageOrientationEnum Value)
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 320);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum));
            var __result0 = __call((__Instance + __PointerAdjustment), Value);
            if (__result0 != 0) Marshal.ThrowExceptionForHR(__result0);
        }

        #endregion
        #region Interop

        /// <summary>
        /// Entry 1 (byte 8) is AddRef in the COM IUnknown layout. It returns the new reference
        /// count and no result code, so nothing is checked. Unlike the getters it passes __Instance
        /// without __PointerAdjustment, which is the same pointer while the adjustment is 0. Each
        /// AddRef needs a matching Release.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 8);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }

        /// <summary>
        /// Entry 2 (byte 16) decrements the native count and returns the new value. Once the count
        /// reaches 0 the native object may free itself, and this wrapper's pointer must not be used
        /// after that.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(void**)((nint)__OriginalVTables[0] + 16);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Releases the native reference, then suppresses the finalizer so the finalizer thread
        /// does not release the same reference a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Runs for both explicit disposal and finalization. Release is called whatever the value
        /// of disposing, so the native count drops on both paths, and the count it returns is
        /// ignored. The base class then does its own cleanup with the same flag.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for wrappers that were never disposed, since Dispose() suppresses it. It calls
        /// into native code on the finalizer thread with disposing set to false.
        /// </summary>
        ~IPDFExportFeaturesInternal()
        {
            Dispose(disposing: false);
        }

        #endregion
    }
}
