/*
 * Wraps a native collection of language objects. Count, indexed access, deletion, adding a
 * language and enumeration all call through the saved virtual table of the native object, and
 * failing HRESULTs are raised as exceptions. Elements come back as IBaseLanguage wrappers built
 * from the pointer the native call writes, or as null for a zero pointer. Construction, reference
 * counting and disposal follow the single-language wrapper: the table pointer is captured once,
 * and each Dispose or the finalizer calls Release.
 */
#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0169 // The private field '...' is never used
#pragma warning disable CS0649 // Field '...' is never assigned to, and will always have its default value
#pragma warning disable CS1591 // Compensate for missing documentation

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IBaseLanguagesInternal : FREngine.IBaseLanguages, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the collection struct and copies the value into
        /// it. The memory is not freed here.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IBaseLanguages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguages.__Internal));
            *(global::FREngine.IBaseLanguages.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// The wrapper owns the copied memory and records itself in NativeToManagedMap under that
        /// address.
        /// </summary>
        internal IBaseLanguagesInternal(global::FREngine.IBaseLanguages.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Saves the object's first pointer-sized field, its virtual table, so that every call
        /// below indexes into this snapshot.
        /// </summary>
        internal IBaseLanguagesInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**)__Instance};
        }
        
        
        /// <summary>
        /// The index goes to slot 8 with no managed range check, so a rejected index surfaces only
        /// through a failing HRESULT. GetElement (slot 8) and Item (slot 11) share a delegate shape
        /// but call different native entries.
        /// </summary>
        public override global::FREngine.IBaseLanguage GetElement(int Index)
        {
            global::FREngine.IBaseLanguage __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 8);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Index, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IBaseLanguage.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// Slot 9 writes the engine pointer into a zeroed local, and a zero result becomes null.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 9);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// The count starts at 0 and is overwritten through its address by the native call. It is
        /// returned only after the HRESULT check passes.
        /// </summary>
        public override int GetCount()
        {
            var __ret = 0;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 10);
            var __slotDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        /// <summary>
        /// Uses the same out-pointer flow as GetElement through slot 11. Each call wraps whatever
        /// pointer the native side writes.
        /// </summary>
        public override global::FREngine.IBaseLanguage Item(int Index)
        {
            global::FREngine.IBaseLanguage __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 11);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Index, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IBaseLanguage.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// Only an HRESULT comes back, and this method updates no managed state, so previously
        /// fetched element wrappers keep their own native pointers.
        /// </summary>
        public override void DeleteAt(int Index)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 12);
            var __slotDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// Passes only the this pointer. Failure is reported solely through the HRESULT.
        /// </summary>
        public override void DeleteAll()
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 13);
            var __slotDelegate = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// Native code creates the language and writes its pointer, and the wrapped result can then
        /// be configured with the IBaseLanguage setters.
        /// </summary>
        public override global::FREngine.IBaseLanguage AddNew()
        {
            global::FREngine.IBaseLanguage __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 14);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IBaseLanguage.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// Slot 7 comes before GetElement's slot 8 even though this method is declared last,
        /// because slot numbers, not declaration order, pick the native function. Unlike the other
        /// calls, it passes __Instance without __PointerAdjustment, which is the same pointer while
        /// the adjustment is 0.
        /// </summary>
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 7);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            // The casts that follow require __CreateInstance to yield an IEnumeratorInternal. They
            // record IBaseLanguage as the element type, with an UnknownOffset of 0, on that
            // enumerator.
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(____ptr_);
            ((FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.IBaseLanguage);
            ((FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }
        
        /// <summary>
        /// Slots 1 and 2 follow the IUnknown order. The raw count is returned with no HRESULT
        /// check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 1);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }
        
        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 2);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Releases once and suppresses the finalizer, so the finalizer does not release again for
        /// that disposal.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release runs on both the disposing and the finalizer path, before base cleanup.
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
        /// <summary>
        /// Runs only when Dispose was not called, and it passes false.
        /// </summary>
        ~IBaseLanguagesInternal()
        {
            Dispose(false);
        }
    }
}
