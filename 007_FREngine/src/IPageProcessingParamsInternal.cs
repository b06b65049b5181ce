/*
 * Wraps a native page-processing settings object by calling its functions directly through its
 * virtual function table. Each getter or setter reads a function pointer from a fixed slot of the
 * table captured at construction, turns it into a delegate, and calls it with the native object
 * pointer plus one argument. A failing HRESULT becomes an exception. Getters that return objects
 * receive a native interface pointer through an out-slot and wrap it with the matching
 * __CreateInstance, giving null for a zero pointer. Lifetime follows COM reference counting:
 * Dispose and the finalizer both go through Dispose(bool), which calls Release on the native
 * object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Concrete PageProcessingParams whose members all dispatch to the native object at __Instance.
    /// The vtable slot numbers below must match the native interface layout exactly, because a
    /// wrong index calls an unrelated function with the wrong signature.
    /// </summary>
    internal unsafe class IPageProcessingParamsInternal : PageProcessingParams, IDisposable
    {
        /// <summary>
        /// Copies a native struct by value into a new block of unmanaged memory of exactly its size
        /// and returns the address, so the wrapper points at memory that outlives the caller's
        /// copy.
        /// </summary>
        private static void* __CopyValue(IPageProcessingParams.__Internal native)
        {
            // AllocHGlobal throws OutOfMemoryException when the block cannot be allocated, so no
            // zero pointer reaches the assignment below.
            var ret = Marshal.AllocHGlobal(sizeof(IPageProcessingParams.__Internal));
            *(IPageProcessingParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a private copy of the struct rather than over an existing native
        /// pointer. The copy is made before the pointer constructor runs, so that constructor reads
        /// the vtable from the copied memory.
        /// </summary>
        internal IPageProcessingParamsInternal(IPageProcessingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copied memory as belonging to this wrapper, which wrappers made by the
            // pointer constructor alone are not.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address, so code that later meets the same
            // pointer can find this managed object instead of creating another one.
            IPageProcessingParams.NativeToManagedMap[__Instance] = (IPageProcessingParams) this;
        }

        /// <summary>
        /// Wraps an existing native object pointer without copying it. base(null) is passed and all
        /// state is set here.
        /// </summary>
        internal IPageProcessingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // A zero adjustment means every call below passes __Instance itself as the native this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a COM-style object is its vtable pointer. It is read
            // once here, so later calls use this captured table even if the object's first word
            // changes.
            __OriginalVTables = new void*[] { *(void**) __Instance, };

        }

        
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            // The vtable is treated as an array of pointers, so slot 7 is seven entries in, at
            // byte offset 56 with 8-byte pointers. Getters and setters for one setting sit in
            // adjacent slots, getter first, from 8 through 25.
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 7);
            // A new delegate is built from the raw function pointer on every call. The delegate
            // type fixes the native signature: an int HRESULT result, the object pointer and one
            // pointer argument.
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so the out-slot always starts as a zero pointer. If the
            // native call succeeds without writing it, the method returns null.
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            // The native side receives the address of the local __ptrRet0 and writes the returned
            // interface pointer into it.
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            // Marshal.ThrowExceptionForHR throws only for failure HRESULTs (negative values).
            // Success codes, including ones other than zero, fall through to the wrapping step.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer becomes null; otherwise the pointer is wrapped as an IEngine.
            __ret = __ptrRet0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        /// <summary>
        /// Same out-pointer pattern as GetApplication, using slot 8.
        /// </summary>
        public override ObjectsExtractionParams GetObjectsExtractionParams()
        {
            ObjectsExtractionParams __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            // The wrapper from the interface's __CreateInstance is cast explicitly to
            // ObjectsExtractionParams, so the cast throws InvalidCastException if the factory
            // returns a type that is not one.
            __ret = __ptrRet0 == IntPtr.Zero ? null : (global::FREngine.ObjectsExtractionParams) global::FREngine.IObjectsExtractionParams.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        /// <summary>
        /// Passes the new settings object's native pointer to slot 9. A null Value is sent as a
        /// zero pointer, and how the engine treats it shows up only as the HRESULT checked below.
        /// </summary>
        public override void PutObjectsExtractionParams(ObjectsExtractionParams Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 9);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        public override RecognizerParams GetRecognizerParams()
        {
            RecognizerParams __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 10);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : (global::FREngine.RecognizerParams) global::FREngine.IRecognizerParams.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        public override void PutRecognizerParams(RecognizerParams Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 11);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Boolean getters pass __ret by reference so the native function writes the value
        /// directly. __ret starts false, which is what returns if the call succeeds without
        /// writing.
        /// </summary>
        public override bool GetPerformPreprocessing()
        {
            bool __ret = false;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 12);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }
        
        /// <summary>
        /// Boolean setters pass the value directly; the delegate type decides how it is marshalled
        /// to the native side.
        /// </summary>
        public override void PutPerformPreprocessing(bool Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 13);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Slots 14 and 15 hold the preprocessing settings object, paired with the
        /// PerformPreprocessing flag in slots 12 and 13. Slots 16 to 19 and 20 to 23 follow the
        /// same flag-then-object order.
        /// </summary>
        public override PagePreprocessingParams GetPagePreprocessingParams()
        {
            PagePreprocessingParams __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 14);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : (global::FREngine.PagePreprocessingParams) global::FREngine.IPagePreprocessingParams.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        public override void PutPagePreprocessingParams(PagePreprocessingParams Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 15);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        public override bool GetPerformAnalysis()
        {
            bool __ret = false;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 16);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }
        
        public override void PutPerformAnalysis(bool Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 17);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        public override PageAnalysisParams GetPageAnalysisParams()
        {
            PageAnalysisParams __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 18);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : (global::FREngine.PageAnalysisParams) global::FREngine.IPageAnalysisParams.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        public override void PutPageAnalysisParams(PageAnalysisParams Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 19);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        public override bool GetPerformRecognition()
        {
            bool __ret = false;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 20);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }
        
        public override void PutPerformRecognition(bool Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 21);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Slot 22 follows the same out-pointer pattern, casting the wrapped result to
        /// SynthesisParamsForPage.
        /// </summary>
        public override SynthesisParamsForPage GetSynthesisParamsForPage()
        {
            SynthesisParamsForPage __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 22);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : (global::FREngine.SynthesisParamsForPage) global::FREngine.ISynthesisParamsForPage.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        public override void PutSynthesisParamsForPage(SynthesisParamsForPage Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 23);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Slots 24 and 25 read and set the colour-object flag, and slot 26 returns the related
        /// IColorObjectsProhibitingParams object.
        /// </summary>
        public override bool GetProhibitColorObjectsAtProcessing()
        {
            bool __ret = false;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 24);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }
        
        public override void PutProhibitColorObjectsAtProcessing(bool Value)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 25);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// The result is returned as the interface type directly, with no cast to a concrete class,
        /// unlike the other object getters here.
        /// </summary>
        public override IColorObjectsProhibitingParams GetColorObjectsProhibitingParams()
        {
            IColorObjectsProhibitingParams __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 26);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : global::FREngine.IColorObjectsProhibitingParams.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        /// <summary>
        /// Sends the other wrapper's native pointer to slot 27. From is read only through its
        /// __Instance, so any PageProcessingParams wrapper can be passed, and null goes as a zero
        /// pointer.
        /// </summary>
        public override void CopyFrom(PageProcessingParams From)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 27);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = From == null ? IntPtr.Zero : From.__Instance;
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// The path string is handed to the native function through the delegate's string
        /// marshalling. File errors arrive as a failing HRESULT and are thrown below.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 28);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Uses slot 29, directly after SaveToFile, with the same string-passing and error path.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 29);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Returns the native handle to the saved settings wrapped as IHandle, or null when the
        /// native side leaves the out-slot zero.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            IHandle __ret = null;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 30);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptrRet0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptrReturnVal0 = new IntPtr((void*) &__ptrRet0);
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), __ptrReturnVal0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptrRet0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptrRet0, false);
            return __ret;
        }
        
        /// <summary>
        /// Takes the memory handle as a 64-bit integer and passes it unchanged to slot 31.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 31);
            var __call = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_int_IntPtr_long));
            var __result0 = __call((IntPtr) (__Instance + __PointerAdjustment), HGlobal);
            Marshal.ThrowExceptionForHR(__result0);
        }
        
        /// <summary>
        /// Slots 1 and 2 are the standard COM AddRef and Release. Both return the new reference
        /// count and report no HRESULT, so unlike the getters and setters nothing is thrown.
        /// </summary>
        public virtual uint AddRef()
        {
            // Passes __Instance without adding __PointerAdjustment; this matches the other calls
            // because the adjustment is set to zero in the constructor.
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 1);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __result0 = __call(__Instance);
            return __result0;
        }

        public virtual uint Release()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 2);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer((IntPtr) __slot, typeof(Delegates.Func_uint_IntPtr));
            var __result0 = __call(__Instance);
            return __result0;
        }

        /// <summary>
        /// Runs the release path once and then suppresses finalization, so the finalizer does not
        /// call Release a second time for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Drops this wrapper's native reference first, using __Instance and the captured vtable,
        /// then lets the base class finish its own disposal. The count that Release returns is
        /// discarded.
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
        /// Finalizer for wrappers that were never disposed. It takes the same path with disposing
        /// false, so Release still runs, on the finalizer thread.
        /// </summary>
        ~IPageProcessingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
