/*
 * Serves as the entry point for classification. It creates empty training data, a classification
 * object from a single page or a whole document, a trainer, and a model loaded from a file. Each
 * factory method calls a fixed slot of the native object's COM vtable with a pointer to a local
 * that the native call fills with a new interface pointer. It throws on a failing HRESULT, then
 * wraps that pointer with the matching type's factory. The training data and trainer it returns
 * are what ITrainer's TrainModel combines. Lifetime is handled by one native Release on dispose or
 * finalization.
 */
using System;
using System.Runtime.InteropServices;
using TYPEATTR=System.Runtime.InteropServices.ComTypes.TYPEATTR;
using FUNCDESC=System.Runtime.InteropServices.ComTypes.FUNCDESC;
using ELEMDESC=System.Runtime.InteropServices.ComTypes.ELEMDESC;
using VARDESC=System.Runtime.InteropServices.ComTypes.VARDESC;
using VarEnum=System.Runtime.InteropServices.VarEnum;
using System.Security;

namespace FREngine
{
    internal unsafe class IClassificationEngineInternal : IClassificationEngine, System.IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory sized to the native struct and copies the struct there.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IClassificationEngine.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IClassificationEngine.__Internal));
            *(FREngine.IClassificationEngine.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The wrapper owns that copy and registers itself under its address in
        /// IClassificationEngine's map.
        /// </summary>
        internal IClassificationEngineInternal(FREngine.IClassificationEngine.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IClassificationEngine.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer and caches the vtable pointer stored in its first word.
        /// </summary>
        internal IClassificationEngineInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override unsafe FREngine.ITrainingData CreateTrainingData()
        {
            var __ret = default(FREngine.ITrainingData);
            // Uses slot 7, at byte offset 56; the other factory methods follow in slots 8 to 11.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // __ret is null, so native code always starts with a null out pointer.
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            // A null result stays null; anything else is wrapped as ITrainingData.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.ITrainingData.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe FREngine.IClassificationObject CreateObjectFromPage(FREngine.FRPage Page)
        {
            var __ret = default(FREngine.IClassificationObject);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // A null page is passed as a null pointer, and only a failing HRESULT from native code
            // turns that into an exception.
            var __arg0 = Page == null ? IntPtr.Zero : Page.__Instance;
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            // The page's native instance is the input, and the new object's pointer comes back
            // through __ptr1.
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0, __ptr1);
        Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IClassificationObject.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Same as CreateObjectFromPage, but goes through slot 9 and takes a whole document.
        /// </summary>
        public override unsafe FREngine.IClassificationObject CreateObjectFromDocument(FREngine.FRDocument Document)
        {
            var __ret = default(FREngine.IClassificationObject);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            var __arg0 = Document == null ? IntPtr.Zero : Document.__Instance;
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0, __ptr1);
        Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IClassificationObject.__CreateInstance(__arg1);
            return __ret;
        }

        public override unsafe FREngine.ITrainer CreateTrainer()
        {
            var __ret = default(FREngine.ITrainer);
            // Uses slot 10, at byte offset 80.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            // Wrapped through ITrainer's factory; that trainer's TrainModel takes the training
            // data made by CreateTrainingData.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.ITrainer.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe FREngine.IModel CreateModelFromFile(string FilePath)
        {
            var __ret = default(FREngine.IModel);
            // Uses slot 11, at byte offset 88.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr));
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            // The path string is handed to the delegate directly, so its conversion to native text
            // is set by the delegate's declaration. Any native failure to load it surfaces as an
            // exception from the HRESULT check.
            var __result0 = __call(__Instance + __PointerAdjustment, FilePath, __ptr1);
        Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IModel.__CreateInstance(__arg1);
            return __ret;
        }


        /// <summary>
        /// Slot 1 is IUnknown AddRef; it returns the native reference count.
        /// </summary>
        public virtual unsafe new uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 is IUnknown Release; the engine drops one native reference per call.
        /// </summary>
        public virtual unsafe new uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppresses finalization so the finalizer will not release the reference again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// The native Release runs first, then the base class cleanup.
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
        /// Releases the reference for an engine wrapper that was never disposed.
        /// </summary>
        ~IClassificationEngineInternal()
        {
            Dispose(disposing: false);
        }
    }
}
