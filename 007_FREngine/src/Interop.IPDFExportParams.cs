/*
 * Exposes a native COM-style PDF export settings object through the managed PDFExportParams API by
 * calling straight into the object's virtual function table. Each override reads a function
 * pointer from the vtable saved at construction and turns it into a delegate. It calls that
 * delegate with the native instance address and turns a failing HRESULT into an exception through
 * Marshal.ThrowExceptionForHR. Value getters pass the address of a local for the native side to
 * fill. Getters for sub-objects wrap the returned pointer in a managed instance, or return null
 * for a zero pointer. Disposal and finalization both call Release on the native object before the
 * base disposal runs.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using __IntPtr = System.IntPtr;
#pragma warning disable 1591

namespace FREngine
{
    /// <summary>
    /// Concrete PDFExportParams that forwards every operation to the native object whose address is
    /// held in __Instance. It can sit over an existing native pointer or over a fresh unmanaged
    /// copy of a native struct value. Every method body shares the same vtable-dispatch shape, so a
    /// new member needs the right byte offset and delegate type.
    /// </summary>
    internal unsafe class IPDFExportParamsInternal : FREngine.PDFExportParams, IDisposable
    {
        /// <summary>
        /// Copies a native struct value into newly allocated unmanaged memory, so the wrapper gets
        /// a stable address that does not depend on the caller's copy. AllocHGlobal throws
        /// OutOfMemoryException on failure, so a null pointer never reaches the pointer
        /// constructor.
        /// </summary>
        static void* __CopyValue(FREngine.IPDFExportParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.IPDFExportParams.__Internal));
            *(FREngine.IPDFExportParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chaining to the pointer constructor first means __Instance is already set when it is
        /// used as the map key below.
        /// </summary>
        internal IPDFExportParamsInternal(FREngine.IPDFExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this constructor sets the ownership flag, because only here was the native
            // memory allocated by the wrapper itself.
            __ownsNativeInstance = true;
            // Registers the wrapper so lookups by native address find this object; the indexer
            // overwrites any earlier entry for the same address instead of throwing on a
            // duplicate.
            FREngine.IPDFExportParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it or adding it to NativeToManagedMap,
        /// so the pointer must stay valid for as long as this wrapper makes calls.
        /// </summary>
        internal IPDFExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With a zero adjustment, every call's first argument, __Instance +
            // __PointerAdjustment, is the object's own address.
            __PointerAdjustment = 0;
            __Instance = new __IntPtr(native);
            // Saves the vtable pointer found in the first machine word of the native object. Every
            // call indexes this saved table in 8-byte entries, so offset 64 is entry 8, counting
            // from zero.
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }

        public override FREngine.IEngine GetApplication()
        {
            FREngine.IEngine ret = null;

            // Offset 56 is entry 7 (56 / 8). The first three entries, at offsets 0, 8 and 16, are
            // the standard COM IUnknown methods; AddRef and Release below use 8 and 16.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 56);
            // Because ret is always null at this point, __ret starts as IntPtr.Zero, so a success
            // code that writes no pointer yields a null result.
            var __ret = ret is null ? __IntPtr.Zero : ret.__Instance;
            // The address of the local __ret is the out-parameter: the native method writes an
            // interface pointer into it and returns an HRESULT.
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new __IntPtr(&__ret));
            // Throws only for failing (negative) HRESULTs; success codes, including non-zero ones,
            // fall through to the wrapping step.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer becomes null; any other address is wrapped in a managed IEngine
            // instance.
            ret = __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret, false);
            return ret;
        }

        /// <summary>
        /// Enum getters let the native side write the value straight into a stack local through its
        /// address.
        /// </summary>
        public override FREngine.PDFExportScenarioEnum GetScenario()
        {
            FREngine.PDFExportScenarioEnum __ret;
            // The local lives on the stack, so its address stays fixed during the call without
            // pinning.
            var __arg1 = &__ret;
            // The getter sits at entry 8 (64 / 8) and its setter at the next entry, offset 72;
            // every property below keeps this getter-then-setter pairing, 8 bytes apart.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 64);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// The value is passed as is; a value the native method rejects with a failing HRESULT
        /// surfaces as an exception on the next line.
        /// </summary>
        public override void PutScenario(FREngine.PDFExportScenarioEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 72);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PictureColorityModeEnum GetColority()
        {
            FREngine.PictureColorityModeEnum __ret;
            var __arg1 = &__ret;
            // Offsets 80 and 88 form the colour-mode pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 80);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutColority(FREngine.PictureColorityModeEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 88);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override int GetResolution()
        {
            // Unlike the enum getters, this local starts at zero, so a success code that writes
            // nothing returns 0.
            int __ret = default(int);

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 96);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// The managed side does no range check, so zero and negative resolutions reach the native
        /// method unchanged.
        /// </summary>
        public override void PutResolution(int Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 104);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PDFResolutionTypeEnum GetResolutionType()
        {
            FREngine.PDFResolutionTypeEnum __ret;
            var __arg1 = &__ret;
            // Offsets 112 and 120 form the resolution-type pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 112);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutResolutionType(FREngine.PDFResolutionTypeEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 120);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PDFMRCModeEnum GetMRCMode()
        {
            FREngine.PDFMRCModeEnum __ret;
            var __arg1 = &__ret;
            // Offsets 128 and 136 form the layered-image mode pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 128);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutMRCMode(FREngine.PDFMRCModeEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 136);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PDFExportModeEnum GetTextExportMode()
        {
            FREngine.PDFExportModeEnum __ret;
            var __arg1 = &__ret;
            // Offsets 144 and 152 form the text export mode pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 144);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutTextExportMode(FREngine.PDFExportModeEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 152);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PDFAComplianceModeEnum GetPDFAComplianceMode()
        {
            FREngine.PDFAComplianceModeEnum __ret;
            var __arg1 = &__ret;
            // Offsets 160 and 168 form the archival compliance pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 160);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr)))(__Instance + __PointerAdjustment, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutPDFAComplianceMode(FREngine.PDFAComplianceModeEnum Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 168);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The source is read through its __Instance, so any PDFExportParams backed by a native
        /// object can be copied from.
        /// </summary>
        public override void CopyFrom(FREngine.PDFExportParams From)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 176);
            // A null source is sent as a zero pointer instead of being rejected here, so the
            // native method's HRESULT decides the outcome.
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, From is null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// SaveToFile and LoadFromFile share one delegate type and differ only by offset (184
        /// versus 192). Swapping the offsets would silently reverse the two operations.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 184);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void LoadFromFile(string Path)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 192);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Follows the same out-pointer pattern as GetApplication: the result is null when the
        /// native side succeeds but leaves the pointer zero.
        /// </summary>
        public override FREngine.IHandle SaveToMemory()
        {
            FREngine.IHandle ret = null;

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 200);
            var __ret = ret is null ? __IntPtr.Zero : ret.__Instance;
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new __IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            ret = __ret == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__ret, false);
            return ret;
        }

        /// <summary>
        /// The memory handle goes through as a 64-bit integer, which matches pointer size on a
        /// 64-bit process, so it is passed on unchanged.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 208);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_long)))(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.PDFExportFeatures GetPDFFeatures()
        {
            FREngine.PDFExportFeatures ret = null;

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 216);
            var __ret = ret is null ? __IntPtr.Zero : ret.__Instance;
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new __IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // The wrapper comes from IPDFExportFeatures.__CreateInstance and is cast to
            // PDFExportFeatures; the cast throws InvalidCastException if that factory returns an
            // object outside that type.
            ret = __ret == IntPtr.Zero ? null : (FREngine.PDFExportFeatures) FREngine.IPDFExportFeatures.__CreateInstance(__ret, false);
            return ret;
        }

        public override FREngine.PDFPictureCompressionParams GetPictureCompressionParams()
        {
            FREngine.PDFPictureCompressionParams ret = null;

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 224);
            var __ret = ret is null ? __IntPtr.Zero : ret.__Instance;
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new __IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            // Same cast rule as GetPDFFeatures: the factory's result must be a
            // PDFPictureCompressionParams, or the cast throws.
            ret = __ret == IntPtr.Zero ? null : (FREngine.PDFPictureCompressionParams) FREngine.IPDFPictureCompressionParams.__CreateInstance(__ret, false);
            return ret;
        }

        public override bool GetCorrectColorDepth()
        {
            bool __ret = default(bool);

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 232);
            // Unlike the other getters, the bool local is passed by ref instead of by raw address,
            // and the delegate type's signature decides how it is marshalled.
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutCorrectColorDepth(bool Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 240);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void SaveToXML(string Path)
        {
            // SaveToXML and LoadFromXML, at offsets 248 and 256, follow the same one-delegate,
            // two-slot shape as the file pair.
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 248);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void LoadFromXML(string Path)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 256);
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override FREngine.IPDFPictures GetPDFPictures()
        {
            FREngine.IPDFPictures ret = null;

            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 264);
            var __ret = ret is null ? __IntPtr.Zero : ret.__Instance;
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new __IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            ret = __ret == IntPtr.Zero ? null : FREngine.IPDFPictures.__CreateInstance(__ret, false);
            return ret;
        }

        public override void PutPDFPictures(FREngine.IPDFPictures Value)
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 272);
            // A null value is sent as a zero pointer, and the native method's HRESULT decides
            // whether that is accepted.
            var ___ret = ((FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, Value is null ? IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// AddRef and Release return the native reference count instead of an HRESULT, so no
        /// ThrowExceptionForHR check follows. They also pass __Instance without the adjustment,
        /// which is the same address while the adjustment is zero.
        /// </summary>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 8);
            var ___ret = ((FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual uint Release()
        {
            void* __slot = *(void**) ((__IntPtr) __OriginalVTables[0] + 16);
            var ___ret = ((FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new __IntPtr(__slot), typeof(FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization after an explicit Dispose keeps the finalizer from running the
        /// disposal path, and so Release, a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first on both paths, whether disposing is true or false, and before the
            // base disposal.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for wrappers that were never disposed explicitly, since Dispose() suppresses
        /// finalization; it takes the disposing: false path.
        /// </summary>
        ~IPDFExportParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
