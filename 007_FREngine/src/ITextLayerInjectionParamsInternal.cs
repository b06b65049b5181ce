/*
 * Exposes a native PDF text-layer settings object through overrides of TextLayerInjectionParams,
 * each of which reads or writes one setting on the native side. Construction captures the native
 * pointer and snapshots its method table. Every getter or setter then fetches the function pointer
 * at a fixed offset in that table, calls it with the instance pointer, and converts a failing
 * status into an exception through Marshal.ThrowExceptionForHR. Getters receive their value
 * through a pointer or reference to a local, so the value returned is whatever the native method
 * wrote. Disposal, explicit or from the finalizer, releases the native reference before the base
 * class cleans up.
 */
namespace FREngine
{
    #region Dependencies

    using System;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// Its settings are all flags or an enum, so apart from GetApplication no call here creates
    /// further wrapper objects.
    /// </summary>
    internal unsafe class ITextLayerInjectionParamsInternal : TextLayerInjectionParams, IDisposable
    {
        /// <summary>
        /// Places a by-value struct in AllocHGlobal memory sized for it, giving the wrapper an
        /// unmanaged address to use as __Instance.
        /// </summary>
        private static unsafe void* __CopyValue(ITextLayerInjectionParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof (ITextLayerInjectionParams.__Internal));
            *(global::FREngine.ITextLayerInjectionParams.__Internal*) ret = native;
    
            return ret.ToPointer();
        }

        /// <summary>
        /// Copies first, then runs the pointer constructor, then takes ownership and registers;
        /// registration needs __Instance, which only the pointer constructor sets.
        /// </summary>
        internal ITextLayerInjectionParamsInternal(ITextLayerInjectionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Maps the native address to this wrapper in
            // ITextLayerInjectionParams.NativeToManagedMap.
            ITextLayerInjectionParams.NativeToManagedMap[__Instance] = (ITextLayerInjectionParams) this;
        }

        /// <summary>
        /// Adopts a pointer as it is, with no copy, ownership flag or map entry.
        /// </summary>
        internal ITextLayerInjectionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Snapshot of the method table pointer stored in the object's first word; all calls
            // below use it.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        #region Virtual table invocations

        #region ITextLayerInjectionParams

        /// <summary>
        /// The native method writes an interface pointer into __arg1, and zero maps to null instead
        /// of a wrapper.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 56);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine) __ret).__Instance;
            var __arg1Ref = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1Ref);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Each getter sits at the lower offset of its pair and the setter 8 bytes above (64 get,
        /// 72 put), the reverse of the put-then-get order in the document-processing table, so
        /// offsets cannot be copied between the two.
        /// </summary>
        public override unsafe bool GetWriteCorrectedImage()
        {
            bool __ret = default;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 64);
            var __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ptr = __Instance + __PointerAdjustment;
            // The flag is written into __ret by reference; a failing status throws before it is
            // returned.
            var ___ret = __call((IntPtr) __ptr, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Forwards the flag unchanged; the delegate signature decides how it is marshaled.
        /// </summary>
        public override unsafe void PutWriteCorrectedImage(bool Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 72);
            var __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_bool));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteTaggedPDF()
        {
            bool __ret = default;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 80);
            var __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteTaggedPDF(bool Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 88);
            var __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_bool));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetPerformRecognition()
        {
            bool __ret = default;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 96);
            var __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutPerformRecognition(bool Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 104);
            var __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_bool));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The enum getter passes the address of a local instead of a ref argument; __ret is
        /// returned only after the status check passes.
        /// </summary>
        public override unsafe global::FREngine.PDFAComplianceModeEnum GetPDFAComplianceMode()
        {
            global::FREngine.PDFAComplianceModeEnum __ret = default;
            global::FREngine.PDFAComplianceModeEnum* __retPtr = &__ret;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 112);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __retPtr);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// The enum value is passed directly with no range check on the managed side, so any
        /// numeric value of PDFAComplianceModeEnum reaches the native method.
        /// </summary>
        public override unsafe void PutPDFAComplianceMode(global::FREngine.PDFAComplianceModeEnum Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 120);
            var __call = (Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Same boolean get/put pattern at offsets 128 and 136, the last pair in this table.
        /// </summary>
        public override unsafe bool GetAllowChangePDFAView()
        {
            bool __ret = default;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 128);
            var __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutAllowChangePDFAView(bool Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 136);
            var __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_bool));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        #endregion

        /// <summary>
        /// AddRef and Release use offsets 8 and 16 on __Instance without the pointer adjustment and
        /// return the count as it is, with no exception conversion.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_uint_IntPtr));
            var __ptr = __Instance;
            var ___ret = __call((IntPtr) __ptr);
            return ___ret;
        }

        public virtual unsafe uint Release()
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 16);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_uint_IntPtr));
            var __ptr = __Instance;
            var ___ret = __call((IntPtr) __ptr);
            return ___ret;
        }

        #endregion

        /// <summary>
        /// Suppressing finalization after the explicit path keeps Release from running again from
        /// the finalizer.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is released before base disposal, on both the disposing and the
            // finalizer paths.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for wrappers that were not disposed explicitly.
        /// </summary>
        ~ITextLayerInjectionParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
