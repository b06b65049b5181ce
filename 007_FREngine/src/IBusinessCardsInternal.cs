/*
 * Gives managed access to the native collection of business cards. It offers a count, two
 * index-based accessors and an enumerator, all reached through fixed slots of the vtable snapshot
 * taken at construction. The slot layout differs from the other wrappers: GetEnumerator is slot 7
 * and GetElement slot 8, ahead of Application at 9. Registration also goes into the map on
 * FREngine.IEnumerable. The enumerator wrapper is tagged with IBusinessCard as its element type
 * after creation. Failing HRESULTs throw, and disposal drops one native reference.
 */
using System;
using System.Runtime.InteropServices;

using System.Security;

namespace FREngine
{
    /// <unmanaged>IBusinessCards</unmanaged>
    internal unsafe class IBusinessCardsInternal : IBusinessCards, System.IDisposable
    {
        private static unsafe void* __CopyValue(__Internal native)
        {
            // Allocates unmanaged memory of sizeof(__Internal) and copies the struct into it,
            // giving the wrapper a fixed native address.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal IBusinessCardsInternal(FREngine.IBusinessCards.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registers in the map declared on FREngine.IEnumerable, not in a map of this type, so
            // lookups by native address must go through that map.
            FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal IBusinessCardsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The vtable pointer is read once from the first word of the native object, and all
            // slot lookups use this snapshot.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <unmanaged>GetElement</unmanaged>
        public override unsafe FREngine.IBusinessCard GetElement(int Index)
        {
            FREngine.IBusinessCard retVal = null;
            // On a 64-bit process, slot 8 sits at byte offset 8 × 8 = 64 of the vtable.
            var ___ptr = ((void**) __OriginalVTables[0])[8];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // Index is forwarded unchecked. Only a native failure code, thrown on the next line,
            // rejects it.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Index, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCard.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>Application</unmanaged>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine retVal = null;
            // Application is slot 9 in this interface, not 7 as in the card and field wrappers.
            var ___ptr = ((void**) __OriginalVTables[0])[9];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IEngineInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>Count</unmanaged>
        public override unsafe int GetCount()
        {
            var ___retVal = default(int);
            var ___ptr = ((void**) __OriginalVTables[0])[10];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(___ptr));
            int* __ptr_Count1 = &___retVal;
            var ___value = (int*) __ptr_Count1;
            // The count is written through the pointer to the local. A failure code throws before
            // the default 0 could be returned.
            var __ret = ___delegate((__Instance + __PointerAdjustment), ___value);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>Item</unmanaged>
        public override unsafe FREngine.IBusinessCard Item(int Index)
        {
            FREngine.IBusinessCard retVal = null;
            // Item uses slot 11, a different native entry from GetElement, although both produce
            // IBusinessCard wrappers.
            var ___ptr = ((void**) __OriginalVTables[0])[11];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Index, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCard.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>GetEnumerator</unmanaged>
        public override unsafe FREngine.IEnumerator GetEnumerator()
        {
            FREngine.IEnumerator retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[7];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IEnumeratorInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // Passes __Instance without __PointerAdjustment. This matches the other calls only
            // while the adjustment stays at the 0 set by the constructor.
            var __slRet = ___delegate((__Instance), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            // Once wrapped, the enumerator is given IBusinessCard as its element type and an
            // offset of 0 before it is returned.
            retVal = __base == IntPtr.Zero ? null : FREngine.IEnumerator.__CreateInstance(__base);
            ((FREngine.IEnumeratorInternal) retVal).CollectionElementType = typeof(FREngine.IBusinessCard);
            ((FREngine.IEnumeratorInternal) retVal).UnknownOffset = 0;
            return retVal;
        }

        /// <unmanaged>AddRef</unmanaged>
        public virtual unsafe uint AddRef()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[1];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Returns the native reference count after the increment. No HRESULT check applies.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        public virtual unsafe uint Release()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[2];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Returns the reference count left after the decrement, as reported by the native
            // object.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops the native reference before the base class disposes, while the instance
            // pointer is still set.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IBusinessCardsInternal()
        {
            // Runs only when Dispose() was not called, since Dispose() suppresses finalization.
            Dispose(false);
        }
    }
}
