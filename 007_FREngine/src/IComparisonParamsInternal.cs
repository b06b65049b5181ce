/*
 * Lets managed code read and change the flags of a native comparison-settings object. Each getter
 * or setter reads a function pointer from the native object's function table, turns it into a
 * delegate and calls it with the object pointer. A failing result code is then turned into an
 * exception. The table address is read once, in the constructor, and every later call takes its
 * slot from that stored copy. Disposal releases one native reference before the base class cleans
 * up.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IComparisonParamsInternal : ComparisonParams, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct and copies the given value into
        /// it, so the wrapper gets a stable address for a value that arrived by copy.
        /// </summary>
        private static void* __CopyValue(IComparisonParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IComparisonParams.__Internal));
            *(IComparisonParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a struct value in three steps: copy it, run the pointer constructor on the copy,
        /// then mark the wrapper as owner of that memory.
        /// </summary>
        internal IComparisonParamsInternal(IComparisonParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The wrapper is registered under its native address in
            // IComparisonParams.NativeToManagedMap, so a later lookup of the same address can find
            // this object.
            IComparisonParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it. The base is given null, so this
        /// constructor does all the setup itself.
        /// </summary>
        internal IComparisonParamsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // A zero adjustment means every call passes the object pointer exactly as it was
            // received.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of the native object holds its function table address.
            // It is read only here, so if the native side later swaps that table, this wrapper
            // does not see it.
            __OriginalVTables = new void*[] { (void*)*(((nint*)__Instance) + 0) };
        }

        /// <summary>
        /// Asks the native object for its engine. The native method writes an interface pointer
        /// into a local that starts at zero; zero becomes null, and any other value is wrapped by
        /// IEngine.__CreateInstance.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __return_value_managed_0 = default ;
            // Table entries are read 8 bytes apart, so slot 7 lies at byte offset 56 from the
            // start of the table.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            IntPtr __ptr_native = __return_value_managed_0 is null ? IntPtr.Zero : __return_value_managed_0.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr_native));
            // A negative result code throws here, so the pointer is only read after a successful
            // call.
            Marshal.ThrowExceptionForHR(__retCode);
            __return_value_managed_0  = __ptr_native == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr_native, false);
            return __return_value_managed_0;
        }

        /// <summary>
        /// Flags use paired slots. Each getter sits at an even slot from 8 to 18 and writes through
        /// a reference; its setter sits one slot higher and takes the value directly. A slot number
        /// off by one would call the neighbouring method with the wrong signature.
        /// </summary>
        public override bool GetCompareTablesSeparatelyFromText()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);

            // Value stays false only until the native method writes to it. If the call fails, the
            // exception on the next line stops the return.
            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        /// <summary>
        /// Slot 9 is 8 + 1, the setter that pairs with GetCompareTablesSeparatelyFromText.
        /// </summary>
        public override void PutCompareTablesSeparatelyFromText(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        public override bool GetCorrectOcrErrors()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override void PutCorrectOcrErrors(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        public override bool GetDetectWhiteSpaceChanges()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override void PutDetectWhiteSpaceChanges(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        public override bool GetDetectOneLetterNonDigitChanges()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 14 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override void PutDetectOneLetterNonDigitChanges(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 15 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        public override bool GetDetectPunctuatorChanges()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override void PutDetectPunctuatorChanges(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 17 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        public override bool GetDetectRunningTitleChanges()
        {
            bool Value = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 18 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override void PutDetectRunningTitleChanges(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 19 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__retCode);
        }

        /// <summary>
        /// Slots 1 and 2 are the COM reference-counting entries. The count they return comes
        /// straight from the native side, and no result code is checked.
        /// </summary>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Calls the native Release through the stored table and returns the count it reports.
        /// </summary>
        public virtual uint Release()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        private bool __released;

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Once Dispose has run, the finalizer is skipped, so the finalizer path does not reach
            // Release again.
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Drops the one native reference this wrapper stands for, then leaves the rest of cleanup
        /// to the base class. Both Dispose() and the finalizer come here; the disposing flag is
        /// only passed on.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs only if Dispose was never called, and still releases the native reference.
        /// </summary>
        ~IComparisonParamsInternal()
        {
            Dispose(false);
        }
    }
}
