/*
 * Wraps a native object that gives the extent of a change: its start and end positions and the
 * region it covers on a given page. Getters that return objects receive a raw interface pointer,
 * map zero to null and otherwise build an IChangePosition or IRegion wrapper over it. Every call
 * goes through the function table read at construction, and a failing result code becomes an
 * exception.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IChangeLocationInternal : IChangeLocation, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the struct and copies the value into it, so the
        /// wrapper has an address it controls.
        /// </summary>
        private static void* __CopyValue(IChangeLocation.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IChangeLocation.__Internal));
            *(IChangeLocation.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// After the copy is wrapped, the flag marks this wrapper as owner of the copy, and the map
        /// lets its native address be looked up again.
        /// </summary>
        internal IChangeLocationInternal(IChangeLocation.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer without copying; the base gets null and the fields are set
        /// here.
        /// </summary>
        internal IChangeLocationInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The function table address is read from the first word of the native object only
            // once, at this point.
            __OriginalVTables = new void*[] { (void*)*(((nint*)__Instance) + 0) };
        }

        /// <summary>
        /// The engine comes back as an interface pointer written into a local that starts at zero.
        /// Zero yields null; any other value is wrapped.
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

        /// <summary>
        /// Slot 8 returns the start position. The native method fills the local pointer, and the
        /// result is wrapped only after the result code passes the check.
        /// </summary>
        public override IChangePosition GetStartPosition()
        {
            IChangePosition Value = default ;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            IntPtr __ptr_native = Value is null ? IntPtr.Zero : Value.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr_native));
            Marshal.ThrowExceptionForHR(__retCode);
            // A zero pointer from a successful call yields null, so callers must expect a null
            // position.
            Value  = __ptr_native == IntPtr.Zero ? null : IChangePosition.__CreateInstance(__ptr_native, false);
            return Value;
        }

        /// <summary>
        /// Slot 9 returns the end position in the same way as the start position, including null
        /// for a zero pointer.
        /// </summary>
        public override IChangePosition GetEndPosition()
        {
            IChangePosition Value = default ;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            IntPtr __ptr_native = Value is null ? IntPtr.Zero : Value.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr_native));
            Marshal.ThrowExceptionForHR(__retCode);
            Value  = __ptr_native == IntPtr.Zero ? null : IChangePosition.__CreateInstance(__ptr_native, false);
            return Value;
        }

        /// <summary>
        /// PageIndex is passed by value as the second argument, between the object pointer and the
        /// slot that receives the region pointer. Slot 10 fills that slot, and zero becomes null.
        /// </summary>
        public override IRegion get_RegionForPage(int PageIndex)
        {
            IRegion Region = default ;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            IntPtr __ptr_native = Region is null ? IntPtr.Zero : Region.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, PageIndex, new IntPtr(&__ptr_native));
            Marshal.ThrowExceptionForHR(__retCode);
            Region  = __ptr_native == IntPtr.Zero ? null : IRegion.__CreateInstance(__ptr_native, false);
            return Region;
        }

        /// <summary>
        /// Slot 1 is the COM AddRef entry; it returns the new count, and no result code is checked.
        /// </summary>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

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
        /// Releases the native reference held by this wrapper before the base class cleans up,
        /// whether the call comes from Dispose() or the finalizer.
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
        ~IChangeLocationInternal()
        {
            Dispose(false);
        }
    }
}
