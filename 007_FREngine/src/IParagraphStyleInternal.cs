/*
 * Gives read-only access to a native paragraph style: its base font, paragraph role, heading level
 * and name, each fetched through the function table saved when the wrapper is built. Each getter
 * hands the native side the address of a local, throws on a failing status and only then returns
 * the local. Object results are wrapped as new managed objects or returned as null. Dispose and
 * the finalizer each release one native reference.
 */
namespace FREngine
{
    using FREngine;
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IParagraphStyleInternal : IParagraphStyle, System.IDisposable
    {
        private static unsafe void* __CopyValue(IParagraphStyle.__Internal native)
        {

            // The allocation is sized by the __Internal struct, and the returned pointer becomes
            // __Instance through the chained constructor.
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IParagraphStyle.__Internal));
            *(IParagraphStyle.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal IParagraphStyleInternal(IParagraphStyle.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             // Set after the chained constructor, so the ownership flag and the NativeToManagedMap
             // entry both refer to the finished __Instance.
             __ownsNativeInstance = true;
             NativeToManagedMap[__Instance] = this;
        }

        internal IParagraphStyleInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
             __Instance = new global::System.IntPtr(native);
             // The native pointer must be non-null and live, since offset 0 is dereferenced here
             // to capture the table.
             __OriginalVTables = new void*[] {
                *(void**)(__Instance+0),
            };
        }

        public override IEngine GetApplication()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetApplicationDelegate(__Instance + __PointerAdjustment, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IEngine __result0;
            __result0 = __out0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__out0, false);
            return __result0;
        }

        public override IFontStyle GetBaseFont()
        {
            // Slots step by 8 bytes: 56, 64, 72, 80 and 88 are the five getters in this class, in
            // the order they appear.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___GetBaseFontDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetBaseFontDelegate(__Instance + __PointerAdjustment, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IFontStyle __result0;
            // A zero out-pointer means no font object came back, and the method returns null
            // instead of wrapping address zero.
            __result0 = __out0 == IntPtr.Zero ? null : IFontStyle.__CreateInstance(__out0, false);
            return __result0;
        }

        public override global::FREngine.ParagraphRoleEnum GetParagraphRole()
        {
            global::FREngine.ParagraphRoleEnum __out0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___GetParagraphRoleDelegate = (Delegates.Func_int_IntPtr_FREngine_ParagraphRoleEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ParagraphRoleEnumPtr));
            var __ret = ___GetParagraphRoleDelegate(__Instance + __PointerAdjustment, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }

        public override int GetHeadingLevel()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___GetHeadingLevelDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Starts at 0, so a successful call that does not write leaves a heading level of 0.
            var __ret = default(int);
            var __ret1 = ___GetHeadingLevelDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override string GetName()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___GetNameDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // Starts as an empty string that the native call fills by ref; if the status fails,
            // the exception is thrown before the string is returned.
            string __result0 = "";
            var __ret = ___GetNameDelegate(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Release is not status-checked, because its uint result is the remaining reference
            // count.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Keeps the finalizer from running Dispose(false) and releasing the same reference
            // again.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParagraphStyleInternal()
        {
            Dispose(disposing: false);
        }
    }
}
