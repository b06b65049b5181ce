/*
 * Wraps a native training-image collection so managed callers can read, replace, insert, delete,
 * count and enumerate its images. Every method reads a function pointer from the vtable saved at
 * construction, turns it into a delegate and calls it with the native object address.
 * Marshal.ThrowExceptionForHR then turns a failing HRESULT into an exception. Returned interface
 * pointers are wrapped with the matching __CreateInstance, and a zero pointer becomes null.
 * Dispose() and the finalizer both reach Dispose(bool), which calls Release before the base type's
 * Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable 1591

namespace FREngine
{
    /// <summary>
    /// Slots 1 and 2 of the native vtable are the IUnknown AddRef and Release entries. The
    /// enumerator sits at slot 7 and the collection members run from 8 through 16.
    /// </summary>
    internal unsafe class ITrainingImagesCollectionInternal : FREngine.ITrainingImagesCollection, global::System.IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into a fresh Marshal.AllocHGlobal block, so the wrapper
        /// points at memory that does not move; the garbage collector never reclaims that block.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.ITrainingImagesCollection.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.ITrainingImagesCollection.__Internal));
            *(FREngine.ITrainingImagesCollection.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// By-value path: it copies first, then runs the pointer constructor, then sets
        /// __ownsNativeInstance and records this wrapper in NativeToManagedMap under the copy's
        /// address. The pointer constructor does neither of the last two.
        /// </summary>
        internal ITrainingImagesCollectionInternal(FREngine.ITrainingImagesCollection.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The vtable pointer is read once from the first word of the native object, and every
        /// later call indexes that saved table. With __PointerAdjustment at 0, __Instance +
        /// __PointerAdjustment is the object address itself.
        /// </summary>
        internal ITrainingImagesCollectionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *((void**) (__Instance + 0)) };
        }

        /// <summary>
        /// Slot 8. Because __ret is null, __ret0 starts as IntPtr.Zero, and the native call writes
        /// the element pointer into it through its address. The HRESULT is checked before wrapping,
        /// so a failure throws without creating a wrapper, and a zero result returns null.
        /// </summary>
        public override FREngine.ITrainingImage GetElement(System.Int32 Index)
        {
            var __ret = default(FREngine.ITrainingImage);
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___get_Element = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __arg1 = Index;
            // Index is passed through unchecked; a rejected index surfaces only as a failure
            // HRESULT.
            var __call = ___get_Element(__Instance + __PointerAdjustment, __arg1, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.ITrainingImage.__CreateInstance(__ret0);
            return __ret;
        }

        /// <summary>
        /// Slot 9. The image's own interface pointer is passed, not its address, and a null Value
        /// is sent as IntPtr.Zero.
        /// </summary>
        public override void PutElement(System.Int32 Index, FREngine.ITrainingImage Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___put_Element = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = Index;
            var __arg2 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __call = ___put_Element(__Instance + __PointerAdjustment, __arg1, __arg2);
            Marshal.ThrowExceptionForHR(__call);
        }

        public override FREngine.IEngine GetApplication()
        {
            var __ret = default(FREngine.IEngine);
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ____get_Application = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __call = ____get_Application(__Instance + __PointerAdjustment, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret0);
            return __ret;
        }

        /// <summary>
        /// Slot 11. The native method writes the count straight into the stack local __ret through
        /// its address, which needs no pinning. The value is returned only after the HRESULT check,
        /// so a failed call throws instead of returning 0.
        /// </summary>
        public override System.Int32 GetCount()
        {
            var __ret = default(System.Int32);
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___get_Count = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg1 = &__ret;
            var __ptr1 = __arg1;
            var __call = ___get_Count(__Instance + __PointerAdjustment, __ptr1);
            Marshal.ThrowExceptionForHR(__call);
            return __ret;
        }

        /// <summary>
        /// Slot 12. It has the same delegate type and out-pointer pattern as GetElement but goes
        /// through its own vtable entry.
        /// </summary>
        public override FREngine.ITrainingImage Item(System.Int32 Index)
        {
            var __ret = default(FREngine.ITrainingImage);
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___get_Item = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            var __arg1 = Index;
            var __call = ___get_Item(__Instance + __PointerAdjustment, __arg1, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.ITrainingImage.__CreateInstance(__ret0);
            return __ret;
        }

        /// <summary>
        /// Slot 13. The value comes first and the index second, the reverse of PutElement's order.
        /// </summary>
        public override void InsertAt(FREngine.ITrainingImage Value, System.Int32 Index)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___InsertAt = (Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_int));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __arg1 = Index;
            var __call = ___InsertAt(__Instance + __PointerAdjustment, __arg0, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }

        public override void Add(FREngine.ITrainingImage Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___Add = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = Value == null ? IntPtr.Zero : Value.__Instance;
            var __call = ___Add(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__call);
        }

        public override void DeleteAt(System.Int32 Index)
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var ___DeleteAt = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg1 = Index;
            var __call = ___DeleteAt(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(__call);
        }

        public override void DeleteAll()
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            var ___DeleteAll = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var __call = ___DeleteAll(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__call);
        }

        /// <summary>
        /// Slot 7. After wrapping, the result is cast to IEnumeratorInternal and given
        /// ITrainingImage as its element type and an offset of 0 before it is returned.
        /// </summary>
        public override FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(FREngine.IEnumerator);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ____get__get_NewEnum = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ret0 = new IntPtr(&__ret0);
            // __Instance is passed without __PointerAdjustment; since the adjustment is 0, this is
            // the same address the other methods pass.
            var __call = ____get__get_NewEnum(__Instance, ____ret0);
            Marshal.ThrowExceptionForHR(__call);
            __ret = __ret0 == IntPtr.Zero ? null : FREngine.IEnumerator.__CreateInstance(__ret0);
            ((FREngine.IEnumeratorInternal) (__ret)).CollectionElementType = typeof(ITrainingImage);
            ((FREngine.IEnumeratorInternal) (__ret)).UnknownOffset = 0;
            return __ret;
        }
    
        /// <summary>
        /// Calls AddRef at slot 1 and returns the native count with no HRESULT check.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___0 = ((void**) __OriginalVTables[0])[1];
            var ___0_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___0), typeof(Delegates.Func_uint_IntPtr));
            var ___call_0 = ___0_(__Instance);
            return ___call_0;
        }
    
        public virtual uint Release()
        {
            var ___2 = ((void**) __OriginalVTables[0])[2];
            var ___2_ = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___2), typeof(Delegates.Func_uint_IntPtr));
            var ___call_2 = ___2_(__Instance);
            return ___call_2;
        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from running Dispose(false), and with it a second
        /// Release, after an explicit Dispose.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release runs on the first pass, whatever the value of disposing, and before base.Dispose
        /// does its own cleanup.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITrainingImagesCollectionInternal()
        {
            Dispose(disposing: false);
        }
    }
}
