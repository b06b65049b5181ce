/*
 * Wraps a native page-preprocessing settings object that follows the COM layout. Each managed
 * getter or setter reads one function pointer from the object's function table, turns it into a
 * delegate and calls it with the object's address. A failing HRESULT is turned into a .NET
 * exception through Marshal.ThrowExceptionForHR. The table pointer is captured once when the
 * wrapper is constructed, and every later call indexes into that captured copy. Getters hand the
 * native side the address of a local to fill in, setters pass the value directly, and interface
 * results are rewrapped as managed objects. Disposal or finalization gives up one native reference
 * through Release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Concrete wrapper behind the abstract PagePreprocessingParams. Every call relies on
    /// __Instance (the native object address), __PointerAdjustment and __OriginalVTables, which the
    /// constructors set before any method can be called.
    /// </summary>
    internal unsafe class IPagePreprocessingParamsInternal : global::FREngine.PagePreprocessingParams, IDisposable
    {
        /// <summary>
        /// Copies a native struct value into newly allocated unmanaged memory so the wrapper can
        /// point at a stable address. The copy is a raw copy of sizeof the struct, and the block
        /// returned here is not freed by this method.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IPagePreprocessingParams.__Internal native)
        {
            // AllocHGlobal throws OutOfMemoryException when it fails instead of returning zero, so
            // the copy on the next line never writes through a zero pointer.
            var __copy = Marshal.AllocHGlobal(sizeof(global::FREngine.IPagePreprocessingParams.__Internal));
            *(global::FREngine.IPagePreprocessingParams.__Internal*) __copy = native;
            return __copy.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper from a struct value rather than a pointer. The value is first copied to
        /// unmanaged memory, then the pointer constructor runs, and only after that are ownership
        /// and map registration set.
        /// </summary>
        internal IPagePreprocessingParamsInternal(global::FREngine.IPagePreprocessingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks that this wrapper owns the copied block. The pointer-only constructor never
            // sets this flag.
            __ownsNativeInstance = true;
            // Registers the wrapper in the shared native-to-managed map, keyed by its address, so
            // a later lookup of the same address finds this object. An existing entry for that
            // address is overwritten by the indexer.
            global::FREngine.IPagePreprocessingParams.NativeToManagedMap[__Instance] = (global::FREngine.IPagePreprocessingParams) this;
        }

        /// <summary>
        /// Wraps an existing native object at the given address without copying it and without
        /// adding it to the native-to-managed map. skipVTables is accepted but never read here.
        /// </summary>
        internal IPagePreprocessingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Because the adjustment is fixed at zero, every property call below passes the object
            // address unchanged as the native this pointer.
            __PointerAdjustment = 0;
            // Stored as an IntPtr so that pointer arithmetic such as __Instance + 0 and __Instance
            // + __PointerAdjustment can be applied to it.
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a COM-style object is its function table pointer. It
            // is read once here, so all later calls go through this captured table, not a fresh
            // read of the object.
            __OriginalVTables = new void*[]{(void*) *(global::System.IntPtr*) (__Instance + 0)};
        }

        /// <summary>
        /// Byte offset 56 is entry 7 with 8-byte pointers (56 / 8). It is the first entry this
        /// class calls after the IUnknown entries at offsets 0, 8 and 16, and offsets 24 through 48
        /// are never used by this class. Returns null when the native side writes a zero pointer.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = default(global::FREngine.IEngine);
            // Offsets are counted in bytes from the start of the captured table, and the word read
            // there is the address of the native method.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            // A new delegate is built on every call rather than cached. Its type must match the
            // native signature exactly (this pointer plus one pointer argument, int HRESULT
            // result), or the arguments are misread.
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)));
            // __ret is still null at this point, so __arg0 always starts as zero. Its address is
            // then passed so the native method can write an interface pointer into it.
            global::System.IntPtr __arg0 = ReferenceEquals(@__ret, null) ? global::System.IntPtr.Zero : @__ret.__Instance;
            // __arg0 is a stack local, so its address remains valid for the whole synchronous
            // native call.
            IntPtr __ptr_arg0 = new IntPtr(&__arg0);
            // The object address plus the adjustment is the this pointer, which every table entry
            // expects as its first argument.
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr_arg0);
            // A negative HRESULT throws here, before any wrapper is created from __arg0. Success
            // codes pass through without effect.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer means no object was returned and maps to null. Any other value is
            // wrapped by IEngine.__CreateInstance.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        /// <summary>
        /// Offset 64 is entry 8. The result starts as the enum's zero value and the native method
        /// writes the real value through the pointer. On a failing HRESULT the method throws
        /// instead of returning that default.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetCorrectGeometry()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 72 is entry 9, the setter paired with the getter at 64; each setter in this class
        /// sits one entry after its getter. The enum is passed by value with no managed range
        /// check, so a value the native side rejects surfaces only as an exception from the
        /// HRESULT.
        /// </summary>
        public override void PutCorrectGeometry(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 80 is entry 10. Same out-pointer pattern as GetCorrectGeometry, but it reads
        /// CorrectSkewModeEnum.
        /// </summary>
        public override global::FREngine.CorrectSkewModeEnum GetCorrectSkewMode()
        {
            global::FREngine.CorrectSkewModeEnum __ret = default(global::FREngine.CorrectSkewModeEnum);
            global::FREngine.CorrectSkewModeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectSkewModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectSkewModeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 88 is entry 11, paired with the getter at 80. A rejected mode is reported only
        /// through the HRESULT.
        /// </summary>
        public override void PutCorrectSkewMode(global::FREngine.CorrectSkewModeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectSkewModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectSkewModeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 96 is entry 12. Returns a three-state value that the native method fills in
        /// through a pointer to a local.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetCropImage()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 104 is entry 13, paired with GetCropImage.
        /// </summary>
        public override void PutCropImage(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 112 is entry 14. Unlike the enum getters, the bool goes through the delegate as a
        /// ref argument rather than a raw pointer. It starts as false and stays false only if the
        /// native side writes false or the call throws first.
        /// </summary>
        public override bool GetDiscardColorImage()
        {
            bool __ret = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 120 is entry 15. The bool is passed by value, and its native width and encoding
        /// are decided by the delegate's marshaling.
        /// </summary>
        public override void PutDiscardColorImage(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 128 is entry 16. Uses the same by-ref bool pattern as GetDiscardColorImage.
        /// </summary>
        public override bool GetUseFastBinarization()
        {
            bool __ret = false;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 136 is entry 17, paired with the getter at 128.
        /// </summary>
        public override void PutUseFastBinarization(bool Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 144 is entry 18. Reads the orientation correction mode into a local through its
        /// address.
        /// </summary>
        public override global::FREngine.CorrectOrientationModeEnum GetCorrectOrientationMode()
        {
            global::FREngine.CorrectOrientationModeEnum __ret = default(global::FREngine.CorrectOrientationModeEnum);
            global::FREngine.CorrectOrientationModeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectOrientationModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectOrientationModeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 152 is entry 19, paired with the getter at 144.
        /// </summary>
        public override void PutCorrectOrientationMode(global::FREngine.CorrectOrientationModeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectOrientationModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_CorrectOrientationModeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 160 is entry 20. Returns the page split type that the native method writes.
        /// </summary>
        public override global::FREngine.PageSplitTypeEnum GetSplitType()
        {
            global::FREngine.PageSplitTypeEnum __ret = default(global::FREngine.PageSplitTypeEnum);
            global::FREngine.PageSplitTypeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 168 is entry 21, paired with GetSplitType.
        /// </summary>
        public override void PutSplitType(global::FREngine.PageSplitTypeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 176 is entry 22. Returns the mode that governs whether ResolutionToOverwrite is
        /// applied.
        /// </summary>
        public override global::FREngine.OverwriteResolutionModeEnum GetOverwriteResolutionMode()
        {
            global::FREngine.OverwriteResolutionModeEnum __ret = default(global::FREngine.OverwriteResolutionModeEnum);
            global::FREngine.OverwriteResolutionModeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_OverwriteResolutionModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_OverwriteResolutionModeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 184 is entry 23, paired with the getter at 176.
        /// </summary>
        public override void PutOverwriteResolutionMode(global::FREngine.OverwriteResolutionModeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 184);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_OverwriteResolutionModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_OverwriteResolutionModeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 192 is entry 24. The integer starts at 0 and is filled through an int pointer, so
        /// a 0 returned without an exception comes from the native side.
        /// </summary>
        public override int GetResolutionToOverwrite()
        {
            int __ret = default(int);
            int* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 192);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 200 is entry 25. The integer is passed unchanged with no managed range check, so
        /// zero, negative or oversized values are left for the native method to accept or reject
        /// through its HRESULT.
        /// </summary>
        public override void PutResolutionToOverwrite(int Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 200);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 208 is entry 26. Passes the source object's native address, or zero when From is
        /// null, and leaves the handling of the null case to the native method. The source's own
        /// pointer adjustment is not added to that address.
        /// </summary>
        public override void CopyFrom(global::FREngine.PagePreprocessingParams From)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 208);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)));
            global::System.IntPtr __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 216 is entry 27. The path string is marshaled by the delegate, and failures such
        /// as an unwritable path come back as an HRESULT that is thrown here.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 216);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 224 is entry 28, the counterpart of SaveToFile. Settings on this same native
        /// object are replaced in place and nothing is returned.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 224);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 232 is entry 29. Uses the same out-pointer pattern as GetApplication: a
        /// zero-initialized slot is passed to the native method, a non-zero result is wrapped by
        /// IHandle.__CreateInstance, and zero yields null.
        /// </summary>
        public override global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = default(global::FREngine.IHandle);
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 232);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)));
            global::System.IntPtr __arg0 = ReferenceEquals(@__ret, null) ? global::System.IntPtr.Zero : @__ret.__Instance;
            var __ptr_arg0 = new IntPtr(&__arg0);
            var __result0 = __delegate(__Instance + __PointerAdjustment, __ptr_arg0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg0);
            return __ret;
        }

        /// <summary>
        /// Offset 240 is entry 30. The memory handle is passed as a 64-bit integer without any
        /// managed check, so the caller must supply one the native side accepts, for example one
        /// obtained through SaveToMemory.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 240);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_long)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 248 is entry 31. Reads the three-state background whitening value.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetBackgroundWhitening()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 248);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 256 is entry 32, paired with the getter at 248.
        /// </summary>
        public override void PutBackgroundWhitening(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 256);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 264 is entry 33. Reads the three-state inverted-image correction value.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetCorrectInvertedImage()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 264);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 272 is entry 34, paired with the getter at 264.
        /// </summary>
        public override void PutCorrectInvertedImage(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 272);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 280 is entry 35. Reads the three-state image type detection value.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetDetectImageType()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 280);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 288 is entry 36, paired with the getter at 280.
        /// </summary>
        public override void PutDetectImageType(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 288);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 296 is entry 37. Reads the line straightening mode through a pointer to a local.
        /// </summary>
        public override global::FREngine.StraightenLinesModeEnum GetStraightenLinesMode()
        {
            global::FREngine.StraightenLinesModeEnum __ret = default(global::FREngine.StraightenLinesModeEnum);
            global::FREngine.StraightenLinesModeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 296);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_StraightenLinesModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_StraightenLinesModeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 304 is entry 38, paired with the getter at 296.
        /// </summary>
        public override void PutStraightenLinesMode(global::FREngine.StraightenLinesModeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 304);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_StraightenLinesModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_StraightenLinesModeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 312 is entry 39. Reads the three-state low-resolution stretching value.
        /// </summary>
        public override global::FREngine.ThreeStatePropertyValueEnum GetStretchLowResolution()
        {
            global::FREngine.ThreeStatePropertyValueEnum __ret = default(global::FREngine.ThreeStatePropertyValueEnum);
            global::FREngine.ThreeStatePropertyValueEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 312);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 320 is entry 40, paired with the getter at 312.
        /// </summary>
        public override void PutStretchLowResolution(global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 320);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 328 is entry 41. Reads the resolution detection mode.
        /// </summary>
        public override global::FREngine.ResolutionDetectionModeEnum GetResolutionDetectionMode()
        {
            global::FREngine.ResolutionDetectionModeEnum __ret = default(global::FREngine.ResolutionDetectionModeEnum);
            global::FREngine.ResolutionDetectionModeEnum* __arg0 = &__ret;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 328);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ResolutionDetectionModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ResolutionDetectionModeEnumPtr)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// Offset 336 is entry 42, the highest table entry this class calls.
        /// </summary>
        public override void PutResolutionDetectionMode(global::FREngine.ResolutionDetectionModeEnum Value)
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 336);
            var __delegate = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_ResolutionDetectionModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_ResolutionDetectionModeEnum)));
            var __result0 = __delegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// Offset 8 is entry 1, AddRef in the IUnknown layout. It returns the new reference count
        /// and, unlike the property methods, has no HRESULT to check. It passes __Instance without
        /// the adjustment, which is the same address while the adjustment is zero.
        /// </summary>
        public virtual uint AddRef()
        {
            void* __slot = *(void**) ((global::System.IntPtr) __OriginalVTables[0] + 8);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Offset 16 is entry 2, Release. Each call drops one native reference and returns the
        /// count that remains. Once that count reaches zero the native object may be destroyed, so
        /// nothing may be called through this wrapper afterwards.
        /// </summary>
        public virtual uint Release()
        {
            void* __slot = *(void**) ((global::System.IntPtr) __OriginalVTables[0] + 16);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Disposes and then suppresses finalization, so the finalizer does not call Release a
        /// second time for this wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before base.Dispose so that it reads __Instance and the captured table
        /// before the base class does its own cleanup. It runs on both the disposing and the
        /// finalizer path, and only the first call to this method gives up the reference.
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
        /// Runs only when GC.SuppressFinalize was never reached through Dispose(). It releases the
        /// native reference on the finalizer thread, with disposing set to false.
        /// </summary>
        ~IPagePreprocessingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
