/*
 * Lets managed code drive a native language database: load it from a folder, create plain or
 * compound text languages, open a dictionary extension, create or open dictionaries by file name
 * and language id, and read or set the dictionary extensions path. Wrappers over existing objects
 * come from a raw address. The allocating constructors make an 8-byte object, register it in
 * NativeToManagedMap and call SetupVTables. SetupVTables fills a process-wide 16-slot table, seven
 * slots from the native table and nine managed hooks, and points the object at it. Equality and
 * hashing use the native address.
 */
namespace FREngine
{
    using Microsoft.Win32.SafeHandles;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe partial class ILanguageDatabase
    {
        /// <summary>
        /// One map per wrapper class, keyed by native address. Only the allocating constructors
        /// write to it, and writing an address again replaces the earlier wrapper.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ILanguageDatabase> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ILanguageDatabase>();

        /// <summary>
        /// Zero when the pointer constructor was given null; every equality and hash operation
        /// reads only this value.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the constructors that allocate the native block themselves.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared by all instances and built from whichever instance is set up first.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Nine hook pointers whose order fixes the managed table's slots 7 to 15.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// A new ILanguageDatabaseInternal is made on every call; no lookup in NativeToManagedMap
        /// happens first.
        /// </summary>
        internal static ILanguageDatabase __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ILanguageDatabaseInternal(native.ToPointer(), skipVTables);
        }

        internal static ILanguageDatabase __CreateInstance(ILanguageDatabase.__Internal native, bool skipVTables = false)
        {
            return new ILanguageDatabaseInternal(native, skipVTables);
        }

