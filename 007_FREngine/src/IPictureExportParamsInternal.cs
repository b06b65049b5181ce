/*
 * Wraps a native picture-export settings object so managed code can read and set JPEG quality,
 * colour and gray formats, resolution, colority and colour-depth correction. Each accessor reads a
 * function pointer from the vtable cached at construction, turns it into a delegate and calls it
 * on the native instance. A failing HRESULT becomes an exception. Getters pass the address of a
 * local for the native side to fill, while setters pass the value directly. Lifetime follows COM
 * reference counting: disposing or finalizing calls Release, and an explicit Dispose suppresses
 * the finalizer.
 */
namespace FREngine
{
    /// <summary>
    /// Parameters controlling picture export.
    /// </summary>
    internal unsafe class IPictureExportParamsInternal : PictureExportParams, IDisposable
    {
        /// <summary>
        /// Copies the native struct into unmanaged memory allocated here and returns its address,
        /// so the pointer constructor has an address to wrap that this wrapper controls.
        /// </summary>
        private static void* __CopyValue(IPictureExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPictureExportParams.__Internal));
            *(IPictureExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Because the copy was allocated here, the wrapper is marked as owning it. It is
        /// registered in the shared native-to-managed map under the instance address, so later
        /// lookups of that pointer return this object.
        /// </summary>
        internal IPictureExportParamsInternal(IPictureExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IPictureExportParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it. The first pointer-sized word of a
        /// COM-style object is its vtable pointer, so it is read once into __OriginalVTables and
        /// every method below indexes that cached table. __PointerAdjustment stays 0, so the
        /// interface pointer is the instance address itself.
        /// </summary>
        internal IPictureExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Returns the owning engine, or null when the native call yields a null pointer. Vtable
        /// offsets step by 8 bytes, one function pointer per slot in a 64-bit process, so offset 56
        /// is slot 7. From there the properties follow in pairs, getter then setter.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __result0 = ___delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // ThrowExceptionForHR throws only for failure codes (negative HRESULTs). Success
            // codes, including nonzero ones, fall through.
            Marshal.ThrowExceptionForHR(__result0);
            var __retObject = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __retObject;
        }

        /// <summary>
        /// The native method writes through the pointer to __ret, which is returned only after the
        /// HRESULT check. On failure the exception means the default 0 is never handed back.
        /// </summary>
        public override unsafe int GetJpegQuality()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// The value is passed as-is with no managed range check, so any rejection by the native
        /// object surfaces as an exception from the HRESULT check.
        /// </summary>
        public override unsafe void PutJpegQuality(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 72);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetColorPictureFormats()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 80);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutColorPictureFormats(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetGrayPictureFormats()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 96);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutGrayPictureFormats(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 104);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetResolution()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 112);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutResolution(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 120);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Colority is exchanged as the enum type itself, so the native side writes its raw value
        /// straight into __ret.
        /// </summary>
        public override unsafe global::FREngine.PictureColorityModeEnum GetColority()
        {
            var __ret = new global::FREngine.PictureColorityModeEnum();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 128);
            var ___delegate = (Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutColority(global::FREngine.PictureColorityModeEnum Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 136);
            var ___delegate = (Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Unlike the other getters, the result is passed by ref, and the delegate's marshaller
        /// writes the native value back into __ret.
        /// </summary>
        public override unsafe bool GetCorrectColorDepth()
        {
            var __ret = new bool();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 144);
            var ___delegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutCorrectColorDepth(bool Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 152);
            var ___delegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Calls slot 1 (offset 8), the COM AddRef, and returns the reference count the native
        /// object reports. Nothing in this class calls it, so a caller that does must pair it with
        /// an extra Release.
        /// </summary>
        public unsafe virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8);
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Calls slot 2 (offset 16), the COM Release. It is the only place this wrapper gives up
        /// its reference, and Dispose(bool) relies on it.
        /// </summary>
        public unsafe virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16);
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from running Dispose(false) and calling Release a
        /// second time on the same reference.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native reference on both the Dispose and finalizer paths, before the base
        /// class does its own cleanup.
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
        /// Releases the reference for wrappers that are never disposed explicitly, when the garbage
        /// collector finalizes them.
        /// </summary>
        ~IPictureExportParamsInternal() => Dispose(false);
    }
}
