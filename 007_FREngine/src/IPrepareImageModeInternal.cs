/*
 * Wraps the native image-preparation settings object. Source type, document type, compression mode
 * and free-text rasterizing are read and written as getter/setter pairs. The engine and the nested
 * office conversion settings are handed out as wrappers. The whole mode can be copied from another
 * mode, or saved to and loaded from a file or a memory handle. Each call indexes the table
 * captured at construction, so slots 7 to 21 must match the native layout. Getters pass the
 * address of a local and return it only after ThrowExceptionForHR has passed, and disposal ends in
 * one Release.
 */
namespace FREngine
{
    using static global::System.Runtime.InteropServices.Marshal;
    using global::System;

    #pragma warning disable CS0108
    internal unsafe class IPrepareImageModeInternal : PrepareImageMode, IDisposable
    {
        #pragma warning restore CS0108
        /// <summary>
        /// Copies the struct into owned unmanaged memory through the pointer constructor, then
        /// records the wrapper in IPrepareImageMode.NativeToManagedMap under that address.
        /// </summary>
        internal IPrepareImageModeInternal(FREngine.IPrepareImageMode.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            FREngine.IPrepareImageMode.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The first word at the native pointer is saved as the function table, and every method
        /// below indexes into it. The adjustment stays 0.
        /// </summary>
        internal IPrepareImageModeInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes with AllocHGlobal and copies the struct into them
        /// bitwise.
        /// </summary>
        private static void* __CopyValue(FREngine.IPrepareImageMode.__Internal native)
        {
            var ret = AllocHGlobal(sizeof(FREngine.IPrepareImageMode.__Internal));
            *(FREngine.IPrepareImageMode.__Internal*) ret = native;
            return ret.ToPointer();
        }

        #pragma warning disable CS0109
        public override global::FREngine.IEngine GetApplication()
        {
            // Slot 7 lies at byte 56 of the table.
            var __slot = 7;
            global::FREngine.IEngine __out_App = default(global::FREngine.IEngine);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __pOut_App = __out_App == null ? global::System.IntPtr.Zero : __out_App.__Instance;
            var _out_App = new IntPtr(&__pOut_App);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_App);
            ThrowExceptionForHR(__ret);
            // Zero gives null. Any other pointer is wrapped as an IEngine.
            __out_App = __pOut_App == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__pOut_App);
            return __out_App;
        }

