/*
 * Wraps a native font-set object that is reached through a raw interface pointer. The constructors
 * record that pointer and its function table once. Each getter or setter then looks up a function
 * at a fixed byte offset in the saved table and calls it with the instance pointer. It passes the
 * returned status code to Marshal.ThrowExceptionForHR, and only after that turns any returned
 * interface pointer into a managed wrapper. Disposal or finalization drops one native reference
 * through the same table.
 */
using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    /// <unmanaged>IFontSet</unmanaged>
    /// <unmanaged-short>IFontSet</unmanaged-short>
    internal unsafe class IFontSetInternal : global::FREngine.FontSet, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block of exactly sizeof(__Internal) bytes and copies the struct's
        /// bytes into it. The wrapper can then point at memory that outlives the caller's by-value
        /// argument.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IFontSet.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFontSet.__Internal));
            *(global::FREngine.IFontSet.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The copied block becomes the instance and this wrapper is marked as its owner. The
        /// wrapper is also recorded in NativeToManagedMap under the copy's address.
        /// </summary>
        internal IFontSetInternal(IFontSet.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IFontSet.NativeToManagedMap[__Instance] = (global::FREngine.IFontSet) this;
        }

        /// <summary>
        /// Uses the pointer with no adjustment. The first pointer-sized word at that address is
        /// taken as the function table and saved, so every later call goes through this saved
        /// table.
        /// </summary>
        internal IFontSetInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**)__Instance};
        }

        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // __vfptr is the interface pointer passed as the native function's first argument.
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            // The function pointer sits at byte 56 of the saved table, which is entry 7 with
            // 8-byte pointers (56 / 8). Later methods step by 8 bytes per entry.
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 56);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // ____ret starts as IntPtr.Zero because __ret is still null. Its address is the out
            // parameter that the native function fills.
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            // A failing status throws here, before ____ret is read, so a failed call never
            // produces a wrapper.
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            __ret = ____ret == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe global::FREngine.SystemFontSet GetSystemFontSet()
        {
            global::FREngine.SystemFontSet __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 64);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            // The wrapper from ISystemFontSet.__CreateInstance is cast to SystemFontSet, so a
            // wrapper of another type would raise InvalidCastException here.
            __ret = ____ret == global::System.IntPtr.Zero ? null : (global::FREngine.SystemFontSet) global::FREngine.ISystemFontSet.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe global::FREngine.CustomFontSet GetCustomFontSet()
        {
            global::FREngine.CustomFontSet __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 72);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            __ret = ____ret == global::System.IntPtr.Zero ? null : (global::FREngine.CustomFontSet) global::FREngine.ICustomFontSet.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe bool GetEnablePdfStandardFonts()
        {
            bool __ret = default(bool);
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 80);
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // __ret starts false and is passed by reference, so the native function writes the
            // flag straight into the local.
            var __result0 = __fn((IntPtr) __vfptr, ref __ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutEnablePdfStandardFonts(bool Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 88);
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __fn((IntPtr) __vfptr, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        #region IUnknown overrides

        public virtual unsafe uint AddRef()
        {
            // Entry 1, at byte 8, increments the native reference count and returns the new count,
            // following the IUnknown layout.
            var slot = *(void**) (((byte*) __OriginalVTables[0]) + 8);
            var fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot),
                typeof (Delegates.Func_uint_IntPtr));
            return fn((IntPtr) __Instance);
        }

        public virtual unsafe uint Release()
        {
            // Entry 2, at byte 16, decrements the native reference count. Each call gives up
            // exactly one reference.
            var slot = *(void**) (((byte*) __OriginalVTables[0]) + 16);
            var fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot),
                typeof (Delegates.Func_uint_IntPtr));
            return fn((IntPtr) __Instance);
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization here stops the finalizer from releasing a second time after
            // an explicit dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is released before the base class's cleanup runs, on both the
            // explicit path and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IFontSetInternal()
        {
            // Runs only when Dispose was not called. The native reference is then released from
            // the finalizer thread.
            Dispose(disposing: false);
        }

        #endregion
    }
}
