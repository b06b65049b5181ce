/*
 * Wraps the native outcome of a comparison. It hands out every change found, the changes on one
 * page of either compared document, and the owning engine, and it can write the result to a file.
 * Each method calls a fixed slot of the function table saved at construction and throws through
 * Marshal.ThrowExceptionForHR on a failing HRESULT. Page queries forward the index as given and
 * wrap the returned list as IChanges, or return null for a zero pointer. Export passes a file
 * name, a format value and an optional parameters object whose native pointer it finds by
 * reflection.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Slots read, by offset divided by 8: 7 engine (56), 8 all changes (64), 9 export (72), 10
    /// user page (80), 11 reference page (88), plus 1 and 2 for AddRef and Release.
    /// </summary>
    internal unsafe class IComparisonResultInternal : IComparisonResult, IDisposable
    {
        private static void* __CopyValue(IComparisonResult.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IComparisonResult.__Internal));
            *((IComparisonResult.__Internal*) ptr) = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Chains first so __Instance is set; the wrapper then owns the copied block and registers
        /// it under that address.
        /// </summary>
        internal IComparisonResultInternal(IComparisonResult.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IComparisonResultInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The function table pointer is read once here from the object's first word; later
            // calls never read it again.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// ExportParams is typed object, so its native pointer is found by reflection. Any type
        /// with a public or non-public instance property named __Instance is accepted, and that
        /// value is cast to IntPtr. A null ExportParams sends a zero pointer.
        /// </summary>
        public override int Export(string FileName, global::FREngine.ComparatorExportFormatEnum Format, object ExportParams)
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 72 );
            var ___Export_delegate = (Delegates.Func_int_IntPtr_charPtr_FREngine_ComparatorExportFormatEnum_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_ComparatorExportFormatEnum_IntPtr));
            var ___ExportParams_ptr = (IntPtr) (ExportParams is null ? IntPtr.Zero : ExportParams.GetType().GetProperty("__Instance", global::System.Reflection.BindingFlags.Public | global::System.Reflection.BindingFlags.NonPublic | global::System.Reflection.BindingFlags.Instance).GetValue(ExportParams, null));
            // FileName goes to the delegate as a string, and the delegate's own marshaling
            // converts it to the native character pointer.
            var __ret = ___Export_delegate(__Instance + __PointerAdjustment, FileName, Format, ___ExportParams_ptr);
            Marshal.ThrowExceptionForHR(__ret);
            // ThrowExceptionForHR throws only for failure codes. So the value returned here is
            // always a success HRESULT, such as 0, handed back raw to the caller.
            return __ret;
        }
        /// <summary>
        /// Slot 7 returns the engine that owns this result, wrapped as IEngine, or null for a zero
        /// pointer.
        /// </summary>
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
        /// Slot 8 returns the changes for the whole comparison rather than for a single page.
        /// </summary>
        public override global::FREngine.IChanges GetChanges()
        {
            global::FREngine.IChanges __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 64 );
            var ___GetChanges_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangesInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetChanges_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChanges.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// PageIndex goes to slot 10 unchecked and unshifted, so the numbering and the valid range
        /// are whatever the native side applies. A failing HRESULT for a bad index surfaces as an
        /// exception.
        /// </summary>
        public override global::FREngine.IChanges GetChangesForUserPage(int PageIndex)
        {
            global::FREngine.IChanges __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 80 );
            var ___GetChangesForUserPage_delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangesInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetChangesForUserPage_delegate(__Instance + __PointerAdjustment, PageIndex, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChanges.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Same handling as GetChangesForUserPage, but through slot 11 for the reference document's
        /// pages.
        /// </summary>
        public override global::FREngine.IChanges GetChangesForReferencePage(int PageIndex)
        {
            global::FREngine.IChanges __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 88 );
            var ___GetChangesForReferencePage_delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangesInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetChangesForReferencePage_delegate(__Instance + __PointerAdjustment, PageIndex, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChanges.__CreateInstance(__ptr);
            return __result0;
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
        /// Slot 2 lowers it; the first call to Dispose(bool) gives up one reference this way.
        /// </summary>
        public virtual uint Release()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 );
            var ___Release_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___Release_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from releasing the same reference a second
        /// time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release runs before base.Dispose, whichever path set disposing.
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

        private bool __released;

        /// <summary>
        /// Runs only if the object was never disposed explicitly.
        /// </summary>
        ~IComparisonResultInternal()
        {
            Dispose(false);
        }
    }
}
