/*
 * Exposes a native system font set object through the SystemFontSet API. Each getter or setter
 * takes a function pointer from the object's cached vtable, calls it on the native instance
 * pointer, and turns a failing HRESULT into an exception. The owning engine, the font-name filter
 * and the custom filter use consecutive slots 7 to 11, after the reference-counting slots. The
 * native object is kept alive by its reference count, and disposal or finalization gives back one
 * reference through Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class ISystemFontSetInternal 
        : SystemFontSet
        , IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory of the struct's size and copies the value into it, so the
        /// wrapper points at a block that outlives the caller's struct argument.
        /// </summary>
        private static void* __CopyValue(ISystemFontSet.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ISystemFontSet.__Internal));
            *(ISystemFontSet.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ISystemFontSetInternal(ISystemFontSet.__Internal native,  Boolean skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Records that this wrapper holds the copied block and registers the wrapper under its
            // native address in NativeToManagedMap.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ISystemFontSetInternal(void* native,  Boolean skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Caches the vtable pointer, read from the first pointer-sized field of the instance;
            // every later call indexes this cached table.
            __OriginalVTables = new void*[] { (*(void**) __Instance) };
        }

        public unsafe override IEngine GetApplication()
        {
            IEngine __ret = default(IEngine);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // __ret is still null here, so the out slot always starts as IntPtr.Zero before the
            // native call writes the engine pointer into it.
            var ____ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret2 = new IntPtr(&____ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, ____ret2);
            // Negative HRESULTs throw here, so a failed call never reaches the wrapping step;
            // success codes fall through.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer after a successful call yields null rather than a wrapper.
            __ret = ____ret == IntPtr.Zero ? null : IEngine.__CreateInstance(____ret);
            return __ret;
        }

        public unsafe override Int32 GetFontNamesFilter()
        {
            var __ret = default(Int32);
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            // The native getter writes the filter through this pointer into the local, which is
            // returned after the HRESULT check.
            var __arg1 = &__ret;
            var __ret0 = __arg1;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public unsafe override void PutFontNamesFilter(Int32 Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public unsafe override String GetFontNamesCustomFilter()
        {
            var __ret = String.Empty;
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public unsafe override void PutFontNamesCustomFilter(String Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Slots 1 and 2 are the reference-counting entries, and both return the count reported by
        /// the native object.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = ___ret(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = ___ret(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // After an explicit Dispose the finalizer is suppressed, so it does not call Release a
            // second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(Boolean disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ISystemFontSetInternal()
        {
            Dispose(false);
        }
    }
}
