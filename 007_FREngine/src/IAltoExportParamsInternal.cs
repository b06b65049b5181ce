/*
 * Wraps a native COM-style settings object for archival XML page-layout export, so managed code
 * can change font formatting, coordinate and format-version options, copy them from another
 * object, and save or load them. The wrapper captures the native function table at construction.
 * Each method then calls one fixed slot of that table with the instance address and turns a
 * failure HRESULT into an exception. Interface results are wrapped, and zero pointers become null.
 * Disposal and finalization both release the native reference through slot 2.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using __IntPtr = global::System.IntPtr;

namespace FREngine
{
    /// <summary>
    /// Binds AltoExportParams to one native object. Its slot layout differs from the presentation
    /// wrapper's after slot 12, so indices cannot be copied between the two.
    /// </summary>
    internal unsafe class IAltoExportParamsInternal : AltoExportParams, global::System.IDisposable
    {
        /// <summary>
        /// Copies the struct value into a new AllocHGlobal block of the struct's exact size and
        /// returns its address for the wrapper to use.
        /// </summary>
        private static void* __CopyValue(IAltoExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IAltoExportParams.__Internal));
            *(IAltoExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a copy of a struct value, marks it as owned, and registers it in
        /// NativeToManagedMap so lookups by its address return this instance.
        /// </summary>
        internal IAltoExportParamsInternal(IAltoExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IAltoExportParams.NativeToManagedMap[__Instance] = (IAltoExportParams) this;
        }

        /// <summary>
        /// Wraps an existing live native address without copying; the table pointer is read from
        /// its first word straight away.
        /// </summary>
        internal IAltoExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new __IntPtr(native);
            // The table pointer is read only once, so calls always go through the function table
            // seen at construction.
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)}; 
        }

        /// <summary>
        /// Writes the engine pointer into __ptr_ret through its address. Zero becomes null;
        /// anything else is wrapped by IEngine.__CreateInstance.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine ret = null;

            // Index 7 reads the eighth pointer, at byte offset 56 in a 64-bit process; slots 0 to
            // 2 hold QueryInterface, AddRef and Release.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __ptr_ret = new __IntPtr();
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, new __IntPtr(&__ptr_ret));
            Marshal.ThrowExceptionForHR(____result);
            ret = __ptr_ret == __IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr_ret);
            return ret;
        }

        /// <summary>
        /// Passes the source's native address, or a zero pointer for a null From, to slot 8; the
        /// native side decides the result.
        /// </summary>
        public override unsafe void CopyFrom(global::FREngine.AltoExportParams From)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, From == null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Saving and loading through a file use slots 9 and 10, with the path marshalled to a
        /// native character pointer by the delegate.
        /// </summary>
        public override unsafe void SaveToFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Returns slot 11's result as an IHandle wrapper, or null when the native side writes
        /// zero.
        /// </summary>
        public override unsafe global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle ret = null;

            var __slot = ((void**) __OriginalVTables[0])[11];
            var __ptr_ret = new __IntPtr();
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, new __IntPtr(&__ptr_ret));
            Marshal.ThrowExceptionForHR(____result);
            ret = __ptr_ret == __IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptr_ret);
            return ret;
        }

        /// <summary>
        /// The memory handle crosses as a 64-bit integer, so callers must convert a handle to long
        /// first.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = ((Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long)));
            var ____result = __call(this.__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// The font formatting mode uses slots 13 and 14 and write nondeskewed coordinates uses 15
        /// and 16. In both pairs the getter sits first.
        /// </summary>
        public override unsafe global::FREngine.FontFormattingModeEnum GetFontFormattingMode()
        {
            global::FREngine.FontFormattingModeEnum ret = default(global::FREngine.FontFormattingModeEnum);

            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutFontFormattingMode(global::FREngine.FontFormattingModeEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe bool GetWriteNondeskewedCoordinates()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[15];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            // The boolean is passed by reference and converted by the delegate's marshalling. A
            // failure throws before ret is returned.
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutWriteNondeskewedCoordinates(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// The XML save and load methods sit at 17 and 18, before the version getter and setter at
        /// 19 and 20. This differs from the presentation wrapper, where XML is last.
        /// </summary>
        public override unsafe void SaveToXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[17];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe void LoadFromXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Passes the address of the stack local, which the native side fills with the version
        /// enum's underlying integer.
        /// </summary>
        public override unsafe global::FREngine.AltoVersionEnum GetAltoVersion()
        {
            global::FREngine.AltoVersionEnum ret = default(global::FREngine.AltoVersionEnum);

            var __slot = ((void**) __OriginalVTables[0])[19];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_AltoVersionEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_AltoVersionEnumPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        /// <summary>
        /// Sends the version value unchanged. An unsupported value surfaces only as an exception
        /// from the HRESULT check.
        /// </summary>
        public override unsafe void PutAltoVersion(global::FREngine.AltoVersionEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_AltoVersionEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_AltoVersionEnum)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Calls AddRef in slot 1 with the unadjusted instance address, which is the same address
        /// because the adjustment is 0, and returns the native count.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __call = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));

            var __ret = __call(this.__Instance);
            return (__ret);
        }

        /// <summary>
        /// Calls Release in slot 2, dropping one native reference, and returns the native count.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __call = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));

            var __ret = __call(this.__Instance);
            return (__ret);
        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from calling Release a second time after an
        /// explicit dispose.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the native reference on both the explicit and finalizer paths, then hands
        /// cleanup to the base class.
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

        private bool __released;

        ~IAltoExportParamsInternal()
        {
            Dispose(false);
        }
    }
}
