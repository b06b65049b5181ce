/*
 * Lets managed code drive a native settings object for suppressing colored objects: a hue list, a
 * background color and a flag for restoring those objects after processing. Calls go through the
 * function table cached at construction. Each method reads its slot, converts it into a typed
 * delegate, calls it with the object pointer and turns a failing result code into an exception.
 * The hue list crosses as a native integer-collection interface pointer, wrapped on the way out
 * and unwrapped on the way in. Lifetime is managed by one Release on Dispose or finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal class IColorObjectsProhibitingParamsInternal : IColorObjectsProhibitingParams, IDisposable
    {
        /// <summary>
        /// Copies the struct into freshly allocated unmanaged memory, giving the wrapper an address
        /// it owns.
        /// </summary>
        private static unsafe void* __CopyValue(IColorObjectsProhibitingParams.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IColorObjectsProhibitingParams.__Internal));
            *(IColorObjectsProhibitingParams.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Owns the copied instance and registers it in NativeToManagedMap, so the copy's native
        /// address maps back to this wrapper.
        /// </summary>
        internal unsafe IColorObjectsProhibitingParamsInternal(IColorObjectsProhibitingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a caller-supplied pointer as is. It must point at a live native object, since the
        /// function table pointer is read from its __vtable field immediately.
        /// </summary>
        internal unsafe IColorObjectsProhibitingParamsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *((void**) &((global::FREngine.IColorObjectsProhibitingParams.__Internal*) __Instance)->vfptr_IUnknown) };
        }

        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Slot 7 sits 7 * 8 = 56 bytes into the table, with 8 as the pointer size. In this
            // interface the engine getter is slot 7, whereas the integer collection places it at
            // slot 10.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 7 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine)__ret).__Instance;
            var __ptr0 = new global::System.IntPtr(&__ret0);
            var ____ret = __call((__Instance + __PointerAdjustment), __ptr0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }

        public override unsafe global::FREngine.IIntsCollection GetColorHues()
        {
            global::FREngine.IIntsCollection __ret = null;
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 8 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null here, so __ret0 starts as IntPtr.Zero and only receives the
            // collection's interface pointer from the native call.
            var __ret0 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IIntsCollection)__ret).__Instance;
            var __ptr0 = new global::System.IntPtr(&__ret0);
            var ____ret = __call((__Instance + __PointerAdjustment), __ptr0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            // A zero pointer after a successful call maps to null. Any other pointer is wrapped by
            // IIntsCollection.__CreateInstance.
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IIntsCollection.__CreateInstance(__ret0);
            return __ret;
        }

        public override unsafe void PutColorHues(global::FREngine.IIntsCollection Value)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 9 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Passes the native pointer behind the managed collection, or zero when Value is null.
            // The managed wrapper itself never crosses the boundary.
            var __arg0 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : ((global::FREngine.IIntsCollection)Value).__Instance;
            var ____ret = __call((__Instance + __PointerAdjustment), __arg0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe int GetBackgroundColor()
        {
            var __ret = default(int);
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 10 * 8);
            Delegates.Func_int_IntPtr_intPtr __call = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptr = (int*) &__ret;
            var ____ptr = (int*) __ptr;
            // The native side writes the color as a plain int through the out pointer, and this
            // wrapper passes it on without interpreting its encoding.
            var ____ret = __call((__Instance + __PointerAdjustment), ____ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public override unsafe void PutBackgroundColor(int Value)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 11 * 8);
            Delegates.Func_int_IntPtr_int __call = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var ____ret = __call((__Instance + __PointerAdjustment), Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe bool GetRestoreColorObjectsAfterProcessing()
        {
            var __ret = default(bool);
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 12 * 8);
            Delegates.Func_int_IntPtr_boolPtr __call = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The flag is filled through a ref parameter rather than a raw pointer. It starts
            // false, and a failure code throws before any value is returned.
            var ____ret = __call((__Instance + __PointerAdjustment), ref __ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public override unsafe void PutRestoreColorObjectsAfterProcessing(bool Value)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 13 * 8);
            Delegates.Func_int_IntPtr_bool __call = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            // The flag goes by value through slot 13. How the bool is laid out for the native side
            // is set by the delegate type.
            var ____ret = __call((__Instance + __PointerAdjustment), Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public virtual unsafe uint AddRef()
        {
            // Reference counting uses slots 1 and 2 and returns the new count unchecked, since it
            // is not a result code.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 1 * 8);
            Delegates.Func_uint_IntPtr __call = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 2 * 8);
            Delegates.Func_uint_IntPtr __call = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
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
            // Release runs on both Dispose and finalization. Dispose suppresses the finalizer, so
            // a wrapper disposed once releases its reference only once.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called, and still releases the native reference.
        /// </summary>
        ~IColorObjectsProhibitingParamsInternal()
        {
            Dispose(false);
        }
    }
}
