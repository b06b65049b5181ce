/*
 * Wraps a native settings object that exposes the engine application, the installed office
 * converters and custom-user credentials through eight abstract get/put methods. Each of those
 * methods is mirrored by a property that forwards to it. An instance either wraps an existing
 * native pointer through __CreateInstance, or allocates its own native block and registers itself
 * in NativeToManagedMap. For self-allocated instances, SetupVTables builds one shared 15-slot
 * table and writes it into the instance. Equality and hashing go by the native pointer, so
 * separate wrappers over the same native object compare equal.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe abstract partial class IOfficeConversionSettings : IDisposable
    {
        /// <summary>
        /// The native layout is 8 bytes holding a single vtable pointer at offset 0;
        /// sizeof(__Internal) is also how much the allocating constructors request from unmanaged
        /// memory.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal unsafe struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its mangled export name; the caller supplies
            /// the memory at __instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOfficeConversionSettings@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor; _0 is the address of the source object and
            /// __instance the memory to construct into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOfficeConversionSettings@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static and shared by every wrapper, keyed by native address; only the allocating
        /// constructors add entries, so a wrapper made from an existing pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOfficeConversionSettings> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOfficeConversionSettings>();
        /// <summary>
        /// Holds the vtable pointer read from the native object; once non-null it also stops
        /// SetupVTables from running again for this instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when a constructor allocated the native block with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// The eight delegate fields are static so the delegates behind the function pointers in
        /// _Thunks stay reachable and are not collected while native code may still call through
        /// them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetOfficeConvertersDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutUseMsOfficeCustomUserDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetUseMsOfficeCustomUserDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutMsOfficeUserNameDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetMsOfficeUserNameDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutMsOfficePasswordDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetMsOfficePasswordDelegateInstance;
        /// <summary>
        /// One replacement table shared by all instances of every subclass; it is built once per
        /// process.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Eight native-callable pointers in the order GetApplication through GetMsOfficePassword;
        /// they fill slots 7 to 14 of the managed table.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        // <summary>
        //   Retrieves the Application.
        // </summary>
        public abstract IEngine GetApplication();

        // <summary>
        //   Retrieves the list of file converters installed on this computer.
        // </summary>
        public abstract IOfficeConverters GetOfficeConverters();

        // <summary>
        //   Specifies whether to connect to Microsoft Office using a user name and password.
        // </summary>
        public abstract void PutUseMsOfficeCustomUser(bool Value);

        // <summary>
        //   Specifies whether to connect to Microsoft Office using a user name and password.
        // </summary>
        public abstract bool GetUseMsOfficeCustomUser();

        // <summary>
        //   Specifies the the Microsoft Windows user name to use for impersonation.
        // </summary>
        public abstract void PutMsOfficeUserName(string Value);

        // <summary>
        //   Specifies the the Microsoft Windows user name to use for impersonation.
        // </summary>
        public abstract string GetMsOfficeUserName();

        // <summary>
        //   Specifies the the password to use for impersonation with the User Name specified in MsOfficeUserName.
        // </summary>
        public abstract void PutMsOfficePassword(string Value);

        // <summary>
        //   Specifies the the password to use for impersonation with the User Name specified in MsOfficeUserName.
        // </summary>
        public abstract string GetMsOfficePassword();

        /// <summary>
        /// Stays IntPtr.Zero when the pointer constructor receives null.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }
        /// <summary>
        /// Builds the concrete IOfficeConversionSettingsInternal, since this class is abstract;
        /// nothing is allocated and the map is not touched.
        /// </summary>
        internal static IOfficeConversionSettings __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IOfficeConversionSettingsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload for a by-value native struct, handed to the same concrete subclass.
        /// </summary>
        internal static IOfficeConversionSettings __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IOfficeConversionSettingsInternal(native, skipVTables);
        }

        /// <summary>
        /// Records the pointer and its current vtable but leaves ownership false, does not register
        /// in the map and never installs thunks. Because __OriginalVTables is set here, a later
        /// SetupVTables call would return at once. A null pointer returns early with everything
        /// unset; skipVTables is not read.
        /// </summary>
        private protected IOfficeConversionSettings(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            this.__OriginalVTables = new void*[] { *(void**)((IntPtr)native + 0) };
        }

        /// <summary>
        /// The class is abstract, so GetType().FullName always names a subclass, the comparison is
        /// false, and the full table is installed.
        /// </summary>
        private protected IOfficeConversionSettings()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IOfficeConversionSettings");
        }

        /// <summary>
        /// Requires a non-null _0 and throws ArgumentNullException otherwise.
        /// </summary>
        private protected IOfficeConversionSettings(IOfficeConversionSettings _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IOfficeConversionSettings.__Internal*) __Instance) = *((IOfficeConversionSettings.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IOfficeConversionSettings");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Every property forwards to its abstract method, so reads and writes behave however the
        /// subclass implements them.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public IOfficeConverters OfficeConverters
        {
            get
            {
                return GetOfficeConverters();
            }
        }

        public bool UseMsOfficeCustomUser
        {
            get
            {
                return GetUseMsOfficeCustomUser();
            }

            set
            {
                PutUseMsOfficeCustomUser(value);
            }
        }

        public string MsOfficeUserName
        {
            get
            {
                return GetMsOfficeUserName();
            }

            set
            {
                PutMsOfficeUserName(value);
            }
        }

        public string MsOfficePassword
        {
            get
            {
                return GetMsOfficePassword();
            }

            set
            {
                PutMsOfficePassword(value);
            }
        }

        /// <summary>
        /// These static hooks are wrapped in the delegates stored in _Thunks and are what native
        /// callers reach through slots 7 to 14; each returns 0 as its int result.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetOfficeConvertersDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _PutUseMsOfficeCustomUserDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetUseMsOfficeCustomUserDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutMsOfficeUserNameDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetMsOfficeUserNameDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutMsOfficePasswordDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetMsOfficePasswordDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        /// <summary>
        /// Runs once per instance: it saves the instance's current vtable pointer, builds the
        /// shared thunks and table on first use, then overwrites the instance's vtable pointer with
        /// the shared table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Repeated calls leave the instance as it is, as do calls on instances whose original
            // table was already recorded.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr)__Instance + 0) };

            // When destructorOnly is true, the original table is recorded but the instance keeps
            // its own vtable pointer.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunks are built only for the first instance in the process; += on a null
            // delegate field yields a single-target delegate wrapping the hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetOfficeConvertersDelegateInstance += _GetOfficeConvertersDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetOfficeConvertersDelegateInstance).ToPointer();
                _PutUseMsOfficeCustomUserDelegateInstance += _PutUseMsOfficeCustomUserDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutUseMsOfficeCustomUserDelegateInstance).ToPointer();
                _GetUseMsOfficeCustomUserDelegateInstance += _GetUseMsOfficeCustomUserDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetUseMsOfficeCustomUserDelegateInstance).ToPointer();
                _PutMsOfficeUserNameDelegateInstance += _PutMsOfficeUserNameDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutMsOfficeUserNameDelegateInstance).ToPointer();
                _GetMsOfficeUserNameDelegateInstance += _GetMsOfficeUserNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetMsOfficeUserNameDelegateInstance).ToPointer();
                _PutMsOfficePasswordDelegateInstance += _PutMsOfficePasswordDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutMsOfficePasswordDelegateInstance).ToPointer();
                _GetMsOfficePasswordDelegateInstance += _GetMsOfficePasswordDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetMsOfficePasswordDelegateInstance).ToPointer();
            }

            // The table's first seven entries are copied from the original table of whichever
            // instance arrives first, and every later instance reuses that copy.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 15 pointer slots of 8 bytes each make 120 bytes: slots 0 to 6 come from the
                // native table and slots 7 to 14 take _Thunks[0] to _Thunks[7].
                var vfptr0 = Marshal.AllocHGlobal(15 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((IntPtr*) vfptr0)[0] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[0];
                ((IntPtr*) vfptr0)[1] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[1];
                ((IntPtr*) vfptr0)[2] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[2];
                ((IntPtr*) vfptr0)[3] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[3];
                ((IntPtr*) vfptr0)[4] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[4];
                ((IntPtr*) vfptr0)[5] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[5];
                ((IntPtr*) vfptr0)[6] = ((IntPtr*) ((IntPtr) __OriginalVTables[0] + 0))[6];
                ((IntPtr*) vfptr0)[7] = (IntPtr) _Thunks[0];
                ((IntPtr*) vfptr0)[8] = (IntPtr) _Thunks[1];
                ((IntPtr*) vfptr0)[9] = (IntPtr) _Thunks[2];
                ((IntPtr*) vfptr0)[10] = (IntPtr) _Thunks[3];
                ((IntPtr*) vfptr0)[11] = (IntPtr) _Thunks[4];
                ((IntPtr*) vfptr0)[12] = (IntPtr) _Thunks[5];
                ((IntPtr*) vfptr0)[13] = (IntPtr) _Thunks[6];
                ((IntPtr*) vfptr0)[14] = (IntPtr) _Thunks[7];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// ReferenceEquals already covers both-null and same-object cases. Otherwise, two distinct
        /// wrappers over the same native address, for example two __CreateInstance calls on one
        /// pointer, compare equal.
        /// </summary>
        public static bool operator==(IOfficeConversionSettings obj1, IOfficeConversionSettings obj2)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(obj1, obj2))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)obj1 == null) || ((object)obj2 == null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IOfficeConversionSettings obj1, IOfficeConversionSettings obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-null object of another type becomes null through as and yields false; otherwise
        /// comparison falls to operator==, that is, native pointer identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            else
            {
                var res = obj as IOfficeConversionSettings;
                return res != (IOfficeConversionSettings) null && res == this;
            }
        }

        /// <summary>
        /// Hashes the same native pointer that equality compares, so equal wrappers always hash
        /// alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
