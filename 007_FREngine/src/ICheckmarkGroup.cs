/*
 * Wraps a native checkbox-group object so managed code can read and change it, and lets managed
 * subclasses stand in for the native object's methods. The constructors either adopt an existing
 * native pointer or allocate an owned one-pointer block and register it in NativeToManagedMap. On
 * the allocating path, SetupVTables builds, once per process, 32 static callback thunks and a
 * shared 41-slot function table, then points the instance's first field at that table. Properties
 * and the indexer only forward to abstract Get/Put methods that subclasses implement. Equality and
 * hashing go by the wrapped native address, not by wrapper identity.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>Meta class ICheckmarkGroup.</summary>
    public abstract unsafe class ICheckmarkGroup : IBlock, IDisposable
    {
        /// <summary>
        /// Native layout is a single pointer at offset 0, the function-table pointer, so sizeof
        /// gives 8 and the allocating constructors reserve exactly that many bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal new unsafe struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry in the FREngine library, called with the Cdecl convention
            /// on the instance memory passed in.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkGroup@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native entry taking the instance memory and a second pointer _0, by the same Cdecl
            /// convention.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICheckmarkGroup@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Adopts an existing native object without taking ownership; the base is given null so
        /// that only this constructor sets __Instance.
        /// </summary>
        private protected ICheckmarkGroup(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            // With a null pointer nothing is recorded, which leaves __OriginalVTables unset so a
            // later SetupVTables call on this instance can still run.
            if (native == null)
                return;
            __Instance  = (IntPtr) native;
            // Recording the current table pointer here makes any later SetupVTables call return at
            // its first check, so an adopted object keeps its own function table.
            __OriginalVTables = new void*[] {
                (void*) ((__Internal*) native)->vfptr_IUnknown
            };
        }

        private protected ICheckmarkGroup()
            : this((void*) null, false)
        {
            // Reserves 8 bytes, the size of __Internal; this wrapper owns the block, as the next
            // line records.
            __Instance = Marshal.AllocHGlobal(sizeof(ICheckmarkGroup.__Internal));
            __ownsNativeInstance = true;
            // Registering the pointer lets a native address be mapped back to this managed
            // wrapper.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name equals
            // "FREngine.ICheckmarkGroup"; with true, SetupVTables records the table pointer and
            // installs no thunks.
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkGroup");
        }

        private protected ICheckmarkGroup(ICheckmarkGroup _0)
            : this((void*) null, false)
        {
            // A null argument throws ArgumentNullException before any native memory is reserved
            // or registered.
            var ____arg0_ptr = _0 is null ? throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).") : _0.__Instance;
            *((ICheckmarkGroup.__Internal*) __Instance) = *((ICheckmarkGroup.__Internal*) ____arg0_ptr);
            __Instance = Marshal.AllocHGlobal(sizeof(ICheckmarkGroup.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICheckmarkGroup");
        }

        /// <summary>
        /// IndexerName makes the indexer compile under the name Element, and every read goes
        /// through the abstract GetElement, not Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public FREngine.ICheckmarkBlock this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }
                
        /// <summary>
        /// Each read calls GetCount again, so nothing is cached on the managed side.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Reads and writes go straight to the abstract Get/Put pair; no range check, and no check
        /// against MinimumCheckedInGroup, is made here.
        /// </summary>
        public int MaximumCheckedInGroup
        {
            get
            {
                return GetMaximumCheckedInGroup();
            }

            set
            {
                PutMaximumCheckedInGroup(value);
            }
        }

        /// <summary>
        /// Forwarded unchanged like the maximum; a value larger than MaximumCheckedInGroup is
        /// passed through as given.
        /// </summary>
        public int MinimumCheckedInGroup
        {
            get
            {
                return GetMinimumCheckedInGroup();
            }

            set
            {
                PutMinimumCheckedInGroup(value);
            }
        }

        /// <summary>
        /// Each static delegate field keeps its hook reachable for as long as native code may call
        /// the function pointer made from it, since a function pointer alone does not keep the
        /// delegate alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook in this class has the same shape: it takes the native instance pointer plus
        /// the slot's arguments, returns 0 and writes nothing to its output argument.
        /// </summary>
        private static int _GetApplicationDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

        private static unsafe int _GetTypeDelegateHook(System.IntPtr __instance, FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

        private static int _PutRegionDelegateHook(System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static unsafe int _GetBackgroundColorDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

        private static int _GetNameDelegateHook(System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

        private static int _PutNameDelegateHook(System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        private static int _GetDescriptionDelegateHook(System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;

        private static unsafe int _GetBlockLayerTypeDelegateHook(System.IntPtr __instance, FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Hook for the Move slot, which receives the two offsets DeltaX and DeltaY as plain ints.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

        private static int _MoveDelegateHook(System.IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

        private static int _GetAsTextBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

        private static int _GetAsBarcodeBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

        private static int _GetAsRasterPictureBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

        private static int _GetAsTableBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

        private static int _GetAsCheckmarkBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

        private static int _GetAsCheckmarkGroupDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

        private static int _GetAsSeparatorBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

        private static int _GetAsSeparatorGroupDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

        private static int _GetAsVectorPictureBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Subclasses supply the element lookup; the Element indexer relies on it for every read.
        /// </summary>
        public  abstract FREngine.ICheckmarkBlock GetElement(int Index);

        private static int _GetElementDelegateHook(System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }
    
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Returns the engine's own IEnumerator type, not System.Collections.IEnumerator, so this
        /// class does not support foreach through that interface.
        /// </summary>
        public abstract FREngine.IEnumerator GetEnumerator();

        private static int _GetEnumeratorDelegateHook(System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        public abstract int GetCount();

        private static unsafe int _GetCountDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// A second index accessor, separate from GetElement; the indexer does not call it.
        /// </summary>
        public abstract FREngine.ICheckmarkBlock Item(int Index);

        private static int _ItemDelegateHook(System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        public abstract void DeleteAt(int Index);

        private static int _DeleteAtDelegateHook(System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        public abstract void DeleteAll();

        private static int _DeleteAllDelegateHook(System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr_IntPtr _AddNewDelegateInstance;

        /// <summary>
        /// BlockRegion is optional and defaults to null; the new block is placed at Position.
        /// </summary>
        public abstract FREngine.ICheckmarkBlock AddNew(int Position, FREngine.IRegion BlockRegion = null);

        private static int _AddNewDelegateHook(System.IntPtr __instance, int Position, global::System.IntPtr BlockRegion, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetMaximumCheckedInGroupDelegateInstance;

        public abstract int GetMaximumCheckedInGroup();

        private static unsafe int _GetMaximumCheckedInGroupDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutMaximumCheckedInGroupDelegateInstance;

        public abstract void PutMaximumCheckedInGroup(int Value);

        private static int _PutMaximumCheckedInGroupDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetMinimumCheckedInGroupDelegateInstance;

        public abstract int GetMinimumCheckedInGroup();

        private static unsafe int _GetMinimumCheckedInGroupDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutMinimumCheckedInGroupDelegateInstance;

        public abstract void PutMinimumCheckedInGroup(int Value);

        private static int _PutMinimumCheckedInGroupDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so every instance that installs thunks shares one managed
        /// function table and one set of thunks.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Order matters: the original table pointer must be saved before the instance's first
        /// field is overwritten, and the thunks must exist before the shared table is filled. After
        /// this method runs, the instance's first field points at __ManagedVTables[0].
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A second call on the same instance, or a call after the adopting constructor
            // recorded a table, returns here and leaves the instance unchanged.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) ((__Internal*) __Instance)->vfptr_IUnknown };
            // With destructorOnly the instance keeps the table it already points to; only the
            // saved pointer changes.
            if (destructorOnly)
                return;
            // Thunks are built once, on the first instance that gets this far, and reused
            // afterwards.
            lock (__VTablesLock) {
            if (_Thunks == null) {
                // One entry for each of the 32 hook methods, in the order they are declared above.
                _Thunks = new void*[32];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Turns the delegate into a native-callable pointer; the delegate stays in its
                // static field so the pointer does not outlive its target.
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
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
                _GetMaximumCheckedInGroupDelegateInstance += _GetMaximumCheckedInGroupDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetMaximumCheckedInGroupDelegateInstance).ToPointer();
                _PutMaximumCheckedInGroupDelegateInstance += _PutMaximumCheckedInGroupDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutMaximumCheckedInGroupDelegateInstance).ToPointer();
                _GetMinimumCheckedInGroupDelegateInstance += _GetMinimumCheckedInGroupDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetMinimumCheckedInGroupDelegateInstance).ToPointer();
                _PutMinimumCheckedInGroupDelegateInstance += _PutMinimumCheckedInGroupDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_PutMinimumCheckedInGroupDelegateInstance).ToPointer();
            }
            // Built once and shared; later instances only take a pointer to this table.
            if (__ManagedVTables == null) {
                __ManagedVTables = new void*[1];
                // 41 slots of 8 bytes: indices 0 through 40 inclusive give 41 × 8 = 328.
                var vfptr0 = (void**) Marshal.AllocHGlobal(328).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 through 6 are copied from the table the instance currently points to, so
                // these calls keep their existing targets.
                vfptr0[0] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[0];
                vfptr0[1] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[1];
                vfptr0[2] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[2];
                vfptr0[3] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[3];
                vfptr0[4] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[4];
                vfptr0[5] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[5];
                vfptr0[6] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[6];
                // Thunks 0 to 3 fill slots 7 to 10, so thunk k goes to slot k + 7; for example
                // _Thunks[2] lands in slot 9.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                // Slots 11 and 12 keep their targets from the current table as well, which shifts
                // the rest of the thunks by two.
                vfptr0[11] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[11];
                vfptr0[12] = ((void**) ((void*) *(global::System.IntPtr*) __Instance))[12];
                // From here on thunk k goes to slot k + 9: _Thunks[4] lands in slot 13,
                // _Thunks[21] for GetElement in slot 30, and _Thunks[31] in slot 40, the last one.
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
            }
            ((__Internal*) __Instance)->vfptr_IUnknown = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Wraps a native address in the concrete subclass; skipVTables is passed on unchanged.
        /// </summary>
        internal static ICheckmarkGroup __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICheckmarkGroupInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Takes the native layout by value rather than by address and passes it to the subclass's
        /// matching constructor.
        /// </summary>
        internal static ICheckmarkGroup __CreateInstance(ICheckmarkGroup.__Internal native, bool skipVTables = false)
        {
            return new ICheckmarkGroupInternal(native, skipVTables);
        }

        /// <summary>
        /// Two nulls compare equal, one null against a non-null compares unequal, and otherwise two
        /// wrappers are equal when they hold the same native address.
        /// </summary>
        public static unsafe bool operator ==(ICheckmarkGroup obj1, ICheckmarkGroup obj2)
        {
            if (((object) obj1) == null && ((object) obj2) == null) {
                return true;
            }
            if (((object) obj1 == null) != ((object) obj2 == null)) {
                return false;
            }
            // Two different wrapper objects around the same native pointer therefore compare as
            // equal.
            return obj1.__Instance == obj2.__Instance;
        }

        public static unsafe bool operator !=(ICheckmarkGroup obj1, ICheckmarkGroup obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object of another type gives null from the cast and so returns false; otherwise this
        /// falls back to the pointer comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var inst = obj as ICheckmarkGroup;
            return inst != (ICheckmarkGroup) null && inst == this;
        }

        /// <summary>
        /// Hashing the native address keeps GetHashCode consistent with ==, so wrappers of the same
        /// object land in the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
