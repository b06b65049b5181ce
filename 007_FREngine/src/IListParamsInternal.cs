/*
 * Wraps a native paragraph list-parameters object as the managed ListParams, so callers can read
 * the engine and the list it belongs to, attach it to or detach it from a list, and get or set its
 * level and read its ordinal number. Calls go through fixed slots of the vtable captured at
 * construction, using stdcall with the native pointer first. Marshal.ThrowExceptionForHR turns
 * each status into an exception before any out value is used. Returned objects are wrapped afresh
 * on each call, and disposal or finalization releases this wrapper's native reference once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <scope>Private</scope>
    internal unsafe class IListParamsInternal : ListParams, IDisposable
    {
        /// <summary>
        /// Moves the struct into AllocHGlobal memory so the wrapper has a fixed address that
        /// outlives the argument.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IListParams.__Internal native)
        {
            var __ptr = Marshal.AllocHGlobal(sizeof(global::FREngine.IListParams.__Internal));
            *(global::FREngine.IListParams.__Internal*) __ptr = native;
            return __ptr.ToPointer();
        }

        /// <summary>
        /// Marks the heap copy as owned and enters it in the IListParams map under its native
        /// pointer, so a later lookup of that address finds this instance.
        /// </summary>
        internal IListParamsInternal(global::FREngine.IListParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IListParams.NativeToManagedMap[__Instance] = (global::FREngine.IListParams) this;
        }

        internal IListParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Methods below index this cached table by slot: 7 engine, 8 add, 9 remove, 10 list,
            // 11 and 12 get and set level, 13 ordinal.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>) __slot;
            var __ret = IntPtr.Zero;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override void AddToList(global::FREngine.ListParams ListParams)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr, int>) __slot;
            // A null argument becomes a zero pointer instead of throwing here, so the native side
            // decides how to handle it; a non-null argument passes its __Instance unchanged.
            var __arg1 = ListParams is null ? IntPtr.Zero : ListParams.__Instance;
            var __ret0 = __call(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override global::FREngine.IList GetList()
        {
            global::FREngine.IList __result0 = null;
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, global::System.IntPtr*, int>) __slot;
            var __ret = IntPtr.Zero;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            // Each call builds a new IList wrapper; null comes back only when the native call
            // succeeds and writes a zero pointer.
            __result0 = __ret == IntPtr.Zero ? null : global::FREngine.IList.__CreateInstance(__ret, false);
            return __result0;
        }

        public override int GetListLevel()
        {
            int __result0;
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int*, int>) __slot;
            // Defaults to 0 if the native call succeeds without writing a value.
            var __ret = 0;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret;
            return __result0;
        }

        /// <summary>
        /// Setter paired with GetListLevel in the next slot; Value goes through with no managed
        /// range check, so any limits come from the native status.
        /// </summary>
        public override void PutListLevel(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int, int>) __slot;
            var __arg1 = Value;
            var __ret0 = __call(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        /// <summary>
        /// Only a getter is wrapped for the ordinal number, so managed code cannot set it through
        /// this class.
        /// </summary>
        public override int GetOrdinalNumber()
        {
            int __result0;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int*, int>) __slot;
            var __ret = 0;
            var __ptr1 = &__ret;
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = __ret;
            return __result0;
        }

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
        /// Uses slot 9, between add and get-list, so the order of methods in this class does not
        /// follow slot order; only the index matters.
        /// </summary>
        public override void RemoveFromList()
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = (delegate* unmanaged[Stdcall]<global::System.IntPtr, int>) __slot;
            var __ret0 = __call(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        /// <summary>
        /// Returns the remaining native count unchecked; disposal calls it once per wrapper.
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
            // SuppressFinalize keeps the finalizer from releasing the same reference a second time
            // after an explicit dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases on both the dispose and finalizer paths, because disposing is not checked
            // before the call.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IListParamsInternal()
        {
            Dispose(false);
        }
    }
}
