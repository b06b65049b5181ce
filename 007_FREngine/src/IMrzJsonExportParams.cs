/*
 * Wraps a native object that holds an owning engine and a flag for writing non-deskewed
 * coordinates, with the implementation left to a managed subclass. An existing native pointer can
 * be adopted through __CreateInstance, which keeps its method table. Alternatively, a wrapper
 * allocates its own 8-byte block, enters it in NativeToManagedMap and patches it through
 * SetupVTables. The patched table is built once and shared by every later instance: seven entries
 * are copied from the native table and three point to delegate thunks. Two wrappers compare equal
 * exactly when they hold the same native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    public unsafe abstract partial class IMrzJsonExportParams : IDisposable
    {
        /// <summary>
        /// Matches the native layout of a single method-table pointer at offset 0, so the struct is
        /// 8 bytes and sizeof(__Internal) sizes every block these constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl imports that receive the native instance address first and return a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzJsonExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzJsonExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Static references keep these delegates alive for the whole process, which the function
        /// pointers taken from them in SetupVTables depend on.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteNondeskewedCoordinatesDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteNondeskewedCoordinatesDelegateInstance;
        /// <summary>
        /// One table shared across all instances; it is allocated on first use and never rebuilt.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Supplied by the concrete subclass; the two properties below only forward to these.
        /// </summary>
        public abstract IEngine GetApplication();
        public abstract bool GetWriteNondeskewedCoordinates();
        public abstract void PutWriteNondeskewedCoordinates(bool Value);
        /// <summary>
        /// Native address wrapped by this object; zero if the adopting constructor was given null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Native address to wrapper lookup. The constructors that allocate store themselves
        /// through the indexer, so re-registering an address overwrites the older entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMrzJsonExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMrzJsonExportParams>();

        /// <summary>
        /// Builds a wrapper around native memory that already exists; no allocation or registration
        /// happens, and the native method table stays in place.
        /// </summary>
        internal static IMrzJsonExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IMrzJsonExportParamsInternal((void*) native, skipVTables);
        }

        internal static IMrzJsonExportParams __CreateInstance(IMrzJsonExportParams.__Internal native, bool skipVTables = false)
        {
            return new IMrzJsonExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Takes a pointer owned elsewhere, so ownership is not claimed and the map is not updated.
        /// A null input returns early with __Instance zero and no table recorded.
        /// </summary>
        private protected IMrzJsonExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // With __PointerAdjustment at its default 0, this dereferences the first 8 bytes of
            // the object, which hold its method-table pointer.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
        }

        private protected IMrzJsonExportParams()
        {
            // Requests 8 bytes, the size of __Internal, from the unmanaged heap;
            // __ownsNativeInstance records that the block belongs to this wrapper.
            __Instance = Marshal.AllocHGlobal(sizeof(IMrzJsonExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The argument is true only if the runtime type's full name is exactly this class's
            // name; SetupVTables then saves the original table and skips the thunks.
            SetupVTables(GetType().FullName == "FREngine.IMrzJsonExportParams");
        }

        /// <summary>
        /// Allocates and registers a fresh block like the parameterless constructor; a null _0
        /// throws ArgumentNullException.
        /// </summary>
        private protected unsafe IMrzJsonExportParams(IMrzJsonExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IMrzJsonExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IMrzJsonExportParams.__Internal*) __Instance) = *((IMrzJsonExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IMrzJsonExportParams");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public bool WriteNondeskewedCoordinates
        {
            get
            {
                return GetWriteNondeskewedCoordinates();
            }

            set
            {
                PutWriteNondeskewedCoordinates(value);
            }
        }
        /// <summary>
        /// Signatures mirror the delegate types they are attached to: instance pointer, then the
        /// argument or Result pointer, returning an int status.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetWriteNondeskewedCoordinatesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteNondeskewedCoordinatesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private protected unsafe void*[] __OriginalVTables;

        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        private protected int __PointerAdjustment;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Points the instance at the shared managed table, so native calls into slots 7, 8 and 9
        /// run the three thunks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Guards against patching twice, and also leaves wrappers built around an existing
            // pointer alone, because those already hold __OriginalVTables.
            if(__OriginalVTables != null) {
                return;
            }
            // The native table pointer must be captured here, before the final assignment replaces
            // it.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
            if (destructorOnly) {
                return;
            }
            lock (__VTablesLock) {
            // Executed only by the first instance in the process, because _Thunks is static; the
            // delegates and function pointers are shared from then on.
            if (_Thunks == null) {
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetWriteNondeskewedCoordinatesDelegateInstance += _GetWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetWriteNondeskewedCoordinatesDelegateInstance).ToPointer();
                _PutWriteNondeskewedCoordinatesDelegateInstance += _PutWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutWriteNondeskewedCoordinatesDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null) {
                __ManagedVTables = new void*[1];
                // Allocates 80 bytes, ten 8-byte pointers: slots 0 to 6 copied from the native
                // table and slots 7 to 9 holding the thunks.
                var vfptr0 = (void**)Marshal.AllocHGlobal(10 * 8);
                // The seven copied entries are taken from the first instance that gets this far
                // and are reused as-is for every later instance.
                __ManagedVTables[0] = vfptr0;
                ((void**)vfptr0)[0] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[0];
                ((void**)vfptr0)[1] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[1];
                ((void**)vfptr0)[2] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[2];
                ((void**)vfptr0)[3] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[3];
                ((void**)vfptr0)[4] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[4];
                ((void**)vfptr0)[5] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[5];
                ((void**)vfptr0)[6] = (void*) ((global::System.IntPtr*) ((void**) __Instance)[0])[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
            }
            ((void**) __Instance)[__PointerAdjustment / 8] = (void*)__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equality means the same native address, regardless of managed identity. Both null
        /// compares equal; exactly one null compares unequal.
        /// </summary>
        public static bool operator==(IMrzJsonExportParams obj1, IMrzJsonExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            }
            // The both-null case has already returned, so matching null-ness here implies two
            // non-null wrappers whose addresses are compared.
            if (ReferenceEquals(obj1, null) == ReferenceEquals(obj2, null)) {
                return obj1.__Instance == obj2.__Instance;
            }
            return false;
        }

        public static bool operator!=(IMrzJsonExportParams obj1, IMrzJsonExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null or differently typed object returns false; a matching type defers to the address
        /// comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) {
                return false;
            }
            var __oobj = obj as IMrzJsonExportParams;
            return !ReferenceEquals(__oobj, null) && __oobj == this;
        }

        /// <summary>
        /// Uses the native address, consistent with operator==, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
