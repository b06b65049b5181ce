/*
 * Wraps two native settings objects, one for splitting scanned PDF pages into background, text
 * colour and masks and one for picture resolution, behind managed classes whose getters and
 * setters call straight into native code. A wrapper is built either around an existing native
 * pointer or around a struct copied into freshly allocated unmanaged memory, and both paths
 * capture the object's vtable pointer once. Each accessor reads a function pointer from a fixed
 * slot of that captured table, calls it with the instance address, and turns a failing status into
 * a managed exception before returning. Disposal and finalization both end by calling the native
 * Release slot.
 */
using System;

namespace FREngine
{
    /// <summary>
    /// Pairs each property with a vtable slot: getters sit at the even slots 8 through 26 and each
    /// setter at the odd slot right after its getter, so adding or reordering accessors means
    /// keeping that slot arithmetic in step with the native table.
    /// </summary>
    internal unsafe class IPDFMRCParamsInternal : FREngine.PDFMRCParams, global::System.IDisposable
    {
        /// <summary>
        /// Allocates exactly sizeof(__Internal) bytes of unmanaged memory and copies the struct
        /// bits into it, so the wrapper gets a stable native address instead of pointing at a
        /// managed value.
        /// </summary>
        static void* __CopyValue(global::FREngine.IPDFMRCParams.__Internal native)
        {
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFMRCParams.__Internal));
            *(global::FREngine.IPDFMRCParams.__Internal*) ret = native;
            // Nothing in this class frees the block itself, so its lifetime is tied to whatever
            // the ownership flag set by the calling constructor leads to.
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Chains to the pointer constructor first, so __Instance and the captured vtable already
        /// exist before the ownership flag and the map entry below are set.
        /// </summary>
        internal IPDFMRCParamsInternal(global::FREngine.IPDFMRCParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address, which only works because the chained
            // constructor has already assigned __Instance; moving this line before that call would
            // key the entry on an unset pointer.
            global::FREngine.IPDFMRCParams.NativeToManagedMap[__Instance] = (global::FREngine.IPDFMRCParams) this;
        }
        
        /// <summary>
        /// Wraps an existing native object without copying it or taking ownership.
        /// </summary>
        internal IPDFMRCParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Zero adjustment means every accessor passes exactly __Instance as the native this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the native object, its vtable pointer, once;
            // later calls use this captured table, so a vtable swapped on the native side
            // afterwards is not seen.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }
        
        /// <summary>
        /// Asks the native object for its engine through slot 7 and wraps the returned pointer.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine ____  = null;
    
