/*
 * Wraps one native predefined-language object as an IPredefinedLanguage. It reads the object's
 * engine, its text language, its internal and external names and its language category through the
 * object's function table. It follows the same pattern as the text-language wrapper: the table
 * pointer is saved once, each getter calls a fixed slot and throws on a failing status, and
 * Dispose or the finalizer gives up one native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// 	<para>Represents a language which is predefined within the Engine.</para>
    /// </summary>
    internal unsafe class IPredefinedLanguageInternal : IPredefinedLanguage, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory for exactly one __Internal struct and copies the value into
        /// it, giving the pointer constructor an address; this memory is not freed here.
        /// </summary>
        private static void* __CopyValue(IPredefinedLanguage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPredefinedLanguage.__Internal));
            *(IPredefinedLanguage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// This wrapper owns the copied struct, and its address is entered in IPredefinedLanguage's
        /// map so the address maps back to this object.
        /// </summary>
        internal IPredefinedLanguageInternal(IPredefinedLanguage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IPredefinedLanguage.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The first word at the native address is saved as the function-table pointer, and every
        /// slot read below depends on that saved table.
        /// </summary>
        internal IPredefinedLanguageInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance.ToPointer() };
        }

        public override IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[7];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// Native code writes an ITextLanguage pointer into __ptr0; a zero pointer gives null, and
        /// any other address is wrapped, so callers can then read or change the language's settings
        /// through that wrapper.
        /// </summary>
        public override ITextLanguage GetTextLanguage()
        {
            global::FREngine.ITextLanguage __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[8];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.ITextLanguage.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// Slot 9 returns the internal name and slot 10 the external name; the two getters differ
        /// only in that number, so swapping the slots would swap the names.
        /// </summary>
        public override string GetInternalName()
        {
            var value = "";
            var __slot = ((void **) __OriginalVTables[0])[9];
            var __f = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = value;
            return __value;
        }

        public override string GetExternalName()
        {
            var value = "";
            var __slot = ((void **) __OriginalVTables[0])[10];
            var __f = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = value;
            return __value;
        }

        /// <summary>
        /// The category enum starts at its default, and native code writes the result through its
        /// address.
        /// </summary>
        public override LanguageCategoryEnum GetLanguageCategory()
        {
            global::FREngine.LanguageCategoryEnum Value = default(global::FREngine.LanguageCategoryEnum);
            var __slot = ((void **) __OriginalVTables[0])[11];
            var __f = ((Delegates.Func_int_IntPtr_FREngine_LanguageCategoryEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageCategoryEnumPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, &Value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = Value;
            return __value;
        }

        /// <summary>
        /// Index 1 in the table; it returns the reference count as reported and checks no status.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((void **) __OriginalVTables[0])[1];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// Index 2 in the table; Dispose(bool) calls it once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((void **) __OriginalVTables[0])[2];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization here stops the finalizer from releasing the same reference
        /// again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases before calling the base Dispose, while __Instance and the saved table are still
        /// valid.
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
        /// Reached only when Dispose was not called; it releases with disposing set to false.
        /// </summary>
        ~IPredefinedLanguageInternal()
        {
            Dispose(false);
        }
    }
}
