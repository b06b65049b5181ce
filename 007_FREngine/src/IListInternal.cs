/*
 * Wraps a native list object, reached through a raw pointer, as the managed IList so callers can
 * read, add and clear its levels and enumerate them. Every call reads a function pointer from a
 * fixed index in the vtable captured at construction and invokes it with stdcall, passing the
 * native pointer first. Each int status goes to Marshal.ThrowExceptionForHR, so failures surface
 * as exceptions before any out value is read. Returned native pointers are wrapped afresh on each
 * call, and disposal or finalization releases this wrapper's own native reference once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <scope>Private</scope>
    internal unsafe class IListInternal : IList, IDisposable
    {
        /// <summary>
        /// Copies the struct into AllocHGlobal memory so the wrapper gets a stable address that
        /// outlives the by-value argument.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IList.__Internal native)
        {
            var __ptr = Marshal.AllocHGlobal(sizeof(global::FREngine.IList.__Internal));
            *(global::FREngine.IList.__Internal*) __ptr = native;
            return __ptr.ToPointer();
        }

        /// <summary>
        /// Wraps a heap copy of a by-value struct, so the instance is marked as owning that memory
        /// and is entered in the map keyed by its native pointer, where later lookups of the same
        /// address can find this wrapper.
        /// </summary>
        internal IListInternal(global::FREngine.IList.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = (global::FREngine.IEnumerable) this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it; skipVTables is accepted but not
        /// read here.
        /// </summary>
        internal IListInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of the native object is its vtable address, and caching
            // it here means every later call uses the table seen at construction.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        public override global::FREngine.IListLevel GetElement(int Index)
        {
            global::FREngine.IListLevel __result0 = null;
            // Slot indices must match the native method order; slot 8 here and slot 11 in Item
            // share a signature, so swapping them would call the wrong method without any error.
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int, global::System.IntPtr*, int>) __slot;
            var __arg1 = Index;
            var __ret = IntPtr.Zero;
            var __ptr2 = &__ret;
            // The native method writes the level pointer through __ptr2, and that value only
            // counts once the status passes the check below.
            var __ret0 = __call(__Instance + __PointerAdjustment, __arg1, __ptr2);
            // Negative status values throw here; zero or positive values fall through.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero out pointer yields null rather than a wrapper around address zero.
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IListLevel.__CreateInstance(__ret, false);
            return __result0;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>) __slot;
            var __ret = IntPtr.Zero;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override int GetCount()
        {
            int __result0;
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int*, int>) __slot;
            // Starts at zero, so a successful call that writes nothing reads as a count of 0.
            var __ret = 0;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret;
            return __result0;
        }

        public override global::FREngine.IListLevel Item(int Index)
        {
            global::FREngine.IListLevel __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int, global::System.IntPtr*, int>) __slot;
            var __arg1 = Index;
            var __ret = IntPtr.Zero;
            var __ptr2 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __arg1, __ptr2);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IListLevel.__CreateInstance(__ret, false);
            return __result0;
        }

        public override void DeleteAll()
        {
            // Only the object pointer is passed, so the status is the sole result.
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int>) __slot;
            var __ret0 = __call(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override global::FREngine.IListLevel AddNew()
        {
            global::FREngine.IListLevel __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>) __slot;
            var __ret = IntPtr.Zero;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IListLevel.__CreateInstance(__ret, false);
            return __result0;
        }

        public override IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>) __slot;
            var __ret = IntPtr.Zero;
            var __ptr1 = &__ret;
            // Passes __Instance without __PointerAdjustment, which gives the same address because
            // the constructor fixes the adjustment at 0.
            var __ret0 = __call(__Instance, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            // The two lines after this make the enumerator wrap each element it yields as
            // IListLevel, with an offset of 0.
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ret, false);
            ((global::FREngine.IEnumeratorInternal) __result0).CollectionElementType = typeof(global::FREngine.IListLevel);
            ((global::FREngine.IEnumeratorInternal) __result0).UnknownOffset = 0;
            return __result0;
        }

        /// <summary>
        /// Returns the native reference count directly rather than a status, so nothing is checked
        /// for failure.
        /// </summary>
        public virtual uint AddRef()
        {
            uint __ret;
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, uint>) __slot;
            var __ret0 = __call(__Instance);
            __ret = __ret0;
            return __ret;
        }

        /// <summary>
        /// Drops one native reference; disposal calls this once.
        /// </summary>
        public virtual uint Release()
        {
            uint __ret;
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, uint>) __slot;
            var __ret0 = __call(__Instance);
            __ret = __ret0;
            return __ret;
        }

        public override void Dispose()
        {
            // SuppressFinalize after the explicit dispose stops the finalizer from running
            // Dispose(false) and calling Release a second time.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases whether reached from Dispose or from the finalizer, because disposing is
            // not checked first.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IListInternal()
        {
            // Handles a wrapper that was never disposed, so its native reference is still released
            // once when it is collected.
            Dispose(false);
        }
    }
}