        #pragma warning disable CS0109
        public override FREngine.ImageSourceTypeEnum GetImageSourceType()
        {
            // Here each getter comes before its setter: source type at slots 8 and 9, document
            // type at 10 and 11, compression at 12 and 13, free-text rasterizing at 14 and 15.
            // This is the reverse of the office conversion settings order.
            var __slot = 8;
            FREngine.ImageSourceTypeEnum __out_ImageSourceType;
            FREngine.ImageSourceTypeEnum* _out_ImageSourceType = &__out_ImageSourceType;

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr));
            // The local is never assigned in managed code. Its address goes to the native call,
            // and after a failure the exception keeps that unwritten value from being returned.
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_ImageSourceType);
            ThrowExceptionForHR(__ret);
            return __out_ImageSourceType;
        }

        #pragma warning disable CS0109
        public override void PutImageSourceType(FREngine.ImageSourceTypeEnum Value)
        {
            var __slot = 9;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnum)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnum));
            // The enum value is passed straight through by value, and whether it is accepted is
            // decided by the native HRESULT.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override FREngine.DocumentTypeEnum GetDocumentType()
        {
            var __slot = 10;
            FREngine.DocumentTypeEnum __out_DocumentType;
            FREngine.DocumentTypeEnum* _out_DocumentType = &__out_DocumentType;

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr));
            // The document type is written into the local through its address.
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_DocumentType);
            ThrowExceptionForHR(__ret);
            return __out_DocumentType;
        }

        #pragma warning disable CS0109
        public override void PutDocumentType(FREngine.DocumentTypeEnum Value)
        {
            var __slot = 11;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnum)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnum));
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override FREngine.CompressImageModeEnum GetCompressImageMode()
        {
            var __slot = 12;
            FREngine.CompressImageModeEnum __out_CompressImageMode;
            FREngine.CompressImageModeEnum* _out_CompressImageMode = &__out_CompressImageMode;

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnumPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnumPtr));
            // The compression mode is read the same way, through slot 12 at byte offset 96.
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_CompressImageMode);
            ThrowExceptionForHR(__ret);
            return __out_CompressImageMode;
        }

        #pragma warning disable CS0109
        public override void PutCompressImageMode(FREngine.CompressImageModeEnum Value)
        {
            var __slot = 13;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnum)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnum));
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override bool GetRasterizeFreeText()
        {
            var __slot = 14;
            bool __out_Value = default(bool);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_boolPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The rasterizing flag is passed by ref and filled in by the native call.
            var __ret = __delegate(__Instance + __PointerAdjustment, ref __out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        #pragma warning disable CS0109
        public override void PutRasterizeFreeText(bool Value)
        {
            var __slot = 15;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_bool)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_bool));
            // Slot 15 sets the rasterizing flag from a managed bool through the bool delegate.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override global::FREngine.OfficeConversionSettings GetOfficeConversionSettings()
        {
            var __slot = 16;
            global::FREngine.OfficeConversionSettings __out_ConversionSettings = default(global::FREngine.OfficeConversionSettings);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out-pointer slot starts at zero because __out_ConversionSettings is still null.
            var __pOut_ConversionSettings = __out_ConversionSettings == null ? global::System.IntPtr.Zero : __out_ConversionSettings.__Instance;
            var _out_ConversionSettings = new IntPtr(&__pOut_ConversionSettings);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_ConversionSettings);
            ThrowExceptionForHR(__ret);
            // A nonzero pointer is wrapped through IOfficeConversionSettings.__CreateInstance and
            // then cast to OfficeConversionSettings, the type IOfficeConversionSettingsInternal
            // derives from. That cast throws if the created object is not of that type.
            __out_ConversionSettings = __pOut_ConversionSettings == IntPtr.Zero ? null : (global::FREngine.OfficeConversionSettings) global::FREngine.IOfficeConversionSettings.__CreateInstance(__pOut_ConversionSettings);
            return __out_ConversionSettings;
        }

        #pragma warning disable CS0109
        public override void CopyFrom(FREngine.PrepareImageMode From)
        {
            var __slot = 17;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null From is sent as a zero pointer. Otherwise From's raw instance pointer is the
            // source argument, passed without adjustment.
            var __pFrom = From == null ? global::System.IntPtr.Zero : From.__Instance;
            var __ret = __delegate(__Instance + __PointerAdjustment, __pFrom);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override void SaveToFile(string Path)
        {
            // SaveToFile at slot 18 and LoadFromFile at slot 19 share one delegate type, which
            // marshals the path string.
            var __slot = 18;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __delegate(__Instance + __PointerAdjustment, Path);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override void LoadFromFile(string Path)
        {
            var __slot = 19;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __delegate(__Instance + __PointerAdjustment, Path);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override global::FREngine.IHandle SaveToMemory()
        {
            var __slot = 20;
            global::FREngine.IHandle __out_App = default(global::FREngine.IHandle);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __out_App holds the memory handle here, not an engine. Its slot starts at zero and
            // is filled by slot 20.
            var __pOut_App = __out_App == null ? global::System.IntPtr.Zero : __out_App.__Instance;
            var _out_App = new IntPtr(&__pOut_App);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_App);
            ThrowExceptionForHR(__ret);
            // Zero gives null. Any other pointer is wrapped with IHandle.__CreateInstance.
            __out_App = __pOut_App == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__pOut_App);
            return __out_App;
        }

        #pragma warning disable CS0109
        public override void LoadFromMemory(System.Int64 HGlobal)
        {
            var __slot = 21;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_long)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_long));
            // HGlobal is passed unchanged as a 64-bit integer through slot 21, which sits at byte
            // 168 of the table.
            var __ret = __delegate(__Instance + __PointerAdjustment, HGlobal);
            ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// IUnknown AddRef returns the reference count, so there is no HRESULT to check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = 1;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        /// <summary>
        /// Drops one reference and returns the remaining count. Dispose(bool) relies on it.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = 2;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        public override void Dispose()
        {
            // Suppressing finalization after the disposing call keeps the finalizer from issuing
            // another Release.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first and then hands on to the base class's disposal, on both the
            // explicit and finalizer paths.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IPrepareImageModeInternal()
        {
            // Even without disposing, the finalizer still drops the native reference through
            // Dispose(bool).
            Dispose(false);
        }
    }
}
