/*
 * Wraps a native collection of alternative character readings behind the managed
 * ICharacterRecognitionVariants type by calling entries of the object's own virtual function
 * table. Each accessor reads a function pointer at a fixed byte offset in the table captured at
 * construction and turns it into a delegate. It calls that delegate with the native object, any
 * index and an out pointer, throws on a failing HRESULT, and wraps any non-null pointer it gets
 * back. Disposal gives up one native reference before base cleanup, whether Dispose or the
 * finalizer starts it.
 */
using System;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine
{
    internal unsafe class ICharacterRecognitionVariantsInternal : global::FREngine.ICharacterRecognitionVariants, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into a fresh unmanaged block from Marshal.AllocHGlobal, so
        /// the wrapper points at memory it allocated rather than at the caller's copy.
        /// </summary>
        private static void* __CopyValue(ICharacterRecognitionVariants.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ICharacterRecognitionVariants.__Internal));
            *(ICharacterRecognitionVariants.__Internal*) ret = native;
            return ret.ToPointer();
        }
    
        /// <summary>
        /// Builds the wrapper from a struct value: the block made by __CopyValue is marked as owned
        /// by this wrapper, and the wrapper is stored in NativeToManagedMap under that address.
        /// </summary>
        internal ICharacterRecognitionVariantsInternal(ICharacterRecognitionVariants.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
    
        /// <summary>
        /// Wraps an existing native pointer without copying it. The first pointer-sized field of
        /// the object is its virtual table address, kept in __OriginalVTables; every method below
        /// reads its function pointer from that saved table.
        /// </summary>
        internal ICharacterRecognitionVariantsInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.ICharacterRecognitionVariant GetElement(int Index)
        {
            global::FREngine.ICharacterRecognitionVariant __ret = null;
            // Entries are 8 bytes each on x64, so offset 64 is entry 8. GetElement and Item call
            // different entries (64 and 88) with the same signature of object, index and out
            // pointer.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__retPtr));
            // Throws for a failing HRESULT before the out pointer is read, so a failed call never
            // reaches the wrapping step.
            Marshal.ThrowExceptionForHR(___ret);
            // A null native result becomes a null managed reference instead of a wrapper.
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.ICharacterRecognitionVariant.__CreateInstance(__retPtr, false);
            return __ret;
        }
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Offset 72 is entry 9; it takes only the object and an out pointer for the owning
            // engine.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 72);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retPtr, false);
            return __ret;
        }
        public override int GetCount()
        {
            int __ret = 0;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 80);
            // The native call writes the count through the address of the local, and the value is
            // returned only after the HRESULT check passes.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override global::FREngine.ICharacterRecognitionVariant Item(int Index)
        {
            global::FREngine.ICharacterRecognitionVariant __ret = null;
            // Offset 88 is entry 11.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.ICharacterRecognitionVariant.__CreateInstance(__retPtr, false);
            return __ret;
        }
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __ret = null;
            // Offset 56 is entry 7, placed before the collection accessors.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            // Marks the enumerator's CollectionElementType as ICharacterRecognitionVariant; this
            // is the only line where this method differs from the word-variants version.
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__retPtr, false);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.ICharacterRecognitionVariant);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }
        public virtual uint AddRef()
        {
            // Offsets 8 and 16 are entries 1 and 2, the AddRef and Release slots of the standard
            // COM IUnknown layout; each returns the resulting reference count.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }
        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after the explicit dispose stops the finalizer from calling
            // Release a second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops one native reference before the base cleanup runs, on both the explicit and
            // the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        ~ICharacterRecognitionVariantsInternal()
        {
            // Runs only if Dispose was never called, and still releases the native reference.
            Dispose(disposing: false);
        }
    }
}
