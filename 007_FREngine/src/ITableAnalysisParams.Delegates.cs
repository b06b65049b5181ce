/*
 * Builds a replacement method table that routes native calls on this object into static managed
 * hooks. Each interface method has a static delegate field and a static hook. On first use,
 * SetupVTables turns the fourteen hooks into native function pointers held in _Thunks. It then
 * builds one shared table that copies the first seven native entries and points the next fourteen
 * at those thunks. Every patched instance has its first 8 bytes set to that table. Equality and
 * hashing compare the native address in __Instance, not the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class ITableAnalysisParams
    {
        #region Virtual table interop

        /// <summary>
        /// Kept in a static field so the delegate stays reachable; the function pointer
        /// SetupVTables takes from it stays valid only while the delegate is not collected. The
        /// delegate fields below follow the same rule.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Target of table slot 7, filled from _Thunks[0]. The native caller passes the object
        /// address plus a result pointer, and the int returned here becomes the call's result.
        /// </summary>
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSingleLinePerCellDelegateInstance;

        /// <summary>
        /// Result arrives as a ref bool, matching the boolPtr delegate type. The other bool Get
        /// hooks use the same shape, while the Put hooks receive the value directly.
        /// </summary>
        static int _GetSingleLinePerCellDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSingleLinePerCellDelegateInstance;

        static int _PutSingleLinePerCellDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSplitOnlyBySeparatorsDelegateInstance;

        static int _GetSplitOnlyBySeparatorsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSplitOnlyBySeparatorsDelegateInstance;

        static int _PutSplitOnlyBySeparatorsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectCellsOrientationDelegateInstance;

        static int _GetDetectCellsOrientationDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectCellsOrientationDelegateInstance;

        static int _PutDetectCellsOrientationDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectCellsInversionDelegateInstance;

        static int _GetDetectCellsInversionDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectCellsInversionDelegateInstance;

        static int _PutDetectCellsInversionDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so the thunks and the managed table are built once and shared by
        /// every instance of every subclass.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Points the instance's table pointer at the shared managed table. The early return makes
        /// repeat calls do nothing, and it also skips objects whose table the pointer constructor
        /// already recorded. When destructorOnly is set, the method stops after recording, leaving
        /// the native table in place.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Saves the table pointer found at offset 0 of the instance; the first seven entries
            // of the managed table are copied from it.
            __OriginalVTables = new void*[]{ *(void**) ((IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Only the first instance to get here builds the thunks; later instances reuse the
            // same fourteen pointers.
            if (_Thunks == null)
            {
                // Index k holds the hook for the k-th abstract method in declaration order.
                // Reordering the methods or these assignments without the other sends native calls
                // to the wrong hook.
                _Thunks = new void*[14];
                // Adding to a null delegate field yields a delegate for that hook alone; the
                // _Thunks check above keeps this block from running twice and combining hooks.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetSingleLinePerCellDelegateInstance += _GetSingleLinePerCellDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetSingleLinePerCellDelegateInstance).ToPointer();
                _PutSingleLinePerCellDelegateInstance += _PutSingleLinePerCellDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutSingleLinePerCellDelegateInstance).ToPointer();
                _GetSplitOnlyBySeparatorsDelegateInstance += _GetSplitOnlyBySeparatorsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetSplitOnlyBySeparatorsDelegateInstance).ToPointer();
                _PutSplitOnlyBySeparatorsDelegateInstance += _PutSplitOnlyBySeparatorsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutSplitOnlyBySeparatorsDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetDetectCellsOrientationDelegateInstance += _GetDetectCellsOrientationDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetDetectCellsOrientationDelegateInstance).ToPointer();
                _PutDetectCellsOrientationDelegateInstance += _PutDetectCellsOrientationDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutDetectCellsOrientationDelegateInstance).ToPointer();
                _GetDetectCellsInversionDelegateInstance += _GetDetectCellsInversionDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetDetectCellsInversionDelegateInstance).ToPointer();
                _PutDetectCellsInversionDelegateInstance += _PutDetectCellsInversionDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutDetectCellsInversionDelegateInstance).ToPointer();
            }
            // Built once from the first patched instance's original table, so later instances get
            // that instance's first seven entries, not their own.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 21 slots of 8 bytes, 168 bytes in all. Slots 0 to 6 keep native
                // entries and slots 7 to 20 hold the thunks, so thunk k sits at byte offset 56 +
                // 8k: for example, _Thunks[13] lands at 56 + 104 = 160.
                var vfptr0 = Marshal.AllocHGlobal(21 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((IntPtr) __OriginalVTables[0] + 0);
                *(void**)(vfptr0 + 8) = *(void**)((IntPtr) __OriginalVTables[0] + 8);
                *(void**)(vfptr0 + 16) = *(void**)((IntPtr) __OriginalVTables[0] + 16);
                *(void**)(vfptr0 + 24) = *(void**)((IntPtr) __OriginalVTables[0] + 24);
                *(void**)(vfptr0 + 32) = *(void**)((IntPtr) __OriginalVTables[0] + 32);
                *(void**)(vfptr0 + 40) = *(void**)((IntPtr) __OriginalVTables[0] + 40);
                *(void**)(vfptr0 + 48) = *(void**)((IntPtr) __OriginalVTables[0] + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        #region Public API

        /// <summary>
        /// Compares native addresses, so two distinct wrappers over the same object are equal. Two
        /// nulls are equal, and null never equals a non-null wrapper.
        /// </summary>
        public static bool operator ==(ITableAnalysisParams obj1, ITableAnalysisParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITableAnalysisParams obj1, ITableAnalysisParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            var result = obj as ITableAnalysisParams;
            // The as cast yields null for objects of other types, so Equals returns false for them
            // without reaching ==.
            return result != null && this == result;
        }

        public override int GetHashCode()
        {
            // Hashes the same address that == compares, so wrappers that are equal always produce
            // equal hash codes.
            return __Instance.GetHashCode();
        }

        #endregion
    }
}
