/*
 * Wraps a native COM-style settings object for presentation export so managed code can read and
 * change its options, copy settings from another object, and save or load them from a file, memory
 * or XML. The wrapper keeps the native address in __Instance and reads the object's function table
 * into __OriginalVTables when it is constructed. Every method then takes the pointer at a fixed
 * slot of that table, turns it into a delegate and calls it with the instance address as the first
 * argument. Each native call returns an HRESULT that becomes a managed exception on failure.
 * Returned interface pointers are wrapped as managed objects, or become null when zero, and
 * disposal releases the native reference through slot 2.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security;
using __IntPtr = global::System.IntPtr;

namespace FREngine
{
    /// <summary>
    /// Binds PPTExportParams to one native object. Each slot index below must match the position of
    /// its method in the native interface, so inserting or reordering a native method moves every
    /// index after it.
    /// </summary>
    internal unsafe class IPPTExportParamsInternal : PPTExportParams, global::System.IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block of exactly the struct's size with AllocHGlobal, copies the
        /// struct value into it and returns the raw address. The wrapper therefore points at its
        /// own copy, not at the caller's value.
        /// </summary>
        private static void* __CopyValue(IPPTExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPPTExportParams.__Internal));
            *(IPPTExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a copy of a struct value. The chained constructor sets the address and reads the
        /// table; this one then marks the copy as owned by the wrapper and registers it in
        /// NativeToManagedMap under that address, so later lookups of the address find this
        /// instance.
        /// </summary>
        internal IPPTExportParamsInternal(IPPTExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IPPTExportParams.NativeToManagedMap[__Instance] = (IPPTExportParams) this;
        }

        /// <summary>
        /// Wraps an existing native address without copying it. The object must already be live,
        /// because its first word is read at once.
        /// </summary>
        internal IPPTExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new __IntPtr(native);
            // The first pointer-sized word of a COM-style object is its function table pointer. It
            // is read only here, so every later call dispatches through the table seen at
            // construction time.
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)}; 
        }

        /// <summary>
        /// Reads the owning engine. The native call writes an interface pointer into __ptr_ret
        /// through its address; zero becomes null, and any other value is wrapped by
        /// IEngine.__CreateInstance.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine ret = null;

            // Slots 0 to 2 hold QueryInterface, AddRef and Release. Index 7 reads the eighth
            // pointer, at byte offset 7 × 8 = 56 in a 64-bit process. A wrong index calls a
            // different function with a mismatched signature.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __ptr_ret = new __IntPtr();
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, new __IntPtr(&__ptr_ret));
            // ThrowExceptionForHR throws for a failure HRESULT (negative value) and returns for
            // success codes, so __ptr_ret is read only after the native call succeeded.
            Marshal.ThrowExceptionForHR(____result);
            ret = __ptr_ret == __IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr_ret);
            return ret;
        }

        /// <summary>
        /// Passes the source object's native address to slot 8, so both wrappers must still hold
        /// live native objects when this is called.
        /// </summary>
        public override unsafe void CopyFrom(global::FREngine.PPTExportParams From)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // A null From goes across as a zero pointer, and the native side decides how to treat
            // it.
            var ____result = __call(this.__Instance + __PointerAdjustment, From == null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// The path string is marshalled to a native character pointer according to the delegate's
        /// declared signature. Any native failure is raised by the HRESULT check.
        /// </summary>
        public override unsafe void SaveToFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Reads settings from Path through slot 10, next to SaveToFile in slot 9. A failure throws
        /// before the method returns.
        /// </summary>
        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Returns the native result of slot 11 as an IHandle wrapper, or null when the native side
        /// writes a zero pointer.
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
        /// HGlobal is passed as a 64-bit integer, not a pointer, so a handle obtained elsewhere
        /// must be converted to long before the call.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = ((Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long)));
            var ____result = __call(this.__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Each option has a getter and a setter in adjacent slots, getter first: KeepLines uses 13
        /// and 14, WritePictures 15 and 16, and so on up to PaperHeight at 27 and 28.
        /// </summary>
        public override unsafe bool GetKeepLines()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            // Boolean getters pass ret by reference and let the delegate's marshalling convert the
            // native value. If the call fails, the exception stops ret from being returned.
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        /// <summary>
        /// Setters pass the value directly and return nothing. A value the native side rejects
        /// surfaces only as an exception from the HRESULT check.
        /// </summary>
        public override unsafe void PutKeepLines(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe bool GetWritePictures()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[15];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutWritePictures(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe bool GetWrapTextInBlock()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[17];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutWrapTextInBlock(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe bool GetWriteRunningTitles()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[19];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutWriteRunningTitles(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe bool GetKeepTextColor()
        {
            bool ret = default(bool);

            var __slot = ((void**) __OriginalVTables[0])[21];
            var __call = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutKeepTextColor(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[22];
            var __call = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Enum getters pass the address of the stack local, which the native side fills with the
        /// enum's underlying integer.
        /// </summary>
        public override unsafe global::FREngine.BackgroundColorModeEnum GetBackgroundColorMode()
        {
            global::FREngine.BackgroundColorModeEnum ret = default(global::FREngine.BackgroundColorModeEnum);

            var __slot = ((void**) __OriginalVTables[0])[23];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr)));
            // Taking &ret is possible because ret is a local of a blittable type in an unsafe
            // method, so it cannot move during the call.
            var ____result = __call(this.__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutBackgroundColorMode(global::FREngine.BackgroundColorModeEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[24];
            var __call = ((Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// The width is an int read through slot 25. This wrapper applies no range or unit check,
        /// so any limits are enforced natively through the HRESULT.
        /// </summary>
        public override unsafe int GetPaperWidth()
        {
            int ret = default(int);

            var __slot = ((void**) __OriginalVTables[0])[25];
            var __call = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        /// <summary>
        /// Stores the width through slot 26. The value reaches the native side unchanged.
        /// </summary>
        public override unsafe void PutPaperWidth(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[26];
            var __call = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe int GetPaperHeight()
        {
            int ret = default(int);

            var __slot = ((void**) __OriginalVTables[0])[27];
            var __call = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(____result);
            return ret;
        }

        public override unsafe void PutPaperHeight(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[28];
            var __call = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Reads the nested picture settings object through slot 29. Zero becomes null.
        /// </summary>
        public override unsafe global::FREngine.PictureExportParams GetPictureExportParams()
        {
            global::FREngine.PictureExportParams ret = null;

            var __slot = ((void**) __OriginalVTables[0])[29];
            var __ptr_ret = new __IntPtr();
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, new __IntPtr(&__ptr_ret));
            Marshal.ThrowExceptionForHR(____result);
            // The pointer is wrapped as an IPictureExportParams and cast through object to
            // PictureExportParams. That cast throws InvalidCastException if the created wrapper
            // does not derive from PictureExportParams.
            ret = __ptr_ret == __IntPtr.Zero ? null : (global::FREngine.PictureExportParams) (object) global::FREngine.IPictureExportParams.__CreateInstance(__ptr_ret);
            return ret;
        }

        /// <summary>
        /// Reads the nested metadata settings through slot 30, with the same null handling and the
        /// same cast through object as the picture settings getter.
        /// </summary>
        public override unsafe global::FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams()
        {
            global::FREngine.DocumentContentInfoWritingParams ret = null;

            var __slot = ((void**) __OriginalVTables[0])[30];
            var __ptr_ret = new __IntPtr();
            var __call = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, new __IntPtr(&__ptr_ret));
            Marshal.ThrowExceptionForHR(____result);
            ret = __ptr_ret == __IntPtr.Zero ? null : (global::FREngine.DocumentContentInfoWritingParams) (object) global::FREngine.IDocumentContentInfoWritingParams.__CreateInstance(__ptr_ret);
            return ret;
        }

        /// <summary>
        /// XML save and load use their own slots, 31 and 32, separate from the file methods in
        /// slots 9 and 10.
        /// </summary>
        public override unsafe void SaveToXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[31];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override unsafe void LoadFromXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[32];
            var __call = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var ____result = __call(this.__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Calls AddRef in slot 1 and returns the count reported by the native side. It passes
        /// __Instance without __PointerAdjustment, which gives the same address because the
        /// adjustment is always 0 here.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __call = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));

            var __ret = __call(this.__Instance);
            return (__ret);
        }

        /// <summary>
        /// Calls Release in slot 2, dropping one native reference, and returns the count reported
        /// by the native side.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __call = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));

            var __ret = __call(this.__Instance);
            return (__ret);
        }

        /// <summary>
        /// Suppressing finalization after an explicit dispose stops the finalizer from running
        /// Dispose(false) and calling Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases this wrapper's native reference before the base class cleanup. Both the
        /// explicit path and the finalizer path run this step, because disposing is only forwarded
        /// to the base.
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
        /// Runs only if Dispose() was never called, and releases the native reference through the
        /// same Dispose path.
        /// </summary>
        ~IPPTExportParamsInternal()
        {
            Dispose(false);
        }
    }
}
