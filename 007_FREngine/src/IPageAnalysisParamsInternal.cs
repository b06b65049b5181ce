/*
 * Exposes a native COM-style page-analysis settings object to managed code by calling its methods
 * through its function table. Each accessor reads a function pointer at a fixed byte offset from
 * the table captured in the constructor and turns it into a delegate. It then calls that delegate
 * with the object's address plus __PointerAdjustment, and turns a failing HRESULT into an
 * exception before any result is used. Object results arrive as raw pointers and are wrapped, with
 * a zero pointer becoming null. The table must be captured before any accessor runs, and the
 * native reference is given up through Release when the wrapper is disposed or finalized.
 */
using FREngine;
using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    /// <summary>
    /// Wraps exactly one native object whose address is held in __Instance. The fields __Instance,
    /// __PointerAdjustment, __OriginalVTables and __ownsNativeInstance are inherited and set by the
    /// constructors below, so every accessor depends on a constructor having run first.
    /// </summary>
    internal unsafe class IPageAnalysisParamsInternal : global::FREngine.PageAnalysisParams, global::System.IDisposable
    {
        /// <summary>
        /// Copies a native struct value into unmanaged heap memory, so the wrapper can point at an
        /// address the garbage collector never moves; the caller receives the returned block.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IPageAnalysisParams.__Internal native)
        {
            // The block is exactly the size of the struct, so the single assignment below fills it
            // completely.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IPageAnalysisParams.__Internal));
            *((global::FREngine.IPageAnalysisParams.__Internal*)ret) = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper from a struct passed by value. The value is first copied to unmanaged
        /// memory, then the pointer constructor captures its table, and only afterwards are
        /// ownership and registration recorded.
        /// </summary>
        internal IPageAnalysisParamsInternal(global::FREngine.IPageAnalysisParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The pointer constructor never sets this flag, so it is set here to mark that the
            // block came from __CopyValue and belongs to this wrapper.
            __ownsNativeInstance = true;
            // Registering under __Instance lets later code that meets the same native address find
            // this wrapper rather than build another; a later registration for the same address
            // overwrites this entry.
            global::FREngine.IPageAnalysisParams.NativeToManagedMap[__Instance] = (global::FREngine.IPageAnalysisParams) this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it. native must point at a live object
        /// whose first pointer-sized field is its function table, because that field is read at
        /// once and a null pointer faults here.
        /// </summary>
        internal IPageAnalysisParamsInternal(void* native, bool skipVTables = false)
        : base(null)
        {
            // With zero adjustment, every accessor passes the object's own address as the implicit
            // this argument.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer stored at the object's address is its function table; reading it
            // once here fixes which implementations all later calls reach.
            var vfptr0 = *(void**) __Instance;
            // Only one table is kept, so every slot offset in the accessors below is measured from
            // element 0.
            __OriginalVTables = new void*[] { vfptr0 };
        }

        /// <summary>
        /// Returns the engine that owns these settings. The native method writes an interface
        /// pointer into __ret, and a zero pointer comes back as null rather than as a wrapper.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = new global::System.IntPtr();
            // The slot sits 56 bytes into the table. The following accessors move up by 8 bytes
            // each, one pointer apiece, with every Put directly after its Get.
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 56);
            // The delegate is rebuilt from the raw pointer on every call. Its type must match the
            // native signature exactly, or arguments and the return code are misread.
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is a stack local, so its address stays fixed during the call and the native
            // side can write the result straight into it.
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // A negative HRESULT throws here before __ret is looked at, so a failed call never
            // yields a wrapper; zero and other non-negative codes fall through.
            Marshal.ThrowExceptionForHR(___ret);
            // Example: a written value of IntPtr.Zero yields null, while any other address is
            // passed to IEngine.__CreateInstance.
            var __result = __ret == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result;
        }
        /// <summary>
        /// Reads the barcode flag through the slot at offset 64. The native bool is written into
        /// __ret by reference, starting from false.
        /// </summary>
        public override bool GetDetectBarcodes()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 64);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Sets the barcode flag through offset 72. No managed copy is kept, so the native object
        /// is the only place the value lives, and a failing HRESULT throws after the call.
        /// </summary>
        public override void PutDetectBarcodes(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 72);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Returns the barcode settings object. The pointer is wrapped through
        /// IBarcodeParams.__CreateInstance and cast to BarcodeParams, so that wrapper must derive
        /// from BarcodeParams or the cast throws InvalidCastException.
        /// </summary>
        public override global::FREngine.BarcodeParams GetBarcodeParams()
        {
            var __ret = new global::System.IntPtr();
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 80);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret == global::System.IntPtr.Zero ? null : (global::FREngine.BarcodeParams) global::FREngine.IBarcodeParams.__CreateInstance(__ret, false);
            return __result;
        }
        /// <summary>
        /// Hands a barcode settings object to the native side by its __Instance address, through
        /// offset 88.
        /// </summary>
        public override void PutBarcodeParams(global::FREngine.BarcodeParams Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 88);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null argument is sent as a zero pointer instead of throwing, leaving the native
            // method to accept or reject it through its HRESULT.
            var __arg0 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance;
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the text flag at offset 96, using the same by-reference result and HRESULT check
        /// as GetDetectBarcodes.
        /// </summary>
        public override bool GetDetectText()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 96);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the text flag at offset 104; the bool is passed unchanged.
        /// </summary>
        public override void PutDetectText(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 104);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the table flag at offset 112.
        /// </summary>
        public override bool GetDetectTables()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 112);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the table flag at offset 120.
        /// </summary>
        public override void PutDetectTables(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 120);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Returns the table analysis settings through offset 128. The pointer is wrapped by
        /// ITableAnalysisParams.__CreateInstance and cast to TableAnalysisParams, and a zero
        /// pointer gives null.
        /// </summary>
        public override global::FREngine.TableAnalysisParams GetTableAnalysisParams()
        {
            var __ret = new global::System.IntPtr();
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 128);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret == global::System.IntPtr.Zero ? null : (global::FREngine.TableAnalysisParams) global::FREngine.ITableAnalysisParams.__CreateInstance(__ret, false);
            return __result;
        }
        /// <summary>
        /// Passes the table settings object by address through offset 136; null becomes a zero
        /// pointer, as in PutBarcodeParams.
        /// </summary>
        public override void PutTableAnalysisParams(global::FREngine.TableAnalysisParams Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 136);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance;
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the picture flag at offset 144.
        /// </summary>
        public override bool GetDetectPictures()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 144);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the picture flag at offset 152.
        /// </summary>
        public override void PutDetectPictures(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 152);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the separator flag at offset 160.
        /// </summary>
        public override bool GetDetectSeparators()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 160);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the separator flag at offset 168.
        /// </summary>
        public override void PutDetectSeparators(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 168);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the vector graphics flag at offset 176.
        /// </summary>
        public override bool GetDetectVectorGraphics()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 176);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the vector graphics flag at offset 184.
        /// </summary>
        public override void PutDetectVectorGraphics(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 184);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the no-shadows flag at offset 192.
        /// </summary>
        public override bool GetNoShadowsMode()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 192);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the no-shadows flag at offset 200.
        /// </summary>
        public override void PutNoShadowsMode(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 200);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the double-page prohibition flag at offset 208.
        /// </summary>
        public override bool GetProhibitDoublePageMode()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 208);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the double-page prohibition flag at offset 216.
        /// </summary>
        public override void PutProhibitDoublePageMode(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 216);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the CJK column prohibition flag at offset 224.
        /// </summary>
        public override bool GetProhibitCJKColumns()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 224);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the CJK column prohibition flag at offset 232.
        /// </summary>
        public override void PutProhibitCJKColumns(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 232);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the PDF export data flag at offset 240.
        /// </summary>
        public override bool GetCollectPdfExportData()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 240);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the PDF export data flag at offset 248.
        /// </summary>
        public override void PutCollectPdfExportData(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 248);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the vertical European text flag at offset 256.
        /// </summary>
        public override bool GetDetectVerticalEuropeanText()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 256);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the vertical European text flag at offset 264.
        /// </summary>
        public override void PutDetectVerticalEuropeanText(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 264);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Makes this object's settings match another's by passing that object's __Instance to the
        /// native method at offset 272. A null source is sent as a zero pointer, and the native
        /// HRESULT decides whether that fails.
        /// </summary>
        public override void CopyFrom(global::FREngine.PageAnalysisParams From)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 272);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Saves the settings to the file at Path through offset 280. The string goes straight to
        /// the delegate, whose declared type governs its conversion, and any native failure
        /// surfaces as an exception from the HRESULT check.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 280);
            var ___Delegate = (Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_charPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Loads settings from the file at Path through offset 288, with the same string passing
        /// and HRESULT handling as SaveToFile.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 288);
            var ___Delegate = (Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_charPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Returns the saved settings as an IHandle wrapper around the pointer the native method
        /// writes into __ret at offset 296; a zero pointer gives null.
        /// </summary>
        public override global::FREngine.IHandle SaveToMemory()
        {
            var __ret = new global::System.IntPtr();
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 296);
            var ___Delegate = (Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ret, false);
            return __result;
        }
        /// <summary>
        /// Restores settings from the memory identified by HGlobal, which is passed through as a
        /// 64-bit integer with no check or conversion.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 304);
            var ___Delegate = (Delegates.Func_int_IntPtr_long) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_long));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the paper-size detection mode. The native method writes the enum through a pointer
        /// to the local, which starts at the enum's default value.
        /// </summary>
        public override global::FREngine.PaperSizeDetectionModeEnum GetPaperSizeDetectionMode()
        {
            var __ret = default(global::FREngine.PaperSizeDetectionModeEnum);
            // Taking the address of a stack local needs no pinning, because locals do not move
            // during the call.
            var ___ret0 = &__ret;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 312);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnumPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ___ret0);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the paper-size detection mode through offset 320. Enum values are passed
        /// unchecked, so out-of-range values reach the native method and only its HRESULT can
        /// reject them.
        /// </summary>
        public override void PutPaperSizeDetectionMode(global::FREngine.PaperSizeDetectionModeEnum Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 320);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PaperSizeDetectionModeEnum));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the page analysis mode at offset 328 through a pointer to a default-initialised
        /// local.
        /// </summary>
        public override global::FREngine.PageAnalysisModeEnum GetAnalysisMode()
        {
            var __ret = default(global::FREngine.PageAnalysisModeEnum);
            var ___ret0 = &__ret;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 328);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnumPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ___ret0);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the page analysis mode at offset 336, unchecked like the other enum setters.
        /// </summary>
        public override void PutAnalysisMode(global::FREngine.PageAnalysisModeEnum Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 336);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PageAnalysisModeEnum));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the page objects usage mode at offset 344.
        /// </summary>
        public override global::FREngine.PageObjectsUsageModeEnum GetPageObjectsUsageMode()
        {
            var __ret = default(global::FREngine.PageObjectsUsageModeEnum);
            var ___ret0 = &__ret;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 344);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnumPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ___ret0);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the page objects usage mode at offset 352.
        /// </summary>
        public override void PutPageObjectsUsageMode(global::FREngine.PageObjectsUsageModeEnum Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 352);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_PageObjectsUsageModeEnum));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the speed and quality mode at offset 360.
        /// </summary>
        public override global::FREngine.SpeedQualityModeEnum GetSpeedQualityMode()
        {
            var __ret = default(global::FREngine.SpeedQualityModeEnum);
            var ___ret0 = &__ret;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 360);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnumPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ___ret0);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the speed and quality mode at offset 368.
        /// </summary>
        public override void PutSpeedQualityMode(global::FREngine.SpeedQualityModeEnum Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 368);
            var ___Delegate = (Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_FREngine_SpeedQualityModeEnum));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the checkmark flag at offset 376.
        /// </summary>
        public override bool GetDetectCheckmarks()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 376);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the checkmark flag at offset 384.
        /// </summary>
        public override void PutDetectCheckmarks(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 384);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the handwriting flag at offset 392.
        /// </summary>
        public override bool GetDetectHandwritten()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 392);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the handwriting flag at offset 400.
        /// </summary>
        public override void PutDetectHandwritten(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 400);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the stamp flag at offset 408.
        /// </summary>
        public override bool GetDetectStamps()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 408);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the stamp flag at offset 416.
        /// </summary>
        public override void PutDetectStamps(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 416);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }
        /// <summary>
        /// Reads the text-on-pictures flag at offset 424.
        /// </summary>
        public override bool GetDetectTextOnPictures()
        {
            var __ret = (bool)default;
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 424);
            var ___Delegate = (Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            var __result = __ret;
            return __result;
        }
        /// <summary>
        /// Writes the text-on-pictures flag at offset 432, the highest slot any accessor here uses.
        /// </summary>
        public override void PutDetectTextOnPictures(bool Value)
        {
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 432);
            var ___Delegate = (Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot),typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___Delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        // IUnknown vtbl binding
        public virtual uint AddRef()
        {
            // AddRef is the IUnknown slot at offset 8. It receives __Instance without
            // __PointerAdjustment, and its count is returned with no HRESULT check because it
            // returns no HRESULT.
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 8);
            var __delegate = (Delegates.Func_uint_IntPtr)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            uint __ret = __delegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Release is the IUnknown slot at offset 16. It drops one native reference and returns
            // the remaining count, which the disposal path ignores.
            var __slot = *(void**) (new global::System.IntPtr(__OriginalVTables[0]) + 16);
            var __delegate = (Delegates.Func_uint_IntPtr)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            uint __ret = __delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Explicit disposal runs the same cleanup as the finalizer, but with disposing set to
            // true.
            Dispose(disposing: true);
            // Suppressing finalization after explicit disposal stops the finalizer from calling
            // Release a second time on the same object.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first, so it reads the function table before the base type's own
            // cleanup runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The finalizer passes disposing as false but still calls Release, so a wrapper that is
        /// never disposed gives up its native reference when collected.
        /// </summary>
        ~IPageAnalysisParamsInternal() { Dispose(disposing: false); }
    }
}
