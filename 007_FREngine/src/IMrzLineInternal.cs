/*
 * Exposes one native machine-readable-zone line object to managed code by calling its methods
 * through function pointers read from the object's own virtual table. Each call turns a failing
 * result code into an exception through Marshal.ThrowExceptionForHR. Disposal and finalization
 * both end in Release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class IMrzLineInternal : IMrzLine, IDisposable
    {
        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory, marks that copy as owned and
        /// registers it in NativeToManagedMap, so a later lookup by the same pointer finds this
        /// wrapper.
        /// </summary>
        internal IMrzLineInternal(IMrzLine.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer without owning it. The object's first pointer-sized field is
        /// cached as its vtable, and every method below dispatches through that cached table.
        /// </summary>
        internal IMrzLineInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{
            *((void**) ((byte*) __Instance + 0))
            };
        }

        /// <summary>
        /// Allocates exactly sizeof(IMrzLine.__Internal) bytes and writes the struct there.
        /// </summary>
        private static void* __CopyValue(IMrzLine.__Internal native)
        {
            var ret = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IMrzLine.__Internal));
            *((IMrzLine.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        public override IEngine GetApplication()
        {
            var ____ret = IntPtr.Zero;
            var __ptr = __Instance + __PointerAdjustment;
            var __vtbl = __OriginalVTables[0];
            // The function pointer is read 56 bytes into the vtable. GetText and GetRegion read at
            // 64 and 72, so these offsets must match the native layout.
            var __slot = *(void**)((byte*)__vtbl + 56);
            var __fptr = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __ptrp2 = new IntPtr(&____ret);
            var __phr = __fptr(__ptr, __ptrp2);
            Marshal.ThrowExceptionForHR(__phr);
            // A zero pointer gives null. Any other pointer is wrapped with false as the second
            // argument.
            var __result0 = ____ret == IntPtr.Zero ? null : IEngine.__CreateInstance(____ret, false);
            return __result0;
        }

        public override string GetText()
        {
            string __ret = "";
            var __ptr = __Instance + __PointerAdjustment;
            var __vtbl = __OriginalVTables[0];
            var __slot = *(void**)((byte*)__vtbl + 64);
            var __fptr = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            var __phr = __fptr(__ptr, ref __ret);
            // A failing result throws here, before any text is returned.
            Marshal.ThrowExceptionForHR(__phr);
            return __ret;
        }

        public override IRegion GetRegion()
        {
            var ____ret = IntPtr.Zero;
            var __ptr = __Instance + __PointerAdjustment;
            var __vtbl = __OriginalVTables[0];
            var __slot = *(void**)((byte*)__vtbl + 72);
            var __fptr = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __ptrp2 = new IntPtr(&____ret);
            var __phr = __fptr(__ptr, __ptrp2);
            Marshal.ThrowExceptionForHR(__phr);
            // Uses the same null-or-wrap rule as GetApplication.
            var __result0 = ____ret == IntPtr.Zero ? null : IRegion.__CreateInstance(____ret, false);
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __vtbl = __OriginalVTables[0];
            // AddRef and Release pass __Instance without __PointerAdjustment.
            var __slot = *(void**)((byte*)__vtbl + 8);
            var __fptr = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __fptr(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __vtbl = __OriginalVTables[0];
            var __slot = *(void**)((byte*)__vtbl + 16);
            var __fptr = System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __fptr(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(true);
            // Suppressing the finalizer stops Release from running a second time after explicit
            // disposal.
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
            base.Dispose(disposing);
        }

        ~IMrzLineInternal()
        {
            Dispose(false);
        }
    }
}
