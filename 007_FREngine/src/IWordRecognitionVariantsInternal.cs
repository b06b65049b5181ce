/*
 * Gives managed code the native collection of alternative whole-word readings as an
 * IWordRecognitionVariants, reaching every operation through slots of the native virtual table.
 * The table address is read once when the wrapper is built. Each call then turns a slot into a
 * delegate, runs it, turns a failing HRESULT into an exception, and wraps any returned object
 * pointer. The slot layout matches the character-variants wrapper, and only the element type
 * differs. Disposing, either explicitly or from the finalizer, releases one native reference and
 * then runs base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using FREngine;

namespace FREngine
{
    internal unsafe class IWordRecognitionVariantsInternal : global::FREngine.IWordRecognitionVariants, IDisposable
    {
        /// <summary>
        /// Puts a by-value copy of the struct into newly allocated unmanaged memory and returns its
        /// address for the pointer constructor.
        /// </summary>
        private static void* __CopyValue(IWordRecognitionVariants.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IWordRecognitionVariants.__Internal));
            *(IWordRecognitionVariants.__Internal*) ret = native;
            return ret.ToPointer();
        }
    
        /// <summary>
        /// Takes ownership of the copied block and maps its address back to this wrapper in
        /// NativeToManagedMap.
        /// </summary>
        internal IWordRecognitionVariantsInternal(IWordRecognitionVariants.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
    
        /// <summary>
        /// Reads the vtable address from offset 0 of the native object and saves it, so slot
        /// lookups never re-read the object header.
        /// </summary>
        internal IWordRecognitionVariantsInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.IWordRecognitionVariant GetElement(int Index)
        {
            global::FREngine.IWordRecognitionVariant __ret = null;
            // Offset 64 divided by 8-byte entries gives entry 8: the index-based accessor, which
            // has the same signature as Item at offset 88.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__retPtr));
            // An error HRESULT raises an exception here, before the wrapper is created from the
            // returned pointer.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer yields null, otherwise a new IWordRecognitionVariant wrapper.
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IWordRecognitionVariant.__CreateInstance(__retPtr, false);
            return __ret;
        }
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Entry 9 returns the owning engine through the out pointer.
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
            // Entry 10 writes the element count straight into the local through its address.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override global::FREngine.IWordRecognitionVariant Item(int Index)
        {
            global::FREngine.IWordRecognitionVariant __ret = null;
            // Entry 11 has the same index-and-out-pointer signature as entry 8.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IWordRecognitionVariant.__CreateInstance(__retPtr, false);
            return __ret;
        }
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __ret = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            // Entry 7 returns a native enumerator over the collection.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__retPtr, false);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.IWordRecognitionVariant);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }
        public virtual uint Release()
        {
            // Entry 2 decrements the native reference count and returns what remains.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Finalization is suppressed after this, so the reference is released only once on
            // this path.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases before base.Dispose, on both the explicit and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        ~IWordRecognitionVariantsInternal()
        {
            // Reached only when the object was never disposed explicitly.
            Dispose(disposing: false);
        }
    }
}
