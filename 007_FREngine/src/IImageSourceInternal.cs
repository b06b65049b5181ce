/*
 * Wraps a native image source that hands out document files one at a time and reports whether any
 * remain. Calls go through the virtual table captured at construction: slot 3 yields the next file
 * adapter, slot 4 the emptiness flag and slot 5 the next image document. Each returned pointer is
 * either wrapped in a new managed object or mapped to null. Failure HRESULTs become exceptions,
 * and Dispose or the finalizer gives up the native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal class IImageSourceInternal : IImageSource, IDisposable
    {
        /// <summary>
        /// Holds the struct copy in unmanaged memory allocated with AllocHGlobal, giving the
        /// pointer constructor an address to wrap.
        /// </summary>
        private static unsafe void* __CopyValue(IImageSource.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IImageSource.__Internal));
            *(IImageSource.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs after the pointer constructor, then marks the copy as owned and registers it, so
        /// lookups by this native address find this wrapper.
        /// </summary>
        internal unsafe IImageSourceInternal(IImageSource.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IImageSourceInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the virtual table pointer from offset 0 of the native object; later calls use
            // this captured table, not the live one.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (this.__Instance + 0)};
        }

        /// <summary>Получить адаптер следующего доступного файла документа.</summary>
        /// <returns>Интерфейс файла документа.</returns>
        public override unsafe FREngine.IFileAdapter GetNextImageFile()
        {
            FREngine.IFileAdapter __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[3];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Starts the out slot at zero, so a call that leaves it untouched yields null instead
            // of a wrapper.
            var ___File = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___File_91tmp = new global::System.IntPtr((void*) &___File);
            var er = __delegate((__Instance + __PointerAdjustment), ___File_91tmp);
            Marshal.ThrowExceptionForHR(er);
            // A non-zero pointer is wrapped through IFileAdapter.__CreateInstance; a zero pointer
            // gives null.
            __ret = ___File == IntPtr.Zero ? null : FREngine.IFileAdapter.__CreateInstance(___File, false);
            return __ret;
        }

        /// <summary>Проверить, является ли объект пустым.</summary>
        /// <returns>TRUE, если множество документов, предоставляемое данным объектом, пуст. FALSE, если в данном множестве содержится хотя бы один документ.</returns>
        public override unsafe bool IsEmpty()
        {
            // Starts as false and is overwritten by the native method through the ref argument.
            var __ret = new bool();
            var __slot = ((void**) __OriginalVTables[0])[4];
            var __delegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var er = __delegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(er);
            return __ret;
        }

        /// <summary>Получить следующий документ изображения (устарел).</summary>
        /// <returns>Документ изображения.</returns>
        public override unsafe FREngine.ImageDocument GetNextImageDocument()
        {
            FREngine.ImageDocument __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[5];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___Document = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___Document_91tmp = new global::System.IntPtr((void*) &___Document);
            var er = __delegate((__Instance + __PointerAdjustment), ___Document_91tmp);
            Marshal.ThrowExceptionForHR(er);
            // The cast throws InvalidCastException if the object made by the factory is not an
            // ImageDocument; a zero pointer returns null before any cast.
            __ret = ___Document == IntPtr.Zero ? null : (FREngine.ImageDocument) FREngine.IImageDocument.__CreateInstance(___Document, false);
            return __ret;
        }

        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Slot 1 is AddRef; it passes __Instance without the adjustment, which is the same
            // address because the adjustment is always 0 here.
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Prevents the finalizer from running a second Release after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the native reference on its first run, then hands off to the base class.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IImageSourceInternal()
        {
            Dispose(disposing: false);
        }
    }
}
