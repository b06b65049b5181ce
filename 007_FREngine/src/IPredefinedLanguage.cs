/*
 * Lets managed code read a native predefined language's engine, text language, internal and
 * external names and category through abstract getters. Wrappers over an existing object are made
 * from a raw address. The parameterless and copying constructors instead allocate their own 8-byte
 * object, record it in NativeToManagedMap and call SetupVTables. SetupVTables fills a process-wide
 * function table whose first seven slots come from the native table and whose last five point at
 * managed hooks, then points the object at it. Equality and hashing go by native address alone.
 */
namespace FREngine
{
    using Microsoft.Win32.SafeHandles;
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe partial class IPredefinedLanguage
    {
        /// <summary>
        /// Keyed by native address. Only the allocating constructors add to it, and indexed
        /// assignment replaces any earlier wrapper stored for the same address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IPredefinedLanguage> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IPredefinedLanguage>();

        /// <summary>
        /// Stays zero when the pointer constructor gets a null pointer; ==, Equals and GetHashCode
        /// all compare this value.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static, so the table built for the first set-up instance is reused by every later one
        /// without rereading its native table.
        /// </summary>
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Makes a new IPredefinedLanguageInternal on every call and never consults
        /// NativeToManagedMap, so repeated calls for one address give distinct wrapper objects.
        /// </summary>
        internal static IPredefinedLanguage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPredefinedLanguageInternal(native.ToPointer(), skipVTables);
        }

        internal static IPredefinedLanguage __CreateInstance(IPredefinedLanguage.__Internal native, bool skipVTables = false)
        {
            return new IPredefinedLanguageInternal(native, skipVTables);
        }

        /// <summary>
        /// Copies the layout into a new 8-byte block from Marshal.AllocHGlobal and returns its
        /// address; that block lives until Marshal.FreeHGlobal is called on it.
        /// </summary>
        private static void* __CopyValue(IPredefinedLanguage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(8);
            *(IPredefinedLanguage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// A null pointer leaves __Instance zero and __OriginalVTables null. Otherwise the address
        /// and its current table pointer are recorded, which makes any later SetupVTables call
        /// return at once and leaves the native table in use.
        /// </summary>
        private protected IPredefinedLanguage(void* native, bool skipVTables = false)
        {
            if ((nint) native == IntPtr.Zero)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{(void*) ((IPredefinedLanguage.__Internal*) __Instance)->vfptr_IUnknown};
        }

        private protected IPredefinedLanguage()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.IPredefinedLanguage, so subclasses get the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IPredefinedLanguage");
        }

        private protected IPredefinedLanguage(IPredefinedLanguage _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IPredefinedLanguage.__Internal*) __Instance) = *((IPredefinedLanguage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPredefinedLanguage");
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

        public ITextLanguage TextLanguage
        {
            get
            {
                return GetTextLanguage();
            }
        }

        public string InternalName
        {
            get
            {
                return GetInternalName();
            }
        }

        public string ExternalName
        {
            get
            {
                return GetExternalName();
            }
        }

        public LanguageCategoryEnum LanguageCategory
        {
            get
            {
                return GetLanguageCategory();
            }
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static delegate fields keep the hooks reachable; a pointer from
        /// Marshal.GetFunctionPointerForDelegate is valid only while its delegate is alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetTextLanguageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetTextLanguageDelegateInstance;

        private static int _GetInternalNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetInternalNameDelegateInstance;

        private static int _GetExternalNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetExternalNameDelegateInstance;

        private static int _GetLanguageCategoryDelegateHook(global::System.IntPtr __instance, FREngine.LanguageCategoryEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_LanguageCategoryEnumPtr _GetLanguageCategoryDelegateInstance;

        // C++ member functions
        public abstract FREngine.IEngine GetApplication();

        public abstract FREngine.ITextLanguage GetTextLanguage();

        public abstract string GetInternalName();

        public abstract string GetExternalName();

        public abstract FREngine.LanguageCategoryEnum GetLanguageCategory();

        /// <summary>
        /// Runs at most once per instance, since it returns as soon as __OriginalVTables is set,
        /// and saves the old table pointer before replacing it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            var native = (IPredefinedLanguage.__Internal*) __Instance;
            __OriginalVTables = new void*[]{(void*) native->vfptr_IUnknown};

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Filled once per process. Using += on a still-null delegate field just stores the
            // hook, and the order here fixes each hook's slot.
            if (_Thunks == null) 
            {
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTextLanguageDelegateInstance += _GetTextLanguageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTextLanguageDelegateInstance).ToPointer();
                _GetInternalNameDelegateInstance += _GetInternalNameDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetInternalNameDelegateInstance).ToPointer();
                _GetExternalNameDelegateInstance += _GetExternalNameDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetExternalNameDelegateInstance).ToPointer();
                _GetLanguageCategoryDelegateInstance += _GetLanguageCategoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetLanguageCategoryDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null) 
            {
                __ManagedVTables = new void*[1];
                // 12 * 8 = 96 bytes give 12 pointer slots: slots 0 to 6 copy the native table and
                // slots 7 to 11 take _Thunks[0] to _Thunks[4], from GetApplication to
                // GetLanguageCategory. The assignment after this block writes the table's address
                // into the object's first 8 bytes.
                var vfptr0 = Marshal.AllocHGlobal(12 * 8);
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
            }

            *(void**) native = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise wrappers are equal exactly when they
        /// hold the same native address, even when they are different managed objects.
        /// </summary>
        public static bool operator ==(IPredefinedLanguage obj1, IPredefinedLanguage obj2)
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

        public static bool operator !=(IPredefinedLanguage obj1, IPredefinedLanguage obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as IPredefinedLanguage;
            // The cast makes != resolve to the overloaded operator, and a failed as-cast yields
            // null, which returns false.
            return other != (IPredefinedLanguage) null && other == this;
        }

        /// <summary>
        /// Hashes the same address that == compares, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
