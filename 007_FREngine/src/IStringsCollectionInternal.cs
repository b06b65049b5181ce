/*
 * Wraps a native strings-collection COM object so that the abstract IStringsCollection members
 * operate on it, using the same dispatch as the paragraph wrapper: read a function pointer from
 * the saved vtable, build a delegate, call it, and throw on a failing HRESULT. Reads, edits,
 * counting and copying all go to the engine, which holds the strings; nothing is cached on the
 * managed side. GetEnumerator returns an enumerator wrapper marked with the string element type,
 * and Dispose or the finalizer releases the COM reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    using System.Collections;
    using System.Collections.Generic;

    [SuppressUnmanagedCodeSecurity]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal unsafe class IStringsCollectionInternal : FREngine.IStringsCollection, IDisposable
    {
        /// <summary>
        /// Copies the struct into its own unmanaged block, sized to IStringsCollection.__Internal.
        /// </summary>
        private static void* __CopyValue(IStringsCollection.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IStringsCollection.__Internal));
            *(IStringsCollection.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Registers in FREngine.IEnumerable.NativeToManagedMap, the map of the base enumerable
        /// type, keyed by the instance pointer, so later lookups of that pointer reuse this
        /// wrapper.
        /// </summary>
        internal IStringsCollectionInternal(IStringsCollection.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal IStringsCollectionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override string GetElement(int Index)
        {
            // Collection slots differ from the paragraph wrapper's even for members with the same
            // name. GetApplication is at 80 here but at 56 there, and 56 here is GetEnumerator.
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 64);
            var GetElement = ((Delegates.Func_int_IntPtr_int_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int_charPtrPtr)));
            // __result0 starts as an empty string and is passed by reference for the native getter
            // to fill; the delegate type governs how the native string is converted.
            string __result0 = "";
            // No range check is done here: Index goes to the engine as given, and any failure
            // comes back only through the HRESULT.
            var __ret0 = GetElement(__Instance + __PointerAdjustment, Index, ref __result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutElement(int Index, string Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 72);
            var PutElement = ((Delegates.Func_int_IntPtr_int_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int_charPtr)));
            var __ret0 = PutElement(__Instance + __PointerAdjustment, Index, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override FREngine.IEngine GetApplication()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 80);
            var GetApplication = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            FREngine.IEngine __result0 = null;
            var __arg0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ret0 = GetApplication(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = ((__arg0 == IntPtr.Zero) ? null : IEngine.__CreateInstance(__arg0));
            return __result0;
        }

        public override int GetCount()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 88);
            var GetCount = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            var __ret0 = GetCount(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override string Item(int Index)
        {
            // Item has the same delegate shape as GetElement but uses a different slot, 96 rather
            // than 64, so both fetch a string by index through separate native entries.
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 96);
            var Item = ((Delegates.Func_int_IntPtr_int_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int_charPtrPtr)));
            string __result0 = "";
            var __ret0 = Item(__Instance + __PointerAdjustment, Index, ref __result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void InsertAt(string Value, int Index)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 104);
            var InsertAt = ((Delegates.Func_int_IntPtr_charPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_charPtr_int)));
            // Value comes before Index in this call, the reverse of PutElement's order, matching
            // this delegate's parameter order.
            var __ret0 = InsertAt(__Instance + __PointerAdjustment, Value, Index);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void Add(string Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 112);
            var Add = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_charPtr)));
            var __ret0 = Add(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void DeleteAt(int Index)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 120);
            var DeleteAt = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            // DeleteAt and DeleteAll change the native collection directly, so a count read
            // earlier through GetCount is stale afterwards.
            var __ret0 = DeleteAt(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void DeleteAll()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 128);
            var DeleteAll = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr)));
            var __ret0 = DeleteAll(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void CopyFrom(FREngine.IStringsCollection From)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 136);
            var CopyFrom = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // A null source is passed as a zero pointer; otherwise the source wrapper's own native
            // instance is passed.
            var __arg0 = (From is null) ? IntPtr.Zero : From.__Instance;
            var __ret0 = CopyFrom(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override FREngine.IEnumerator GetEnumerator()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 56);
            var GetEnumerator = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            FREngine.IEnumerator __result0 = null;
            var __arg0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            // Unlike the other members, this call passes __Instance without adding
            // __PointerAdjustment.
            var __ret0 = GetEnumerator(__Instance, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            // The new wrapper is cast to IEnumeratorInternal, which records string as
            // CollectionElementType and sets UnknownOffset to 0 before the enumerator is returned.
            __result0 = ((__arg0 == IntPtr.Zero) ? null : FREngine.IEnumerator.__CreateInstance(__arg0));
            ((IEnumeratorInternal) (object) __result0).CollectionElementType = typeof(string);
            ((IEnumeratorInternal) (object) __result0).UnknownOffset = 0;
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 8);
            var AddRef = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_uint_IntPtr)));
            // AddRef and Release go straight to IUnknown slots 1 and 2 and return the native count
            // as reported.
            var __ret0 = AddRef(__Instance);
            return __ret0;
        }

        public virtual uint Release()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 16);
            var Release = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_uint_IntPtr)));
            var __ret0 = Release(__Instance);
            return __ret0;
        }

        public override void Dispose()
        {
            // SuppressFinalize keeps the finalizer from calling Release a second time after an
            // explicit Dispose.
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first, then base cleanup; both the Dispose path and the finalizer path
            // come through here.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IStringsCollectionInternal()
        {
            // This runs only if Dispose was never called, and it still releases the COM reference
            // from the finalizer thread.
            Dispose(disposing: false);
        }
    }
}
