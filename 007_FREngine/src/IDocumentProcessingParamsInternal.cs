/*
 * Wraps a native document-processing settings object so .NET callers can read and write its
 * settings through overridden DocumentProcessingParams methods. A constructor records the native
 * pointer and snapshots its first word as the method table. Every wrapper method then reads a
 * function pointer at a fixed byte offset from that table, turns it into a delegate, calls it with
 * the instance pointer plus any argument, and passes the returned status code to
 * Marshal.ThrowExceptionForHR. Getters that return objects receive a native pointer through an out
 * slot and wrap it in a new managed object, or return null for zero. Dispose and the finalizer
 * both call Release before handing off to the base class.
 */
namespace FREngine
{
    #region Dependencies

    using System;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// Binds the abstract DocumentProcessingParams surface to a live native object; every override
    /// forwards to the method table captured at construction, so the wrapper holds no setting
    /// values of its own.
    /// </summary>
    internal unsafe class IDocumentProcessingParamsInternal : DocumentProcessingParams, IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into unmanaged memory from AllocHGlobal, so the wrapper
        /// points at its own block instead of a stack copy; the block is sized to the struct, so
        /// one assignment fills it.
        /// </summary>
        private static unsafe void* __CopyValue(IDocumentProcessingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof (IDocumentProcessingParams.__Internal));
            *(global::FREngine.IDocumentProcessingParams.__Internal*) ret = native;
    
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a struct handed over by value: it is first copied to unmanaged memory, then the
        /// pointer constructor runs, and only afterwards is ownership flagged and the wrapper
        /// registered.
        /// </summary>
        internal IDocumentProcessingParamsInternal(IDocumentProcessingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The copied block belongs to this wrapper, not to the caller.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address in NativeToManagedMap; this must
            // follow the pointer constructor, which is what sets __Instance.
            IDocumentProcessingParams.NativeToManagedMap[__Instance] = (IDocumentProcessingParams) this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying or registering it; base(null) leaves
        /// all setup to the lines below.
        /// </summary>
        internal IDocumentProcessingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // No offset is applied, so every call passes the object pointer unchanged.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the native object, its method table, once;
            // every call below indexes this snapshot rather than re-reading the object.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        #region Virtual table invocations

        #region IDocumentProcessingParams

        /// <summary>
        /// Retrieves the owning engine: the native method writes an interface pointer into __arg1
        /// through __arg1Ref, and a zero result comes back as null rather than as an empty wrapper.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            void* __slot = __OriginalVTables[0];
            // Offsets step by 8 in declaration order through this interface's methods, from 56
            // here up to 144 for CopyFrom; each must match the native table's layout, since a
            // wrong offset calls an unrelated function with the same arguments.
            var __slotValue = *(void**) ((IntPtr) __slot + 56);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so __arg1 always starts at zero before the native call
            // fills it.
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine) __ret).__Instance;
            var __arg1Ref = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1Ref);
            // A failing status throws here, before __arg1 is read, so a partly written out value
            // never reaches the caller; success codes fall through.
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Passes the settings object's native pointer; a null argument is sent as a zero pointer,
        /// and the native side decides whether that is accepted.
        /// </summary>
        public override unsafe void PutPageProcessingParams(global::FREngine.PageProcessingParams Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 64);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = Value is null ? global::System.IntPtr.Zero : ((global::FREngine.PageProcessingParams)Value).__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe global::FREngine.PageProcessingParams GetPageProcessingParams()
        {
            global::FREngine.PageProcessingParams __ret = null;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 72);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.PageProcessingParams) __ret).__Instance;
            var __arg1Ref = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1Ref);
            Marshal.ThrowExceptionForHR(___ret);
            // The wrapper is built through IPageProcessingParams.__CreateInstance and cast to the
            // public PageProcessingParams type returned here.
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.PageProcessingParams) global::FREngine.IPageProcessingParams.__CreateInstance(__arg1);
            return __ret;
        }

        public override unsafe void PutPerformSynthesis(bool Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 80);
            var __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_bool));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// __ret is passed by reference so the native method writes the flag into it; on a failing
        /// status the exception replaces the return.
        /// </summary>
        public override unsafe bool GetPerformSynthesis()
        {
            bool __ret = default;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 88);
            var __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutSynthesisParamsForDocument(global::FREngine.SynthesisParamsForDocument Value)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 96);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = Value is null ? global::System.IntPtr.Zero : ((global::FREngine.SynthesisParamsForDocument)Value).__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Same out-pointer pattern as GetPageProcessingParams, with the result wrapped through
        /// ISynthesisParamsForDocument.__CreateInstance.
        /// </summary>
        public override unsafe global::FREngine.SynthesisParamsForDocument GetSynthesisParamsForDocument()
        {
            global::FREngine.SynthesisParamsForDocument __ret = null;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 104);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.SynthesisParamsForDocument) __ret).__Instance;
            var __arg1Ref = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1Ref);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.SynthesisParamsForDocument) global::FREngine.ISynthesisParamsForDocument.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// SaveToFile and LoadFromFile share one delegate type and pass Path as given; the string
        /// conversion is governed by Func_int_IntPtr_charPtr, and any native failure surfaces as an
        /// exception.
        /// </summary>
        public override unsafe void SaveToFile(string Path)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 112);
            var __call = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 120);
            var __call = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Returns the saved settings as a handle wrapper built from the native out pointer, or
        /// null when the native side writes zero.
        /// </summary>
        public override unsafe global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 128);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IHandle) __ret).__Instance;
            var __arg1Ref = new global::System.IntPtr(&__arg1);
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1Ref);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// HGlobal is forwarded as a 64-bit integer rather than a pointer type, so the caller
        /// supplies the raw memory handle value.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 136);
            var __call = (Delegates.Func_int_IntPtr_long)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_long));
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Copies settings from another wrapper into this native object by passing that wrapper's
        /// native pointer; null becomes a zero pointer.
        /// </summary>
        public override unsafe void CopyFrom(global::FREngine.DocumentProcessingParams From)
        {
            void* __slot = __OriginalVTables[0];
            var __slotValue = *(void**) ((IntPtr) __slot + 144);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slotValue), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = From is null ? global::System.IntPtr.Zero : ((global::FREngine.DocumentProcessingParams)From).__Instance;
            var __ptr = __Instance + __PointerAdjustment;
            var ___ret = __call((IntPtr) __ptr, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        #endregion

        /// <summary>
        /// AddRef and Release call the table at offsets 8 and 16 on __Instance without
        /// __PointerAdjustment and return the native count unchanged; they skip the status check
        /// because the result is a count, not a status code.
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
        /// Runs the release path and suppresses the finalizer, so Release is not called a second
        /// time from it.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base class disposes, while __Instance and the method table
            // snapshot are still in place, and it runs for both explicit disposal and
            // finalization, at most once per wrapper.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Finalizer fallback for wrappers that were never disposed; it takes the same path with
        /// disposing set to false.
        /// </summary>
        ~IDocumentProcessingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
