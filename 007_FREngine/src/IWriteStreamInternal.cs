/*
 * Holds a native write-stream object behind a managed wrapper and manages only its lifetime. The
 * constructors capture the instance pointer and its vtable, AddRef and Release call slots 1 and 2
 * of that table, and both disposal and finalization end in Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace FREngine
{
    /* This class abstracts the native code and is responsible for forwarding calls from the interface through the vptr.  */
    /// <unmanaged>interface IWriteStream</unmanaged>
    internal unsafe class IWriteStreamInternal : IWriteStream, IDisposable
    {
        private static unsafe void*__CopyValue(IWriteStream.__Internal native)
        {
            // Allocates unmanaged memory for a copy of the passed struct; the owning constructor
            // then marks the wrapper as the owner of this block.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IWriteStream.__Internal));
            *(global::FREngine.IWriteStream.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IWriteStreamInternal(global::FREngine.IWriteStream.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registering the pointer lets code that later receives this native address back reuse
            // this wrapper.
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IWriteStreamInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the vtable pointer from the first word of the native object; AddRef and
            // Release index into this snapshot.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        /// <unmanaged>AddRef</unmanaged>
        /// <unmanaged-short>AddRef</unmanaged-short>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        /// <unmanaged-short>Release</unmanaged-short>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
            return __ret;
        }

        /// <unmanaged>Write</unmanaged>
        /// <unmanaged-short>Write</unmanaged-short>
        public override unsafe void Write(byte[] Data)
        {
            var __slot = ((void**) __OriginalVTables[0])[3];
            var ___fn = (Delegates.Func_int_IntPtr_bytes) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bytes));
            Marshal.ThrowExceptionForHR(___fn(__Instance, Data));
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Both Dispose() and the finalizer reach this line, so the native reference is dropped
            // whichever way the wrapper is cleaned up.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IWriteStreamInternal()
        {
            Dispose(disposing: false);
        }
    }
}
