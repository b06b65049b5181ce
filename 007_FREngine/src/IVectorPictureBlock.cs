/*
 * Wraps a native vector picture block so that managed code can answer some of its calls.
 * Construction either adopts an existing native pointer or allocates a small native object.
 * SetupVTables then replaces that object's method-table pointer with a table shared by all
 * instances, whose slots either keep the native entries or point at managed hooks. The hook
 * delegates are turned into function pointers once and stored in _Thunks, and those pointers are
 * copied into the one table held in __ManagedVTables. Equality and hashing compare the wrapped
 * native address, not the managed object.
 */
namespace FREngine
{
    #region Dependencies

    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    #endregion

    public unsafe abstract class IVectorPictureBlock : IBlock, IDisposable
    {
        #region Virtual table and hooks

        /// <summary>
        /// Each static delegate field holds the delegate whose function pointer goes into the
        /// shared table. A pointer from Marshal.GetFunctionPointerForDelegate stays callable only
        /// while its delegate is alive, and keeping the delegate in a static field keeps it
        /// reachable for the life of the process.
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

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum _SetBlockLayerTypeDelegateInstance;

        /// <summary>
        /// Holds one method table shared by every instance. The first instance that gets past the
        /// early returns in SetupVTables builds it from its own native table, and later instances
        /// reuse it unchanged.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Holds the native-callable pointers for the 22 hooks, at indexes 0 to 21. They are filled
        /// once and read when the shared table is built.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Each hook's signature matches its delegate type one for one. It receives the native
        /// object pointer as __instance and returns an int status to the native caller, here 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetTypeDelegateHook(IntPtr __instance, BlockTypeEnum* Result)
        {
            return 0;
        }

