/*
 * Wraps the native settings object for XML export of machine-readable zones. Its single option,
 * whether nondeskewed coordinates are written, is read through slot 8 and set through slot 9 of
 * the function table saved at construction. The class derives from MrzXmlExportParams and, like
 * the other wrappers, throws on a failing HRESULT and releases its native reference when disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Slots read, by offset divided by 8: 7 engine (56), 8 getter (64), 9 setter (72), plus 1 and
    /// 2 for AddRef and Release.
    /// </summary>
    internal unsafe class IMrzXmlExportParamsInternal : MrzXmlExportParams, IDisposable
    {
        private static void* __CopyValue(IMrzXmlExportParams.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IMrzXmlExportParams.__Internal));
            *((IMrzXmlExportParams.__Internal*) ptr) = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Chains first so __Instance is set, then takes ownership of the copied block and
        /// registers it under that address.
        /// </summary>
        internal IMrzXmlExportParamsInternal(IMrzXmlExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Unlike the other wrappers here, the base constructor takes a single null argument.
        /// </summary>
        internal IMrzXmlExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the function table pointer from the object's first word; every method below
            // looks up its slot here.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 56 );
            var ___GetApplication_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IEngineInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetApplication_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// The native getter writes the flag into the local through the ref argument; the local's
        /// default of false is only overwritten by that call.
        /// </summary>
        public override bool GetWriteNondeskewedCoordinates()
        {
            bool __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 64 );
            var ___GetWriteNondeskewedCoordinates_delegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ___ret = ___GetWriteNondeskewedCoordinates_delegate(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(___ret);
            return __result0;
        }
        /// <summary>
        /// Value is passed to slot 9 as given. The setter returns nothing, so a rejected value
        /// shows up only as the exception thrown for a failing HRESULT.
        /// </summary>
        public override void PutWriteNondeskewedCoordinates(bool Value)
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 72 );
            var ___PutWriteNondeskewedCoordinates_delegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ___ret = ___PutWriteNondeskewedCoordinates_delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Slot 1 raises the native reference count and returns the reported count.
        /// </summary>
        public virtual uint AddRef()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 );
            var ___AddRef_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___AddRef_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Slot 2 lowers it, once per Dispose(bool) call.
        /// </summary>
        public virtual uint Release()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 );
            var ___Release_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___Release_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from releasing again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before base.Dispose, with disposing true or false.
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

        /// <summary>
        /// Runs only when the object was never disposed explicitly.
        /// </summary>
        ~IMrzXmlExportParamsInternal()
        {
            Dispose(false);
        }
    }
}
