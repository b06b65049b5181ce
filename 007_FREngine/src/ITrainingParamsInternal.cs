/*
 * Exposes the native training-parameter object as a managed TrainingParams, reading and writing
 * the classifier type and training mode through fixed slots of its COM vtable. Getters pass the
 * address of a local for the native call to fill, and setters pass the value directly. Every call
 * turns a failing HRESULT into an exception before anything is returned. An instance is built
 * either over an existing native pointer or over a heap copy of the native struct, and disposal
 * releases one native reference.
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
    internal unsafe class ITrainingParamsInternal : TrainingParams, System.IDisposable
    {
        /// <summary>
        /// Copies the struct into freshly allocated unmanaged memory sized to the struct, which
        /// gives the wrapper an address of its own.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.ITrainingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.ITrainingParams.__Internal));
            *(FREngine.ITrainingParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy as owned by this wrapper and maps its new address back to the wrapper in
        /// ITrainingParams' lookup table.
        /// </summary>
        internal ITrainingParamsInternal(FREngine.ITrainingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.ITrainingParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Takes an existing native pointer as is; the vtable address is read from its first word
        /// and cached.
        /// </summary>
        internal ITrainingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override unsafe int GetClassifierType()
        {
            var __ret = default(System.Int32);
            // Uses slot 7, at byte offset 56. The classifier type's getter and setter sit in slots
            // 7 and 8, and the training mode's in slots 9 and 10.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            var __ptr0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// The value is passed unchanged with no range check here; anything native code rejects
        /// comes back as a failing HRESULT and is thrown.
        /// </summary>
        public override unsafe void PutClassifierType(System.Int32 Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe TrainingModeEnum GetTrainingMode()
        {
            var __ret = default(global::FREngine.TrainingModeEnum);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TrainingModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TrainingModeEnumPtr));
            // The enum local's address is handed over, so the native call writes the mode directly
            // into the returned value.
            var __arg0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutTrainingMode(FREngine.TrainingModeEnum Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_TrainingModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_TrainingModeEnum));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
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
        /// Slot 2 is IUnknown Release; each call drops one native reference.
        /// </summary>
        public virtual unsafe new uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Finalization is suppressed after an explicit dispose so the finalizer does not release
        /// the reference again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release comes first, then the base class cleanup.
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
        /// Fallback that releases the reference when Dispose was never called.
        /// </summary>
        ~ITrainingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
