/*
 * Wraps a native text block object for managed code and lets a managed subclass take its place. An
 * abstract class declares the block's get/put operations and exposes them as properties.
 * Construction either adopts an existing native pointer and leaves its virtual table alone, or
 * allocates an 8-byte native shell, maps it back to the managed object and points it at a shared
 * 44-slot table. That table copies nine entries from the native table and fills the other 35 with
 * function pointers to static hooks; it is built on first use and reused by every later instance.
 * Equality and hashing go by the native pointer, so two wrappers of one native object compare
 * equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Abstract wrapper whose behavior for the text block operations comes entirely from a
    /// subclass; the native object's address lives in __Instance, and whether this object frees it
    /// is tracked by __ownsNativeInstance, both inherited from IBlock.
    /// </summary>
    public abstract class ITextBlock : FREngine.IBlock, IDisposable
    {
        #region Base classes and VTable hooks

        /// <summary>
        /// Each static delegate field holds the delegate whose function pointer fills one _Thunks
        /// slot. A pointer from Marshal.GetFunctionPointerForDelegate stays callable only while its
        /// delegate is alive, so a static field keeps it reachable for as long as native code may
        /// call through the table. The block-wide fields, from this one down to
        /// _GetAsAutoAnalysisBlockDelegateInstance, fill _Thunks indexes 0 to 20 in declaration
        /// order.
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

        #region Interface: FREngine.ITextBlock
        /// <summary>
        /// The text-block fields, from this one down to _PutBusinessCardFieldTypeDelegateInstance,
        /// fill _Thunks indexes 21 to 34 in declaration order; for example, this one fills index
        /// 21, which lands in table slot 30.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetRecognizerParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _PutRecognizerParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetTextDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetAnalysisParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _PutAnalysisParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetTextOrientationDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _PutTextOrientationDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetImageProcessingParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _PutImageProcessingParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BlockRoleEnumPtr _GetBlockRoleDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BlockRoleEnum _PutBlockRoleDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnumPtr _GetBusinessCardFieldTypeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum _PutBusinessCardFieldTypeDelegateInstance;

        /// <summary>
        /// Each abstract member below is what the matching property calls; a subclass decides how
        /// the value is fetched or stored.
        /// </summary>
        public abstract FREngine.RecognizerParams GetRecognizerParams();

        public abstract void PutRecognizerParams(FREngine.RecognizerParams Value);

        public abstract FREngine.IText GetText();

        public abstract FREngine.TextBlockAnalysisParams GetAnalysisParams();

        public abstract void PutAnalysisParams(FREngine.TextBlockAnalysisParams Value);

        public abstract FREngine.ITextOrientation GetTextOrientation();

        public abstract void PutTextOrientation(FREngine.ITextOrientation Value);

        public abstract FREngine.ImageProcessingParams GetImageProcessingParams();

        public abstract void PutImageProcessingParams(FREngine.ImageProcessingParams Value);

        public abstract FREngine.BlockRoleEnum GetBlockRole();

        public abstract void PutBlockRole(FREngine.BlockRoleEnum Value);

        /// <summary>
        /// Expected to take settings from another text block; the shown code gives no rule for a
        /// null argument.
        /// </summary>
        public abstract void CopyFrom(FREngine.ITextBlock From);

        public abstract FREngine.BusinessCardFieldTypeEnum GetBusinessCardFieldType();

        public abstract void PutBusinessCardFieldType(FREngine.BusinessCardFieldTypeEnum Value);
        #endregion

        /// <summary>
        /// Holds one pointer to an unmanaged table of 44 entries, shared by every instance that has
        /// its table replaced; it stays null until the first SetupVTables call that gets past the
        /// early returns.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Holds 35 function pointers to the static hooks, in the same order as the delegate
        /// fields; built once and shared by all instances.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native pointer without allocating anything; skipVTables is handed
        /// unchanged to the ITextBlockInternal constructor.
        /// </summary>
        internal static unsafe ITextBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITextBlockInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload but takes the native layout struct by value.
        /// </summary>
        internal static ITextBlock __CreateInstance(global::FREngine.ITextBlock.__Internal native, bool skipVTables = false)
        {
            return new ITextBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Base construction runs with a null pointer so the base stores nothing, and the pointer
        /// adjustment is set to zero. On a null pointer the constructor returns with no instance.
        /// Otherwise it stores the pointer and records the object's current table pointer in
        /// __OriginalVTables. Because that array is now non-null, any later SetupVTables call
        /// returns at once, so a wrapped native object keeps its own table.
        /// </summary>
        private protected unsafe ITextBlock(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if ((nuint) native == 0u)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) ((nint) __Instance + 0)};
        }

        /// <summary>
        /// Chains to the pointer constructor with null so nothing is recorded, then allocates 8
        /// bytes, the size of __Internal, for the table pointer. The new address is marked as owned
        /// and added to NativeToManagedMap so native-to-managed lookups on that address find this
        /// object. destructorOnly is true only when the runtime type is exactly
        /// FREngine.ITextBlock; a subclass has another full name, so it gets the whole rebuilt
        /// table.
        /// </summary>
        private protected unsafe ITextBlock() : this((void*) null, false)
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITextBlock");
        }

        /// <summary>
        /// Follows the same allocation, ownership and map registration steps as the parameterless
        /// constructor. A null _0 throws ArgumentNullException; its block is copied into
        /// the new one.
        /// </summary>
        private protected unsafe ITextBlock(global::FREngine.ITextBlock _0) : this((void*) null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITextBlock.__Internal*) __Instance) = *((ITextBlock.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITextBlock");
        }

        /// <summary>
        /// Native layout of the object: 8 bytes holding the table pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native entry point imported from the FREngine library with the Cdecl convention; it
            /// takes the instance address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextBlock@@QEAA@XZ")]
            public static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Second native entry point with the same convention; it takes the instance address
            /// plus one more pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextBlock@@QEAA@AEBU0@@Z")]
            public static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #endregion

        /// <summary>
        /// Every property below forwards to its abstract Get/Put pair, so reads and writes follow
        /// the subclass's rules for null or out-of-range values.
        /// </summary>
        public RecognizerParams RecognizerParams
        {
            get
            {
                return GetRecognizerParams();
            }

            set
            {
                PutRecognizerParams(value);
            }
        }

        /// <summary>
        /// Read-only: there is no put operation for the text.
        /// </summary>
        public IText Text
        {
            get
            {
                return GetText();
            }
        }

        public TextBlockAnalysisParams AnalysisParams
        {
            get
            {
                return GetAnalysisParams();
            }

            set
            {
                PutAnalysisParams(value);
            }
        }

        public ITextOrientation TextOrientation
        {
            get
            {
                return GetTextOrientation();
            }

            set
            {
                PutTextOrientation(value);
            }
        }

        public ImageProcessingParams ImageProcessingParams
        {
            get
            {
                return GetImageProcessingParams();
            }

            set
            {
                PutImageProcessingParams(value);
            }
        }

        public BlockRoleEnum BlockRole
        {
            get
            {
                return GetBlockRole();
            }

            set
            {
                PutBlockRole(value);
            }
        }

        public BusinessCardFieldTypeEnum BusinessCardFieldType
        {
            get
            {
                return GetBusinessCardFieldType();
            }

            set
            {
                PutBusinessCardFieldType(value);
            }
        }

        #region Virtual table interop

        /// <summary>
        /// Each hook below is a managed target that native code reaches through a slot of the
        /// rebuilt table. Every hook ignores its arguments and returns 0, the COM success code.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static unsafe int _GetTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockTypeEnum* Result)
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

        private static unsafe int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Result is passed by reference as a string, so marshaling decides what native code sees
        /// for the name; the hook does not assign it.
        /// </summary>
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

        private static unsafe int _GetBlockLayerTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// The two offsets arrive by value, so native code gets nothing back except the return
        /// code.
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

        private static int _GetRecognizerParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutRecognizerParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetTextDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetTextOrientationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutTextOrientationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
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

        /// <summary>
        /// Result arrives as a raw enum pointer, which is why this hook needs unsafe code.
        /// </summary>
        private static unsafe int _GetBlockRoleDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockRoleEnum* Result)
        {
            return 0;
        }

        private static int _PutBlockRoleDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockRoleEnum Value)
        {
            return 0;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static unsafe int _GetBusinessCardFieldTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BusinessCardFieldTypeEnum* Result)
        {
            return 0;
        }

        private static int _PutBusinessCardFieldTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BusinessCardFieldTypeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Swaps the instance's table pointer for the shared managed table. It does nothing if a
        /// table is already recorded, which is the case for every object adopted from a native
        /// pointer and for any repeat call. It runs only after __Instance is set, since it reads
        /// the first 8 bytes there.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A non-null array means the native table has been saved already; returning here also
            // keeps the table from being replaced twice.
            if (__OriginalVTables != null)
                return;
            // The current table pointer is saved before it is overwritten, so the native table can
            // still be reached afterward.
            __OriginalVTables = new void*[]{*(void**) ((nint) __Instance + 0)};
            // When destructorOnly is set, the original table is recorded but the instance keeps
            // it.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The thunks are built once per process. Combining a null delegate field with a method
            // group gives a delegate for that single method, and its function pointer goes into
            // the matching index.
            if (_Thunks == null) {
                _Thunks = new void*[35];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();
                _PutRegionDelegateInstance += _PutRegionDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutRegionDelegateInstance).ToPointer();
                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorDelegateInstance).ToPointer();
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutNameDelegateInstance).ToPointer();
                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetDescriptionDelegateInstance).ToPointer();
                _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutDescriptionDelegateInstance).ToPointer();
                _GetBlockLayerTypeDelegateInstance += _GetBlockLayerTypeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetBlockLayerTypeDelegateInstance).ToPointer();
                _MoveDelegateInstance += _MoveDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_MoveDelegateInstance).ToPointer();
                _GetAsTextBlockDelegateInstance += _GetAsTextBlockDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetAsTextBlockDelegateInstance).ToPointer();
                _GetAsBarcodeBlockDelegateInstance += _GetAsBarcodeBlockDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetAsBarcodeBlockDelegateInstance).ToPointer();
                _GetAsRasterPictureBlockDelegateInstance += _GetAsRasterPictureBlockDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetAsRasterPictureBlockDelegateInstance).ToPointer();
                _GetAsTableBlockDelegateInstance += _GetAsTableBlockDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetAsTableBlockDelegateInstance).ToPointer();
                _GetAsCheckmarkBlockDelegateInstance += _GetAsCheckmarkBlockDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetAsCheckmarkBlockDelegateInstance).ToPointer();
                _GetAsCheckmarkGroupDelegateInstance += _GetAsCheckmarkGroupDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetAsCheckmarkGroupDelegateInstance).ToPointer();
                _GetAsSeparatorBlockDelegateInstance += _GetAsSeparatorBlockDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetAsSeparatorBlockDelegateInstance).ToPointer();
                _GetAsSeparatorGroupDelegateInstance += _GetAsSeparatorGroupDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetAsSeparatorGroupDelegateInstance).ToPointer();
                _GetAsVectorPictureBlockDelegateInstance += _GetAsVectorPictureBlockDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetAsVectorPictureBlockDelegateInstance).ToPointer();
                _GetAsAutoAnalysisBlockDelegateInstance += _GetAsAutoAnalysisBlockDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetAsAutoAnalysisBlockDelegateInstance).ToPointer();
                _GetRecognizerParamsDelegateInstance += _GetRecognizerParamsDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetRecognizerParamsDelegateInstance).ToPointer();
                _PutRecognizerParamsDelegateInstance += _PutRecognizerParamsDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutRecognizerParamsDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetAnalysisParamsDelegateInstance += _GetAnalysisParamsDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetAnalysisParamsDelegateInstance).ToPointer();
                _PutAnalysisParamsDelegateInstance += _PutAnalysisParamsDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutAnalysisParamsDelegateInstance).ToPointer();
                _GetTextOrientationDelegateInstance += _GetTextOrientationDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetTextOrientationDelegateInstance).ToPointer();
                _PutTextOrientationDelegateInstance += _PutTextOrientationDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutTextOrientationDelegateInstance).ToPointer();
                _GetImageProcessingParamsDelegateInstance += _GetImageProcessingParamsDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetImageProcessingParamsDelegateInstance).ToPointer();
                _PutImageProcessingParamsDelegateInstance += _PutImageProcessingParamsDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutImageProcessingParamsDelegateInstance).ToPointer();
                _GetBlockRoleDelegateInstance += _GetBlockRoleDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetBlockRoleDelegateInstance).ToPointer();
                _PutBlockRoleDelegateInstance += _PutBlockRoleDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_PutBlockRoleDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetBusinessCardFieldTypeDelegateInstance += _GetBusinessCardFieldTypeDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetBusinessCardFieldTypeDelegateInstance).ToPointer();
                _PutBusinessCardFieldTypeDelegateInstance += _PutBusinessCardFieldTypeDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_PutBusinessCardFieldTypeDelegateInstance).ToPointer();
            }
            // The shared table is built from the table of whichever instance first gets here, and
            // later instances reuse it unchanged. It has 352 / 8 = 44 slots. Slots 0 to 6 and 11
            // to 12 are copied from the native table, so calls through them still run native code.
            // _Thunks[0..3] go to slots 7 to 10, and _Thunks[4..34] go to slots 13 to 43. For
            // example, _Thunks[4] lands in slot 13 and _Thunks[34] in slot 43. After the build,
            // the instance's first 8 bytes are pointed at this table.
            if (__ManagedVTables == null) {
                __ManagedVTables = new void*[1];
                // 352 bytes of 8-byte pointers gives 44 slots, one more than the highest slot
                // index written, 43.
                int numVTables = 352 / 8;
                // AllocHGlobal memory is not moved by the garbage collector, so the address native
                // code stores stays valid.
                var __managedVTable = Marshal.AllocHGlobal(numVTables * 8);
                __ManagedVTables[0] = __managedVTable.ToPointer();
                *(void**)((nint)__managedVTable + 0) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 0);
                *(void**)((nint)__managedVTable + 1 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 1 * 8);
                *(void**)((nint)__managedVTable + 2 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 2 * 8);
                *(void**)((nint)__managedVTable + 3 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 3 * 8);
                *(void**)((nint)__managedVTable + 4 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 4 * 8);
                *(void**)((nint)__managedVTable + 5 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 5 * 8);
                *(void**)((nint)__managedVTable + 6 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 6 * 8);
                *(void**)((nint)__managedVTable + 7 * 8) = _Thunks[0];
                *(void**)((nint)__managedVTable + 8 * 8) = _Thunks[1];
                *(void**)((nint)__managedVTable + 9 * 8) = _Thunks[2];
                *(void**)((nint)__managedVTable + 10 * 8) = _Thunks[3];
                *(void**)((nint)__managedVTable + 11 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 11 * 8);
                *(void**)((nint)__managedVTable + 12 * 8) = *(void**) ((nint)(*(nint*)((global::System.IntPtr) __Instance + 0)) + 12 * 8);
                *(void**)((nint)__managedVTable + 13 * 8) = _Thunks[4];
                *(void**)((nint)__managedVTable + 14 * 8) = _Thunks[5];
                *(void**)((nint)__managedVTable + 15 * 8) = _Thunks[6];
                *(void**)((nint)__managedVTable + 16 * 8) = _Thunks[7];
                *(void**)((nint)__managedVTable + 17 * 8) = _Thunks[8];
                *(void**)((nint)__managedVTable + 18 * 8) = _Thunks[9];
                *(void**)((nint)__managedVTable + 19 * 8) = _Thunks[10];
                *(void**)((nint)__managedVTable + 20 * 8) = _Thunks[11];
                *(void**)((nint)__managedVTable + 21 * 8) = _Thunks[12];
                *(void**)((nint)__managedVTable + 22 * 8) = _Thunks[13];
                *(void**)((nint)__managedVTable + 23 * 8) = _Thunks[14];
                *(void**)((nint)__managedVTable + 24 * 8) = _Thunks[15];
                *(void**)((nint)__managedVTable + 25 * 8) = _Thunks[16];
                *(void**)((nint)__managedVTable + 26 * 8) = _Thunks[17];
                *(void**)((nint)__managedVTable + 27 * 8) = _Thunks[18];
                *(void**)((nint)__managedVTable + 28 * 8) = _Thunks[19];
                *(void**)((nint)__managedVTable + 29 * 8) = _Thunks[20];
                *(void**)((nint)__managedVTable + 30 * 8) = _Thunks[21];
                *(void**)((nint)__managedVTable + 31 * 8) = _Thunks[22];
                *(void**)((nint)__managedVTable + 32 * 8) = _Thunks[23];
                *(void**)((nint)__managedVTable + 33 * 8) = _Thunks[24];
                *(void**)((nint)__managedVTable + 34 * 8) = _Thunks[25];
                *(void**)((nint)__managedVTable + 35 * 8) = _Thunks[26];
                *(void**)((nint)__managedVTable + 36 * 8) = _Thunks[27];
                *(void**)((nint)__managedVTable + 37 * 8) = _Thunks[28];
                *(void**)((nint)__managedVTable + 38 * 8) = _Thunks[29];
                *(void**)((nint)__managedVTable + 39 * 8) = _Thunks[30];
                *(void**)((nint)__managedVTable + 40 * 8) = _Thunks[31];
                *(void**)((nint)__managedVTable + 41 * 8) = _Thunks[32];
                *(void**)((nint)__managedVTable + 42 * 8) = _Thunks[33];
                *(void**)((nint)__managedVTable + 43 * 8) = _Thunks[34];
            }
            *(void**)((global::System.IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal. Otherwise the result depends only on the
        /// native address: two separate wrappers made by __CreateInstance for the same pointer
        /// compare equal, while two objects from the parameterless constructor each hold their own
        /// allocation and differ.
        /// </summary>
        public static bool operator==(ITextBlock obj1, ITextBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return (obj1.__Instance == obj2.__Instance);
        }

        /// <summary>
        /// Defined as the negation of ==, so the null rules match exactly.
        /// </summary>
        public static bool operator!=(ITextBlock obj1, ITextBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any non-ITextBlock object, null included, gives false; otherwise the operator ==
        /// comparison of native addresses decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var ptr = obj as ITextBlock;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native address, so objects that compare equal through == share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion
    }
}
