/*
 * Wraps a native checkmark block object so managed code can read and change its tick state,
 * suspicion flag, type, correction switch, image processing parameters, black threshold,
 * suspicious distance, amount of black and training data. Native code that calls through the
 * object's method table lands in managed hooks. The public properties forward to abstract Get/Put
 * methods, which a derived type implements; __CreateInstance uses ICheckmarkBlockInternal as that
 * type. Constructors either adopt an existing native pointer and keep its table, or allocate
 * native memory and call SetupVTables. SetupVTables builds one shared 48-slot table that mixes
 * nine native entries with 39 managed thunks, then writes it into the instance. Equality and
 * hashing go by the native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Several managed wrappers may share one __Instance, and such wrappers compare equal under the
    /// operators at the end of the class.
    /// </summary>
    public unsafe abstract class ICheckmarkBlock : global::FREngine.IBlock, global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the table pointer at offset 0.
        /// The allocating constructors request sizeof(__Internal) from Marshal.AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// SetupVTables reads this table pointer to copy native slots, then overwrites it with
            /// the managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor imported from the FREngine library with the Cdecl convention. It
            /// takes the memory to build into as __instance and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native constructor with the same convention that also takes a second object's
            /// pointer as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// These static fields keep each hook delegate reachable for the life of the process.
        /// Marshal.GetFunctionPointerForDelegate does not keep a delegate alive, so without them
        /// the garbage collector could collect a hook while native code still calls its thunk.
        /// Their order matches the thunk indices assigned in SetupVTables.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;
        /// <summary>
        /// From here on the fields pair with the abstract methods declared below and take thunk
        /// indices 21 to 38.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_CheckmarkCheckStateEnumPtr _GetCheckmarkStateDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_CheckmarkCheckStateEnum _PutCheckmarkStateDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsSuspiciousDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutIsSuspiciousDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_CheckmarkTypeEnumPtr _GetCheckmarkTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_CheckmarkTypeEnum _PutCheckmarkTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsCorrectionEnabledDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutIsCorrectionEnabledDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetImageProcessingParamsDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutImageProcessingParamsDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetBlackThresholdDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutBlackThresholdDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetSuspiciousDistanceDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutSuspiciousDistanceDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetAmountOfBlackDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetTrainingDataDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutTrainingDataDelegateInstance;

        /// <summary>
        /// One managed table shared by every instance of every derived type, allocated once and not
        /// freed in this class. Element 0 points to 48 pointer-sized slots.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 39 hooks, built on the first SetupVTables call that reaches
        /// them and reused afterwards. Index n goes into the nth table slot that is not kept
        /// native.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Abstract accessors that a derived type implements. The properties below call only these,
        /// so all behavior behind a get or set is decided there.
        /// </summary>
        public abstract global::FREngine.CheckmarkCheckStateEnum GetCheckmarkState();

        public abstract void PutCheckmarkState(global::FREngine.CheckmarkCheckStateEnum Value);

        public abstract bool GetIsSuspicious();

        public abstract void PutIsSuspicious(bool Value);

        public abstract void CopyFrom(global::FREngine.ICheckmarkBlock From);

        public abstract global::FREngine.CheckmarkTypeEnum GetCheckmarkType();

        public abstract void PutCheckmarkType(global::FREngine.CheckmarkTypeEnum Value);

        public abstract bool GetIsCorrectionEnabled();

        public abstract void PutIsCorrectionEnabled(bool Value);

        public abstract global::FREngine.ImageProcessingParams GetImageProcessingParams();

        public abstract void PutImageProcessingParams(global::FREngine.ImageProcessingParams Value);

        public abstract int GetBlackThreshold();

        public abstract void PutBlackThreshold(int Value);

        public abstract int GetSuspiciousDistance();

        public abstract void PutSuspiciousDistance(int Value);

        /// <summary>
        /// Has no Put counterpart, so the AmountOfBlack property is read-only.
        /// </summary>
        public abstract int GetAmountOfBlack();

        public abstract global::FREngine.ICheckmarkTrainingData GetTrainingData();

        public abstract void PutTrainingData(global::FREngine.ICheckmarkTrainingData Value);

        /// <summary>
        /// Wraps a native pointer in ICheckmarkBlockInternal, the concrete derived type, and passes
        /// skipVTables through unchanged. The new modifier hides the IBlock factory of the same
        /// name, so callers get an ICheckmarkBlock.
        /// </summary>
        internal static new global::FREngine.ICheckmarkBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.ICheckmarkBlockInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that takes the eight-byte struct by value instead of a pointer to it.
        /// </summary>
        internal static new global::FREngine.ICheckmarkBlock __CreateInstance(global::FREngine.ICheckmarkBlock.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.ICheckmarkBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor. The base is always given a null pointer, and this body records the
        /// real one. With native null it returns early and leaves __Instance to the chained caller.
        /// With a real pointer it saves the object's current table pointer in __OriginalVTables.
        /// That makes any later SetupVTables call return at once, so adopted native objects keep
        /// their native table.
        /// </summary>
        private protected unsafe ICheckmarkBlock(void* native, bool skipVTables = false)
            : base(native: (void*) 0, skipVTables: false)
        {
            __PointerAdjustment = 0;
            if ((nint) native == 0)
                return;

            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        /// <summary>
        /// Creates a new native-backed object. It chains to the adopting constructor with null,
        /// then allocates the eight bytes, marks them as owned by this wrapper, and registers the
        /// wrapper in NativeToManagedMap under the new address. SetupVTables then installs the
        /// managed table.
        /// </summary>
        private protected unsafe ICheckmarkBlock()
            : this(native: null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ICheckmarkBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() names a derived type such as
            // FREngine.ICheckmarkBlockInternal. The argument is therefore false for any derived
            // type with its own name, and the full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkBlock");
        }

        /// <summary>
        /// Allocates and registers a new object the same way as the parameterless constructor. It
        /// throws ArgumentNullException for a null _0, because the native parameter is a reference.
        /// </summary>
        private protected unsafe ICheckmarkBlock(global::FREngine.ICheckmarkBlock _0)
            : this(native: null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ICheckmarkBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var _0_arg = _0.__Instance;
            *((ICheckmarkBlock.__Internal*) __Instance) = *((ICheckmarkBlock.__Internal*) _0_arg);
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkBlock");
        }

        /// <summary>
        /// Each property forwards to its abstract Get/Put pair, so every get or set calls into the
        /// derived type. Nothing is cached here.
        /// </summary>
        public global::FREngine.CheckmarkCheckStateEnum CheckmarkState
        {
            get { return GetCheckmarkState(); }
            set { PutCheckmarkState(value); }
        }

        public bool IsSuspicious
        {
            get { return GetIsSuspicious(); }
            set { PutIsSuspicious(value); }
        }

        public global::FREngine.CheckmarkTypeEnum CheckmarkType
        {
            get { return GetCheckmarkType(); }
            set { PutCheckmarkType(value); }
        }

        public bool IsCorrectionEnabled
        {
            get { return GetIsCorrectionEnabled(); }
            set { PutIsCorrectionEnabled(value); }
        }

        public global::FREngine.ImageProcessingParams ImageProcessingParams
        {
            get { return GetImageProcessingParams(); }
            set { PutImageProcessingParams(value); }
        }

        public int BlackThreshold
        {
            get { return GetBlackThreshold(); }
            set { PutBlackThreshold(value); }
        }

        public int SuspiciousDistance
        {
            get { return GetSuspiciousDistance(); }
            set { PutSuspiciousDistance(value); }
        }

        public int AmountOfBlack
        {
            get { return GetAmountOfBlack(); }
        }

        public global::FREngine.ICheckmarkTrainingData TrainingData
        {
            get { return GetTrainingData(); }
            set { PutTrainingData(value); }
        }

        /// <summary>
        /// Native code reaches these hooks through the managed table. Each takes the native
        /// instance address first and the slot's arguments after it, and returns zero without
        /// reading or writing any argument, so out parameters such as Result keep whatever the
        /// caller put there. This one sits in slot 7, the first slot not kept native.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }

        private static int _GetRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutNameDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetDescriptionDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutDescriptionDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetBlockLayerTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 10 lands in slot 19. Slots from 13 onward hold thunk number slot minus 9, because
        /// the nine native slots 0 to 6, 11 and 12 come before them.
        /// </summary>
        private static int _MoveDelegateHook(global::System.IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static int _GetAsTextBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsBarcodeBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsRasterPictureBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsTableBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsCheckmarkBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsCheckmarkGroupDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsSeparatorBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsSeparatorGroupDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsVectorPictureBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsAutoAnalysisBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 21 in slot 30, the first of the hooks that match the abstract methods declared
        /// above.
        /// </summary>
        private static int _GetCheckmarkStateDelegateHook(global::System.IntPtr __instance, global::FREngine.CheckmarkCheckStateEnum* Result)
        {
            return 0;
        }

        private static int _PutCheckmarkStateDelegateHook(global::System.IntPtr __instance, global::FREngine.CheckmarkCheckStateEnum Value)
        {
            return 0;
        }

        private static int _GetIsSuspiciousDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsSuspiciousDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static int _GetCheckmarkTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.CheckmarkTypeEnum* Result)
        {
            return 0;
        }

        private static int _PutCheckmarkTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.CheckmarkTypeEnum Value)
        {
            return 0;
        }

        private static int _GetIsCorrectionEnabledDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsCorrectionEnabledDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetImageProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutImageProcessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetBlackThresholdDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutBlackThresholdDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetSuspiciousDistanceDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutSuspiciousDistanceDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// This value has only a getter in the table as well. It is thunk 36 in slot 45, and
        /// GetTrainingData and PutTrainingData follow in slots 46 and 47.
        /// </summary>
        private static int _GetAmountOfBlackDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetTrainingDataDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Thunk 38 in slot 47, the last entry of the 48-slot table.
        /// </summary>
        private static int _PutTrainingDataDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        /// <summary>
        /// Installs the managed table into __Instance. It returns at once if __OriginalVTables is
        /// already set, which the adopting constructor or an earlier call does, so the body runs at
        /// most once per object. It saves the native table pointer before anything else. With
        /// destructorOnly it stops there and the object keeps its native table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};

            if (destructorOnly)
                return;

            // The thunks and delegate fields are built once per process, and every later object
            // reuses them.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Local helper that turns a delegate into a raw function pointer that native code
                // can call.
                static void* Thunk<T>(T hook) where T : global::System.Delegate
                    => Marshal.GetFunctionPointerForDelegate(hook).ToPointer();

                // 39 entries, one per hook, in the order the table slots consume them.
                _Thunks = new void*[39];
                _Thunks[0] = Thunk(_GetApplicationDelegateInstance = _GetApplicationDelegateHook);
                _Thunks[1] = Thunk(_GetTypeDelegateInstance = _GetTypeDelegateHook);
                _Thunks[2] = Thunk(_GetRegionDelegateInstance = _GetRegionDelegateHook);
                _Thunks[3] = Thunk(_PutRegionDelegateInstance = _PutRegionDelegateHook);
                _Thunks[4] = Thunk(_GetBackgroundColorDelegateInstance = _GetBackgroundColorDelegateHook);
                _Thunks[5] = Thunk(_GetNameDelegateInstance = _GetNameDelegateHook);
                _Thunks[6] = Thunk(_PutNameDelegateInstance = _PutNameDelegateHook);
                _Thunks[7] = Thunk(_GetDescriptionDelegateInstance = _GetDescriptionDelegateHook);
                _Thunks[8] = Thunk(_PutDescriptionDelegateInstance = _PutDescriptionDelegateHook);
                _Thunks[9] = Thunk(_GetBlockLayerTypeDelegateInstance = _GetBlockLayerTypeDelegateHook);
                _Thunks[10] = Thunk(_MoveDelegateInstance = _MoveDelegateHook);
                _Thunks[11] = Thunk(_GetAsTextBlockDelegateInstance = _GetAsTextBlockDelegateHook);
                _Thunks[12] = Thunk(_GetAsBarcodeBlockDelegateInstance = _GetAsBarcodeBlockDelegateHook);
                _Thunks[13] = Thunk(_GetAsRasterPictureBlockDelegateInstance = _GetAsRasterPictureBlockDelegateHook);
                _Thunks[14] = Thunk(_GetAsTableBlockDelegateInstance = _GetAsTableBlockDelegateHook);
                _Thunks[15] = Thunk(_GetAsCheckmarkBlockDelegateInstance = _GetAsCheckmarkBlockDelegateHook);
                _Thunks[16] = Thunk(_GetAsCheckmarkGroupDelegateInstance = _GetAsCheckmarkGroupDelegateHook);
                _Thunks[17] = Thunk(_GetAsSeparatorBlockDelegateInstance = _GetAsSeparatorBlockDelegateHook);
                _Thunks[18] = Thunk(_GetAsSeparatorGroupDelegateInstance = _GetAsSeparatorGroupDelegateHook);
                _Thunks[19] = Thunk(_GetAsVectorPictureBlockDelegateInstance = _GetAsVectorPictureBlockDelegateHook);
                _Thunks[20] = Thunk(_GetAsAutoAnalysisBlockDelegateInstance = _GetAsAutoAnalysisBlockDelegateHook);
                _Thunks[21] = Thunk(_GetCheckmarkStateDelegateInstance = _GetCheckmarkStateDelegateHook);
                _Thunks[22] = Thunk(_PutCheckmarkStateDelegateInstance = _PutCheckmarkStateDelegateHook);
                _Thunks[23] = Thunk(_GetIsSuspiciousDelegateInstance = _GetIsSuspiciousDelegateHook);
                _Thunks[24] = Thunk(_PutIsSuspiciousDelegateInstance = _PutIsSuspiciousDelegateHook);
                _Thunks[25] = Thunk(_CopyFromDelegateInstance = _CopyFromDelegateHook);
                _Thunks[26] = Thunk(_GetCheckmarkTypeDelegateInstance = _GetCheckmarkTypeDelegateHook);
                _Thunks[27] = Thunk(_PutCheckmarkTypeDelegateInstance = _PutCheckmarkTypeDelegateHook);
                _Thunks[28] = Thunk(_GetIsCorrectionEnabledDelegateInstance = _GetIsCorrectionEnabledDelegateHook);
                _Thunks[29] = Thunk(_PutIsCorrectionEnabledDelegateInstance = _PutIsCorrectionEnabledDelegateHook);
                _Thunks[30] = Thunk(_GetImageProcessingParamsDelegateInstance = _GetImageProcessingParamsDelegateHook);
                _Thunks[31] = Thunk(_PutImageProcessingParamsDelegateInstance = _PutImageProcessingParamsDelegateHook);
                _Thunks[32] = Thunk(_GetBlackThresholdDelegateInstance = _GetBlackThresholdDelegateHook);
                _Thunks[33] = Thunk(_PutBlackThresholdDelegateInstance = _PutBlackThresholdDelegateHook);
                _Thunks[34] = Thunk(_GetSuspiciousDistanceDelegateInstance = _GetSuspiciousDistanceDelegateHook);
                _Thunks[35] = Thunk(_PutSuspiciousDistanceDelegateInstance = _PutSuspiciousDistanceDelegateHook);
                _Thunks[36] = Thunk(_GetAmountOfBlackDelegateInstance = _GetAmountOfBlackDelegateHook);
                _Thunks[37] = Thunk(_GetTrainingDataDelegateInstance = _GetTrainingDataDelegateHook);
                _Thunks[38] = Thunk(_PutTrainingDataDelegateInstance = _PutTrainingDataDelegateHook);
            }

            // The table is built from the first object that reaches this point and shared by all
            // later objects, so its nine native entries come from that first object's native
            // table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 384 bytes is 48 slots of 8 bytes each, which matches the loop bound when
                // pointers are 8 bytes wide.
                var vtable = Marshal.AllocHGlobal(384);
                __ManagedVTables[0] = vtable.ToPointer();

                var original = (nint*) *(nint*) __Instance;
                var slots = (nint*) vtable;
                var thunk = 0;
                // Trace: slots 7 to 10 take thunks 0 to 3, and slots 11 and 12 copy the native
                // pointers. Slot 13 then takes thunk 4, and so on up to slot 47 with thunk 38.
                // Removing the 9 native slots from 48 leaves exactly 39, so thunk never runs past
                // the end of _Thunks.
                for (var slot = 0; slot < 48; slot++)
                {
                    // Slots 0-6, 11 and 12 keep the native implementation.
                    var keepNative = slot < 7 || slot == 11 || slot == 12;
                    // original comes from the object's current table pointer. It is still the
                    // native table here, because the managed table is written into the instance
                    // only after this loop.
                    slots[slot] = keepNative ? original[slot] : (nint) _Thunks[thunk++];
                }
            }

            *(nint*) (__Instance + 0) = (nint) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise two wrappers are equal when they
        /// point at the same native object, even if they are different managed instances.
        /// ReferenceEquals is used so the null checks do not recurse into this operator.
        /// </summary>
        public static bool operator ==(global::FREngine.ICheckmarkBlock obj1, global::FREngine.ICheckmarkBlock obj2)
        {
            var firstNull = ReferenceEquals(obj1, null);
            var secondNull = ReferenceEquals(obj2, null);
            if (firstNull && secondNull)
                return true;
            if (firstNull != secondNull)
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.ICheckmarkBlock obj1, global::FREngine.ICheckmarkBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects of other types. For checkmark blocks it defers to
        /// ==, so the result depends on the native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as global::FREngine.ICheckmarkBlock;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that compare equal under == also get the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
