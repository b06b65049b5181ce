/*
 * Wraps a pointer to a native font style object and forwards every getter and setter to a function
 * read from that object's method table, one 8-byte slot per entry. Each call passes the native
 * instance pointer plus __PointerAdjustment, and any failing HRESULT becomes a managed exception
 * through Marshal.ThrowExceptionForHR. Getters hand the native function the address of a local,
 * which it fills in. The setter for each property sits in the slot right after its getter. The
 * method table is captured once at construction, and disposal or finalization calls Release on the
 * native object before the base disposal runs.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    internal unsafe class IFontStyleInternal : IFontStyle, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct and copies the struct into it
        /// by value. Nothing here frees that memory; the returned pointer becomes __Instance, and
        /// the calling constructor marks the wrapper as its owner.
        /// </summary>
        private static void* __CopyValue(IFontStyle.__Internal native)
        {
            IntPtr ret = Marshal.AllocHGlobal(sizeof (IFontStyle.__Internal));
            *(IFontStyle.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when the caller holds the native struct by value. Only this constructor sets
        /// __ownsNativeInstance and records the wrapper in NativeToManagedMap under its native
        /// address; the pointer constructor does neither.
        /// </summary>
        internal IFontStyleInternal(IFontStyle.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Passes null to the base so that this constructor alone sets __Instance and the method
        /// table, and the two cannot disagree.
        /// </summary>
        internal IFontStyleInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of the native object is its method table pointer. It is
            // saved here, so every later call looks up slots in this table even if the native
            // object's own table pointer changes afterwards.
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        public override IEngine GetApplication()
        {
            IEngine __result0 = default(IEngine);
            // Offset 56 is slot 7 (7 × 8). The function writes an interface pointer through its
            // second argument.
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(_slot));
            // __result0 is always null at this point, so __ptr always starts as IntPtr.Zero before
            // the native call writes to it.
            var __ptr = (__result0 == null || ReferenceEquals(__result0, null)) ? IntPtr.Zero : __result0.__Instance;
            var __ptrRef = new IntPtr(&__ptr);
            var __ret = _call(__Instance + __PointerAdjustment, __ptrRef);
            // Marshal.ThrowExceptionForHR throws only for failure (negative) HRESULTs; zero and
            // positive codes return normally, so the value written by the native call is used.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer from the native side becomes null rather than an empty wrapper; any
            // other value is wrapped through IEngine.__CreateInstance.
            __result0 = __ptr == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr, false);
            return __result0;
        }

        public override bool GetIsBaseFont()
        {
            bool __ret = false;
            // Slot 8 sits at byte offset 64 in the table; the remaining methods follow in order up
            // to slot 32, the color setter.
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        /// <summary>
        /// Returns the native int unchanged; this wrapper gives no meaning to its bits.
        /// </summary>
        public override int GetOverriddenStyleParams()
        {
            int __ret = default(int);
            // The result is written through a pointer to the local __ret, which keeps its default
            // of 0 only if the native call does not write it.
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override bool GetIsBold()
        {
            bool __ret = false;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        /// <summary>
        /// Setters take the slot after their getter. For example, bold is read from slot 10 (offset
        /// 80) and written through slot 11 (offset 88).
        /// </summary>
        public override void PutIsBold(bool Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetIsItalic()
        {
            bool __ret = false;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutIsItalic(bool Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetIsUnderlined()
        {
            bool __ret = false;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 14 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutIsUnderlined(bool Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 15 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetIsStrikeout()
        {
            bool __ret = false;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutIsStrikeout(bool Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 17 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetIsSmallCaps()
        {
            bool __ret = false;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 18 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutIsSmallCaps(bool Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 19 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_bool>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Scale, spacing, size, baseline and color all follow the same int pattern: the getter
        /// fills a local through a pointer and the setter passes the value directly. No range is
        /// checked on the managed side, so only the native HRESULT can reject a value.
        /// </summary>
        public override int GetHorizontalScale()
        {
            int __ret = default(int);
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 20 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutHorizontalScale(int Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 21 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetSpacing()
        {
            int __ret = default(int);
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 22 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutSpacing(int Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 23 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetFontSize()
        {
            int __ret = default(int);
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 24 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutFontSize(int Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 25 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The font name comes back through a ref string argument of the slot 26 delegate. How the
        /// native characters become a managed string depends on how that delegate is declared.
        /// </summary>
        public override string GetFontName()
        {
            string __ret = "";
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 26 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override FontTypeEnum GetFontType()
        {
            // The local is not initialized; the native call writes it through __ptrOut_ret before
            // it is returned.
            FontTypeEnum __ret;
            FontTypeEnum* __ptrOut_ret = &__ret;
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 27 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_FontTypeEnumPtr>(new IntPtr(_slot));
            var __ret0 = _call(__Instance + __PointerAdjustment, __ptrOut_ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        /// <summary>
        /// Name and type are written together through slot 28. There is no separate setter for
        /// either one, although each has its own getter (slots 26 and 27).
        /// </summary>
        public override void SetFont(string FontName, FontTypeEnum FontType)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 28 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_FREngine_FontTypeEnum>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, FontName, FontType);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetBaseLine()
        {
            int __ret = default(int);
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 29 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutBaseLine(int Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 30 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetColor()
        {
            int __ret = default(int);
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 31 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(_slot));
            int* ___ret = &__ret;
            var __ret0 = _call(__Instance + __PointerAdjustment, ___ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutColor(int Value)
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 32 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int>(new IntPtr(_slot));
            var __ret = _call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Slots 1 and 2 hold the reference-count functions. They receive __Instance without
        /// __PointerAdjustment, which here is always 0, and they return the new count instead of an
        /// HRESULT, so no exception is raised.
        /// </summary>
        public virtual uint AddRef()
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(_slot));
            var __ret = _call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Each call lowers the native reference count by one. A call made after the count reaches
        /// zero still reads the saved method table through __Instance.
        /// </summary>
        public virtual uint Release()
        {
            var _slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var _call = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(_slot));
            var __ret = _call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after the explicit disposal keeps the finalizer from calling
        /// Release a second time for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before base.Dispose, so __Instance and the saved method table are still in
        /// place when the native count is lowered. The same sequence runs whether disposing is true
        /// or false.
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
        /// Runs only if Dispose was never called. It releases the native reference through the same
        /// path with disposing set to false.
        /// </summary>
        ~IFontStyleInternal()
        {
            Dispose(false);
        }
    }
}
