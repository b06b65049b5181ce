/*
 * Builds a replacement method table and installs it, so calls made on the native object through
 * its table reach managed callbacks. Delegates for the 24 hooks are created once, kept in static
 * fields, and their function pointers are collected in _Thunks. A single 31-slot table is then
 * allocated: its first seven slots are copied from the native object's own table and the rest are
 * filled from _Thunks. Both arrays are static and built on the first call, so later instances
 * share them, and each instance's method-table pointer is overwritten to point at the shared
 * table. The equality members compare wrappers by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe abstract partial class IDocumentStructureDetectionParams : IDisposable
    {
        /// <summary>
        /// Each delegate field is static so the delegate stays reachable for the life of the
        /// process. Native code holds only the pointer from GetFunctionPointerForDelegate, which is
        /// valid only while the delegate has not been collected.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _GetApplicationDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _CopyFromDelegateInstance;

        /// <summary>
        /// Path parameters use the charPtr delegate shape.
        /// </summary>
        private static
            global::FREngine.Delegates.Func_int_IntPtr_charPtr
            _SaveToFileDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_charPtr
            _LoadFromFileDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _SaveToMemoryDelegateInstance;

        /// <summary>
        /// The memory handle is carried as a 64-bit integer.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_long
            _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// From here, getter fields use boolPtr delegate types and setter fields plain bool,
        /// alternating like the thunk slots they fill.
        /// </summary>
        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectRunningTitlesDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectRunningTitlesDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectFootnotesDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectFootnotesDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectCaptionsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectCaptionsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectColumnsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectColumnsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectTableOfContentsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectTableOfContentsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectOverflowingParagraphsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectOverflowingParagraphsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectListsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectListsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetDetectHeadlinesDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutDetectHeadlinesDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _GetClassifySeparatorsDelegateInstance;

        private static
            global::FREngine.Delegates.Func_int_IntPtr_bool
            _PutClassifySeparatorsDelegateInstance;

        /// <summary>
        /// One-element array holding the shared 31-slot table allocated in SetupVTables; it is
        /// static, so it is built for the first instance and reused for all later ones.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the 24 hooks, indexed 0 to 23 in declaration order from
        /// GetApplication to PutClassifySeparators; entry n goes into table slot n+7.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Reads the first word at __Instance as a method-table pointer, so __Instance must already
        /// point at such memory. Returns early when __OriginalVTables is already set, so a repeat
        /// call, or a call on a wrapper from the adopting constructor, leaves the table alone.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // This guard keeps the recorded original pointer from being replaced by the managed
            // table's pointer on a second call.
            if (__OriginalVTables != null)
                return;
            // Captures the object's current table pointer before it is replaced, so the native
            // original stays reachable.
            __OriginalVTables = new void*[] { ((global::System.IntPtr*) __Instance)[0].ToPointer() };
            // When true, the method stops after recording and leaves the native table in place.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Built once per process: the first instance to get here fills _Thunks, and every
            // later instance skips this block.
            if (_Thunks == null)
            {
                _Thunks = new void*[24];
                // += on a null delegate field simply assigns the hook, and the field then roots
                // the delegate whose pointer goes into the slot.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                // From index 6 on, getters and setters alternate, with even indices for getters
                // and odd ones for setters; for example, _Thunks[6] is GetDetectRunningTitles and
                // _Thunks[7] is PutDetectRunningTitles.
                _GetDetectRunningTitlesDelegateInstance += _GetDetectRunningTitlesDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetDetectRunningTitlesDelegateInstance)
                    .ToPointer();
                _PutDetectRunningTitlesDelegateInstance += _PutDetectRunningTitlesDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutDetectRunningTitlesDelegateInstance)
                    .ToPointer();
                _GetDetectFootnotesDelegateInstance += _GetDetectFootnotesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetDetectFootnotesDelegateInstance)
                    .ToPointer();
                _PutDetectFootnotesDelegateInstance += _PutDetectFootnotesDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutDetectFootnotesDelegateInstance).ToPointer();
                _GetDetectCaptionsDelegateInstance += _GetDetectCaptionsDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetDetectCaptionsDelegateInstance)
                    .ToPointer();
                _PutDetectCaptionsDelegateInstance += _PutDetectCaptionsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutDetectCaptionsDelegateInstance).ToPointer();
                _GetDetectColumnsDelegateInstance += _GetDetectColumnsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetDetectColumnsDelegateInstance).ToPointer();
                _PutDetectColumnsDelegateInstance += _PutDetectColumnsDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutDetectColumnsDelegateInstance).ToPointer();
                _GetDetectTableOfContentsDelegateInstance += _GetDetectTableOfContentsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetDetectTableOfContentsDelegateInstance)
                    .ToPointer();
                _PutDetectTableOfContentsDelegateInstance += _PutDetectTableOfContentsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_PutDetectTableOfContentsDelegateInstance)
                    .ToPointer();
                // _Thunks[16] and _Thunks[17] end up in method-table slots 23 and 24.
                _GetDetectOverflowingParagraphsDelegateInstance += _GetDetectOverflowingParagraphsDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(
                    _GetDetectOverflowingParagraphsDelegateInstance).ToPointer();
                _PutDetectOverflowingParagraphsDelegateInstance += _PutDetectOverflowingParagraphsDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(
                    _PutDetectOverflowingParagraphsDelegateInstance).ToPointer();
                _GetDetectListsDelegateInstance += _GetDetectListsDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetDetectListsDelegateInstance).ToPointer();
                _PutDetectListsDelegateInstance += _PutDetectListsDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_PutDetectListsDelegateInstance).ToPointer();
                _GetDetectHeadlinesDelegateInstance += _GetDetectHeadlinesDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetDetectHeadlinesDelegateInstance).ToPointer();
                _PutDetectHeadlinesDelegateInstance += _PutDetectHeadlinesDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutDetectHeadlinesDelegateInstance).ToPointer();
                _GetClassifySeparatorsDelegateInstance += _GetClassifySeparatorsDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetClassifySeparatorsDelegateInstance)
                    .ToPointer();
                // Last of the 24 entries; _Thunks[23] ends up in slot 30.
                _PutClassifySeparatorsDelegateInstance += _PutClassifySeparatorsDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutClassifySeparatorsDelegateInstance)
                    .ToPointer();
            }

            // Also built once and shared. The seven copied leading entries come from whichever
            // instance gets here first, and every later instance receives those same entries.
            // After this block, the unconditional final step points this instance's table pointer
            // at the shared table, including for instances that skip both blocks.
            if (__ManagedVTables == null)
            {
                // One table is enough because the native object has a single method-table pointer,
                // at offset 0 of __Internal.
                __ManagedVTables = new void*[1];
                // 31 pointer slots of 8 bytes each, 248 bytes in all: 7 copied from the native
                // table plus 24 thunks.
                var vfptr0 = Marshal.AllocHGlobal(8 * 31);
                // The slots below are filled in two parts. Entries 0 to 6 are read through the
                // object's current table pointer, which at this point is still the native one.
                // Entries 7 to 30 take _Thunks[0] to _Thunks[23]; for example, slot 13 gets
                // _Thunks[6].
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((global::System.IntPtr*) vfptr0)[0] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 0];
                ((global::System.IntPtr*) vfptr0)[1] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 1];
                ((global::System.IntPtr*) vfptr0)[2] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 2];
                ((global::System.IntPtr*) vfptr0)[3] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 3];
                ((global::System.IntPtr*) vfptr0)[4] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 4];
                ((global::System.IntPtr*) vfptr0)[5] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 5];
                ((global::System.IntPtr*) vfptr0)[6] = ((global::System.IntPtr*) new IntPtr(((void**) __Instance)[0]))[0 + 6];
                ((global::System.IntPtr*) vfptr0)[7] = (IntPtr) _Thunks[0];
                ((global::System.IntPtr*) vfptr0)[8] = (IntPtr) _Thunks[1];
                ((global::System.IntPtr*) vfptr0)[9] = (IntPtr) _Thunks[2];
                ((global::System.IntPtr*) vfptr0)[10] = (IntPtr) _Thunks[3];
                ((global::System.IntPtr*) vfptr0)[11] = (IntPtr) _Thunks[4];
                ((global::System.IntPtr*) vfptr0)[12] = (IntPtr) _Thunks[5];
                ((global::System.IntPtr*) vfptr0)[13] = (IntPtr) _Thunks[6];
                ((global::System.IntPtr*) vfptr0)[14] = (IntPtr) _Thunks[7];
                ((global::System.IntPtr*) vfptr0)[15] = (IntPtr) _Thunks[8];
                ((global::System.IntPtr*) vfptr0)[16] = (IntPtr) _Thunks[9];
                ((global::System.IntPtr*) vfptr0)[17] = (IntPtr) _Thunks[10];
                ((global::System.IntPtr*) vfptr0)[18] = (IntPtr) _Thunks[11];
                ((global::System.IntPtr*) vfptr0)[19] = (IntPtr) _Thunks[12];
                ((global::System.IntPtr*) vfptr0)[20] = (IntPtr) _Thunks[13];
                ((global::System.IntPtr*) vfptr0)[21] = (IntPtr) _Thunks[14];
                ((global::System.IntPtr*) vfptr0)[22] = (IntPtr) _Thunks[15];
                ((global::System.IntPtr*) vfptr0)[23] = (IntPtr) _Thunks[16];
                ((global::System.IntPtr*) vfptr0)[24] = (IntPtr) _Thunks[17];
                ((global::System.IntPtr*) vfptr0)[25] = (IntPtr) _Thunks[18];
                ((global::System.IntPtr*) vfptr0)[26] = (IntPtr) _Thunks[19];
                ((global::System.IntPtr*) vfptr0)[27] = (IntPtr) _Thunks[20];
                ((global::System.IntPtr*) vfptr0)[28] = (IntPtr) _Thunks[21];
                ((global::System.IntPtr*) vfptr0)[29] = (IntPtr) _Thunks[22];
                ((global::System.IntPtr*) vfptr0)[30] = (IntPtr) _Thunks[23];
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address, so
        /// separately created wrappers over one object compare equal.
        /// </summary>
        public static bool operator ==(IDocumentStructureDetectionParams obj1, IDocumentStructureDetectionParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // (!ReferenceEquals(obj1, null)) == ReferenceEquals(obj2, null) holds when exactly one
            // side is null. For example, obj1 null and obj2 set gives false == false, which is
            // true, so the operator returns false.
            if (!ReferenceEquals(obj1, null) == ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined through ==, so the two operators never disagree.
        /// </summary>
        public static bool operator !=(IDocumentStructureDetectionParams obj1, IDocumentStructureDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything not of this type, including null, is unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __obj = obj as global::FREngine.IDocumentStructureDetectionParams;
            // Casting null to object makes the first comparison use reference inequality instead
            // of this class's operator. The second comparison uses the overloaded == and so
            // compares native addresses.
            return __obj != (object) null && __obj == this;
        }

        /// <summary>
        /// Hashes the native address, the same value == compares, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
