/*
 * Wraps a native callback object that the recognition engine notifies about errors and progress,
 * letting managed code forward those notifications to it. OnError and OnProgress call slots 3 and
 * 4 of the virtual table captured at construction. Both pass the caller's Cancel flag by
 * reference, so whatever the native handler writes there comes back to the caller. Failure
 * HRESULTs become exceptions; AddRef and Release manage the native reference count, and Dispose or
 * the finalizer releases one reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Интерфейс обратного вызова приложения, выполняющего рапознавание
    /// </summary>
    /// <remarks>
    /// Система распознавания использует этот интерфейс для уведомления приложения об
    /// обработке очередного файла, сообщении об ошибке и т.д.
    /// </remarks>
    internal class IAsyncProcessingCallbackInternal : IAsyncProcessingCallback, IDisposable
    {
        /// <summary>
        /// Copies the native struct into unmanaged memory so that the wrapper can point at it.
        /// </summary>
        private static unsafe void* __CopyValue(IAsyncProcessingCallback.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IAsyncProcessingCallback.__Internal));
            *(IAsyncProcessingCallback.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained pointer constructor sets __Instance first, so the map entry below is keyed
        /// by the copied address.
        /// </summary>
        internal unsafe IAsyncProcessingCallbackInternal(IAsyncProcessingCallback.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IAsyncProcessingCallbackInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the virtual table pointer from the first word of the object; every method
            // indexes this array rather than rereading the object.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (this.__Instance + 0)};
        }

        /// <summary>Обработчик ошибки</summary>
        /// <param name="FileName">Имя файла изображения, при обработке которого произошла ошибка</param>
        /// <param name="PageIndex">Номер страницы документа, при обработке которой произошла
        /// ошибка (в случае обработки простого файла изображения значение не
        /// определено)</param>
        /// <param name="ErrorMessage">Текстовое сообщение об ошибке</param>
        /// <param name="Cancel">Параметр, управляющий прерыванием распознавания</param>
        public override unsafe void OnError(string FileName, int PageIndex, string ErrorMessage, ref bool Cancel)
        {
            var __slot = ((void**) __OriginalVTables[0])[3];
            // Builds a delegate for the four-argument native handler on each call; the delegate's
            // declaration decides how the strings are marshalled.
            var __ptr2_type = (Delegates.Func_int_IntPtr_charPtr_int_charPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_int_charPtr_boolPtr));
            // Cancel goes by reference, so a handler that sets it to true leaves the caller's
            // variable true after the call returns.
            var er = __ptr2_type((__Instance + __PointerAdjustment), FileName, PageIndex, ErrorMessage, ref Cancel);
            // A failure HRESULT from the handler surfaces here as an exception, after Cancel has
            // already been copied back.
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>Обработчик сообщения о ходе обработки</summary>
        /// <param name="Cancel">Параметр, управляющий прерыванием распознавания</param>
        /// <remarks>
        /// Данный обработчик вызывается при обработке изображения каждого файла в 
        /// списке обрабатываемых системой распознавания.
        /// </remarks>
        public override unsafe void OnProgress(ref bool Cancel)
        {
            var __slot = ((void**) __OriginalVTables[0])[4];
            var __ptr2_type = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // OnProgress passes only the object pointer and the Cancel flag; no file name or page
            // index reaches the handler.
            var er = __ptr2_type((__Instance + __PointerAdjustment), ref Cancel);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>Добавить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        /// <summary>Удалить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Returns the remaining reference count reported by native code, with no HRESULT
            // check.
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Stops the finalizer from repeating the Release already done by this Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops one native reference, on the first call only, before the base class disposes its own state.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IAsyncProcessingCallbackInternal()
        {
            Dispose(disposing: false);
        }
    }
}
