/*
 * Wraps a native object that gives the location of a change as page, block, paragraph and symbol
 * indices. Each read-only getter calls its slot in the native function table, which is read once
 * at construction, and turns a failing result code into an exception. Reference counting goes
 * through slots 1 and 2, and disposal releases one reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IChangePositionInternal : IChangePosition, IDisposable
    {
        /// <summary>
        /// Copies the given struct into newly allocated unmanaged memory and returns its address,
        /// giving the wrapper a fixed location for the value.
        /// </summary>
        private static void* __CopyValue(IChangePosition.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IChangePosition.__Internal));
            *(IChangePosition.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds the wrapper over a copy of the struct, then marks it as owner and registers it in
        /// NativeToManagedMap under its native address.
        /// </summary>
        internal IChangePositionInternal(IChangePosition.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing pointer as it is. The base gets null, so the fields below are set
        /// here.
        /// </summary>
        internal IChangePositionInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Stores the function table address read from the object's first word; every getter
            // below indexes into this copy.
            __OriginalVTables = new void*[] { (void*)*(((nint*)__Instance) + 0) };
        }

        /// <summary>
        /// The engine pointer comes back through a local set to zero. Zero becomes null; anything
        /// else is wrapped by IEngine.__CreateInstance.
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
        /// The integer getters in slots 8 to 11 each pass the address of a local int for the native
        /// method to fill. The local's starting zero is returned only if the call succeeds without
        /// writing to it.
        /// </summary>
        public override int GetPageIndex()
        {
            int Value = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);

            // Taking the address of a local is allowed because the class is unsafe and the local
            // is not moved by the garbage collector.
            var __retCode = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, (int*) &Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override int GetBlockNumber()
        {
            int Value = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, (int*) &Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override int GetParagraphIndex()
        {
            int Value = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, (int*) &Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        public override int GetSymbolIndex()
        {
            int Value = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);

            var __retCode = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, (int*) &Value);
            Marshal.ThrowExceptionForHR(__retCode);
            return Value;
        }

        /// <summary>
        /// Slot 1 increments the native reference count and returns the new count. No result code
        /// is checked.
        /// </summary>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);

            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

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
        /// Releases one native reference and then runs the base cleanup. This path is taken from
        /// both Dispose() and the finalizer.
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
        /// Runs only when Dispose was not called, so the native reference is still released.
        /// </summary>
        ~IChangePositionInternal()
        {
            Dispose(false);
        }
    }
}
