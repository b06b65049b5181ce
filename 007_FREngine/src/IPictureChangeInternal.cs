/*
 * Wraps a native picture-change record. Beyond reference counting, it exposes only the owning
 * engine. A wrapper is built either by copying a struct into unmanaged memory and registering it
 * in the map, or by taking an existing pointer as it is; either way, the function table address is
 * read from the object's first word.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IPictureChangeInternal : IPictureChange, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the struct and copies the value into it.
        /// </summary>
        private static void* __CopyValue(IPictureChange.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPictureChange.__Internal));
            *(IPictureChange.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the wrapper as owner of the copied memory and records it in NativeToManagedMap
        /// under its address.
        /// </summary>
        internal IPictureChangeInternal(IPictureChange.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IPictureChangeInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(((nint*)__Instance) + 0) };
        }

        /// <summary>
        /// Slot 7 writes the engine's interface pointer into a local that starts at zero. A failing
        /// code throws; a zero pointer yields null.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __return_value_managed_0 = default ;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            IntPtr __ptr_native = __return_value_managed_0 is null ? IntPtr.Zero : __return_value_managed_0.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr_native));
            Marshal.ThrowExceptionForHR(__retCode);
            __return_value_managed_0  = __ptr_native == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr_native, false);
            return __return_value_managed_0;
        }

        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Calls slot 2 to drop one native reference and returns the count the native side reports.
        /// </summary>
        public virtual uint Release()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native reference first, then lets the base class finish cleanup. The
        /// disposing flag is passed on unchanged.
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
        ~IPictureChangeInternal()
        {
            Dispose(false);
        }
    }
}
