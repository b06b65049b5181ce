/*
 * Wraps one recognized native word and exposes its text, the position of its first symbol, its
 * model type, whether it came from a dictionary, its region, its recognition variants and its
 * engine. Each getter takes the function at a fixed offset in the object's native function table,
 * calls it with the object's address and a place for the result, and throws if the returned
 * HRESULT signals failure. Getters for objects wrap non-zero pointers and return null for zero.
 * The table is captured by the pointer constructor, and Dispose together with the finalizer gives
 * back one native reference.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using FREngine;
namespace FREngine
{
    internal unsafe class IWordInternal : global::FREngine.IWord, IDisposable
    {
        /// <summary>
        /// Copies the struct into freshly allocated unmanaged memory of its exact size, giving the
        /// wrapper a heap address that outlives the caller's copy.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.IWord.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IWord.__Internal));
            *(global::FREngine.IWord.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds on the pointer constructor using the heap copy, then marks that memory as owned
        /// here and records the wrapper in the address map.
        /// </summary>
        internal IWordInternal(global::FREngine.IWord.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IWordInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized value of the native object is taken as its function table;
            // all getters index this saved table, so the object has to be valid when the wrapper
            // is built.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __retVal = null;

            // The getters sit in consecutive 8-byte slots from offset 56 up to 104, in the order
            // the methods appear here.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // A zero pointer is returned as null instead of an empty wrapper.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override global::FREngine.IWordRecognitionVariants GetRecognitionVariants()
        {
            global::FREngine.IWordRecognitionVariants __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // The variants object is wrapped only when the native call hands back a non-zero
            // pointer.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IWordRecognitionVariants.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public override string GetText()
        {
            // Starts as an empty string and is overwritten through the by-reference argument; the
            // text comes back only if the HRESULT check below does not throw.
            string __retVal = "";

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___retVal = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((__Instance + __PointerAdjustment), ref __retVal);
            Marshal.ThrowExceptionForHR(___retVal);
            return __retVal;
        }

        public override int GetFirstSymbolPosition()
        {
            var __ret = default(int);

            // The position is written into the local through its address by the native function.
            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.WordModelTypeEnum GetModelType()
        {
            var __ret = default(global::FREngine.WordModelTypeEnum);

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 88);
            // The native side writes the enum value directly into the local, so whatever number it
            // stores is returned without a range check.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override bool GetIsWordFromDictionary()
        {
            var __ret = default(bool);

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 96);
            // The flag is passed by reference and filled in by the native call.
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.IRegion GetRegion()
        {
            global::FREngine.IRegion __retVal = null;

            void* __slot = * (void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___retVal_IntPtr = new global::System.IntPtr();
            var ___retVal = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
            new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&___retVal_IntPtr));
            Marshal.ThrowExceptionForHR(___retVal);
            // As with the other object getters, a zero pointer means null.
            __retVal = ___retVal_IntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(___retVal_IntPtr);

            return __retVal;
        }

        public virtual uint AddRef()
        {
            // Slots 1 and 2 of the table are the COM AddRef and Release entries; their return
            // value is the updated reference count, which is passed back unchecked.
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
            // Suppressing finalization keeps the finalizer from releasing the same native
            // reference again.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is released first, and only then does the base class dispose.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IWordInternal()
        {
            // Runs only when Dispose was not called, and still drops the native reference.
            Dispose(disposing: false);
        }
    }
}
