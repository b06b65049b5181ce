/*
 * Wraps a native change object in an abstract managed class whose accessors are left to
 * subclasses: engine, change type, modification type, reference and user locations, and text and
 * picture views. A wrapper either adopts an existing native pointer, or allocates its own 8-byte
 * native block, registers it in NativeToManagedMap and installs a shared managed vtable. That
 * vtable copies its first seven slots from the native table and points its last seven at static
 * delegate thunks. Equality and hashing go by native address, and the __CreateInstance factories
 * always build the concrete IChangeInternal subclass.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe abstract partial class IChange : global::System.IDisposable
    {
        /// <summary>
        /// The native layout is a single vtable pointer at offset 0, so 8 bytes suit a 64-bit
        /// process; owned instances allocate exactly sizeof this struct.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its exported entry point; it takes the
            /// instance address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChange@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor, which takes the target address and then the
            /// source address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChange@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native object address; SetupVTables writes the managed vtable pointer into its first 8
        /// bytes, and ==, Equals and GetHashCode all compare or hash this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all threads; owned wrappers add themselves under their allocated address, and
        /// the indexer overwrites any earlier wrapper stored under the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IChange> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IChange>();
        /// <summary>
        /// Holds the vtable pointer seen when the wrapper was made; once it is non-null,
        /// SetupVTables returns immediately, so adopted pointers keep their own table.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set true only by the two constructors that allocate their own block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts existing native memory without taking ownership or registering in the map; a null
        /// pointer leaves __Instance as IntPtr.Zero and no vtable recorded.
        /// </summary>
        private protected IChange(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Dereferences the first word at the address, so native must point to a live object
            // whose first field is its vtable pointer.
            __OriginalVTables = new void*[] { *(void**)((global::System.IntPtr) native).ToPointer() };
        }

        private protected IChange()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IChange.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before vtable setup, so the map holds the wrapper from the
            // moment its block exists.
            NativeToManagedMap[__Instance] = this;
            // The name test is true only when the runtime type is exactly FREngine.IChange, which
            // the abstract class cannot be; for any subclass the full table with thunks is
            // installed.
            SetupVTables((this.GetType().FullName == "FREngine.IChange"));
        }

        private protected IChange(global::FREngine.IChange _0)
        {
            // The source must be non-null because the native parameter is a reference; the new
            // wrapper still gets its own block and vtable instead of sharing the source's.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IChange.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IChange.__Internal*) __Instance) = *((IChange.__Internal*) __arg0);
            SetupVTables((this.GetType().FullName == "FREngine.IChange"));
        }

        public virtual void Dispose()
        {
            // Forwards to the Dispose(bool) overload with disposing set to true.
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        // Unmanaged vftable entries
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook matches its slot's shape: the instance pointer, a result out-pointer and an
        /// int return; this one returns 0 and leaves Result untouched.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_FREngine_DocumentChangeTypeEnumPtr _GetChangeTypeDelegateInstance;

        /// <summary>
        /// The result pointer here is typed as DocumentChangeTypeEnum*; like the other hooks, this
        /// returns 0 and writes nothing through it.
        /// </summary>
        private static int _GetChangeTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.DocumentChangeTypeEnum* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ModificationTypeEnumPtr _GetModificationTypeDelegateInstance;

        private static int _GetModificationTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ModificationTypeEnum* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetReferenceLocationDelegateInstance;

        private static int _GetReferenceLocationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetUserLocationDelegateInstance;

        private static int _GetUserLocationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextChangeDelegateInstance;

        private static int _GetAsTextChangeDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsPictureChangeDelegateInstance;

        private static int _GetAsPictureChangeDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        /// <summary>
        /// One table shared by every owned wrapper, built from the native vtable of whichever
        /// instance reaches setup first.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven function pointers whose order matches vtable slots 7 to 13; the static delegate
        /// fields keep the delegates alive, since a pointer from GetFunctionPointerForDelegate is
        /// valid only while its delegate is not collected.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Records whatever pointer currently sits in the instance's first 8 bytes before it is
            // replaced below.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0).ToPointer() };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Built once per process; later wrappers reuse the same pointers.
                _Thunks = new void*[7];
                // Adding to a null delegate field just stores the hook, so each field ends up
                // holding one delegate.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetChangeTypeDelegateInstance += _GetChangeTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetChangeTypeDelegateInstance).ToPointer();
                _GetModificationTypeDelegateInstance += _GetModificationTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetModificationTypeDelegateInstance).ToPointer();
                _GetReferenceLocationDelegateInstance += _GetReferenceLocationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetReferenceLocationDelegateInstance).ToPointer();
                _GetUserLocationDelegateInstance += _GetUserLocationDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetUserLocationDelegateInstance).ToPointer();
                _GetAsTextChangeDelegateInstance += _GetAsTextChangeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsTextChangeDelegateInstance).ToPointer();
                _GetAsPictureChangeDelegateInstance += _GetAsPictureChangeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsPictureChangeDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 14 slots of 8 bytes give 112 bytes: slots 0 to 6 copy native entries and slots 7
                // to 13 take the thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(8 * 14).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slot i copies entry i of the table that the instance's first word points to; for
                // example, slot 3 becomes ((void**)vtable)[3].
                vfptr0[0] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 0];
                vfptr0[1] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 1];
                vfptr0[2] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 2];
                vfptr0[3] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 3];
                vfptr0[4] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 4];
                vfptr0[5] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 5];
                vfptr0[6] = ((void**) (new IntPtr(((void**)__Instance.ToPointer())[0]) + 0).ToPointer())[0 + 6];
                // Thunks 0 to 6 follow the getter order: application, change type, modification
                // type, reference location, user location, text view, then picture view.
                vfptr0[7] = (void*) _Thunks[0];
                vfptr0[8] = (void*) _Thunks[1];
                vfptr0[9] = (void*) _Thunks[2];
                vfptr0[10] = (void*) _Thunks[3];
                vfptr0[11] = (void*) _Thunks[4];
                vfptr0[12] = (void*) _Thunks[5];
                vfptr0[13] = (void*) _Thunks[6];
            }
            *((void**) __Instance.ToPointer() + 0) = __ManagedVTables[0];
            }
        }

        // <summary>
        // <para>Returns the application that is running this automation client.</para>
        // </summary>
        public abstract global::FREngine.IEngine GetApplication();
        /// <summary>
        /// Calls GetApplication on every read; nothing is cached, so each access goes back to the
        /// subclass.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        // <summary>
        // <para>Returns the type of change that occurred. This value of this</para>
        // <para>property is not modified when an action from the undo or redo stack</para>
        // <para>is performed.</para>
        // </summary>
        public abstract global::FREngine.DocumentChangeTypeEnum GetChangeType();
        public global::FREngine.DocumentChangeTypeEnum ChangeType
        {
            get
            {
                return GetChangeType();
            }
        }
        // <summary>
        // <para>Returns the type of modification that occurred. This value of this</para>
        // <para>property is not modified when an action from the undo or redo stack</para>
        // <para>is performed.</para>
        // </summary>
        public abstract global::FREngine.ModificationTypeEnum GetModificationType();
        public global::FREngine.ModificationTypeEnum ModificationType
        {
            get
            {
                return GetModificationType();
            }
        }
        // <summary>
        // <para>Returns the user agent reference location where this change</para>
        // <para>occurred.</para>
        // </summary>
        public abstract global::FREngine.IChangeLocation GetReferenceLocation();
        public global::FREngine.IChangeLocation ReferenceLocation
        {
            get
            {
                return GetReferenceLocation();
            }
        }
        // <summary>
        // <para>Returns the location where this change occurred. This value of</para>
        // <para>this property is not modified when an action from the undo or</para>
        // <para>redo stack is performed.</para>
        // </summary>
        public abstract global::FREngine.IChangeLocation GetUserLocation();
        public global::FREngine.IChangeLocation UserLocation
        {
            get
            {
                return GetUserLocation();
            }
        }
        // <summary>
        // <para>Upon return, Result will point to an ITextChange instance.</para>
        // </summary>
        public abstract global::FREngine.ITextChange GetAsTextChange();
        // <summary>
        // <para>Upon return, Result will point to an IPictureChange instance.</para>
        // </summary>
        public abstract global::FREngine.IPictureChange GetAsPictureChange();
        public static bool operator==(IChange obj1, IChange obj2)
        {
            // Two null wrappers are equal, and exactly one null makes the pair unequal, before any
            // instance address is touched.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            // Compares native addresses, not references, so two wrappers over one pointer are
            // equal, as are two wrappers built over a null pointer.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IChange obj1, IChange obj2)
        {
            return (!(obj1 == obj2));
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __obj = obj as IChange;
            // Any non-IChange object, including null, yields false; otherwise the result is the
            // address comparison from ==.
            return !ReferenceEquals(__obj, (global::FREngine.IChange) null) && this == __obj;
        }

        public override int GetHashCode()
        {
            // Hashes the same address that == compares, so equal wrappers give equal hashes.
            return __Instance.GetHashCode();
        }

        internal static IChange __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Always creates a new IChangeInternal and never looks the pointer up in
            // NativeToManagedMap first.
            return new FREngine.IChangeInternal(native.ToPointer(), skipVTables);
        }

        internal static IChange __CreateInstance(global::FREngine.IChange.__Internal native, bool skipVTables = false)
        {
            // Passes the struct by value, carrying the vtable pointer in place of an address.
            return new FREngine.IChangeInternal(native, skipVTables);
        }
    }
}
