/*
 * Wraps a native collection of categories. Categories can be read by position, created from a
 * label, deleted singly or all at once, counted, searched and enumerated. Each method calls a
 * function pointer from the table captured at construction with the collection's address and
 * throws for a failing result code. Categories come back as new wrappers made by
 * ICategory.__CreateInstance, and a zero address becomes null. The enumerator is tagged with
 * ICategory as its element type before it is returned.
 */
using System;
using System.Numerics;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ICategoriesInternal : ICategories, System.IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block the size of the struct and copies the struct into it for
        /// the owning constructor.
        /// </summary>
        private static unsafe void* __CopyValue(ICategories.__Internal native)
        {
            var ret = Marshal.AllocHGlobal((IntPtr) sizeof(ICategories.__Internal));
            *(ICategories.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ICategoriesInternal(ICategories.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // This is the owning path: the copied block is flagged as owned, and its address is
            // mapped to this wrapper in NativeToManagedMap.
            NativeToManagedMap[__Instance] = this;
        }

        internal ICategoriesInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the first pointer-sized word of the object as its function table; every later
            // call computes its entry from this address.
            __OriginalVTables = new void*[] {(void *) *(IntPtr*) ((__Instance + __PointerAdjustment))};
        }

#region Public methods

        public override unsafe ICategory GetElement(int Index)
        {
            ICategory __value = null;
            // Index 8 (offset 64); the native call writes the category's address for the given
            // position into __valuePtr.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // __value is always null, so the out address starts as zero and is set only by the
            // native call.
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, Index, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            __value = __valuePtr == global::System.IntPtr.Zero ? null : ICategory.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe ICategory AddNew(string Label)
        {
            ICategory __value = null;
            // Index 9 (offset 72) takes the label and writes the address of the resulting category
            // into __valuePtr; the result is wrapped, or is null when the address stays zero.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, Label, new IntPtr(&__valuePtr));
            // A failing code, for example one the native side returns for a label it refuses, is
            // thrown here before anything is wrapped.
            Marshal.ThrowExceptionForHR(__ret);
            __value = __valuePtr == global::System.IntPtr.Zero ? null : ICategory.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe void DeleteAt(int Index)
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // Index is passed through unchanged, and range checking is left to the native call,
            // whose failing code is thrown.
            var __ret = __call(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void DeleteAll()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var __call = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            // Index 11 (offset 88) clears the whole collection in one call.
            var __ret = __call(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe int GetCount()
        {
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __value = default(int);
            // The count is written through the local's address (index 12, offset 96) and returned
            // only on success.
            var __ret = __call(__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe int Find(string Description)
        {
            var __value = default(int);
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var __call = (Delegates.Func_int_IntPtr_charPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_intPtr));
            // Index 13 (offset 104): the native call writes its integer result for the given
            // string into the local.
            var __ret = __call(__Instance + __PointerAdjustment, Description, &__value);
            Marshal.ThrowExceptionForHR(__ret);
            return __value;
        }

        public override unsafe ICategory Item(int Index)
        {
            ICategory __value = null;
            // Follows the same steps as GetElement but through index 14 (offset 112), so both read
            // by position through separate entries.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 14 * 8);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, Index, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            __value = __valuePtr == global::System.IntPtr.Zero ? null : ICategory.__CreateInstance(__valuePtr, false);
            return __value;
        }

        public override unsafe IEnumerator GetEnumerator()
        {
            IEnumerator __value = null;
            // Index 7 (offset 56) writes the address of a native enumerator for the collection.
            var __slot = (void *) *(IntPtr*) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __valuePtr = __value == null ? global::System.IntPtr.Zero : __value.__Instance;
            var __ret = __call(__Instance, new IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(__ret);
            // The wrapper is cast to IEnumeratorInternal and, on the next two lines, given
            // ICategory as its element type and an offset of zero.
            __value = __valuePtr == global::System.IntPtr.Zero ? null : IEnumerator.__CreateInstance(__valuePtr, false);
            ((IEnumeratorInternal) __value).CollectionElementType = typeof (FREngine.ICategory);
            ((IEnumeratorInternal) __value).UnknownOffset = 0;
            return __value;
        }

        public virtual unsafe uint AddRef()
        {
            // Indexes 1 and 2 are the COM reference-counting entries; their counts are returned,
            // and no result code is checked.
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
            // The first disposal, explicit or from the finalizer, drops one native reference before the
            // base class cleans up.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ICategoriesInternal()
        {
            Dispose(false);
        }
        #endregion
    }
}
