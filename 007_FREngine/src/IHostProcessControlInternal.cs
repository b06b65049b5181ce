/*
 * Wraps a native host-process control object in the same way: the function table read at
 * construction is indexed for each call, with the instance passed first. It forwards a priority
 * class and a client process id to the native side and reads back a process id. Failure codes
 * become exceptions, and Dispose or the finalizer releases the native reference the wrapper holds.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class IHostProcessControlInternal : IHostProcessControl, IDisposable
    {
        /// <summary>
        /// Copies the struct into AllocHGlobal memory so the wrapper points at a fixed unmanaged
        /// address.
        /// </summary>
        private static unsafe void* __CopyValue(IHostProcessControl.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IHostProcessControl.__Internal));
            *(IHostProcessControl.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owns the copied memory and registers itself in NativeToManagedMap under the native
        /// address.
        /// </summary>
        internal unsafe IHostProcessControlInternal(IHostProcessControl.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }    
        
        internal unsafe IHostProcessControlInternal(void* native, bool skipVTables = false)
                : base(null, false)
        {
            __PointerAdjustment = 0;

            __Instance = new IntPtr(native);

            // Saves the function table pointer from the object's first field; every method indexes
            // this saved table.
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        // Public in the base class.
        public override void SetPriorityClass(int PriorityClass)
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 3, at byte offset 24, is the first entry past the three IUnknown slots.
            // PriorityClass is passed through unchecked, so any value the native side rejects
            // comes back as an exception.
            var __slot = *(void**)(new IntPtr(__ptr) + 3 * 8);
            var ___SetPriorityClassDelegate = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            int ___ret = ___SetPriorityClassDelegate(__Instance + __PointerAdjustment, PriorityClass);
            Marshal.ThrowExceptionForHR(___ret);
        }

        // Public in the base class.
        public override void SetClientProcessId(int Id)
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 4, at byte offset 32; Id is forwarded as given.
            var __slot = *(void**)(new IntPtr(__ptr) + 4 * 8);
            var ___SetClientProcessIdDelegate = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            int ___ret = ___SetClientProcessIdDelegate(__Instance + __PointerAdjustment, Id);
            Marshal.ThrowExceptionForHR(___ret);
        }

        // Public in the base class.
        public override int GetProcessId()
        {
            // The native function writes the id through a pointer to this local, which is returned
            // once the result code passes.
            var __ret = default(int);
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 5, at byte offset 40.
            var __slot = *(void**)(new IntPtr(__ptr) + 5 * 8);
            var ___GetProcessIdDelegate = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            int* __Id = &__ret;
            var __ret1 = ___GetProcessIdDelegate(__Instance + __PointerAdjustment, __Id);
            // A failure code throws here, so the returned value always comes from a call that
            // reported success.
            Marshal.ThrowExceptionForHR(__ret1);
            return __ret;
        }

        // BaseType: FREngine.IHostProcessControl
        public virtual uint AddRef()
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 1 is AddRef in the IUnknown layout; it returns the new reference count.
            var __slot = *(void**)(new global::System.IntPtr(__ptr) + 1 * 8);
        
            var ___AddRefDelegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        // BaseType: FREngine.IHostProcessControl
        public virtual uint Release()
        {
            var __ptr = (void*)__OriginalVTables[0];
            // Slot 2 is Release; it returns the remaining count.
            var __slot = *(void**)(new global::System.IntPtr(__ptr) + 2 * 8);
        
            var ___ReleaseDelegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Keeps the finalizer from releasing the native object a second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Gives up this wrapper's native reference before the base cleanup runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IHostProcessControlInternal()
        {
            // Releases the reference during collection if Dispose was never called.
            Dispose(disposing: false);
        }
    }
}
