/*
 * Wraps three native COM-style objects (an attachment collection, a read stream and a file writer)
 * so managed code can call them. Each wrapper keeps the native object's address and the function
 * table pointer read from that object's first word. Every method takes one entry from that table
 * by slot index, turns the function pointer into a delegate, and calls it with the object address
 * plus its arguments. It then passes the returned status code to Marshal.ThrowExceptionForHR.
 * Object results come back through an out pointer and are wrapped, or become null when zero;
 * disposing or finalizing a wrapper releases one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// <para>The collection of PDF attachments.</para>
    /// </summary>
    /// <remarks>Target Interface: IPDFAttachments
    /// </remarks>
    internal unsafe class IPDFAttachmentsInternal : global::FREngine.IPDFAttachments, IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into unmanaged memory from Marshal.AllocHGlobal, so the
        /// wrapper can point at a stable address instead of a stack copy.
        /// </summary>
        private static unsafe void* __CopyValue(IPDFAttachments.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFAttachments.__Internal));
            *(global::FREngine.IPDFAttachments.__Internal*) ret = native;
            return ret.ToPointer();
        }

        // ReSharper disable once InconsistentNaming
        internal IPDFAttachmentsInternal(global::FREngine.IPDFAttachments.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this constructor marks the memory as owned, because it alone allocated it; the
            // pointer constructor wraps memory it did not allocate.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address, so later lookups of that same
            // address find this instance.
            NativeToManagedMap[__Instance] = (global::FREngine.IPDFAttachments)this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it; the pointer must stay valid for as
        /// long as the wrapper is used.
        /// </summary>
        internal IPDFAttachmentsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of the object is its function table; it is read once
            // here, and every call below indexes into this saved pointer.
            __OriginalVTables = new void*[] {
                (void*)*(IntPtr*)(__Instance + 0),
            };
        }

        /// <summary>
        /// Fetches the attachment at Index from slot 8; Item uses the same delegate signature but
        /// slot 11.
        /// </summary>
        public override global::FREngine.IPDFAttachment GetElement(int Index)
        {
            var __ret = IntPtr.Zero;
            // Slot n lies n * 8 bytes into the table, so slot 8 is at byte offset 64; the factor 8
            // assumes 8-byte pointers, as in a 64-bit process.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 * 8);
            // The native function writes the result pointer into the local __ret through its
            // address and returns a status code.
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ret));
            // A failure code raises the matching managed exception before the result is touched;
            // success codes return normally.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer from a successful call yields null rather than a wrapper.
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IPDFAttachment.__CreateInstance(__ret, false);
            return ____Ret;
        }

        /// <summary>
        /// Returns the engine object from slot 9, using the same out-pointer and null-on-zero
        /// pattern.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return ____Ret;
        }

        public override int GetCount()
        {
            // The count is written straight into this local through its address, so no wrapping or
            // null check is needed.
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override global::FREngine.IPDFAttachment Item(int Index)
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IPDFAttachment.__CreateInstance(__ret, false);
            return ____Ret;
        }

        /// <summary>
        /// HGlobal is passed on unchanged as a 64-bit value; the two strings go through the
        /// delegate's string marshalling, and a null Description is passed as null.
        /// </summary>
        public override global::FREngine.IPDFAttachment AddFromMemory(long HGlobal, string FileName, string Description = null)
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 12 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_long_charPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long_charPtr_charPtr_IntPtr)))(__Instance + __PointerAdjustment, HGlobal, FileName, Description, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IPDFAttachment.__CreateInstance(__ret, false);
            return ____Ret;
        }

        /// <summary>
        /// Path, FileName and Description go to slot 13; the optional ones default to null and are
        /// handed over as such.
        /// </summary>
        public override global::FREngine.IPDFAttachment AddFromFile(string Path, string FileName = null, string Description = null)
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_IntPtr)))(__Instance + __PointerAdjustment, Path, FileName, Description, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IPDFAttachment.__CreateInstance(__ret, false);
            return ____Ret;
        }

        /// <summary>
        /// Removes one entry through slot 14; there is no out value, so only the status code is
        /// checked.
        /// </summary>
        public override void DeleteAt(int Index)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 14 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Slot 15 takes only the object pointer and empties the collection.
        /// </summary>
        public override void DeleteAll()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 15 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reads an enumerator from slot 7, then records on its wrapper that elements are
        /// IPDFAttachment with offset 0.
        /// </summary>
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 7 * 8);
            // This call passes __Instance without __PointerAdjustment; the two addresses are equal
            // here because both constructors set the adjustment to 0.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            var ____Ret = __ret == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ret, false);
            ((IEnumeratorInternal)____Ret).CollectionElementType = typeof(global::FREngine.IPDFAttachment);
            ((IEnumeratorInternal)____Ret).UnknownOffset = 0;
            return ____Ret;
        }

        /// <summary>
        /// Slots 1 and 2 are the standard COM AddRef and Release; they return a reference count,
        /// not a status code, so nothing is thrown.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Drops one native reference; the returned value is the count reported by the native side.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            // Runs the shared release path, then suppresses the finalizer so it does not release
            // the same reference a second time.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the native reference first, then lets the base class clean up with the same
            // disposing flag.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
         /// <summary>
         /// If Dispose is never called, the finalizer still releases the native reference, with
         /// disposing set to false.
         /// </summary>
         ~IPDFAttachmentsInternal() { Dispose(false); }
    }
}
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// <para>Interface for custom-implemented read streams.</para>
    /// </summary>
    /// <remarks>Target Interface: IReadStream
    /// </remarks>
    internal unsafe class IReadStreamInternal : global::FREngine.IReadStream, IDisposable
    {
        /// <summary>
        /// Same copy into unmanaged memory as the attachments wrapper, sized for the read stream's
        /// struct.
        /// </summary>
        private static unsafe void* __CopyValue(IReadStream.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IReadStream.__Internal));
            *(global::FREngine.IReadStream.__Internal*) ret = native;
            return ret.ToPointer();
        }

        // ReSharper disable once InconsistentNaming
        internal IReadStreamInternal(IReadStream.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the copied block as owned and maps its address to this wrapper, as the other
            // wrappers do.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = (global::FREngine.IReadStream)this;
        }

        /// <summary>
        /// Captures the function table from the object's first word; with __PointerAdjustment at 0,
        /// calls pass the object address unchanged.
        /// </summary>
        internal IReadStreamInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] {
                (void*)*(IntPtr*)(__Instance + 0),
            };
        }

        /// <summary>
        /// Read is slot 3 of the stream's table; the native side hands the bytes back as a SafeArray
        /// and returns the count it read.
        /// </summary>
        public override int Read(out byte[] Data, int Count)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 3 * 8);
            int __bytesRead;
            Data = null;
            var ___ret = ((Delegates.Func_int_IntPtr_bytesPtr_int_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bytesPtr_int_intPtr)))(__Instance + __PointerAdjustment, ref Data, Count, &__bytesRead);
            Marshal.ThrowExceptionForHR(___ret);
            return __bytesRead;
        }

        /// <summary>
        /// Close is read from slot 4 of the stream's table, at byte offset 32.
        /// </summary>
        public override void Close()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 4 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Reference counting uses slots 1 and 2 and passes __Instance directly.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Releases once through Dispose(true) and then turns off the finalizer, so the release is
        /// not repeated.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Same release-then-base order as the other wrappers.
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
         /// The finalizer path releases the native reference when Dispose was skipped.
         /// </summary>
         ~IReadStreamInternal() { Dispose(false); }
    }
}
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    /// <summary>
    /// <para>Interface for custom-implemented file writers.</para>
    /// </summary>
    /// <remarks>Target Interface: IFileWriter
    /// </remarks>
    internal unsafe class IFileWriterInternal : global::FREngine.IFileWriter, IDisposable
    {
        /// <summary>
        /// Same copy into unmanaged memory, sized for the file writer's struct.
        /// </summary>
        private static unsafe void* __CopyValue(IFileWriter.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFileWriter.__Internal));
            *(global::FREngine.IFileWriter.__Internal*) ret = native;
            return ret.ToPointer();
        }

        // ReSharper disable once InconsistentNaming
        internal IFileWriterInternal(IFileWriter.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Maps the copied block's address to this wrapper so the same native address resolves
            // to this instance.
            NativeToManagedMap[__Instance] = (global::FREngine.IFileWriter)this;
        }

        /// <summary>
        /// Reads the function table pointer once; Open and Close index into this saved pointer.
        /// </summary>
        internal IFileWriterInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] {
                (void*)*(IntPtr*)(__Instance + 0),
            };
        }

        /// <summary>
        /// Opens FileName through slot 3; BufferSize goes in and out by reference, so the native
        /// side can write a different size back to the caller.
        /// </summary>
        public override void Open(string FileName, ref int BufferSize)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 3 * 8);
            // Pinning BufferSize keeps its address fixed while native code reads and writes
            // through the pointer.
            fixed (int* __BufferSize_out = &BufferSize)
            {
                var ___ret = ((Delegates.Func_int_IntPtr_charPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_intPtr)))(__Instance + __PointerAdjustment, FileName, __BufferSize_out);
                // Checked inside the fixed block; if this throws, BufferSize keeps whatever the
                // native side wrote before failing.
                Marshal.ThrowExceptionForHR(___ret);
            }
        }

        /// <summary>
        /// Write is slot 4, between Open and Close, and passes the bytes as a SafeArray.
        /// </summary>
        public override void Write(byte[] Data)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 4 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr_bytes)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bytes)))(__Instance + __PointerAdjustment, Data);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Close is read from slot 5 at byte offset 40 and takes only the object pointer.
        /// </summary>
        public override void Close()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 5 * 8);
            var ___ret = ((Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Release returns the count reported by the native side and is called by Dispose.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native reference, then hands the same flag to the base class.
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
         /// When Dispose was never called, the finalizer releases one native reference.
         /// </summary>
         ~IFileWriterInternal() { Dispose(false); }
    }
}
