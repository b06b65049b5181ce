/*
 * Wraps a native file-adapter object so managed code can ask it for a file name, a password and
 * the pages to process. Every method reads a function pointer from the virtual table captured at
 * construction and turns it into a delegate. It calls that delegate with the native object pointer
 * and converts a failing HRESULT into an exception through Marshal.ThrowExceptionForHR.
 * Construction must come first, because every call depends on the captured table; Dispose or the
 * finalizer then drops the native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Адаптер файла и его пароля
    /// </summary>
    internal class IFileAdapterInternal : IFileAdapter, IDisposable
    {
        /// <summary>
        /// Copies the struct into unmanaged memory from AllocHGlobal, so the wrapper has a stable
        /// native address to point at.
        /// </summary>
        private static unsafe void* __CopyValue(IFileAdapter.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IFileAdapter.__Internal));
            *(IFileAdapter.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor first, so __Instance is already set when it becomes
        /// the key that maps this native address back to this wrapper.
        /// </summary>
        internal unsafe IFileAdapterInternal(IFileAdapter.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IFileAdapterInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of the native object is its virtual table pointer; it
            // is read once here, and every later call indexes into this captured table rather than
            // the live one.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (this.__Instance + 0)};
        }

        /// <summary>Получить имя файла.</summary>
        public override unsafe string GetFileName()
        {
            var __ret = "";
            // Slots 1 and 2 hold AddRef and Release, so this class's own methods start at slot 3.
            var __slot = ((void**) __OriginalVTables[0])[3];
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var er = __delegate((__Instance + __PointerAdjustment), ref __ret);
            // ThrowExceptionForHR throws only for failure codes, which are negative values;
            // success codes, including ones above zero, return normally.
            Marshal.ThrowExceptionForHR(er);
            return __ret;
        }

        /// <summary>Получить пароль файла.</summary>
        public override unsafe string GetPassword()
        {
            var __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[4];
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var er = __delegate((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(er);
            return __ret;
        }

        /// <summary>Получить список номеров страниц, которые требуется обработать.</summary>
        /// <returns>Список номеров страниц документа. Если функция возвращает значение NULL — система распознавания обработает все страницы в документе.</returns>
        public override unsafe FREngine.IIntsCollection GetPagesToProcess()
        {
            FREngine.IIntsCollection __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[5];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out slot starts as a zero pointer, so if the native call writes nothing the
            // method returns null.
            var ___Numbers = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            // Passes the address of the stack local, and the native method writes the collection
            // pointer into it.
            var ___Numbers_91tmp = new global::System.IntPtr((void*) &___Numbers);
            var er = __delegate((__Instance + __PointerAdjustment), ___Numbers_91tmp);
            Marshal.ThrowExceptionForHR(er);
            __ret = ___Numbers == IntPtr.Zero ? null : FREngine.IIntsCollection.__CreateInstance(___Numbers, false);
            return __ret;
        }

        /// <summary>Добавить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // The count comes straight from native code and is not checked as an HRESULT.
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        /// <summary>Удалить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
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
            // Suppressing finalization keeps the finalizer from running Dispose(false) and calling
            // Release again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs on the first call, from Dispose or from the finalizer, before the base
            // class does its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IFileAdapterInternal()
        {
            Dispose(disposing: false);
        }
    }
}
