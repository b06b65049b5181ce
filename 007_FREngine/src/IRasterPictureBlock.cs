/*
 * Wraps a native picture-block object in an abstract managed class whose colour type, copy and
 * layer-type operations are supplied by subclasses. A wrapper is either built around an existing
 * native pointer through __CreateInstance, which records the object's current method table, or
 * allocated by a managed constructor, which also registers itself in NativeToManagedMap and calls
 * SetupVTables. SetupVTables builds, once per process, a 34-slot replacement method table that
 * keeps some native entries, points the rest at static managed hooks, and then writes that table
 * into the instance's first pointer. The thunk and table arrays are static and shared by every
 * instance, while each wrapper keeps its own record of the table it started with. Equality and
 * hashing go by the wrapped native address, not by the managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Abstract, so a subclass must supply GetColorType, PutColorType, CopyFrom and
    /// SetBlockLayerType before any instance can exist.
    /// </summary>
    public unsafe abstract class IRasterPictureBlock : global::FREngine.IBlock, global::System.IDisposable
    {
        /// <summary>
        /// Holds the one replacement method table built by SetupVTables, allocated with
        /// AllocHGlobal and filled from the first instance that gets hooked; every later instance
        /// is pointed at the same table.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers to the 25 managed hooks, indexed 0 to 24 in the order SetupVTables
        /// registers them; that index decides which table slot each hook lands in, so reordering
        /// the registrations moves hooks into the wrong slots.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Both accessors forward to the abstract pair below, so reading or writing ColorType runs
        /// whatever the subclass supplies.
        /// </summary>
        public ImageColorTypeEnum ColorType
        {
            get
            {
                return GetColorType();
            }
            set
            {
                PutColorType(value);
            }
        }

        /// <summary>
        /// Each hook's delegate is kept in a static field because a pointer from
        /// Marshal.GetFunctionPointerForDelegate stays callable only while its delegate is alive;
        /// without the field the collector could free the delegate while native code still holds
        /// the pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook takes the native object pointer first, then the method's own arguments, and
        /// returns an int, so its shape matches the slot it is placed in.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

        private static int _GetTypeDelegateHook(IntPtr __instance, global::FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

        private static int _PutRegionDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static int _GetBackgroundColorDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

        private static int _GetNameDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

        private static int _PutNameDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        private static int _GetDescriptionDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;

        private static int _GetBlockLayerTypeDelegateHook(IntPtr __instance, global::FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

        private static int _MoveDelegateHook(IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

        private static int _GetAsTextBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

        private static int _GetAsBarcodeBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

        private static int _GetAsRasterPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

        private static int _GetAsTableBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

        private static int _GetAsCheckmarkBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

        private static int _GetAsCheckmarkGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

        private static int _GetAsSeparatorBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

        private static int _GetAsSeparatorGroupDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

        private static int _GetAsVectorPictureBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr _GetColorTypeDelegateInstance;

        private static int _GetColorTypeDelegateHook(IntPtr __instance, global::FREngine.ImageColorTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Supplies the value the ColorType getter returns to managed callers.
        /// </summary>
        public abstract ImageColorTypeEnum GetColorType();

        private static Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnum _PutColorTypeDelegateInstance;

        private static int _PutColorTypeDelegateHook(IntPtr __instance, global::FREngine.ImageColorTypeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Receives the value assigned through the ColorType setter.
        /// </summary>
        public abstract void PutColorType(ImageColorTypeEnum Value);

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Takes another wrapper as the source; how a null source is handled is up to the subclass.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.IRasterPictureBlock From);

        private static Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum _SetBlockLayerTypeDelegateInstance;

        private static int _SetBlockLayerTypeDelegateHook(IntPtr __instance, global::FREngine.BlockLayerTypeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Subclass-supplied setter for the layer type; no managed getter pairs with it here.
        /// </summary>
        public abstract void SetBlockLayerType(BlockLayerTypeEnum Value);

        /// <summary>
        /// Wraps an existing native pointer in an IRasterPictureBlockInternal, passing skipVTables
        /// through unchanged. Two calls on the same pointer give two distinct objects that still
        /// compare equal, since equality uses the address.
        /// </summary>
        internal static IRasterPictureBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IRasterPictureBlockInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native layout struct by value.
        /// </summary>
        internal static IRasterPictureBlock __CreateInstance(global::FREngine.IRasterPictureBlock.__Internal native, bool skipVTables = false)
        {
            return new IRasterPictureBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the method-table pointer at
        /// offset 0, which is why a pointer to the object can be read as a pointer to its table.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to the native default-constructor export in the FREngine library by its exact
            /// decorated name with the Cdecl convention; it takes the memory to construct in and
            /// returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRasterPictureBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy-constructor export the same way, taking the destination memory
            /// and the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRasterPictureBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Installs the managed method table on __Instance. It first saves the instance's current
        /// table pointer in __OriginalVTables so the native entries can still be found; with
        /// destructorOnly it stops there. As its last step it writes the shared table's address
        /// into the instance's first 8 bytes, so calls made through the object dispatch through
        /// that table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Returns at once when the table was already recorded, so a wrapper built from an
            // existing pointer, whose constructor fills this field, is never re-hooked, and a
            // second call never overwrites the saved original.
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[] {
                (void*)*(IntPtr*)__Instance,
            };
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Built once per process; every later instance reuses these same pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[25];
                // += on a still-null field yields a delegate holding just this hook, which is then
                // turned into a callable function pointer.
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
                _GetColorTypeDelegateInstance += _GetColorTypeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetColorTypeDelegateInstance).ToPointer();
                _PutColorTypeDelegateInstance += _PutColorTypeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutColorTypeDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SetBlockLayerTypeDelegateInstance += _SetBlockLayerTypeDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_SetBlockLayerTypeDelegateInstance).ToPointer();
            }
            // The table is 272 bytes, which is 34 pointers of 8 bytes. Slots 0 to 6 (offsets 0 to
            // 48) and 11 to 12 (offsets 88 and 96) are copied from the instance's current table,
            // so those calls still reach native code. The other 25 take thunks 0 to 24 in order:
            // offset 56 is slot 7 and gets thunk 0, and offset 104 is slot 13 and gets thunk 4.
            // Because the table is filled only once, the copied entries come from whichever
            // instance is hooked first.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(272);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(((IntPtr) (*(void**)__Instance) + 0));
                *(void**)(vfptr0 + 8) = *(void**)(((IntPtr) (*(void**)__Instance) + 8));
                *(void**)(vfptr0 + 16) = *(void**)(((IntPtr) (*(void**)__Instance) + 16));
                *(void**)(vfptr0 + 24) = *(void**)(((IntPtr) (*(void**)__Instance) + 24));
                *(void**)(vfptr0 + 32) = *(void**)(((IntPtr) (*(void**)__Instance) + 32));
                *(void**)(vfptr0 + 40) = *(void**)(((IntPtr) (*(void**)__Instance) + 40));
                *(void**)(vfptr0 + 48) = *(void**)(((IntPtr) (*(void**)__Instance) + 48));
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = *(void**)(((IntPtr) (*(void**)__Instance) + 88));
                *(void**)(vfptr0 + 96) = *(void**)(((IntPtr) (*(void**)__Instance) + 96));
                *(void**)(vfptr0 + 104) = _Thunks[4];
                *(void**)(vfptr0 + 112) = _Thunks[5];
                *(void**)(vfptr0 + 120) = _Thunks[6];
                *(void**)(vfptr0 + 128) = _Thunks[7];
                *(void**)(vfptr0 + 136) = _Thunks[8];
                *(void**)(vfptr0 + 144) = _Thunks[9];
                *(void**)(vfptr0 + 152) = _Thunks[10];
                *(void**)(vfptr0 + 160) = _Thunks[11];
                *(void**)(vfptr0 + 168) = _Thunks[12];
                *(void**)(vfptr0 + 176) = _Thunks[13];
                *(void**)(vfptr0 + 184) = _Thunks[14];
                *(void**)(vfptr0 + 192) = _Thunks[15];
                *(void**)(vfptr0 + 200) = _Thunks[16];
                *(void**)(vfptr0 + 208) = _Thunks[17];
                *(void**)(vfptr0 + 216) = _Thunks[18];
                *(void**)(vfptr0 + 224) = _Thunks[19];
                *(void**)(vfptr0 + 232) = _Thunks[20];
                *(void**)(vfptr0 + 240) = _Thunks[21];
                *(void**)(vfptr0 + 248) = _Thunks[22];
                *(void**)(vfptr0 + 256) = _Thunks[23];
                *(void**)(vfptr0 + 264) = _Thunks[24];
            }
            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Wrapping constructor. With a null pointer it leaves __Instance unset and returns;
        /// otherwise it stores the address and records the current table, which also makes any
        /// later SetupVTables call return early. __PointerAdjustment stays 0 because the object
        /// starts at the given address.
        /// </summary>
        private protected IRasterPictureBlock(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {
                (void*)*(IntPtr*)__Instance,
            };
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 8 bytes, of unmanaged memory and marks the
        /// wrapper as its owner. It registers the wrapper in NativeToManagedMap before hooking, so
        /// a pointer coming back from native code can be mapped to this object.
        /// </summary>
        private protected IRasterPictureBlock() : 
            this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRasterPictureBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes destructorOnly as true only when the runtime type's full name is exactly
            // FREngine.IRasterPictureBlock; any subclass with a different full name gets the full
            // managed table.
            SetupVTables(GetType().FullName == "FREngine.IRasterPictureBlock");
        }

        /// <summary>
        /// Performs the same allocation, ownership and registration as the parameterless
        /// constructor.
        /// </summary>
        private protected IRasterPictureBlock(IRasterPictureBlock _0) : 
            this((void*) null)
        {
            // _0 must be non-null because it stands for a C++ reference; a null one raises
            // ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRasterPictureBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IRasterPictureBlock");
        }

        /// <summary>
        /// Compares wrappers by identity of the native object rather than of the managed instance.
        /// </summary>
        public static bool operator==(IRasterPictureBlock obj1, IRasterPictureBlock obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // The two null tests differ only when exactly one side is null, and such a pair is
            // unequal.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            // With both sides non-null, the wrapped addresses decide: two wrappers built over the
            // same pointer are equal even though they are different objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IRasterPictureBlock obj1, IRasterPictureBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null, or anything that is not an IRasterPictureBlock, is unequal; everything else defers
        /// to operator==, so the address rule applies here too.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var __obj = obj as IRasterPictureBlock;
            return __obj != null && __obj == this;
        }

        /// <summary>
        /// Hashes the native address, matching Equals so that equal wrappers always share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
