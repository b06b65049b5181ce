/*
 * Wraps a native imported-image object. Through it, managed code can read the image's width,
 * height, horizontal and vertical resolution and colour type, render it to a bitmap handle,
 * estimate that bitmap's size, write it to a file and reach the owning engine. Each method takes a
 * function pointer from a fixed slot of the table cached at construction and calls it with the
 * instance pointer. Outputs come back through pointers to locals, and nonzero results go to
 * Marshal.ThrowExceptionForHR. Rendering and writing accept an optional modification object, and
 * disposal releases one native reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Provides access to an imported image.
    /// </summary>
    internal unsafe class IImageInternal : FREngine.IImage, IDisposable
    {
        /// <summary>
        /// Copies the struct into a block from Marshal.AllocHGlobal so the wrapper has a stable
        /// unmanaged address to wrap.
        /// </summary>
        private static void *__CopyValue(IImage.__Internal native)
        {
            var ret = (IImage.__Internal *) Marshal.AllocHGlobal(sizeof(IImage.__Internal));
            *ret = native;
            return ret;
        }
        
        /// <summary>
        /// Builds on a private copy, marks it as owned and registers it in NativeToManagedMap under
        /// its new address.
        /// </summary>
        internal IImageInternal(IImage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Reads the function table pointer from the first word of the instance once. All slot
        /// lookups below use this cached table.
        /// </summary>
        internal IImageInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{*((void **) (__Instance + 0))};
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe int WriteToFile(string FileName, ImageFileFormatEnum Format, FREngine.IImageModification Modification, object ExtendedParams)
        {
            // The native table order runs width 8, height 9, X resolution 10, Y resolution 11,
            // colour type 12, write 13, bitmap 14, size estimate 15, so the slot index here must
            // stay 13 whatever order the methods are declared in.
            var __ptr = ((void **)__OriginalVTables[0])[13];
            var ___ptr = (Delegates.Func_int_IntPtr_charPtr_FREngine_ImageFileFormatEnum_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_ImageFileFormatEnum_IntPtr_IntPtr));
            // ExtendedParams must be null or an object with an instance property named __Instance
            // holding an IntPtr. If the property is missing, GetProperty returns null and GetValue
            // throws before the native call. If the value is not an IntPtr, the cast throws.
            var ____IntPtr = ExtendedParams is null ? IntPtr.Zero : (IntPtr) ExtendedParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).GetValue(ExtendedParams);
            // A null Modification is sent as a zero pointer instead of failing in managed code.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, FileName, Format, ReferenceEquals(Modification, null) ? IntPtr.Zero : Modification.__Instance, ____IntPtr);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            // Failure codes already threw above, so the value returned here is 0 or a positive
            // success code. For example, a native result of 1 passes ThrowExceptionForHR and
            // reaches the caller as 1.
            return ____ret;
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
        public override unsafe int GetWidth()
        {
            // __ret starts at 0, so a successful call that leaves it unwritten returns 0. The
            // other integer getters work the same way with their own slots.
            var __ret = new int();
            var __ptr = ((void **)__OriginalVTables[0])[8];
            var ___ptr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe int GetHeight()
        {
            var __ret = new int();
            var __ptr = ((void **)__OriginalVTables[0])[9];
            var ___ptr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe int GetXResolution()
        {
            var __ret = new int();
            // Horizontal and vertical resolution come from separate slots 10 and 11 and are
            // returned independently, so they can differ for one image.
            var __ptr = ((void **)__OriginalVTables[0])[10];
            var ___ptr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe int GetYResolution()
        {
            var __ret = new int();
            var __ptr = ((void **)__OriginalVTables[0])[11];
            var ___ptr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.ImageColorTypeEnum GetImageColorType()
        {
            var __ret = new FREngine.ImageColorTypeEnum();
            var __ptr = ((void **)__OriginalVTables[0])[12];
            var ___ptr = (Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.IHandle GetBitmap(FREngine.IImageModification Modification)
        {
            var __ret = IntPtr.Zero;
            var __ptr = ((void **)__OriginalVTables[0])[14];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // The modification pointer comes before the out pointer in the argument list. A zero
            // handle written back yields null rather than an empty wrapper.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Modification, null) ? IntPtr.Zero : Modification.__Instance, new IntPtr(&__ret));
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe int EstimateBitmapSize(FREngine.IImageModification Modification)
        {
            var __ret = new int();
            var __ptr = ((void **)__OriginalVTables[0])[15];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_intPtr));
            // Uses the same Modification argument as GetBitmap, and returns the native size value
            // as a 32-bit int without conversion.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Modification, null) ? IntPtr.Zero : Modification.__Instance, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public virtual unsafe uint AddRef()
        {
            var __ptr = ((void **)__OriginalVTables[0])[1];
            var ___ptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr));
            // Returns the new reference count directly, since it is a count rather than a status
            // code to check.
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
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;
        
        public override void Dispose(bool disposing)
        {
            // Each disposal path gives up one native reference before the base class cleanup runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        ~IImageInternal()
        {
            // Runs only if Dispose was not called, because Dispose() suppresses finalization.
            Dispose(disposing: false);
        }
    }
}
