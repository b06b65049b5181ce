/*
 * Wraps a native object holding the picture-compression settings for PDF output, so managed
 * callers can read and change JPEG quality, format masks for color, gray and black-and-white
 * pictures, sharpening, interpolation and per-kind resolution settings. A wrapper is built around
 * a native pointer and captures that object's function table once. Every accessor then picks a
 * fixed slot from the captured table, turns it into a delegate and calls it with the object
 * pointer. The returned status goes to Marshal.ThrowExceptionForHR, so a failure code becomes an
 * exception. Object-valued getters wrap the returned pointer in a new wrapper, and disposal or
 * finalization drops one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IPDFPictureCompressionParamsInternal : global::FREngine.PDFPictureCompressionParams, IDisposable
    {
        /// <summary>
        /// Copies the given struct onto the unmanaged heap with AllocHGlobal and returns the new
        /// block's address, so the wrapper points at memory that outlives the caller's copy of the
        /// value.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IPDFPictureCompressionParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFPictureCompressionParams.__Internal));
            *(global::FREngine.IPDFPictureCompressionParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a private unmanaged copy of a value. The chained constructor does
        /// the pointer and table setup. This one then marks the native memory as owned by the
        /// wrapper and records it in NativeToManagedMap, so a later lookup by that address finds
        /// this same object.
        /// </summary>
        internal IPDFPictureCompressionParamsInternal(global::FREngine.IPDFPictureCompressionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IPDFPictureCompressionParams.NativeToManagedMap[__Instance] = (global::FREngine.IPDFPictureCompressionParams) this;
        }

        /// <summary>
        /// Adopts an existing native object without copying it; the base is built with a null
        /// pointer and the fields are filled in here instead.
        /// </summary>
        internal IPDFPictureCompressionParamsInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // With an adjustment of zero, every call below passes __Instance itself as the object
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the object's address, which is its function
            // table pointer, and keeps it. All later calls index into this captured table rather
            // than rereading the object.
            __OriginalVTables = new void*[]{ (void*) *(IntPtr*)((long) __Instance + __PointerAdjustment) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // Apart from AddRef and Release at slots 1 and 2, the accessors in this class use
            // slots 7 through 23.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so __ret0 always starts as IntPtr.Zero; the native call
            // overwrites it through ____ptr1 with the returned object's pointer.
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            // A failing status throws before any wrapper is created, so no managed object is made
            // from a pointer the call reported as failed.
            Marshal.ThrowExceptionForHR(__copy0);
            // A zero pointer becomes null; otherwise a new engine wrapper is created over the
            // returned pointer.
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret0, false);
            return __ret;
        }

        public override global::FREngine.PDFMRCParams GetMRCParams()
        {
            global::FREngine.PDFMRCParams __ret = null;
            // Same out-pointer pattern as GetApplication, at slot 8. The wrapper comes from
            // IPDFMRCParams.__CreateInstance and is cast to PDFMRCParams.
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            __ret = __ret0 == IntPtr.Zero ? null : (global::FREngine.PDFMRCParams) global::FREngine.IPDFMRCParams.__CreateInstance(__ret0, false);
            return __ret;
        }

        public override int GetJpegQuality()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native getter writes the quality straight into __ret through this pointer. __ret
            // is returned only after the status check, so a failing call never hands back a value.
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutJpegQuality(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // Value is passed unchanged with no managed range check. If the native side rejects it
            // with a failure code, the rejection surfaces as an exception on the next line.
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetColorPictureFormats()
        {
            var __ret = default(int);
            // Color, gray and black-and-white formats sit in slot pairs 11–12, 13–14 and 15–16,
            // each getter directly before its setter. The int is passed and returned as is, with
            // no managed interpretation of its bits.
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutColorPictureFormats(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetGrayPictureFormats()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutGrayPictureFormats(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetBwPictureFormats()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[15];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutBwPictureFormats(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override bool GetEnableSharpenFilter()
        {
            var __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[17];
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The flag is passed by reference, so the native side writes into __ret directly; how
            // the bool is laid out across the boundary is fixed by the delegate type.
            var __copy0 = __call((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutEnableSharpenFilter(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override global::FREngine.ThreeStatePropertyValueEnum GetEnableInterpolationMode()
        {
            var __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            var __slot = ((void**) __OriginalVTables[0])[19];
            var __call = (Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr));
            // Same pointer pattern for the three-state enum. Whatever value the native side writes
            // is returned without a check that it is a defined member.
            global::FREngine.ThreeStatePropertyValueEnum* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutEnableInterpolationMode(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __call = (Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum));
            // The enum value is passed across unchanged.
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override global::FREngine.PictureResolutionParams GetBwPictureResolutionParams()
        {
            global::FREngine.PictureResolutionParams __ret = null;
            // Black-and-white, gray and color resolution settings come from slots 21, 22 and 23,
            // the reverse of the color, gray, black-and-white order of the format slots. Each
            // returns a new wrapper around the written pointer, or null for zero.
            var __slot = ((void**) __OriginalVTables[0])[21];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            __ret = __ret0 == IntPtr.Zero ? null : (global::FREngine.PictureResolutionParams) global::FREngine.IPictureResolutionParams.__CreateInstance(__ret0, false);
            return __ret;
        }

        public override global::FREngine.PictureResolutionParams GetGrayPictureResolutionParams()
        {
            global::FREngine.PictureResolutionParams __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[22];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            __ret = __ret0 == IntPtr.Zero ? null : (global::FREngine.PictureResolutionParams) global::FREngine.IPictureResolutionParams.__CreateInstance(__ret0, false);
            return __ret;
        }

        public override global::FREngine.PictureResolutionParams GetColorPictureResolutionParams()
        {
            global::FREngine.PictureResolutionParams __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[23];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            __ret = __ret0 == IntPtr.Zero ? null : (global::FREngine.PictureResolutionParams) global::FREngine.IPictureResolutionParams.__CreateInstance(__ret0, false);
            return __ret;
        }

        public virtual uint AddRef()
        {
            // Slot 1 adds one native reference. The call returns a count rather than a status, so
            // nothing is passed to ThrowExceptionForHR.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance + __PointerAdjustment));
            return __ret;
        }

        public virtual uint Release()
        {
            // Slot 2 drops one native reference and returns the native count; within this class
            // Dispose(bool) is its only caller.
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance + __PointerAdjustment));
            return __ret;
        }

        public override void Dispose()
        {
            // Runs the release path once, then suppresses the finalizer so the same wrapper does
            // not call Release again on collection.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base cleanup, while __Instance and the captured table still
            // reach the native object. The explicit path and the finalizer path both drop one
            // reference this way.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A wrapper collected without Dispose still releases its native reference here, with
        /// disposing set to false.
        /// </summary>
        ~IPDFPictureCompressionParamsInternal() { Dispose(disposing: false); }
    }

}
