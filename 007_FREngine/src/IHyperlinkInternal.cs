/*
 * Reads and sets the target text and scheme of a native hyperlink, and asks the native side for a
 * scheme derived from the target. The native pointer and its function table pointer, both saved at
 * construction, are shared by every call. Each method looks up its slot, checks the returned
 * status and only then hands back the output. The wrapper holds one native reference, which
 * Dispose or the finalizer releases.
 */
namespace FREngine
{
    using FREngine;
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IHyperlinkInternal : IHyperlink, System.IDisposable
    {
        /// <summary>
        /// The struct is copied by value into unmanaged memory, so later changes to the caller's
        /// copy do not reach the wrapped object.
        /// </summary>
        private static unsafe void* __CopyValue(IHyperlink.__Internal native)
        {

            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IHyperlink.__Internal));
            *(IHyperlink.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal IHyperlinkInternal(IHyperlink.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             __ownsNativeInstance = true;
             // Only this by-value path, where the wrapper owns the copy, registers the wrapper
             // under its native address in NativeToManagedMap.
             NativeToManagedMap[__Instance] = this;
        }

        internal IHyperlinkInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
             __Instance = new global::System.IntPtr(native);
             // The table pointer is read from offset 0 of the object once, and every method
             // indexes from this saved copy.
             __OriginalVTables = new void*[] {
                *(void**)(__Instance+0),
            };
        }

        public override IEngine GetApplication()
        {
            // Offset 56 is the seventh 8-byte slot, the first one this wrapper calls after the
            // reference-count slots.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetApplicationDelegate(__Instance + __PointerAdjustment, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IEngine __result0;
            __result0 = __out0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__out0, false);
            return __result0;
        }

        public override string GetTarget()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___GetTargetDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // The string starts empty and is passed by ref for the native call to fill; it is
            // returned only after the status check passes.
            string __result0 = "";
            var __ret = ___GetTargetDelegate(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        public override void PutTarget(string Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___PutTargetDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // A failing status becomes an exception, which is the only feedback this setter gives.
            var __ret = ___PutTargetDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override global::FREngine.HyperlinkSchemeEnum GetScheme()
        {
            // __out0 is filled through its address by the native getter and returned only when the
            // status is a success.
            global::FREngine.HyperlinkSchemeEnum __out0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___GetSchemeDelegate = (Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr));
            var __ret = ___GetSchemeDelegate(__Instance + __PointerAdjustment, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }

        public override void PutScheme(global::FREngine.HyperlinkSchemeEnum Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___PutSchemeDelegate = (Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnum));
            var __ret = ___PutSchemeDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override global::FREngine.HyperlinkSchemeEnum ParseTarget()
        {
            global::FREngine.HyperlinkSchemeEnum __out0;
            // Shares the getter signature with GetScheme but uses slot 96, not 80, so it reaches a
            // different native entry while returning the same enum type.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___ParseTargetDelegate = (Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr));
            var __ret = ___ParseTargetDelegate(__Instance + __PointerAdjustment, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Returns the native reference count as it is; because its uint result is a count and
            // not a status, it is not passed to ThrowExceptionForHR.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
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
            // The first Dispose call, or the finalizer through Dispose(false), releases one native
            // reference before the base cleanup runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IHyperlinkInternal()
        {
            Dispose(disposing: false);
        }
    }
}
