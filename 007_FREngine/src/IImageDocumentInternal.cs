/*
 * Wraps a native COM-style image document. Each method reads a function pointer from the object's
 * vtable at a fixed byte offset, turns it into a delegate and calls it with the instance pointer
 * plus arguments. A failing HRESULT becomes a managed exception. Getters pass the address of a
 * local for the native side to fill, and returned interface pointers are wrapped in managed
 * objects, or become null when zero. Construction captures the vtable, queries the object for a
 * connection-point container and builds an event provider over it, so TransformationMade handlers
 * can attach. Disposal tears down the provider and container before releasing the native
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Every call reads __Instance, __PointerAdjustment and __OriginalVTables, which the pointer
    /// constructor sets once. A fresh delegate is built from the vtable entry on each call.
    /// </summary>
    internal unsafe class IImageDocumentInternal : ImageDocument, IDisposable
    {
        /// <summary>
        /// Relays TransformationMade subscriptions. It is created in the pointer constructor from
        /// _connectionPointContainer and disposed before that container.
        /// </summary>
        private DIImageDocumentEvents_EventProvider _eventProvider;
        /// <summary>
        /// Wraps the interface obtained in InitConnectionPointContainer. It stays null when the
        /// native query writes a zero pointer, and the event provider then receives null.
        /// </summary>
        private ConnectionPointContainerWrapper _connectionPointContainer;

        /// <summary>
        /// Copies the struct by value into unmanaged memory from AllocHGlobal, so the wrapper
        /// points at an address that outlives the caller's copy. The calling constructor marks the
        /// wrapper as owning that block.
        /// </summary>
        private static void* __CopyValue(IImageDocument.__Internal native)
        {
            // sizeof of the unmanaged layout gives the exact byte count needed for one struct.
            var ret = Marshal.AllocHGlobal(sizeof(IImageDocument.__Internal));
            *(IImageDocument.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Runs the pointer constructor on the heap copy, then records ownership and registers this
        /// wrapper so lookups by native address find it.
        /// </summary>
        internal IImageDocumentInternal(IImageDocument.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The key is the address of the new copy, since __Instance was set from it by the
            // pointer constructor, not the caller's original struct.
            IImageDocument.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The base receives null, and the instance and vtable fields are filled here instead.
        /// </summary>
        internal IImageDocumentInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // With zero adjustment, every call passes __Instance unchanged as the native
            // this-pointer.
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized field of a COM-style object is its vtable pointer. It is
            // read once here, so every later call indexes the table present at construction.
            __OriginalVTables = new void*[] { *(void**) __Instance };
            // This must follow the two assignments above, because the query reads __Instance and
            // __OriginalVTables. The event provider on the next line needs its result, so the
            // order of these steps is fixed.
            InitConnectionPointContainer();
            _eventProvider = new DIImageDocumentEvents_EventProvider(_connectionPointContainer);
        }

        /// <summary>
        /// All getters that return a wrapper share this shape. __arg0 starts as IntPtr.Zero because
        /// __ret is null. Its address is passed so the native call can write an interface pointer
        /// into it, and a zero result yields null rather than a wrapper.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            // Offsets are in bytes and slots are pointer-sized, 8 bytes in a 64-bit process, so 56
            // selects entry 7. Entries 0, 1 and 2 (offsets 0, 8, 16) are the query, AddRef and
            // Release calls used elsewhere in this class.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 56)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            // This throws for a failure HRESULT (any negative value) and returns for success, so
            // on failure __arg0 is never wrapped.
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__arg0, false);
            return __ret;
        }
        /// <summary>
        /// Boolean getters use this shape. ___ret starts false and is passed by ref for the native
        /// side to fill, and the HRESULT is checked first, so a failed call throws instead of
        /// returning the false default.
        /// </summary>
        public override bool GetIsInMemory()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 64)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 72 is entry 9, and it follows the same by-ref boolean pattern as GetIsInMemory.
        /// </summary>
        public override bool GetHasUnsavedData()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 72)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Enum and numeric getters pass the address of an uninitialised local. It is read only
        /// after ThrowExceptionForHR returns, so a failed call never returns it.
        /// </summary>
        public override ImageColorTypeEnum GetImageColorType()
        {
            ImageColorTypeEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 80)), typeof(Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override bool GetImageWasInverted()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 88)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 96 is entry 12, and the rotation comes back as the enum value the native side
        /// writes, with no conversion here.
        /// </summary>
        public override RotationTypeEnum GetImageRotation()
        {
            RotationTypeEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 96)), typeof(Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override bool GetImageWasMirrored()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 104)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 112 is entry 14, one slot before GetSkewAngle, which reads the angle separately.
        /// </summary>
        public override bool GetIsSkewCorrected()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 112)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 120 is entry 15. The angle is written through a double pointer and returned as
        /// written.
        /// </summary>
        public override double GetSkewAngle()
        {
            double __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 120)), typeof(Delegates.Func_int_IntPtr_doublePtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// ___ret starts as an empty string and is passed by ref, and the delegate type's
        /// marshalling fills it. A failure HRESULT throws before the value is returned.
        /// </summary>
        public override string GetPath()
        {
            var ___ret = "";
            var ___retVal = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 128)), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        public override int GetId()
        {
            int __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 136)), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Entries 18 to 21 (offsets 144, 152, 160, 168) give the black-and-white, gray, colour and
        /// preview images. Each call wraps whatever pointer the native side writes in a new IImage
        /// object.
        /// </summary>
        public override IImage GetBlackWhiteImage()
        {
            IImage __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 144)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg0, false);
            return __ret;
        }

        public override IImage GetGrayImage()
        {
            IImage __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 152)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg0, false);
            return __ret;
        }

        public override IImage GetColorImage()
        {
            IImage __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 160)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg0, false);
            return __ret;
        }

        public override IImage GetPreviewImage()
        {
            IImage __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 168)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// Offset 176 is entry 22. The out pointer is the third argument after the instance
        /// pointer, width and height, hence the name __arg2. Both sizes are passed without checks.
        /// </summary>
        public override IImage GetPreviewImageSpecificSize(int width, int height)
        {
            IImage __ret = null;
            var __arg2 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 176)), typeof(Delegates.Func_int_IntPtr_int_int_IntPtr)))(__Instance + __PointerAdjustment, width, height, new IntPtr(&__arg2));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg2 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg2, false);
            return __ret;
        }

        /// <summary>
        /// Offset 184 is entry 23, a by-ref boolean like the others.
        /// </summary>
        public override bool GetHasTextualContent()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 184)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        public override bool GetIsPhoto()
        {
            var ___ret = false;
            var ___retVal = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 192)), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 200 is entry 25, and the converter is wrapped the same way as the images above,
        /// or null for a zero pointer.
        /// </summary>
        public override ICoordinatesConverter GetCoordinatesConverter()
        {
            ICoordinatesConverter __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 200)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : ICoordinatesConverter.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// Operations without a result only check the HRESULT. NewResolution is forwarded with no
        /// range check in this wrapper.
        /// </summary>
        public override void ChangeResolution(int NewResolution)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 208)), typeof(Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, NewResolution);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The three values follow the instance pointer in this order. This method raises no
        /// managed event itself, and transformation notifications reach handlers only through
        /// _eventProvider.
        /// </summary>
        public override void Transform(RotationTypeEnum Rotation, bool Mirror, bool Invert)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum_bool_bool) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 216)), typeof(Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum_bool_bool)))(__Instance + __PointerAdjustment, Rotation, Mirror, Invert);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// A null Modification is sent as a zero pointer instead of being rejected, so the native
        /// side decides how to treat it.
        /// </summary>
        public override void Modify(IImageModification Modification)
        {
            var __arg0 = Modification is null ? IntPtr.Zero : Modification.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 224)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Only the instance pointer is passed, and the HRESULT is the only result.
        /// </summary>
        public override void SaveModified()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 232)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// FolderName goes to the delegate as a string. A null Rects becomes a zero pointer.
        /// </summary>
        public override void SaveImageRegionTo(string FolderName, IRegion Rects)
        {
            var __arg1 = Rects is null ? IntPtr.Zero : Rects.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 240)), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr)))(__Instance + __PointerAdjustment, FolderName, __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// fixed pins TextColor and BackgroundColor, so the garbage collector cannot move them
        /// while the native code writes the two colours through these pointers. The caller's
        /// variables receive the results directly.
        /// </summary>
        public override void GetTextBackgroundColor(int Left, int Top, int Right, int Bottom, int Flags, ref int TextColor, ref int BackgroundColor)
        {
            fixed (int* __arg5 = &TextColor)
            fixed (int* __arg6 = &BackgroundColor)
            {
                var ___ret = ((Delegates.Func_int_IntPtr_int_int_int_int_int_intPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 248)), typeof(Delegates.Func_int_IntPtr_int_int_int_int_int_intPtr_intPtr)))(__Instance + __PointerAdjustment, Left, Top, Right, Bottom, Flags, __arg5, __arg6);
                Marshal.ThrowExceptionForHR(___ret);
            }
        }

        /// <summary>
        /// Offset 256 is entry 32. After this call the state reported by GetIsSkewCorrected comes
        /// from the native object, and nothing is cached here.
        /// </summary>
        public override void CorrectSkew()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 256)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 264 is entry 33 and takes a folder name. SaveToFile at offset 280, entry 35,
        /// takes a file name instead.
        /// </summary>
        public override void SaveTo(string FolderName)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 264)), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, FolderName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The saved image comes back as an IHandle wrapper over the native out pointer, or as null
        /// when that pointer is zero.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            IHandle __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 272)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IHandle.__CreateInstance(__arg0, false);
            return __ret;
        }

        public override void SaveToFile(string FileName)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 280)), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, FileName);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 288 is entry 36. A null Region becomes a zero pointer, and both enum values pass
        /// through unchanged.
        /// </summary>
        public override void RemoveColorObjects(IRegion Region, ObjectsColorEnum Color, ObjectsTypeEnum Mode)
        {
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_FREngine_ObjectsColorEnum_FREngine_ObjectsTypeEnum) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 288)), typeof(Delegates.Func_int_IntPtr_IntPtr_FREngine_ObjectsColorEnum_FREngine_ObjectsTypeEnum)))(__Instance + __PointerAdjustment, __arg0, Color, Mode);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Region defaults to null, so calling with no argument sends a zero pointer for the
        /// region.
        /// </summary>
        public override void RemoveMotionBlur(IRegion Region = null)
        {
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 296)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// AreaSize defaults to 3 and is passed without validation, after the region pointer.
        /// </summary>
        public override void SmoothImage(IRegion Region = null, int AreaSize = 3)
        {
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 304)), typeof(Delegates.Func_int_IntPtr_IntPtr_int)))(__Instance + __PointerAdjustment, __arg0, AreaSize);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The boolean is forwarded as given, at offset 312, entry 39.
        /// </summary>
        public override void EqualizeBrightness(bool HasWhiteBackground)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 312)), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, HasWhiteBackground);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 328 is entry 41.
        /// </summary>
        public override void DitherImage(DitheringMethodEnum Method)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_DitheringMethodEnum) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 328)), typeof(Delegates.Func_int_IntPtr_FREngine_DitheringMethodEnum)))(__Instance + __PointerAdjustment, Method);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Both arguments follow the instance pointer in declaration order, at offset 336, entry
        /// 42.
        /// </summary>
        public override void RemoveNoise(NoiseModelEnum NoiseModel, bool HasLargeCharacters)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_NoiseModelEnum_bool) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 336)), typeof(Delegates.Func_int_IntPtr_FREngine_NoiseModelEnum_bool)))(__Instance + __PointerAdjustment, NoiseModel, HasLargeCharacters);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void EnhanceLocalContrast()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 352)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The X and Y resolutions come from adjacent entries 45 and 46 (offsets 360 and 368). Each
        /// is read by its own native call.
        /// </summary>
        public override int GetSourceImageXResolution()
        {
            int __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 360)), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override int GetSourceImageYResolution()
        {
            int __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 368)), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override ImageFileFormatEnum GetSourceImageFileFormat()
        {
            ImageFileFormatEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ImageFileFormatEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 376)), typeof(Delegates.Func_int_IntPtr_FREngine_ImageFileFormatEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// The by-ref string pattern is the same as in GetPath, at offset 384, entry 48.
        /// </summary>
        public override string GetSourceImageScannerInfo()
        {
            var ___ret = "";
            var ___retVal = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 384)), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(___retVal);
            return ___ret;
        }

        /// <summary>
        /// Offset 392 is entry 49, an int written through a pointer.
        /// </summary>
        public override int GetSourceImageScanThreshold()
        {
            int __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 392)), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// This combines both patterns. ColorHues goes in as a pointer or zero, and a new IImage
        /// comes back through __arg2, the third argument after BackgroundColor.
        /// </summary>
        public override IImage RemoveColorObjectsEx(IIntsCollection ColorHues, int BackgroundColor)
        {
            var __arg0 = ColorHues is null ? IntPtr.Zero : ColorHues.__Instance;
            IImage __ret = null;
            var __arg2 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 400)), typeof(Delegates.Func_int_IntPtr_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, __arg0, BackgroundColor, new IntPtr(&__arg2));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg2 == IntPtr.Zero ? null : IImage.__CreateInstance(__arg2, false);
            return __ret;
        }

        /// <summary>
        /// Radius and Threshold pass through unchanged at offset 408, entry 51.
        /// </summary>
        public override void ApplySigmaFilter(int Radius, double Threshold)
        {
            var ___ret = ((Delegates.Func_int_IntPtr_int_double) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 408)), typeof(Delegates.Func_int_IntPtr_int_double)))(__Instance + __PointerAdjustment, Radius, Threshold);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// GarbageSize defaults to -1 and is forwarded as is. The wrapper attaches no meaning to
        /// it.
        /// </summary>
        public override void RemoveGarbage(IRegion Region = null, int GarbageSize = -1)
        {
            var __arg0 = Region is null ? IntPtr.Zero : Region.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 416)), typeof(Delegates.Func_int_IntPtr_IntPtr_int)))(__Instance + __PointerAdjustment, __arg0, GarbageSize);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The result is wrapped as an IRegionsCollection, or is null when the native side writes a
        /// zero pointer.
        /// </summary>
        public override IRegionsCollection FindBlackSquares()
        {
            IRegionsCollection __ret = null;
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 424)), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __arg0 == IntPtr.Zero ? null : IRegionsCollection.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// Offset 432 is entry 54.
        /// </summary>
        public override void CorrectShadowsAndHighlights()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 432)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 448 is entry 56. Offset 440, entry 55, is used by RemoveGeometricalDistortions
        /// further down.
        /// </summary>
        public override ImageSourceTypeEnum GetImageSourceType()
        {
            ImageSourceTypeEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 448)), typeof(Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override DocumentTypeEnum GetDocumentType()
        {
            DocumentTypeEnum __ret;
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 456)), typeof(Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Calls entry 1 (offset 8) on __Instance directly. It returns the new reference count
        /// instead of an HRESULT, so there is nothing to check.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 8)), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Offset 320 is entry 40, placed in the table between SmoothImage at 304 and DitherImage
        /// at 328.
        /// </summary>
        public override void SmoothTexture()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 320)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 344 is entry 43, between RemoveNoise at 336 and EnhanceLocalContrast at 352.
        /// </summary>
        public override void CropImage()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 344)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Offset 440 is entry 55.
        /// </summary>
        public override void RemoveGeometricalDistortions()
        {
            var ___ret = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 440)), typeof(Delegates.Func_int_IntPtr)))(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Calls entry 2 (offset 16) to give up a reference on the native object and returns the
        /// remaining count. Dispose(bool) calls this once per wrapper.
        /// </summary>
        public virtual uint Release()
        {
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) ((IntPtr) __OriginalVTables[0] + 16)), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from later running Dispose(false). That run would
        /// otherwise call Release a second time on the same native object.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Teardown runs in reverse order of construction: first the provider built over the
        /// container, then the container, then this wrapper's native reference, and finally the
        /// base class. Both values of disposing take the same path.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            _eventProvider?.Dispose();
            _connectionPointContainer?.Dispose();
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reached only for wrappers never disposed explicitly, and it still releases the native
        /// reference.
        /// </summary>
        ~IImageDocumentInternal()
        {
            Dispose(false);
        }
        /// <summary>
        /// The accessors forward to the provider through the DIImageDocumentEvents_Event interface,
        /// so this class keeps no handler list of its own.
        /// </summary>
        public override event DIImageDocumentEvents_TransformationMadeEventHandler TransformationMade
        {
            add { ((DIImageDocumentEvents_Event) _eventProvider).TransformationMade += value; }
            remove { ((DIImageDocumentEvents_Event) _eventProvider).TransformationMade -= value; }
        }

        /// <summary>
        /// Calls vtable slot 0, QueryInterface in the COM layout, with the interface identifier
        /// below. The resulting pointer arrives through __arg1 and is wrapped as the
        /// connection-point container.
        /// </summary>
        private void InitConnectionPointContainer()
        {
            var __arg0 = new Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
            // __arg1 is left uninitialised for the native call to write. It is read only after
            // ThrowExceptionForHR confirms success.
            IntPtr __arg1;
            var __ret = ((Delegates.Func_int_IntPtr_Guid_IntPtr) Marshal.GetDelegateForFunctionPointer(
                new IntPtr(*(void**) __OriginalVTables[0]), typeof(Delegates.Func_int_IntPtr_Guid_IntPtr)))(__Instance + __PointerAdjustment, __arg0, new IntPtr(&__arg1));
            Marshal.ThrowExceptionForHR(__ret);
            // A zero pointer leaves the field null, and the constructor then passes that null on
            // to the event provider.
            _connectionPointContainer = __arg1 == IntPtr.Zero ? null : ConnectionPointContainerWrapper.__CreateInstance(__arg1, false);
        }
    }
}
