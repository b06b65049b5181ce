/*
 * Wraps a native object that builds a training image, either from raw bitmap bits in memory or
 * from a region of an image document. It also holds two numeric settings, a small-character height
 * and a base line, both in pixels. The setters and getters use paired virtual table slots (8/9 and
 * 10/11), and the two data-loading methods use slots 12 and 13 of the table captured at
 * construction. Every call converts a failing HRESULT into an exception, and Dispose or the
 * finalizer drops the native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Интерфейс создания обучающего изображения.
    /// </summary>
    internal class ITrainingImageInternal : ITrainingImage, IDisposable
    {
        /// <summary>
        /// Copies the struct into memory from AllocHGlobal, so a stable native address exists for
        /// the wrapper.
        /// </summary>
        private static unsafe void* __CopyValue(ITrainingImage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITrainingImage.__Internal));
            *(ITrainingImage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs after the pointer constructor, then marks ownership and maps the native address to
        /// this wrapper.
        /// </summary>
        internal unsafe ITrainingImageInternal(ITrainingImage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe ITrainingImageInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the virtual table pointer at offset 0 once; the calls below index this
            // captured copy.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (this.__Instance + 0)};
        }

        /// <summary>Интерфейс основного объекта процессора для .Net</summary>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            // Slot 7 is the first one used here; slots 3 to 6 are not called from this class.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ___Application = __ret == null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___Application_91tmp = new global::System.IntPtr((void*) &___Application);
            var er = __delegate((__Instance + __PointerAdjustment), ___Application_91tmp);
            Marshal.ThrowExceptionForHR(er);
            // A zero engine pointer yields null instead of a wrapper.
            __ret = ___Application == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(___Application, false);
            return __ret;
        }

        /// <summary>
        /// Задать возможную высоту мелких букв в картинке (в пикселах).
        /// </summary>
        public override unsafe void PutSmallCharsHeight(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __ptr2_type = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // The value is passed as is, with no range check on the managed side.
            var er = __ptr2_type((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>
        /// Возвращает возможную высоту мелких букв в картинке (в пикселах).
        /// </summary>
        public override unsafe int GetSmallCharsHeight()
        {
            var __ret = new int();
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __ptr3_type = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native getter writes the height into this stack local through its address; if it
            // writes nothing, the result stays 0.
            var ___HeightPtr = &__ret;
            var er = __ptr3_type((__Instance + __PointerAdjustment), ___HeightPtr);
            Marshal.ThrowExceptionForHR(er);
            return __ret;
        }

        /// <summary>
        /// Задать базовую линию для текстовой картинки (нужно для корректной сегментации,
        /// если распознается один текст).
        /// </summary>
        public override unsafe void PutBaseLine(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __ptr2_type = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var er = __ptr2_type((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>
        /// Возвращает базовую линию для текстовой картинки (нужно для корректной сегментации,
        /// если распознается один текст).
        /// </summary>
        public override unsafe int GetBaseLine()
        {
            var __ret = new int();
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __ptr3_type = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Follows the same pattern as the height getter, using slot 11.
            var ___BaseLinePtr = &__ret;
            var er = __ptr3_type((__Instance + __PointerAdjustment), ___BaseLinePtr);
            Marshal.ThrowExceptionForHR(er);
            return __ret;
        }

        /// <summary>
        /// Установка данных для 
        /// построения обучающего изображения
        /// </summary>
        /// <param name="Height">Высота изображения в пикселах</param>
        /// <param name="Width">Ширина изображения в пикселах</param>
        /// <param name="RawDataPointer">Указатель на буфер в памяти, который содержит сырые данные 
        /// для изображения</param>
        public override unsafe void SetBitmapBits(int Height, int Width, long RawDataPointer)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            // On a 64-bit process, index 12 reads the function pointer 96 bytes past the table
            // start.
            var __ptr3_type = (Delegates.Func_int_IntPtr_int_int_long) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_long));
            // Height, Width and the address, carried as a 64-bit integer, are passed unchanged;
            // nothing here checks them, so the native method reads from whatever the address
            // points to.
            var er = __ptr3_type((__Instance + __PointerAdjustment), Height, Width, RawDataPointer);
            Marshal.ThrowExceptionForHR(er);
        }

        /// <summary>
        /// Установка данных для построения обучающего изображения
        /// </summary>
        /// <param name="ImageDocument">Документ изображения, по которому будет построено 
        /// обучающее изображение</param>
        /// <param name="CutRegion">Регион для вырезания из страницы документа изображения. 
        /// Если устанавливается в ноль - берется весь документ.
        /// В противном случае Left-Top - координаты фрагмента для вырезания, Width-Height -
        /// его размер. Все в пикселах.</param>
        public override unsafe void SetImageData(FREngine.ImageDocument ImageDocument, FREngine.IRegion CutRegion)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __ptr3_type = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // Null wrappers become zero pointers; only the native addresses of the document and
            // the region are passed.
            var ___ImageDocument = ImageDocument == null ? global::System.IntPtr.Zero : ImageDocument.__Instance;
            var ___CutRegion = CutRegion == null ? global::System.IntPtr.Zero : CutRegion.__Instance;
            var er = __ptr3_type((__Instance + __PointerAdjustment), ___ImageDocument, ___CutRegion);
            Marshal.ThrowExceptionForHR(er);
        }

        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ptr1_type = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Returns the native reference count directly; it is not treated as an HRESULT.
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
            // Prevents the finalizer from releasing again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases one native reference on the first call, before the base class disposes.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITrainingImageInternal()
        {
            Dispose(disposing: false);
        }
    }
}
