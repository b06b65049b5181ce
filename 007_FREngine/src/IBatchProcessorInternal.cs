/*
 * Wraps the native batch processor that processes pages asynchronously and queues the results.
 * Start hands the native processor an image source, an optional callback and optional parameters.
 * GetNextProcessedPage takes pages from the output queue, ProcessPageAsync pushes a single page,
 * and the flushing-policy accessors read and set how pages move to that queue. All methods use
 * slots 7 to 12 of the virtual table captured at construction, pass managed wrappers as raw native
 * pointers with null mapped to zero, and turn failure HRESULTs into exceptions. Dispose or the
 * finalizer drops the native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Асинхронный процессор обработки изображений
    /// </summary>
    internal class IBatchProcessorInternal : IBatchProcessor, IDisposable
    {
        /// <summary>
        /// Places a copy of the struct in unmanaged memory from AllocHGlobal; the returned pointer
        /// is what the wrapper will hold.
        /// </summary>
        private static unsafe void* __CopyValue(IBatchProcessor.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IBatchProcessor.__Internal));
            *(IBatchProcessor.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marks the copy as owned and records it under its native address; this runs after the
        /// pointer constructor has set __Instance.
        /// </summary>
        internal unsafe IBatchProcessorInternal(IBatchProcessor.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe IBatchProcessorInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The captured virtual table drives every call below; slots 3 to 6 are not called from
            // this class.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (this.__Instance + 0)};
        }

        /// <summary>Интерфейс основного объекта процессора для Net</summary>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            // On a 64-bit process, index 7 reads the function pointer 56 bytes past the start of
            // the table.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___Application = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            // The native method writes the engine pointer into this stack local through its
            // address.
            var ___Application_91tmp = new global::System.IntPtr((void*) &___Application);
            var er = __delegate((__Instance + __PointerAdjustment), ___Application_91tmp);
            Marshal.ThrowExceptionForHR(er);
            // A zero pointer gives null; otherwise a new IEngine wrapper is built around the
            // returned pointer.
            __ret = ___Application == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(___Application, false);
            return __ret;
        }

        /// <summary>Возвращает следующую страницу из выходной очереди процессора.</summary>
        /// <returns>Выходная страница типа <see cref="FREngine.IFRPage"></see></returns>
        public override unsafe FREngine.FRPage GetNextProcessedPage()
        {
            FREngine.FRPage __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___Page = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___Page_91tmp = new global::System.IntPtr((void*) &___Page);
            var er = __delegate((__Instance + __PointerAdjustment), ___Page_91tmp);
            Marshal.ThrowExceptionForHR(er);
            // The factory result is cast to FRPage, which throws InvalidCastException if the
            // created object is of another type; a zero pointer returns null before any cast.
            __ret = ___Page == IntPtr.Zero ? null : (FREngine.FRPage) FREngine.IFRPage.__CreateInstance(___Page, false);
            return __ret;
        }

        /// <summary>Запуск асинхронной обработки загруженной заранее страницы(ранее обработанная выгружается)</summary>
        /// <param name="Page">Страница, которая загружается в процессор до того, как завершится обработка предыдущей страницы.</param>
        /// <param name="Params">Параметры процессинга из которых основным является "CumulativeResults"
        /// ("кумулятивные" результаты или результаты последовательной обработки нескольких страниц).</param>
        /// <param name="Mode">Одно из значений перечисления QueuePushingModeEnum на случай невозможности загрузки в процессор страницы: загрузить в очередь или игнорировать, выдав сообщение.</param>
        public override unsafe void ProcessPageAsync(FREngine.FRPage Page, FREngine.PageProcessingParams Params, FREngine.QueuePushingModeEnum Mode)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __ptr3_type = (Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_QueuePushingModeEnum) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_QueuePushingModeEnum));
            // Null arguments become zero pointers, so the native method receives an empty page or
            // parameter pointer rather than this wrapper failing first.
            var ___Page = Page == null ? global::System.IntPtr.Zero : Page.__Instance;
            var ___Params = Params == null ? global::System.IntPtr.Zero : Params.__Instance;
            // Mode is passed by value as the enum's integer value.
            var er = __ptr3_type((__Instance + __PointerAdjustment), ___Page, ___Params, Mode);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>Старт асинхронной обработки</summary>
        /// <param name="ImageSource">Объект источник изображений.<see cref="FREngine.IImageSource">
        ///                                IImageSource</see></param>
        /// <param name="ProcessingCallback">Экземпляр класса обработки результатов процессинга.<see
        ///                                 cref="FREngine.IAsyncProcessingCallback">IAsyncProcessingCallback</see></param>
        /// <param name="OpeningParams">Параметры открытия страниц (Например, режим работы с мультифайлом,
        /// утопление страниц и т.д.)<see cref="FREngine.PrepareImageMode">PrepareImageMode</see></param>
        /// <param name="ProcessingParams">Параметры процессинга.<see cref="FREngine.PageProcessingParams">
        ///                                 PageProcessingParams</see></param>
        public override unsafe void Start(FREngine.IImageSource ImageSource, FREngine.IAsyncProcessingCallback ProcessingCallback = default(FREngine.IAsyncProcessingCallback), FREngine.PrepareImageMode OpeningParams = default(FREngine.PrepareImageMode), FREngine.PageProcessingParams ProcessingParams = default(FREngine.PageProcessingParams))
        {
            // Slot 10 takes four object pointers after the processor pointer.
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __ptr5_type = (Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr));
            // The callback and both parameter objects default to null, which this mapping turns
            // into zero pointers; a null image source becomes a zero pointer too.
            var ___ImageSource = ImageSource == null ? global::System.IntPtr.Zero : ImageSource.__Instance;
            var ___ProcessingCallback = ProcessingCallback == null ? global::System.IntPtr.Zero : ProcessingCallback.__Instance;
            var ___OpeningParams = OpeningParams == null ? global::System.IntPtr.Zero : OpeningParams.__Instance;
            var ___ProcessingParams = ProcessingParams == null ? global::System.IntPtr.Zero : ProcessingParams.__Instance;
            // Only raw pointers cross to native code; this method keeps no reference to the
            // managed wrappers passed in.
            var er = __ptr5_type((__Instance + __PointerAdjustment), ___ImageSource, ___ProcessingCallback, ___OpeningParams, ___ProcessingParams);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>
        /// Политика, в соответствии с которой страницы будут передаваться в выходную
        /// очередь процессора обработки изображения.
        /// </summary>
        public override unsafe FREngine.PageFlushingPolicyEnum GetPageFlushingPolicy()
        {
            var __ret = new FREngine.PageFlushingPolicyEnum();
            // Taking the address of the local needs no fixed statement because the variable lives
            // on the stack; the native method writes the policy straight into it.
            var ___ValuePtr = &__ret;
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __ptr3_type = (Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr));
            var er = __ptr3_type((__Instance + __PointerAdjustment), ___ValuePtr);
            Marshal.ThrowExceptionForHR(er);
            // If the call succeeds without writing, the enum's default value of zero is returned.
            return __ret;
        }

        /// <summary>
        /// Политика, в соответствии с которой страницы будут передаваться в выходную
        /// очередь процессора обработки изображения.
        /// </summary>
        public override unsafe void PutPageFlushingPolicy(FREngine.PageFlushingPolicyEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __ptr2_type = (Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum));
            var er = __ptr2_type((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>Добавить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Slot 1 is AddRef; the count it returns is not checked as an HRESULT.
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        /// <summary>Удалить ссылку на объект.</summary>
        /// <returns>Количество активных ссылок на объект.</returns>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Slot 2 is Release; its result is the remaining count, returned unchanged.
            var __ret = __ptr1_type(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Keeps the finalizer from calling Release a second time after this explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs on the first Dispose(bool) call, whether from Dispose or the finalizer, and
            // comes before the base cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IBatchProcessorInternal()
        {
            Dispose(disposing: false);
        }
    }
}
