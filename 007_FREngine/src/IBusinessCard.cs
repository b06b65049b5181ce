/*
 * Wraps a native recognized business card as an abstract class whose derived type supplies the
 * engine, field counts, field lookup by index or by type, vCard export to a file and the card's
 * region; the Application, FieldsCount and Region properties only forward to those methods. Owned
 * instances allocate an eight-byte native block, register it in NativeToManagedMap and point it at
 * a 14-slot managed vtable that is built once and shared. Wrappers over an existing pointer keep
 * that object's own table. Equality and hashing use only the native pointer.
 */
#pragma warning disable CS0109 // Member does not hide an accessible member; new keyword is not required
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS1573 // Missing param tag for parameter

namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Provides the properties and methods to access the contents of the business card.
    /// </summary>
    public abstract unsafe partial class IBusinessCard : global::System.IDisposable
    {
        /// <summary>
        /// COM interface IBusinessCard
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Eight bytes holding the vtable pointer; the owning constructors allocate exactly
            /// sizeof this struct.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry points that take the memory to construct in; the second
            /// also takes the instance to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCard@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCard@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

        }

        private protected int __PointerAdjustment;

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Lookup from a native block to its managed wrapper, keyed by the block that an owning
        /// constructor allocated.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IBusinessCard> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IBusinessCard>();

        /// <summary>
        /// Set only by the owning constructors in the shown code; the pointer constructor leaves it
        /// false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Every hook delegate is stored statically so the function pointer made from it stays
        /// valid while it sits in the shared vtable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetFieldsCountDelegateInstance;

        private static int _GetFieldsCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum_intPtr _GetFieldsCountByTypeDelegateInstance;

        private static int _GetFieldsCountByTypeDelegateHook(global::System.IntPtr __instance, BusinessCardFieldTypeEnum Type, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetFieldDelegateInstance;

        private static int _GetFieldDelegateHook(global::System.IntPtr __instance, int Index, IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum_int_IntPtr _GetFieldByTypeDelegateInstance;

        private static int _GetFieldByTypeDelegateHook(global::System.IntPtr __instance, BusinessCardFieldTypeEnum Type, int Index, IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_charPtr _ExportToVCardDelegateInstance;

        private static int _ExportToVCardDelegateHook(global::System.IntPtr __instance, string fileName)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// Shared by all owned instances: _Thunks holds the seven native-callable pointers, and
        /// __ManagedVTables holds the single table they are written into.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Gets the Application object.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// Gets the number of fields in the business card.
        /// </summary>
        public abstract global::System.Int32 GetFieldsCount();

        /// <summary>
        /// Gets the number of business card fields of the given type.
        /// </summary>
        public abstract global::System.Int32 get_FieldsCountByType(global::FREngine.BusinessCardFieldTypeEnum Type);

        /// <summary>
        /// Gets a field by its index.
        /// </summary>
        public abstract IBusinessCardField get_Field(global::System.Int32 Index = 0);

        /// <summary>
        /// Gets a field of the given type by its index.
        /// </summary>
        public abstract IBusinessCardField get_FieldByType(global::FREngine.BusinessCardFieldTypeEnum Type,
            global::System.Int32 Index = 0);

        /// <summary>
        /// Exports the contents of the business card to a file.
        /// </summary>
        public abstract void ExportToVCard(string fileName);

        /// <summary>
        /// Gets the region occupied by the business card.
        /// </summary>
        public abstract IRegion GetRegion();

        /// <summary>
        /// Wraps a pointer from elsewhere. The pointer constructor records the pointer's current
        /// vtable, so that table is never swapped, and the wrapper is neither registered nor marked
        /// as owned.
        /// </summary>
        internal static new IBusinessCard __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IBusinessCardInternal((void*) native, skipVTables);
        }

        internal static new IBusinessCard __CreateInstance(global::FREngine.IBusinessCard.__Internal native, bool skipVTables = false)
        {
            return new IBusinessCardInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __OriginalVTables null so that a later SetupVTables call proceeds.
        /// A non-null pointer has its table recorded, which makes that call return at once.
        /// </summary>
        private protected IBusinessCard(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates 8 bytes, marks them as owned and registers them in NativeToManagedMap before
        /// the managed table is installed.
        /// </summary>
        private protected IBusinessCard()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCard.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IBusinessCard");
        }

        /// <summary>
        /// _0 must not be null or ArgumentNullException is thrown. The copy gets its own fresh
        /// block, so it never shares _0's pointer and compares unequal to it.
        /// </summary>
        private protected IBusinessCard(FREngine.IBusinessCard _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCard.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IBusinessCard.__Internal*) __Instance) = *((IBusinessCard.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IBusinessCard");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Gets the Application object.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }

        /// <summary>
        /// Gets the number of fields in the business card.
        /// </summary>
        public global::System.Int32 FieldsCount
        {
            get
            {
                var __ret = GetFieldsCount();
                return __ret;
            }
        }

        /// <summary>
        /// Gets the region occupied by the business card.
        /// </summary>
        public FREngine.IRegion Region
        {
            get
            {
                var __ret = GetRegion();
                return __ret;
            }
        }

        /// <summary>
        /// Returns early if a table is already recorded, so each instance is set up at most once.
        /// With destructorOnly true only the original table is recorded and the native vtable
        /// stays.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            // Seven thunks in the order GetApplication, GetFieldsCount, get_FieldsCountByType,
            // get_Field, get_FieldByType, ExportToVCard, GetRegion, which is the order of the
            // abstract methods.
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFieldsCountDelegateInstance += _GetFieldsCountDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFieldsCountDelegateInstance).ToPointer();
                _GetFieldsCountByTypeDelegateInstance += _GetFieldsCountByTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetFieldsCountByTypeDelegateInstance).ToPointer();
                _GetFieldDelegateInstance += _GetFieldDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetFieldDelegateInstance).ToPointer();
                _GetFieldByTypeDelegateInstance += _GetFieldByTypeDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetFieldByTypeDelegateInstance).ToPointer();
                _ExportToVCardDelegateInstance += _ExportToVCardDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ExportToVCardDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();
            }
            // The table has 14 slots, 112 bytes: slots 0 to 6 (offsets 0 to 48) are copied from
            // the instance's current table, and slots 7 to 13 (offsets 56 to 104) get _Thunks[0]
            // to _Thunks[6]. It is built once, so the copied slots come from the first instance
            // set up.
            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(14 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = (void*)_Thunks[0];
                *(void**) (vfptr0 + 64) = (void*)_Thunks[1];
                *(void**) (vfptr0 + 72) = (void*)_Thunks[2];
                *(void**) (vfptr0 + 80) = (void*)_Thunks[3];
                *(void**) (vfptr0 + 88) = (void*)_Thunks[4];
                *(void**) (vfptr0 + 96) = (void*)_Thunks[5];
                *(void**) (vfptr0 + 104) = (void*)_Thunks[6];
            }
            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Two nulls are equal, a null and a non-null are not, and otherwise wrappers are equal
        /// exactly when they hold the same native pointer.
        /// </summary>
        public static bool operator==(IBusinessCard obj1, IBusinessCard obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IBusinessCard obj1, IBusinessCard obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not IBusinessCard; otherwise operator==
        /// compares the pointers.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var ret = obj as IBusinessCard;
            return ret != null && ret == this;
        }

        /// <summary>
        /// Hashes the native pointer, so it stays consistent with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
