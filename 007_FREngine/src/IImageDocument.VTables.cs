/*
 * Redirects a native image document's dispatch table to managed code and gives its wrappers
 * value-style equality. SetupVTables first saves the pointer held in the instance's first word.
 * Once per process, it then wraps each static hook in a delegate and turns it into a native
 * function pointer. From these it builds one shared 58-slot table: the first seven entries are
 * copied from the saved native table and the rest point at the thunks. It then writes that table's
 * address into the instance, so native calls through the table reach the hooks. Equality and
 * hashing go by the native pointer, not by the managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe partial class IImageDocument
    {
        internal partial struct __Internal
        {
            /// <summary>
            /// Both imports bind to native entry points by their exact exported names, and each
            /// receives the memory to work on as __instance. The EntryPoint text must match the
            /// library export character for character. DllImport resolves it on first call, so a
            /// mismatch surfaces as EntryPointNotFoundException only when the method is first used,
            /// not at load.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageDocument@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same shape as ctor, but with a second pointer _0 passed after the target instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageDocument@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Each hook is paired with a static delegate field. A pointer from
        /// Marshal.GetFunctionPointerForDelegate stays callable only while its delegate is
        /// reachable, and these static fields keep every delegate alive for the whole process.
        /// Clearing or reassigning a field after SetupVTables has run would leave native code
        /// calling a dead thunk.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook takes the native instance as __instance first and returns an int status.
        /// Object results travel through a trailing pointer parameter, here Result, rather than
        /// through the return value.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Field types name the parameter list they marshal; Func_int_IntPtr_boolPtr means an int
        /// return, the instance pointer, then a pointer to a bool.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsInMemoryDelegateInstance;

        /// <summary>
        /// ref bool is the managed spelling of the boolPtr parameter in the delegate type above, so
        /// the callee addresses the caller's own flag, not a copy.
        /// </summary>
        private static int _GetIsInMemoryDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetHasUnsavedDataDelegateInstance;

        private static int _GetHasUnsavedDataDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr _GetImageColorTypeDelegateInstance;

        /// <summary>
        /// Enum results arrive as a raw pointer into memory owned by the native caller. It is valid
        /// only for the duration of this call and must not be stored.
        /// </summary>
        private static int _GetImageColorTypeDelegateHook(global::System.IntPtr __instance, FREngine.ImageColorTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetImageWasInvertedDelegateInstance;

        private static int _GetImageWasInvertedDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr _GetImageRotationDelegateInstance;

        private static int _GetImageRotationDelegateHook(global::System.IntPtr __instance, FREngine.RotationTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetImageWasMirroredDelegateInstance;

        private static int _GetImageWasMirroredDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsSkewCorrectedDelegateInstance;

        private static int _GetIsSkewCorrectedDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetSkewAngleDelegateInstance;

        /// <summary>
        /// Same raw-pointer pattern as the enum getters, here for a double.
        /// </summary>
        private static int _GetSkewAngleDelegateHook(global::System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        /// <summary>
        /// charPtrPtr pairs with the ref string parameter below, so the string result crosses the
        /// boundary as a pointer to a character pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetPathDelegateInstance;

        private static int _GetPathDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetIdDelegateInstance;

        /// <summary>
        /// Int results use a raw int pointer rather than ref int; both reach native code as an
        /// address.
        /// </summary>
        private static int _GetIdDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBlackWhiteImageDelegateInstance;

        private static int _GetBlackWhiteImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetGrayImageDelegateInstance;

        private static int _GetGrayImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetColorImageDelegateInstance;

        private static int _GetColorImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPreviewImageDelegateInstance;

        private static int _GetPreviewImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The delegate type lists width and height as two ints before the result pointer, matching
        /// the hook's parameter order.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int_IntPtr _GetPreviewImageSpecificSizeDelegateInstance;

        /// <summary>
        /// width and height come in by value ahead of Result. Swapping their order here without
        /// changing the delegate type would silently pass height as width.
        /// </summary>
        private static int _GetPreviewImageSpecificSizeDelegateHook(global::System.IntPtr __instance, int width, int height, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetHasTextualContentDelegateInstance;

        private static int _GetHasTextualContentDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsPhotoDelegateInstance;

        private static int _GetIsPhotoDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetCoordinatesConverterDelegateInstance;

        private static int _GetCoordinatesConverterDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _ChangeResolutionDelegateInstance;

        /// <summary>
        /// Takes its input by value and has no result pointer, so the int status is the only thing
        /// returned.
        /// </summary>
        private static int _ChangeResolutionDelegateHook(global::System.IntPtr __instance, int NewResolution)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum_bool_bool _TransformDelegateInstance;

        /// <summary>
        /// Parameter order Rotation, Mirror, Invert must stay identical to the delegate type and to
        /// the public Transform, because marshalling matches arguments by position, not by name.
        /// </summary>
        private static int _TransformDelegateHook(global::System.IntPtr __instance, FREngine.RotationTypeEnum Rotation, bool Mirror, bool Invert)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _ModifyDelegateInstance;

        private static int _ModifyDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Modification)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _SaveModifiedDelegateInstance;

        private static int _SaveModifiedDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_IntPtr _SaveImageRegionToDelegateInstance;

        /// <summary>
        /// FolderName is marshalled from a native character pointer according to the charPtr
        /// delegate type, while Rects stays an unconverted pointer.
        /// </summary>
        private static int _SaveImageRegionToDelegateHook(global::System.IntPtr __instance, string FolderName, global::System.IntPtr Rects)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_int_int_int_intPtr_intPtr _GetTextBackgroundColorDelegateInstance;

        /// <summary>
        /// Four coordinates and Flags come in by value, and the two int pointers carry results out.
        /// The public GetTextBackgroundColor exposes those two as ref int.
        /// </summary>
        private static int _GetTextBackgroundColorDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom, int Flags, int* TextColor, int* BackgroundColor)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CorrectSkewDelegateInstance;

        private static int _CorrectSkewDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToDelegateInstance;

        private static int _SaveToDelegateHook(global::System.IntPtr __instance, string FolderName)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string FileName)
        {
            return 0;
        }

        /// <summary>
        /// The delegate type ends with two enum parameters passed by value, so Color and Mode must
        /// keep this order.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_FREngine_ObjectsColorEnum_FREngine_ObjectsTypeEnum _RemoveColorObjectsDelegateInstance;

        /// <summary>
        /// Region arrives as a raw pointer, not as an IRegion wrapper.
        /// </summary>
        private static int _RemoveColorObjectsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, FREngine.ObjectsColorEnum Color, FREngine.ObjectsTypeEnum Mode)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _RemoveMotionBlurDelegateInstance;

        private static int _RemoveMotionBlurDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int _SmoothImageDelegateInstance;

        /// <summary>
        /// AreaSize arrives as whatever the native caller passes. The public default of 3 is a C#
        /// call-site default and does not apply to calls made through the table.
        /// </summary>
        private static int _SmoothImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, int AreaSize)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _EqualizeBrightnessDelegateInstance;

        private static int _EqualizeBrightnessDelegateHook(global::System.IntPtr __instance, bool HasWhiteBackground)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _SmoothTextureDelegateInstance;

        private static int _SmoothTextureDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_DitheringMethodEnum _DitherImageDelegateInstance;

        private static int _DitherImageDelegateHook(global::System.IntPtr __instance, FREngine.DitheringMethodEnum Method)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_NoiseModelEnum_bool _RemoveNoiseDelegateInstance;

        /// <summary>
        /// NoiseModel and HasLargeCharacters are both passed by value, in this order.
        /// </summary>
        private static int _RemoveNoiseDelegateHook(global::System.IntPtr __instance, FREngine.NoiseModelEnum NoiseModel, bool HasLargeCharacters)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CropImageDelegateInstance;

        private static int _CropImageDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _EnhanceLocalContrastDelegateInstance;

        private static int _EnhanceLocalContrastDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSourceImageXResolutionDelegateInstance;

        /// <summary>
        /// X and Y resolution use separate hooks with identical signatures, so their thunk indices
        /// are the only thing keeping them apart.
        /// </summary>
        private static int _GetSourceImageXResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSourceImageYResolutionDelegateInstance;

        private static int _GetSourceImageYResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageFileFormatEnumPtr _GetSourceImageFileFormatDelegateInstance;

        private static int _GetSourceImageFileFormatDelegateHook(global::System.IntPtr __instance, FREngine.ImageFileFormatEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetSourceImageScannerInfoDelegateInstance;

        private static int _GetSourceImageScannerInfoDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSourceImageScanThresholdDelegateInstance;

        private static int _GetSourceImageScanThresholdDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// The delegate type is int return, instance, pointer, int, pointer; this is the only hook
        /// whose trailing pointer sits after a by-value argument.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_int_IntPtr _RemoveColorObjectsExDelegateInstance;

        /// <summary>
        /// The public RemoveColorObjectsEx returns an IImage, whereas this signature has no object
        /// return and instead ends with the ColorLayer pointer.
        /// </summary>
        private static int _RemoveColorObjectsExDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ColorHues, int BackgroundColor, global::System.IntPtr ColorLayer)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_double _ApplySigmaFilterDelegateInstance;

        /// <summary>
        /// Mixes an int Radius with a double Threshold, so the delegate type must declare both
        /// widths exactly for the arguments to line up.
        /// </summary>
        private static int _ApplySigmaFilterDelegateHook(global::System.IntPtr __instance, int Radius, double Threshold)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int _RemoveGarbageDelegateInstance;

        /// <summary>
        /// GarbageSize is taken as passed. The public default of -1 lives only in C# call sites and
        /// is not applied here.
        /// </summary>
        private static int _RemoveGarbageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Region, int GarbageSize)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _FindBlackSquaresDelegateInstance;

        private static int _FindBlackSquaresDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CorrectShadowsAndHighlightsDelegateInstance;

        private static int _CorrectShadowsAndHighlightsDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _RemoveGeometricalDistortionsDelegateInstance;

        private static int _RemoveGeometricalDistortionsDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr _GetImageSourceTypeDelegateInstance;

        /// <summary>
        /// Plays the same role as Result in the other getters even though it is named
        /// ImageSourceType.
        /// </summary>
        private static int _GetImageSourceTypeDelegateHook(global::System.IntPtr __instance, FREngine.ImageSourceTypeEnum* ImageSourceType)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr _GetDocumentTypeDelegateInstance;

        private static int _GetDocumentTypeDelegateHook(global::System.IntPtr __instance, FREngine.DocumentTypeEnum* DocumentType)
        {
            return 0;
        }

        /// <summary>
        /// Shared by every instance. Index i holds the native-callable entry for hook i and is
        /// copied into table slot i + 7.
        /// </summary>
        private static void*[] __Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Holds one table per saved table pointer; this class saves only one, so the array has
        /// length 1. The table lives in unmanaged memory from AllocHGlobal, which the GC never
        /// moves, so the address written into each instance stays fixed.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Needs __Instance to point at memory at least one pointer wide, because it reads and
        /// later overwrites the first word there. With destructorOnly set, it only saves the
        /// current table pointer and leaves the instance unchanged.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Makes the method run at most once per instance. A second run would save the managed
            // table as the original and copy its own slots back into itself. Instances adopted
            // from an existing native pointer already have this set by their constructor, so for
            // them the method stops here.
            if (__OriginalVTables != null)
                return;

            // Saves the pointer currently in the instance's first word; the first seven managed
            // slots are read from the table it points at.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are built per process, not per instance: the first instance to get here
            // creates all 51, and every later instance reuses the same function pointers.
            if (__Thunks == null)
            {
                // The array size equals the hook count. Adding a hook means growing this, adding
                // its assignment, and extending both the table size and the slot copies below.
                __Thunks = new void*[51];
                // += on a still-null delegate field yields a delegate for just this hook. Running
                // these lines twice would make each field a multicast delegate, which the __Thunks
                // == null guard prevents.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // The pointer is tied to the delegate object now stored in
                // _GetApplicationDelegateInstance, which must stay reachable for as long as the
                // table is in use.
                __Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsInMemoryDelegateInstance += _GetIsInMemoryDelegateHook;
                __Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetIsInMemoryDelegateInstance).ToPointer();
                _GetHasUnsavedDataDelegateInstance += _GetHasUnsavedDataDelegateHook;
                __Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetHasUnsavedDataDelegateInstance).ToPointer();
                _GetImageColorTypeDelegateInstance += _GetImageColorTypeDelegateHook;
                __Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetImageColorTypeDelegateInstance).ToPointer();
                _GetImageWasInvertedDelegateInstance += _GetImageWasInvertedDelegateHook;
                __Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetImageWasInvertedDelegateInstance).ToPointer();
                _GetImageRotationDelegateInstance += _GetImageRotationDelegateHook;
                __Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetImageRotationDelegateInstance).ToPointer();
                _GetImageWasMirroredDelegateInstance += _GetImageWasMirroredDelegateHook;
                __Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetImageWasMirroredDelegateInstance).ToPointer();
                _GetIsSkewCorrectedDelegateInstance += _GetIsSkewCorrectedDelegateHook;
                __Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetIsSkewCorrectedDelegateInstance).ToPointer();
                _GetSkewAngleDelegateInstance += _GetSkewAngleDelegateHook;
                __Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetSkewAngleDelegateInstance).ToPointer();
                _GetPathDelegateInstance += _GetPathDelegateHook;
                __Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetPathDelegateInstance).ToPointer();
                _GetIdDelegateInstance += _GetIdDelegateHook;
                __Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetIdDelegateInstance).ToPointer();
                _GetBlackWhiteImageDelegateInstance += _GetBlackWhiteImageDelegateHook;
                __Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetBlackWhiteImageDelegateInstance).ToPointer();
                _GetGrayImageDelegateInstance += _GetGrayImageDelegateHook;
                __Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetGrayImageDelegateInstance).ToPointer();
                _GetColorImageDelegateInstance += _GetColorImageDelegateHook;
                __Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetColorImageDelegateInstance).ToPointer();
                _GetPreviewImageDelegateInstance += _GetPreviewImageDelegateHook;
                __Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetPreviewImageDelegateInstance).ToPointer();
                _GetPreviewImageSpecificSizeDelegateInstance += _GetPreviewImageSpecificSizeDelegateHook;
                __Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetPreviewImageSpecificSizeDelegateInstance).ToPointer();
                _GetHasTextualContentDelegateInstance += _GetHasTextualContentDelegateHook;
                __Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetHasTextualContentDelegateInstance).ToPointer();
                _GetIsPhotoDelegateInstance += _GetIsPhotoDelegateHook;
                __Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetIsPhotoDelegateInstance).ToPointer();
                _GetCoordinatesConverterDelegateInstance += _GetCoordinatesConverterDelegateHook;
                __Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetCoordinatesConverterDelegateInstance).ToPointer();
                _ChangeResolutionDelegateInstance += _ChangeResolutionDelegateHook;
                __Thunks[19] = Marshal.GetFunctionPointerForDelegate(_ChangeResolutionDelegateInstance).ToPointer();
                _TransformDelegateInstance += _TransformDelegateHook;
                __Thunks[20] = Marshal.GetFunctionPointerForDelegate(_TransformDelegateInstance).ToPointer();
                _ModifyDelegateInstance += _ModifyDelegateHook;
                __Thunks[21] = Marshal.GetFunctionPointerForDelegate(_ModifyDelegateInstance).ToPointer();
                _SaveModifiedDelegateInstance += _SaveModifiedDelegateHook;
                __Thunks[22] = Marshal.GetFunctionPointerForDelegate(_SaveModifiedDelegateInstance).ToPointer();
                _SaveImageRegionToDelegateInstance += _SaveImageRegionToDelegateHook;
                __Thunks[23] = Marshal.GetFunctionPointerForDelegate(_SaveImageRegionToDelegateInstance).ToPointer();
                _GetTextBackgroundColorDelegateInstance += _GetTextBackgroundColorDelegateHook;
                __Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetTextBackgroundColorDelegateInstance).ToPointer();
                _CorrectSkewDelegateInstance += _CorrectSkewDelegateHook;
                // CorrectSkew is thunk 25 and therefore table slot 32, at byte offset 32 * 8 = 256
                // from the start of the table.
                __Thunks[25] = Marshal.GetFunctionPointerForDelegate(_CorrectSkewDelegateInstance).ToPointer();
                _SaveToDelegateInstance += _SaveToDelegateHook;
                __Thunks[26] = Marshal.GetFunctionPointerForDelegate(_SaveToDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                __Thunks[27] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                __Thunks[28] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _RemoveColorObjectsDelegateInstance += _RemoveColorObjectsDelegateHook;
                __Thunks[29] = Marshal.GetFunctionPointerForDelegate(_RemoveColorObjectsDelegateInstance).ToPointer();
                _RemoveMotionBlurDelegateInstance += _RemoveMotionBlurDelegateHook;
                __Thunks[30] = Marshal.GetFunctionPointerForDelegate(_RemoveMotionBlurDelegateInstance).ToPointer();
                _SmoothImageDelegateInstance += _SmoothImageDelegateHook;
                __Thunks[31] = Marshal.GetFunctionPointerForDelegate(_SmoothImageDelegateInstance).ToPointer();
                _EqualizeBrightnessDelegateInstance += _EqualizeBrightnessDelegateHook;
                __Thunks[32] = Marshal.GetFunctionPointerForDelegate(_EqualizeBrightnessDelegateInstance).ToPointer();
                _SmoothTextureDelegateInstance += _SmoothTextureDelegateHook;
                // Index order here decides which hook a native call through the table reaches, and
                // it follows the native table rather than the public declarations. SmoothTexture
                // is thunk 33 and CropImage is 36, yet both are declared near the end of
                // IImageDocument.cs. Inserting an entry shifts every later slot.
                __Thunks[33] = Marshal.GetFunctionPointerForDelegate(_SmoothTextureDelegateInstance).ToPointer();
                _DitherImageDelegateInstance += _DitherImageDelegateHook;
                __Thunks[34] = Marshal.GetFunctionPointerForDelegate(_DitherImageDelegateInstance).ToPointer();
                _RemoveNoiseDelegateInstance += _RemoveNoiseDelegateHook;
                __Thunks[35] = Marshal.GetFunctionPointerForDelegate(_RemoveNoiseDelegateInstance).ToPointer();
                _CropImageDelegateInstance += _CropImageDelegateHook;
                __Thunks[36] = Marshal.GetFunctionPointerForDelegate(_CropImageDelegateInstance).ToPointer();
                _EnhanceLocalContrastDelegateInstance += _EnhanceLocalContrastDelegateHook;
                __Thunks[37] = Marshal.GetFunctionPointerForDelegate(_EnhanceLocalContrastDelegateInstance).ToPointer();
                _GetSourceImageXResolutionDelegateInstance += _GetSourceImageXResolutionDelegateHook;
                __Thunks[38] = Marshal.GetFunctionPointerForDelegate(_GetSourceImageXResolutionDelegateInstance).ToPointer();
                _GetSourceImageYResolutionDelegateInstance += _GetSourceImageYResolutionDelegateHook;
                __Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetSourceImageYResolutionDelegateInstance).ToPointer();
                _GetSourceImageFileFormatDelegateInstance += _GetSourceImageFileFormatDelegateHook;
                __Thunks[40] = Marshal.GetFunctionPointerForDelegate(_GetSourceImageFileFormatDelegateInstance).ToPointer();
                _GetSourceImageScannerInfoDelegateInstance += _GetSourceImageScannerInfoDelegateHook;
                __Thunks[41] = Marshal.GetFunctionPointerForDelegate(_GetSourceImageScannerInfoDelegateInstance).ToPointer();
                _GetSourceImageScanThresholdDelegateInstance += _GetSourceImageScanThresholdDelegateHook;
                __Thunks[42] = Marshal.GetFunctionPointerForDelegate(_GetSourceImageScanThresholdDelegateInstance).ToPointer();
                _RemoveColorObjectsExDelegateInstance += _RemoveColorObjectsExDelegateHook;
                __Thunks[43] = Marshal.GetFunctionPointerForDelegate(_RemoveColorObjectsExDelegateInstance).ToPointer();
                _ApplySigmaFilterDelegateInstance += _ApplySigmaFilterDelegateHook;
                __Thunks[44] = Marshal.GetFunctionPointerForDelegate(_ApplySigmaFilterDelegateInstance).ToPointer();
                _RemoveGarbageDelegateInstance += _RemoveGarbageDelegateHook;
                __Thunks[45] = Marshal.GetFunctionPointerForDelegate(_RemoveGarbageDelegateInstance).ToPointer();
                _FindBlackSquaresDelegateInstance += _FindBlackSquaresDelegateHook;
                __Thunks[46] = Marshal.GetFunctionPointerForDelegate(_FindBlackSquaresDelegateInstance).ToPointer();
                _CorrectShadowsAndHighlightsDelegateInstance += _CorrectShadowsAndHighlightsDelegateHook;
                __Thunks[47] = Marshal.GetFunctionPointerForDelegate(_CorrectShadowsAndHighlightsDelegateInstance).ToPointer();
                _RemoveGeometricalDistortionsDelegateInstance += _RemoveGeometricalDistortionsDelegateHook;
                __Thunks[48] = Marshal.GetFunctionPointerForDelegate(_RemoveGeometricalDistortionsDelegateInstance).ToPointer();
                _GetImageSourceTypeDelegateInstance += _GetImageSourceTypeDelegateHook;
                __Thunks[49] = Marshal.GetFunctionPointerForDelegate(_GetImageSourceTypeDelegateInstance).ToPointer();
                _GetDocumentTypeDelegateInstance += _GetDocumentTypeDelegateHook;
                // Index 50 is the last slot and ends up in table slot 57.
                __Thunks[50] = Marshal.GetFunctionPointerForDelegate(_GetDocumentTypeDelegateInstance).ToPointer();
            }

            // Built once per process, after the thunks exist. Slots 0 to 6 are copied from the
            // table saved by whichever instance first reaches this block, and every later instance
            // shares that table.
            if (__ManagedVTables == null)
            {
                // One table to match the single saved original pointer.
                __ManagedVTables = new void*[1];
                // 7 * 8 + 51 * 8 = 56 + 408 = 464 bytes: seven copied native entries followed by
                // 51 thunks, with 8 being the pointer size in a 64-bit process.
                var vfptr0 = Marshal.AllocHGlobal(7 * 8 + 51 * 8);
                // Stores the table address before filling it. The fills below write through
                // vfptr0, and the instance's first word is pointed at this address only after
                // every slot is set.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) __OriginalVTables[0])[0];
                ((void**) vfptr0)[1] = ((void**) __OriginalVTables[0])[1];
                ((void**) vfptr0)[2] = ((void**) __OriginalVTables[0])[2];
                ((void**) vfptr0)[3] = ((void**) __OriginalVTables[0])[3];
                ((void**) vfptr0)[4] = ((void**) __OriginalVTables[0])[4];
                ((void**) vfptr0)[5] = ((void**) __OriginalVTables[0])[5];
                ((void**) vfptr0)[6] = ((void**) __OriginalVTables[0])[6];
                ((void**) vfptr0)[7] = __Thunks[0];
                ((void**) vfptr0)[8] = __Thunks[1];
                ((void**) vfptr0)[9] = __Thunks[2];
                ((void**) vfptr0)[10] = __Thunks[3];
                ((void**) vfptr0)[11] = __Thunks[4];
                ((void**) vfptr0)[12] = __Thunks[5];
                ((void**) vfptr0)[13] = __Thunks[6];
                ((void**) vfptr0)[14] = __Thunks[7];
                ((void**) vfptr0)[15] = __Thunks[8];
                ((void**) vfptr0)[16] = __Thunks[9];
                ((void**) vfptr0)[17] = __Thunks[10];
                ((void**) vfptr0)[18] = __Thunks[11];
                ((void**) vfptr0)[19] = __Thunks[12];
                ((void**) vfptr0)[20] = __Thunks[13];
                ((void**) vfptr0)[21] = __Thunks[14];
                ((void**) vfptr0)[22] = __Thunks[15];
                ((void**) vfptr0)[23] = __Thunks[16];
                ((void**) vfptr0)[24] = __Thunks[17];
                ((void**) vfptr0)[25] = __Thunks[18];
                ((void**) vfptr0)[26] = __Thunks[19];
                ((void**) vfptr0)[27] = __Thunks[20];
                ((void**) vfptr0)[28] = __Thunks[21];
                ((void**) vfptr0)[29] = __Thunks[22];
                ((void**) vfptr0)[30] = __Thunks[23];
                ((void**) vfptr0)[31] = __Thunks[24];
                ((void**) vfptr0)[32] = __Thunks[25];
                ((void**) vfptr0)[33] = __Thunks[26];
                ((void**) vfptr0)[34] = __Thunks[27];
                ((void**) vfptr0)[35] = __Thunks[28];
                ((void**) vfptr0)[36] = __Thunks[29];
                ((void**) vfptr0)[37] = __Thunks[30];
                ((void**) vfptr0)[38] = __Thunks[31];
                ((void**) vfptr0)[39] = __Thunks[32];
                ((void**) vfptr0)[40] = __Thunks[33];
                ((void**) vfptr0)[41] = __Thunks[34];
                ((void**) vfptr0)[42] = __Thunks[35];
                ((void**) vfptr0)[43] = __Thunks[36];
                ((void**) vfptr0)[44] = __Thunks[37];
                ((void**) vfptr0)[45] = __Thunks[38];
                ((void**) vfptr0)[46] = __Thunks[39];
                ((void**) vfptr0)[47] = __Thunks[40];
                ((void**) vfptr0)[48] = __Thunks[41];
                ((void**) vfptr0)[49] = __Thunks[42];
                ((void**) vfptr0)[50] = __Thunks[43];
                ((void**) vfptr0)[51] = __Thunks[44];
                ((void**) vfptr0)[52] = __Thunks[45];
                ((void**) vfptr0)[53] = __Thunks[46];
                ((void**) vfptr0)[54] = __Thunks[47];
                ((void**) vfptr0)[55] = __Thunks[48];
                ((void**) vfptr0)[56] = __Thunks[49];
                ((void**) vfptr0)[57] = __Thunks[50];
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two null references are equal, and exactly one null is unequal. Otherwise the native
        /// pointers are compared, so two distinct wrapper objects over the same native address
        /// compare equal even though ReferenceEquals on them is false. ReferenceEquals is used for
        /// the null tests because writing obj1 == null here would call this operator again and
        /// recurse.
        /// </summary>
        public static bool operator==(IImageDocument obj1, IImageDocument obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;

            // Reached with at least one side non-null, and differing nullness returns here, so the
            // dereferences below never see null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IImageDocument obj1, IImageDocument obj2)
        {
            // Defined as the negation of ==, so the two operators cannot disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Gives false for null and for objects that are not IImageDocument; everything else is
        /// decided by native pointer identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var result = obj as IImageDocument;
            // Both operands are typed IImageDocument, so == here calls the overloaded operator
            // rather than comparing references.
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native pointer, so wrappers that are equal under == share a hash code.
        /// __Instance has a settable accessor, so changing it while the object is a dictionary key
        /// or set member would leave it filed under the old hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
