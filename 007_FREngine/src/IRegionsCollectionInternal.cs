/*
 * Exposes a native collection of page regions to managed code. Each public method reads a function
 * pointer from a fixed slot of the native object's function table, turns it into a delegate and
 * calls it with the object's address and its arguments. It then converts a failing status code
 * into an exception. Objects are returned through an out pointer that the native side fills, and
 * are wrapped as managed region, engine or enumerator objects, or returned as null when the
 * pointer stays zero. The function table is captured once in the constructor, so every later call
 * depends on __OriginalVTables already being set. Explicit disposal and finalization both go
 * through Dispose(bool), which releases one native reference before the base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Generic;
using System.Runtime.InteropServices.ComTypes;
using __DN = global::FREngine;
using DF = global::FREngine;
namespace FREngine
{
    internal unsafe class IRegionsCollectionInternal : DF.IRegionsCollection, IDisposable
    {
        // Ownership is unknown, copy the native instance.
        private unsafe static void* __CopyValue(__Internal native)
        {
            // Allocates unmanaged memory of exactly the struct's size and copies the struct into
            // it by value. The wrapper then points at a fixed unmanaged block instead of at the
            // caller's struct argument.
            var ptr = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then marks the instance as
        /// owned and registers it.
        /// </summary>
        internal unsafe IRegionsCollectionInternal(IRegionsCollection.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The chained constructor has already run here, so __Instance already holds the copied
            // block's address. Later lookups by that address find this wrapper.
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IRegionsCollectionInternal(void* native, bool skipVTables = false)
        : base(null, skipVTables: false)
        {
            // A zero adjustment means every call passes the native object's address unchanged as
            // its first argument.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of the native object is its function table pointer.
            // Storing it once lets every method index into the table without reading the object
            // again.
            __OriginalVTables = new void*[]{*(void**) __Instance};
        }

        public unsafe override DF.IRegion GetElement(int Index)
        {
            var __ret = default(DF.IRegion);
            // Each method uses its own fixed slot in the table. Using another slot number would
            // call a different native function with arguments it does not expect.
            int __slot = 8;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // __ret is always null at this point, so __ptr_ starts as IntPtr.Zero. Its address
            // becomes the out pointer that the native call writes the region into.
            var __ptr_ = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&__ptr_);
            
            var ____ret = __fn(__Instance + __PointerAdjustment, Index, __ptr);
            // A failure status throws the matching exception, so __ptr_ is only read after the
            // call succeeds.
            Marshal.ThrowExceptionForHR(____ret);
            // If the native side left the pointer at zero, the method returns null. Otherwise it
            // wraps the pointer, passing false to __CreateInstance.
            __ret = __ptr_ == IntPtr.Zero ? null : DF.IRegion.__CreateInstance(__ptr_, false);
            return __ret;
        }

        public unsafe override void PutElement(int Index, DF.IRegion Value)
        {
            int __slot = 9;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            // A null Value is sent as a zero pointer. Otherwise the region's own native address is
            // passed by value, with no out pointer involved.
            var __ptr0 = Value == null ? IntPtr.Zero : Value.__Instance;
            
            var ____ret = __fn(__Instance + __PointerAdjustment, Index, __ptr0);
            Marshal.ThrowExceptionForHR(____ret);
        }

        public unsafe override DF.IEngine GetApplication()
        {
            var __ret = default(DF.IEngine);
            int __slot = 10;
            void** __vtable = (void**) __OriginalVTables[0];
            // Takes only the object and an out pointer, so this uses the two-argument delegate
            // shape.
            var __fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr_ = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&__ptr_);
            
            var ____ret = __fn(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(____ret);
            // The engine pointer is wrapped the same way regions are: zero gives null, anything
            // else becomes a new wrapper.
            __ret = __ptr_ == IntPtr.Zero ? null : DF.IEngine.__CreateInstance(__ptr_, false);
            return __ret;
        }

        public unsafe override int GetCount()
        {
            var __ret = default(int);
            int __slot = 11;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The count is written straight into the local __ret through its address, so no
            // wrapping is needed. For example, if the native side stores 3 there, the method
            // returns 3.
            var __ptr1 = &__ret;
            
            var ____ret = __fn(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }

        public unsafe override DF.IRegion Item(int Index)
        {
            var __ret = default(DF.IRegion);
            int __slot = 12;
            void** __vtable = (void**) __OriginalVTables[0];
            // Same signature, out pointer and wrapping as GetElement, but it calls slot 12.
            var __fn = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ptr_ = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&__ptr_);
            
            var ____ret = __fn(__Instance + __PointerAdjustment, Index, __ptr);
            Marshal.ThrowExceptionForHR(____ret);
            __ret = __ptr_ == IntPtr.Zero ? null : DF.IRegion.__CreateInstance(__ptr_, false);
            return __ret;
        }

        public unsafe override void InsertAt(DF.IRegion Value, int Index)
        {
            int __slot = 13;
            void** __vtable = (void**) __OriginalVTables[0];
            // The arguments go in Value-then-Index order, the reverse of PutElement, which is why
            // a different delegate type is used.
            var __fn = (Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_IntPtr_int));
            var __ptr0 = Value == null ? IntPtr.Zero : Value.__Instance;
            
            // Sends the region's address first and the index second, matching the delegate shape
            // chosen above.
            var ____ret = __fn(__Instance + __PointerAdjustment, __ptr0, Index);
            Marshal.ThrowExceptionForHR(____ret);
        }

        public unsafe override void Add(DF.IRegion Value)
        {
            int __slot = 14;
            void** __vtable = (void**) __OriginalVTables[0];
            // Reuses the object-plus-pointer delegate shape, but here the pointer is an input
            // region rather than an out slot.
            var __fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ptr0 = Value == null ? IntPtr.Zero : Value.__Instance;
            
            var ____ret = __fn(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(____ret);
        }

        public unsafe override void DeleteAt(int Index)
        {
            int __slot = 15;
            void** __vtable = (void**) __OriginalVTables[0];
            // Only the object and the index are passed, and nothing comes back except the status
            // code.
            var __fn = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_int));
            
            var ____ret = __fn(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(____ret);
        }

        public unsafe override void DeleteAll()
        {
            int __slot = 16;
            void** __vtable = (void**) __OriginalVTables[0];
            // Takes only the object pointer; the status code is the sole result.
            var __fn = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr));
            
            var ____ret = __fn(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(____ret);
        }

        public unsafe override FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(DF.IEnumerator);
            // Slot 7 sits below the collection's other slots.
            int __slot = 7;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // As in the other getters, __ptr_ starts at zero and its address serves as the out
            // slot for the enumerator.
            var __ptr_ = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&__ptr_);
            
            var ____ret = __fn(__Instance, __ptr);
            Marshal.ThrowExceptionForHR(____ret);
            // After wrapping, the enumerator wrapper is given IRegion as its element type and an
            // offset of zero.
            __ret = __ptr_ == IntPtr.Zero ? null : DF.IEnumerator.__CreateInstance(__ptr_, false);
            {
                ((IEnumeratorInternal) __ret).CollectionElementType = typeof(FREngine.IRegion);
                ((IEnumeratorInternal) __ret).UnknownOffset = 0;
            }
            return __ret;
        }

        /// <summary>
        /// <para>The IUnknown.AddRef method increments the reference count for an interface on an object.</para>
        /// <para>https://msdn.microsoft.com/en-us/library/windows/desktop/ms691379</para>
        /// </summary>
        /// <remarks>
        /// <para>AddRef indicates that another pointer to an interface on the object is being
        /// used so the object knows not to delete itself because doing so would release the
        /// client's interface pointer later. Therefore, an implementation of the IUnknown.AddRef
        /// method should increment the object's internal reference count and any of the other
        /// interface reference counts to ensure that the appropriate object or interface instance
        /// remains valid.</para>
        /// <para>Objects implementing the IUnknown.QueryInterface method must call IUnknown.AddRef
        /// on any existing interface the method will return, either in an [out] parameter or
        /// through another [out] parameter. Some applications that create interface instances,
        /// such as OLE's standard marshaling code, that are not based on C++ must call AddRef
        /// directly.</para>
        /// <para>There are cases when an application passes an interface pointer back through
        /// an [in] parameter and then calls the IUnknown.Release member function through the
        /// interface pointer. In these cases, the interface must call AddRef on the interface
        /// pointer it holds internally to account for the lifetime of the reference passed
        /// by the client. Using the magic of C++ explicit constructors and destructors, an
        /// object that uses the __uuidof mechanism to query for the interface can release the
        /// reference in the destructor. A caller who makes a call that requires a call to
        /// IUnknown.AddRef should not attempt to make up for the missing call by making an
        /// extra Release on the same interface pointer. Too many calls to Release would
        /// cause the object to prematurely free itself. Support for versioning and aggregation
        /// relies on the validity of these rules.</para>
        /// </remarks>
        public virtual unsafe uint AddRef()
        {
            // Slot 1 of the table. The reference count is returned as-is, without being passed to
            // ThrowExceptionForHR, because it is a count rather than a status code.
            int __slot = 1;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_uint_IntPtr));
            
            // The call receives __Instance directly, and nothing is written back.
            var __ret = __fn(__Instance);
            return __ret;
        }

        /// <summary>
        /// <para>The IUnknown.Release method decrements the reference count for an interface
        /// on an object.</para>
        /// <para>https://msdn.microsoft.com/en-us/library/windows/desktop/ms682317</para>
        /// </summary>
        /// <remarks>
        /// <para>Release and AddRef are the synchronized implementation of the lifetime control
        /// of the object and the particular interface. Release is the second part of the
        /// synchronized implementation along with the IUnknown.AddRef method. An object
        /// must implement the IUnknown.AddRef and Release methods symmetrically. IUnknown.Release
        /// should be used whenever a COM pointer is no longer needed in an interface.</para>
        /// <para>The rules on managing reference counts require that the object maintain reference
        /// counts locally and automatically delete itself when the reference count reaches
        /// zero. Controlling the lifetime of an object should involve only the object and
        /// its interfaces. Therefore, when the reference count of the object reaches zero,
        /// the object should release any resources it is using and other objects it has
        /// interface pointers to, not just interfaces on itself, and free itself.</para>
        /// <para>There are cases when an application passes an interface pointer back through
        /// an [in] parameter and then calls the IUnknown.Release member function through the
        /// interface pointer. In these cases, the interface must call IUnknown.AddRef on the
        /// interface pointer it holds internally to account for the lifetime of the reference
        /// passed by the client. Using the magic of C++ explicit constructors and destructors,
        /// an object that uses the __uuidof mechanism to query for the interface can release
        /// the reference in the destructor. A caller who makes a call that requires a call
        /// to IUnknown.AddRef should not attempt to make up for the missing call by making
        /// an extra Release on the same interface pointer. Too many calls to Release
        /// would cause the object to prematurely free itself. Support for versioning and
        /// aggregation relies on the validity of these rules.</para>
        /// </remarks>
        public virtual unsafe uint Release()
        {
            // Slot 2 of the table. Like AddRef, the returned count is passed through without any
            // status check.
            int __slot = 2;
            void** __vtable = (void**) __OriginalVTables[0];
            var __fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__vtable[__slot]), typeof(Delegates.Func_uint_IntPtr));
            
            var __ret = __fn(__Instance);
            return __ret;
        }
        
        public override void Dispose()
        {
            // Runs the shared disposal path with disposing set to true.
            Dispose(disposing: true);
            // Suppressing finalization after explicit disposal stops the finalizer from calling
            // Dispose(false) and releasing a second native reference.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops one native reference before the base class does its own cleanup. This runs on
            // both the explicit path and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IRegionsCollectionInternal()
        {
            // Passes false to mark that disposal is coming from the finalizer rather than from an
            // explicit call.
            Dispose(false);
        }
    }
}
