/*
 * Wraps a native collection of dictionary descriptions. Each public method reads the function
 * table captured at construction and takes the function at a fixed byte offset. It turns that
 * function into a delegate and calls it with the native object pointer. Results come back through
 * out-pointers and are wrapped as managed objects, or become null when the native side returns a
 * null pointer, and failing status codes are thrown as exceptions. A constructor must run first,
 * because every call reads __OriginalVTables and __Instance, and Dispose or the finalizer ends the
 * wrapper's life by calling Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal class IDictionaryDescriptionsInternal : FREngine.IDictionaryDescriptions, System.IDisposable
    {
        /// <summary>
        /// Copies the struct by value into unmanaged memory from AllocHGlobal, so the wrapper
        /// points at an address the garbage collector never moves.
        /// </summary>
        private static unsafe void* __CopyValue(IDictionaryDescriptions.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IDictionaryDescriptions.__Internal));
            *(IDictionaryDescriptions.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal unsafe IDictionaryDescriptionsInternal(IDictionaryDescriptions.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copied memory as owned by this wrapper and registers the wrapper in
            // IEnumerable.NativeToManagedMap, keyed by the native address, so that address maps
            // back to this object.
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IDictionaryDescriptionsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of a native object is its function-table pointer. It is
            // captured once here, and every call below indexes into it.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        public override unsafe IDictionaryDescription GetElement(int Index)
        {
            IDictionaryDescription __result0 = default(IDictionaryDescription);
            // Offsets are bytes into the function table. With 8-byte pointers, offset 64 is entry
            // 8, and offsets 8 and 16 are entries 1 and 2, used by AddRef and Release. Changing an
            // offset calls a different native function with the same arguments.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // __result0 is always null at this point, so the out slot starts as IntPtr.Zero, and
            // the native call overwrites it through __ptrOut0.
            IntPtr __out0 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ptrOut0 = new IntPtr(&__out0);
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, Index, __ptrOut0);
            // Throws only for failing codes, which are negative values. Other success codes pass
            // silently, and the out pointer is then read as it stands.
            Marshal.ThrowExceptionForHR(__ret);
            // A null pointer from the native side yields null rather than a wrapper.
            __result0 = __out0 == IntPtr.Zero ? null : IDictionaryDescription.__CreateInstance(__out0);
            return __result0;
        }

        public override unsafe IEngine GetApplication()
        {
            IEngine __result0 = default(IEngine);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            IntPtr __out0 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ptrOut0 = new IntPtr(&__out0);
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, __ptrOut0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __out0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__out0);
            return __result0;
        }

        public override unsafe int GetCount()
        {
            int __result0;
            var __slot = *(void**) ((long) __OriginalVTables[0] + 80);
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native function writes the count straight into the local through its address, so
            // no separate copy-back step is needed.
            int* __out0 = &__result0;
            int* __ptrOut0 = __out0;
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, __ptrOut0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        public override unsafe IDictionaryDescription Item(int Index)
        {
            IDictionaryDescription __result0 = default(IDictionaryDescription);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 88);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            IntPtr __out0 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ptrOut0 = new IntPtr(&__out0);
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, Index, __ptrOut0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __out0 == IntPtr.Zero ? null : IDictionaryDescription.__CreateInstance(__out0);
            return __result0;
        }

        public override unsafe void DeleteAt(int Index)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 96);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // The index goes to the native side without a managed range check, and only a failing
            // code returned from that call becomes an exception.
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void DeleteAll()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 104);
            var __slotDelegate = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var __ret = __slotDelegate(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe IDictionaryDescription AddNew(DictionaryTypeEnum Type)
        {
            IDictionaryDescription __result0 = default(IDictionaryDescription);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 112);
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnum_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnum_IntPtr));
            IntPtr __out0 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ptrOut0 = new IntPtr(&__out0);
            // The enum is passed by value as the type of dictionary to create, and the new entry
            // comes back through the out pointer.
            var __ret = __slotDelegate(__Instance + __PointerAdjustment, Type, __ptrOut0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __out0 == IntPtr.Zero ? null : IDictionaryDescription.__CreateInstance(__out0);
            return __result0;
        }

        public override unsafe IEnumerator GetEnumerator()
        {
            IEnumerator __result0 = default(IEnumerator);
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            IntPtr __out0 = __result0 == null ? IntPtr.Zero : __result0.__Instance;
            var __ptrOut0 = new IntPtr(&__out0);
            // This call passes __Instance without __PointerAdjustment. The two addresses are equal
            // because the constructor sets the adjustment to 0.
            var __ret = __slotDelegate(__Instance, __ptrOut0);
            Marshal.ThrowExceptionForHR(__ret);
            // After wrapping, the enumerator is given IDictionaryDescription as its element type
            // and an offset of 0, for its own use when it yields items.
            __result0 = __out0 == IntPtr.Zero ? null : IEnumerator.__CreateInstance(__out0);
            ((IEnumeratorInternal) __result0).CollectionElementType = typeof(IDictionaryDescription);
            ((IEnumeratorInternal) __result0).UnknownOffset = 0;
            return __result0;
        }

        /// <summary>
        /// Returns the reference count reported by the native function and throws nothing, since no
        /// status code is checked.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization keeps the finalizer from calling Release a second time
            // after an explicit Dispose.
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before the base cleanup. It runs on both the
            // Dispose and finalizer paths, and the returned count is ignored.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IDictionaryDescriptionsInternal()
        {
            Dispose(false);
        }

    }
}
