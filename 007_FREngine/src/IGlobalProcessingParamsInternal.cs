/*
 * Wraps the native global processing settings in a managed class, exposing the low-memory mode
 * flag and the owning engine. Getters and setters look up their function pointers in the vtable
 * read once at construction, call them with the native pointer first, and turn a failing HRESULT
 * into an exception. Release runs once per wrapper, from Dispose or else from the finalizer.
 */
#pragma warning disable CA1069 // Enums values should not be duplicated

using System;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine
{
    /// <summary>
    /// Internal type of IGlobalProcessingParams wrapper.
    /// </summary>
    internal class IGlobalProcessingParamsInternal : GlobalProcessingParams, IDisposable
    {
        /// <summary>
        /// Copies the passed struct into fresh unmanaged memory, giving the wrapper an address it
        /// can point at.
        /// </summary>
        private static unsafe void* __CopyValue(IGlobalProcessingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IGlobalProcessingParams.__Internal));
            *(IGlobalProcessingParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copied instance is marked as owned and registered by address only after the chained
        /// constructor has set __Instance.
        /// </summary>
        internal unsafe IGlobalProcessingParamsInternal(IGlobalProcessingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             __ownsNativeInstance = true;
            IGlobalProcessingParams.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IGlobalProcessingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Zero adjustment means every call passes __Instance unchanged as the native this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override unsafe IEngine GetApplication()
        {
            IEngine __ret = null;
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56); // #7
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            IntPtr __ptr1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            IntPtr __ptr = new IntPtr(&__ptr1);
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr1 == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr1, false);
            return __ret;
        }

        public override unsafe bool GetLowMemoryMode()
        {
            bool __ret = false;
            // Slot 8 sits at 64 bytes with 8-byte pointers; the setter follows in slot 9 at 72.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64); // #8
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot));
            // The native getter writes the flag through this reference; a failing HRESULT throws
            // before the value is returned.
            var __result0 = __delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutLowMemoryMode(bool Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72); // #9
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            // No value is returned, so the check for a failing HRESULT is the only sign the
            // setting was refused.
            Marshal.ThrowExceptionForHR(__result0);
        }

         public virtual unsafe uint AddRef()
        {
            // AddRef and Release are called on __Instance directly and return the new reference
            // count without any HRESULT check.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8); // #1
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16); // #2
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing : true);
             GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose( disposing);
        }

         ~IGlobalProcessingParamsInternal()
        {
             Dispose( disposing : false);
        }
    }

    #pragma warning restore CA1069 // Enums values should not be duplicated
}
