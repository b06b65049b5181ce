/*
 * Lets managed code call a native license collection object. Each method reads a function pointer
 * from the object's vtable, calls it through a marshalled delegate, and turns a failing HRESULT
 * into an exception. Any interface pointer that comes back is wrapped in a managed object, and a
 * null pointer becomes null. Both constructors end by capturing the vtable pointer, and disposal
 * drops the native reference before the base class cleans up.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
using __IntPtr = global::System.IntPtr;

#pragma warning disable CS0109 // Member does not hide an inherited member; new keyword is not required

namespace FREngine
{
    internal unsafe class ILicensesInternal : global::FREngine.ILicenses, global::System.IDisposable
    {
        #region ILCopy
        /// <summary>
        /// Copies the struct by value into unmanaged memory from AllocHGlobal and hands back the
        /// raw pointer; that memory is not freed in this class.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.ILicenses.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ILicenses.__Internal));
            *(global::FREngine.ILicenses.__Internal*) ret = native;
            return ret.ToPointer();
        }
        #endregion

        /// <summary>
        /// Wraps a fresh unmanaged copy of the struct, marks that copy as owned, and records it in
        /// NativeToManagedMap so a later lookup by the same native address finds this wrapper.
        /// </summary>
        internal ILicensesInternal(global::FREngine.ILicenses.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it, so native must point to a live
        /// object whose first pointer-sized word is its vtable; skipVTables is not read here.
        /// </summary>
        internal ILicensesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] {*(void**) (__Instance + 0)};
        }

        #region VTable invokers

        public override global::FREngine.ILicense GetElement(int Index)
        {
            var __ret = default(global::FREngine.ILicense);
            // Slot numbers count pointers, not bytes: on a 64-bit process, slot 8 lies at byte
            // offset 64 from the vtable start.
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 8);
            // __ret is still null here, so __retPtr always starts as zero, and only the native
            // call fills it through __arg.
            var __retPtr = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __arg = new global::System.IntPtr(&__retPtr);
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, __arg);
            // Throws for a failing HRESULT before the out value is read; success codes return
            // normally.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer from the native side is returned as null instead of a wrapper.
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.ILicense.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 9);
            var __retPtr = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __arg = new global::System.IntPtr(&__retPtr);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __arg);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override int GetCount()
        {
            var __ret = default(int);
            // The native function writes the count straight into the local through its address, so
            // no wrapper is created.
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 10);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.ILicense Item(int Index)
        {
            var __ret = default(global::FREngine.ILicense);
            // Item calls slot 11 with the same delegate signature that GetElement uses for slot 8;
            // both pass the index through unchanged.
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 11);
            var __retPtr = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __arg = new global::System.IntPtr(&__retPtr);
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, __arg);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.ILicense.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override global::FREngine.ILicense Find(string SerialNumber)
        {
            var __ret = default(global::FREngine.ILicense);
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 12);
            var __retPtr = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __arg = new global::System.IntPtr(&__retPtr);
            // The serial number string is converted as declared by the delegate type, and the
            // native function writes the match through __arg.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr)))(__Instance + __PointerAdjustment, SerialNumber, __arg);
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.ILicense.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(global::FREngine.IEnumerator);
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 7);
            var __retPtr = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __arg = new global::System.IntPtr(&__retPtr);
            // This call passes __Instance without adding __PointerAdjustment, but both
            // constructors set the adjustment to zero, so the address is the same.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, __arg);
            Marshal.ThrowExceptionForHR(___ret);
            // Once it is wrapped, the enumerator is told that its items are ILicense at offset 0,
            // so it knows how to wrap each element it yields.
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__retPtr, false);
            ((IEnumeratorInternal) (__ret)).CollectionElementType = typeof (global::FREngine.ILicense);
            ((IEnumeratorInternal) (__ret)).UnknownOffset = 0;
            return __ret;
        }

        public virtual uint AddRef()
        {
            // In the COM vtable layout, slots 1 and 2 are AddRef and Release, and each returns the
            // new reference count.
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 1);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**) ((void**) __OriginalVTables[0] + 2);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        #endregion

        public override void Dispose()
        {
            // SuppressFinalize comes after Dispose so the finalizer cannot call Release a second
            // time for this path.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before the base class runs its own cleanup, on
            // both the explicit and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ILicensesInternal()
        {
            // Runs only when Dispose was never called, and releases the native reference with
            // disposing set to false.
            Dispose(disposing: false);
        }
    }
}
