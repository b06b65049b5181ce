/*
 * Wraps a native separator-group object in an abstract managed class. Subclasses supply the
 * element, count, enumerator, delete and add operations, and the indexer and Count forward to
 * GetElement and GetCount. A constructor either adopts an existing native pointer or allocates an
 * 8-byte native block that the wrapper owns and registers in NativeToManagedMap. SetupVTables
 * records the object's original vtable pointer and builds one shared 37-slot replacement table:
 * nine entries are copied from the native table and the rest point to static hook methods. It then
 * writes that table into the object's first word. Equality and hashing compare the native address,
 * not the managed reference.
 */
#pragma warning disable CS1591

namespace FREngine
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// A collection of ISeparatorBlock elements.
    /// </summary>
    public abstract unsafe class ISeparatorGroup : FREngine.IBlock, IDisposable
    {
        /// <summary>
        /// Adopts an existing native object. The base gets a zero pointer and the pointer
        /// adjustment is reset. A null native pointer returns early, leaving __Instance unset here
        /// and __OriginalVTables null, so a later SetupVTables call still does its work. A non-null
        /// pointer is stored, and its first word is kept as the original table. The allocating
        /// constructors chain here with null, so only the early-return path runs before they
        /// allocate their own memory.
        /// </summary>
        private protected ISeparatorGroup(void* native, bool skipVTables = false)
            : base((void*) IntPtr.Zero)
        {
            __PointerAdjustment = 0;
            var ___native = new IntPtr(native);

            if (___native == IntPtr.Zero)
            {
                return;
            }

            __Instance = ___native;
            // Reads the pointer at offset 0, the same place as vfptr_IUnknown in __Internal.
            // Because this leaves __OriginalVTables non-null, any later SetupVTables call on this
            // object returns at once, so an adopted object keeps its native table.
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Converts the raw address to a pointer and passes it, with skipVTables, to the
        /// ISeparatorGroupInternal constructor. The result is typed as the abstract base, so
        /// callers use only the abstract members and the forwarding properties.
        /// </summary>
        internal static ISeparatorGroup __CreateInstance(nint native, bool skipVTables = false)
        {
            return new ISeparatorGroupInternal(((IntPtr) native).ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that passes an __Internal value, the 8-byte image holding only the vtable
        /// pointer, to the ISeparatorGroupInternal constructor instead of an address.
        /// </summary>
        internal static ISeparatorGroup __CreateInstance(global::FREngine.ISeparatorGroup.__Internal native, bool skipVTables = false)
        {
            return new ISeparatorGroupInternal(native, skipVTables);
        }

        /// <summary>
        /// Mirrors the native object's layout as exactly 8 bytes with the vtable pointer at offset
        /// 0. The allocating constructors size their block with sizeof of this struct, so changing
        /// Size or the fields changes how much memory each owned wrapper gets.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to the FREngine native library by exact entry point name with the Cdecl
            /// convention, taking the object address as the first argument. The entry point string
            /// must match an export exactly, or the first call throws EntryPointNotFoundException.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISeparatorGroup@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding rules, with a second address for the source object _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISeparatorGroup@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Creates a wrapper over newly allocated native memory. Chaining to the pointer
        /// constructor with null only resets base state. The block is then allocated at
        /// sizeof(__Internal), which is 8 bytes, and flagged as owned by this wrapper. It is
        /// registered in NativeToManagedMap under its address so that native pointer can be mapped
        /// back to this managed object.
        /// </summary>
        private protected ISeparatorGroup() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISeparatorGroup.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always returns a subclass. The argument is
            // therefore true only when that subclass has this exact full name; otherwise the full
            // thunk table is installed.
            SetupVTables(GetType().FullName == "FREngine.ISeparatorGroup");
        }

        /// <summary>
        /// Does the same allocation, ownership flagging and map registration as the parameterless
        /// constructor after the argument is examined.
        /// </summary>
        private protected ISeparatorGroup(global::FREngine.ISeparatorGroup _0) : this((void*) null)
        {
            // A null argument raises ArgumentNullException because the native signature takes a
            // C++ reference, which cannot be null.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISeparatorGroup.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ISeparatorGroup.__Internal*) __Instance) = *((ISeparatorGroup.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ISeparatorGroup");
        }

        /// <summary>
        /// Shared by every instance. The one replacement table is built from the first object that
        /// reaches SetupVTables and is then installed into every later object.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Holds the thunk pointers at indexes 0 to 27, in the order the hooks are subscribed.
        /// Thunks 0 to 3 go to vtable slots 7 to 10, and thunks 4 to 27 go to slots 13 to 36, so
        /// thunk n for n of 4 or more sits at slot n + 9.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Each delegate field pairs with the hook method after it. SetupVTables subscribes the
        /// hook and turns the delegate into a native-callable pointer. The static field keeps the
        /// delegate from being garbage-collected while native code can still call through the
        /// table.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Thunk 0, vtable slot 7. Returns 0 to the native caller and does not write through
        /// Result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr _GetTypeDelegateInstance;

        /// <summary>
        /// Thunk 1, slot 8. Result points to a BlockTypeEnum that this hook does not write.
        /// </summary>
        private static unsafe int _GetTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockTypeEnum* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        private static int _GetRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutRegionDelegateInstance;

        private static int _PutRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        /// <summary>
        /// Thunk 4, slot 13, the first thunk after the two native entries copied into slots 11 and
        /// 12.
        /// </summary>
        private static unsafe int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;

        /// <summary>
        /// Thunk 5, slot 14. Result is left as the caller passed it.
        /// </summary>
        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;

        private static int _PutNameDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        private static int _GetDescriptionDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr _GetBlockLayerTypeDelegateInstance;

        private static unsafe int _GetBlockLayerTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.BlockLayerTypeEnum* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int _MoveDelegateInstance;

        /// <summary>
        /// Thunk 10, slot 19. Returns 0 for any DeltaX and DeltaY.
        /// </summary>
        private static int _MoveDelegateHook(global::System.IntPtr __instance, int DeltaX, int DeltaY)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsTextBlockDelegateInstance;

        private static int _GetAsTextBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsBarcodeBlockDelegateInstance;

        private static int _GetAsBarcodeBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsRasterPictureBlockDelegateInstance;

        private static int _GetAsRasterPictureBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsTableBlockDelegateInstance;

        private static int _GetAsTableBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkBlockDelegateInstance;

        private static int _GetAsCheckmarkBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsCheckmarkGroupDelegateInstance;

        private static int _GetAsCheckmarkGroupDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorBlockDelegateInstance;

        private static int _GetAsSeparatorBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsSeparatorGroupDelegateInstance;

        private static int _GetAsSeparatorGroupDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsVectorPictureBlockDelegateInstance;

        private static int _GetAsVectorPictureBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Thunk 21, slot 30. Returns 0 for any Index.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// Thunk 23, slot 32. The int behind Result is not written.
        /// </summary>
        private static unsafe int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        /// <summary>
        /// Thunk 25, slot 34.
        /// </summary>
        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        /// <summary>
        /// Thunk 26, slot 35.
        /// </summary>
        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr_IntPtr _AddNewDelegateInstance;

        /// <summary>
        /// Thunk 27, slot 36, the last slot of the 37-entry table.
        /// </summary>
        private static int _AddNewDelegateHook(global::System.IntPtr __instance, int Position, global::System.IntPtr BlockRegion, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Swaps the object's vtable pointer for the shared managed table. If __OriginalVTables is
        /// already set, the method does nothing, so repeat calls on one object are harmless.
        /// Otherwise it saves the current first word before overwriting it. With destructorOnly
        /// set, it records the original and leaves the table as it is.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // Saved before the overwrite at the end of the method, because after that the first
            // word points to the managed table and the native pointer can no longer be read from
            // the object.
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Runs only on first use. The += on a null static delegate field simply assigns the
            // hook, and GetFunctionPointerForDelegate returns a pointer that native code can call
            // like an ordinary function.
            if (_Thunks == null)
            {
                _Thunks = new void*[28];

                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr>(_GetTypeDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetRegionDelegateInstance).ToPointer();
                _PutRegionDelegateInstance += _PutRegionDelegateHook;
                _Thunks[3] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_PutRegionDelegateInstance).ToPointer();
                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[4] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_intPtr>(_GetBackgroundColorDelegateInstance).ToPointer();
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[5] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr>(_GetNameDelegateInstance).ToPointer();
                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[6] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_charPtr>(_PutNameDelegateInstance).ToPointer();
                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _Thunks[7] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr>(_GetDescriptionDelegateInstance).ToPointer();
                _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
                _Thunks[8] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_charPtr>(_PutDescriptionDelegateInstance).ToPointer();
                _GetBlockLayerTypeDelegateInstance += _GetBlockLayerTypeDelegateHook;
                _Thunks[9] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr>(_GetBlockLayerTypeDelegateInstance).ToPointer();
                _MoveDelegateInstance += _MoveDelegateHook;
                _Thunks[10] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_int_int>(_MoveDelegateInstance).ToPointer();
                _GetAsTextBlockDelegateInstance += _GetAsTextBlockDelegateHook;
                _Thunks[11] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsTextBlockDelegateInstance).ToPointer();
                _GetAsBarcodeBlockDelegateInstance += _GetAsBarcodeBlockDelegateHook;
                _Thunks[12] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsBarcodeBlockDelegateInstance).ToPointer();
                _GetAsRasterPictureBlockDelegateInstance += _GetAsRasterPictureBlockDelegateHook;
                _Thunks[13] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsRasterPictureBlockDelegateInstance).ToPointer();
                _GetAsTableBlockDelegateInstance += _GetAsTableBlockDelegateHook;
                _Thunks[14] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsTableBlockDelegateInstance).ToPointer();
                _GetAsCheckmarkBlockDelegateInstance += _GetAsCheckmarkBlockDelegateHook;
                _Thunks[15] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsCheckmarkBlockDelegateInstance).ToPointer();
                _GetAsCheckmarkGroupDelegateInstance += _GetAsCheckmarkGroupDelegateHook;
                _Thunks[16] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsCheckmarkGroupDelegateInstance).ToPointer();
                _GetAsSeparatorBlockDelegateInstance += _GetAsSeparatorBlockDelegateHook;
                _Thunks[17] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsSeparatorBlockDelegateInstance).ToPointer();
                _GetAsSeparatorGroupDelegateInstance += _GetAsSeparatorGroupDelegateHook;
                _Thunks[18] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsSeparatorGroupDelegateInstance).ToPointer();
                _GetAsVectorPictureBlockDelegateInstance += _GetAsVectorPictureBlockDelegateHook;
                _Thunks[19] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsVectorPictureBlockDelegateInstance).ToPointer();
                _GetAsAutoAnalysisBlockDelegateInstance += _GetAsAutoAnalysisBlockDelegateHook;
                _Thunks[20] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetAsAutoAnalysisBlockDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[21] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr>(_GetElementDelegateInstance).ToPointer();
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[22] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_IntPtr>(_GetEnumeratorDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[23] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_intPtr>(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[24] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr>(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[25] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_int>(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[26] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr>(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[27] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr_IntPtr>(_AddNewDelegateInstance).ToPointer();
            }

            // Allocates 296 bytes, which is 37 pointers of 8 bytes each. Slots 0 to 6, 11 and 12
            // are copied from the current native table, so those calls still reach native code.
            // The other 28 slots get thunks 0 to 27 in order. The copied entries come from
            // whichever object first reaches this point, and every later object gets the same
            // table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                var vfptrPtr =(void**) Marshal.AllocHGlobal(296);
                // Keeping the allocation in the static array means the table is built only once
                // and stays reachable for all instances.
                __ManagedVTables[0] = (void*) vfptrPtr;
                *((void**) vfptrPtr + 0) = *((void**) new IntPtr(*(void**) __Instance) + 0);
                *((void**) vfptrPtr + 1) = *((void**) new IntPtr(*(void**) __Instance) + 1);
                *((void**) vfptrPtr + 2) = *((void**) new IntPtr(*(void**) __Instance) + 2);
                *((void**) vfptrPtr + 3) = *((void**) new IntPtr(*(void**) __Instance) + 3);
                *((void**) vfptrPtr + 4) = *((void**) new IntPtr(*(void**) __Instance) + 4);
                *((void**) vfptrPtr + 5) = *((void**) new IntPtr(*(void**) __Instance) + 5);
                *((void**) vfptrPtr + 6) = *((void**) new IntPtr(*(void**) __Instance) + 6);
                *((void**) vfptrPtr + 7) = _Thunks[0];
                *((void**) vfptrPtr + 8) = _Thunks[1];
                *((void**) vfptrPtr + 9) = _Thunks[2];
                *((void**) vfptrPtr + 10) = _Thunks[3];
                *((void**) vfptrPtr + 11) = *((void**) new IntPtr(*(void**) __Instance) + 11);
                *((void**) vfptrPtr + 12) = *((void**) new IntPtr(*(void**) __Instance) + 12);
                *((void**) vfptrPtr + 13) = _Thunks[4];
                *((void**) vfptrPtr + 14) = _Thunks[5];
                *((void**) vfptrPtr + 15) = _Thunks[6];
                *((void**) vfptrPtr + 16) = _Thunks[7];
                *((void**) vfptrPtr + 17) = _Thunks[8];
                *((void**) vfptrPtr + 18) = _Thunks[9];
                *((void**) vfptrPtr + 19) = _Thunks[10];
                *((void**) vfptrPtr + 20) = _Thunks[11];
                *((void**) vfptrPtr + 21) = _Thunks[12];
                *((void**) vfptrPtr + 22) = _Thunks[13];
                *((void**) vfptrPtr + 23) = _Thunks[14];
                *((void**) vfptrPtr + 24) = _Thunks[15];
                *((void**) vfptrPtr + 25) = _Thunks[16];
                *((void**) vfptrPtr + 26) = _Thunks[17];
                *((void**) vfptrPtr + 27) = _Thunks[18];
                *((void**) vfptrPtr + 28) = _Thunks[19];
                *((void**) vfptrPtr + 29) = _Thunks[20];
                *((void**) vfptrPtr + 30) = _Thunks[21];
                *((void**) vfptrPtr + 31) = _Thunks[22];
                *((void**) vfptrPtr + 32) = _Thunks[23];
                *((void**) vfptrPtr + 33) = _Thunks[24];
                *((void**) vfptrPtr + 34) = _Thunks[25];
                *((void**) vfptrPtr + 35) = _Thunks[26];
                *((void**) vfptrPtr + 36) = _Thunks[27];
            }

            *((void**) __Instance) = __ManagedVTables[0];
            }
        }


        /// <summary>
        /// Gets the child at position Index. The first child has an Index of 0.
        /// </summary>
        public abstract ISeparatorBlock GetElement(int Index);

        /// <summary>
        /// Returns an enumerator object for the ISeparatorBlock elements of this collection (for each-style loops).
        /// </summary>
        public abstract IEnumerator GetEnumerator();

        /// <summary>
        /// Gets the total number of ISeparatorBlock elements in this collection. Indexing the collection with Index
        /// from 0 to Count-1 (using the GetElement method or operator []) is a good way to process all child objects.
        /// </summary>
        public abstract int GetCount();

        /// <summary>
        /// Gets the child at position Index. This is a synonym for the GetElement method. The first child has an Index
        /// of 0.
        /// </summary>
        public abstract ISeparatorBlock Item(int Index);

        /// <summary>
        /// Deletes an ISeparatorBlock at position Index. This index should be within the valid range of eligible
        /// entries (between 0 and Count-1).
        /// </summary>
        public abstract void DeleteAt(int Index);

        /// <summary>
        /// Deletes all ISeparatorBlock entries of this collection.
        /// </summary>
        public abstract void DeleteAll();

        /// <summary>
        /// Adds an entry on this collection at position Position and returns it. BlockRegion is optional.
        /// </summary>
        public abstract ISeparatorBlock AddNew(int Position, FREngine.IRegion BlockRegion = null);

        /// <summary>
        /// Gets the child at position Index. The first child has an Index of 0.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public ISeparatorBlock this[int Index]
        {
            // Forwards to GetElement, so this[i] and GetElement(i) follow the same index rules.
            // The IndexerName attribute makes the indexer appear as Element to code that sees it
            // as a named property.
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Gets the total number of ISeparatorBlock elements in this collection. Indexing the collection with Index
        /// from 0 to Count-1 (using the GetElement method or operator []) is a good way to process all child objects.
        /// </summary>
        public int Count
        {
            // Nothing is cached; each read calls GetCount again. A loop that calls DeleteAt while
            // counting up should re-read Count rather than keep an earlier value.
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Two wrappers are equal when they hold the same native address, even if they are
        /// different managed objects. Two nulls are equal, and exactly one null is unequal.
        /// ReferenceEquals is used so these checks do not call back into this operator. For
        /// example, two wrappers both created over address 0x1000 compare equal.
        /// </summary>
        public static bool operator ==(ISeparatorGroup obj1, ISeparatorGroup obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ISeparatorGroup obj1, ISeparatorGroup obj2)
        {
            // Defined as the negation of ==, so both operators always agree, including for null
            // operands.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects that are not an ISeparatorGroup. Otherwise it
        /// defers to the overloaded ==, so this is also equality by native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var __obj = obj as global::FREngine.ISeparatorGroup;
            return __obj is not null && __obj == this;
        }

        /// <summary>
        /// Hashes the native address to match ==, so two wrappers over the same native object land
        /// in the same bucket of a Dictionary or HashSet.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}

#pragma warning restore CS1591
