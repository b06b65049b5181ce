/*
 * Wraps a native collection of words so callers can read its size, get a word by index, reach its
 * engine or enumerate its words. Each method reads an entry of the native function table saved at
 * construction, calls it through a delegate with the object's address and an output location, and
 * throws on a failing HRESULT. Returned pointers are wrapped as managed objects, or become null
 * when zero. Disposing releases the native reference the wrapper holds, and the finalizer does the
 * same for wrappers never disposed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
namespace FREngine
{
    internal unsafe class IWordsInternal : global::FREngine.IWords, IDisposable
    {
        /// <summary>
        /// Puts a bitwise copy of the struct into unmanaged memory sized for it and returns that
        /// address for the wrapper to use.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.IWords.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IWords.__Internal));
            *(global::FREngine.IWords.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Uses the heap copy as the native object, flags it as owned by this wrapper and maps its
        /// address to this wrapper.
        /// </summary>
        internal IWordsInternal(global::FREngine.IWords.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IWordsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the function-table pointer stored at the start of the native object; every
            // call below depends on it, so native must not be null or stale.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IWord GetElement(int Index)
        {
            global::FREngine.IWord __retVal = null;

            // Offset 64 is table slot 8 with 8-byte pointers; Item uses slot 11 at offset 88 with
            // the same signature.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___retVal_IntPtr = new global::System.IntPtr();
            // The index is not range-checked here; the native function reports a bad index through
            // its HRESULT, which then throws.
            var __ptr_Index = Index;
            var ___retVal = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))((__Instance + __PointerAdjustment), __ptr_Index, new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // Wraps the returned word, or returns null when the pointer is zero.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IWord.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override int GetCount()
        {
            var __ret = default(int);

            // The count arrives through the address of the local and is returned only after the
            // HRESULT check.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.IWord Item(int Index)
        {
            global::FREngine.IWord __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var __ptr_Index = Index;
            var ___retVal = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))((__Instance + __PointerAdjustment), __ptr_Index, new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // Same null rule as GetElement: zero gives null.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IWord.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // The enumerator is then told to yield IWord wrappers; those settings need a non-null
            // IEnumeratorInternal, so the native call must return a pointer.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(___retVal_IntPtr);
            ((global::FREngine.IEnumeratorInternal) __retVal).CollectionElementType = typeof(global::FREngine.IWord);
            ((global::FREngine.IEnumeratorInternal) __retVal).UnknownOffset = 0;

            return __retVal;
        }

        public virtual uint AddRef()
        {
            // Slots 1 and 2 are the COM reference-counting entries; the count they return is not
            // an HRESULT and is not checked.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((__Instance));
            
            return __ret;
        }

        public virtual uint Release()
        {
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))((__Instance));
            
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Without this, the finalizer would later release the same native reference a second
            // time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference goes back before the base class's cleanup runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IWordsInternal()
        {
            // Covers wrappers that were never disposed by releasing their reference during
            // finalization.
            Dispose(disposing: false);
        }
    }
}
