/*
 * Wraps a native collection of classification objects, which can be read by position, added to,
 * deleted from one at a time or all at once, counted, searched by description and enumerated.
 * Every method takes a function pointer from the table captured at construction, calls it with the
 * collection's address, and turns a failing result code into an exception. Returned elements are
 * fresh wrappers made by IClassificationObject.__CreateInstance around the address the native call
 * writes, and a zero address becomes null. The enumerator is tagged with IClassificationObject as
 * its element type before it is handed back.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IClassificationObjectsInternal : IClassificationObjects, System.IDisposable
    {
        /// <summary>
        /// Copies the struct into a newly allocated unmanaged block of its own size, and returns
        /// that block's address as the native instance.
        /// </summary>
        private static unsafe void* __CopyValue(IClassificationObjects.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((IntPtr) sizeof(IClassificationObjects.__Internal));
            *(IClassificationObjects.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IClassificationObjectsInternal(IClassificationObjects.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // This is the owning path: the copied block is marked as owned, and its address is
            // mapped to this wrapper in NativeToManagedMap.
            NativeToManagedMap[__Instance] = this;
        }

        internal IClassificationObjectsInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the function table from the first pointer-sized word of the object; each
            // later call indexes this saved address.
            __OriginalVTables = new void*[] {(void *) *(IntPtr*) ((__Instance + __PointerAdjustment))};
        }

#region Public methods

        public override unsafe IClassificationObject GetElement(int Index)
        {
            IClassificationObject __value = null;
            // Reads index 8 (byte offset 64); the native call takes the position and writes the
            // element's address into __valuePtr through the last argument.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // __value is always null at this point, so __valuePtr always starts as zero and only
            // the native call sets it.
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, Index, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero address after a successful call yields null instead of a wrapper; otherwise a
            // new wrapper is built on each call.
            __value = __valuePtr == global::System.IntPtr.Zero ? null : IClassificationObject.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe void Add(IClassificationObject Value)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null Value is passed as a zero address; the native side decides whether to accept
            // it, and any failing code becomes an exception.
            var __ret = __call(__Instance + __PointerAdjustment, Value == null ? global::System.IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void DeleteAt(int Index)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // Index is passed unchanged; any range check is left to the native call, and its
            // failing code is thrown.
            var __ret = __call(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void DeleteAll()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var __call = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            // Index 11 (byte offset 88) removes every element in a single native call.
            var __ret = __call(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe int GetCount()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __value = default(int);
            // The count is written into the local through its address (index 12, offset 96) and
            // returned only on success.
            var __ret = __call(__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe int Find(string Description)
        {
            var __value = default(int);
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_intPtr));
            // Index 13: the native call writes its integer result for the given description into
            // the local, which is returned only when the code passes.
            var __ret = __call(__Instance + __PointerAdjustment, Description, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe IClassificationObject Item(int Index)
        {
            IClassificationObject __value = null;
            // Follows the same steps as GetElement but through index 14 (offset 112), so the two
            // read by position through separate table entries.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 14 * 8);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, Index, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            __value = __valuePtr == global::System.IntPtr.Zero ? null : IClassificationObject.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe IEnumerator GetEnumerator()
        {
            IEnumerator __value = null;
            // Index 7 (offset 56) comes before the element accessors and writes the address of a
            // native enumerator.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            // The wrapper is cast to IEnumeratorInternal and, on the next two lines, given
            // IClassificationObject as its element type and an offset of zero.
            __value = __valuePtr == global::System.IntPtr.Zero ? null : IEnumerator.__CreateInstance(__valuePtr, false);
            ((IEnumeratorInternal) __value).CollectionElementType = typeof (FREngine.IClassificationObject);
            ((IEnumeratorInternal) __value).UnknownOffset = 0;
            return __value;
        }

        public virtual unsafe uint AddRef()
        {
            // Indexes 1 and 2 are the standard COM reference-counting entries; AddRef and Release
            // return the new count, and no result code is checked.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The first call drops one native reference, whether it comes from Dispose or from the
            // finalizer; later calls do not.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IClassificationObjectsInternal()
        {
            Dispose(false);
        }
        #endregion
    }
}
