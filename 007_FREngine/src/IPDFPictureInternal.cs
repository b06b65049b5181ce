/*
 * Wraps one native picture object that puts an image document onto pages of a destination PDF. The
 * function table is captured when the wrapper is built, and each method calls a fixed slot. Slot 7
 * returns the engine, slots 8 and 9 read and replace the image, slots 10 and 11 set and read the
 * position on a page, and slot 12 removes the picture from pages. Failing status codes become
 * exceptions. Interface results come back either as a zero pointer, which becomes null, or as an
 * address that is wrapped in a new object. Both disposal paths end by releasing one native
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    ///  Represents                       a picture in a PDF document.
    /// </summary>
    internal unsafe class IPDFPictureInternal : IPDFPicture
    {
        private static void* __CopyValue(IPDFPicture.__Internal native)
        {
            // The struct value is copied into a new unmanaged block of its own size, so the
            // wrapper has a lasting native address.
            var ret = Marshal.AllocHGlobal(sizeof(IPDFPicture.__Internal));
            *(IPDFPicture.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IPDFPictureInternal(IPDFPicture.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only the struct-based constructor marks the copied block as owned by this wrapper.
            __ownsNativeInstance = true;
            // Registers this wrapper in NativeToManagedMap under its native address.
            NativeToManagedMap[__Instance] = this;
        }

        internal IPDFPictureInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The object's first word is its function-table pointer, and it is read here once for
            // every later call.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        /// <summary>
        /// Retrieves a reference to <c>IEngine</c> interface.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            // Slot 7 returns the engine through an out pointer.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is null here, so the out slot always starts at zero before the native call
            // fills it.
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer becomes null; any other pointer is wrapped by
            // IEngine.__CreateInstance.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : IEngine.__CreateInstance(__arg1);
            return ____ret;
        }

        /// <summary>
        /// Retrieves or sets a reference to <c>IImageDocument</c> interface.
        /// </summary>
        public override ImageDocument GetImage()
        {
            ImageDocument __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Same out-pointer pattern as the engine getter: it starts at zero and is filled
            // through __ptrarg1.
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // The wrapper returned by IImageDocument.__CreateInstance is cast to ImageDocument,
            // the declared return type.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : (ImageDocument) IImageDocument.__CreateInstance(__arg1);
            return ____ret;
        }

        public override void PutImage(ImageDocument Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null Value is passed to slot 9 as a zero pointer; otherwise only its native
            // address crosses over.
            var __arg1 = ReferenceEquals(Value, null) ? global::System.IntPtr.Zero : Value.__Instance;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Sets position of the picture.
        /// </summary>
        /// <param name="Offset">Sets the start point of the picture to the specified point.</param>
        /// <param name="PageIndex">Sets the specified PDF document page index where to insert the picture. If <c>PageIndex</c> is set to -1, the <c>Append</c> flag of the destination PDF document is used instead.</param>
        public override void SetLocation(IPoint Offset, int PageIndex = -1)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_int));
            // A null Offset is sent as a zero pointer. Otherwise the point's native address is
            // passed, so its coordinates are not copied here.
            var __arg1 = ReferenceEquals(Offset, null) ? global::System.IntPtr.Zero : Offset.__Instance;
            // PageIndex is passed through unchanged, including the default of -1.
            var __arg2 = PageIndex;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1, __arg2);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Gets position of the picture.
        /// </summary>
        /// <param name="PageIndex">The specified 0-based page index of the image position.</param>
        /// <returns>Points to an interface that belongs to an object that supports the <c>IPoint</c> interface and contains the start point of the image.</returns>
        public override IPoint GetLocation(int PageIndex)
        {
            IPoint __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = PageIndex;
            // __ret is null, so the out argument starts at zero and slot 11 writes the point's
            // address into it.
            var __arg2 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg2 = new IntPtr(&__arg2);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1, __ptrarg2);
            Marshal.ThrowExceptionForHR(___ret);
            // Each call gets a new IPoint wrapper from IPoint.__CreateInstance, or null for a zero
            // pointer.
            var ____ret = __arg2 == global::System.IntPtr.Zero ? null : IPoint.__CreateInstance(__arg2);
            return ____ret;
        }

        /// <summary>
        /// Removes the picture from the specified page of the destination document.
        /// </summary>
        /// <param name="PageIndex">The zero-based index of the page from which the picture should be removed. To remove the picture from all pages of the destination document, set <c>PageIndex</c> to -1.</param>
        public override void RemoveFromPage(int PageIndex = -1)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // The index, including -1, goes to the native method unchanged; no range check happens
            // on this side, and a failing code throws on the next line.
            var __arg1 = PageIndex;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Increments the reference count for an interface on an object.
        /// </summary>
        /// <returns>The method returns the new reference count. This value is intended to be used only for test purposes.</returns>
        public virtual uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // AddRef and Release skip the pointer adjustment and return the count directly,
            // without a status check.
            var ___ret = ___delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Decrements the reference count for an interface on an object.
        /// </summary>
        /// <returns>The method returns the new reference count. This value is intended to be used only for test purposes.</returns>
        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___delegate(__Instance);
            return ___ret;
        }

        ~IPDFPictureInternal()
        {
            // The finalizer passes false, but Dispose(bool) calls Release regardless.
            Dispose(false);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Stops the finalizer from running and releasing again after an explicit Dispose.
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is dropped before base.Dispose runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    }
}
