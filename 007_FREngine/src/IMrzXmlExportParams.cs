/*
 * Wraps a native object that exposes an owning engine and a flag for writing non-deskewed
 * coordinates, and lets a managed subclass supply the implementation. A wrapper either adopts an
 * existing native pointer through __CreateInstance and keeps that object's method table, or
 * allocates its own 8-byte native block, registers it in NativeToManagedMap and then calls
 * SetupVTables. SetupVTables builds, once per process, a shared 10-slot table: the first seven
 * entries are copied from the native table and the last three point at delegate thunks. It then
 * stores that table in the instance's table slot. Equality and hashing go by native address, not
 * by managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    public unsafe abstract partial class IMrzXmlExportParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the method-table pointer at
        /// offset 0, which is why sizeof(__Internal) is the block size the allocating constructors
        /// request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports use the Cdecl convention, take the native instance address as their
            /// first argument and return a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzXmlExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzXmlExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Kept in static fields so the delegates behind the function pointers in _Thunks stay
        /// reachable while native code may call through them; a collected delegate would leave a
        /// dangling pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteNondeskewedCoordinatesDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteNondeskewedCoordinatesDelegateInstance;
        /// <summary>
        /// Holds the single shared replacement method table, allocated once with AllocHGlobal and
        /// reused by every instance set up afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Implemented by the concrete subclass; the Application and WriteNondeskewedCoordinates
        /// properties forward to these three members.
        /// </summary>
        public abstract IEngine GetApplication();
        public abstract bool GetWriteNondeskewedCoordinates();
        public abstract void PutWriteNondeskewedCoordinates(bool Value);
        /// <summary>
        /// Address of the native object; it stays zero when the adopting constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Maps a native address back to its wrapper. The allocating constructors add themselves
        /// through the indexer, so a second registration at the same address replaces the first
        /// instead of throwing.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMrzXmlExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMrzXmlExportParams>();

        /// <summary>
        /// Wraps an existing native pointer without allocating anything; the wrapper's constructor
        /// fills __OriginalVTables, so the native table is kept.
        /// </summary>
        internal static IMrzXmlExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IMrzXmlExportParamsInternal((void*) native, skipVTables);
        }

        internal static IMrzXmlExportParams __CreateInstance(IMrzXmlExportParams.__Internal native, bool skipVTables = false)
        {
            return new IMrzXmlExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts memory it did not allocate: __ownsNativeInstance stays false and the object is
        /// not added to NativeToManagedMap. A null pointer leaves __Instance zero and
        /// __OriginalVTables null.
        /// </summary>
        private protected IMrzXmlExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the pointer stored at __Instance + __PointerAdjustment; with the default
            // adjustment of 0 this is the object's first 8 bytes, its method-table pointer.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
        }

        private protected IMrzXmlExportParams()
        {
            // Allocates sizeof(__Internal), which is 8 bytes, of unmanaged memory, and marks this
            // wrapper as the owner of that block.
            __Instance = Marshal.AllocHGlobal(sizeof(IMrzXmlExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name equals this class's name; in
            // that case SetupVTables records the original table and stops before installing
            // thunks.
            SetupVTables(GetType().FullName == "FREngine.IMrzXmlExportParams");
        }

        /// <summary>
        /// Allocates its own native block in the same way as the parameterless constructor, and
        /// requires a non-null source.
        /// </summary>
        private protected unsafe IMrzXmlExportParams(IMrzXmlExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IMrzXmlExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IMrzXmlExportParams.__Internal*) __Instance) = *((IMrzXmlExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IMrzXmlExportParams");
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
        /// Each hook's parameters match its delegate type: the instance pointer first, then the
        /// argument or Result pointer, with an int status as the return value.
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
        /// Replaces the instance's method-table pointer with the shared managed table, so native
        /// calls through slots 7 to 9 reach the thunks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance. A wrapper whose __OriginalVTables is already set,
            // such as one built around an existing pointer, is left unpatched.
            if(__OriginalVTables != null) {
                return;
            }
            // Saves the native table pointer before the last line of this method overwrites it.
            __OriginalVTables = new void*[]{
                (void*) *(global::System.IntPtr*) (__Instance + __PointerAdjustment)
            };
            if (destructorOnly) {
                return;
            }
            lock (__VTablesLock) {
            // _Thunks is static, so the first instance to get here creates the three delegates and
            // their function pointers, and all later instances share them.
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
                // 10 slots of 8 bytes each, one 64-bit pointer per slot: seven copied from the
                // native table and three thunks.
                var vfptr0 = (void**)Marshal.AllocHGlobal(10 * 8);
                // The copied entries come from whichever instance first reaches this point; later
                // instances reuse the table unchanged.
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
        /// Two wrappers are equal when they point at the same native address, even if they are
        /// different managed objects. Two nulls are equal; null against non-null is not.
        /// </summary>
        public static bool operator==(IMrzXmlExportParams obj1, IMrzXmlExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            }
            // Both-null has already returned, so equal null-ness here means both are non-null and
            // their __Instance values can be compared.
            if (ReferenceEquals(obj1, null) == ReferenceEquals(obj2, null)) {
                return obj1.__Instance == obj2.__Instance;
            }
            return false;
        }

        public static bool operator!=(IMrzXmlExportParams obj1, IMrzXmlExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object of any other type fails the as cast and gives false; otherwise the address
        /// comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) {
                return false;
            }
            var __oobj = obj as IMrzXmlExportParams;
            return !ReferenceEquals(__oobj, null) && __oobj == this;
        }

        /// <summary>
        /// Hashes the native address, matching operator==, so wrappers that compare equal also
        /// produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
