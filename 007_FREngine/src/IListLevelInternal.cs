/*
 * Reads and changes one level of a native list definition: its index, numbering style, start
 * number, bullet symbol, restart setting and template text. Each property is a getter and setter
 * on neighbouring function-table slots, read from the table pointer saved at construction. Getters
 * pass the address of a local and return it only after the status check, while setters pass the
 * value straight through and throw on a failing status. The level index has no setter here.
 * Dispose or the finalizer gives up the one native reference this wrapper holds.
 */
namespace FREngine
{
    using FREngine;
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IListLevelInternal : IListLevel, System.IDisposable
    {
        /// <summary>
        /// Allocates exactly the size of the __Internal struct and copies the value in, so the
        /// wrapper points at its own unmanaged copy rather than the caller's.
        /// </summary>
        private static unsafe void* __CopyValue(IListLevel.__Internal native)
        {

            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IListLevel.__Internal));
            *(IListLevel.__Internal*) ret = native;
            return ret.ToPointer();
        }
        internal IListLevelInternal(IListLevel.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
             // Only the by-value constructor marks the instance as owned and adds it to
             // NativeToManagedMap; the pointer constructor does neither.
             __ownsNativeInstance = true;
             NativeToManagedMap[__Instance] = this;
        }

        internal IListLevelInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            // __PointerAdjustment stays 0, so every call below passes __Instance itself as the
            // object address.
            __PointerAdjustment = 0;
             __Instance = new global::System.IntPtr(native);
             __OriginalVTables = new void*[] {
                *(void**)(__Instance+0),
            };
        }

        public override IEngine GetApplication()
        {
            // Offset 56 is the seventh 8-byte slot; the returned engine is wrapped, or null is
            // returned when the out-pointer stays zero.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __out0 = IntPtr.Zero;
            var __ret = ___GetApplicationDelegate(__Instance + __PointerAdjustment, new IntPtr(&__out0));
            Marshal.ThrowExceptionForHR(__ret);
            IEngine __result0;
            __result0 = __out0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__out0, false);
            return __result0;
        }

        public override int GetLevelIndex()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___GetLevelIndexDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Zero-initialised, so the result is 0 when the call succeeds without writing.
            var __ret = default(int);
            var __ret1 = ___GetLevelIndexDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override global::FREngine.NumberingStyleEnum GetNumberingStyle()
        {
            global::FREngine.NumberingStyleEnum __out0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___GetNumberingStyleDelegate = (Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnumPtr));
            var __ret = ___GetNumberingStyleDelegate(__Instance + __PointerAdjustment, &__out0);
            Marshal.ThrowExceptionForHR(__ret);
            return __out0;
        }

        public override void PutNumberingStyle(global::FREngine.NumberingStyleEnum Value)
        {
            // Each setter slot sits 8 bytes after its getter: numbering style reads at 72 and
            // writes at 80, start number at 88 and 96, bullet at 104 and 112, restart at 120 and
            // 128, template text at 136 and 144.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___PutNumberingStyleDelegate = (Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_NumberingStyleEnum));
            var __ret = ___PutNumberingStyleDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetStartNumber()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___GetStartNumberDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ret = default(int);
            var __ret1 = ___GetStartNumberDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override void PutStartNumber(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___PutStartNumberDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // No range check happens here, so the only rejection of a value is a failing status
            // turned into an exception.
            var __ret = ___PutStartNumberDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override string GetBulletSymbol()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___GetBulletSymbolDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // Begins as the empty string and is filled by ref, so the caller gets the native text
            // only when the status check passes.
            string __result0 = "";
            var __ret = ___GetBulletSymbolDelegate(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        public override void PutBulletSymbol(string Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var ___PutBulletSymbolDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = ___PutBulletSymbolDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override int GetRestartNumberingOnUpperListLevelOccurrence()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            // The restart setting travels as an int in both directions, using the same int-pointer
            // and int delegate shapes as the start number.
            var ___GetRestartDelegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __ret = default(int);
            var __ret1 = ___GetRestartDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        public override void PutRestartNumberingOnUpperListLevelOccurrence(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var ___PutRestartDelegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = ___PutRestartDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override string GetTemplateText()
        {
            // Uses the same delegate type as GetBulletSymbol; only the slot, 136, selects the
            // template text.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var ___GetTemplateTextDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            string __result0 = "";
            var __ret = ___GetTemplateTextDelegate(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret);
            return __result0;
        }

        public override void PutTemplateText(string Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var ___PutTemplateTextDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The string goes to the native setter through the delegate's string parameter; a
            // failing status throws, and otherwise there is nothing to return.
            var __ret = ___PutTemplateTextDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Offsets 8 and 16 are the second and third table entries, used for the reference
            // count, and their counts are returned without a status check.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The first call releases the native reference before base.Dispose, whether it comes
            // from Dispose() or from the finalizer.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IListLevelInternal()
        {
            // Runs only when Dispose() was never called, since Dispose() suppresses finalization.
            Dispose(disposing: false);
        }
    }
}
