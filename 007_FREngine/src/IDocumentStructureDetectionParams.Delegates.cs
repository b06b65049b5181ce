/*
 * Static callbacks, one for each native method from GetApplication to PutClassifySeparators. Each
 * has the shape of the native call: the object pointer first, then an out pointer for getters or
 * the new value for setters, with an int status as the result. SetupVTables wraps each callback in
 * a delegate and stores its function pointer in the managed method table, so native calls through
 * that table land here. Every body returns 0 and leaves its arguments untouched.
 */
namespace FREngine
{
    using System;

    public unsafe abstract partial class IDocumentStructureDetectionParams : IDisposable
    {
        /// <summary>
        /// Reached through _Thunks[0], which fills method-table slot 7; Result is the native out
        /// pointer for the engine object.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr
            Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            var ret = 0;
            return ret;
        }

        /// <summary>
        /// Path is marshaled from the native character pointer, matching the
        /// Func_int_IntPtr_charPtr delegate type.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            var ret = 0;
            return ret;
        }

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            var ret = 0;
            return ret;
        }

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr
            Result)
        {
            var ret = 0;
            return ret;
        }

        /// <summary>
        /// HGlobal comes in as a 64-bit integer, matching Func_int_IntPtr_long.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            var ret = 0;
            return ret;
        }

        /// <summary>
        /// Getters take Result by ref, matching the boolPtr delegate types; this one is _Thunks[6],
        /// method-table slot 13.
        /// </summary>
        private static int _GetDetectRunningTitlesDelegateHook(global::System.IntPtr __instance, ref bool
            Result)
        {
            var ret = 0;
            return ret;
        }

        /// <summary>
        /// Setters receive the new value directly; this one is _Thunks[7], slot 14.
        /// </summary>
        private static int _PutDetectRunningTitlesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectFootnotesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectFootnotesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectCaptionsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectCaptionsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectColumnsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectColumnsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectTableOfContentsDelegateHook(global::System.IntPtr __instance, ref
            bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectTableOfContentsDelegateHook(global::System.IntPtr __instance, bool
            Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectOverflowingParagraphsDelegateHook(global::System.IntPtr __instance, ref
            bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectOverflowingParagraphsDelegateHook(global::System.IntPtr __instance, bool
            Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectListsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectListsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetDetectHeadlinesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            var ret = 0;
            return ret;
        }

        private static int _PutDetectHeadlinesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }

        private static int _GetClassifySeparatorsDelegateHook(global::System.IntPtr __instance, ref bool
            Result)
        {
            var ret = 0;
            return ret;
        }

        /// <summary>
        /// Last callback: _Thunks[23], method-table slot 30, the final entry of the 31-slot table.
        /// </summary>
        private static int _PutClassifySeparatorsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            var ret = 0;
            return ret;
        }
    }
}
