namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Public methods appear in native slot order from 7 to 15, each one slot after the previous;
    /// AddRef and Release use the IUnknown slots 1 and 2.
    /// </summary>
    internal unsafe class ILanguageDatabaseInternal : ILanguageDatabase
    {
        /// <summary>
        /// Allocates unmanaged memory of the struct's size and copies the value in, giving the
        /// wrapper a fixed native address to work from.
        /// </summary>
        private static void* __CopyValue(ILanguageDatabase.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ILanguageDatabase.__Internal));
            *(ILanguageDatabase.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ILanguageDatabaseInternal(ILanguageDatabase.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registering in NativeToManagedMap lets a lookup by this native address find this
            // wrapper; the flag set just before marks the allocated memory as owned by it.
            NativeToManagedMap[__Instance] = this;
        }

        internal ILanguageDatabaseInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Reads the vtable pointer stored in the object's first word; every later call depends
            // on this snapshot, so it is taken once in the constructor.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // Since @__ret is still default, the out-slot starts at zero and its address goes to
            // the native method, which writes an IEngine pointer there on success.
            var __arg0 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg0);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __ptr10);
            // A failing HRESULT throws here, before the out-slot is read.
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return @__ret;
        }

        public override void LoadFrom(string FolderPath)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            // FolderPath is marshaled as a native string according to the delegate's signature;
            // any failure the native loader reports becomes an exception.
            var __ret10 = ___i10(__Instance + __PointerAdjustment, FolderPath);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override global::FREngine.ITextLanguage CreateTextLanguage()
        {
            global::FREngine.ITextLanguage @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg0);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            // If no pointer was written, the result is null; otherwise
            // ITextLanguage.__CreateInstance wraps the raw pointer.
            @__ret = __arg0 == IntPtr.Zero ? null : global::FREngine.ITextLanguage.__CreateInstance(__arg0);
            return @__ret;
        }

        public override global::FREngine.ITextLanguage CreateCompoundTextLanguage(string LanguageName)
        {
            global::FREngine.ITextLanguage @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_IntPtr>(new IntPtr(__slot));
            // The out-slot is named __arg1 because it comes after LanguageName, as the second
            // argument following the instance pointer.
            var __arg1 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg1);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, LanguageName, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ITextLanguage.__CreateInstance(__arg1);
            return @__ret;
        }

        public override global::FREngine.IDictionary OpenDictionaryExtension(global::FREngine.LanguageIdEnum LanguageId)
        {
            global::FREngine.IDictionary @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[11];
            // LanguageId is passed by value as the enum, matching the delegate that takes the enum
            // before the out-pointer.
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum_IntPtr>(new IntPtr(__slot));
            var __arg1 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (IntPtr) (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg1);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, LanguageId, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IDictionary.__CreateInstance(__arg1);
            return @__ret;
        }

        public override string GetDictionaryExtensionsPath()
        {
            var __ret = string.Empty;
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            // The path string comes back through the ref parameter, which starts as string.Empty.
            var __ret10 = ___i10(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override void PutDictionaryExtensionsPath(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            // This setter is the counterpart of GetDictionaryExtensionsPath and sits one slot
            // later, at 13.
            var __ret10 = ___i10(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override global::FREngine.IDictionary CreateNewDictionary(string FileName, global::FREngine.LanguageIdEnum LanguageId)
        {
            global::FREngine.IDictionary @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[14];
            // CreateNewDictionary (slot 14) and OpenExistingDictionary (slot 15) use the same
            // delegate shape of file name, language and out-pointer, so only the slot number tells
            // them apart.
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_FREngine_LanguageIdEnum_IntPtr>(new IntPtr(__slot));
            var __arg2 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (IntPtr) (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg2);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, FileName, LanguageId, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg2 == IntPtr.Zero ? null : global::FREngine.IDictionary.__CreateInstance(__arg2);
            return @__ret;
        }

        public override global::FREngine.IDictionary OpenExistingDictionary(string FileName, global::FREngine.LanguageIdEnum LanguageId)
        {
            global::FREngine.IDictionary @__ret = default;
            // The call sequence is the same as in CreateNewDictionary but uses slot 15; swapping
            // the two slot numbers would silently swap creating and opening.
            var __slot = ((void**) __OriginalVTables[0])[15];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_FREngine_LanguageIdEnum_IntPtr>(new IntPtr(__slot));
            var __arg2 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (IntPtr) (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg2);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, FileName, LanguageId, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg2 == IntPtr.Zero ? null : global::FREngine.IDictionary.__CreateInstance(__arg2);
            return @__ret;
        }

        public virtual uint AddRef()
        {
            // Returns the new reference count straight from the native call, with no HRESULT check
            // and without __PointerAdjustment.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance);
            return __ret10;
        }

        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance);
            return __ret10;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops the native reference held by this wrapper before the base type finishes its
            // own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ILanguageDatabaseInternal()
        {
            // Reached only if Dispose() was not called, because Dispose() suppresses finalization;
            // it still releases the native reference.
            Dispose(disposing: false);
        }
    }
}
