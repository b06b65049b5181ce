/*
 * Wraps the native comparator, which compares two whole documents limited to chosen page indices,
 * or two single pages. It returns the outcome as an IComparisonResult wrapper. It also exposes the
 * comparator's settings object and the owning engine. Each argument wrapper is reduced to its
 * native __Instance pointer before the call, and a null argument goes out as a zero pointer. Every
 * call reads a fixed slot from the function table saved at construction and throws on a failing
 * HRESULT.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Slots read, by offset divided by 8: 7 engine (56), 8 settings (64), 9 document comparison
    /// (72), 10 page comparison (80), plus 1 and 2 for reference counting.
    /// </summary>
    internal unsafe class IComparatorInternal : IComparator, IDisposable
    {
        private static void* __CopyValue(IComparator.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IComparator.__Internal));
            *((IComparator.__Internal*) ptr) = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first, so the map key is the address of the copied block
        /// this wrapper now owns.
        /// </summary>
        internal IComparatorInternal(IComparator.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IComparatorInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Keeps the function table pointer taken from the native object's first word for all
            // later slot lookups.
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
        /// The IComparisonParams wrapper made by __CreateInstance is cast to the ComparisonParams
        /// class. The cast throws InvalidCastException if it is any other type; a zero pointer
        /// still gives null.
        /// </summary>
        public override global::FREngine.ComparisonParams GetComparisonParams()
        {
            global::FREngine.ComparisonParams __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 64 );
            var ___GetComparisonParams_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IComparisonParamsInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetComparisonParams_delegate(__Instance + __PointerAdjustment, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : (global::FREngine.ComparisonParams) global::FREngine.IComparisonParams.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 9 receives, in order: reference document, user document, reference page indices,
        /// user page indices, then the out pointer. Any of the four inputs may be null and is then
        /// sent as a zero pointer for the native side to handle.
        /// </summary>
        public override global::FREngine.IComparisonResult CompareDocuments(global::FREngine.FRDocument RefDocument, global::FREngine.FRDocument UserDocument, global::FREngine.IIntsCollection RefPageIndices, global::FREngine.IIntsCollection UserPageIndices)
        {
            global::FREngine.IComparisonResult __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 72 );
            var ___CompareDocuments_delegate = (Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr));
            var __arg0 = (RefDocument is null ? IntPtr.Zero : RefDocument.__Instance);
            var __arg1 = (UserDocument is null ? IntPtr.Zero : UserDocument.__Instance);
            var __arg2 = (RefPageIndices is null ? IntPtr.Zero : RefPageIndices.__Instance);
            var __arg3 = (UserPageIndices is null ? IntPtr.Zero : UserPageIndices.__Instance);
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IComparisonResultInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___CompareDocuments_delegate(__Instance + __PointerAdjustment, __arg0, __arg1, __arg2, __arg3, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            // The result pointer is wrapped through IComparisonResult.__CreateInstance; a
            // successful call that leaves it at zero returns null.
            __result0 = __ptr == IntPtr.Zero ? null : (global::FREngine.IComparisonResult) global::FREngine.IComparisonResult.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 10 takes the reference page before the user page, then the out pointer; a null page
        /// is sent as a zero pointer.
        /// </summary>
        public override global::FREngine.IComparisonResult ComparePages(global::FREngine.FRPage RefPage, global::FREngine.FRPage UserPage)
        {
            global::FREngine.IComparisonResult __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 80 );
            var ___ComparePages_delegate = (Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr));
            var __arg0 = (RefPage is null ? IntPtr.Zero : RefPage.__Instance);
            var __arg1 = (UserPage is null ? IntPtr.Zero : UserPage.__Instance);
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IComparisonResultInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___ComparePages_delegate(__Instance + __PointerAdjustment, __arg0, __arg1, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : (global::FREngine.IComparisonResult) global::FREngine.IComparisonResult.__CreateInstance(__ptr);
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
        /// Slot 2 lowers it; Dispose(bool) calls this once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 );
            var ___Release_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___Release_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization prevents a second Release from the finalizer.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release is called before the base class disposes, on both paths.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (__released)
                return;
            __released = true;
            Release();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reached only if Dispose() was never called.
        /// </summary>
        ~IComparatorInternal()
        {
            Dispose(false);
        }
    }
}
