/*
 * Declares the abstract managed face of a native image document. This part holds a one-pointer
 * native layout, the native address being wrapped, and a process-wide map from native addresses to
 * wrappers. Its constructors either adopt an existing native pointer or allocate fresh memory,
 * register it, and call SetupVTables from the other part of the class. Every operation is an
 * abstract method supplied by a subclass, and the read-only properties call the matching getter on
 * each read. The factories return IImageDocumentInternal instances.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    public abstract unsafe partial class IImageDocument : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Offset 0 holds the table pointer. Size = 8 makes sizeof(__Internal) exactly one
            /// 64-bit pointer, which is all the allocating constructors reserve and exactly the
            /// word SetupVTables overwrites.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
        }

        /// <summary>
        /// The native address this wrapper operates on, and zero when built from a null native
        /// pointer. Equality, hashing and the map key all use it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// A non-null value means the table pointer has been saved and SetupVTables will return
        /// early for this instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two allocating constructors; the pointer-adopting constructor
        /// leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Process-wide and keyed by native address. Only the allocating constructors add entries
        /// here, and the indexer replaces any wrapper previously registered for the same address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageDocument> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageDocument>();

        /// <summary>
        /// Both factories build IImageDocumentInternal and pass skipVTables through unchanged. The
        /// first takes a raw pointer, the second a by-value copy of the layout struct.
        /// </summary>
        internal static IImageDocument __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IImageDocumentInternal(native.ToPointer(), skipVTables);
        }

        internal static IImageDocument __CreateInstance(IImageDocument.__Internal native, bool skipVTables = false)
        {
            return new IImageDocumentInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts native memory that this wrapper did not allocate. A null pointer returns early,
        /// leaving __Instance zero and __OriginalVTables null. Otherwise it saves the current table
        /// pointer but does not call SetupVTables, does not register in NativeToManagedMap, and
        /// does not read skipVTables.
        /// </summary>
        private protected IImageDocument(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }
        
        /// <summary>
        /// Allocates sizeof(__Internal) = 8 bytes of unmanaged memory, marks it owned, and
        /// registers this wrapper in the map before SetupVTables runs. The argument to SetupVTables
        /// is true only when the runtime type's full name is exactly FREngine.IImageDocument.
        /// </summary>
        private protected IImageDocument()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IImageDocument.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IImageDocument");
        }

        /// <summary>
        /// Allocates and registers exactly like the parameterless constructor. _0's block is copied
        /// into the new one; a null throws ArgumentNullException before SetupVTables is reached.
        /// </summary>
        private protected IImageDocument(global::FREngine.IImageDocument _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IImageDocument.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IImageDocument.__Internal*) __Instance) = *((IImageDocument.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IImageDocument");
        }

        /// <summary>
        /// Virtual, so a subclass can replace the whole public disposal path; this version forwards
        /// to the Dispose(bool) overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each abstract member has a same-named hook in the other part of the class, and a
        /// concrete subclass supplies the behaviour.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        public abstract bool GetIsInMemory();

        public abstract bool GetHasUnsavedData();

        public abstract FREngine.ImageColorTypeEnum GetImageColorType();

        public abstract bool GetImageWasInverted();

        public abstract FREngine.RotationTypeEnum GetImageRotation();

        public abstract bool GetImageWasMirrored();

        public abstract bool GetIsSkewCorrected();

        public abstract double GetSkewAngle();

        public abstract string GetPath();

        public abstract int GetId();

        public abstract FREngine.IImage GetBlackWhiteImage();

        public abstract FREngine.IImage GetGrayImage();

        public abstract FREngine.IImage GetColorImage();

        public abstract FREngine.IImage GetPreviewImage();

        public abstract FREngine.IImage GetPreviewImageSpecificSize(int width, int height);

        public abstract bool GetHasTextualContent();

        public abstract bool GetIsPhoto();

        public abstract FREngine.ICoordinatesConverter GetCoordinatesConverter();

        public abstract void ChangeResolution(int NewResolution);

        public abstract void Transform(FREngine.RotationTypeEnum Rotation, bool Mirror, bool Invert);

        public abstract void Modify(FREngine.IImageModification Modification);

        public abstract void SaveModified();

        public abstract void SaveImageRegionTo(string FolderName, FREngine.IRegion Rects);

        /// <summary>
        /// TextColor and BackgroundColor are ref, so callers must pass definitely assigned
        /// variables, and the callee can both read and replace them.
        /// </summary>
        public abstract void GetTextBackgroundColor(int Left, int Top, int Right, int Bottom, int Flags, ref int TextColor, ref int BackgroundColor);

        public abstract void CorrectSkew();

        public abstract void SaveTo(string FolderName);

        public abstract FREngine.IHandle SaveToMemory();

        public abstract void SaveToFile(string FileName);

        public abstract void RemoveColorObjects(FREngine.IRegion Region, FREngine.ObjectsColorEnum Color, FREngine.ObjectsTypeEnum Mode);

        /// <summary>
        /// Defaults such as Region = null, AreaSize = 3 and GarbageSize = -1 are compiled into each
        /// caller's call site. An override cannot change them, and editing them here affects a
        /// caller only once that caller is recompiled.
        /// </summary>
        public abstract void RemoveMotionBlur(FREngine.IRegion Region = null);

        public abstract void SmoothImage(FREngine.IRegion Region = null, int AreaSize = 3);

        public abstract void EqualizeBrightness(bool HasWhiteBackground);

        public abstract void DitherImage(FREngine.DitheringMethodEnum Method);

        public abstract void RemoveNoise(FREngine.NoiseModelEnum NoiseModel, bool HasLargeCharacters);

        public abstract void EnhanceLocalContrast();

        public abstract int GetSourceImageXResolution();

        public abstract int GetSourceImageYResolution();

        public abstract FREngine.ImageFileFormatEnum GetSourceImageFileFormat();

        public abstract string GetSourceImageScannerInfo();

        public abstract int GetSourceImageScanThreshold();

        /// <summary>
        /// Unlike RemoveColorObjects, this form returns an IImage and takes no region.
        /// </summary>
        public abstract FREngine.IImage RemoveColorObjectsEx(FREngine.IIntsCollection ColorHues, int BackgroundColor);

        public abstract void ApplySigmaFilter(int Radius, double Threshold);

        public abstract void RemoveGarbage(FREngine.IRegion Region = null, int GarbageSize = -1);

        public abstract FREngine.IRegionsCollection FindBlackSquares();

        public abstract void CorrectShadowsAndHighlights();

        public abstract FREngine.ImageSourceTypeEnum GetImageSourceType();

        public abstract FREngine.DocumentTypeEnum GetDocumentType();

        public abstract void SmoothTexture();

        public abstract void CropImage();

        public abstract void RemoveGeometricalDistortions();

        /// <summary>
        /// Each property has only a getter, which forwards to its abstract Get method with no
        /// caching. Reading SkewAngle twice therefore calls GetSkewAngle twice.
        /// </summary>
        public FREngine.IEngine Application
        {
            get => GetApplication();
        }

        public bool IsInMemory
        {
            get => GetIsInMemory();
        }

        public bool HasUnsavedData
        {
            get => GetHasUnsavedData();
        }

        public FREngine.ImageColorTypeEnum ImageColorType
        {
            get => GetImageColorType();
        }

        public bool ImageWasInverted
        {
            get => GetImageWasInverted();
        }

        public FREngine.RotationTypeEnum ImageRotation
        {
            get => GetImageRotation();
        }

        public bool ImageWasMirrored
        {
            get => GetImageWasMirrored();
        }

        public bool IsSkewCorrected
        {
            get => GetIsSkewCorrected();
        }

        public double SkewAngle
        {
            get => GetSkewAngle();
        }

        public string Path
        {
            get => GetPath();
        }

        public int Id
        {
            get => GetId();
        }

        /// <summary>
        /// Each read runs the getter again, so a caller that uses the image more than once should
        /// keep the result in a local.
        /// </summary>
        public FREngine.IImage BlackWhiteImage
        {
            get => GetBlackWhiteImage();
        }

        public FREngine.IImage GrayImage
        {
            get => GetGrayImage();
        }

        public FREngine.IImage ColorImage
        {
            get => GetColorImage();
        }

        /// <summary>
        /// GetPreviewImage and GetPreviewImageSpecificSize have no property form, so callers use
        /// the methods directly.
        /// </summary>
        public bool HasTextualContent
        {
            get => GetHasTextualContent();
        }

        public bool IsPhoto
        {
            get => GetIsPhoto();
        }

        public FREngine.ICoordinatesConverter CoordinatesConverter
        {
            get => GetCoordinatesConverter();
        }

        /// <summary>
        /// X and Y resolution are exposed separately and each read makes its own call.
        /// </summary>
        public int SourceImageXResolution
        {
            get => GetSourceImageXResolution();
        }

        public int SourceImageYResolution
        {
            get => GetSourceImageYResolution();
        }

        public FREngine.ImageFileFormatEnum SourceImageFileFormat
        {
            get => GetSourceImageFileFormat();
        }

        public string SourceImageScannerInfo
        {
            get => GetSourceImageScannerInfo();
        }

        public int SourceImageScanThreshold
        {
            get => GetSourceImageScanThreshold();
        }

        public FREngine.ImageSourceTypeEnum ImageSourceType
        {
            get => GetImageSourceType();
        }

        public FREngine.DocumentTypeEnum DocumentType
        {
            get => GetDocumentType();
        }
    }
}
