/*
 * Presents the native validation settings as a managed ValidationParams: whether validation runs,
 * the folds count, the repeat count and the averaging method. Each setting is a getter and setter
 * pair on consecutive vtable slots from 7 to 14. Each call reads the function pointer, wraps it in
 * a delegate and checks the returned HRESULT. The class holds no fields of its own for these
 * values, so every read asks the native object again and every write goes straight to it. As in
 * the other wrappers here, one vtable pointer is cached at construction and one native reference
 * is released on dispose or finalization.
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
    internal unsafe class IValidationParamsInternal : ValidationParams, System.IDisposable
    {
        /// <summary>
        /// Makes a heap copy of the native struct, sized by sizeof so the whole struct fits.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IValidationParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IValidationParams.__Internal));
            *(FREngine.IValidationParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The wrapper owns the copy it just made and registers itself under that address in
        /// IValidationParams' map.
        /// </summary>
        internal IValidationParamsInternal(FREngine.IValidationParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IValidationParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Makes no copy: the pointer is wrapped directly, and its first word, the vtable pointer,
        /// is cached.
        /// </summary>
        internal IValidationParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override unsafe bool GetShouldPerformValidation()
        {
            var __ret = default(System.Boolean);
            // Uses slot 7, at byte offset 56, assuming 8-byte vtable entries.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            // The flag is passed by reference, so how it is marshaled is set by the delegate's
            // declaration.
            var __result0 = __call(__Instance + __PointerAdjustment, ref __ret);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutShouldPerformValidation(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            // The flag goes to native code unchanged, and a failing HRESULT from the native call
            // is thrown.
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetFoldsCount()
        {
            var __ret = default(System.Int32);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            // Native code writes the folds count into the local through this pointer.
            var __ptr0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// There is no range check on the folds count here, so zero or negative values reach native
        /// code. Any failing HRESULT it returns on rejection is raised as an exception.
        /// </summary>
        public override unsafe void PutFoldsCount(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Uses slot 11, at byte offset 88, with the same read pattern as GetFoldsCount.
        /// </summary>
        public override unsafe int GetRepeatCount()
        {
            var __ret = default(System.Int32);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            var __ptr0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Uses slot 12. As with PutFoldsCount, no check on the value is made on the managed side.
        /// </summary>
        public override unsafe void PutRepeatCount(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Slots 13 and 14 hold the averaging method getter and setter; the enum is read through a
        /// pointer to the local.
        /// </summary>
        public override unsafe AveragingMethodEnum GetAveragingMethod()
        {
            var __ret = default(global::FREngine.AveragingMethodEnum);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnumPtr));
            var __arg0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __arg0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// The enum value is passed as is, so a value outside the defined members is not checked
        /// here.
        /// </summary>
        public override unsafe void PutAveragingMethod(FREngine.AveragingMethodEnum Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 14 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnum));
            var __result0 = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__result0);
        }


        /// <summary>
        /// IUnknown AddRef in slot 1; it returns the native count.
        /// </summary>
        public virtual unsafe new uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// IUnknown Release in slot 2; each dispose path calls it once.
        /// </summary>
        public virtual unsafe new uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing the finalizer keeps the reference from being released a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// The native release happens before the base class cleanup.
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
        /// Releases the reference if the wrapper was dropped without being disposed.
        /// </summary>
        ~IValidationParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
