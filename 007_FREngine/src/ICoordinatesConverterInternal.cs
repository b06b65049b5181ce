/*
 * Wraps a native coordinate converter so managed code can map a point's X and Y from one image
 * type to another, save or load the converter's state through a file or memory, and reach the
 * owning engine. Each call takes a function pointer from a fixed slot in the table cached at
 * construction and calls it with the instance pointer. Nonzero results go to
 * Marshal.ThrowExceptionForHR, and disposal or finalization releases one native reference.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>Provides the ability to convert the coordinates of a location between different image types.</summary>
    internal unsafe class ICoordinatesConverterInternal : FREngine.ICoordinatesConverter, IDisposable
    {
        /// <summary>
        /// Copies the struct into memory from Marshal.AllocHGlobal so the wrapper has a stable
        /// address to wrap.
        /// </summary>
        private static void *__CopyValue(ICoordinatesConverter.__Internal native)
        {
            var ret = (ICoordinatesConverter.__Internal *) Marshal.AllocHGlobal(sizeof(ICoordinatesConverter.__Internal));
            *ret = native;
            return ret;
        }
        
        /// <summary>
        /// Marks the copied memory as owned and registers it in NativeToManagedMap under that
        /// address.
        /// </summary>
        internal ICoordinatesConverterInternal(ICoordinatesConverter.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Caches the function table pointer read from the first word of the instance. Every slot
        /// lookup below relies on it.
        /// </summary>
        internal ICoordinatesConverterInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{*((void **) (__Instance + 0))};
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __ptr = ((void **)__OriginalVTables[0])[7];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void SaveToFile(string Path)
        {
            // This interface has its own slot layout: save and load use 8 to 11 and conversion
            // uses 12, unlike the image-modification wrapper, where saving starts at 21.
            var __ptr = ((void **)__OriginalVTables[0])[8];
            var ___ptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, Path);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void LoadFromFile(string Path)
        {
            var __ptr = ((void **)__OriginalVTables[0])[9];
            var ___ptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, Path);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.IHandle SaveToMemory()
        {
            var __ret = IntPtr.Zero;
            var __ptr = ((void **)__OriginalVTables[0])[10];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            // A zero handle written back gives null; otherwise the pointer is wrapped with
            // IHandle.__CreateInstance.
            return __ret == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __ptr = ((void **)__OriginalVTables[0])[11];
            var ___ptr = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_long));
            // The 64-bit HGlobal value is passed through unchanged.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, HGlobal);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ConvertCoordinates(FREngine.ImageTypeEnum FromPage, FREngine.ImageTypeEnum ToPage, ref int X, ref int Y)
        {
            var __ptr = ((void **)__OriginalVTables[0])[12];
            var ___ptr = (Delegates.Func_int_IntPtr_FREngine_ImageTypeEnum_FREngine_ImageTypeEnum_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_FREngine_ImageTypeEnum_FREngine_ImageTypeEnum_intPtr_intPtr));
            // X and Y are pinned so their addresses cannot move during the native call, which
            // receives them as int pointers and may overwrite them in place. For example, with x =
            // 100 and y = 200 given for FromPage, x and y afterwards hold whatever the native
            // function stored for ToPage.
            fixed (int* __X = &X)
            fixed (int* __Y = &Y)
            {
                var ____ret = ___ptr(__Instance + __PointerAdjustment, FromPage, ToPage, __X, __Y);
                // The exception is raised only after the native call returns, so on failure X and
                // Y keep whatever was stored in them by then.
                if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            }
        }
        
        [SuppressUnmanagedCodeSecurity]
        public virtual unsafe uint AddRef()
        {
            var __ptr = ((void **)__OriginalVTables[0])[1];
            var ___ptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr));
            // Returns the new reference count as is, since it is not a status code.
            var ____ret = ___ptr(__Instance);
            return ____ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public virtual unsafe uint Release()
        {
            var __ptr = ((void **)__OriginalVTables[0])[2];
            var ___ptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr));
            var ____ret = ___ptr(__Instance);
            return ____ret;
        }
        
        public override void Dispose()
        {
            // Suppressing finalization keeps the finalizer from calling Release again after an
            // explicit Dispose.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;
        
        public override void Dispose(bool disposing)
        {
            // Release runs on both the explicit and the finalizer path, giving up one native
            // reference before the base class cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        ~ICoordinatesConverterInternal()
        {
            Dispose(disposing: false);
        }
    }
}
