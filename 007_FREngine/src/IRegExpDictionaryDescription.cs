/*
 * Lets an application subclass describe a pattern dictionary whose text it receives through
 * SetText, as a native object the engine can call back into. Constructing a subclass allocates an
 * eight-byte native block, registers it in the shared native-to-managed map, and points it at one
 * process-wide table of sixteen entries. The first seven entries are copied from the block's
 * current table, and the last nine are function pointers to the static hooks declared here. A
 * wrapper around an existing native pointer keeps that object's own table. Wrappers compare and
 * hash by native address.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    public unsafe abstract class IRegExpDictionaryDescription : global::FREngine.IDictionaryDescription, global::System.IDisposable
    {
        /// <summary>
        /// Native layout: a single table pointer at offset 0. That is why each constructor
        /// allocates exactly sizeof this struct, 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal unsafe struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegExpDictionaryDescription@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegExpDictionaryDescription@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// These static delegate fields keep the hook delegates alive for the life of the process.
        /// The table stores raw pointers obtained from them, and such a pointer is callable only
        /// while its delegate is not collected.
        /// </summary>
        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr _GetTypeDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_intPtr _GetWeightDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_int _PutWeightDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsStandardDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsUserDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsRegExpDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_IntPtr _GetAsExternalDictionaryDescriptionDelegateInstance;


        private unsafe static Delegates.Func_int_IntPtr_charPtr _SetTextDelegateInstance;

        /// <summary>
        /// Because this class is abstract, a native pointer is wrapped in the concrete internal
        /// subclass. The table of the wrapped object is recorded, not replaced.
        /// </summary>
        internal static new IRegExpDictionaryDescription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IRegExpDictionaryDescriptionInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the layout struct by value instead of a pointer.
        /// </summary>
        internal static new IRegExpDictionaryDescription __CreateInstance(FREngine.IRegExpDictionaryDescription.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IRegExpDictionaryDescriptionInternal(native, skipVTables);
        }

        /// <summary>
        /// Common first step. With a null pointer it returns without setting anything, leaving the
        /// calling constructor to allocate. With a real pointer it adopts the object and records
        /// its table, which makes any later SetupVTables call return early.
        /// </summary>
        private protected unsafe IRegExpDictionaryDescription(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // No offset between the managed and native addresses, since the interface begins at
            // byte 0.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            this.__OriginalVTables = new void*[] { *(void**)((IntPtr)native + 0 + 0) };
        }

        /// <summary>
        /// Allocates the native block, flags it as owned by this wrapper, and maps the address to
        /// this wrapper so that callbacks carrying it resolve here. Only then does it install the
        /// table, which needs __Instance to be set.
        /// </summary>
        private protected unsafe IRegExpDictionaryDescription()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IRegExpDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            // A second registration under the same address replaces the first, because this is
            // indexer assignment.
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            // Evaluates to true only when the runtime type is exactly this class. A subclass gets
            // false and so receives the hook table.
            SetupVTables(GetType().FullName == "FREngine.IRegExpDictionaryDescription");
        }

        /// <summary>
        /// Copy form: allocates and registers its own new block like the parameterless constructor.
        /// A null argument throws ArgumentNullException, matching a native reference parameter.
        /// </summary>
        private protected unsafe IRegExpDictionaryDescription(global::FREngine.IRegExpDictionaryDescription _0)
            : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IRegExpDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            FREngine.IDictionaryDescription.NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IRegExpDictionaryDescription.__Internal*) __Instance) = *((IRegExpDictionaryDescription.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IRegExpDictionaryDescription");
        }

        /// <summary>
        /// The nine hooks declared in this file fill table slots 7 through 15 in declaration order.
        /// Each is entered from native code with the object's address in __instance and returns an
        /// int to that caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static unsafe int _GetTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.DictionaryTypeEnum* Result)
        {
            return 0;
        }

        private static unsafe int _GetWeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutWeightDelegateHook(global::System.IntPtr __instance, int NewValue)
        {
            return 0;
        }

        private static int _GetAsStandardDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsUserDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsRegExpDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsExternalDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Implemented by the subclass to receive pattern text; the table entry for setting text is
        /// the separate static hook below.
        /// </summary>
        public abstract void SetText(global::System.String NewValue);

        private static int _SetTextDelegateHook(global::System.IntPtr __instance, global::System.String NewValue)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all instances; created by the first SetupVTables call that reaches it and
        /// reused afterwards.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Hook pointers in the order SetupVTables places them into the table, created once per
        /// process.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Saves the object's current table pointer and, for subclasses, swaps in the shared
        /// managed table. It relies on __Instance already pointing at allocated memory.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A recorded table means the object came from native code or was already set up, and
            // it is kept unchanged.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Guarded so each += runs once on a null field, giving every delegate a single hook.
            if (_Thunks == null)
            {
                var _thunks = new void*[9];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetWeightDelegateInstance += _GetWeightDelegateHook;
                _thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWeightDelegateInstance).ToPointer();
                _PutWeightDelegateInstance += _PutWeightDelegateHook;
                _thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutWeightDelegateInstance).ToPointer();
                _GetAsStandardDictionaryDescriptionDelegateInstance += _GetAsStandardDictionaryDescriptionDelegateHook;
                _thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAsStandardDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsUserDictionaryDescriptionDelegateInstance += _GetAsUserDictionaryDescriptionDelegateHook;
                _thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsUserDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsRegExpDictionaryDescriptionDelegateInstance += _GetAsRegExpDictionaryDescriptionDelegateHook;
                _thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsRegExpDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsExternalDictionaryDescriptionDelegateInstance += _GetAsExternalDictionaryDescriptionDelegateHook;
                _thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAsExternalDictionaryDescriptionDelegateInstance).ToPointer();
                _SetTextDelegateInstance += _SetTextDelegateHook;
                _thunks[8] = Marshal.GetFunctionPointerForDelegate(_SetTextDelegateInstance).ToPointer();
                _Thunks = _thunks;
            }

            // Layout traced: 16 × 8 = 128 bytes. Offsets 0 to 48 (slots 0 to 6) are copied from
            // the table __Instance currently points to. Offsets 56 to 120 (slots 7 to 15) receive
            // _Thunks[0] to _Thunks[8], so slot 7 is the GetApplication hook and slot 15 the
            // SetText hook.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(16 * 8);
                __ManagedVTables[0] = (void*) vfptr0;
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr((void*) *(void**) __Instance) + 0 + 48);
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
        /// Compares native addresses. Separate wrappers over one pointer are equal, two nulls are
        /// equal, and a null paired with a wrapper is not.
        /// </summary>
        public static bool operator==(IRegExpDictionaryDescription obj1, IRegExpDictionaryDescription obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IRegExpDictionaryDescription obj1, IRegExpDictionaryDescription obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A different type casts to null and yields false; otherwise the result is operator== on
        /// the two addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as global::FREngine.IRegExpDictionaryDescription;
            return result != (global::FREngine.IRegExpDictionaryDescription) null && (result == this);
        }

        /// <summary>
        /// Uses the address that equality compares, keeping the hash consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
