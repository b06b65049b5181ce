/*
 * Lets managed code call a native event receiver's own methods. Each call reads a function pointer
 * at a fixed byte offset in the native object's method table, turns it into a delegate, and
 * invokes it with the instance pointer as the first argument. Both constructors capture that table
 * once. The pointer-taking constructor wraps existing memory. The struct-taking one copies the
 * struct into unmanaged memory, marks the wrapper as its owner and registers the wrapper in
 * NativeToManagedMap. Failure codes from the notification methods become exceptions, and disposal
 * drops one native reference before the base cleanup runs.
 */
using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    internal unsafe class IProcessingEventsInternal : IProcessingEvents, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory sized to the struct and copies the value there, so the
        /// wrapper no longer depends on the caller's copy.
        /// </summary>
        private static void* __CopyValue(IProcessingEvents.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IProcessingEvents.__Internal));
            *(IProcessingEvents.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        internal IProcessingEventsInternal(IProcessingEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IProcessingEventsInternal(void* native, bool skipVTables = false)
            : base((IProcessingEvents.__Internal*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Reads the first pointer-sized word at the instance, which is its method table, and
            // keeps it so every call below indexes the same table.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        public override void OnProgress(int Percentage, ref bool Cancel)
        {
            // Entries are 8 bytes apart, so offset 24 is the fourth entry; this layout only holds
            // for 64-bit pointers.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 24);
            var ___func = (Delegates.Func_int_IntPtr_int_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_boolPtr));
            // Cancel is passed by reference, so a value set on the native side reaches the caller;
            // a failing result code throws on the next line.
            var ____result = ___func(__Instance + __PointerAdjustment, Percentage, ref Cancel);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override void OnWarning(int PageIndex, string Warning, ref bool Cancel)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 32);
            var ___func = (Delegates.Func_int_IntPtr_int_charPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_charPtr_boolPtr));
            var ____result = ___func(__Instance + __PointerAdjustment, PageIndex, Warning, ref Cancel);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override void OnPageProcessed(int Index, PageProcessingStageEnum Stage)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 40);
            var ___func = (Delegates.Func_int_IntPtr_int_FREngine_PageProcessingStageEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_FREngine_PageProcessingStageEnum));
            var ____result = ___func(__Instance + __PointerAdjustment, Index, Stage);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <returns><c>ULONG</c>.</returns>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___func = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var ____result = ___func(__Instance);
            return ____result;
        }

        /// <returns><c>ULONG</c>.</returns>
        public virtual uint Release()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___func = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var ____result = ___func(__Instance);
            return ____result;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // This runs from both Dispose and the finalizer and drops one native reference before
            // the base cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IProcessingEventsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
