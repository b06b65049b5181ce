/*
 * Wraps a native COM-style object that holds font-formatting detection switches, calling each of
 * its methods through a function table read from the object's first word. Construction captures
 * that table pointer once, and every method then fetches a function pointer at a fixed byte offset
 * from it, wraps it in a delegate, and calls it with the native instance pointer. Native methods
 * return an HRESULT, which is turned into a .NET exception on failure, and values come back
 * through out-pointers. Lifetime follows reference counting: AddRef and Release adjust the native
 * count, and disposal or finalization releases one reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// The native pointer, pointer adjustment and captured function table live in inherited fields,
    /// and every call below reads them, so both constructors must set them before any method runs.
    /// </summary>
    internal unsafe class IFontFormattingDetectionParamsInternal : FontFormattingDetectionParams, IDisposable
    {
        /// <summary>
        /// Copies a native struct by value into unmanaged memory sized exactly to that struct, so
        /// the wrapper can point at a stable address instead of a stack or managed copy.
        /// </summary>
        private static void* __CopyValue(IFontFormattingDetectionParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IFontFormattingDetectionParams.__Internal));
            *(IFontFormattingDetectionParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance and the function table already
        /// exist when the ownership flag is set and the map entry is added.
        /// </summary>
        internal IFontFormattingDetectionParamsInternal(IFontFormattingDetectionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the unmanaged copy as belonging to this wrapper rather than to the caller who
            // passed the struct.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address so later lookups by that pointer
            // return this same object; a second wrapper for the same address overwrites the entry.
            IFontFormattingDetectionParams.NativeToManagedMap[__Instance] = (IFontFormattingDetectionParams) this;
        }

        /// <summary>
        /// The pointer must address a live native object, because its first word is read at once as
        /// the function-table pointer; a null or stale pointer fails right here.
        /// </summary>
        internal IFontFormattingDetectionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Zero adjustment means every call passes exactly the stored address as the native
            // this pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The function table is captured once, so every method uses this snapshot and never
            // re-reads the object's first word.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Function at byte offset 56, which is slot 7 with 8-byte pointers; it hands back an
        /// interface pointer through an out-parameter.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = default;
            // Offsets grow by 8 per method, so each one selects the next function-pointer slot in
            // the native table.
            var __slot = *(void**) ((long)__OriginalVTables[0] + 56);
            // A new delegate is built on every call; nothing is cached between calls.
            var ___Delegate_60 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret was just set to its default, so this local always starts as IntPtr.Zero and
            // acts only as the slot the native side fills.
            var ____Native__Value = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____Native____Value = new global::System.IntPtr(&____Native__Value);
            // The address of the local is passed, so the native function writes the returned
            // interface pointer straight into it.
            var __result0 = ___Delegate_60(__Instance + __PointerAdjustment, ____Native____Value);
            // A failing HRESULT throws here, before the out-value is looked at, so a failed call
            // never yields a wrapper.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer written back becomes null; any other value is wrapped through
            // IEngine.__CreateInstance.
            __ret = ____Native__Value == IntPtr.Zero ? null : IEngine.__CreateInstance(____Native__Value);
            return __ret;
        }

        /// <summary>
        /// Passes another settings object's native pointer to the function at offset 64, so the
        /// copy itself happens on the native side.
        /// </summary>
        public override void CopyFrom(FontFormattingDetectionParams From)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 64);
            var ___Delegate_61 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null argument is sent as a zero pointer rather than rejected in managed code; the
            // outcome then depends on the native HRESULT.
            var ____Native__From = From == null ? global::System.IntPtr.Zero : From.__Instance;
            var __result0 = ___Delegate_61(__Instance + __PointerAdjustment, ____Native__From);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Calls offset 72 with the path, which is marshaled as the delegate type declares; native
        /// errors such as an unwritable path come back as an HRESULT and throw below.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 72);
            var ___Delegate_62 = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = ___Delegate_62(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Same call shape as SaveToFile but at offset 80, reading the settings back from the given
        /// path.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 80);
            var ___Delegate_63 = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __result0 = ___Delegate_63(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Uses the same out-pointer pattern as GetApplication at offset 88, returning null when
        /// the native side writes a zero pointer.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            IHandle __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 88);
            var ___Delegate_64 = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Native__Value = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____Native____Value = new global::System.IntPtr(&____Native__Value);
            var __result0 = ___Delegate_64(__Instance + __PointerAdjustment, ____Native____Value);
            Marshal.ThrowExceptionForHR(__result0);
            // A non-zero result is wrapped through IHandle.__CreateInstance, so the caller
            // receives a managed wrapper rather than a raw pointer.
            __ret = ____Native__Value == IntPtr.Zero ? null : IHandle.__CreateInstance(____Native__Value);
            return __ret;
        }

        /// <summary>
        /// The memory handle is passed as a 64-bit integer to offset 96 without any managed check;
        /// validity is judged only by the native HRESULT.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 96);
            var ___Delegate_65 = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            var __result0 = ___Delegate_65(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Getter and setter pairs begin here: each getter uses an even offset and its setter the
        /// next slot, for example 104 (slot 13) and 112 (slot 14) for serifs.
        /// </summary>
        public override bool GetDetectSerifs()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 104);
            var ___Delegate_66 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The bool is passed by reference, so the native function writes the current switch
            // straight into __ret, which stays false if it writes nothing.
            var __result0 = ___Delegate_66(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Setters pass the value directly and return nothing; a rejected value surfaces only as
        /// the exception from the HRESULT check.
        /// </summary>
        public override void PutDetectSerifs(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 112);
            var ___Delegate_67 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_67(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Bold getter at offset 120, paired with the setter at 128; both follow the same pattern
        /// as serifs.
        /// </summary>
        public override bool GetDetectBold()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 120);
            var ___Delegate_68 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_68(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectBold(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 128);
            var ___Delegate_69 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_69(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Italic uses offsets 136 and 144.
        /// </summary>
        public override bool GetDetectItalic()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 136);
            var ___Delegate_70 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_70(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectItalic(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 144);
            var ___Delegate_71 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_71(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Underline and strikeout share one switch at offsets 152 and 160.
        /// </summary>
        public override bool GetDetectUnderlineStrikeout()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 152);
            var ___Delegate_72 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_72(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectUnderlineStrikeout(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 160);
            var ___Delegate_73 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_73(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Subscripts and superscripts share one switch at offsets 168 and 176.
        /// </summary>
        public override bool GetDetectSubscriptsSuperscripts()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 168);
            var ___Delegate_74 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_74(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectSubscriptsSuperscripts(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 176);
            var ___Delegate_75 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_75(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Scaling uses offsets 184 and 192.
        /// </summary>
        public override bool GetDetectScaling()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 184);
            var ___Delegate_76 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_76(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectScaling(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 192);
            var ___Delegate_77 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_77(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Spacing uses offsets 200 and 208.
        /// </summary>
        public override bool GetDetectSpacing()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 200);
            var ___Delegate_78 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_78(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectSpacing(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 208);
            var ___Delegate_79 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_79(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Small caps uses offsets 216 and 224.
        /// </summary>
        public override bool GetDetectSmallCaps()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 216);
            var ___Delegate_80 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_80(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectSmallCaps(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 224);
            var ___Delegate_81 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_81(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Drop caps uses offsets 232 and 240.
        /// </summary>
        public override bool GetDetectDropCaps()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 232);
            var ___Delegate_82 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_82(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectDropCaps(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 240);
            var ___Delegate_83 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_83(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Font size uses offsets 248 and 256.
        /// </summary>
        public override bool GetDetectFontSize()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 248);
            var ___Delegate_84 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_84(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectFontSize(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 256);
            var ___Delegate_85 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_85(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Font family uses offsets 264 and 272, the last of the boolean pairs.
        /// </summary>
        public override bool GetDetectFontFamily()
        {
            bool __ret = default;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 264);
            var ___Delegate_86 = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __result0 = ___Delegate_86(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override void PutDetectFontFamily(bool Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 272);
            var ___Delegate_87 = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __result0 = ___Delegate_87(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// The only non-bool setting, read through offset 280, which is slot 35 with 8-byte
        /// pointers.
        /// </summary>
        public override MonospaceDetectionModeEnum GetMonospaceDetectionMode()
        {
            MonospaceDetectionModeEnum __ret = default;
            // __ret is a stack local, so taking its address needs no pinning; the native function
            // writes the enum value through this pointer.
            var __ret_ptr = &__ret;
            var __slot = *(void**) ((long)__OriginalVTables[0] + 280);
            var ___Delegate_88 = (Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnumPtr));
            var __result0 = ___Delegate_88(__Instance + __PointerAdjustment, __ret_ptr);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// The enum is passed by value to offset 288; the managed side does not check that it is a
        /// defined member.
        /// </summary>
        public override void PutMonospaceDetectionMode(MonospaceDetectionModeEnum Value)
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 288);
            var ___Delegate_89 = (Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MonospaceDetectionModeEnum));
            var __result0 = ___Delegate_89(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 8 is slot 1, the reference-count increment; it returns the new count and has no
        /// HRESULT to check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 8);
            var ___Delegate_1 = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Unlike the property calls, this passes __Instance without __PointerAdjustment; the
            // two match only while the adjustment stays zero.
            var __result0 = ___Delegate_1(__Instance);
            return __result0;
        }

        /// <summary>
        /// Offset 16 is slot 2, the reference-count decrement; its returned count is passed back to
        /// the caller unchanged.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(void**) ((long)__OriginalVTables[0] + 16);
            var ___Delegate_2 = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __result0 = ___Delegate_2(__Instance);
            return __result0;
        }

        /// <summary>
        /// Explicit disposal releases the native reference, then stops the finalizer so it cannot
        /// release the same reference again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Both the explicit and finalizer paths come here, and only the first run drops one native
        /// reference before the base cleanup.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            // Release runs first, while __Instance and the captured function table are still read
            // by the call.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called, passing false so the base cleanup can tell
        /// finalization from explicit disposal.
        /// </summary>
        ~IFontFormattingDetectionParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
