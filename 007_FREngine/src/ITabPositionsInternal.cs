/*
 * Lets managed code list, read, add and delete the tab positions held by a native collection. Both
 * constructors end with the native address in __Instance and its function table pointer in
 * __OriginalVTables[0]. Every method reads one slot from that saved table, builds a delegate for
 * it and calls it with the object address. A failing status becomes an exception before any output
 * is touched, returned items come back as new managed wrappers, and Dispose or the finalizer gives
 * up one native reference.
 */
namespace FREngine
{
    using FREngine;
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class ITabPositionsInternal : ITabPositions, System.IDisposable
    {
        /// <summary>
        /// Copies the passed struct by value into a block from Marshal.AllocHGlobal, sized to that
        /// struct, which gives the wrapper a native address for __Instance.
        /// </summary>
        private static unsafe void* __CopyValue(ITabPositions.__Internal native)
        {

            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITabPositions.__Internal));
            *(ITabPositions.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal ITabPositionsInternal(ITabPositions.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             // Runs after the chained pointer constructor, so __Instance is already set when the
             // wrapper is marked as owned and registered under that address.
             __ownsNativeInstance = true;
             NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The pointer must address a live native object, because its first pointer-sized word is
        /// read here as the function table; that table pointer is captured once and used by every
        /// later call.
        /// </summary>
        internal ITabPositionsInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
             __Instance = new global::System.IntPtr(native);
             __OriginalVTables = new void*[] {
                *(void**)(__Instance+0),
            };
        }

        public override ITabPosition GetElement(int Index)
        {
            // Slot offsets are in bytes and step by 8, one pointer each, so offset 64 is the ninth
            // table entry; the delegate is rebuilt from it on every call.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___GetElementDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // The out pointer starts at zero, so a successful call that writes nothing yields null
            // rather than a wrapper around address zero.
            var __out0 = IntPtr.Zero;
            var __ret = ___GetElementDelegate(__Instance + __PointerAdjustment, Index, new IntPtr(&__out0));
            // ThrowExceptionForHR throws only for failure status values, so __out0 is read only
            // after the native call has succeeded.
            Marshal.ThrowExceptionForHR(__ret);
            ITabPosition __result0;
            __result0 = __out0 == IntPtr.Zero ? null : ITabPosition.__CreateInstance(__out0, false);
            return __result0;
        }

        public override IEngine GetApplication()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetApplicationDelegate(__Instance + __PointerAdjustment, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IEngine __result0;
            __result0 = __out0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__out0, false);
            return __result0;
        }

        public override int GetCount()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___GetCountDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // A success status with no write leaves the count at 0.
            var __ret = default(int);
            var __ret1 = ___GetCountDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override ITabPosition Item(int Index)
        {
            // Same signature and arguments as GetElement but a different slot, 88 against 64, so
            // the two reach separate native entries.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___ItemDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___ItemDelegate(__Instance + __PointerAdjustment, Index, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            ITabPosition __result0;
            __result0 = __out0 == IntPtr.Zero ? null : ITabPosition.__CreateInstance(__out0, false);
            return __result0;
        }

        public override void DeleteAt(int Index)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___DeleteAtDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = ___DeleteAtDelegate(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void DeleteAll()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___DeleteAllDelegate = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var __ret = ___DeleteAllDelegate(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override ITabPosition AddNew(global::FREngine.ParagraphTabAlignmentEnum TabAlignment, global::FREngine.TabLeaderTypeEnum LeaderType, int Position)
        {
            // The alignment and leader enums and the position go to the native side unchanged, and
            // the new tab comes back through the same zeroed out-pointer pattern as GetElement.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var ___AddNewDelegate = (Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnum_FREngine_TabLeaderTypeEnum_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnum_FREngine_TabLeaderTypeEnum_int_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___AddNewDelegate(__Instance + __PointerAdjustment, TabAlignment, LeaderType, Position, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            ITabPosition __result0;
            __result0 = __out0 == IntPtr.Zero ? null : ITabPosition.__CreateInstance(__out0, false);
            return __result0;
        }

        public override IEnumerator GetEnumerator()
        {
            // Offset 56 is the seventh slot, below the collection's other methods.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___GetEnumeratorDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetEnumeratorDelegate(__Instance, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IEnumerator __result0;
            // The result is cast to IEnumeratorInternal and tagged with ITabPosition as its
            // element type and an UnknownOffset of 0, so __CreateInstance must return that
            // concrete type.
            __result0 = __out0 == IntPtr.Zero ? null : IEnumerator.__CreateInstance(__out0, false);
            ((IEnumeratorInternal) __result0).CollectionElementType = typeof(ITabPosition);
            ((IEnumeratorInternal) __result0).UnknownOffset = 0;
            return __result0;
        }

        public virtual uint AddRef()
        {
            // Offsets 8 and 16 are the second and third entries, the COM reference-count pair;
            // their uint result is a count, not a status, so ThrowExceptionForHR is skipped.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Suppressing finalization keeps the finalizer from calling Release a second time for
            // this wrapper.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs on the first call, whether from Dispose or the finalizer, and before the
            // base cleanup, so only that call gives up the native reference.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITabPositionsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
