/*
 * Wraps a native barcode-block object whose first pointer-sized word is its vtable pointer, and
 * lets a managed subclass swap that table so native calls reach managed hooks. Public properties
 * forward to abstract Get and Put methods that each subclass implements. A subclass constructor
 * allocates an 8-byte native instance, registers it in NativeToManagedMap and calls SetupVTables.
 * Once per process, SetupVTables builds 36 function pointers from static hook delegates and a
 * 45-slot table that mixes them with slots copied from the first recorded table, then points the
 * instance at that table. Wrapping an existing native pointer only records its table and leaves it
 * in place. Equality and hashing go by the native pointer.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Abstract, so instances are either subclasses built with the protected constructors or the
    /// IBarcodeBlockInternal objects that __CreateInstance returns for existing native pointers.
    /// </summary>
    public unsafe abstract class IBarcodeBlock : FREngine.IBlock, IDisposable
    {
        /// <summary>
        /// Native layout of the object: 8 bytes holding only the vtable pointer; the constructors
        /// use its size for the unmanaged allocation.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The constructors and SetupVTables read this word as the original vtable, and
            /// SetupVTables overwrites it with the managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imported with cdecl from the native FREngine library; it takes an instance address
            /// and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBarcodeBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Like ctor, but with a second pointer argument after the instance address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBarcodeBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Each abstract member is supplied by a subclass; the matching public property below calls
        /// it on every access without caching, so a getter's cost and side effects repeat on each
        /// read.
        /// </summary>
        public abstract FREngine.ImageProcessingParams GetImageProcessingParams();
        
        /// <summary>
        /// Setter half of the ImageProcessingParams property; whatever the caller assigns, null
        /// included, reaches the subclass with no check here.
        /// </summary>
        public abstract void PutImageProcessingParams(FREngine.ImageProcessingParams Value);
        
        public abstract FREngine.BarcodeParams GetBarcodeParams();
        
        public abstract void PutBarcodeParams(FREngine.BarcodeParams Value);
        
        /// <summary>
        /// Read-only, because BarcodeType has no Put counterpart, unlike BarcodeParams and
        /// BarcodeText.
        /// </summary>
        public abstract FREngine.BarcodeTypeEnum GetBarcodeType();
        
        public abstract FREngine.IBarcodeText GetBarcodeText();
        
        public abstract void PutBarcodeText(FREngine.IBarcodeText Value);
        
        public abstract FREngine.BarcodeSupplementTypeEnum GetSupplementType();
        
        public abstract string GetSupplementValue();
        
        public abstract string GetText();
        
        /// <summary>
        /// No property wraps this; callers invoke it directly with another block.
        /// </summary>
        public abstract void CopyFrom(FREngine.IBarcodeBlock From);
        
        public abstract FREngine.IText GetEditableText();
        
        /// <summary>
        /// These three back read-only int properties; any range rules for index, count and id
        /// belong to the subclass.
        /// </summary>
        public abstract int GetQrCodeSequenceIndex();
        
        public abstract int GetQrCodeSequenceCount();
        
        public abstract int GetQrCodeSequenceId();
        
        /// <summary>
        /// Static so the delegate stays reachable for the life of the process; native code calls it
        /// through the function pointer SetupVTables stores in _Thunks[0], which lands in vtable
        /// slot 7.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook receives the native instance address first and, for getters, a pointer or
        /// reference for the result; the int it returns goes back to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 1, vtable slot 8.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

        private static int _GetTypeDelegateHook(global::System.IntPtr __instance,
            FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 2, vtable slot 9.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 3, vtable slot 10; slots 11 and 12 keep the entries copied from the original
        /// table, so no thunk covers them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

        private static int _PutRegionDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 4, vtable slot 13; from here on, thunk index n lands in slot n + 9.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int*
            Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 5, slot 14.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string
            Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 6, slot 15.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

        private static int _PutNameDelegateHook(global::System.IntPtr __instance,
            string Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 7, slot 16.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        private static int _GetDescriptionDelegateHook(global::System.IntPtr __instance, ref
            string Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 8, slot 17.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(global::System.IntPtr __instance,
            string Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 9, slot 18.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr
            _GetBlockLayerTypeDelegateInstance;

        private static int _GetBlockLayerTypeDelegateHook(global::System.IntPtr __instance,
            FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 10, slot 19; besides the instance address, the hook takes two int offsets.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

        private static int _MoveDelegateHook(global::System.IntPtr __instance, int DeltaX, int
            DeltaY)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunks 11 to 20 fill slots 20 to 29 with the GetAs conversions in declaration order,
        /// starting here with thunk 11.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

        private static int _GetAsTextBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 12, slot 21.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

        private static int _GetAsBarcodeBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 13, slot 22.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

        private static int _GetAsRasterPictureBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 14, slot 23.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

        private static int _GetAsTableBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 15, slot 24.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

        private static int _GetAsCheckmarkBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 16, slot 25.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

        private static int _GetAsCheckmarkGroupDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 17, slot 26.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

        private static int _GetAsSeparatorBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 18, slot 27.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

        private static int _GetAsSeparatorGroupDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 19, slot 28.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

        private static int _GetAsVectorPictureBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 20, slot 29, the last of the GetAs conversions.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 21, slot 30: the first barcode-specific hook; these run through thunk 35 in the
        /// same order as the abstract methods above.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr
            _GetImageProcessingParamsDelegateInstance;

        private static int _GetImageProcessingParamsDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 22, slot 31.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr
            _PutImageProcessingParamsDelegateInstance;

        private static int _PutImageProcessingParamsDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 23, slot 32.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetBarcodeParamsDelegateInstance;

        private static int _GetBarcodeParamsDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 24, slot 33.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutBarcodeParamsDelegateInstance;

        private static int _PutBarcodeParamsDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 25, slot 34.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_BarcodeTypeEnumPtr
            _GetBarcodeTypeDelegateInstance;

        private static int _GetBarcodeTypeDelegateHook(global::System.IntPtr __instance,
            FREngine.BarcodeTypeEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 26, slot 35.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetBarcodeTextDelegateInstance;

        private static int _GetBarcodeTextDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 27, slot 36.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutBarcodeTextDelegateInstance;

        private static int _PutBarcodeTextDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 28, slot 37.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_BarcodeSupplementTypeEnumPtr
            _GetSupplementTypeDelegateInstance;

        private static int _GetSupplementTypeDelegateHook(global::System.IntPtr __instance,
            FREngine.BarcodeSupplementTypeEnum* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 29, slot 38.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetSupplementValueDelegateInstance;

        private static int _GetSupplementValueDelegateHook(global::System.IntPtr __instance, ref
            string Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 30, slot 39.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;

        private static int _GetTextDelegateHook(global::System.IntPtr __instance, ref string
            Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 31, slot 40.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr From)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 32, slot 41.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEditableTextDelegateInstance;

        private static int _GetEditableTextDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 33, slot 42.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetQrCodeSequenceIndexDelegateInstance;

        private static int _GetQrCodeSequenceIndexDelegateHook(global::System.IntPtr __instance,
            int* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 34, slot 43.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetQrCodeSequenceCountDelegateInstance;

        private static int _GetQrCodeSequenceCountDelegateHook(global::System.IntPtr __instance,
            int* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Thunk 35, slot 44, the last entry of the 45-slot table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetQrCodeSequenceIdDelegateInstance;

        private static int _GetQrCodeSequenceIdDelegateHook(global::System.IntPtr __instance,
            int* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// One managed vtable shared by every instance; the first SetupVTables call that gets past
        /// the destructorOnly check builds it, and it is never rebuilt.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// The 36 hook function pointers, indexed in the order the delegate fields are declared;
        /// built once and shared.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The property wrappers only forward: a get calls the Get method and a set calls the Put
        /// method, so overriding those two changes both.
        /// </summary>
        public FREngine.ImageProcessingParams ImageProcessingParams
        {
            get => GetImageProcessingParams();
            
            set => PutImageProcessingParams(value);
        }
        
        public FREngine.BarcodeParams BarcodeParams
        {
            get => GetBarcodeParams();
            
            set => PutBarcodeParams(value);
        }
        
        public FREngine.BarcodeTypeEnum BarcodeType => GetBarcodeType();
        
        public FREngine.IBarcodeText BarcodeText
        {
            get => GetBarcodeText();
            
            set => PutBarcodeText(value);
        }
        
        public FREngine.BarcodeSupplementTypeEnum SupplementType => GetSupplementType();
        
        public string SupplementValue => GetSupplementValue();
        
        public string Text => GetText();
        
        /// <summary>
        /// EditableText returns an IText object while Text returns a string; both come straight
        /// from their abstract getters.
        /// </summary>
        public FREngine.IText EditableText => GetEditableText();
        
        public int QrCodeSequenceIndex => GetQrCodeSequenceIndex();
        
        public int QrCodeSequenceCount => GetQrCodeSequenceCount();
        
        public int QrCodeSequenceId => GetQrCodeSequenceId();

        /// <summary>
        /// The new modifier hides the base class's static of the same name; because this class is
        /// abstract, the pointer is wrapped in IBarcodeBlockInternal instead.
        /// </summary>
        internal new static IBarcodeBlock __CreateInstance(global::System.IntPtr native,
            bool skipVTables = false)
        {
            return new IBarcodeBlockInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the overload above, but built from a copied __Internal struct value rather than
        /// an address.
        /// </summary>
        internal new static IBarcodeBlock __CreateInstance(
            FREngine.IBarcodeBlock.__Internal native, bool skipVTables = false)
        {
            return new IBarcodeBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing native object: the base gets a null pointer, and this constructor sets
        /// __Instance itself.
        /// </summary>
        private protected unsafe IBarcodeBlock(void* native, bool skipVTables = false) : base((void*) 0,
            false)
        {
            __PointerAdjustment = 0;
            // A null pointer leaves __Instance and __OriginalVTables unset here; the two other
            // constructors chain through this path and then allocate their own instance.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the native object and keeps it as the original
            // vtable; because that is now non-null, a later SetupVTables call returns at once and
            // the native table stays in place.
            __OriginalVTables = new void*[1] {(void*)*(nint*)(((IntPtr*)__Instance.ToPointer() + 0))};
        }
        
        /// <summary>
        /// Builds a fresh native instance for a managed subclass.
        /// </summary>
        private protected unsafe IBarcodeBlock() : this((void*) null)
        {
            // Allocates sizeof(__Internal), 8 bytes, of unmanaged memory, room for the vtable
            // pointer only; __ownsNativeInstance marks the wrapper as its owner.
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IBarcodeBlock.__Internal));
            __ownsNativeInstance = true;
            // Registers the address so code holding the native pointer can find this managed
            // object.
            NativeToManagedMap[__Instance] = this;
            // The argument is true only when the runtime type is exactly FREngine.IBarcodeBlock;
            // any subclass has a different full name, so subclasses get the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IBarcodeBlock");
        }
        
        /// <summary>
        /// Does the same allocation and registration as the parameterless constructor, for a
        /// subclass built from another block; a null block throws ArgumentNullException.
        /// </summary>
        private protected unsafe IBarcodeBlock(FREngine.IBarcodeBlock _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(FREngine.IBarcodeBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___0 = _0.__Instance;
            *((IBarcodeBlock.__Internal*) __Instance) = *((IBarcodeBlock.__Internal*) ___0);
            SetupVTables(GetType().FullName == "FREngine.IBarcodeBlock");
        }
        
        /// <summary>
        /// Installs the managed vtable on this instance; a true destructorOnly stops after the
        /// original table is recorded.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // If an original table is already recorded, this instance wraps an existing native
            // object or was set up before, so nothing is replaced.
            if (__OriginalVTables != null)
                return;
            
            // Saves the instance's current first word; slots 0 to 6, 11 and 12 of the managed
            // table are copied from the table it points at.
            __OriginalVTables = new void*[1] {(void*)*(nint*)(((IntPtr*)__Instance.ToPointer() + 0))};
            // With destructorOnly set, the instance keeps its own first word and no hooks are
            // built.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Only the first instance that reaches this point builds the thunks; later instances
            // reuse the same 36 pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[36];
                // Using += on a still-null static delegate field yields a delegate for the hook,
                // and the field keeps that delegate alive so the pointer taken from it stays
                // callable by native code.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Marshal.GetFunctionPointerForDelegate gives a pointer native code can call;
                // ToPointer turns it into the void* that the thunk array stores.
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
                _GetImageProcessingParamsDelegateInstance += _GetImageProcessingParamsDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetImageProcessingParamsDelegateInstance).ToPointer();
                _PutImageProcessingParamsDelegateInstance += _PutImageProcessingParamsDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutImageProcessingParamsDelegateInstance).ToPointer();
                _GetBarcodeParamsDelegateInstance += _GetBarcodeParamsDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetBarcodeParamsDelegateInstance).ToPointer();
                _PutBarcodeParamsDelegateInstance += _PutBarcodeParamsDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_PutBarcodeParamsDelegateInstance).ToPointer();
                _GetBarcodeTypeDelegateInstance += _GetBarcodeTypeDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetBarcodeTypeDelegateInstance).ToPointer();
                _GetBarcodeTextDelegateInstance += _GetBarcodeTextDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetBarcodeTextDelegateInstance).ToPointer();
                _PutBarcodeTextDelegateInstance += _PutBarcodeTextDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutBarcodeTextDelegateInstance).ToPointer();
                _GetSupplementTypeDelegateInstance += _GetSupplementTypeDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetSupplementTypeDelegateInstance).ToPointer();
                _GetSupplementValueDelegateInstance += _GetSupplementValueDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetSupplementValueDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetEditableTextDelegateInstance += _GetEditableTextDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetEditableTextDelegateInstance).ToPointer();
                _GetQrCodeSequenceIndexDelegateInstance += _GetQrCodeSequenceIndexDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetQrCodeSequenceIndexDelegateInstance).ToPointer();
                _GetQrCodeSequenceCountDelegateInstance += _GetQrCodeSequenceCountDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetQrCodeSequenceCountDelegateInstance).ToPointer();
                _GetQrCodeSequenceIdDelegateInstance += _GetQrCodeSequenceIdDelegateHook;
                // Index 35 is the last entry; adding a hook means growing the array of 36 and
                // placing the new entry in the vtable block below.
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetQrCodeSequenceIdDelegateInstance).ToPointer();
            }
            // Built once from whichever instance gets here first, then shared; after this block,
            // the instance's first word is always set to the managed table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 360 bytes is 45 pointer slots of 8 bytes, indices 0 to 44: slots 0 to 6, 11 and
                // 12 are copied from the original table, slots 7 to 10 get thunks 0 to 3, and
                // slots 13 to 44 get thunks 4 to 35, so slot 44 holds the QR sequence id hook.
                var vfptr0 = Marshal.AllocHGlobal(360);
                // Stored before the slots are filled, and the instance is finally pointed at this
                // same address.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((IntPtr*) vfptr0)[0] = ((IntPtr*) this.__OriginalVTables[0])[0];
                ((IntPtr*) vfptr0)[1] = ((IntPtr*) this.__OriginalVTables[0])[1];
                ((IntPtr*) vfptr0)[2] = ((IntPtr*) this.__OriginalVTables[0])[2];
                ((IntPtr*) vfptr0)[3] = ((IntPtr*) this.__OriginalVTables[0])[3];
                ((IntPtr*) vfptr0)[4] = ((IntPtr*) this.__OriginalVTables[0])[4];
                ((IntPtr*) vfptr0)[5] = ((IntPtr*) this.__OriginalVTables[0])[5];
                ((IntPtr*) vfptr0)[6] = ((IntPtr*) this.__OriginalVTables[0])[6];
                ((IntPtr*) vfptr0)[7] = (IntPtr) _Thunks[0];
                ((IntPtr*) vfptr0)[8] = (IntPtr) _Thunks[1];
                ((IntPtr*) vfptr0)[9] = (IntPtr) _Thunks[2];
                ((IntPtr*) vfptr0)[10] = (IntPtr) _Thunks[3];
                ((IntPtr*) vfptr0)[11] = ((IntPtr*) this.__OriginalVTables[0])[11];
                ((IntPtr*) vfptr0)[12] = ((IntPtr*) this.__OriginalVTables[0])[12];
                ((IntPtr*) vfptr0)[13] = (IntPtr) _Thunks[4];
                ((IntPtr*) vfptr0)[14] = (IntPtr) _Thunks[5];
                ((IntPtr*) vfptr0)[15] = (IntPtr) _Thunks[6];
                ((IntPtr*) vfptr0)[16] = (IntPtr) _Thunks[7];
                ((IntPtr*) vfptr0)[17] = (IntPtr) _Thunks[8];
                ((IntPtr*) vfptr0)[18] = (IntPtr) _Thunks[9];
                ((IntPtr*) vfptr0)[19] = (IntPtr) _Thunks[10];
                ((IntPtr*) vfptr0)[20] = (IntPtr) _Thunks[11];
                ((IntPtr*) vfptr0)[21] = (IntPtr) _Thunks[12];
                ((IntPtr*) vfptr0)[22] = (IntPtr) _Thunks[13];
                ((IntPtr*) vfptr0)[23] = (IntPtr) _Thunks[14];
                ((IntPtr*) vfptr0)[24] = (IntPtr) _Thunks[15];
                ((IntPtr*) vfptr0)[25] = (IntPtr) _Thunks[16];
                ((IntPtr*) vfptr0)[26] = (IntPtr) _Thunks[17];
                ((IntPtr*) vfptr0)[27] = (IntPtr) _Thunks[18];
                ((IntPtr*) vfptr0)[28] = (IntPtr) _Thunks[19];
                ((IntPtr*) vfptr0)[29] = (IntPtr) _Thunks[20];
                ((IntPtr*) vfptr0)[30] = (IntPtr) _Thunks[21];
                ((IntPtr*) vfptr0)[31] = (IntPtr) _Thunks[22];
                ((IntPtr*) vfptr0)[32] = (IntPtr) _Thunks[23];
                ((IntPtr*) vfptr0)[33] = (IntPtr) _Thunks[24];
                ((IntPtr*) vfptr0)[34] = (IntPtr) _Thunks[25];
                ((IntPtr*) vfptr0)[35] = (IntPtr) _Thunks[26];
                ((IntPtr*) vfptr0)[36] = (IntPtr) _Thunks[27];
                ((IntPtr*) vfptr0)[37] = (IntPtr) _Thunks[28];
                ((IntPtr*) vfptr0)[38] = (IntPtr) _Thunks[29];
                ((IntPtr*) vfptr0)[39] = (IntPtr) _Thunks[30];
                ((IntPtr*) vfptr0)[40] = (IntPtr) _Thunks[31];
                ((IntPtr*) vfptr0)[41] = (IntPtr) _Thunks[32];
                ((IntPtr*) vfptr0)[42] = (IntPtr) _Thunks[33];
                ((IntPtr*) vfptr0)[43] = (IntPtr) _Thunks[34];
                ((IntPtr*) vfptr0)[44] = (IntPtr) _Thunks[35];
            }
            }
            *(void**) __Instance = __ManagedVTables[0];
        }
        
        /// <summary>
        /// Compares native addresses, not managed references, so two wrappers of one native object
        /// are equal.
        /// </summary>
        public static bool operator==(IBarcodeBlock obj1, IBarcodeBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // Comparing the two negations with != works as exclusive or: exactly one null gives
            // false, so the address comparison below never sees a null operand.
            if (!ReferenceEquals(obj1, null) != !ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined through == so the two operators always agree.
        /// </summary>
        public static bool operator!=(IBarcodeBlock obj1, IBarcodeBlock obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as cast yields null for any other type, so only IBarcodeBlock instances can be
            // equal.
            var ret = obj as IBarcodeBlock;
            // Uses the overloaded == above, so the result rests on __Instance equality.
            return ret != null && ret == this;
        }

        /// <summary>
        /// Hashes the same address that equality compares, so equal wrappers share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
