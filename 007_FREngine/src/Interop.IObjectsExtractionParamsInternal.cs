/*
 * Wraps a native object and calls its methods through raw virtual-table slots. Each member reads a
 * function pointer at a fixed byte offset from the saved table and turns it into a delegate. It
 * calls that delegate with the instance pointer and converts a failing HRESULT into an exception.
 * Getters pass the address of a local that the native side fills in, setters pass the value
 * directly, and interface results come back as raw pointers that are wrapped only when non-null.
 * Construction records the instance and its table pointer, and every disposal path calls Release
 * before handing over to the base class.
 */
namespace FREngine
{
    using System.Runtime.InteropServices;
    using __IntPtr = global::System.IntPtr;
    #pragma warning disable 1591

    /// <summary>
    /// Overrides each ObjectsExtractionParams member with a call into the native object. All calls
    /// depend on __OriginalVTables[0] and __Instance, which the constructors set before any method
    /// can run.
    /// </summary>
    internal unsafe class IObjectsExtractionParamsInternal : global::FREngine.ObjectsExtractionParams, global::System.IDisposable
    {
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Offsets assume 8-byte table entries, so 56 selects entry index 7 (56 / 8). Each
            // later getter and setter pair moves on by 8, from 64 up to 256.
            var __slot = *(void**)((long) __OriginalVTables[0] + 56);
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null at this point, so __retPtr always starts as Zero. The native
            // call then writes the interface pointer into it through the address passed on the
            // next line.
            __IntPtr __retPtr = ReferenceEquals(__ret, null) ? __IntPtr.Zero : __ret.__Instance;
            // __PointerAdjustment is set to 0 by the pointer constructor, so this is the same
            // address as __Instance.
            var ___ret = ___GetApplicationDelegate((__Instance + __PointerAdjustment), new __IntPtr(&__retPtr));
            // Throws only for a failure HRESULT (negative value). Success codes, including
            // non-zero ones, fall through and the out value is used as written.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer from the native side yields null rather than a wrapper around address
            // zero.
            __ret = __retPtr == __IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override unsafe bool GetProhibitColorImage()
        {
            // The false default is what is returned if the native call succeeds without writing
            // the out value.
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 64);
            var ___GetProhibitColorImageDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // ref passes the address of the local __ret, which the native method overwrites with
            // the current setting.
            var ___ret = ___GetProhibitColorImageDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutProhibitColorImage(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 72);
            var ___PutProhibitColorImageDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            // A failure HRESULT from the native setter surfaces here as an exception, so a
            // rejected value is never silently ignored.
            var ___ret = ___PutProhibitColorImageDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetFastObjectsExtraction()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 80);
            var ___GetFastObjectsExtractionDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetFastObjectsExtractionDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutFastObjectsExtraction(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 88);
            var ___PutFastObjectsExtractionDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutFastObjectsExtractionDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetRemoveTexture()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 96);
            var ___GetRemoveTextureDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetRemoveTextureDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutRemoveTexture(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 104);
            var ___PutRemoveTextureDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutRemoveTextureDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetRemoveGarbage()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 112);
            var ___GetRemoveGarbageDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetRemoveGarbageDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutRemoveGarbage(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 120);
            var ___PutRemoveGarbageDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutRemoveGarbageDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetDetectPorousText()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 128);
            var ___GetDetectPorousTextDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetDetectPorousTextDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutDetectPorousText(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 136);
            var ___PutDetectPorousTextDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutDetectPorousTextDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetDetectMatrixPrinter()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 144);
            var ___GetDetectMatrixPrinterDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetDetectMatrixPrinterDelegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutDetectMatrixPrinter(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 152);
            var ___PutDetectMatrixPrinterDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutDetectMatrixPrinterDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe global::FREngine.SourceContentReuseModeEnum GetSourceContentReuseMode()
        {
            // default gives the enum's zero value, which is returned unchanged if the native call
            // succeeds without writing.
            FREngine.SourceContentReuseModeEnum __ret = default(global::FREngine.SourceContentReuseModeEnum);
            var __slot = *(void**)((long) __OriginalVTables[0] + 160);
            var ___GetSourceContentReuseModeDelegate = (Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnumPtr));
            // Unlike the bool getters, this passes a raw pointer to the local instead of a ref
            // argument, matching the pointer-typed delegate.
            var ___ret = ___GetSourceContentReuseModeDelegate((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutSourceContentReuseMode(global::FREngine.SourceContentReuseModeEnum Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 168);
            var ___PutSourceContentReuseModeDelegate = (Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnum));
            // The enum is passed by value with no range check on the managed side, so any
            // validation happens in the native method.
            var ___ret = ___PutSourceContentReuseModeDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 176);
            var ___SaveToFileDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The path string goes straight to the delegate, so how it is converted to native
            // characters is governed by the delegate type's declaration.
            var ___ret = ___SaveToFileDelegate((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 184);
            var ___LoadFromFileDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Load and save use adjacent slots (184 and 176), so they must stay in the same order
            // as the native table.
            var ___ret = ___LoadFromFileDelegate((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public override unsafe global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            var __slot = *(void**)((long) __OriginalVTables[0] + 192);
            var ___SaveToMemoryDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Same out-pointer pattern as GetApplication: starts at Zero and is filled in by the
            // native call.
            __IntPtr __retPtr = ReferenceEquals(__ret, null) ? __IntPtr.Zero : __ret.__Instance;
            var ___ret = ___SaveToMemoryDelegate((__Instance + __PointerAdjustment), new __IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            // The returned handle is wrapped only when non-zero, so callers must handle a null
            // result after a successful call.
            __ret = __retPtr == __IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 200);
            var ___LoadFromMemoryDelegate = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            // The memory handle is passed as a 64-bit integer value, not as a managed object, so
            // no marshalling or pinning is involved.
            var ___ret = ___LoadFromMemoryDelegate((__Instance + __PointerAdjustment), HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void CopyFrom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::FREngine.ObjectsExtractionParams @From)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 208);
            var ___CopyFromDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null source is sent as a zero pointer, and whether that is accepted is decided by
            // the native method through its HRESULT.
            var ___ret = ___CopyFromDelegate((__Instance + __PointerAdjustment), ReferenceEquals(@From, null) ? __IntPtr.Zero : @From.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetProhibitDottedSeparators()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 216);
            var ___GetProhibitDottedSeparatorsDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetProhibitDottedSeparatorsDelegate((__Instance + __PointerAdjustment), ref __ret);
            // Reading this option works the same way as the other bool getters; only the slot
            // offset differs.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutProhibitDottedSeparators(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 224);
            var ___PutProhibitDottedSeparatorsDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutProhibitDottedSeparatorsDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetEnableAggressiveTextExtraction()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 232);
            var ___GetEnableAggressiveTextExtractionDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetEnableAggressiveTextExtractionDelegate((__Instance + __PointerAdjustment), ref __ret);
            // Any failure code from the native getter is raised before the possibly unwritten
            // default is returned.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutEnableAggressiveTextExtraction(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 240);
            var ___PutEnableAggressiveTextExtractionDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutEnableAggressiveTextExtractionDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetDetectInvertedZones()
        {
            bool __ret = false;
            var __slot = *(void**)((long) __OriginalVTables[0] + 248);
            var ___GetDetectInvertedZonesDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetDetectInvertedZonesDelegate((__Instance + __PointerAdjustment), ref __ret);
            // Slot 248 is the last getter in the table that this class uses.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutDetectInvertedZones(bool Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 256);
            var ___PutDetectInvertedZonesDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            // Slot 256 is the highest offset used here.
            var ___ret = ___PutDetectInvertedZonesDelegate((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public virtual unsafe uint AddRef()
        {
            // Offset 8 is entry index 1 of the table, reached without any pointer adjustment.
            var __slot = *(void**)((long) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Passes __Instance directly, not __Instance + __PointerAdjustment. The two are equal
            // only while the adjustment stays 0. The returned count is passed through and no
            // HRESULT check applies.
            return ___AddRefDelegate(__Instance);
        }

        public virtual unsafe uint Release()
        {
            // Offset 16 is entry index 2. Like AddRef, its result is a count rather than an
            // HRESULT, so nothing is thrown here.
            var __slot = *(void**)((long) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            return ___ReleaseDelegate(__Instance);
        }

        // Internal constructor to wrap native objects.
        internal unsafe IObjectsExtractionParamsInternal(global::FREngine.IObjectsExtractionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the unmanaged copy made by __CopyValue as belonging to this wrapper.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address, so later lookups of that pointer
            // find this object. A second wrapper at the same address replaces the entry.
            global::FREngine.IObjectsExtractionParams.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IObjectsExtractionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Keeping this at 0 makes the adjusted pointer used by the interface methods equal the
            // raw instance pointer.
            __PointerAdjustment = 0;
            // The next statement reads the first pointer-sized word at this address as the table
            // pointer. The native memory must therefore already hold a valid object layout when
            // this constructor runs.
            __Instance = new global::System.IntPtr(native);
            // Virtual table pointers have to be saved for each qualification chain.
            __OriginalVTables = new void*[] { *(void**)((__IntPtr) native + 0) };
        }

        public override void Dispose()
        {
            // Passing true marks an explicit call, and suppressing finalization stops the
            // finalizer from running Dispose(false) and calling Release a second time.
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first on both the explicit and the finalizer path, so the native
            // reference count drops however disposal was reached.
            if (!__released)
            {
                __released = true;
                Release();
            }
            // Base cleanup follows only after the native reference has been released.
            base.Dispose(disposing);
        }

        ~IObjectsExtractionParamsInternal()
        {
            // Passing false signals finalizer context, though this class's Dispose(bool) still
            // calls Release in that case.
            Dispose(false);
        }

        private static unsafe void* __CopyValue(global::FREngine.IObjectsExtractionParams.__Internal native)
        {
            // Allocates an unmanaged block exactly the size of the __Internal struct. The address
            // of this block becomes the native pointer handed to the other constructor.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IObjectsExtractionParams.__Internal));
            *(global::FREngine.IObjectsExtractionParams.__Internal*) ret = native;
            // Returns a raw pointer to the copy. The constructor then reads the copy's first word
            // as the table pointer, so the struct's first field must hold it.
            return ret.ToPointer();
        }
    }
}