            // Each slot is one 8-byte pointer, so slot n lives n * 8 bytes past the table start;
            // here 7 * 8 = 56 bytes. The same arithmetic in every accessor assumes 8-byte
            // pointers.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 7 * 8);
            // The local starts as null, so this always yields IntPtr.Zero, giving the native call
            // a zeroed out-slot to write into.
            var ____arg = ((object) ____) == null ? global::System.IntPtr.Zero : ____.__Instance;
            // The delegate is rebuilt from the raw function pointer on every call; nothing is
            // cached between calls.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new global::System.IntPtr(&____arg));
            // Throws for a negative status and returns for zero or positive ones, so the out-value
            // below is only read after a call that did not fail.
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            // A zero pointer written back maps to null; any other address is wrapped through
            // IEngine.__CreateInstance.
            ____ = (____arg == global::System.IntPtr.Zero) ? null : global::FREngine.IEngine.__CreateInstance(____arg, false);
            return ____;
        }
        
        /// <summary>
        /// Reads the flag through slot 8, at byte offset 8 * 8 = 64, by letting the native call
        /// write into a local passed by reference.
        /// </summary>
        public override bool GetKeepBackground()
        {
            bool __value_out = default(bool);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __value_out);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = __value_out;
            return _arg0__ret;
        }

        /// <summary>
        /// Writes the flag through slot 9, the slot right after its getter.
        /// </summary>
        public override void PutKeepBackground(bool Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// The native side writes the colour value into a stack local whose address is passed, and
        /// that value is returned unchanged.
        /// </summary>
        public override int GetBackgroundColor()
        {
            int ____ = default(int);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        public override void PutBackgroundColor(int Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Reads the background downsampling value through slot 12, offset 96 bytes;
        /// PutBackgroundDownSampling writes it through slot 13.
        /// </summary>
        public override int GetBackgroundDownSampling()
        {
            int ____ = default(int);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 12 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        public override void PutBackgroundDownSampling(int Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slots 14 and 15 hold the monochrome-text getter and setter.
        /// </summary>
        public override bool GetMonochromeText()
        {
            bool __value_out = default(bool);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 14 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __value_out);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = __value_out;
            return _arg0__ret;
        }

        public override void PutMonochromeText(bool Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 15 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Reads the text colour through slot 16, offset 128 bytes, returning the integer exactly
        /// as the native side wrote it.
        /// </summary>
        public override int GetTextColor()
        {
            int ____ = default(int);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        public override void PutTextColor(int Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 17 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slots 18 and 19 hold the colour-mask downsampling value, read and written as a plain
        /// integer.
        /// </summary>
        public override int GetColorMaskDownSampling()
        {
            int ____ = default(int);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 18 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        public override void PutColorMaskDownSampling(int Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 19 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Reads a three-state enum through slot 20; the value is written straight into a local of
        /// the enum type, so no range check happens on the managed side.
        /// </summary>
        public override FREngine.ThreeStatePropertyValueEnum GetProcessPicturesAsBackground()
        {
            FREngine.ThreeStatePropertyValueEnum ____ = default(FREngine.ThreeStatePropertyValueEnum);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 20 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        /// <summary>
        /// Passes the enum value through slot 21 unchecked; rejecting an out-of-range value is left
        /// to the native status code and the exception it triggers.
        /// </summary>
        public override void PutProcessPicturesAsBackground(FREngine.ThreeStatePropertyValueEnum Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 21 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slots 22 and 23 hold the black-and-white text-mask flag.
        /// </summary>
        public override bool GetUseBwImageAsTextMask()
        {
            bool __value_out = default(bool);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 22 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __value_out);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = __value_out;
            return _arg0__ret;
        }

        public override void PutUseBwImageAsTextMask(bool Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 23 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slots 24 and 25 hold the flag that assigns PDF layers to planes.
        /// </summary>
        public override bool GetAssignPdfLayersToMrcPlanes()
        {
            bool __value_out = default(bool);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 24 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __value_out);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = __value_out;
            return _arg0__ret;
        }

        public override void PutAssignPdfLayersToMrcPlanes(bool Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 25 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slots 26 and 27 hold the multiple-masks flag, the last pair in this table.
        /// </summary>
        public override bool GetUseMultipleMasks()
        {
            bool __value_out = default(bool);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 26 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __value_out);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = __value_out;
            return _arg0__ret;
        }

        public override void PutUseMultipleMasks(bool Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 27 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_bool) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Calls slot 1 and returns the count it reports; unlike the accessors it passes __Instance
        /// without the pointer adjustment and does not check a status.
        /// </summary>
        public virtual uint AddRef()
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___retval = ((Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }
        
        /// <summary>
        /// Calls slot 2 and returns the native count; Dispose(bool) relies on this call.
        /// </summary>
        public virtual uint Release()
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___retval = ((Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }


        
        /// <summary>
        /// Suppresses finalization after disposing, so the finalizer cannot run Dispose(false) and
        /// call Release a second time for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Releases the native reference before base cleanup on both the disposing and the
        /// finalizer path, because the disposing flag is not checked here; calling Dispose twice
        /// still calls Release once.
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
        /// Runs only if Dispose() was never called, and still releases the native reference.
        /// </summary>
        ~IPDFMRCParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
    
    /// <summary>
    /// Same layout as the PDF settings wrapper but with one enum pair at slots 8 and 9 and one
    /// integer pair at slots 10 and 11.
    /// </summary>
    internal unsafe class IPictureResolutionParamsInternal : FREngine.PictureResolutionParams, global::System.IDisposable
    {
        /// <summary>
        /// Copies the struct into a newly allocated unmanaged block of its exact size so the
        /// wrapper can point at it.
        /// </summary>
        static void* __CopyValue(global::FREngine.IPictureResolutionParams.__Internal native)
        {
            var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IPictureResolutionParams.__Internal));
            *(global::FREngine.IPictureResolutionParams.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// The chained constructor must run first so that __Instance is set before the wrapper is
        /// flagged as owner and registered.
        /// </summary>
        internal IPictureResolutionParamsInternal(global::FREngine.IPictureResolutionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Keyed on the native address set by the chained constructor.
            global::FREngine.IPictureResolutionParams.NativeToManagedMap[__Instance] = (global::FREngine.IPictureResolutionParams) this;
        }
        
        /// <summary>
        /// Wraps an existing native pointer with no copy and no ownership flag.
        /// </summary>
        internal IPictureResolutionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the vtable pointer once; every later slot lookup in this wrapper reads from
            // this saved table.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }
        
        /// <summary>
        /// Same slot-7 engine lookup as in the PDF wrapper: a zero result becomes null, any other
        /// address is wrapped.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine ____  = null;
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ____arg = ((object) ____) == null ? global::System.IntPtr.Zero : ____.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new global::System.IntPtr(&____arg));
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            ____ = (____arg == global::System.IntPtr.Zero) ? null : global::FREngine.IEngine.__CreateInstance(____arg, false);
            return ____;
        }
        
        /// <summary>
        /// Reads the resolution type through slot 8, at byte offset 64, into an enum local the
        /// native side fills in.
        /// </summary>
        public override global::FREngine.PDFResolutionTypeEnum getType()
        {
            FREngine.PDFResolutionTypeEnum ____ = default(FREngine.PDFResolutionTypeEnum);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        /// <summary>
        /// Writes the resolution type through slot 9 without range checking on the managed side.
        /// </summary>
        public override void PutType(global::FREngine.PDFResolutionTypeEnum Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Reads the resolution value through slot 10, offset 80 bytes; PutValue writes it through
        /// slot 11.
        /// </summary>
        public override int GetValue()
        {
            int ____ = default(int);
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &____);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
            var _arg0__ret = ____;
            return _arg0__ret;
        }
        
        /// <summary>
        /// A failing native status for the given value surfaces as an exception rather than being
        /// ignored.
        /// </summary>
        public override void PutValue(int Value)
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_int) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(___retval);
        }
        
        /// <summary>
        /// Slot 1; returns the native count directly, with no status check.
        /// </summary>
        public virtual uint AddRef()
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___retval = ((Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }
        
        /// <summary>
        /// Slot 2; called from Dispose(bool) on every disposal path.
        /// </summary>
        public virtual uint Release()
        {
    
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___retval = ((Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }


        
        /// <summary>
        /// Suppresses finalization after disposing so Release is not repeated by the finalizer.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Release always runs first, whether or not disposing is true, and base cleanup follows.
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
        /// Reached only when Dispose() was skipped; it still calls Release through Dispose(false).
        /// </summary>
        ~IPictureResolutionParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