        private static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _PutRegionDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        private static int _GetBackgroundColorDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetNameDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutNameDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetDescriptionDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutDescriptionDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetBlockLayerTypeDelegateHook(IntPtr __instance, BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        private static int _MoveDelegateHook(IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static int _GetAsTextBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsBarcodeBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsRasterPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsTableBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsCheckmarkBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsCheckmarkGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsSeparatorBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsSeparatorGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsVectorPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _SetBlockLayerTypeDelegateHook(IntPtr __instance, BlockLayerTypeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Points this object at the shared managed table. Once __OriginalVTables is set, the
        /// method does nothing more for this instance. With destructorOnly set to true, it only
        /// records the native table and leaves the object's table pointer as it was.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // The first pointer-sized word of the native object is its method-table pointer.
            // Saving it before the swap keeps the engine's own table reachable from this wrapper.
            __OriginalVTables = new void*[] { *(void**)__Instance };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunks are built only once for the class, by whichever instance arrives first;
            // every later instance reuses the same pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[22];

                // Adding a method group to a null delegate field produces a delegate for that hook
                // alone. Each pair of lines sets a _Thunks index, not a table slot; the slot
                // mapping happens when the table is filled below.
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

                _SetBlockLayerTypeDelegateInstance += _SetBlockLayerTypeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_SetBlockLayerTypeDelegateInstance).ToPointer();
            }

            // Like the thunks, the shared table is built only once. Its copied slots therefore
            // come from whichever instance's native table was seen first.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // The table has 31 slots of 8 bytes, one 64-bit pointer each. Slot i either copies
                // the native entry at byte offset i*8 or takes a thunk. Slots 0–6 and 11–12 keep
                // the native entries, slots 7–10 take thunks 0–3, and slots 13–30 take thunks
                // 4–21, so 9 copied slots plus 22 thunks fill all 31. For example, slot 11 reads
                // offset 88, which is 11*8. After filling, the object's own table pointer is set
                // to this table.
                var vfptr0 = (void**)Marshal.AllocHGlobal(31 * 8);
                __ManagedVTables[0] = vfptr0;
                *(vfptr0 + 0) = *(void**)(new IntPtr(*(void**)__Instance) + 0);
                *(vfptr0 + 1) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 8);
                *(vfptr0 + 2) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 16);
                *(vfptr0 + 3) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 24);
                *(vfptr0 + 4) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 32);
                *(vfptr0 + 5) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 40);
                *(vfptr0 + 6) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 48);
                *(vfptr0 + 7) = _Thunks[0];
                *(vfptr0 + 8) = _Thunks[1];
                *(vfptr0 + 9) = _Thunks[2];
                *(vfptr0 + 10) = _Thunks[3];
                *(vfptr0 + 11) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 88);
                *(vfptr0 + 12) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 96);
                *(vfptr0 + 13) = _Thunks[4];
                *(vfptr0 + 14) = _Thunks[5];
                *(vfptr0 + 15) = _Thunks[6];
                *(vfptr0 + 16) = _Thunks[7];
                *(vfptr0 + 17) = _Thunks[8];
                *(vfptr0 + 18) = _Thunks[9];
                *(vfptr0 + 19) = _Thunks[10];
                *(vfptr0 + 20) = _Thunks[11];
                *(vfptr0 + 21) = _Thunks[12];
                *(vfptr0 + 22) = _Thunks[13];
                *(vfptr0 + 23) = _Thunks[14];
                *(vfptr0 + 24) = _Thunks[15];
                *(vfptr0 + 25) = _Thunks[16];
                *(vfptr0 + 26) = _Thunks[17];
                *(vfptr0 + 27) = _Thunks[18];
                *(vfptr0 + 28) = _Thunks[19];
                *(vfptr0 + 29) = _Thunks[20];
                *(vfptr0 + 30) = _Thunks[21];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// Subclasses must implement this; it is the only abstract member declared here.
        /// </summary>
        public abstract void SetBlockLayerType(BlockLayerTypeEnum Value);

        #endregion

        #region Instance creation

        /// <summary>
        /// Wraps an existing native pointer without allocating. The new modifier hides the
        /// inherited static factory of the same name, so a call through this type returns an
        /// IVectorPictureBlock.
        /// </summary>
        internal static new IVectorPictureBlock __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IVectorPictureBlockInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Builds the wrapper from an __Internal value rather than from a raw pointer.
        /// </summary>
        internal static IVectorPictureBlock __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IVectorPictureBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// This is the adopting constructor, which passes null and false to the base. A null
        /// pointer returns straight away, leaving __Instance for the allocating constructors below
        /// to set. A non-null pointer has its table recorded but not replaced, so calls through
        /// that object still reach its native entries.
        /// </summary>
        private protected IVectorPictureBlock(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // An offset of 0 means __Instance is used as the object's start address with no
            // adjustment.
            __PointerAdjustment = 0;

            if (native == null)
                return;

            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        private protected IVectorPictureBlock()
            : this((void*) null)
        {
            // Allocates sizeof(__Internal) bytes, which is 8 (room for the one table pointer), and
            // marks the memory as owned by this wrapper. Registering it in NativeToManagedMap ties
            // the native address back to this object.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IVectorPictureBlock. Any other type name gets the full managed table
            // installed.
            SetupVTables(GetType().FullName == "FREngine.IVectorPictureBlock");
        }

        private protected IVectorPictureBlock(IVectorPictureBlock _0)
            : this((void*) null)
        {
            // The argument stands for a C++ reference, so null is rejected with
            // ArgumentNullException. Allocation and map registration run only after this
            // check.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? IntPtr.Zero : _0.__Instance;
            *((IVectorPictureBlock.__Internal*) __Instance) = *((IVectorPictureBlock.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IVectorPictureBlock");
        }

        #endregion

        /// <summary>
        /// Mirrors the native layout: 8 bytes holding only the method-table pointer at offset 0.
        /// This is why sizeof(__Internal) sizes the allocations above and why __Instance can be
        /// read through a void** cast.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native constructor from the FREngine library by its exported symbol
            /// name, using the Cdecl convention. The instance address is passed as the first
            /// argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IVectorPictureBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imports the native copy constructor the same way. It takes the target address and
            /// the source object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IVectorPictureBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #region Equality

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address; one null
        /// and one non-null gives false. For example, two objects made by __CreateInstance over the
        /// same pointer compare equal even though they are distinct managed objects.
        /// </summary>
        public static bool operator==(IVectorPictureBlock obj1, IVectorPictureBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if ((ReferenceEquals(obj1, null)) != (ReferenceEquals(obj2, null)))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the null rules are the same.
        /// </summary>
        public static bool operator!=(IVectorPictureBlock obj1, IVectorPictureBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not an IVectorPictureBlock. The same
        /// reference returns true at once. Anything else falls through to the address comparison in
        /// ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as IVectorPictureBlock;
            if (ReferenceEquals(other, null))
                return false;

            if (ReferenceEquals(this, other))
                return true;

            return this == other;
        }

        /// <summary>
        /// Hashes the native address, the same value == compares, so wrappers that are equal always
        /// get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion
    }
}
