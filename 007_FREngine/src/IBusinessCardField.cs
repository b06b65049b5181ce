/*
 * Abstract managed wrapper around one native business-card field object, identified by the address
 * held in __Instance. A wrapper either adopts an existing native pointer and records its current
 * vtable, or allocates an 8-byte block itself. In the second case it registers the block in
 * NativeToManagedMap and swaps the block's vtable pointer for a shared managed table whose last
 * nine slots point at static hook delegates. Public properties forward to abstract getters that a
 * concrete subclass implements, and __CreateInstance always builds that subclass. Equality and
 * hashing follow the native address, not the managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IBusinessCardField : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: one 8-byte vtable pointer at offset 0. sizeof
        /// therefore gives 8, and the owning constructors allocate exactly that much.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import from the FREngine library that takes the address of the memory the
            /// native object occupies and returns a pointer; the next import adds a second pointer
            /// argument for a source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCardField@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCardField@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; it stays zero when the adopting constructor receives null.
        /// Equality, hashing and the vtable swap all work on this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Process-wide map from native address to wrapper, filled by the allocating constructors.
        /// It is concurrent so wrappers can register from several threads, and a second wrapper at
        /// the same address replaces the earlier entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardField> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardField>();
        /// <summary>
        /// Vtable pointers as found before any swap. A non-null value also tells SetupVTables that
        /// there is nothing left to do.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the constructors that allocate the native memory with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without registering it or installing hooks. Because the
        /// vtable is recorded here, any later SetupVTables call returns at once. With null,
        /// __Instance stays zero; skipVTables is not read.
        /// </summary>
        private protected IBusinessCardField(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**)((IntPtr)native)};
        }

        /// <summary>
        /// Allocates and registers the native block before calling SetupVTables, because
        /// SetupVTables reads the vtable pointer through __Instance.
        /// </summary>
        private protected IBusinessCardField()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCardField.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IBusinessCardField. In that case the original vtable pointer is recorded
            // but left in place.
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardField");
        }

        /// <summary>
        /// Requires a non-null source, then allocates and registers a fresh native block, as the
        /// parameterless constructor does; a null _0 throws ArgumentNullException.
        /// </summary>
        private protected IBusinessCardField(global::FREngine.IBusinessCardField _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCardField.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___arg0 = _0.__Instance;
            *((IBusinessCardField.__Internal*) __Instance) = *((IBusinessCardField.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardField");
        }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract string GetValue();

        public abstract global::FREngine.BusinessCardFieldTypeEnum getType();

        public abstract int GetComponentsCount();

        /// <summary>
        /// Index defaults to 0 when omitted; range handling belongs to the implementing subclass.
        /// </summary>
        public abstract global::FREngine.IBusinessCardFieldComponent get_Component(int Index = 0);

        public abstract global::FREngine.IBusinessCardFieldComponent FindComponent(global::FREngine.BusinessCardFieldComponentTypeEnum Type);

        public abstract global::FREngine.ICharParams GetCharParams(int Position);

        public abstract int GetConfidence();

        public abstract string GetNormalizedValue();
        /// <summary>
        /// Wraps a raw native pointer in the concrete IBusinessCardFieldInternal subclass without
        /// consulting NativeToManagedMap. Repeated calls with one pointer therefore give distinct
        /// wrappers, which still compare equal by address.
        /// </summary>
        internal static IBusinessCardField __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardFieldInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the layout struct by value instead of a pointer.
        /// </summary>
        internal static global::FREngine.IBusinessCardField __CreateInstance(global::FREngine.IBusinessCardField.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardFieldInternal(native, skipVTables);
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each property below calls its getter on every read. Nothing is cached, so each read
        /// returns whatever the subclass gives at that moment.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public global::System.String Value
        {
            get
            {
                return GetValue();
            }
        }

        public BusinessCardFieldTypeEnum Type
        {
            get
            {
                return getType();
            }
        }

        public int ComponentsCount
        {
            get
            {
                return GetComponentsCount();
            }
        }

        public int Confidence
        {
            get
            {
                return GetConfidence();
            }
        }

        public global::System.String NormalizedValue
        {
            get
            {
                return GetNormalizedValue();
            }
        }

        /// <summary>
        /// Each hook delegate is kept in a static field so the garbage collector keeps it alive
        /// while native code holds the function pointer made from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Hooks have the native calling shape: the instance pointer comes first, the result is
        /// passed back through the last parameter, and an int status is returned. Every hook in
        /// this class returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetValueDelegateInstance;

        /// <summary>
        /// String results are marshalled through a ref string parameter, matching the charPtrPtr
        /// delegate type.
        /// </summary>
        private static int _GetValueDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnumPtr _GetTypeDelegateInstance;

        /// <summary>
        /// Enum and int results come through typed pointers to storage that the caller owns.
        /// </summary>
        private static int _GetTypeDelegateHook(IntPtr __instance, FREngine.BusinessCardFieldTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetComponentsCountDelegateInstance;

        private static int _GetComponentsCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetComponentDelegateInstance;

        /// <summary>
        /// Both indexed hooks share the Func_int_IntPtr_int_IntPtr delegate type: the instance, one
        /// int argument, then the result pointer.
        /// </summary>
        private static int _GetComponentDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldComponentTypeEnum_IntPtr _FindComponentDelegateInstance;

        private static int _FindComponentDelegateHook(IntPtr __instance, FREngine.BusinessCardFieldComponentTypeEnum Type, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetCharParamsDelegateInstance;

        private static int _GetCharParamsDelegateHook(IntPtr __instance, int Position, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetConfidenceDelegateInstance;

        private static int _GetConfidenceDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNormalizedValueDelegateInstance;

        private static int _GetNormalizedValueDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        /// <summary>
        /// A single managed vtable shared by every hooked instance, built once from the first
        /// instance that reaches that step of SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the nine hooks, in the order their slots appear in the managed
        /// table.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed vtable on a wrapper that allocated its own block. The order
        /// matters: first record the original pointer, then build the thunks once, then build the
        /// shared table once, and last overwrite the instance's vtable pointer with that table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per wrapper, and never for wrappers that adopted a native pointer,
            // since those already recorded their table.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] {*(void**) __Instance};
            if (destructorOnly)
                return;
            // _Thunks is static, so the delegates are wired and converted only on the first call
            // across all instances. Using += on a null delegate field simply assigns the hook.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[9];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetValueDelegateInstance += _GetValueDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetValueDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetComponentsCountDelegateInstance += _GetComponentsCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetComponentsCountDelegateInstance).ToPointer();
                _GetComponentDelegateInstance += _GetComponentDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetComponentDelegateInstance).ToPointer();
                _FindComponentDelegateInstance += _FindComponentDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_FindComponentDelegateInstance).ToPointer();
                _GetCharParamsDelegateInstance += _GetCharParamsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetCharParamsDelegateInstance).ToPointer();
                _GetConfidenceDelegateInstance += _GetConfidenceDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetConfidenceDelegateInstance).ToPointer();
                _GetNormalizedValueDelegateInstance += _GetNormalizedValueDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetNormalizedValueDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 128 bytes is 16 slots of 8. Slots 0 to 6 (offsets 0 to 48) are copied from the
                // instance's current table, and slots 7 to 15 (offsets 56 to 120) hold _Thunks[0]
                // to _Thunks[8]; 7 + 9 = 16 and 16 × 8 = 128. Later instances reuse this table, so
                // they get the first instance's copied slots.
                var vfptr0 = Marshal.AllocHGlobal(128);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((IntPtr) (*(void**) __Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**)((IntPtr) (*(void**) __Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**)((IntPtr) (*(void**) __Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**)((IntPtr) (*(void**) __Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**)((IntPtr) (*(void**) __Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**)((IntPtr) (*(void**) __Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**)((IntPtr) (*(void**) __Instance) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-safe comparison: two nulls are equal and one null is not. Otherwise wrappers are
        /// equal when they point at the same native address, even if they are different managed
        /// objects.
        /// </summary>
        public static bool operator==(global::FREngine.IBusinessCardField obj1, global::FREngine.IBusinessCardField obj2)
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

        public static bool operator!=(global::FREngine.IBusinessCardField obj1, global::FREngine.IBusinessCardField obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Accepts only IBusinessCardField instances and defers to the address comparison in
        /// operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }
            var inst = obj as global::FREngine.IBusinessCardField;
            return (inst is not null) && (inst == this);
        }

        /// <summary>
        /// Hashes the native address so that wrappers which compare equal give equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
