/*
 * Installs a managed method table for color-objects settings so that native calls on the object
 * reach static managed hooks. The seven hooks are turned into native function pointers in _Thunks
 * the first time SetupVTables runs. A single shared table of fourteen slots keeps the first seven
 * native entries and points the rest at those thunks. Each patched instance then has its first 8
 * bytes set to that table. The operators and overrides at the end make wrappers equal when they
 * hold the same native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IColorObjectsProhibitingParams
    {
        #region Virtual table interop

        /// <summary>
        /// Static so the delegate stays reachable while its function pointer sits in the table; the
        /// other delegate fields here follow the same rule.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Reached through table slot 7, filled from _Thunks[0]. The int it returns is what the
        /// native caller receives as the call's result.
        /// </summary>
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetColorHuesDelegateInstance;

        static int _GetColorHuesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutColorHuesDelegateInstance;

        static int _PutColorHuesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        /// <summary>
        /// Declared unsafe because the result comes in as a raw int pointer, matching the intPtr
        /// delegate type, while the bool Get hook below takes a ref bool.
        /// </summary>
        static unsafe int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutBackgroundColorDelegateInstance;

        static int _PutBackgroundColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetRestoreColorObjectsAfterProcessingDelegateInstance;

        static int _GetRestoreColorObjectsAfterProcessingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutRestoreColorObjectsAfterProcessingDelegateInstance;

        static int _PutRestoreColorObjectsAfterProcessingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Static, so one set of thunks and one table serve every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Does nothing when a table pointer was already recorded. With destructorOnly set, it
        /// records the pointer but does not replace the table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // The pointer read from offset 0 is the source of the first seven entries copied into
            // the managed table.
            __OriginalVTables = new void*[]{ *(void**) ((IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            // Built once; index k is the hook for the k-th abstract method, so reordering the
            // methods or these lines without the other sends calls to the wrong hook.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetColorHuesDelegateInstance += _GetColorHuesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetColorHuesDelegateInstance).ToPointer();
                _PutColorHuesDelegateInstance += _PutColorHuesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutColorHuesDelegateInstance).ToPointer();
                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorDelegateInstance).ToPointer();
                _PutBackgroundColorDelegateInstance += _PutBackgroundColorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorDelegateInstance).ToPointer();
                _GetRestoreColorObjectsAfterProcessingDelegateInstance += _GetRestoreColorObjectsAfterProcessingDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetRestoreColorObjectsAfterProcessingDelegateInstance).ToPointer();
                _PutRestoreColorObjectsAfterProcessingDelegateInstance += _PutRestoreColorObjectsAfterProcessingDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutRestoreColorObjectsAfterProcessingDelegateInstance).ToPointer();
            }
            // Filled from the original table of the first instance patched, and reused unchanged
            // for all later instances.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 14 slots of 8 bytes, 112 bytes in all. Slots 0 to 6 are copied and
                // slots 7 to 13 are thunks, so thunk k lands at offset 56 + 8k: for example,
                // _Thunks[6] at 56 + 48 = 104.
                var vfptr0 = Marshal.AllocHGlobal(14 * 8);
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
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        #region Public API

        /// <summary>
        /// Two nulls are equal, a null and a non-null wrapper are not, and otherwise equality is
        /// decided by the native address alone.
        /// </summary>
        public static bool operator ==(IColorObjectsProhibitingParams obj1, IColorObjectsProhibitingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IColorObjectsProhibitingParams obj1, IColorObjectsProhibitingParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            // Objects of any other type produce null here, so Equals returns false for them.
            var result = obj as IColorObjectsProhibitingParams;
            return result != null && this == result;
        }

        public override int GetHashCode()
        {
            // Uses the address that == compares, so equal wrappers always hash alike.
            return __Instance.GetHashCode();
        }

        #endregion
    }
}
