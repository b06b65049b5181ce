/*
 * Wraps the native JSON export settings object in a managed class. It copies settings from another
 * wrapper, saves and loads them through files, XML or memory, toggles writing coordinates of the
 * original image, and returns the owning engine. Each method reads a function pointer from the
 * vtable saved at construction, wraps it in a delegate, passes the native pointer plus its
 * arguments, and throws through Marshal.ThrowExceptionForHR when the returned HRESULT signals
 * failure. The wrapper holds one native reference, which Dispose or the finalizer gives back
 * through Release.
 */
#pragma warning disable CA1069 // Enums values should not be duplicated

using System;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine
{
    /// <summary>
    /// Internal type of IJsonExportParams wrapper.
    /// </summary>
    internal class IJsonExportParamsInternal : JsonExportParams, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory sized to the struct and copies the value there; the returned
        /// pointer becomes __Instance.
        /// </summary>
        private static unsafe void* __CopyValue(IJsonExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IJsonExportParams.__Internal));
            *(IJsonExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs the pointer constructor before setting ownership, then maps the native address back
        /// to this wrapper so a later lookup of the same pointer finds this object.
        /// </summary>
        internal unsafe IJsonExportParamsInternal(IJsonExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             __ownsNativeInstance = true;
            IJsonExportParams.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IJsonExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the vtable from the object's first word; all calls below index into this
            // saved table.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override unsafe IEngine GetApplication()
        {
            IEngine __ret = null;
            // 56 bytes at 8 bytes per slot is slot 7; slots 0 to 2 are the IUnknown methods, and
            // AddRef and Release below use slots 1 and 2.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56); // #7
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            IntPtr __ptr1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            // Passes the address of the local so the native side can write an out pointer into it.
            IntPtr __ptr = new IntPtr(&__ptr1);
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __ptr1 == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr1, false);
            return __ret;
        }

        public override unsafe void CopyFrom(JsonExportParams From)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64); // #8
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // A null source is sent as a zero pointer; the wrapper itself does no null check.
            var __result0 = __delegate(__Instance + __PointerAdjustment, From == null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72); // #9
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            // The string is converted by the delegate's parameter marshalling, so no manual
            // allocation or freeing is needed here.
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 80); // #10
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe IHandle SaveToMemory()
        {
            IHandle __ret = null;
            var __slot = *(void**) ((long) __OriginalVTables[0] + 88); // #11
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            IntPtr __ptr1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            IntPtr __ptr = new IntPtr(&__ptr1);
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer yields null instead of a wrapper, so callers must handle a null
            // handle.
            __ret = __ptr1 == IntPtr.Zero ? null : IHandle.__CreateInstance(__ptr1, false);
            return __ret;
        }

        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 96); // #12
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_long>(new IntPtr(__slot));
            // The handle arrives as a 64-bit integer and is forwarded unchanged to the native
            // method.
            var __result0 = __delegate(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe bool GetWriteOriginalImageCoordinates()
        {
            bool __ret = false;
            var __slot = *(void**) ((long) __OriginalVTables[0] + 104); // #13
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(__slot));
            // Passing by reference lets the native getter write the flag straight into __ret,
            // which keeps its false start value if nothing is written.
            var __result0 = __delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutWriteOriginalImageCoordinates(bool Value)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 112); // #14
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void SaveToXML(string Path)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 120); // #15
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void LoadFromXML(string Path)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 128); // #16
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

         public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8); // #1
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16); // #2
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            // Returns the reference count the native object reports after releasing; Dispose
            // ignores it.
            var __ret = __delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing : true);
             // Suppressing finalization stops the finalizer from calling Release a second time
             // after this explicit dispose.
             GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before the base class finishes its own
            // cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose( disposing);
        }

         ~IJsonExportParamsInternal()
        {
             // Runs only when Dispose was never called, so the reference is still released once.
             Dispose( disposing : false);
        }
    }

    #pragma warning restore CA1069 // Enums values should not be duplicated
}
