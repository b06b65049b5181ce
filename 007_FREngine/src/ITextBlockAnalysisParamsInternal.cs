/*
 * Wraps a native text-block analysis settings object, exposing its engine link and skew-correction
 * mode through fixed slots of the function table read at construction. The class derives from
 * TextBlockAnalysisParams, yet it registers owned copies in
 * ITextBlockAnalysisParams.NativeToManagedMap. It turns HRESULTs into exceptions and calls Release
 * on dispose, in the same way as the other wrappers.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ITextBlockAnalysisParamsInternal : TextBlockAnalysisParams, IDisposable
    {
        private static void* __CopyValue(ITextBlockAnalysisParams.__Internal native)
        {
            // The allocation is sized to ITextBlockAnalysisParams.__Internal so the whole struct
            // fits in the copy.
            var ptr = Marshal.AllocHGlobal(sizeof(ITextBlockAnalysisParams.__Internal));
            *(ITextBlockAnalysisParams.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal ITextBlockAnalysisParamsInternal(ITextBlockAnalysisParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registration goes into ITextBlockAnalysisParams.NativeToManagedMap, so lookups of
            // this address through that map find this wrapper.
            ITextBlockAnalysisParams.NativeToManagedMap[__Instance] = this;
        }

        internal ITextBlockAnalysisParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Caches the table pointer from the first pointer-sized field, and the getters and
            // setters below index into it.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override IEngine GetApplication()
        {
            IEngine __ret = default;
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 7 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // The engine pointer written by slot 7 is wrapped, or returned as null if it stays
            // zero.
            __ret = __arg0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override SkewCorrectionModeEnum GetSkewCorrectionMode()
        {
            SkewCorrectionModeEnum __ret;
            // Slot 8, 64 bytes into the table, writes the mode directly into __ret.
            var __arg0 = &__ret;
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 8 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnumPtr)));
            var __ret0 = __slot(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutSkewCorrectionMode(SkewCorrectionModeEnum Value)
        {
            // Slot 9 receives the enum value unchanged, with no range check in managed code.
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 9 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnum)));
            var __ret = __slot(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public virtual uint AddRef()
        {
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 1 * 8), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __slot(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Slot 2 is the COM Release, and its returned count is passed back unchecked.
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 2 * 8), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __slot(__Instance);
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
            {
                // Release is called on every dispose path, then the base class finishes its own
                // cleanup.
                if (!__released)
                {
                    __released = true;
                    Release();
                }
            }
            base.Dispose(disposing);
        }

        ~ITextBlockAnalysisParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
