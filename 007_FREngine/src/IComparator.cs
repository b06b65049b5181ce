/*
 * Wraps a native document comparator in an abstract managed class with the same lifecycle as
 * IComparisonParams. It either adopts an existing address through __CreateInstance, or allocates
 * an 8-byte block, registers it in NativeToManagedMap and installs a shared managed table. The
 * Application and ComparisonParams properties read through abstract getters. CompareDocuments and
 * ComparePages are abstract calls that take reference and user documents or pages and return an
 * IComparisonResult. The shared table keeps seven recorded entries and fills four more with hooks
 * for those four methods.
 */
namespace FREngine
{
    #region Dependencies

    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;

    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    #endregion
    
    /// <summary>
    /// IComparator interface
    /// </summary>
    /// <remarks>
    /// <para>The <b>IComparator</b> object provides methods to compare documents.</para>
    /// <para>Comparison parameters are placed in the ComparisonParams object.</para>
    /// </remarks>
    public unsafe abstract partial class IComparator : global::System.IDisposable
    {
        /// <summary>
        /// A single 8-byte field holding the table pointer at offset 0; its size fixes how much the
        /// allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                           EntryPoint="??0IComparator@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imported with the Cdecl convention like the import above it, but it takes a second
            /// pointer, _0, after the target address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                           EntryPoint="??0IComparator@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// A non-null value makes SetupVTables return without touching the object.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Static map from native address to wrapper, filled only by the two allocating
        /// constructors.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IComparator> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IComparator>();
        /// <summary>
        /// True only for wrappers whose constructor allocated the native block itself.
        /// </summary>
        private protected bool __ownsNativeInstance;

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps the given address in an IComparatorInternal; nothing is allocated, owned or
        /// registered.
        /// </summary>
        internal static IComparator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IComparatorInternal((void*) native, skipVTables);
        }

        internal static IComparator __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IComparatorInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero. Otherwise the constructor records the table
        /// found at offset 0, which also blocks any later SetupVTables on this object.
        /// </summary>
        private protected IComparator(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        /// <summary>
        /// Owns an AllocHGlobal block of sizeof(__Internal) bytes. For any subclass the type name
        /// differs from FREngine.IComparator, so destructorOnly is false and the full table is
        /// installed.
        /// </summary>
        private protected IComparator()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IComparator");
        }

        /// <summary>
        /// Allocates and registers like the parameterless constructor, and rejects a null _0 with
        /// ArgumentNullException.
        /// </summary>
        private protected IComparator(IComparator _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr__0 = (__IntPtr) _0.__Instance;
            *((IComparator.__Internal*) __Instance) = *((IComparator.__Internal*) __ptr__0);
            SetupVTables(GetType().FullName == "FREngine.IComparator");
        }

        /// <summary>
        /// Virtual, so a subclass can change disposal; by default it calls Dispose(bool) with
        /// disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        public IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }

        /// <summary>
        /// Calls GetComparisonParams on every read, so the object returned is whatever the subclass
        /// hands back.
        /// </summary>
        public ComparisonParams ComparisonParams
        {
            get
            {
                var __ret = GetComparisonParams();
                return __ret;
            }
        }

        /// <param name="Result">
        /// <para>[_Out_] IEngine*</para>
        /// </param>
        public unsafe abstract IEngine GetApplication();

        /// <param name="Result">
        /// <para>[_Out_] ComparisonParams*</para>
        /// </param>
        public unsafe abstract ComparisonParams GetComparisonParams();

        /// <param name="RefDocument">
        /// <para>[_In_] FRDocument*</para>
        /// </param>
        /// <param name="UserDocument">
        /// <para>[_In_] FRDocument*</para>
        /// </param>
        /// <param name="RefPageIndices">
        /// <para>[_In_] IIntsCollection*</para>
        /// </param>
        /// <param name="UserPageIndices">
        /// <para>[_In_] IIntsCollection*</para>
        /// </param>
        /// <param name="Result">
        /// <para>[_Out_] IComparisonResult**</para>
        /// </param>
        public unsafe abstract IComparisonResult CompareDocuments(FRDocument RefDocument, FRDocument UserDocument, IIntsCollection RefPageIndices, IIntsCollection UserPageIndices);

        /// <param name="RefPage">
        /// <para>[_In_] FRPage*</para>
        /// </param>
        /// <param name="UserPage">
        /// <para>[_In_] FRPage*</para>
        /// </param>
        /// <param name="Result">
        /// <para>[_Out_] IComparisonResult**</para>
        /// </param>
        public unsafe abstract IComparisonResult ComparePages(FRPage RefPage, FRPage UserPage);

        #region Delegates
        /// <summary>
        /// Kept static so the delegate behind each function pointer in the shared table stays
        /// reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetComparisonParamsDelegateInstance;

        private static int _GetComparisonParamsDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr _CompareDocumentsDelegateInstance;

        /// <summary>
        /// Takes five pointers after the object address: two documents, two index collections and
        /// the result location, in the same order as the parameters of CompareDocuments.
        /// </summary>
        private static int _CompareDocumentsDelegateHook(__IntPtr __instance, __IntPtr RefDocument, __IntPtr UserDocument, __IntPtr RefPageIndices, __IntPtr UserPageIndices, __IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr _ComparePagesDelegateInstance;

        /// <summary>
        /// Receives the object address, the reference and user pages, and the location for the
        /// result.
        /// </summary>
        private static int _ComparePagesDelegateHook(__IntPtr __instance, __IntPtr RefPage, __IntPtr UserPage, __IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Built once and shared by all IComparator wrappers; each allocating subclass instance
        /// gets its first word pointed at it.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        #endregion

        /// <summary>
        /// Follows the same steps as in IComparisonParams with a shorter table: record the table,
        /// stop if destructorOnly is set, build the thunks and shared table on first use, then
        /// install the table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[]{
                    Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance += _GetApplicationDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetComparisonParamsDelegateInstance += _GetComparisonParamsDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_CompareDocumentsDelegateInstance += _CompareDocumentsDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_ComparePagesDelegateInstance += _ComparePagesDelegateHook).ToPointer()
                };
            }
            // 88 bytes is 11 pointers. Slots 0 to 6 are copied from the recorded table, and slots
            // 7 to 10 hold the four hooks, so _Thunks[3] sits at offset 56 + 3 × 8 = 80.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(88);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((__IntPtr) __OriginalVTables[0] + 0);
                *(void**)(vfptr0 + 8) = *(void**)((__IntPtr) __OriginalVTables[0] + 8);
                *(void**)(vfptr0 + 16) = *(void**)((__IntPtr) __OriginalVTables[0] + 16);
                *(void**)(vfptr0 + 24) = *(void**)((__IntPtr) __OriginalVTables[0] + 24);
                *(void**)(vfptr0 + 32) = *(void**)((__IntPtr) __OriginalVTables[0] + 32);
                *(void**)(vfptr0 + 40) = *(void**)((__IntPtr) __OriginalVTables[0] + 40);
                *(void**)(vfptr0 + 48) = *(void**)((__IntPtr) __OriginalVTables[0] + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// True for two nulls or for wrappers of the same native address; false when only one side
        /// is null.
        /// </summary>
        public static bool operator ==(IComparator obj1, IComparator obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IComparator obj1, IComparator obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Does a type check, then falls back to ==; anything that is not an IComparator gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null )
                return false;
            var __object = obj as IComparator;
            return __object != null && __object == this;
        }

        /// <summary>
        /// Hashes the address so that the hash agrees with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
