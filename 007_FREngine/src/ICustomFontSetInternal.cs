/*
 * Exposes a native custom font set through the CustomFontSet API; it adds a font folder to the
 * filter settings of the system set. Every accessor calls a function pointer from the vtable
 * cached at construction and converts a failing HRESULT into an exception. Slot 7 returns the
 * engine and slots 8 and 9 read and write the folder. The filter accessors follow at 10 to 13, two
 * slots later than in the system set, so the indices must stay in the native interface's order.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class ICustomFontSetInternal 
        : CustomFontSet
        , IDisposable
    {
        private Boolean __released;

        private static void* __CopyValue(ICustomFontSet.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ICustomFontSet.__Internal));
            *(ICustomFontSet.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Passes a freshly allocated copy of the struct to the pointer constructor, then records
        /// ownership of that copy and maps its address back to this wrapper.
        /// </summary>
        internal ICustomFontSetInternal(ICustomFontSet.__Internal native,  Boolean skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ICustomFontSetInternal(void* native,  Boolean skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Only the primary vtable is cached and the pointer adjustment is zero, so calls
            // receive the instance address unchanged.
            __OriginalVTables = new void*[] { (*(void**) __Instance) };
        }

        public unsafe override IEngine GetApplication()
        {
            IEngine __ret = default(IEngine);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // The engine slot starts at IntPtr.Zero because __ret is null at this point; the
            // native call then overwrites it with the engine pointer.
            var ____ret = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret2 = new IntPtr(&____ret);
            var __result0 = ___ret(__Instance + __PointerAdjustment, ____ret2);
            Marshal.ThrowExceptionForHR(__result0);
            // Only a non-zero pointer becomes an IEngine wrapper, and zero becomes null.
            __ret = ____ret == IntPtr.Zero ? null : IEngine.__CreateInstance(____ret);
            return __ret;
        }

        public unsafe override String GetFolder()
        {
            var __ret = String.Empty;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            // The string is passed by reference so the native getter can fill it in; a failing
            // HRESULT throws before any value is returned.
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public unsafe override void PutFolder(String Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            // The delegate's marshalling hands the managed string to the native setter, and a
            // failure HRESULT is raised as an exception.
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public unsafe override Int32 GetFontNamesFilter()
        {
            var __ret = default(Int32);
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg1 = &__ret;
            var __ret0 = __arg1;
            var __result0 = ___ret(__Instance + __PointerAdjustment, __ret0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public unsafe override void PutFontNamesFilter(Int32 Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public unsafe override String GetFontNamesCustomFilter()
        {
            var __ret = String.Empty;
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public unsafe override void PutFontNamesCustomFilter(String Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __result0 = ___ret(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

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
            // Slot 2 is Release, and its return value is the reference count the native object
            // reports after the decrement.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = ___ret(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(Boolean disposing)
        {
            // The native reference is released before base cleanup runs, for both explicit
            // disposal and finalization.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization; it still
        /// releases the native reference.
        /// </summary>
        ~ICustomFontSetInternal()
        {
            Dispose(false);
        }
    }
}
