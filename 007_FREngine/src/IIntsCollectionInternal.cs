/*
 * Lets managed code call a native integer-collection object through its function table. Each
 * method reads one slot from the table cached at construction and converts that address into a
 * typed delegate. It then calls the delegate with the object pointer and any arguments, and passes
 * the returned result code to Marshal.ThrowExceptionForHR, which throws on failure. Values come
 * back through out-pointers to local variables, and interface results are wrapped in managed
 * objects. Lifetime follows COM reference counting: AddRef and Release call slots 1 and 2
 * directly, and Dispose or the finalizer drops one reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Holds the native object pointer in __Instance and the cached function table in
    /// __OriginalVTables[0]. Most calls pass __Instance + __PointerAdjustment as the object
    /// argument, and the adjustment is always 0 here.
    /// </summary>
    internal class IIntsCollectionInternal : IIntsCollection, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct with Marshal.AllocHGlobal and
        /// copies the struct into it, so the wrapper points at its own copy rather than at the
        /// caller's value.
        /// </summary>
        private static unsafe void* __CopyValue(IIntsCollection.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IIntsCollection.__Internal));
            *(IIntsCollection.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a fresh unmanaged copy of the given struct. The copy is marked as
        /// owned and registered in NativeToManagedMap under its address, so a later lookup by that
        /// pointer finds this object.
        /// </summary>
        internal unsafe IIntsCollectionInternal(IIntsCollection.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer without copying it, claiming ownership or registering it in
        /// NativeToManagedMap. The pointer must point at a live native object, because the function
        /// table is read from it at once.
        /// </summary>
        internal unsafe IIntsCollectionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the function table pointer from the object's __vtable field and caches it.
            // Every later call goes through this cached table, not through the object's current
            // field.
            __OriginalVTables = new void*[] { *((void**) &((global::FREngine.IIntsCollection.__Internal*) __Instance)->vfptr_IUnknown) };
        }

        public override unsafe int GetElement(int Index)
        {
            var __ret = default(int);
            // Slot 8 lies 8 * 8 = 64 bytes into the table. The factor 8 is the pointer size, so
            // these offsets match the native layout only in a 64-bit process. The delegate type
            // must match the native method's signature exactly.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 8 * 8);
            Delegates.Func_int_IntPtr_int_intPtr __call = (Delegates.Func_int_IntPtr_int_intPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_intPtr));
            var __ptr = (int*) &__ret;
            var ____ptr = (int*) __ptr;
            // The native method writes the element into __ret through the pointer and returns a
            // result code. A failure code makes ThrowExceptionForHR throw, so a failed read never
            // returns the default 0.
            var ____ret = __call((__Instance + __PointerAdjustment), Index, ____ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public override unsafe void PutElement(int Index, int Value)
        {
            // Slot 9 takes Index and Value by value. Any failure code the native side returns,
            // such as for an index it rejects, surfaces as an exception.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 9 * 8);
            Delegates.Func_int_IntPtr_int_int __call = (Delegates.Func_int_IntPtr_int_int)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int));
            var ____ret = __call((__Instance + __PointerAdjustment), Index, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 10 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null at this point, so __ret0 starts as IntPtr.Zero and serves only
            // as the out slot the native method fills with an interface pointer.
            var __ret0 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine)__ret).__Instance;
            var __ptr0 = new global::System.IntPtr(&__ret0);
            var ____ret = __call((__Instance + __PointerAdjustment), __ptr0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            // A zero pointer after a successful call yields null. Any other pointer is wrapped by
            // IEngine.__CreateInstance.
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }

        public override unsafe int GetCount()
        {
            var __ret = default(int);
            // Reads the count through slot 11 the same way GetElement reads a value, via an out
            // pointer to a local.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 11 * 8);
            Delegates.Func_int_IntPtr_intPtr __call = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ptr = (int*) &__ret;
            var ____ptr = (int*) __ptr;
            var ____ret = __call((__Instance + __PointerAdjustment), ____ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public override unsafe int Item(int Index)
        {
            var __ret = default(int);
            // Slot 12 has the same signature as slot 8 used by GetElement: both take an index and
            // write back one int.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 12 * 8);
            Delegates.Func_int_IntPtr_int_intPtr __call = (Delegates.Func_int_IntPtr_int_intPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_intPtr));
            var __ptr = (int*) &__ret;
            var ____ptr = (int*) __ptr;
            var ____ret = __call((__Instance + __PointerAdjustment), Index, ____ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public override unsafe void InsertAt(int Value, int Index)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 13 * 8);
            Delegates.Func_int_IntPtr_int_int __call = (Delegates.Func_int_IntPtr_int_int)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int));
            // Arguments go as Value first, then Index, matching this method's parameter order.
            // Swapping them would send the index where the value is expected.
            var ____ret = __call((__Instance + __PointerAdjustment), Value, Index);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe void Add(int Value)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 14 * 8);
            Delegates.Func_int_IntPtr_int __call = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var ____ret = __call((__Instance + __PointerAdjustment), Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe void DeleteAt(int Index)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 15 * 8);
            Delegates.Func_int_IntPtr_int __call = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var ____ret = __call((__Instance + __PointerAdjustment), Index);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe void DeleteAll()
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 16 * 8);
            Delegates.Func_int_IntPtr __call = (Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var ____ret = __call((__Instance + __PointerAdjustment));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe void CopyFrom(global::FREngine.IIntsCollection From)
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 17 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null From is sent as a zero pointer, and the native method decides how to handle
            // it. Otherwise the native pointer behind the managed wrapper is passed, never the
            // wrapper itself.
            var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : ((global::FREngine.IIntsCollection)From).__Instance;
            var ____ret = __call((__Instance + __PointerAdjustment), __arg0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
        }

        public override unsafe global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __ret = null;
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 7 * 8);
            Delegates.Func_int_IntPtr_IntPtr __call = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? global::System.IntPtr.Zero : ((global::FREngine.IEnumerator)__ret).__Instance;
            var __ptr0 = new global::System.IntPtr(&__ret0);
            // Unlike the other calls, this passes __Instance without __PointerAdjustment. The
            // result is the same because the adjustment is always 0.
            var ____ret = __call(__Instance, __ptr0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(____ret);
            // The returned enumerator is told its elements are int, with an offset of 0, so it
            // reads each item as an int.
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ret0);
            ((FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(int);
            ((FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            // Slots 1 and 2 follow the COM IUnknown layout. They return the new reference count
            // rather than a result code, so the value is not passed to ThrowExceptionForHR.
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 1 * 8);
            Delegates.Func_uint_IntPtr __call = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**)((byte*)__OriginalVTables[0] + 2 * 8);
            Delegates.Func_uint_IntPtr __call = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization keeps the finalizer from calling Release a second time for
            // this wrapper after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops one native reference before the base class disposes its own state. The
            // finalizer reaches this too, so a wrapper that was never disposed still releases its
            // reference when collected.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IIntsCollectionInternal()
        {
            Dispose(false);
        }
    }
}
