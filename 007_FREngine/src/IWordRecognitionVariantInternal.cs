/*
 * Binds a managed wrapper to a native word-variant object and forwards each query to a function
 * pointer read from that object's table of entries. Every getter reads the table saved at
 * construction, turns one entry into a delegate, calls it with the object pointer and an out
 * location, and turns a failing status code into an exception through Marshal.ThrowExceptionForHR.
 * Disposal and finalization both drop one native reference through Release, so a wrapper should
 * only be built over a pointer whose reference it may give up.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    internal unsafe class IWordRecognitionVariantInternal : IWordRecognitionVariant, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into unmanaged memory from AllocHGlobal, so the pointer
        /// constructor can treat the copy like any other native object.
        /// </summary>
        private static void* __CopyValue(IWordRecognitionVariant.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IWordRecognitionVariant.__Internal));
            *(IWordRecognitionVariant.__Internal*) ret = native;
            return ret.ToPointer();
        }
        /// <summary>
        /// Works on a fresh heap copy of the struct, marks that copy as owned, and records it in
        /// NativeToManagedMap so later lookups of the same address return this wrapper.
        /// </summary>
        internal IWordRecognitionVariantInternal(IWordRecognitionVariant.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        internal IWordRecognitionVariantInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Saves the table pointer stored in the object's first word; all later calls index
            // this saved table, with entry n at byte offset n * 8, so entry 7 is read at offset
            // 56.
            __OriginalVTables = new void*[] { (*(void**) __Instance) };
        }
        public override FREngine.IEngine GetApplication()
        {
            IntPtr __ret = IntPtr.Zero;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))((__Instance + __PointerAdjustment), new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer from the native side yields null instead of a wrapper; otherwise
            // IEngine.__CreateInstance wraps it with the false flag.
            var __result0 = __ret == IntPtr.Zero ? null : IEngine.__CreateInstance(__ret, false);
            return __result0;
        }
        public override string GetText()
        {
            // Starts as an empty string and is filled through the ref parameter; on a failing
            // status the exception is thrown before anything is returned.
            string __ret = "";
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)))((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override void GetCharParams(int Position, ICharParams Result)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            // A null Result is sent as a zero pointer, so the native call receives no target
            // object.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr)))((__Instance + __PointerAdjustment), Position, ReferenceEquals(Result, null) ? IntPtr.Zero : Result.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }
        public override WordModelTypeEnum GetModelType()
        {
            WordModelTypeEnum __ret;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override int GetWordConfidence()
        {
            int __ret = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override double GetMeanStrokeWidth()
        {
            double __ret = 0d;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_doublePtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_doublePtr)))((__Instance + __PointerAdjustment), &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public override bool GetIsWordFromDictionary()
        {
            bool __ret = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)))((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }
        public virtual uint AddRef()
        {
            // Entries 1 and 2 follow the IUnknown order of QueryInterface, AddRef and Release, and
            // both calls return the new count without a status check.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }
        public override void Dispose()
        {
            Dispose(disposing: true);
            // Without this call the finalizer would later run Dispose(false) and call Release a
            // second time.
            global::System.GC.SuppressFinalize(this);
        }
        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Runs on both the explicit and the finalizer path, giving up one native reference
            // before the base class cleans up.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        ~IWordRecognitionVariantInternal()
        {
            Dispose(false);
        }
    }
}
