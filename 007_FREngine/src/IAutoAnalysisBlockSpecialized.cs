/*
 * Lets native code reach managed hooks on an auto-analysis block by replacing the object's vtable.
 * On the first SetupVTables call in the process, 21 static delegates are bound to hook methods and
 * turned into function pointers. A 30-slot table is then built that keeps the native entries in
 * slots 0–6, 11 and 12 and points every other slot at a thunk. That shared table is written over
 * the instance's vtable pointer, while the original pointer stays in __OriginalVTables. Equality
 * and hashing use the native address, so wrappers of the same object compare equal.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    public unsafe abstract partial class IAutoAnalysisBlock
    {
        /// <summary>
        /// Each delegate field holds its hook for the process lifetime. A function pointer handed
        /// to native code stays valid only while its delegate is reachable, which is why these are
        /// static fields rather than locals.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Returns 0 without reading __instance or Result, and every hook below behaves the same
        /// way; a native call routed through a thunk gets only that 0 back.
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

        /// <summary>
        /// GetBackgroundColor is the only hook whose result is a plain int pointer; the other typed
        /// results use enum pointers.
        /// </summary>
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

        /// <summary>
        /// The GetAs* hooks become thunks 11–20 and fill vtable slots 20–29 in the order they are
        /// declared here.
        /// </summary>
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

        /// <summary>
        /// This is the last hook; its delegate becomes thunk 20 and fills slot 29.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetAsAutoAnalysisBlockDelegateInstance;

        private static int _GetAsAutoAnalysisBlockDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so they are built once by whichever instance first runs
        /// SetupVTables and are then shared by every later instance of any derived type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns at once if the original vtable is already recorded, so each wrapper swaps its
        /// vtable at most once. With destructorOnly set, the method only records the original
        /// pointer and leaves the native vtable in place.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // The pointer is saved before the swap so the native table stays reachable after
            // offset 0 is overwritten.
            __OriginalVTables = new void*[] { (void*) *(global::System.IntPtr*) (__Instance + 0) };
            if (destructorOnly)
                return;

            // Thunk indexes follow the order of the delegates in this block, not the vtable slots;
            // the mapping to slots happens below.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[21];
                // On a null delegate field, += yields a delegate holding just that hook, and its
                // function pointer is taken right after.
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
            }

            // This table reads _Thunks, so it must be built after the thunk block above.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 30 slots of 8 bytes each, 240 bytes of unmanaged memory, with one
                // function pointer per slot.
                var vfptr0 = (void**) Marshal.AllocHGlobal(30 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0–6 copy the entries of the instance that is present when the table is
                // first built. Later instances reuse these copies rather than entries from their
                // own table.
                vfptr0[0] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[0];
                vfptr0[1] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[1];
                vfptr0[2] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[2];
                vfptr0[3] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[3];
                vfptr0[4] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[4];
                vfptr0[5] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[5];
                vfptr0[6] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[6];
                // Slots 7–10 take thunks 0–3, which are GetApplication, GetType, GetRegion and
                // PutRegion.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                // Slots 11 and 12 keep the native entries, so calls there never reach a managed
                // hook. The thunk numbering continues at slot 13 with thunk 4.
                vfptr0[11] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[11];
                vfptr0[12] = (void*) ((void**) (new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0))[12];
                vfptr0[13] = _Thunks[4];
                vfptr0[14] = _Thunks[5];
                vfptr0[15] = _Thunks[6];
                vfptr0[16] = _Thunks[7];
                vfptr0[17] = _Thunks[8];
                vfptr0[18] = _Thunks[9];
                // From slot 13 onward, slot = thunk index + 9; for example thunk 10 (Move) sits in
                // slot 19.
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
                // Slot 29 receives thunk 20, the last of the 21, which uses up the 30 allocated
                // slots.
                vfptr0[29] = _Thunks[20];
            }
            *(void***) __Instance = (void**) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not managed references. Two wrappers over the same native
        /// object are equal, two nulls are equal, and a null is never equal to a non-null wrapper.
        /// </summary>
        public static bool operator ==(IAutoAnalysisBlock obj1, IAutoAnalysisBlock obj2)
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

        /// <summary>
        /// Defined through == so the two operators never disagree.
        /// </summary>
        public static bool operator !=(IAutoAnalysisBlock obj1, IAutoAnalysisBlock obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not an IAutoAnalysisBlock; otherwise
        /// the result comes from ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            var result = obj as IAutoAnalysisBlock;
            return !ReferenceEquals(result, null) && this == result;
        }

        /// <summary>
        /// Hashes the native address, consistent with ==, so equal wrappers produce the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
