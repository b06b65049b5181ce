/*
 * Wraps a native blank-page settings object and reaches it only through a function table read from
 * the object's first pointer. Each constructor stores the object address in __Instance and the
 * table address in __OriginalVTables[0]. Every method then reads a function pointer at a fixed
 * byte offset in that table, turns it into a delegate and calls it with the object address. Any
 * status the call returns goes to Marshal.ThrowExceptionForHR, so a failing call becomes a managed
 * exception. Disposal and finalization both end in Release, which gives up this wrapper's native
 * reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IEmptyPageDetectionParamsInternal : FREngine.EmptyPageDetectionParams, System.IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory of exactly the struct's size and copies the value into it, so
        /// the object then lives outside the managed heap and has a fixed address that can serve as
        /// __Instance.
        /// </summary>
        private static void* __CopyValue(IEmptyPageDetectionParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IEmptyPageDetectionParams.__Internal));
            *(IEmptyPageDetectionParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The pointer constructor runs first on the copied block, so __Instance is already set
        /// when this body marks the memory as owned and registers the wrapper in NativeToManagedMap
        /// under that address.
        /// </summary>
        internal IEmptyPageDetectionParamsInternal(IEmptyPageDetectionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IEmptyPageDetectionParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it. With __PointerAdjustment at 0, calls
        /// use the object address as it is. The function table is read once here, so every later
        /// call indexes this saved table even if the object's own table pointer changes.
        /// </summary>
        internal IEmptyPageDetectionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new System.IntPtr(native);
            __OriginalVTables = new void*[]{
                *((void**) (__Instance + __PointerAdjustment))};
        }

        public override unsafe FREngine.IEngine GetApplication()
        {
            var __ret = new IntPtr();
            // Offsets step by 8 bytes, one pointer with 8-byte pointers, so offset 56 is slot 7 of
            // the table; the native call fills the local pointer through its address.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // ThrowExceptionForHR throws for a negative status and returns for zero or positive
            // ones, so __ret is read only after a success.
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IEngine __result0;
            // A successful call that leaves the pointer at zero yields null; otherwise the pointer
            // goes to IEngine.__CreateInstance with false.
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override unsafe int GetMaxBlackPercentage()
        {
            // The local starts at zero and the native getter writes through its address; after a
            // successful status, that value is returned.
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Each setter sits one slot after its getter: GetMaxBlackPercentage uses 64 (slot 8) and
        /// this uses 72 (slot 9), a pairing that holds through UseMargins at 192 and 200. No range
        /// check is made here, so a rejected value only shows up as the exception from a failing
        /// status.
        /// </summary>
        public override unsafe void PutMaxBlackPercentage(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetMaxAlphabetLetters()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutMaxAlphabetLetters(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetMaxTextObjects()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutMaxTextObjects(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The four margins take consecutive getter and setter pairs in the order left, top, right,
        /// bottom, at offsets 112 through 168. Changing an offset calls a different native
        /// function.
        /// </summary>
        public override unsafe int GetLeftMargin()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutLeftMargin(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetTopMargin()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutTopMargin(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetRightMargin()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutRightMargin(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe int GetBottomMargin()
        {
            int __ret = default(int);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutBottomMargin(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetNeedCheckBarcodes()
        {
            bool __ret = default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            // The flag goes through a reference to a local that starts false, and the native
            // function writes into it.
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutNeedCheckBarcodes(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 184);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetUseMargins()
        {
            bool __ret = default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 192);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutUseMargins(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 200);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The path is handed to the native call unchecked, so an unusable path surfaces only as
        /// the exception from a failing status.
        /// </summary>
        public override unsafe void SaveToFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 208);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 216);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Returns the native handle through IHandle.__CreateInstance, or null when the call
        /// succeeds without setting a pointer.
        /// </summary>
        public override unsafe FREngine.IHandle SaveToMemory()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 224);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IHandle __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IHandle.__CreateInstance(__ret, false);
            return __result0;
        }

        /// <summary>
        /// The handle arrives as a long and is passed on unchanged, so this method checks nothing
        /// about it.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 232);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_long>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Passes the source's __Instance, or a zero pointer when From is null, so the native call
        /// decides whether a null source fails. Only the native object behind From is read.
        /// </summary>
        public override unsafe void CopyFrom(FREngine.EmptyPageDetectionParams From)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 240);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new System.IntPtr(__slot))(__Instance + __PointerAdjustment, From is null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offsets 8 and 16 are slots 1 and 2, the COM IUnknown AddRef and Release. Both call with
        /// __Instance and return the reference count without any status check.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new System.IntPtr(__slot))(__Instance);
            return ___ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new System.IntPtr(__slot))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization after this call keeps the finalizer from calling Release a
        /// second time for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before the base disposal, on both the explicit path and the finalizer path.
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
        /// Runs only if finalization was not suppressed, and still releases the native reference.
        /// </summary>
        ~IEmptyPageDetectionParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
