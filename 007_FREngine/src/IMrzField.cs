/*
 * Wraps a native MRZ field object whose only layout is a vtable pointer. It exposes the field's
 * text, region, type and checksum through abstract getters that the public properties forward to,
 * and allows editing through Insert, Remove and PutChecksum. An instance either adopts an existing
 * native pointer and keeps its original vtable, or allocates its own 8-byte native block,
 * registers itself in a static pointer-to-wrapper map and lets SetupVTables install a shared
 * table. That table keeps the first seven inherited slots and points slots 7 to 17 at function
 * pointers for static hook delegates. Equality and hashing follow the native pointer, not the
 * managed reference.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IMrzField : global::System.IDisposable
    {
        /// <summary>
        /// Native layout is 8 bytes holding only the vtable pointer at offset 0, so sizeof gives
        /// the 8 bytes the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default and copy constructors are imported from the FREngine library by
            /// exported entry name with the Cdecl convention; each takes the instance pointer to
            /// initialize.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzField@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzField@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object this wrapper stands for, or zero when built over a null
        /// pointer; equality, hashing and the map key all use it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Builds an IMrzFieldInternal over an existing native pointer and passes skipVTables
        /// through; the pointer is cast, not copied, so the wrapper refers to the caller's object.
        /// </summary>
        internal static IMrzField __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IMrzFieldInternal((IMrzField.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Overload taking the struct by value, which is handed to IMrzFieldInternal as it is.
        /// </summary>
        internal static IMrzField __CreateInstance(IMrzField.__Internal native, bool skipVTables = false)
        {
            return new IMrzFieldInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer returns at once, leaving __Instance zero and no original table recorded.
        /// Otherwise the constructor stores the pointer and the vtable pointer read from offset 0.
        /// It takes no ownership, does not register in NativeToManagedMap and does not patch the
        /// table.
        /// </summary>
        private protected unsafe IMrzField(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((IntPtr) native + 0).ToPointer() };
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 8 bytes, of unmanaged memory and marks it owned.
        /// Registration comes before SetupVTables, so the wrapper can be found by pointer once the
        /// table is swapped. The table is only recorded, not patched, when the runtime type's full
        /// name is exactly FREngine.IMrzField.
        /// </summary>
        private protected unsafe IMrzField()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMrzField.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IMrzField");
        }

        /// <summary>
        /// Rejects a null source with ArgumentNullException, and only then allocates and registers
        /// a fresh 8-byte block like the default constructor.
        /// </summary>
        private protected unsafe IMrzField(global::FREngine.IMrzField _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMrzField.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ____arg0 = _0.__Instance;
            *((IMrzField.__Internal*) __Instance) = *((IMrzField.__Internal*) ____arg0);
            SetupVTables(GetType().FullName == "FREngine.IMrzField");
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        public string Text
        {
            get
            {
                return GetText();
            }
        }
        
        public global::FREngine.IRegion Region
        {
            get
            {
                return GetRegion();
            }
        }
        
        public global::FREngine.MrzFieldTypeEnum Type
        {
            get
            {
                return getType();
            }
        }
        
        /// <summary>
        /// The getter goes through GetChecksum and the setter through PutChecksum, so the derived
        /// class decides how the value is stored.
        /// </summary>
        public string Checksum
        {
            get
            {
                return GetChecksum();
            }
            set
            {
                PutChecksum(value);
            }
        }
        
        public bool IsChecksumVerified
        {
            get
            {
                return GetIsChecksumVerified();
            }
        }
        
        public bool HasChecksum
        {
            get
            {
                return GetHasChecksum();
            }
        }
        
        /// <summary>
        /// Maps native addresses to managed wrappers across threads; the constructors write with
        /// the indexer, so a repeated address replaces the earlier wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IMrzField> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IMrzField>();

        /// <summary>
        /// Each property above calls exactly one of these abstract accessors.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        public abstract string GetText();
        public abstract global::FREngine.IRegion GetRegion();
        public abstract global::FREngine.MrzFieldTypeEnum getType();
        public abstract string GetChecksum();
        public abstract void PutChecksum(string Value);
        public abstract bool GetIsChecksumVerified();
        public abstract bool GetHasChecksum();
        /// <summary>
        /// GetCharParams, Insert and Remove work on character positions in the field text and have
        /// no property form, so they are reached only by direct call.
        /// </summary>
        public abstract global::FREngine.ICharParams GetCharParams(int Position);
        public abstract void Insert(int Pos, string Text, global::FREngine.ICharParams CharParams);
        public abstract void Remove(int FromPos, int ToPos);

        /// <summary>
        /// Static hooks behind the patched table slots; each takes the native instance pointer
        /// first and returns the int 0.
        /// </summary>
        static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static int _GetTextDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static int _GetTypeDelegateHook(IntPtr __instance, global::FREngine.MrzFieldTypeEnum* Result)
        {
            return 0;
        }

        static int _GetChecksumDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        static int _PutChecksumDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        static int _GetIsChecksumVerifiedDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static int _GetHasChecksumDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static int _GetCharParamsDelegateHook(IntPtr __instance, int Position, IntPtr Result)
        {
            return 0;
        }

        static int _InsertDelegateHook(IntPtr __instance, int Pos, string Text, IntPtr CharParams)
        {
            return 0;
        }

        static int _RemoveDelegateHook(IntPtr __instance, int FromPos, int ToPos)
        {
            return 0;
        }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the vtable pointer found at offset 0 before patching; a non-null value also tells
        /// SetupVTables the instance is already handled.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set true only by the constructors that allocate their own block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// The delegates are kept in static fields because the function pointers made from them
        /// stay valid only while the delegates are alive; if they were collected, native code would
        /// be left with dangling pointers.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;
        static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;
        static Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnumPtr _GetTypeDelegateInstance;
        static Delegates.Func_int_IntPtr_charPtrPtr _GetChecksumDelegateInstance;
        static Delegates.Func_int_IntPtr_charPtr _PutChecksumDelegateInstance;
        static Delegates.Func_int_IntPtr_boolPtr _GetIsChecksumVerifiedDelegateInstance;
        static Delegates.Func_int_IntPtr_boolPtr _GetHasChecksumDelegateInstance;
        static Delegates.Func_int_IntPtr_int_IntPtr _GetCharParamsDelegateInstance;
        static Delegates.Func_int_IntPtr_int_charPtr_IntPtr _InsertDelegateInstance;
        static Delegates.Func_int_IntPtr_int_int _RemoveDelegateInstance;

        /// <summary>
        /// Built once and shared by every patched instance: one managed table plus eleven hook
        /// function pointers.
        /// </summary>
        static void*[] __ManagedVTables;
        static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns at once if an original table is already recorded, so a second call changes
        /// nothing. It records the original pointer and stops there when destructorOnly is true.
        /// Otherwise it builds the thunks and the table on first use, then writes the table's
        /// address over offset 0 of the instance.
        /// </summary>
        void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance + 0).ToPointer() };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk index plus 7 gives the table slot, so thunk 5, PutChecksum, lands in slot
                // 12 at byte offset 96.
                _Thunks = new void*[11];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetChecksumDelegateInstance += _GetChecksumDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetChecksumDelegateInstance).ToPointer();
                _PutChecksumDelegateInstance += _PutChecksumDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutChecksumDelegateInstance).ToPointer();
                _GetIsChecksumVerifiedDelegateInstance += _GetIsChecksumVerifiedDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetIsChecksumVerifiedDelegateInstance).ToPointer();
                _GetHasChecksumDelegateInstance += _GetHasChecksumDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetHasChecksumDelegateInstance).ToPointer();
                _GetCharParamsDelegateInstance += _GetCharParamsDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetCharParamsDelegateInstance).ToPointer();
                _InsertDelegateInstance += _InsertDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_InsertDelegateInstance).ToPointer();
                _RemoveDelegateInstance += _RemoveDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_RemoveDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 18 slots of 8 bytes, 144 bytes: slots 0 to 6 are copied from the current
                // instance's table and slots 7 to 17 hold the eleven thunks. The table is copied
                // from whichever instance reaches this point first and is reused for all later
                // ones.
                IntPtr ____managedVTable = Marshal.AllocHGlobal(18 * 8 /* sizeof(void*) */);
                __ManagedVTables[0] = ____managedVTable.ToPointer();
                *(void**)(____managedVTable + 0) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 0);
                *(void**)(____managedVTable + 8) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 8);
                *(void**)(____managedVTable + 16) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 16);
                *(void**)(____managedVTable + 24) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 24);
                *(void**)(____managedVTable + 32) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 32);
                *(void**)(____managedVTable + 40) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 40);
                *(void**)(____managedVTable + 48) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 48);
                *(void**)(____managedVTable + 7 * 8) = _Thunks[0];        // GetApplication
                *(void**)(____managedVTable + 8 * 8) = _Thunks[1];        // GetText
                *(void**)(____managedVTable + 9 * 8) = _Thunks[2];        // GetRegion
                *(void**)(____managedVTable + 10 * 8) = _Thunks[3];        // GetType
                *(void**)(____managedVTable + 11 * 8) = _Thunks[4];        // GetChecksum
                *(void**)(____managedVTable + 12 * 8) = _Thunks[5];        // PutChecksum
                *(void**)(____managedVTable + 13 * 8) = _Thunks[6];        // GetIsChecksumVerified
                *(void**)(____managedVTable + 14 * 8) = _Thunks[7];        // GetHasChecksum
                *(void**)(____managedVTable + 15 * 8) = _Thunks[8];        // GetCharParams
                *(void**)(____managedVTable + 16 * 8) = _Thunks[9];        // Insert
                *(void**)(____managedVTable + 17 * 8) = _Thunks[10];        // Remove
            }
            *(void**)((IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls compare equal and a null with a non-null does not. Two distinct managed
        /// wrappers are equal when they point at the same native address.
        /// </summary>
        public static bool operator==(global::FREngine.IMrzField obj1, global::FREngine.IMrzField obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
    
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(global::FREngine.IMrzField obj1, global::FREngine.IMrzField obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Null or anything that is not an IMrzField gives false; otherwise the pointer comparison
        /// in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as global::FREngine.IMrzField;
            return result != (global::FREngine.IMrzField)null && result == this;
        }
        
        /// <summary>
        /// Hashes the native pointer so that wrappers equal under operator== hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