        /// <summary>
        /// Places a copy of the 8-byte layout in a block from Marshal.AllocHGlobal and returns its
        /// address, which stays valid until Marshal.FreeHGlobal releases it.
        /// </summary>
        private static void* __CopyValue(ILanguageDatabase.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(ILanguageDatabase.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// On a null pointer it returns with nothing set. Otherwise it records the current table
        /// pointer in __OriginalVTables, so a later SetupVTables leaves the native table untouched.
        /// </summary>
        private protected ILanguageDatabase(void* native, bool skipVTables = false)
        {
            if ((nint) native == IntPtr.Zero)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{(void*) ((ILanguageDatabase.__Internal*) __Instance)->vfptr_IUnknown};
        }

        /// <summary>
        /// The block is registered under its new address before SetupVTables overwrites its first 8
        /// bytes with the managed table pointer.
        /// </summary>
        private protected ILanguageDatabase()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.ILanguageDatabase; a subclass gets the full managed table.
            SetupVTables(GetType().FullName == "FREngine.ILanguageDatabase");
        }

        /// <summary>
        /// Allocates and registers its own object like the parameterless constructor, and throws
        /// ArgumentNullException when _0 is null.
        /// </summary>
        private protected ILanguageDatabase(ILanguageDatabase _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((ILanguageDatabase.__Internal*) __Instance) = *((ILanguageDatabase.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ILanguageDatabase");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// The getter and setter forward to GetDictionaryExtensionsPath and
        /// PutDictionaryExtensionsPath each time, so no value is held in the wrapper.
        /// </summary>
        public string DictionaryExtensionsPath
        {
            get
            {
                return GetDictionaryExtensionsPath();
            }

            set
            {
                PutDictionaryExtensionsPath(value);
            }
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static delegate fields such as this keep each hook alive;
        /// Marshal.GetFunctionPointerForDelegate pointers are only valid while their delegate is
        /// reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _LoadFromDelegateHook(global::System.IntPtr __instance, string FolderPath)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromDelegateInstance;

        private static int _CreateTextLanguageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CreateTextLanguageDelegateInstance;

        private static int _CreateCompoundTextLanguageDelegateHook(global::System.IntPtr __instance, string LanguageName, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_IntPtr _CreateCompoundTextLanguageDelegateInstance;

        private static int _OpenDictionaryExtensionDelegateHook(global::System.IntPtr __instance, FREngine.LanguageIdEnum LanguageId, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum_IntPtr _OpenDictionaryExtensionDelegateInstance;

        private static int _GetDictionaryExtensionsPathDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDictionaryExtensionsPathDelegateInstance;

        private static int _PutDictionaryExtensionsPathDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDictionaryExtensionsPathDelegateInstance;

        private static int _CreateNewDictionaryDelegateHook(global::System.IntPtr __instance, string FileName, FREngine.LanguageIdEnum LanguageId, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_FREngine_LanguageIdEnum_IntPtr _CreateNewDictionaryDelegateInstance;

        private static int _OpenExistingDictionaryDelegateHook(global::System.IntPtr __instance, string FileName, FREngine.LanguageIdEnum LanguageId, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_FREngine_LanguageIdEnum_IntPtr _OpenExistingDictionaryDelegateInstance;

        // C++ member functions
        public abstract FREngine.IEngine GetApplication();

        public abstract void LoadFrom(string FolderPath);

        public abstract FREngine.ITextLanguage CreateTextLanguage();

        public abstract FREngine.ITextLanguage CreateCompoundTextLanguage(string LanguageName);

        public abstract FREngine.IDictionary OpenDictionaryExtension(FREngine.LanguageIdEnum LanguageId);

        public abstract string GetDictionaryExtensionsPath();

        public abstract void PutDictionaryExtensionsPath(string Value);

        public abstract FREngine.IDictionary CreateNewDictionary(string FileName, FREngine.LanguageIdEnum LanguageId);

        public abstract FREngine.IDictionary OpenExistingDictionary(string FileName, FREngine.LanguageIdEnum LanguageId);

        /// <summary>
        /// Switches the instance to the managed table once. An existing __OriginalVTables ends the
        /// call, and the old table pointer is saved before the swap.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            var native = (ILanguageDatabase.__Internal*) __Instance;
            __OriginalVTables = new void*[]{(void*) native->vfptr_IUnknown};

            // With destructorOnly the object keeps its native table and only the saved pointer is
            // recorded.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Built once per process. Using += on a null delegate field stores the hook alone, and
            // the order GetApplication through OpenExistingDictionary gives _Thunks[0] to
            // _Thunks[8].
            if (_Thunks == null) 
            {
                _Thunks = new void*[9];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _LoadFromDelegateInstance += _LoadFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_LoadFromDelegateInstance).ToPointer();
                _CreateTextLanguageDelegateInstance += _CreateTextLanguageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_CreateTextLanguageDelegateInstance).ToPointer();
                _CreateCompoundTextLanguageDelegateInstance += _CreateCompoundTextLanguageDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CreateCompoundTextLanguageDelegateInstance).ToPointer();
                _OpenDictionaryExtensionDelegateInstance += _OpenDictionaryExtensionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_OpenDictionaryExtensionDelegateInstance).ToPointer();
                _GetDictionaryExtensionsPathDelegateInstance += _GetDictionaryExtensionsPathDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetDictionaryExtensionsPathDelegateInstance).ToPointer();
                _PutDictionaryExtensionsPathDelegateInstance += _PutDictionaryExtensionsPathDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutDictionaryExtensionsPathDelegateInstance).ToPointer();
                _CreateNewDictionaryDelegateInstance += _CreateNewDictionaryDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_CreateNewDictionaryDelegateInstance).ToPointer();
                _OpenExistingDictionaryDelegateInstance += _OpenExistingDictionaryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_OpenExistingDictionaryDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null) 
            {
                __ManagedVTables = new void*[1];
                // 16 * 8 = 128 bytes hold 16 pointers: slots 0 to 6 come from the first instance's
                // native table and slots 7 to 15 from _Thunks[0] to _Thunks[8], so
                // CreateNewDictionary's hook sits in slot 14. The assignment after this block aims
                // the object's first 8 bytes at this table.
                var vfptr0 = Marshal.AllocHGlobal(16 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) native->vfptr_IUnknown)[0];
                ((void**) vfptr0)[1] = ((void**) native->vfptr_IUnknown)[1];
                ((void**) vfptr0)[2] = ((void**) native->vfptr_IUnknown)[2];
                ((void**) vfptr0)[3] = ((void**) native->vfptr_IUnknown)[3];
                ((void**) vfptr0)[4] = ((void**) native->vfptr_IUnknown)[4];
                ((void**) vfptr0)[5] = ((void**) native->vfptr_IUnknown)[5];
                ((void**) vfptr0)[6] = ((void**) native->vfptr_IUnknown)[6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
            }

            *(void**) native = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Both null gives true and one null gives false. Otherwise two wrappers are equal when
        /// they hold the same native address, even as distinct managed objects.
        /// </summary>
        public static bool operator ==(ILanguageDatabase obj1, ILanguageDatabase obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            else return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ILanguageDatabase obj1, ILanguageDatabase obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as ILanguageDatabase;
            // The cast routes != to the overloaded operator; an object of another type becomes
            // null through as, and the result is false.
            return other != (ILanguageDatabase) null && other == this;
        }

        /// <summary>
        /// Hashes the address == compares, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
