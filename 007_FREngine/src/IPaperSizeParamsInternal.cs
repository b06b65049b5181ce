#pragma warning disable CS0108

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Wrapper over one native paper size object. Its vtable layout is the same as the encryption
    /// wrapper's: AddRef at slot 1, Release at slot 2 and the engine getter at slot 7, followed by
    /// three getter and setter pairs at slots 8 to 13.
    /// </summary>
    internal unsafe class IPaperSizeParamsInternal : global::FREngine.PaperSizeParams, IDisposable
    {
        /// <summary>
        /// Copies the struct value into unmanaged memory of exactly its size, giving the wrapper a
        /// fixed address to store as __Instance.
        /// </summary>
        private static unsafe void* __CopyValue(IPaperSizeParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPaperSizeParams.__Internal));
            *(IPaperSizeParams.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        internal IPaperSizeParamsInternal(IPaperSizeParams.__Internal native, bool skipVTables = false) : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Marks the copied memory as owned by this wrapper and maps its address to this object
            // in NativeToManagedMap, replacing any earlier entry for that address.
            IPaperSizeParams.NativeToManagedMap[__Instance] = (IPaperSizeParams) this;
        }
        
        internal IPaperSizeParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first word of the native object is read as its vtable pointer, and all later
            // calls rely on this saved copy.
            __OriginalVTables = new void*[]{ *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Returns the owning engine through slot 7, or null when the native side leaves the output
        /// pointer zero. The out pointer starts as zero because __ret is null.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var __slot = *((void**) __OriginalVTables[0] + 7);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___arg0 = __ret is null ? new global::System.IntPtr(null) : __ret.__Instance;
            var __arg0 = new IntPtr(&___arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0 == IntPtr.Zero ? null : (global::FREngine.IEngine) IEngine.__CreateInstance(___arg0, false);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>自定义纸张高度</para>
        /// </summary>
        public override unsafe int GetPaperHeight()
        {
            int __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 8);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_intPtr));
            // An explicit pointer to __ret is passed, and the native getter at slot 8 writes the
            // height into it. The width getter at slot 10 does the same.
            int *___ret = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, ___ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>自定义纸张高度</para>
        /// </summary>
        public override unsafe void PutPaperHeight(int Value)
        {
            // Slot 9 sets the custom height. This wrapper checks no range or sign on the int and
            // leaves that to the native object.
            var __slot = *((void**) __OriginalVTables[0] + 9);
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_int));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>自定义纸张宽度</para>
        /// </summary>
        public override unsafe int GetPaperWidth()
        {
            int __ret = default;
            // Slot 10 reads the custom width, which is separate from the height pair at slots 8/9.
            var __slot = *((void**) __OriginalVTables[0] + 10);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_intPtr));
            int *___ret = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, ___ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>自定义纸张宽度</para>
        /// </summary>
        public override unsafe void PutPaperWidth(int Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 11);
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_int));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>纸张尺寸模式</para>
        /// </summary>
        public override unsafe global::FREngine.PaperSizeModeEnum GetPaperSizeMode()
        {
            // Reads the size mode enum through slot 12, starting from the enum's default value
            // until the native side writes to it.
            global::FREngine.PaperSizeModeEnum __ret = default;
            var __slot = *((void**) __OriginalVTables[0] + 12);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnumPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnumPtr));
            var __result0 = __call(__Instance + __PointerAdjustment, &__ret);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>属性</para>
        /// <para>纸张尺寸模式</para>
        /// </summary>
        public override unsafe void PutPaperSizeMode(global::FREngine.PaperSizeModeEnum Value)
        {
            var __slot = *((void**) __OriginalVTables[0] + 13);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnum) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnum));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
            if (__result0 < 0) Marshal.ThrowExceptionForHR(__result0);
        }

    /// <summary>
    /// Slot 1 adds a native reference and returns the new count with no HRESULT check.
    /// </summary>
    public virtual unsafe uint AddRef()
        {
            var __slot = *((void**) __OriginalVTables[0] + 1);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 removes a native reference. After the count reaches zero, __Instance must not be
        /// used.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = *((void**) __OriginalVTables[0] + 2);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the native reference before the base cleanup runs, on both the explicit and
            // the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose() suppresses finalization.
        /// </summary>
        ~IPaperSizeParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
