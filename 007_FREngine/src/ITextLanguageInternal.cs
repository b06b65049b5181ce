/*
 * Wraps a native text-language object as a managed ITextLanguage by calling functions from the
 * object's own function table. Each constructor leaves the native address in __Instance and saves
 * the table pointer. Every method then reads a fixed slot from that saved table, turns it into a
 * delegate and calls it on the native address. A failing status becomes an exception. Returned
 * interface pointers are wrapped in managed objects, while strings and enums come back through
 * out-parameters. Dispose or the finalizer gives up one native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// 	<para>Lets you view and modify a valid text language as it exists within an instance of the Engine.</para>
    /// </summary>
    internal unsafe class ITextLanguageInternal : ITextLanguage, IDisposable
    {
        /// <summary>
        /// Copies a struct value into newly allocated unmanaged memory, sized to exactly one
        /// __Internal struct, so the pointer constructor has an address to wrap; nothing here frees
        /// that memory.
        /// </summary>
        private static void* __CopyValue(ITextLanguage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITextLanguage.__Internal));
            *(ITextLanguage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// This constructor starts from a value rather than an address, so this wrapper owns the
        /// copy made by __CopyValue, which is why __ownsNativeInstance is set. The new address is
        /// also entered in the shared map, so that address maps back to this object.
        /// </summary>
        internal ITextLanguageInternal(ITextLanguage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            ITextLanguage.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without claiming its memory. The first pointer-sized
        /// word at that address is read as the function-table pointer and saved in
        /// __OriginalVTables[0]. Every call below indexes into that saved table, so the address
        /// must point to a live object whose table order matches the slot numbers used here.
        /// </summary>
        internal ITextLanguageInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance.ToPointer() };
        }

        public override IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = null;
            // Index 7 is the eighth table entry, at byte offset 56 in a 64-bit process (7 × 8); if
            // a slot number does not match the native table order, a different function runs.
            var __slot = ((void **) __OriginalVTables[0])[7];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // __result0 is always null at this point, so __ptr0 starts as IntPtr.Zero, and native
            // code writes the engine's interface pointer into it through the address built next.
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            // A status of zero or above returns normally; a negative status throws here, before
            // __ptr0 is read.
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer becomes null; any other address is wrapped by
            // IEngine.__CreateInstance.
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0, false);
            return __result0;
        }

        public override string GetInternalName()
        {
            // The call replaces the empty starting string through the ref parameter; on failure
            // the exception is thrown first, so this placeholder is never returned.
            var value = "";
            var __slot = ((void **) __OriginalVTables[0])[8];
            var __f = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, ref value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = value;
            return __value;
        }

        /// <summary>
        /// The string goes straight to the delegate, which handles its conversion for the native
        /// call; a failing status throws.
        /// </summary>
        public override void PutInternalName(string Value)
        {
            var __Value = Value;
            var __slot = ((void **) __OriginalVTables[0])[9];
            var __f = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, __Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Type is passed by value ahead of the out string, so each TextLanguageLetterSetEnum value
        /// selects its own letter set; set_LetterSet uses the next slot with the same Type
        /// argument.
        /// </summary>
        public override string get_LetterSet(TextLanguageLetterSetEnum Type)
        {
            var Value = "";
            var __slot = ((void **) __OriginalVTables[0])[10];
            var __f = ((Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtrPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, Type, ref Value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = Value;
            return __value;
        }

        public override void set_LetterSet(TextLanguageLetterSetEnum Type, string Value)
        {
            var __Value = Value;
            var __slot = ((void **) __OriginalVTables[0])[11];
            var __f = ((Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, Type, __Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Uses the same out-pointer steps as GetApplication but at slot 12; the wrapper that comes
        /// back is not stored in this object, so each call builds one through __CreateInstance.
        /// </summary>
        public override IBaseLanguages GetBaseLanguages()
        {
            global::FREngine.IBaseLanguages __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[12];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IBaseLanguages.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// Slot 13 follows the same pattern; a zero pointer from native code comes back as null,
        /// not as an exception.
        /// </summary>
        public override IDictionaryDescriptions GetProhibitingDictionaries()
        {
            global::FREngine.IDictionaryDescriptions __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[13];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IDictionaryDescriptions.__CreateInstance(__ptr0, false);
            return __result0;
        }

        public override TextCategoryEnum GetImpliedTextCategory()
        {
            // Value starts at the enum's default, and its address is passed so native code writes
            // the category straight into this local.
            global::FREngine.TextCategoryEnum Value = default(global::FREngine.TextCategoryEnum);
            var __slot = ((void **) __OriginalVTables[0])[14];
            var __f = ((Delegates.Func_int_IntPtr_FREngine_TextCategoryEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextCategoryEnumPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, &Value);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = Value;
            return __value;
        }

        public override void PutImpliedTextCategory(TextCategoryEnum Value)
        {
            var __Value = Value;
            var __slot = ((void **) __OriginalVTables[0])[15];
            var __f = ((Delegates.Func_int_IntPtr_FREngine_TextCategoryEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextCategoryEnum)));
            var __ret = __f(__Instance + __PointerAdjustment, __Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// A null From is sent as a zero pointer rather than being rejected here; whether that
        /// fails is decided by the native status check that follows.
        /// </summary>
        public override void CopyFrom(FREngine.ITextLanguage From)
        {
            var ____From0 = From == null ? global::System.IntPtr.Zero : From.__Instance;
            var __slot = ((void **) __OriginalVTables[0])[18];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, ____From0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// SaveToFile and LoadFromFile share one delegate type and differ only in their slots, 19
        /// and 20.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __Path = Path;
            var __slot = ((void **) __OriginalVTables[0])[19];
            var __f = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, __Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void LoadFromFile(string Path)
        {
            var __Path = Path;
            var __slot = ((void **) __OriginalVTables[0])[20];
            var __f = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, __Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Native code writes a handle interface pointer into __ptr0, which is wrapped as an
        /// IHandle, or null if zero.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            global::FREngine.IHandle __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[21];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// HGlobal is passed on as a 64-bit integer with no conversion, so the caller must supply
        /// the raw handle value.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __HGlobal = HGlobal;
            var __slot = ((void **) __OriginalVTables[0])[22];
            var __f = ((Delegates.Func_int_IntPtr_long)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long)));
            var __ret = __f(__Instance + __PointerAdjustment, __HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same string out-parameter steps as GetInternalName, read from slot 23.
        /// </summary>
        public override string GetRecognitionSet()
        {
            var pbstrNote = "";
            var __slot = ((void **) __OriginalVTables[0])[23];
            var __f = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)));
            var __ret = __f(__Instance + __PointerAdjustment, ref pbstrNote);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = pbstrNote;
            return __value;
        }

        /// <summary>
        /// Calls table index 1 on __Instance without __PointerAdjustment and returns the count as
        /// native code reports it; there is no status check because this function returns a count,
        /// not a status.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((void **) __OriginalVTables[0])[1];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// Index 2 is the release entry; Dispose(bool) calls it, so the first disposal gives up one
        /// native reference.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((void **) __OriginalVTables[0])[2];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from running and calling Release a second time for
        /// the same reference.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs first, while __Instance and the saved table are still set, and only then
        /// does the base class clean up; both the explicit path and the finalizer path come through
        /// here.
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
        /// Runs only if Dispose was never called; it releases the native reference with disposing
        /// set to false.
        /// </summary>
        ~ITextLanguageInternal()
        {
            Dispose(false);
        }
    }
}
