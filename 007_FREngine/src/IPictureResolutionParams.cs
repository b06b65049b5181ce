/*
 * Wraps a native resolution-parameters object in an abstract managed class whose Type and Value
 * properties forward to abstract accessors that a concrete subclass supplies. A wrapper is either
 * built around an existing native pointer, which keeps that object's function table, or allocated
 * here and registered in NativeToManagedMap under its native address. The allocating constructors
 * call SetupVTables, which saves the object's table pointer and builds one shared 12-slot table.
 * The first seven entries are copied from the current table and the last five point at managed
 * hooks, and the object's first word is then pointed at the new table. Equality and hashing go by
 * native address, not by wrapper identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Auto-detected PDF image resolution parameters.</para>
    /// </summary>
    public unsafe abstract partial class IPictureResolutionParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The block's only field is the function-table pointer at offset 0, which SetupVTables
            /// reads and then overwrites; Size = 8 fixes the block to one 64-bit pointer.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds a native constructor by its decorated entry point; it takes the address of the
            /// block to construct and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureResolutionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureResolutionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native object address; it is also the key in NativeToManagedMap and the only input to
        /// ==, Equals and GetHashCode.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all wrappers of this type across threads; only the allocating constructors add
        /// entries, so a wrapper built around an existing pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPictureResolutionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPictureResolutionParams>();
        /// <summary>
        /// Holds the table pointer the object had before patching; once it is non-null,
        /// SetupVTables returns at once, so an instance is patched at most once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose native block was allocated by this class's own
        /// constructors.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A null pointer leaves __Instance at zero and records nothing; otherwise the current
        /// table pointer is saved, which also keeps SetupVTables from ever replacing this object's
        /// table.
        /// </summary>
        private protected IPictureResolutionParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        private protected IPictureResolutionParams()
        {
            // Allocates sizeof(__Internal), i.e. 8 bytes, of unmanaged memory for the object; this
            // wrapper owns it.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPictureResolutionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always names a subclass here; the flag is
            // therefore false and the full table patch runs.
            SetupVTables(GetType().FullName == "FREngine.IPictureResolutionParams");
        }

        private protected IPictureResolutionParams(global::FREngine.IPictureResolutionParams _0)
        {
            // The argument is required: a null reference throws ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPictureResolutionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___0 = _0.__Instance;
            *((IPictureResolutionParams.__Internal*) __Instance) = *((IPictureResolutionParams.__Internal*) ___0);
            SetupVTables(GetType().FullName == "FREngine.IPictureResolutionParams");
        }

        /// <summary>
        /// Returns a wrapper of the concrete IPictureResolutionParamsInternal type around an
        /// existing native pointer, passing skipVTables through unchanged.
        /// </summary>
        internal static global::FREngine.IPictureResolutionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IPictureResolutionParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IPictureResolutionParams __CreateInstance(global::FREngine.IPictureResolutionParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IPictureResolutionParamsInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::FREngine.PDFResolutionTypeEnum getType();

        public abstract void PutType(global::FREngine.PDFResolutionTypeEnum Value);

        public abstract int GetValue();

        public abstract void PutValue(int Value);

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Both accessors call the abstract getType/PutType pair on every use; the wrapper caches
        /// nothing.
        /// </summary>
        public global::FREngine.PDFResolutionTypeEnum Type
        {
            get
            {
                return getType();
            }

            set
            {
                PutType(value);
            }
        }

        public int Value
        {
            get
            {
                return GetValue();
            }

            set
            {
                PutValue(value);
            }
        }

        /// <summary>
        /// The delegates are kept in static fields so that the function pointers handed to native
        /// code stay valid while the tables are in use; += on the still-null field simply stores
        /// the hook.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Native-callable hook for table slot 7; like the others, it takes the object address
        /// first and returns an int.
        /// </summary>
        private static int _GetApplicationDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr _GetTypeDelegateInstance;

        /// <summary>
        /// Getter hooks receive a pointer to the location for the result, while setter hooks such
        /// as the next one receive the value itself.
        /// </summary>
        private static int _GetTypeDelegateHook(System.IntPtr __instance, FREngine.PDFResolutionTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum _PutTypeDelegateInstance;

        private static int _PutTypeDelegateHook(System.IntPtr __instance, FREngine.PDFResolutionTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetValueDelegateInstance;

        private static int _GetValueDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutValueDelegateInstance;

        private static int _PutValueDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static: the first instance to reach SetupVTables builds the thunks and
        /// the table, and every later instance reuses them, so the seven copied entries come from
        /// whichever object was patched first.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The original table pointer is saved before anything else so it can still be recovered.
        /// The object's own first word is overwritten only at the end, after the shared table has
        /// been fully filled.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk i lands in table slot 7 + i, so this order must match the native slot
                // order: GetApplication 7, getType 8, PutType 9, GetValue 10, PutValue 11.
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _PutTypeDelegateInstance += _PutTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutTypeDelegateInstance).ToPointer();
                _GetValueDelegateInstance += _GetValueDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetValueDelegateInstance).ToPointer();
                _PutValueDelegateInstance += _PutValueDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutValueDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Twelve 8-byte slots make 96 bytes: seven entries copied from the current table
                // plus the five thunks.
                var vfptr0 = Marshal.AllocHGlobal(8 * 12);
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**)vfptr0)[0] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 0];
                ((void**)vfptr0)[1] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 1];
                ((void**)vfptr0)[2] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 2];
                ((void**)vfptr0)[3] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 3];
                ((void**)vfptr0)[4] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 4];
                ((void**)vfptr0)[5] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 5];
                ((void**)vfptr0)[6] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls compare equal and one null does not; otherwise two distinct wrappers are equal
        /// when they hold the same native address.
        /// </summary>
        public static bool operator ==(IPictureResolutionParams obj1, IPictureResolutionParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPictureResolutionParams obj1, IPictureResolutionParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var result = obj as global::FREngine.IPictureResolutionParams;
            // Any non-null object of another type yields false; a match of this type is compared
            // through operator ==.
            return !ReferenceEquals(result, null) && result == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, so wrappers that compare equal under == also hash alike.
            return __Instance.GetHashCode();
        }
    }
}
