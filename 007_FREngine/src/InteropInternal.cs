/*
 * Wraps native objects whose first word points at a table of function pointers, and calls their
 * methods by slot index. Each constructor saves that table pointer in __OriginalVTables. Every
 * method then reads a slot from it, turns the slot into a delegate, and passes the instance
 * pointer first. Methods that return a status code hand it to Marshal.ThrowExceptionForHR, and
 * results come back through out pointers. Dispose and the finalizer both call Release before base
 * disposal.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IEnumerableInternal : global::FREngine.IEnumerable, IDisposable
    {
        /// <summary>
        /// Copies the struct, passed by value, into unmanaged memory from Marshal.AllocHGlobal
        /// sized to the struct, so the wrapper points at memory it allocated itself.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IEnumerable.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IEnumerable.__Internal));
            *(global::FREngine.IEnumerable.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal IEnumerableInternal(global::FREngine.IEnumerable.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Runs after the pointer constructor, so __Instance already holds the copied address;
            // the flag and the map entry mark this wrapper as owner of that memory and let the
            // address be looked up back to it.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        internal IEnumerableInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // The base is built from a null pointer, so this constructor sets the instance fields
            // itself; with an adjustment of 0, calls use the address exactly as given.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the object's first word, its table pointer, once; every later call indexes
            // into this saved copy.
            __OriginalVTables = new void*[]{ *((void**) __Instance + 0) };
        }
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __result0 = default(global::FREngine.IEnumerator);
            // Slot 7 holds this method; slots 1 and 2 are used by AddRef and Release below.
            var __slot = *((void**) __OriginalVTables[0] + 7);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // __result0 is always null here, so __ptr1 starts as IntPtr.Zero and the native side
            // writes the enumerator's address into it through __ptr.
            var __ptr1 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr = new global::System.IntPtr(&__ptr1);
            var __ret = __call((__Instance + __PointerAdjustment), __ptr);
            // Throws for a failure code before the output is read; success codes, including
            // nonzero ones, fall through.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero output yields null instead of a wrapper around a null address.
            __result0 = __ptr1 == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ptr1);
            return __result0;
        }
        public virtual uint AddRef()
        {
            // Slot 1 adds a reference and slot 2 removes one; both return the count the native
            // object reports, and both pass __Instance without __PointerAdjustment, which is the
            // same address since this class sets the adjustment to 0.
            var __slot = *((void**) __OriginalVTables[0] + 1);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }
        public virtual uint Release()
        {
            var __slot = *((void**) __OriginalVTables[0] + 2);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        private bool __released;
        public override void Dispose(bool disposing)
        {
            // The first call drops one native reference before base cleanup; Dispose() then
            // suppresses the finalizer so that path does not release again.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        ~IEnumerableInternal()
        {
            Dispose(false);
        }
    }
    internal unsafe class IHandleInternal : global::FREngine.IHandle, IDisposable
    {
        /// <summary>
        /// Same copy as in IEnumerableInternal: the struct goes into unmanaged memory of its own
        /// size.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IHandle.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IHandle.__Internal));
            *(global::FREngine.IHandle.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal IHandleInternal(global::FREngine.IHandle.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        internal IHandleInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the table pointer once; all slots below are read from this copy.
            __OriginalVTables = new void*[]{ *((void**) __Instance + 0) };
        }
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = default(global::FREngine.IEngine);
            // Slot 7 returns the owning engine through an out pointer, with the same null start,
            // throw, then wrap sequence as GetEnumerator.
            var __slot = *((void**) __OriginalVTables[0] + 7);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __ptr1 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ptr = new global::System.IntPtr(&__ptr1);
            var __ret = __call((__Instance + __PointerAdjustment), __ptr);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr1 == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr1);
            return __result0;
        }
        public override global::System.IntPtr GetHandle()
        {
            var __result0 = global::System.IntPtr.Zero;
            // The native side writes the handle straight into __result0 through this pointer, so
            // the result stays IntPtr.Zero if nothing is written.
            var __ptr = (void**) &__result0;
            var __slot = *((void**) __OriginalVTables[0] + 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_voidPtrPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_voidPtrPtr));
            var __ret = __call((__Instance + __PointerAdjustment), __ptr);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        public override long GetHandleAsInt64()
        {
            var __result0 = default(long);
            // Slot 9 fills a 64-bit value, so this result has the same width in 32-bit and 64-bit
            // processes, while GetHandle's IntPtr follows the process width.
            var __slot = *((void**) __OriginalVTables[0] + 9);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_longPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_longPtr));
            long* __ptr1 = &__result0;
            var __ptr = __ptr1;
            int __ret = __call((__Instance + __PointerAdjustment), __ptr);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        public override global::System.IntPtr Detach()
        {
            var __result0 = global::System.IntPtr.Zero;
            var __ptr = (void**) &__result0;
            // Same out-pointer and error sequence as GetHandle, reading slot 10 instead of 8.
            var __slot = *((void**) __OriginalVTables[0] + 10);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_voidPtrPtr)Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_voidPtrPtr));
            var __ret = __call((__Instance + __PointerAdjustment), __ptr);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }
        public override void CloseHandle()
        {
            // Slot 11 takes only the instance pointer and returns just a status, which becomes an
            // exception on failure.
            var __slot = *((void**) __OriginalVTables[0] + 11);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr));
            var __ret = __call((__Instance + __PointerAdjustment));
            Marshal.ThrowExceptionForHR(__ret);
        }
        public virtual uint AddRef()
        {
            var __slot = *((void**) __OriginalVTables[0] + 1);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }
        public virtual uint Release()
        {
            var __slot = *((void**) __OriginalVTables[0] + 2);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance));
            return __ret;
        }
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        private bool __released;
        public override void Dispose(bool disposing)
        {
            // As in IEnumerableInternal, the first call releases one native reference before the
            // base disposal runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        ~IHandleInternal()
        {
            Dispose(false);
        }
    }
}
