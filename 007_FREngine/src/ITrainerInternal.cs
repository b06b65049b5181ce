/*
 * Drives model training on the native side. TrainModel hands native training data to the trainer
 * and wraps the results collection it returns. Two getters expose the trainer's training-settings
 * and validation-settings objects as TrainingParams and ValidationParams. Each call reads its
 * function from the cached vtable, checks the HRESULT, and turns a returned null pointer into null
 * instead of a wrapper.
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
    internal unsafe class ITrainerInternal : ITrainer, System.IDisposable
    {
        /// <summary>
        /// Copies the native struct into newly allocated unmanaged memory so the wrapper has its
        /// own address.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.ITrainer.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.ITrainer.__Internal));
            *(FREngine.ITrainer.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns that copy and records itself in ITrainer's native-to-managed map under the new
        /// address.
        /// </summary>
        internal ITrainerInternal(FREngine.ITrainer.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.ITrainer.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a live native pointer; the vtable pointer in its first word is cached for all
        /// calls.
        /// </summary>
        internal ITrainerInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override unsafe FREngine.ITrainingResults TrainModel(FREngine.ITrainingData Objects)
        {
            var __ret = default(FREngine.ITrainingResults);
            // Uses slot 7, at byte offset 56.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // A null training-data argument is sent as a null pointer. What happens then is
            // decided by native code, and only a failing HRESULT produces an exception here.
            var __arg0 = Objects == null ? IntPtr.Zero : Objects.__Instance;
            // The out slot starts as a null pointer because __ret is still null.
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0, __ptr1);
        Marshal.ThrowExceptionForHR(__result0);
            // The returned collection is wrapped through ITrainingResults' factory; a null pointer
            // gives null.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITrainingResults.__CreateInstance(__arg1);
            return __ret;
        }

        public override unsafe FREngine.TrainingParams GetTrainingParams()
        {
            var __ret = default(FREngine.TrainingParams);
            // Uses slot 8, at byte offset 64.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            // The factory result is cast to TrainingParams, the type this method returns.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.TrainingParams) global::FREngine.ITrainingParams.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe FREngine.ValidationParams GetValidationParams()
        {
            var __ret = default(FREngine.ValidationParams);
            // Uses slot 9 and otherwise mirrors GetTrainingParams.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            // Casts the IValidationParams factory result to the ValidationParams return type.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ValidationParams) global::FREngine.IValidationParams.__CreateInstance(__arg0);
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
        /// Finalization is suppressed so the reference is not released twice.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases first, then runs the base class cleanup.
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
        /// Covers wrappers that were never disposed.
        /// </summary>
        ~ITrainerInternal()
        {
            Dispose(disposing: false);
        }
    }
}
