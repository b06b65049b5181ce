/*
 * Builds a replacement virtual table so that native calls made through a wrapper-owned object land
 * in managed code. Each exported method has a static delegate field and a static hook.
 * SetupVTables turns the delegates into native function pointers once per process and stores them
 * in _Thunks. It then allocates one shared 41-slot table that keeps the first seven slots of the
 * object's original table and fills slots 7 to 40 with the thunks in declaration order. Finally it
 * points the instance's first word at that table. Every hook here returns 0 to its native caller.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public unsafe partial class IHTMLExportParams
    {
        /// <summary>
        /// Delegate fields are static so each delegate stays reachable for the life of the process.
        /// A pointer from Marshal.GetFunctionPointerForDelegate is valid only while its delegate
        /// has not been collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Reached through table slot 7 (_Thunks[0]). Result arrives as a raw IntPtr output
        /// address.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// This bool-getter delegate type is reused by every other bool getter below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepLinesDelegateInstance;

        /// <summary>
        /// Slot 8 (_Thunks[1]). Result arrives as a ref bool, matching the boolPtr delegate type.
        /// </summary>
        private static int _GetKeepLinesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Setter delegates carry one value after the instance pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutKeepLinesDelegateInstance;

        /// <summary>
        /// Slot 9 (_Thunks[2]).
        /// </summary>
        private static int _PutKeepLinesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWritePicturesDelegateInstance;

        /// <summary>
        /// Slot 10 (_Thunks[3]).
        /// </summary>
        private static int _GetWritePicturesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWritePicturesDelegateInstance;

        /// <summary>
        /// Slot 11 (_Thunks[4]).
        /// </summary>
        private static int _PutWritePicturesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepTextAndBackgroundColorDelegateInstance;

        /// <summary>
        /// Slot 12 (_Thunks[5]).
        /// </summary>
        private static int _GetKeepTextAndBackgroundColorDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutKeepTextAndBackgroundColorDelegateInstance;

        /// <summary>
        /// Slot 13 (_Thunks[6]).
        /// </summary>
        private static int _PutKeepTextAndBackgroundColorDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Enum getters use typed-pointer delegates instead of ref, which is why these hooks need
        /// unsafe pointer parameters.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_HTMLSynthesisModeEnumPtr _GetHTMLSynthesisModeDelegateInstance;

        /// <summary>
        /// Slot 14 (_Thunks[7]). Result is a raw HTMLSynthesisModeEnum pointer.
        /// </summary>
        private static int _GetHTMLSynthesisModeDelegateHook(global::System.IntPtr __instance, FREngine.HTMLSynthesisModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HTMLSynthesisModeEnum _PutHTMLSynthesisModeDelegateInstance;

        /// <summary>
        /// Slot 15 (_Thunks[8]).
        /// </summary>
        private static int _PutHTMLSynthesisModeDelegateHook(global::System.IntPtr __instance, FREngine.HTMLSynthesisModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HTMLFormatModeEnumPtr _GetHTMLFormatModeDelegateInstance;

        /// <summary>
        /// Slot 16 (_Thunks[9]).
        /// </summary>
        private static int _GetHTMLFormatModeDelegateHook(global::System.IntPtr __instance, FREngine.HTMLFormatModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HTMLFormatModeEnum _PutHTMLFormatModeDelegateInstance;

        /// <summary>
        /// Slot 17 (_Thunks[10]).
        /// </summary>
        private static int _PutHTMLFormatModeDelegateHook(global::System.IntPtr __instance, FREngine.HTMLFormatModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnumPtr _GetEncodingTypeDelegateInstance;

        /// <summary>
        /// Slot 18 (_Thunks[11]).
        /// </summary>
        private static int _GetEncodingTypeDelegateHook(global::System.IntPtr __instance, FREngine.TextEncodingTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnum _PutEncodingTypeDelegateInstance;

        /// <summary>
        /// Slot 19 (_Thunks[12]).
        /// </summary>
        private static int _PutEncodingTypeDelegateHook(global::System.IntPtr __instance, FREngine.TextEncodingTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr _GetCodePageDelegateInstance;

        /// <summary>
        /// Slot 20 (_Thunks[13]).
        /// </summary>
        private static int _GetCodePageDelegateHook(global::System.IntPtr __instance, FREngine.CodePageEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CodePageEnum _PutCodePageDelegateInstance;

        /// <summary>
        /// Slot 21 (_Thunks[14]).
        /// </summary>
        private static int _PutCodePageDelegateHook(global::System.IntPtr __instance, FREngine.CodePageEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// This field shares GetApplication's IntPtr,IntPtr delegate type, but here the second
        /// pointer is the source object rather than an output address.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Slot 22 (_Thunks[15]).
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// The four path methods share one delegate type, and their hooks receive Path as a managed
        /// string.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Slot 23 (_Thunks[16]).
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        /// <summary>
        /// Slot 24 (_Thunks[17]).
        /// </summary>
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// Slot 25 (_Thunks[18]). Result is an output address, as in the other object-returning
        /// hooks.
        /// </summary>
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The memory block travels as a 64-bit long, matching the public LoadFromMemory(long).
        /// </summary>
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// Slot 26 (_Thunks[19]).
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        /// <summary>
        /// Slot 27 (_Thunks[20]).
        /// </summary>
        private static int _SaveToXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        /// <summary>
        /// Slot 28 (_Thunks[21]).
        /// </summary>
        private static int _LoadFromXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;

        /// <summary>
        /// Slot 29 (_Thunks[22]).
        /// </summary>
        private static int _GetWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;

        /// <summary>
        /// Slot 30 (_Thunks[23]).
        /// </summary>
        private static int _PutWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HTMLDocumentSplittingModeEnumPtr _GetSplitDocumentToFilesDelegateInstance;

        /// <summary>
        /// Slot 31 (_Thunks[24]). Result is a typed HTMLDocumentSplittingModeEnum pointer.
        /// </summary>
        private static int _GetSplitDocumentToFilesDelegateHook(global::System.IntPtr __instance, FREngine.HTMLDocumentSplittingModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HTMLDocumentSplittingModeEnum _PutSplitDocumentToFilesDelegateInstance;

        /// <summary>
        /// Slot 32 (_Thunks[25]).
        /// </summary>
        private static int _PutSplitDocumentToFilesDelegateHook(global::System.IntPtr __instance, FREngine.HTMLDocumentSplittingModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSeparatePagesDelegateInstance;

        /// <summary>
        /// Slot 33 (_Thunks[26]).
        /// </summary>
        private static int _GetSeparatePagesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSeparatePagesDelegateInstance;

        /// <summary>
        /// Slot 34 (_Thunks[27]).
        /// </summary>
        private static int _PutSeparatePagesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseDocumentStructureDelegateInstance;

        /// <summary>
        /// Slot 35 (_Thunks[28]).
        /// </summary>
        private static int _GetUseDocumentStructureDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseDocumentStructureDelegateInstance;

        /// <summary>
        /// Slot 36 (_Thunks[29]).
        /// </summary>
        private static int _PutUseDocumentStructureDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// The two sub-object getters have no setter thunks, so GetUseCss follows directly at index
        /// 32.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetPictureExportParamsDelegateInstance;

        /// <summary>
        /// Slot 37 (_Thunks[30]).
        /// </summary>
        private static int _GetPictureExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;

        /// <summary>
        /// Slot 38 (_Thunks[31]).
        /// </summary>
        private static int _GetMetaDataWritingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseCssDelegateInstance;

        /// <summary>
        /// Slot 39 (_Thunks[32]).
        /// </summary>
        private static int _GetUseCssDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseCssDelegateInstance;

        /// <summary>
        /// Slot 40 (_Thunks[33]), the last of the 41 slots.
        /// </summary>
        private static int _PutUseCssDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Holds one managed table for the whole class. It is built from the first instance's
        /// original table and then shared by every later instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Holds the native pointers for the 34 delegates, indexed in the order of the abstract
        /// methods. An entry's slot in the table is its index plus 7.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Must run only once __Instance points at memory whose first word is a table pointer,
        /// because both the saved original and the copied slots are read from there.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Does nothing once __OriginalVTables is set. A wrapper created over an existing
            // native pointer gets it from its constructor, so its table is never replaced.
            if (__OriginalVTables != null) return;
            // Saves the current table pointer before the last line overwrites it.
            __OriginalVTables = new void*[] { ((IntPtr*) __Instance)[0].ToPointer() };
            // With destructorOnly the original table is recorded, but the instance keeps it.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Thunks are built only on the first call across all instances. The guard also keeps
            // += from combining the same hook into a delegate twice.
            if (_Thunks == null)
            {
                // 34 entries, one for each abstract method in declaration order.
                _Thunks = new void*[34];
                // Using += on a still-null field yields a delegate for this hook alone.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetKeepLinesDelegateInstance += _GetKeepLinesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetKeepLinesDelegateInstance).ToPointer();
                _PutKeepLinesDelegateInstance += _PutKeepLinesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutKeepLinesDelegateInstance).ToPointer();
                _GetWritePicturesDelegateInstance += _GetWritePicturesDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetWritePicturesDelegateInstance).ToPointer();
                _PutWritePicturesDelegateInstance += _PutWritePicturesDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutWritePicturesDelegateInstance).ToPointer();
                _GetKeepTextAndBackgroundColorDelegateInstance += _GetKeepTextAndBackgroundColorDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetKeepTextAndBackgroundColorDelegateInstance).ToPointer();
                _PutKeepTextAndBackgroundColorDelegateInstance += _PutKeepTextAndBackgroundColorDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutKeepTextAndBackgroundColorDelegateInstance).ToPointer();
                _GetHTMLSynthesisModeDelegateInstance += _GetHTMLSynthesisModeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetHTMLSynthesisModeDelegateInstance).ToPointer();
                _PutHTMLSynthesisModeDelegateInstance += _PutHTMLSynthesisModeDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutHTMLSynthesisModeDelegateInstance).ToPointer();
                _GetHTMLFormatModeDelegateInstance += _GetHTMLFormatModeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetHTMLFormatModeDelegateInstance).ToPointer();
                _PutHTMLFormatModeDelegateInstance += _PutHTMLFormatModeDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutHTMLFormatModeDelegateInstance).ToPointer();
                _GetEncodingTypeDelegateInstance += _GetEncodingTypeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetEncodingTypeDelegateInstance).ToPointer();
                _PutEncodingTypeDelegateInstance += _PutEncodingTypeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutEncodingTypeDelegateInstance).ToPointer();
                _GetCodePageDelegateInstance += _GetCodePageDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetCodePageDelegateInstance).ToPointer();
                _PutCodePageDelegateInstance += _PutCodePageDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutCodePageDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
                _GetSplitDocumentToFilesDelegateInstance += _GetSplitDocumentToFilesDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetSplitDocumentToFilesDelegateInstance).ToPointer();
                _PutSplitDocumentToFilesDelegateInstance += _PutSplitDocumentToFilesDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutSplitDocumentToFilesDelegateInstance).ToPointer();
                _GetSeparatePagesDelegateInstance += _GetSeparatePagesDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetSeparatePagesDelegateInstance).ToPointer();
                _PutSeparatePagesDelegateInstance += _PutSeparatePagesDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutSeparatePagesDelegateInstance).ToPointer();
                _GetUseDocumentStructureDelegateInstance += _GetUseDocumentStructureDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetUseDocumentStructureDelegateInstance).ToPointer();
                _PutUseDocumentStructureDelegateInstance += _PutUseDocumentStructureDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutUseDocumentStructureDelegateInstance).ToPointer();
                _GetPictureExportParamsDelegateInstance += _GetPictureExportParamsDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetPictureExportParamsDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _GetUseCssDelegateInstance += _GetUseCssDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetUseCssDelegateInstance).ToPointer();
                _PutUseCssDelegateInstance += _PutUseCssDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_PutUseCssDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 41 slots of 8 bytes: 7 copied from the original table plus 34 thunks.
                // For example, slot 17 = 7 + 10 holds _Thunks[10], the PutHTMLFormatMode hook.
                var vfptr0 = Marshal.AllocHGlobal(41 * 8);
                // Slots 0 to 6 are copied unchanged from the instance's current table, so those
                // calls still reach native code, and slots 7 to 40 receive the thunks in order.
                // After that, the instance's first word is pointed at the shared table, and only
                // from then on do native calls land in the hooks.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((IntPtr*) vfptr0)[0] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[0];
                ((IntPtr*) vfptr0)[1] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[1];
                ((IntPtr*) vfptr0)[2] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[2];
                ((IntPtr*) vfptr0)[3] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[3];
                ((IntPtr*) vfptr0)[4] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[4];
                ((IntPtr*) vfptr0)[5] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[5];
                ((IntPtr*) vfptr0)[6] = ((IntPtr*) new IntPtr(((IntPtr*) __Instance)[0].ToPointer()))[6];
                ((IntPtr*) vfptr0)[7] = (IntPtr) _Thunks[0];
                ((IntPtr*) vfptr0)[8] = (IntPtr) _Thunks[1];
                ((IntPtr*) vfptr0)[9] = (IntPtr) _Thunks[2];
                ((IntPtr*) vfptr0)[10] = (IntPtr) _Thunks[3];
                ((IntPtr*) vfptr0)[11] = (IntPtr) _Thunks[4];
                ((IntPtr*) vfptr0)[12] = (IntPtr) _Thunks[5];
                ((IntPtr*) vfptr0)[13] = (IntPtr) _Thunks[6];
                ((IntPtr*) vfptr0)[14] = (IntPtr) _Thunks[7];
                ((IntPtr*) vfptr0)[15] = (IntPtr) _Thunks[8];
                ((IntPtr*) vfptr0)[16] = (IntPtr) _Thunks[9];
                ((IntPtr*) vfptr0)[17] = (IntPtr) _Thunks[10];
                ((IntPtr*) vfptr0)[18] = (IntPtr) _Thunks[11];
                ((IntPtr*) vfptr0)[19] = (IntPtr) _Thunks[12];
                ((IntPtr*) vfptr0)[20] = (IntPtr) _Thunks[13];
                ((IntPtr*) vfptr0)[21] = (IntPtr) _Thunks[14];
                ((IntPtr*) vfptr0)[22] = (IntPtr) _Thunks[15];
                ((IntPtr*) vfptr0)[23] = (IntPtr) _Thunks[16];
                ((IntPtr*) vfptr0)[24] = (IntPtr) _Thunks[17];
                ((IntPtr*) vfptr0)[25] = (IntPtr) _Thunks[18];
                ((IntPtr*) vfptr0)[26] = (IntPtr) _Thunks[19];
                ((IntPtr*) vfptr0)[27] = (IntPtr) _Thunks[20];
                ((IntPtr*) vfptr0)[28] = (IntPtr) _Thunks[21];
                ((IntPtr*) vfptr0)[29] = (IntPtr) _Thunks[22];
                ((IntPtr*) vfptr0)[30] = (IntPtr) _Thunks[23];
                ((IntPtr*) vfptr0)[31] = (IntPtr) _Thunks[24];
                ((IntPtr*) vfptr0)[32] = (IntPtr) _Thunks[25];
                ((IntPtr*) vfptr0)[33] = (IntPtr) _Thunks[26];
                ((IntPtr*) vfptr0)[34] = (IntPtr) _Thunks[27];
                ((IntPtr*) vfptr0)[35] = (IntPtr) _Thunks[28];
                ((IntPtr*) vfptr0)[36] = (IntPtr) _Thunks[29];
                ((IntPtr*) vfptr0)[37] = (IntPtr) _Thunks[30];
                ((IntPtr*) vfptr0)[38] = (IntPtr) _Thunks[31];
                ((IntPtr*) vfptr0)[39] = (IntPtr) _Thunks[32];
                ((IntPtr*) vfptr0)[40] = (IntPtr) _Thunks[33];
            }
            ((IntPtr*) __Instance)[0] = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Maps native addresses to their wrappers. The allocating constructors add themselves
        /// here, but the constructor that wraps an existing pointer does not.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IHTMLExportParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IHTMLExportParams>();
    }
}
