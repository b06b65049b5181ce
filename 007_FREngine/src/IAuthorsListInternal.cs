/*
 * Wraps a native list of author objects and calls it through its function table in the same way as
 * the author wrapper. Index lookups, AddNew and GetEnumerator receive a native pointer in a zeroed
 * slot and wrap it, or give null for a zero pointer. GetCount fills an int, while DeleteAt and
 * DeleteAll report only through their HRESULT. The enumerator gets IAuthorInfo as its element type
 * before it is returned. Dispose and the finalizer release the wrapper's native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    #region Interface

    ///<summary>
    ///Interface for author list object.
    ///</summary>
    internal unsafe class IAuthorsListInternal : IAuthorsList, IDisposable

    {
        /// <summary>
        /// Gives the wrapper its own unmanaged copy of the by-value struct, which the constructor
        /// below then marks as owned.
        /// </summary>
        static void* __CopyValue(IAuthorsList.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof (IAuthorsList.__Internal));
            *(IAuthorsList.__Internal*) ret = native;
            return ret.ToPointer();
        }

            internal IAuthorsListInternal(IAuthorsList.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                __ownsNativeInstance = true;
                // Registers this wrapper under the native address of the owned copy.
                NativeToManagedMap[__Instance] = this;
            }

            internal IAuthorsListInternal(void* native, bool skipVTables = false)
                : base((IAuthorsList.__Internal*) null, false)
            {
 
                __PointerAdjustment = 0;
                __Instance = new IntPtr(native); 
                // Captures the function table from the first pointer at the native address, and
                // all methods below index into it.
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };

            }
    

    
        ///<summary>
        ///Gets the indexed item in the collection. Where index is the index, relative to zero. Call GetCount to find the total number of items in the collection.
        ///</summary>
        /// <param name="Index">Index item requested in the collection.</param>
        ///<returns>The object requested.</returns>
        public override unsafe global::FREngine.IAuthorInfo GetElement(int Index)
        {
            // GetElement at 64 and Item at 88 are separate native entries with the same signature.
            // Index goes out unchecked here, and any failure HRESULT the native side returns for
            // it is thrown.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            global::FREngine.IAuthorInfo ret = default (global::FREngine.IAuthorInfo );
            // ret is always null here, so the native call receives the address of a zeroed slot to
            // write the element pointer into.
            var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
            var ____result = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ptr0));
            Marshal.ThrowExceptionForHR(____result);
            // A zero pointer after a successful call gives null rather than a wrapper.
            ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IAuthorInfo.__CreateInstance(__ptr0, false);
            return ret;

        }


        
        ///<summary>
        ///Retrieves an object that represents the application that created this object.
        ///</summary>
        ///<returns>An application-specific object.</returns>
        
    public override global::FREngine.IEngine  GetApplication()
    {
            IEngine ret = default (global::FREngine.IEngine );
            // The table order differs from the method order in this class: 56 GetEnumerator, 64
            // GetElement, 72 GetApplication, 80 GetCount, 88 Item, 96 DeleteAt, 104 DeleteAll, 112
            // AddNew.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 72);
            var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
            var ____result = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr0));
            Marshal.ThrowExceptionForHR(____result);
            ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine .__CreateInstance(__ptr0, false);
            return ret;
    }

    /// <summary>
    /// Returns the number of objects in the collection. 
    /// </summary>
    public override unsafe int GetCount()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 80);
        int ret = 0;
        // The count is written through a raw pointer to the stack local ret, which needs no
        // pinning because locals do not move.
        int* __ptr0 = &ret;
        var ____result = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(____result);
        return ret;
    }

    ///<summary>
    ///Returns the current indexed item in the collection. Where index is the index, relative to zero. Use GetCount to find the total number of items in the collection.
    ///</summary>
    /// <param name="Index">Index item requested in the collection.</param>
    ///<returns>The object requested.</returns>
    public override unsafe global::FREngine.IAuthorInfo  Item(int Index)
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
        global::FREngine.IAuthorInfo ret = default (global::FREngine.IAuthorInfo );
        var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
        var ____result = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ptr0));
        Marshal.ThrowExceptionForHR(____result);
        ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IAuthorInfo .__CreateInstance(__ptr0, false);
        return ret;

    }

    ///<summary>
    ///Deletes an item in the collection. Where index is the index, relative to zero. Use GetCount to find the total number of items in the collection. Items are automatically re-indexed.
    ///</summary>
    /// <param name="Index">int</param>
    public override unsafe void  DeleteAt(int Index)
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 96);
        // DeleteAt returns nothing, so a rejected index only shows up as an exception from the
        // HRESULT.
        var ____result = ((Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Index);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Deletes all of the items within the collection. 
    /// </summary>
    public override unsafe void  DeleteAll()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 104);
        var ____result = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Adds a new IAuthorInfo object to the list in the last position.
    /// </summary>
    public override unsafe global::FREngine.IAuthorInfo  AddNew()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 112);
        global::FREngine.IAuthorInfo ret = default (global::FREngine.IAuthorInfo );
        var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
        // The new item's pointer comes back through the zeroed slot and is wrapped the same way as
        // the lookups.
        var ____result = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr0));
        Marshal.ThrowExceptionForHR(____result);
        ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IAuthorInfo .__CreateInstance(__ptr0, false);
        return ret;

    }

    /// <summary>
    /// Returns an enumerator that iterates through a collection.
    /// </summary>
    public override unsafe global::FREngine.IEnumerator  GetEnumerator()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
        IEnumerator ret = default (IEnumerator );
        var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
        // This call passes __Instance without __PointerAdjustment, and the two are equal because
        // the constructor sets the adjustment to 0.
        var ____result = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ptr0));
        Marshal.ThrowExceptionForHR(____result);
        // After wrapping, the result is cast to IEnumeratorInternal and given IAuthorInfo as
        // CollectionElementType and 0 as UnknownOffset, so both are set before the caller first
        // uses it.
        ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEnumerator .__CreateInstance(__ptr0, false);
        ((global::FREngine.IEnumeratorInternal)ret).CollectionElementType = typeof (global::FREngine.IAuthorInfo );
        ((global::FREngine.IEnumeratorInternal)ret).UnknownOffset = 0;
        return ret;

    }

    /// <summary>
    /// Increments the count of references to the internal interface pointer.
    /// </summary>
    /// <remarks>
    /// After AddRef call, the methods of the object remain valid until
    /// the Release method is called.
    /// </remarks>
    public virtual unsafe uint  AddRef()
    {
        // AddRef at offset 8 and Release at 16 return the new count directly, with no HRESULT
        // check.
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8);
        var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
        return __ret;

    }

    /// <summary>
    /// Decrements the count of references to the internal interface pointer.
    /// </summary>
    /// <remarks>
    /// If the count of references to the internal interface pointer becomes zero,
    /// the interface pointer will no longer be valid and the methods of the object
    /// cannot be called.
    /// </remarks>
    public virtual unsafe uint  Release()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16);
        var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
        return __ret;

    }

    #endregion
    
        public override void Dispose()
        {
            Dispose(disposing: true);
            // Stops the finalizer from releasing the native reference again after an explicit
            // Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs once, whether or not disposing is true, so both paths give up the native
            // reference before base cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    
        ~IAuthorsListInternal()
        {
            // Runs only when Dispose was never called, so an abandoned wrapper still releases its
            // reference.
            Dispose(disposing: false);
        }

    }
}
