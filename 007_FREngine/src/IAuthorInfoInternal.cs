/*
 * Wraps a native author-information object by calling through its function table. Each method
 * reads a function pointer at a fixed byte offset from the table captured at construction, calls
 * it with the native address, and turns a failure HRESULT into an exception. Getters fill a local
 * passed by reference, or a zeroed pointer slot that is then wrapped. AddRef and Release adjust
 * the native reference count, and Dispose, or the finalizer when Dispose was never called,
 * releases this wrapper's reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    #region Interface

    ///<summary>
    ///AuthorInfo object Interface.
    ///</summary>
    internal unsafe class IAuthorInfoInternal : IAuthorInfo, IDisposable

    {
        /// <summary>
        /// Copies the struct bits into unmanaged memory of the same size from AllocHGlobal, so the
        /// wrapper points at its own copy and not at the by-value parameter, which goes out of
        /// scope when the call returns.
        /// </summary>
        static void* __CopyValue(IAuthorInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof (IAuthorInfo.__Internal));
            *(IAuthorInfo.__Internal*) ret = native;
            return ret.ToPointer();
        }

            internal IAuthorInfoInternal(IAuthorInfo.__Internal native, bool skipVTables = false)
                : this(__CopyValue(native), skipVTables)
            {
                // The copy made by __CopyValue belongs to this wrapper, so it is flagged as owned
                // and recorded in NativeToManagedMap under its native address.
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
            }

            internal IAuthorInfoInternal(void* native, bool skipVTables = false)
                : base((IAuthorInfo.__Internal*) null, false)
            {
 
                __PointerAdjustment = 0;
                __Instance = new IntPtr(native); 
                // The first pointer-sized value at the native address is taken as the function
                // table, and every method below indexes into this captured table.
                __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };

            }
    

    
        ///<summary>
        ///Retrieves an object that represents the application that created this object.
        ///</summary>
        ///<returns>An application-specific object.</returns>
        
    public override global::FREngine.IEngine  GetApplication()
    {
            IEngine ret = default (global::FREngine.IEngine );
            // Byte offset 56 is entry 7 of the table, counting from 0 (56 / 8). Every offset here
            // must match the native table exactly, because a wrong one calls a different function
            // through the wrong signature.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
            // ret is always null at this point, so __ptr0 starts as IntPtr.Zero and the native
            // call gets the address of that zeroed slot to store the engine pointer in.
            var __ptr0 = ret == null ? IntPtr.Zero : ret.__Instance;
            var ____result = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr0));
            // ThrowExceptionForHR throws for a negative HRESULT and returns for success codes, so
            // the result is only wrapped after a successful call.
            Marshal.ThrowExceptionForHR(____result);
            // A zero pointer left in the slot yields null instead of a wrapper.
            ret = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine .__CreateInstance(__ptr0, false);
            return ret;
    }

    ///<summary>
    ///Returns the value of the first name property.
    ///</summary>
    ///<returns>The first name as a string.</returns>
    
    public override  string  GetFirstName()
    {
            // ret starts empty and is passed by reference so the native getter can write the name
            // into it. On a failure HRESULT the method throws and does not return it.
            String ret = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(__ret);
            return ret;
    }

    ///<summary>
    ///Sets the value of the first name property.
    ///</summary>
    
    public override  void  PutFirstName(string Value)
    {
            // Getters and setters sit in pairs: first name at 64 and 72, middle name at 80 and 88,
            // last name at 96 and 104, nick name at 112 and 120.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 72);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
    }

    ///<summary>
    ///Returns the value of the middle name property.
    ///</summary>
    ///<returns>The middle name as a string.</returns>
    
    public override  string  GetMiddleName()
    {
            String ret = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 80);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(__ret);
            return ret;
    }

    ///<summary>
    ///Sets the value of the middle name property.
    ///</summary>
    
    public override  void  PutMiddleName(string Value)
    {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
    }

    ///<summary>
    ///Returns the value of the last name property.
    ///</summary>
    ///<returns>The last name as a string.</returns>
    
    public override  string  GetLastName()
    {
            String ret = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 96);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(__ret);
            return ret;
    }

    ///<summary>
    ///Sets the value of the last name property.
    ///</summary>
    
    public override  void  PutLastName(string Value)
    {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 104);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
    }

    ///<summary>
    ///Returns the value of the nick name.
    ///</summary>
    ///<returns>The nick name as a string.</returns>
    
    public override  string  GetNickName()
    {
            String ret = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 112);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ret);
            Marshal.ThrowExceptionForHR(__ret);
            return ret;
    }

    ///<summary>
    ///Sets the value of the nick name.
    ///</summary>
    
    public override  void  PutNickName(string Value)
    {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 120);
            var __ret = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
    }

    ///<summary>
    ///Determines if the AuthorInfo object is valid and can be accessed by the application.
    ///</summary>
    ///<returns>true,if valid,false otherwise.</returns>
    public override unsafe bool  IsValid()
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 128);
        bool ret = false;
        // ret starts false and is filled by reference. A failed call throws instead of returning
        // false, so false means the call succeeded and answered no.
        var __ret = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ret);
        Marshal.ThrowExceptionForHR(__ret);
        return ret;

    }

    /// <summary>
    ///Copies the value from the IAuthorInfo object specified as a parameter to this object.
    /// </summary>
    /// <param name="From">A IAuthorInfo object to copy from.</param>
    public override unsafe void  CopyFrom(global::FREngine.IAuthorInfo  From)
    {
        var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 136);
        // A null From reaches the native method as a zero pointer, and a failure HRESULT returned
        // for it becomes an exception.
        var __ptr0 = From == null?IntPtr.Zero:From.__Instance;
        var ____result = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(____result);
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
        // AddRef at offset 8 and Release at 16 pass __Instance without __PointerAdjustment, which
        // is 0 anyway, and return the count with no HRESULT check.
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
            // SuppressFinalize keeps the finalizer from calling Release a second time after an
            // explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs once on either dispose path, so the native reference is dropped before the
            // base class does its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    
        ~IAuthorInfoInternal()
        {
            // Runs only when finalization was not suppressed, so a wrapper left to the collector
            // still releases its native reference.
            Dispose(disposing: false);
        }

    }
}
