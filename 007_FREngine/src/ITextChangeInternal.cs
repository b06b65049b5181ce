/*
 * Wraps a native text-change record, exposing the edit length and the two strings being compared.
 * Each getter calls its slot in the function table read at construction, and throws when the
 * native result code signals failure. Strings come back through a reference argument, and the
 * delegate type they are called through decides how they are converted.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ITextChangeInternal : ITextChange, IDisposable
    {
        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory so the wrapper has a stable
        /// address to point at.
        /// </summary>
        private static void* __CopyValue(ITextChange.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITextChange.__Internal));
            *(ITextChange.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps the copy, marks this wrapper as its owner and registers it under its native
        /// address.
        /// </summary>
        internal ITextChangeInternal(ITextChange.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Takes an existing native pointer as it is, and reads the function table address from its
        /// first word.
        /// </summary>
        internal ITextChangeInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(((nint*)__Instance) + 0) };
        }

        /// <summary>
        /// Returns the engine through an interface pointer that starts at zero. Zero yields null;
        /// anything else is wrapped.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __return_value_managed_0 = default ;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            IntPtr __ptr_native = __return_value_managed_0 is null ? IntPtr.Zero : __return_value_managed_0.__Instance;
            var __retCode = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ptr_native));
            Marshal.ThrowExceptionForHR(__retCode);
            __return_value_managed_0  = __ptr_native == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr_native, false);
            return __return_value_managed_0;
        }

        /// <summary>
        /// Slot 8 writes the edit length into a local int through its address. The local's zero
        /// survives only if the native method succeeds without writing.
        /// </summary>
        public override int GetEditLength()
        {
            int Length = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, (int*) &Length);
            Marshal.ThrowExceptionForHR(__retCode);
            return Length;
        }

        /// <summary>
        /// Slot 9 fills Text through a reference argument. A failing result code throws before the
        /// starting empty string could be returned.
        /// </summary>
        public override string GetReferenceText()
        {
            string Text = "";
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref Text);
            Marshal.ThrowExceptionForHR(__retCode);
            return Text;
        }

        /// <summary>
        /// Slot 10 returns the user text in the same way as the reference text, one slot further
        /// on.
        /// </summary>
        public override string GetUserText()
        {
            string Text = "";
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref Text);
            Marshal.ThrowExceptionForHR(__retCode);
            return Text;
        }

        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 is the COM Release entry; it returns the reference count the native side reports.
        /// </summary>
        public virtual uint Release()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases one native reference, then runs the base cleanup. Both Dispose() and the
        /// finalizer reach this method.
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
        ~ITextChangeInternal()
        {
            Dispose(false);
        }
    }
}
