/*
 * Wraps a native collection of paragraph lines so managed code can count it, fetch lines by index,
 * reach its engine and enumerate it. Every method reads a function pointer from the object's
 * native function table at a fixed byte offset, turns it into a delegate, and calls it with the
 * object's address and an out slot. A failing HRESULT becomes an exception before any returned
 * pointer is wrapped. The pointer constructor must run first, because it captures the table that
 * every later call indexes, and disposal gives back one native reference before the base class
 * cleans up.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
namespace FREngine
{
    internal unsafe class IParagraphLinesInternal : global::FREngine.IParagraphLines, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory of the struct's size and copies the struct into it bit for
        /// bit, so the wrapper gets a lasting heap address rather than a copy on the stack.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.IParagraphLines.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphLines.__Internal));
            *(global::FREngine.IParagraphLines.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the heap copy, then marks that copy as owned by
        /// this wrapper and registers the wrapper in the address map under the new address.
        /// </summary>
        internal IParagraphLinesInternal(global::FREngine.IParagraphLines.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IParagraphLinesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized value at the native address as the function-table
            // pointer, so native must point to a live object laid out that way; the table is read
            // once here and reused by every call.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IParagraphLine GetElement(int Index)
        {
            global::FREngine.IParagraphLine __retVal = null;

            // With 8-byte pointers, offset 64 is table slot 8; Item below has the same signature
            // but uses slot 11 at offset 88.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___retVal_IntPtr = new global::System.IntPtr();
            // The index goes to the native side as is, with no managed range check; an index the
            // native code rejects comes back as a failing HRESULT and throws below.
            var __ptr_Index = Index;
            var ___retVal = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))((__Instance + __PointerAdjustment), __ptr_Index, new IntPtr(&___retVal_IntPtr));
            // A negative HRESULT throws here before the out pointer is read; success codes return
            // normally.
            Marshal.ThrowExceptionForHR(___retVal);
            // A zero out pointer gives null rather than a wrapper, so callers must be ready for
            // null.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IParagraphLine.__CreateInstance(___retVal_IntPtr);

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

            // The native function writes the count into the local through its address; the HRESULT
            // is checked before the value is returned.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.IParagraphLine Item(int Index)
        {
            global::FREngine.IParagraphLine __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var __ptr_Index = Index;
            var ___retVal = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))((__Instance + __PointerAdjustment), __ptr_Index, new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IParagraphLine.__CreateInstance(___retVal_IntPtr);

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
            // The enumerator is told to wrap each element as an IParagraphLine; the two
            // assignments that follow expect the result to be a non-null IEnumeratorInternal.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(___retVal_IntPtr);
            ((global::FREngine.IEnumeratorInternal) __retVal).CollectionElementType = typeof(global::FREngine.IParagraphLine);
            ((global::FREngine.IEnumeratorInternal) __retVal).UnknownOffset = 0;

            return __retVal;
        }

        public virtual uint AddRef()
        {
            // Offsets 8 and 16 are table slots 1 and 2, the COM AddRef and Release entries; both
            // return the new reference count rather than an HRESULT, so no result is checked.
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
            // Prevents the finalizer from running later, which would call Release a second time
            // for the same reference.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Gives back this wrapper's native reference before the base class does its own
            // cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParagraphLinesInternal()
        {
            // A wrapper that is never disposed still releases its native reference once the
            // collector finalizes it.
            Dispose(disposing: false);
        }
    }
}
