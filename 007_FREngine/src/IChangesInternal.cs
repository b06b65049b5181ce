/*
 * Wraps a native collection of comparison changes. Managed code can count the changes, fetch one
 * by index, or walk them with an enumerator. Construction, ownership and disposal follow the same
 * pattern as the other wrappers here: a copied struct is owned and registered in
 * NativeToManagedMap, while a raw pointer is only wrapped. Each accessor calls a slot from the
 * function table saved at construction, throws on a failing HRESULT, and wraps any returned
 * pointer as an IChange or an IEnumerator.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Slots read, by offset divided by the 8-byte slot size: 7 for the enumerator (56), 8 and 9
    /// for the two index lookups (64, 72), 10 for the count (80), and 1 and 2 for AddRef and
    /// Release.
    /// </summary>
    internal unsafe class IChangesInternal : IChanges, IDisposable
    {
        private static void* __CopyValue(IChanges.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IChanges.__Internal));
            *((IChanges.__Internal*) ptr) = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first and sets __Instance, so the map key below is the
        /// copied block's address.
        /// </summary>
        internal IChangesInternal(IChanges.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IChangesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the function table pointer found in the first word of the native object; every
            // accessor below reads its slot from here.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Index is passed to slot 8 unchanged; the wrapper checks no range. Any failing HRESULT
        /// from the native side becomes an exception, and a zero pointer becomes null.
        /// </summary>
        public override global::FREngine.IChange GetElement(int Index)
        {
            global::FREngine.IChange __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 64 );
            var ___GetElement_delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangeInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetElement_delegate(__Instance + __PointerAdjustment, Index, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChange.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Calls slot 9 with the same argument and result handling as GetElement; the two methods
        /// differ only in which slot they use.
        /// </summary>
        public override global::FREngine.IChange Item(int Index)
        {
            global::FREngine.IChange __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 72 );
            var ___Item_delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IChangeInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___Item_delegate(__Instance + __PointerAdjustment, Index, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IChange.__CreateInstance(__ptr);
            return __result0;
        }
        /// <summary>
        /// Slot 10 writes the count into the local through its address. For an empty collection the
        /// count is 0, and GetElement or Item have no valid index to take.
        /// </summary>
        public override int GetCount()
        {
            int __result0 = default;
            var __outParam_ptr0 = &__result0;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 80 );
            var ___GetCount_delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ___ret = ___GetCount_delegate(__Instance + __PointerAdjustment, __outParam_ptr0);
            Marshal.ThrowExceptionForHR(___ret);
            return __result0;
        }
        /// <summary>
        /// Slot 7. It passes __Instance without adding __PointerAdjustment; because the constructor
        /// sets the adjustment to 0, this is the same address the other methods use.
        /// </summary>
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __result0 = default;
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 56 );
            var ___GetEnumerator_delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr = (__result0 is null ? IntPtr.Zero : ((global::FREngine.IEnumeratorInternal)__result0).__Instance);
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = ___GetEnumerator_delegate(__Instance, __ptrRef);
            Marshal.ThrowExceptionForHR(__ret);
            // After the pointer is wrapped, the next two lines set the enumerator's
            // CollectionElementType to IChange and its UnknownOffset to 0 before returning it.
            __result0 = __ptr == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ptr);
            ((IEnumeratorInternal) __result0).CollectionElementType = typeof(global::FREngine.IChange);
            ((IEnumeratorInternal) __result0).UnknownOffset = 0;
            return __result0;
        }

        /// <summary>
        /// Slot 1 raises the native reference count and returns the count the native side reports.
        /// </summary>
        public virtual uint AddRef()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 );
            var ___AddRef_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___AddRef_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Slot 2 lowers the native reference count; Dispose(bool) calls it once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 );
            var ___Release_delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___Release_delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization stops the finalizer from releasing the same reference again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release is called before the base class disposes, on both the explicit and the finalizer
        /// path.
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
        /// Reached only if Dispose() was never called.
        /// </summary>
        ~IChangesInternal()
        {
            Dispose(false);
        }
    }
}
