/*
 * Wraps a native separator-line layout object for managed code. The class is abstract, and its
 * properties forward to abstract Get/Put methods that subclasses implement. Static factories wrap
 * an existing native pointer, while the protected constructors allocate a native instance owned by
 * the wrapper. For a managed subclass, SetupVTables copies the instance's native method table into
 * one 43-slot table shared by all instances, places function pointers to 34 static hook delegates
 * into it, and stores that table's address in the instance. Equality and hashing go by native
 * address, and the static delegate, thunk and table arrays are filled once and reused by every
 * later instance.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Being abstract, it is only ever created as a subclass: the factories below return
    /// ISeparatorBlockInternal, and managed subclasses get the substituted table through the
    /// parameterless or copy constructor.
    /// </summary>
    public unsafe abstract class ISeparatorBlock : IBlock, IDisposable
    {
        #region Virtual table interop

        /// <summary>
        /// Each static delegate field keeps its hook delegate reachable for the life of the
        /// process. The function pointer taken from it in SetupVTables is only valid while the
        /// delegate is alive, and native code may call through the table at any time.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        /// <summary>
        /// Hook signatures mirror the native slots: native is the instance pointer the caller
        /// passes as its object, Result is where an output goes, and the int return is handed back
        /// to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Pointer-typed outputs such as BlockTypeEnum* give the native caller its value through an
        /// address it supplies, not through a return value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;
        private static int _GetTypeDelegateHook(IntPtr native, BlockTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;
        private static int _GetRegionDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;
        private static int _PutRegionDelegateHook(IntPtr native, IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;
        private static int _GetBackgroundColorDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        /// <summary>
        /// For the += in SetupVTables to compile, each hook's parameter list must match its
        /// delegate type exactly; ref string and string here pair with the charPtrPtr and charPtr
        /// delegates.
        /// </summary>
        private static int _GetNameDelegateHook(IntPtr native, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;
        private static int _PutNameDelegateHook(IntPtr native, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;
        private static int _GetDescriptionDelegateHook(IntPtr native, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;
        private static int _PutDescriptionDelegateHook(IntPtr native, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;
        private static int _GetBlockLayerTypeDelegateHook(IntPtr native, BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Move takes both deltas by value, so this slot has no output pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;
        private static int _MoveDelegateHook(IntPtr native, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;
        private static int _GetAsTextBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;
        private static int _GetAsBarcodeBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;
        private static int _GetAsRasterPictureBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;
        private static int _GetAsTableBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;
        private static int _GetAsCheckmarkBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;
        private static int _GetAsCheckmarkGroupDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;
        private static int _GetAsSeparatorBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;
        private static int _GetAsSeparatorGroupDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;
        private static int _GetAsVectorPictureBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;
        private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr native, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Separator-specific hooks begin here; their thunks, 21 through 33, go to table slots 30
        /// through 42.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_SeparatorTypeEnumPtr _GetSeparatorTypeDelegateInstance;
        private static int _GetSeparatorTypeDelegateHook(IntPtr native, FREngine.SeparatorTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_SeparatorTypeEnum _PutSeparatorTypeDelegateInstance;
        private static int _PutSeparatorTypeDelegateHook(IntPtr native, FREngine.SeparatorTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetStartPointXDelegateInstance;
        private static int _GetStartPointXDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutStartPointXDelegateInstance;
        private static int _PutStartPointXDelegateHook(IntPtr native, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetStartPointYDelegateInstance;
        private static int _GetStartPointYDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutStartPointYDelegateInstance;
        private static int _PutStartPointYDelegateHook(IntPtr native, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetEndPointXDelegateInstance;
        private static int _GetEndPointXDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutEndPointXDelegateInstance;
        private static int _PutEndPointXDelegateHook(IntPtr native, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetEndPointYDelegateInstance;
        private static int _GetEndPointYDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutEndPointYDelegateInstance;
        private static int _PutEndPointYDelegateHook(IntPtr native, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPreciseWidthDelegateInstance;
        private static int _GetPreciseWidthDelegateHook(IntPtr native, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPreciseWidthDelegateInstance;
        private static int _PutPreciseWidthDelegateHook(IntPtr native, int Value)
        {
            return 0;
        }

        /// <summary>
        /// From arrives as a raw native pointer to the other object; this hook fills the last table
        /// slot, 42.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static int _CopyFromDelegateHook(IntPtr native, IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// __ManagedVTables holds the one substituted table, allocated with AllocHGlobal and shared
        /// by every instance; _Thunks holds the 34 hook function pointers in the order they are
        /// written into that table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// With destructorOnly, only the instance's original table is recorded, and the method
        /// returns before the instance's table pointer is replaced.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // A non-null __OriginalVTables means this instance's table was already recorded (the
            // wrapping constructor sets it whenever native is non-null), so a repeat call does
            // nothing and cannot save the substituted table in place of the original.
            if (__OriginalVTables != null)
                return;

            // Saves the table pointer currently held in the first 8 bytes of the instance before
            // the last line of this method overwrites it.
            __OriginalVTables = new void*[]
            {
                (void*) *(IntPtr*) ((IntPtr) __Instance + 0)
            };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Only the first instance to get here fills this array; later instances reuse the same
            // function pointers, so the shared table points to the same hooks for everyone.
            if (_Thunks == null)
            {
                // 34 entries: 4 hooks for slots 7 to 10, then 30 hooks for slots 13 to 42.
                _Thunks = new void*[34];

                // The field is still null on the single pass through this block, so += leaves it
                // holding just this one hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // The pointer leads to a runtime-made stub that invokes the delegate; it stays
                // usable as long as the delegate kept in the static field is alive.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(
                    _GetApplicationDelegateInstance).ToPointer();

                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(
                    _GetTypeDelegateInstance).ToPointer();

                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(
                    _GetRegionDelegateInstance).ToPointer();

                _PutRegionDelegateInstance += _PutRegionDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(
                    _PutRegionDelegateInstance).ToPointer();

                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(
                    _GetBackgroundColorDelegateInstance).ToPointer();

                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(
                    _GetNameDelegateInstance).ToPointer();

                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(
                    _PutNameDelegateInstance).ToPointer();

                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(
                    _GetDescriptionDelegateInstance).ToPointer();

                _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(
                    _PutDescriptionDelegateInstance).ToPointer();

                _GetBlockLayerTypeDelegateInstance += _GetBlockLayerTypeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(
                    _GetBlockLayerTypeDelegateInstance).ToPointer();

                _MoveDelegateInstance += _MoveDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(
                    _MoveDelegateInstance).ToPointer();

                _GetAsTextBlockDelegateInstance += _GetAsTextBlockDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsTextBlockDelegateInstance).ToPointer();

                _GetAsBarcodeBlockDelegateInstance += _GetAsBarcodeBlockDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsBarcodeBlockDelegateInstance).ToPointer();

                _GetAsRasterPictureBlockDelegateInstance += _GetAsRasterPictureBlockDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsRasterPictureBlockDelegateInstance).ToPointer();

                _GetAsTableBlockDelegateInstance += _GetAsTableBlockDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsTableBlockDelegateInstance).ToPointer();

                _GetAsCheckmarkBlockDelegateInstance += _GetAsCheckmarkBlockDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsCheckmarkBlockDelegateInstance).ToPointer();

                _GetAsCheckmarkGroupDelegateInstance += _GetAsCheckmarkGroupDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsCheckmarkGroupDelegateInstance).ToPointer();

                _GetAsSeparatorBlockDelegateInstance += _GetAsSeparatorBlockDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsSeparatorBlockDelegateInstance).ToPointer();

                _GetAsSeparatorGroupDelegateInstance += _GetAsSeparatorGroupDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsSeparatorGroupDelegateInstance).ToPointer();

                _GetAsVectorPictureBlockDelegateInstance += _GetAsVectorPictureBlockDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsVectorPictureBlockDelegateInstance).ToPointer();

                _GetAsAutoAnalysisBlockDelegateInstance += _GetAsAutoAnalysisBlockDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(
                    _GetAsAutoAnalysisBlockDelegateInstance).ToPointer();

                _GetSeparatorTypeDelegateInstance += _GetSeparatorTypeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(
                    _GetSeparatorTypeDelegateInstance).ToPointer();

                _PutSeparatorTypeDelegateInstance += _PutSeparatorTypeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(
                    _PutSeparatorTypeDelegateInstance).ToPointer();

                _GetStartPointXDelegateInstance += _GetStartPointXDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(
                    _GetStartPointXDelegateInstance).ToPointer();

                _PutStartPointXDelegateInstance += _PutStartPointXDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(
                    _PutStartPointXDelegateInstance).ToPointer();

                _GetStartPointYDelegateInstance += _GetStartPointYDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(
                    _GetStartPointYDelegateInstance).ToPointer();

                _PutStartPointYDelegateInstance += _PutStartPointYDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(
                    _PutStartPointYDelegateInstance).ToPointer();

                _GetEndPointXDelegateInstance += _GetEndPointXDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(
                    _GetEndPointXDelegateInstance).ToPointer();

                _PutEndPointXDelegateInstance += _PutEndPointXDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(
                    _PutEndPointXDelegateInstance).ToPointer();

                _GetEndPointYDelegateInstance += _GetEndPointYDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(
                    _GetEndPointYDelegateInstance).ToPointer();

                _PutEndPointYDelegateInstance += _PutEndPointYDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(
                    _PutEndPointYDelegateInstance).ToPointer();

                _GetPreciseWidthDelegateInstance += _GetPreciseWidthDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(
                    _GetPreciseWidthDelegateInstance).ToPointer();

                _PutPreciseWidthDelegateInstance += _PutPreciseWidthDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(
                    _PutPreciseWidthDelegateInstance).ToPointer();

                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(
                    _CopyFromDelegateInstance).ToPointer();

            }

            // Built once, from the table of the first instance to reach this point; the entries
            // copied from that instance then serve all later instances too.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 43 slots of 8 bytes: indexes 0 through 42 give 43 × 8 = 344 bytes.
                var vfptr0 = (void**) Marshal.AllocHGlobal(344).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slot i is read from the original table at byte offset i × 8, so slot 0 comes
                // from offset 0 and slot 6 from offset 48; slots 0 to 6 keep the native entries.
                vfptr0[0] = *(void**) (*(IntPtr*) __Instance + 0);
                vfptr0[1] = *(void**) (*(IntPtr*) __Instance + 0 + 8);
                vfptr0[2] = *(void**) (*(IntPtr*) __Instance + 0 + 16);
                vfptr0[3] = *(void**) (*(IntPtr*) __Instance + 0 + 24);
                vfptr0[4] = *(void**) (*(IntPtr*) __Instance + 0 + 32);
                vfptr0[5] = *(void**) (*(IntPtr*) __Instance + 0 + 40);
                vfptr0[6] = *(void**) (*(IntPtr*) __Instance + 0 + 48);
                // Slots 7 to 10 take the GetApplication, GetType, GetRegion and PutRegion hooks,
                // in that order.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                // Slots 11 and 12, read at offsets 88 and 96 (11 × 8 and 12 × 8), keep their
                // native entries; no hook goes there.
                vfptr0[11] = *(void**) (*(IntPtr*) __Instance + 0 + 88);
                vfptr0[12] = *(void**) (*(IntPtr*) __Instance + 0 + 96);
                // From slot 13 on, slot n receives _Thunks[n − 9]: slot 13 gets _Thunks[4], the
                // background-color getter hook, and slot 42 gets _Thunks[33], the CopyFrom hook.
                vfptr0[13] = _Thunks[4];
                vfptr0[14] = _Thunks[5];
                vfptr0[15] = _Thunks[6];
                vfptr0[16] = _Thunks[7];
                vfptr0[17] = _Thunks[8];
                vfptr0[18] = _Thunks[9];
                vfptr0[19] = _Thunks[10];
                vfptr0[20] = _Thunks[11];
                vfptr0[21] = _Thunks[12];
                vfptr0[22] = _Thunks[13];
                vfptr0[23] = _Thunks[14];
                vfptr0[24] = _Thunks[15];
                vfptr0[25] = _Thunks[16];
                vfptr0[26] = _Thunks[17];
                vfptr0[27] = _Thunks[18];
                vfptr0[28] = _Thunks[19];
                vfptr0[29] = _Thunks[20];
                // Slots 30 to 42 hold the separator entries: type, start X, start Y, end X, end Y
                // and precise width, each as getter then setter, and CopyFrom last.
                vfptr0[30] = _Thunks[21];
                vfptr0[31] = _Thunks[22];
                vfptr0[32] = _Thunks[23];
                vfptr0[33] = _Thunks[24];
                vfptr0[34] = _Thunks[25];
                vfptr0[35] = _Thunks[26];
                vfptr0[36] = _Thunks[27];
                vfptr0[37] = _Thunks[28];
                vfptr0[38] = _Thunks[29];
                vfptr0[39] = _Thunks[30];
                vfptr0[40] = _Thunks[31];
                vfptr0[41] = _Thunks[32];
                vfptr0[42] = _Thunks[33];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Subclasses implement these Get/Put pairs; the properties below call them and add no
        /// checks of their own.
        /// </summary>
        public unsafe abstract SeparatorTypeEnum GetSeparatorType();

        public unsafe abstract void PutSeparatorType(SeparatorTypeEnum Value);

        public unsafe abstract int GetStartPointX();

        public unsafe abstract void PutStartPointX(int Value);

        public unsafe abstract int GetStartPointY();

        public unsafe abstract void PutStartPointY(int Value);

        public unsafe abstract int GetEndPointX();

        public unsafe abstract void PutEndPointX(int Value);

        public unsafe abstract int GetEndPointY();

        public unsafe abstract void PutEndPointY(int Value);

        public unsafe abstract int GetPreciseWidth();

        public unsafe abstract void PutPreciseWidth(int Value);

        /// <summary>
        /// Takes another wrapper; an implementation reaches its native object through that wrapper.
        /// </summary>
        public unsafe abstract void CopyFrom(ISeparatorBlock From);

        /// <summary>
        /// Wraps an existing native pointer; skipVTables is passed on unchanged to
        /// ISeparatorBlockInternal.
        /// </summary>
        internal static ISeparatorBlock __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ISeparatorBlockInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the __Internal struct by value, passed as is to ISeparatorBlockInternal.
        /// </summary>
        internal static ISeparatorBlock __CreateInstance(ISeparatorBlock.__Internal native, bool skipVTables = false)
        {
            return new ISeparatorBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Passes a null pointer to the base constructor and sets the instance itself. With native
        /// null, as the other two constructors pass, it stops after zeroing the pointer adjustment
        /// and leaves __Instance for the caller to assign.
        /// </summary>
        private protected ISeparatorBlock(void* native, bool skipVTables = false)
            : base((void*) 0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the table here makes any later SetupVTables call on this wrapper return at
            // once, so a wrapped native object keeps its own table.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Creates a native instance owned by this wrapper: sizeof(__Internal) is 8 bytes, room for
        /// the table pointer alone.
        /// </summary>
        private protected ISeparatorBlock() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ISeparatorBlock.__Internal));
            // Marks the native memory as allocated by this wrapper rather than by native code.
            __ownsNativeInstance = true;
            // Registering the address lets code that holds only the native pointer find this
            // managed object.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly the base
            // class name; any subclass, having a different name, gets the full substituted table.
            SetupVTables(GetType().FullName == "FREngine.ISeparatorBlock");
        }

        /// <summary>
        /// Copy-constructor form: allocates and registers a new native instance as the
        /// parameterless one does, and requires _0 to be non-null.
        /// </summary>
        private protected ISeparatorBlock(ISeparatorBlock _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ISeparatorBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ISeparatorBlock.__Internal*) __Instance) = *((ISeparatorBlock.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ISeparatorBlock");
        }

        #region Properties

        /// <summary>
        /// Each property is a thin pass-through: reading calls the Get method and writing calls the
        /// Put method of the subclass.
        /// </summary>
        public SeparatorTypeEnum SeparatorType
        {
            get => GetSeparatorType();

            set => PutSeparatorType(value);
        }

        /// <summary>
        /// Coordinates are plain ints; nothing here orders start and end or checks their range.
        /// </summary>
        public int StartPointX
        {
            get => GetStartPointX();

            set => PutStartPointX(value);
        }

        public int StartPointY
        {
            get => GetStartPointY();

            set => PutStartPointY(value);
        }

        public int EndPointX
        {
            get => GetEndPointX();

            set => PutEndPointX(value);
        }

        public int EndPointY
        {
            get => GetEndPointY();

            set => PutEndPointY(value);
        }

        /// <summary>
        /// Same pattern as the coordinates: a bare int with no scaling or validation in this class.
        /// </summary>
        public int PreciseWidth
        {
            get => GetPreciseWidth();

            set => PutPreciseWidth(value);
        }

        #endregion

        /// <summary>
        /// Equality goes by native address, not by object reference, so two wrappers made for the
        /// same pointer compare equal. Two nulls are equal; a null and a non-null are not.
        /// </summary>
        public static bool operator==(ISeparatorBlock obj1, ISeparatorBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // True only when exactly one side is null, because the both-null case already
            // returned; this keeps the next line from dereferencing null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ISeparatorBlock obj1, ISeparatorBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an ISeparatorBlock gives null from the as cast and so false;
        /// otherwise operator== compares native addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            var ptr = obj as ISeparatorBlock;
            return (object) ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under operator== also hash the
        /// same.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Native layout of the object: just the 8-byte table pointer at offset 0, which is why the
        /// constructors allocate sizeof(__Internal) bytes and SetupVTables writes the table address
        /// there.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound by the exact entry point string with Cdecl; if the library has no export of
            /// that name, the runtime throws EntryPointNotFoundException on the first call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISeparatorBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Takes the instance to set up and _0, a second native instance, both as raw pointers.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISeparatorBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }
    }
}
