/*
 * Wraps a native settings object for document synthesis, reached through a raw interface pointer.
 * Through it a caller turns font-formatting and document-structure detection on or off and
 * supplies their parameter objects. It also sets the page pool size and low-memory mode, reads the
 * font set, copies settings from another instance, and saves or loads them to a file or memory.
 * Every member looks up a function at a fixed offset in the function table saved by the
 * constructor and checks the returned status code with Marshal.ThrowExceptionForHR. Any pointer
 * result is wrapped only after that check passes. Dispose and the finalizer each release one
 * native reference.
 */
using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    /// <unmanaged>ISynthesisParamsForDocument</unmanaged>
    /// <unmanaged-short>ISynthesisParamsForDocument</unmanaged-short>
    internal unsafe class ISynthesisParamsForDocumentInternal : global::FREngine.SynthesisParamsForDocument, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block of exactly sizeof(__Internal) bytes and copies the struct's
        /// bytes into it. The returned address stays valid after the caller's by-value argument is
        /// gone.
        /// </summary>
        private static void* __CopyValue(global::FREngine.ISynthesisParamsForDocument.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ISynthesisParamsForDocument.__Internal));
            *(global::FREngine.ISynthesisParamsForDocument.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when only a struct value is at hand. The copy becomes the instance and the wrapper
        /// is marked as owning it. The wrapper is recorded in NativeToManagedMap under the copy's
        /// address.
        /// </summary>
        internal ISynthesisParamsForDocumentInternal(ISynthesisParamsForDocument.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.ISynthesisParamsForDocument.NativeToManagedMap[__Instance] = (global::FREngine.ISynthesisParamsForDocument) this;
        }

        /// <summary>
        /// Uses the pointer as is, with __PointerAdjustment fixed at 0. The first pointer-sized
        /// word at that address is read once as the function table. All later calls go through this
        /// saved copy rather than rereading the object.
        /// </summary>
        internal ISynthesisParamsForDocumentInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**)__Instance};
        }

        public override unsafe global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // __vfptr is the interface pointer handed to the native function as its first
            // argument.
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            // Byte 56 of the saved table is entry 7 with 8-byte pointers (56 / 8). Each later
            // member sits 8 bytes further on, up to byte 200 for LoadFromMemory, which is entry
            // 25.
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 56);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // ____ret starts as IntPtr.Zero because __ret is still null. Its address is the out
            // parameter that the native function fills with an interface pointer.
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            // A failing status throws here, before ____ret is read, so a failed call never builds
            // a wrapper around an unset pointer.
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer maps to null rather than to a wrapper, so callers must handle a null
            // engine.
            __ret = ____ret == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe bool GetDetectFontFormatting()
        {
            bool __ret = default(bool);
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 64);
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // __ret starts false and is passed by reference, so the native function writes the
            // flag straight into the local. On failure the exception stops that value from being
            // returned.
            var __result0 = __fn((IntPtr) __vfptr, ref __ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutDetectFontFormatting(bool Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 72);
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            // Setters forward the value unchanged and return nothing. Only the status code is
            // checked.
            var __result0 = __fn((IntPtr) __vfptr, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe global::FREngine.FontFormattingDetectionParams GetFontFormattingDetectionParams()
        {
            global::FREngine.FontFormattingDetectionParams __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 80);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            // The wrapper from IFontFormattingDetectionParams.__CreateInstance is cast to
            // FontFormattingDetectionParams, so a wrapper of another type raises
            // InvalidCastException here.
            __ret = ____ret == global::System.IntPtr.Zero ? null : (global::FREngine.FontFormattingDetectionParams) global::FREngine.IFontFormattingDetectionParams.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe void PutFontFormattingDetectionParams(global::FREngine.FontFormattingDetectionParams Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 88);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null argument is sent as a zero pointer. Otherwise the wrapper's own __Instance is
            // passed, so no copy is made on this side.
            var __arg0 = Value is null ? global::System.IntPtr.Zero : ((global::FREngine.FontFormattingDetectionParams) Value).__Instance;
            var __result0 = __fn((IntPtr) __vfptr, __arg0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe bool GetDetectDocumentStructure()
        {
            bool __ret = default(bool);
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            // Each option's get and put sit in adjacent entries: bytes 96 and 104 here, which are
            // entries 12 and 13.
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 96);
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = __fn((IntPtr) __vfptr, ref __ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutDetectDocumentStructure(bool Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 104);
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __fn((IntPtr) __vfptr, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe global::FREngine.DocumentStructureDetectionParams GetDocumentStructureDetectionParams()
        {
            global::FREngine.DocumentStructureDetectionParams __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 112);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            __ret = ____ret == global::System.IntPtr.Zero ? null : (global::FREngine.DocumentStructureDetectionParams) global::FREngine.IDocumentStructureDetectionParams.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe void PutDocumentStructureDetectionParams(global::FREngine.DocumentStructureDetectionParams Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 120);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Same null handling as the other parameter setter: null becomes a zero pointer and
            // any other value passes its __Instance.
            var __arg0 = Value is null ? global::System.IntPtr.Zero : ((global::FREngine.DocumentStructureDetectionParams) Value).__Instance;
            var __result0 = __fn((IntPtr) __vfptr, __arg0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetPagePoolSize()
        {
            int __ret = default(int);
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 128);
            var __fn = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Unlike the bool getters, the int is passed as a raw pointer to __ret. The local
            // lives on the stack, so it cannot move during the call.
            var ____retPtr = &__ret;
            var __result0 = __fn((IntPtr) __vfptr, ____retPtr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutPagePoolSize(int Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 136);
            var __fn = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // No range check happens on this side. A zero, negative or very large size reaches the
            // native function as is, and any rejection comes back only as a thrown exception.
            var __result0 = __fn((IntPtr) __vfptr, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe bool GetLowMemoryMode()
        {
            bool __ret = default(bool);
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 144);
            var __fn = (Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // Same pattern as the other bool getters: the native function writes the flag into
            // __ret, which stays false unless it is written.
            var __result0 = __fn((IntPtr) __vfptr, ref __ret);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutLowMemoryMode(bool Value)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 152);
            var __fn = (Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = __fn((IntPtr) __vfptr, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe global::FREngine.FontSet GetFontSet()
        {
            global::FREngine.FontSet __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 160);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            // The result is an IFontSet wrapper cast to FontSet. It can then be used through the
            // font-set wrapper to reach the system and custom font sets or the PDF standard-font
            // flag.
            __ret = ____ret == global::System.IntPtr.Zero ? null : (global::FREngine.FontSet) global::FREngine.IFontSet.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe void CopyFrom(global::FREngine.SynthesisParamsForDocument From)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 168);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // From is passed as its native pointer, or as zero when it is null. How the native
            // side treats a zero source is reported only through the status code.
            var __arg0 = From is null ? global::System.IntPtr.Zero : ((global::FREngine.SynthesisParamsForDocument) From).__Instance;
            var __result0 = __fn((IntPtr) __vfptr, __arg0);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void SaveToFile(string Path)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 176);
            var __fn = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Path goes to a delegate whose string marshaling is fixed by
            // Delegates.Func_int_IntPtr_charPtr. The native call does the file work, and any
            // failure surfaces as a thrown exception.
            var __result0 = __fn((IntPtr) __vfptr, Path);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 184);
            var __fn = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Loads settings into this same native object through entry 23, at byte 184, using the
            // same string delegate as SaveToFile.
            var __result0 = __fn((IntPtr) __vfptr, Path);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 192);
            var __fn = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptr = new IntPtr(&____ret);
            var __result0 = __fn((IntPtr) __vfptr, __ptr);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
            // The native handle is wrapped as IHandle only after the status check. A zero pointer
            // yields null.
            __ret = ____ret == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(____ret);
            return __ret;
        }

        public override unsafe void LoadFromMemory(long HGlobal)
        {
            void*** __vfptr = (void***)(__Instance + __PointerAdjustment);
            void* __slot = *(void**)((byte*)__OriginalVTables[0] + 200);
            var __fn = (Delegates.Func_int_IntPtr_long)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            // HGlobal is sent as a 64-bit integer exactly as given. No conversion or validation of
            // the handle happens here.
            var __result0 = __fn((IntPtr) __vfptr, HGlobal);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__result0);
        }

        #region IUnknown overrides

        public virtual unsafe uint AddRef()
        {
            // Entry 1, at byte 8, increments the native reference count and returns the new count,
            // following the IUnknown layout.
            var slot = *(void**) (((byte*) __OriginalVTables[0]) + 8);
            var fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot),
                typeof (Delegates.Func_uint_IntPtr));
            return fn((IntPtr) __Instance);
        }

        public virtual unsafe uint Release()
        {
            // Entry 2, at byte 16, decrements the native reference count and returns the remaining
            // count.
            var slot = *(void**) (((byte*) __OriginalVTables[0]) + 16);
            var fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(slot),
                typeof (Delegates.Func_uint_IntPtr));
            return fn((IntPtr) __Instance);
        }

        #endregion

        #region Dispose

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after the explicit path stops the finalizer from releasing
            // a second time for the same wrapper.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is dropped before the base class's cleanup runs. Both the
            // explicit path and the finalizer path come through here, so the first dispose releases
            // one reference.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ISynthesisParamsForDocumentInternal()
        {
            // Runs only when Dispose was not called, and then releases the native reference from
            // the finalizer thread.
            Dispose(disposing: false);
        }

        #endregion
    }
}
