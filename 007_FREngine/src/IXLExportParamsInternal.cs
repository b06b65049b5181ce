/*
 * Wraps a native XL export settings object that is reached only through a raw pointer and the
 * table of function pointers stored at its start. Each accessor reads the function pointer at a
 * fixed slot of the table captured at construction, turns it into a delegate and calls it with the
 * object pointer. It then passes the returned HRESULT to Marshal.ThrowExceptionForHR, so a failing
 * call becomes a managed exception. Values come back through pointers to locals, and returned
 * interface pointers are wrapped through the related types' __CreateInstance. A constructor must
 * run before any call, since it fills __Instance and __OriginalVTables, and disposal or
 * finalization calls Release on the native object before the base class disposes.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Concrete XLExportParams that forwards every override to the native object by slot number.
    /// Slots 1 and 2 are AddRef and Release, in the usual COM order. The export settings use slots
    /// 7 to 42, and each setter sits in the slot right after its getter. Slots 0 and 3 to 6 are
    /// never called here.
    /// </summary>
    internal unsafe class IXLExportParamsInternal : XLExportParams, IDisposable
    {
        /// <summary>
        /// Create a copy of the unmanaged structure and allocate it on the heap.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IXLExportParams.__Internal native)
        {
            // The block is sized to the native struct and lives outside the managed heap, so the
            // garbage collector never moves it and the address kept in __Instance stays valid;
            // nothing in this method frees it.
            void* ret = (void*)Marshal.AllocHGlobal(sizeof(global::FREngine.IXLExportParams.__Internal));
            *(global::FREngine.IXLExportParams.__Internal*)ret = native;
            // The caller receives the raw block and takes over responsibility for it.
            return ret;
        }

        /// <summary>Initializes a new instance of the <see
        /// cref="IXLExportParamsInternal"/> class. This will be placed in
        /// the native heap via a copy to keep the memory pinned and stable.</summary>
        internal IXLExportParamsInternal(global::FREngine.IXLExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Runs after the chained constructor has set __Instance, and records that this wrapper
            // holds a block made by __CopyValue rather than a pointer handed in by a caller.
            __ownsNativeInstance = true;
            // The map is keyed by the copied block's address, so a lookup with that pointer finds
            // this wrapper instead of needing a new one.
            global::FREngine.IXLExportParams.NativeToManagedMap[__Instance] = (global::FREngine.IXLExportParams)this;
        }

        /// <summary>Initializes a new instance of the <see
        /// cref="global::FREngine.IXLExportParamsInternal"/> class wrapping an
        /// already allocated native object.</summary>
        /// <param name="native">Pointer to the native object</param>
        /// <param name="skipVTables">Whether to skip setting up the virtual
        /// function tables</param>
        internal IXLExportParamsInternal(void* native, bool skipVTables = false)
        : base(null)
        {
            // Zero means every call passes __Instance unchanged as the object pointer. The second
            // constructor chains here, so the value is zero on both paths.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the native object, which by COM layout is the
            // address of its function table. It is read once, so every later call uses the table
            // the object had at construction.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Returns the engine object that owns these settings, or null if the native side hands
        /// back a zero pointer.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // The slot address is the table start plus 7 pointer widths, for example 7 × 8 = 56
            // bytes on a 64-bit process; dereferencing it gives the function pointer.
            var __slot = *(void**)((void**)__OriginalVTables[0] + 7);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null at this point, so the out slot always starts as IntPtr.Zero
            // before the native call writes the interface pointer into it.
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            // __arg1 is a stack local, which cannot move, so its address can go to native code
            // without pinning.
            var __ptr1 = new IntPtr(&__arg1);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptr1);
            // Throws before __arg1 is read, so a failed call never produces a wrapper.
            Marshal.ThrowExceptionForHR(__ret1);
            // A zero pointer gives null; any other pointer gets a fresh managed wrapper from
            // IEngine.__CreateInstance.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Boolean getters pass the address of a local by ref; the native side fills it, and the
        /// initial false only survives if the call writes nothing and still succeeds.
        /// </summary>
        public override unsafe bool GetConvertStringsToNumbers()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            // The first argument is the object pointer plus the zero adjustment, the same value as
            // __Instance.
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        /// <summary>
        /// Setters pass the value directly and return nothing; a success code returns silently and
        /// a failure code throws.
        /// </summary>
        public override unsafe void PutConvertStringsToNumbers(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 9);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same pattern as the other boolean getters, reading slot 10; PutTablesOnly writes through
        /// slot 11.
        /// </summary>
        public override unsafe bool GetTablesOnly()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 10);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutTablesOnly(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 11);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 12 and is paired with PutRemoveFormatting at slot 13.
        /// </summary>
        public override unsafe bool GetRemoveFormatting()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 12);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutRemoveFormatting(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 13);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Enum getters start from the zero value of the enum and pass the local's address with
        /// &amp;, which is possible because the local sits on the stack.
        /// </summary>
        public override unsafe global::FREngine.XLFileFormatEnum GetXLFileFormat()
        {
            var __ret = new global::FREngine.XLFileFormatEnum();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 14);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnumPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        /// <summary>
        /// The enum value crosses the boundary as its underlying integer, and any range check is
        /// left to the native side.
        /// </summary>
        public override unsafe void PutXLFileFormat(global::FREngine.XLFileFormatEnum Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 15);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnum));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Only the other object's native pointer is passed, and a null From becomes IntPtr.Zero;
        /// the caller keeps From, and what the native side does with a zero pointer decides whether
        /// an exception follows.
        /// </summary>
        public override unsafe void CopyFrom(global::FREngine.XLExportParams From)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 16);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = From == null ? global::System.IntPtr.Zero : From.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The delegate type controls how Path becomes a native character pointer. File errors
        /// reported as a failing HRESULT surface as exceptions from ThrowExceptionForHR.
        /// </summary>
        public override unsafe void SaveToFile(string Path)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 17);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slot 18, paired with SaveToFile at slot 17; the two use the same delegate type.
        /// </summary>
        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 18);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same out-pointer pattern as GetApplication, but the result is wrapped as an IHandle, and
        /// it is null when the native side returns zero.
        /// </summary>
        public override unsafe global::FREngine.IHandle SaveToMemory()
        {
            var __ret = default(global::FREngine.IHandle);
            var __slot = *(void**)((void**)__OriginalVTables[0] + 19);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// HGlobal is passed unchanged as a 64-bit integer, not as an IntPtr, so the caller
        /// supplies the full handle value.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 20);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_long) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_long));
            var __ret = __call(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Uses slot 21 and the same string delegate as SaveToFile. LoadFromXML at slot 22 is its
        /// counterpart.
        /// </summary>
        public override unsafe void SaveToXML(string Path)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 21);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void LoadFromXML(string Path)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 22);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// From slot 23 on, getters sit at odd slots and setters at the even slot right after.
        /// </summary>
        public override unsafe bool GetWriteRunningTitles()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 23);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutWriteRunningTitles(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 24);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 25; PutKeepTextColor writes slot 26.
        /// </summary>
        public override unsafe bool GetKeepTextColor()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 25);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutKeepTextColor(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 26);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 27 into a zero-initialised enum local; PutBackgroundColorMode writes slot 28.
        /// </summary>
        public override unsafe global::FREngine.BackgroundColorModeEnum GetBackgroundColorMode()
        {
            var __ret = new global::FREngine.BackgroundColorModeEnum();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 27);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutBackgroundColorMode(global::FREngine.BackgroundColorModeEnum Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 28);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 29; PutPaperSize writes slot 30 with the value passed by value.
        /// </summary>
        public override unsafe global::FREngine.XLSXPaperSizeEnum GetPaperSize()
        {
            var __ret = new global::FREngine.XLSXPaperSizeEnum();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 29);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnumPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutPaperSize(global::FREngine.XLSXPaperSizeEnum Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 30);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnum));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 31; PutPageOrientation writes slot 32.
        /// </summary>
        public override unsafe global::FREngine.PageOrientationEnum GetPageOrientation()
        {
            var __ret = new global::FREngine.PageOrientationEnum();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 31);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutPageOrientation(global::FREngine.PageOrientationEnum Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 32);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 33; PutOnePagePerWorksheet writes slot 34.
        /// </summary>
        public override unsafe bool GetOnePagePerWorksheet()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 33);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutOnePagePerWorksheet(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 34);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Returns the metadata writing settings object, or null for a zero pointer.
        /// </summary>
        public override unsafe global::FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams()
        {
            var __ret = default(global::FREngine.DocumentContentInfoWritingParams);
            var __slot = *(void**)((void**)__OriginalVTables[0] + 35);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret1);
            // The wrapper from IDocumentContentInfoWritingParams.__CreateInstance is cast to
            // DocumentContentInfoWritingParams, so a wrapper of another type would raise
            // InvalidCastException here after the native call has already succeeded.
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.DocumentContentInfoWritingParams) global::FREngine.IDocumentContentInfoWritingParams.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Reads slot 36; PutLayoutRetentionMode writes slot 37.
        /// </summary>
        public override unsafe global::FREngine.XLSXLayoutRetentionModeEnum GetLayoutRetentionMode()
        {
            var __ret = new global::FREngine.XLSXLayoutRetentionModeEnum();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 36);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnumPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutLayoutRetentionMode(global::FREngine.XLSXLayoutRetentionModeEnum Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 37);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnum));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Reads slot 38; PutCreateRtlSheets writes slot 39.
        /// </summary>
        public override unsafe bool GetCreateRtlSheets()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 38);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutCreateRtlSheets(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 39);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Returns the picture settings object from slot 40, wrapped through
        /// IPictureExportParams.__CreateInstance and cast to PictureExportParams, or null for a
        /// zero pointer.
        /// </summary>
        public override unsafe global::FREngine.PictureExportParams GetPictureExportParams()
        {
            var __ret = default(global::FREngine.PictureExportParams);
            var __slot = *(void**)((void**)__OriginalVTables[0] + 40);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.PictureExportParams) global::FREngine.IPictureExportParams.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Reads slot 41; PutWritePictures at slot 42 is the highest slot this class uses.
        /// </summary>
        public override unsafe bool GetWritePictures()
        {
            var __ret = new bool();
            var __slot = *(void**)((void**)__OriginalVTables[0] + 41);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret1 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override unsafe void PutWritePictures(bool Value)
        {
            var __slot = *(void**)((void**)__OriginalVTables[0] + 42);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        // <summary>This function increments the reference count of an interface pointer to an object.</summary>
        // <returns>Returns the new reference count.</returns>
        public virtual unsafe uint AddRef()
        {
            // Slot 1 of the table, following the COM IUnknown order.
            var __slot = *(void**)((void**)__OriginalVTables[0] + 1);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            // The result is a reference count, not an HRESULT, so nothing is thrown. __Instance is
            // passed without adding __PointerAdjustment, which gives the same pointer because the
            // adjustment is zero.
            var __ret = __call(__Instance);
            return __ret;
        }

        // <summary>This function decrements the reference count of an interface pointer to an object.</summary>
        // <returns>Returns the new reference count.</returns>
        public virtual unsafe uint Release()
        {
            // Slot 2 of the table, right after AddRef.
            var __slot = *(void**)((void**)__OriginalVTables[0] + 2);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr)global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            // Returns the count reported by the native object, unchecked; this class never reads
            // it.
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>Disposes the unmanaged heap allocated struct and releases
        /// the memory.</summary>
        public override void Dispose()
        {
            // The finalizer is suppressed after an explicit Dispose, so the finalizer does not
            // call Release for the same wrapper a second time.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs on both paths, disposing true or false, while __Instance still points
            // at the native object, and before the base class handles its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        /// <summary>Finalizes an instance of the
        /// <see cref="IXLExportParamsInternal"/> class.</summary>
        ~IXLExportParamsInternal()
        {
            // Passes false, so the base class is told the call comes from finalization rather than
            // from an explicit Dispose.
            Dispose(false);
        }
    }
}
