/*
 * Wraps a native author object holding first, middle, last and nick names, with abstract Get/Put
 * methods that concrete subclasses implement and properties that forward to them. A wrapper is
 * built in one of two ways. It can adopt an existing native pointer and keep that object's vtable
 * as it is. It can instead allocate its own 8-byte native block, register it in NativeToManagedMap
 * and swap its vtable pointer for a shared managed table. That table keeps the first seven native
 * entries and points the next eleven at static delegate thunks, in declaration order. Equality and
 * hashing go by the native pointer.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public unsafe abstract partial class IAuthorInfo : IDisposable
    {
        /// <summary>
        /// Maps each native pointer allocated by the parameterless and copy constructors to its
        /// wrapper. The dictionary is concurrent, so registrations from several threads don't
        /// corrupt it. The adopting void* constructor adds nothing here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAuthorInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAuthorInfo>();

        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the object's vtable pointer as it was before SetupVTables replaced it. Once this
        /// is non-null, SetupVTables returns at once, so a wrapper never swaps its table twice.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Native layout of 8 bytes holding only the vtable pointer at offset 0. The owning
        /// constructors use sizeof of this struct to decide how much to allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor of the author type from the FREngine library by
            /// its exported entry name.
            /// </summary>
            [SuppressUnmanagedCodeSecurity()]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAuthorInfo@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor, which takes the target instance first and the
            /// source second.
            /// </summary>
            [SuppressUnmanagedCodeSecurity()]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAuthorInfo@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while its function pointer sits
        /// in _Thunks. A collected delegate would leave native callers jumping into freed code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Target of vtable slot 7 (offset 56), the first thunk slot; it hands 0 back to the native
        /// caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetFirstNameDelegateInstance;

        /// <summary>
        /// Slot 8 (offset 64); the ref string parameter lines up with the delegate's char** result.
        /// </summary>
        private static int _GetFirstNameDelegateHook(global::System.IntPtr __instance, ref System.String Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutFirstNameDelegateInstance;

        /// <summary>
        /// Slot 9 (offset 72); it receives the new value as a marshalled string.
        /// </summary>
        private static int _PutFirstNameDelegateHook(global::System.IntPtr __instance, global::System.String Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetMiddleNameDelegateInstance;

        private static int _GetMiddleNameDelegateHook(global::System.IntPtr __instance, ref System.String Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutMiddleNameDelegateInstance;

        private static int _PutMiddleNameDelegateHook(global::System.IntPtr __instance, global::System.String Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetLastNameDelegateInstance;

        private static int _GetLastNameDelegateHook(global::System.IntPtr __instance, ref System.String Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutLastNameDelegateInstance;

        private static int _PutLastNameDelegateHook(global::System.IntPtr __instance, global::System.String Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNickNameDelegateInstance;

        private static int _GetNickNameDelegateHook(global::System.IntPtr __instance, ref System.String Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutNickNameDelegateInstance;

        private static int _PutNickNameDelegateHook(global::System.IntPtr __instance, global::System.String Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _IsValidDelegateInstance;

        /// <summary>
        /// Slot 16 (offset 128 = 16 * 8); the result comes back through a ref bool.
        /// </summary>
        private static int _IsValidDelegateHook(global::System.IntPtr __instance, ref System.Boolean Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Slot 17 (offset 136), the last entry of the 18-slot table.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Holds one managed vtable shared by every instance of this type. It is built once from
        /// the first instance that reaches SetupVTables, and later instances point at the same
        /// unmanaged block.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Holds function pointers for the eleven hooks; index i lands in vtable slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Order matters here. The current vtable pointer is saved first, which also makes any
        /// later call a no-op. With destructorOnly set, only that save happens and the native table
        /// stays in place; otherwise the object is redirected to the managed table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            if (destructorOnly)
                return;

            // Thunks are created once per type, not per instance. Adding a hook with += to a null
            // delegate field yields a delegate for that hook alone.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[11];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFirstNameDelegateInstance += _GetFirstNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFirstNameDelegateInstance).ToPointer();
                _PutFirstNameDelegateInstance += _PutFirstNameDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutFirstNameDelegateInstance).ToPointer();
                _GetMiddleNameDelegateInstance += _GetMiddleNameDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetMiddleNameDelegateInstance).ToPointer();
                _PutMiddleNameDelegateInstance += _PutMiddleNameDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutMiddleNameDelegateInstance).ToPointer();
                _GetLastNameDelegateInstance += _GetLastNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetLastNameDelegateInstance).ToPointer();
                _PutLastNameDelegateInstance += _PutLastNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutLastNameDelegateInstance).ToPointer();
                _GetNickNameDelegateInstance += _GetNickNameDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetNickNameDelegateInstance).ToPointer();
                _PutNickNameDelegateInstance += _PutNickNameDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutNickNameDelegateInstance).ToPointer();
                _IsValidDelegateInstance += _IsValidDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_IsValidDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }

            // Once the table exists, the object's first 8 bytes are overwritten to point at it.
            // Every native virtual call through this object then dispatches through the shared
            // table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 144 bytes gives 18 slots of 8 bytes: 7 copied from the native table plus 11
                // thunks.
                var vfptr0 = Marshal.AllocHGlobal(144);
                __ManagedVTables[0] = vfptr0.ToPointer();

                // Offsets 0 to 48 (slots 0 to 6) are copied from this object's native table, so
                // calls to them still reach native code. From offset 56 on, slot n holds _Thunks[n
                // - 7]; for example, offset 128 is slot 16, which holds IsValid.
                var original = *(IntPtr*) __Instance;
                *(IntPtr*) (vfptr0 + 0) = *(IntPtr*) (original + 0);
                *(IntPtr*) (vfptr0 + 8) = *(IntPtr*) (original + 8);
                *(IntPtr*) (vfptr0 + 16) = *(IntPtr*) (original + 16);
                *(IntPtr*) (vfptr0 + 24) = *(IntPtr*) (original + 24);
                *(IntPtr*) (vfptr0 + 32) = *(IntPtr*) (original + 32);
                *(IntPtr*) (vfptr0 + 40) = *(IntPtr*) (original + 40);
                *(IntPtr*) (vfptr0 + 48) = *(IntPtr*) (original + 48);
                *(IntPtr*) (vfptr0 + 56) = (IntPtr) _Thunks[0];
                *(IntPtr*) (vfptr0 + 64) = (IntPtr) _Thunks[1];
                *(IntPtr*) (vfptr0 + 72) = (IntPtr) _Thunks[2];
                *(IntPtr*) (vfptr0 + 80) = (IntPtr) _Thunks[3];
                *(IntPtr*) (vfptr0 + 88) = (IntPtr) _Thunks[4];
                *(IntPtr*) (vfptr0 + 96) = (IntPtr) _Thunks[5];
                *(IntPtr*) (vfptr0 + 104) = (IntPtr) _Thunks[6];
                *(IntPtr*) (vfptr0 + 112) = (IntPtr) _Thunks[7];
                *(IntPtr*) (vfptr0 + 120) = (IntPtr) _Thunks[8];
                *(IntPtr*) (vfptr0 + 128) = (IntPtr) _Thunks[9];
                *(IntPtr*) (vfptr0 + 136) = (IntPtr) _Thunks[10];
            }

            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Holds the native object's address. It stays zero when the void* constructor receives
        /// null, because that constructor returns before setting it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native pointer in the concrete IAuthorInfoInternal without allocating
        /// any native memory.
        /// </summary>
        internal static global::FREngine.IAuthorInfo __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IAuthorInfoInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Does the same as the pointer overload but receives the native layout by value.
        /// </summary>
        internal static global::FREngine.IAuthorInfo __CreateInstance(global::FREngine.IAuthorInfo.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IAuthorInfoInternal(native, skipVTables);
        }

        /// <summary>
        /// True only for wrappers whose constructor allocated __Instance with AllocHGlobal; adopted
        /// pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object by recording its pointer and current vtable. Because
        /// __OriginalVTables is then non-null, any later SetupVTables call returns at once, so an
        /// adopted object's table is not replaced. A null pointer leaves __Instance at zero.
        /// </summary>
        private protected IAuthorInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 8 bytes, of native memory, marks it owned and
        /// registers it in NativeToManagedMap, then installs the managed vtable. The flag is true
        /// only when the runtime type's full name is exactly FREngine.IAuthorInfo, in which case
        /// only the original table is recorded.
        /// </summary>
        private protected IAuthorInfo()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAuthorInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IAuthorInfo");
        }

        /// <summary>
        /// Uses the same allocation, ownership flag and registration as the parameterless
        /// constructor. _0 must be non-null, matching a native reference parameter; otherwise
        /// ArgumentNullException is thrown.
        /// </summary>
        private protected IAuthorInfo(global::FREngine.IAuthorInfo _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAuthorInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IAuthorInfo.__Internal*) __Instance) = *((IAuthorInfo.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IAuthorInfo");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// The abstract operations below are what the properties call, so each subclass decides how
        /// every call reaches the native object.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::System.String GetFirstName();

        public abstract void PutFirstName(global::System.String Value);

        public abstract global::System.String GetMiddleName();

        public abstract void PutMiddleName(global::System.String Value);

        public abstract global::System.String GetLastName();

        public abstract void PutLastName(global::System.String Value);

        public abstract global::System.String GetNickName();

        public abstract void PutNickName(global::System.String Value);

        public abstract global::System.Boolean IsValid();

        public abstract void CopyFrom(global::FREngine.IAuthorInfo From);

        /// <summary>
        /// Read-only, since there is no Put counterpart.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each name property maps get to its Get method and set to its Put method, so overriding
        /// those also changes how the property behaves.
        /// </summary>
        public global::System.String FirstName
        {
            get
            {
                return GetFirstName();
            }
            set
            {
                PutFirstName(value);
            }
        }

        public global::System.String MiddleName
        {
            get
            {
                return GetMiddleName();
            }
            set
            {
                PutMiddleName(value);
            }
        }

        public global::System.String LastName
        {
            get
            {
                return GetLastName();
            }
            set
            {
                PutLastName(value);
            }
        }

        public global::System.String NickName
        {
            get
            {
                return GetNickName();
            }
            set
            {
                PutNickName(value);
            }
        }

        /// <summary>
        /// Identity is the native pointer, so two distinct wrappers over the same address are
        /// equal. The casts to object keep the null checks from re-entering this operator. Two
        /// nulls give true, and exactly one null gives false.
        /// </summary>
        public static bool operator==(IAuthorInfo obj1, IAuthorInfo obj2)
        {
            if (((object) obj1 == null) && ((object) obj2 == null))
            {
                return true;
            }
            if (((object) obj1 == null) != ((object) obj2 == null))
            {
                return false;
            }
            return (obj1.__Instance == obj2.__Instance);
        }

        public static bool operator!=(IAuthorInfo obj1, IAuthorInfo obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null argument, or one that isn't an IAuthorInfo, gives false; otherwise the pointer
        /// comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var __obj = obj as global::FREngine.IAuthorInfo;
            return (__obj != (global::FREngine.IAuthorInfo) null) && (__obj == this);
        }

        /// <summary>
        /// Hashes the native pointer, consistent with Equals, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
