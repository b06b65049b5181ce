/*
 * Wraps a native rich-text export settings object so managed code can read and change it through
 * the object's function table. Each property getter or setter, and each save, load and copy
 * routine, reads a function pointer at a fixed byte offset from one cached table. It calls that
 * pointer with the object address and turns any failing result code into an exception. Sub-objects
 * the native side returns, such as paper size, margins, picture and metadata settings, come back
 * wrapped in their own managed types. AddRef and Release work the native reference count, and
 * disposal or finalization gives up this wrapper's reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <unmanaged>IRTFExportParams</unmanaged>
    internal unsafe class IRTFExportParamsInternal : FREngine.RTFExportParams, IDisposable
    {
        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory and returns its address, so the
        /// wrapper points at storage it controls rather than at the caller's by-value copy.
        /// </summary>
        private static void* __CopyValue(IRTFExportParams.__Internal native)
        {
            // The block is sized to exactly one __Internal, so the whole-struct write on the next
            // line fills it with no spare bytes.
            var ret = Marshal.AllocHGlobal(sizeof(IRTFExportParams.__Internal));
            *(IRTFExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        #region Generated handle constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="IRTFExportParamsInternal"/> class.
        /// </summary>
        /// <remarks>
        /// This will create a copy of the passed __Internal. We believe this is best behavior since the passed version
        /// is passed by value (converted to byref by the compiler), so copying is expected; and to avoid high-risk
        /// unsafe situations (IU could go away on the native heap while an instance of this class persists).
        /// </remarks>
        internal IRTFExportParamsInternal(IRTFExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Set after the chained pointer constructor has stored __Instance, marking the copied
            // block as held by this wrapper.
            __ownsNativeInstance = true;
            // Registers this wrapper under its native address, so code that later gets the same
            // pointer from NativeToManagedMap can reach this managed object.
            IRTFExportParams.NativeToManagedMap[__Instance] = (IRTFExportParams) this;
        }

        /// <summary>
        /// Adopts an existing native object at the given address. The address must point to an
        /// object whose first pointer-sized word is its function table, because that word is read
        /// right away.
        /// </summary>
        internal IRTFExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // A zero adjustment means every call below passes the object address itself as the
            // native this pointer.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Caches the function table pointer once. Every method indexes from this cached copy,
            // so a table change on the native object after construction is never seen.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0), };
        }
        #endregion

        #region Virtual table
        /// <summary>
        /// Reads the owning engine from the entry at byte offset 56, which is slot 7 with 8-byte
        /// entries. Getters that return an object follow this shape: pass the address of a pointer
        /// local, let native code fill it, check the result, then wrap it.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 56), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so this always starts as IntPtr.Zero. If native code
            // writes nothing, the result stays null.
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            // The native routine writes the interface pointer through __ptrTo__ret into the stack
            // local ptrTo__ret.
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            // Throws before any wrapping on a failing result code, so a partly written pointer is
            // never turned into a managed object.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer becomes null. Any other value is wrapped by IEngine.__CreateInstance.
            __ret = ptrTo__ret == IntPtr.Zero ? null : IEngine.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// Each setting uses two neighbouring entries, get then put. For example, KeepLines reads
        /// offset 64 (slot 8) and writes offset 72 (slot 9). Moving or inserting a method shifts
        /// every later offset by 8.
        /// </summary>
        public override bool GetKeepLines()
        {
            // Preset to false, but on a failing call the exception on the next line but one means
            // this default is never returned.
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 64), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // Passing by ref hands native code the address of _retValue, so the value it writes is
            // what gets returned.
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        /// <summary>
        /// A success code returns silently. A failure code throws, so the caller never assumes a
        /// rejected value was applied.
        /// </summary>
        public override void PutKeepLines(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 72), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Picture writing uses offsets 80 and 88, slots 10 and 11. The call pattern is the same as
        /// KeepLines.
        /// </summary>
        public override bool GetWritePictures()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 80), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutWritePictures(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 88), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Soft-hyphen removal uses offsets 96 and 104, slots 12 and 13.
        /// </summary>
        public override bool GetRemoveSoftHyphens()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 96), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutRemoveSoftHyphens(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 104), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Error highlighting with text colour uses offsets 112 and 120. The matching colour value
        /// is GetErrorTextColor further down.
        /// </summary>
        public override bool GetHighlightErrorsWithTextColor()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 112), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutHighlightErrorsWithTextColor(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 120), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Error highlighting with background colour uses offsets 128 and 136. The matching colour
        /// value is GetErrorBackgroundColor.
        /// </summary>
        public override bool GetHighlightErrorsWithBackgroundColor()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 128), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutHighlightErrorsWithBackgroundColor(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 136), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Enum getters pass the address of a stack local of the enum type, so native code writes
        /// the enum's underlying value straight into it.
        /// </summary>
        public override RTFPageSynthesisModeEnum GetPageSynthesisMode()
        {
            // new on an enum gives its zero value. That value is only returned if the call
            // succeeds without overwriting it.
            var _retValue = new RTFPageSynthesisModeEnum();
            var del = (Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 144), typeof(Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnumPtr));
            var __ret = del(__Instance + __PointerAdjustment, &_retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        /// <summary>
        /// The enum value is passed to the put entry at offset 152 as it is, with no range check on
        /// the managed side.
        /// </summary>
        public override void PutPageSynthesisMode(RTFPageSynthesisModeEnum Value)
        {
            var del = (Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 152), typeof(Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnum));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The colour travels as a raw int in both directions. No packing or unpacking is done
        /// here, so the caller's int reaches native code unchanged.
        /// </summary>
        public override int GetErrorTextColor()
        {
            int _retValue = 0;
            var del = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 160), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Taking the address of a local is valid because the local sits on the stack and
            // cannot be moved for the length of the call.
            int* __ptrTo__retValue = &_retValue;
            var __ret = del(__Instance + __PointerAdjustment, __ptrTo__retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutErrorTextColor(int Value)
        {
            var del = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 168), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Background error colour uses offsets 176 and 184, mirroring the text colour pair just
        /// above.
        /// </summary>
        public override int GetErrorBackgroundColor()
        {
            int _retValue = 0;
            var del = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 176), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ptrTo__retValue = &_retValue;
            var __ret = del(__Instance + __PointerAdjustment, __ptrTo__retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutErrorBackgroundColor(int Value)
        {
            var del = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 184), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The object comes back through offset 192. The result is cast to PaperSizeParams, so the
        /// instance made by IPaperSizeParams.__CreateInstance must derive from that type, or the
        /// cast throws.
        /// </summary>
        public override PaperSizeParams GetPaperSizeParams()
        {
            PaperSizeParams __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 192), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = ptrTo__ret == IntPtr.Zero ? null : (PaperSizeParams) IPaperSizeParams.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// A null argument is sent as a zero pointer. How a zero source is handled depends on
        /// native code, and any failure code comes back as an exception.
        /// </summary>
        public override void CopyFrom(RTFExportParams From)
        {
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 200), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo_From = From == null ? IntPtr.Zero : From.__Instance;
            var __ret = del(__Instance + __PointerAdjustment, ptrTo_From);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Saving and loading through a file path use offsets 208 and 216. The path string goes
        /// straight to the delegate, which handles its conversion for native code.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 208), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void LoadFromFile(string Path)
        {
            var del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 216), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Returns the saved settings as a handle object read from offset 224, following the same
        /// fill, check and wrap steps as GetApplication.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            IHandle __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 224), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = ptrTo__ret == IntPtr.Zero ? null : IHandle.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// Takes the memory block as a 64-bit integer and passes it to offset 232 unchanged, with
        /// no checks on the managed side.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var del = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 232), typeof(Delegates.Func_int_IntPtr_long));
            var __ret = del(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// XML saving and loading use offsets 240 and 248 and take a file path, the same as
        /// SaveToFile and LoadFromFile.
        /// </summary>
        public override void SaveToXML(string Path)
        {
            var del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 240), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void LoadFromXML(string Path)
        {
            var del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 248), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = del(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Page orientation uses offsets 256 and 264, with the enum passed through in the same way
        /// as PageSynthesisMode.
        /// </summary>
        public override PageOrientationEnum GetPageOrientation()
        {
            var _retValue = new PageOrientationEnum();
            var del = (Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 256), typeof(Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr));
            var __ret = del(__Instance + __PointerAdjustment, &_retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutPageOrientation(PageOrientationEnum Value)
        {
            var del = (Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 264), typeof(Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Text colour keeping uses offsets 272 and 280.
        /// </summary>
        public override bool GetKeepTextColor()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 272), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutKeepTextColor(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 280), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The background colour mode enum uses offsets 288 and 296.
        /// </summary>
        public override BackgroundColorModeEnum GetBackgroundColorMode()
        {
            var _retValue = new BackgroundColorModeEnum();
            var del = (Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 288), typeof(Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr));
            var __ret = del(__Instance + __PointerAdjustment, &_retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutBackgroundColorMode(BackgroundColorModeEnum Value)
        {
            var del = (Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 296), typeof(Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Running title writing uses offsets 304 and 312.
        /// </summary>
        public override bool GetWriteRunningTitles()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 304), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutWriteRunningTitles(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 312), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Separator filtering uses offsets 320 and 328.
        /// </summary>
        public override bool GetFilterSeparators()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 320), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutFilterSeparators(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 328), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Document structure use has entries at offsets 336 and 344.
        /// </summary>
        public override bool GetUseDocumentStructure()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 336), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutUseDocumentStructure(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 344), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Only a getter, at offset 352, exists for the picture settings. The returned object is
        /// cast to PictureExportParams after wrapping.
        /// </summary>
        public override PictureExportParams GetPictureExportParams()
        {
            PictureExportParams __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 352), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = ptrTo__ret == IntPtr.Zero ? null : (PictureExportParams) IPictureExportParams.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// Only a getter, at offset 360, exists for the metadata writing settings. The result is
        /// cast to DocumentContentInfoWritingParams.
        /// </summary>
        public override DocumentContentInfoWritingParams GetMetaDataWritingParams()
        {
            DocumentContentInfoWritingParams __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 360), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = ptrTo__ret == IntPtr.Zero ? null : (DocumentContentInfoWritingParams) IDocumentContentInfoWritingParams.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// Page break keeping is a three-state enum, not a bool, read from offset 368 and written
        /// at 376.
        /// </summary>
        public override ThreeStatePropertyValueEnum GetKeepPageBreaks()
        {
            var _retValue = new ThreeStatePropertyValueEnum();
            var del = (Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 368), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr));
            var __ret = del(__Instance + __PointerAdjustment, &_retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutKeepPageBreaks(ThreeStatePropertyValueEnum Value)
        {
            var del = (Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 376), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Paper size growth to fit content uses offsets 384 and 392.
        /// </summary>
        public override bool GetIncreasePaperSizeToFitContent()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 384), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutIncreasePaperSizeToFitContent(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 392), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Returns the margins object from offset 400 as an IPageMargins wrapper. A zero pointer
        /// becomes null.
        /// </summary>
        public override IPageMargins GetPageMargins()
        {
            IPageMargins __ret = null;
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 400), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo__ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrTo__ret = new IntPtr(&ptrTo__ret);
            var __ret0 = del(__Instance + __PointerAdjustment, __ptrTo__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = ptrTo__ret == IntPtr.Zero ? null : IPageMargins.__CreateInstance(ptrTo__ret, false);
            return __ret;
        }

        /// <summary>
        /// Passes the margins object's native address to offset 408. A null argument is sent as a
        /// zero pointer.
        /// </summary>
        public override void PutPageMargins(IPageMargins Value)
        {
            var del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 408), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ptrTo_Value = Value == null ? IntPtr.Zero : Value.__Instance;
            var __ret = del(__Instance + __PointerAdjustment, ptrTo_Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Custom margin use is a separate flag, at offsets 416 and 424, from the margins object
        /// itself.
        /// </summary>
        public override bool GetUseCustomPageMargins()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 416), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutUseCustomPageMargins(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 424), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Space writing at line breaks uses offsets 432 and 440, the last entries this class
        /// reads.
        /// </summary>
        public override bool GetWriteSpaceAtCJTLineBreaks()
        {
            bool _retValue = false;
            var del = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 432), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = del(__Instance + __PointerAdjustment, ref _retValue);
            Marshal.ThrowExceptionForHR(__ret);
            return _retValue;
        }

        public override void PutWriteSpaceAtCJTLineBreaks(bool Value)
        {
            var del = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 440), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offset 8 is slot 1, the standard COM AddRef position. It returns the new count directly
        /// instead of a result code, so there is nothing to check.
        /// </summary>
        public virtual uint AddRef()
        {
            // __Instance is passed without __PointerAdjustment. That matches the other calls only
            // because the adjustment is always set to 0.
            var del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 8), typeof(Delegates.Func_uint_IntPtr));
            var __ret = del(__Instance);
            return __ret;
        }

        /// <summary>
        /// Offset 16 is slot 2, the standard COM Release position. It returns the remaining count,
        /// which callers can ignore.
        /// </summary>
        public virtual uint Release()
        {
            var del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) ((byte*) __OriginalVTables[0] + 16), typeof(Delegates.Func_uint_IntPtr));
            var __ret = del(__Instance);
            return __ret;
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases the native reference and then suppresses finalization, so the finalizer does
        /// not run again for this object.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Calls Release whatever the value of disposing, so both explicit disposal and
        /// finalization give up the reference before the base class cleans up.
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
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. It
        /// sends the same Release through Dispose(false).
        /// </summary>
        ~IRTFExportParamsInternal()
        {
            Dispose(disposing: false);
        }
        #endregion
    }
}
