/*
 * Wraps a native object whose only in-memory field is a vtable pointer, and exposes its page
 * preprocessing settings as properties that forward to abstract Get/Put methods a subclass
 * implements. A wrapper either adopts an existing native pointer through __CreateInstance or
 * allocates its own 8-byte block, which it registers in NativeToManagedMap under that address. For
 * an allocated block, SetupVTables first records the block's current vtable pointer. Under a lock,
 * it then builds 36 native-callable thunks and a shared 43-slot table once per process, and points
 * the block at that table, so native calls through slot 7 onward reach static managed hooks.
 * Equality and hashing of wrappers follow the native address held in __Instance.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    using Delegates;

    public unsafe abstract partial class IPagePreprocessingParams : IDisposable
    {
        // FREngine.IPagePreprocessingParams
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The single field of the 8-byte layout, at offset 0, is the pointer to the object's
            /// virtual function table. SetupVTables reads and overwrites exactly this slot.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native entry point in the FREngine library, called with the Cdecl convention and
            /// bound by its exported symbol name. It takes the address of the instance memory and
            /// returns a pointer. SuppressUnmanagedCodeSecurity skips the per-call stack walk for
            /// unmanaged-code permission on runtimes that perform one.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPagePreprocessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding pattern as ctor, but it also receives a second pointer, _0, to another
            /// instance's memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPagePreprocessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        /// <summary>
        /// Maps a native address to the wrapper that allocated it. Only the two allocating
        /// constructors add entries, and their indexer assignment replaces any wrapper already
        /// recorded under the same address. Being a ConcurrentDictionary, it lets constructors on
        /// different threads register without extra locking.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPagePreprocessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPagePreprocessingParams>();


        /// <summary>
        /// Address of the native object. It is IntPtr.Zero when the pointer constructor got null;
        /// otherwise it is the adopted pointer or a block from Marshal.AllocHGlobal. ==, Equals and
        /// GetHashCode read it, so it must not change while the wrapper sits in a hash-based
        /// collection.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// One-element array holding the vtable pointer the object had before any replacement. A
        /// non-null value tells SetupVTables this wrapper has already been set up.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two constructors that allocate their own 8-byte block; the
        /// pointer constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer without allocating anything. Because this class is
        /// abstract, the object returned is an IPagePreprocessingParamsInternal built from that
        /// pointer.
        /// </summary>
        internal static IPagePreprocessingParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IPagePreprocessingParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that receives the native layout by value rather than by address and passes that
        /// copy on to IPagePreprocessingParamsInternal.
        /// </summary>
        internal static IPagePreprocessingParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPagePreprocessingParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native pointer without taking ownership or registering it in
        /// NativeToManagedMap. It never calls SetupVTables, so the object keeps its own vtable.
        /// </summary>
        private protected IPagePreprocessingParams(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper whose __Instance stays IntPtr.Zero and whose
            // __OriginalVTables stays null.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Reads the object's first pointer-sized word, its vtable pointer, and keeps it as the
            // original table. Because this field is now non-null, any later SetupVTables call on
            // this wrapper returns at once.
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
        }

        /// <summary>
        /// Creates a wrapper that owns fresh native memory, sized to __Internal: 8 bytes holding
        /// only the vtable pointer slot.
        /// </summary>
        private protected IPagePreprocessingParams()
        {
            // Allocates the 8 bytes on the unmanaged heap; __Instance now points at memory this
            // wrapper owns.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables runs, so the address is already mapped to
            // this wrapper by the time its vtable is replaced.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name equals the base class
            // name exactly. In that case SetupVTables records the original vtable pointer and
            // installs no thunk table.
            SetupVTables(GetType().FullName == "FREngine.IPagePreprocessingParams");
        }

        /// <summary>
        /// Copy constructor: allocates its own block and copies the source's native layout into it,
        /// so the copy starts with the same vtable pointer as the source.
        /// </summary>
        private protected IPagePreprocessingParams(IPagePreprocessingParams _0)
        {
            // The parameter mirrors a native reference, which cannot be null, so a null source
            // throws ArgumentNullException before any memory is allocated.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Struct assignment through the two __Internal pointers copies all 8 bytes, which is
            // the vtable pointer of _0. If _0 went through a full SetupVTables, that pointer is
            // already the shared managed table.
            var __arg0 = _0.__Instance;
            *((IPagePreprocessingParams.__Internal*) __Instance) = *((IPagePreprocessingParams.__Internal*) __arg0);
            // SetupVTables then records the copied pointer as this wrapper's original table before
            // installing the managed one.
            SetupVTables(GetType().FullName == "FREngine.IPagePreprocessingParams");
        }

        /// <summary>
        /// Disposing routes to the overridable Dispose(bool) with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        /// <summary>
        /// Has an empty body in this class. Any release work belongs in a subclass override, which
        /// both Dispose overloads reach through virtual dispatch.
        /// </summary>
        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// <para>Read-only property.</para>
        /// <para>Retrieves the FREngine application or root object.</para>
        /// <para>*** Do not create or destroy the application object ***</para>
        /// </summary>
        public IEngine Application
        {
            // Read-only, with no Put counterpart: the getter returns whatever the subclass's
            // GetApplication yields.
            get
            {
                return this.GetApplication();

            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets if to correct the geometry of the image</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum CorrectGeometry
        {
            // Every property in this class is a thin pair: the getter calls the abstract Get
            // method and the setter calls the matching Put method. Any storing, checking or
            // converting of values happens only in the subclass implementation.
            get
            {
                return this.GetCorrectGeometry();
            }

            set
            {
                this.PutCorrectGeometry(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the skew correction mode.</para>
        /// </summary>
        public global::FREngine.CorrectSkewModeEnum CorrectSkewMode
        {
            get
            {
                return this.GetCorrectSkewMode();
            }

            set
            {
                this.PutCorrectSkewMode(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the &quot;Crop&quot; attribute on the processed image</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum CropImage
        {
            get
            {
                return this.GetCropImage();
            }

            set
            {
                this.PutCropImage(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>If color images are present, discard them or not</para>
        /// </summary>
        public bool DiscardColorImage
        {
            // Unlike the ThreeStatePropertyValueEnum settings, this flag is a plain bool and so
            // has only two states.
            get
            {
                return this.GetDiscardColorImage();
            }

            set
            {
                this.PutDiscardColorImage(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Whether or not to use a simplified binarization mode</para>
        /// </summary>
        public bool UseFastBinarization
        {
            // Another two-state bool flag, forwarded unchanged in both directions.
            get
            {
                return this.GetUseFastBinarization();
            }

            set
            {
                this.PutUseFastBinarization(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the orientation correction mode</para>
        /// </summary>
        public global::FREngine.CorrectOrientationModeEnum CorrectOrientationMode
        {
            get
            {
                return this.GetCorrectOrientationMode();
            }

            set
            {
                this.PutCorrectOrientationMode(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the type of splitting to apply to each PageImage</para>
        /// </summary>
        public global::FREngine.PageSplitTypeEnum SplitType
        {
            // The enum value passes straight through; this wrapper adds no validation for
            // out-of-range values.
            get
            {
                return this.GetSplitType();
            }

            set
            {
                this.PutSplitType(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the resolution overwrite mode</para>
        /// </summary>
        public global::FREngine.OverwriteResolutionModeEnum OverwriteResolutionMode
        {
            get
            {
                return this.GetOverwriteResolutionMode();
            }

            set
            {
                this.PutOverwriteResolutionMode(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the resolution to be used in PageImages instead of the original image resolution.</para>
        /// </summary>
        public int ResolutionToOverwrite
        {
            // A plain int forwarded as is; the wrapper imposes no range on the resolution value,
            // so zero or negative numbers reach PutResolutionToOverwrite unchanged.
            get
            {
                return this.GetResolutionToOverwrite();
            }

            set
            {
                this.PutResolutionToOverwrite(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets whether whitening operations on the background of the processed images will be performed</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum BackgroundWhitening
        {
            get
            {
                return this.GetBackgroundWhitening();
            }

            set
            {
                this.PutBackgroundWhitening(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets whether correction of images indetected as inverted will be performed (on that case, output image will be inverted)</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum CorrectInvertedImage
        {
            get
            {
                return this.GetCorrectInvertedImage();
            }

            set
            {
                this.PutCorrectInvertedImage(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets whether automatic detection of image type will be performed</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum DetectImageType
        {
            get
            {
                return this.GetDetectImageType();
            }

            set
            {
                this.PutDetectImageType(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets whether overwrite formatting information detected in the image</para>
        /// </summary>
        public global::FREngine.StraightenLinesModeEnum StraightenLinesMode
        {
            get
            {
                return this.GetStraightenLinesMode();
            }

            set
            {
                this.PutStraightenLinesMode(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets whether processed images must be stretched vertically to compensate resolution scaling</para>
        /// </summary>
        public global::FREngine.ThreeStatePropertyValueEnum StretchLowResolution
        {
            get
            {
                return this.GetStretchLowResolution();
            }

            set
            {
                this.PutStretchLowResolution(value);
            }
        }

        /// <summary>
        /// <para>Read/write property.</para>
        /// <para>Sets the method used to detect the processed images resolution</para>
        /// </summary>
        public global::FREngine.ResolutionDetectionModeEnum ResolutionDetectionMode
        {
            // Last property pair; like the rest, it only calls the abstract Get/Put members.
            get
            {
                return this.GetResolutionDetectionMode();
            }

            set
            {
                this.PutResolutionDetectionMode(value);
            }
        }

        /// <summary>
        /// The properties above call the Get/Put members below. The static hooks further down never
        /// call any of them, so a native call through the managed vtable does not reach a subclass
        /// implementation.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetCorrectGeometry();

        public abstract void PutCorrectGeometry(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract global::FREngine.CorrectSkewModeEnum GetCorrectSkewMode();

        public abstract void PutCorrectSkewMode(global::FREngine.CorrectSkewModeEnum Value);

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetCropImage();

        public abstract void PutCropImage(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract bool GetDiscardColorImage();

        public abstract void PutDiscardColorImage(bool Value);

        public abstract bool GetUseFastBinarization();

        public abstract void PutUseFastBinarization(bool Value);

        public abstract global::FREngine.CorrectOrientationModeEnum GetCorrectOrientationMode();

        public abstract void PutCorrectOrientationMode(global::FREngine.CorrectOrientationModeEnum Value);

        public abstract global::FREngine.PageSplitTypeEnum GetSplitType();

        public abstract void PutSplitType(global::FREngine.PageSplitTypeEnum Value);

        public abstract global::FREngine.OverwriteResolutionModeEnum GetOverwriteResolutionMode();

        public abstract void PutOverwriteResolutionMode(global::FREngine.OverwriteResolutionModeEnum Value);

        public abstract int GetResolutionToOverwrite();

        public abstract void PutResolutionToOverwrite(int Value);

        /// <summary>
        /// Takes a PagePreprocessingParams rather than this wrapper type, and has no property.
        /// Neither it nor the save and load methods below is reached through any accessor here.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.PagePreprocessingParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns an IHandle object, while LoadFromMemory takes the memory as a long named HGlobal
        /// rather than a handle object.
        /// </summary>
        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetBackgroundWhitening();

        public abstract void PutBackgroundWhitening(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetCorrectInvertedImage();

        public abstract void PutCorrectInvertedImage(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetDetectImageType();

        public abstract void PutDetectImageType(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract global::FREngine.StraightenLinesModeEnum GetStraightenLinesMode();

        public abstract void PutStraightenLinesMode(global::FREngine.StraightenLinesModeEnum Value);

        public abstract global::FREngine.ThreeStatePropertyValueEnum GetStretchLowResolution();

        public abstract void PutStretchLowResolution(global::FREngine.ThreeStatePropertyValueEnum Value);

        public abstract global::FREngine.ResolutionDetectionModeEnum GetResolutionDetectionMode();

        public abstract void PutResolutionDetectionMode(global::FREngine.ResolutionDetectionModeEnum Value);

        // Delegate Implementations

        private static Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// The static hooks below supply the function pointers for vtable slots 7 through 42; this
        /// one backs slot 7. Like every hook in this class, it ignores the instance pointer and
        /// arguments, writes nothing through Result and returns 0. A native caller therefore
        /// receives 0, and its out-value keeps whatever it already held.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static delegate fields keep each delegate reachable for the life of the process. The
        /// pointer returned by Marshal.GetFunctionPointerForDelegate is only valid while its
        /// delegate has not been collected.
        /// </summary>
        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetCorrectGeometryDelegateInstance;

        private static int _GetCorrectGeometryDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutCorrectGeometryDelegateInstance;

        private static int _PutCorrectGeometryDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_CorrectSkewModeEnumPtr _GetCorrectSkewModeDelegateInstance;

        /// <summary>
        /// Enum getters receive a typed pointer for the result; since nothing is written through
        /// it, the caller's variable is left as it was.
        /// </summary>
        private static int _GetCorrectSkewModeDelegateHook(IntPtr __instance, global::FREngine.CorrectSkewModeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_CorrectSkewModeEnum _PutCorrectSkewModeDelegateInstance;

        private static int _PutCorrectSkewModeDelegateHook(IntPtr __instance, global::FREngine.CorrectSkewModeEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetCropImageDelegateInstance;

        private static int _GetCropImageDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutCropImageDelegateInstance;

        private static int _PutCropImageDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_boolPtr _GetDiscardColorImageDelegateInstance;

        /// <summary>
        /// Bool getters take their result as ref bool instead of a typed pointer, matching the
        /// Func_int_IntPtr_boolPtr delegate; this hook still leaves the value untouched.
        /// </summary>
        private static int _GetDiscardColorImageDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_bool _PutDiscardColorImageDelegateInstance;

        private static int _PutDiscardColorImageDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_boolPtr _GetUseFastBinarizationDelegateInstance;

        private static int _GetUseFastBinarizationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_bool _PutUseFastBinarizationDelegateInstance;

        private static int _PutUseFastBinarizationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_CorrectOrientationModeEnumPtr _GetCorrectOrientationModeDelegateInstance;

        private static int _GetCorrectOrientationModeDelegateHook(IntPtr __instance, global::FREngine.CorrectOrientationModeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_CorrectOrientationModeEnum _PutCorrectOrientationModeDelegateInstance;

        private static int _PutCorrectOrientationModeDelegateHook(IntPtr __instance, global::FREngine.CorrectOrientationModeEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_PageSplitTypeEnumPtr _GetSplitTypeDelegateInstance;

        private static int _GetSplitTypeDelegateHook(IntPtr __instance, global::FREngine.PageSplitTypeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_PageSplitTypeEnum _PutSplitTypeDelegateInstance;

        private static int _PutSplitTypeDelegateHook(IntPtr __instance, global::FREngine.PageSplitTypeEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_OverwriteResolutionModeEnumPtr _GetOverwriteResolutionModeDelegateInstance;

        private static int _GetOverwriteResolutionModeDelegateHook(IntPtr __instance, global::FREngine.OverwriteResolutionModeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_OverwriteResolutionModeEnum _PutOverwriteResolutionModeDelegateInstance;

        private static int _PutOverwriteResolutionModeDelegateHook(IntPtr __instance, global::FREngine.OverwriteResolutionModeEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_intPtr _GetResolutionToOverwriteDelegateInstance;

        /// <summary>
        /// Receives an int pointer for the resolution result; it becomes thunk 17 and vtable slot
        /// 24.
        /// </summary>
        private static int _GetResolutionToOverwriteDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_int _PutResolutionToOverwriteDelegateInstance;

        private static int _PutResolutionToOverwriteDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Receives the source object as a raw IntPtr; it becomes thunk 19 and vtable slot 26.
        /// </summary>
        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// The path arrives as a string, marshalled as the Func_int_IntPtr_charPtr delegate
        /// declares; it becomes thunk 20 and slot 27. LoadFromFile shares the same delegate type.
        /// </summary>
        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// The result slot arrives as a raw IntPtr and stays unwritten; this is thunk 22, slot 29.
        /// </summary>
        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// HGlobal arrives as a 64-bit long; this is thunk 23, slot 30.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetBackgroundWhiteningDelegateInstance;

        private static int _GetBackgroundWhiteningDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutBackgroundWhiteningDelegateInstance;

        private static int _PutBackgroundWhiteningDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetCorrectInvertedImageDelegateInstance;

        private static int _GetCorrectInvertedImageDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutCorrectInvertedImageDelegateInstance;

        private static int _PutCorrectInvertedImageDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetDetectImageTypeDelegateInstance;

        private static int _GetDetectImageTypeDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutDetectImageTypeDelegateInstance;

        private static int _PutDetectImageTypeDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_StraightenLinesModeEnumPtr _GetStraightenLinesModeDelegateInstance;

        private static int _GetStraightenLinesModeDelegateHook(IntPtr __instance, global::FREngine.StraightenLinesModeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_StraightenLinesModeEnum _PutStraightenLinesModeDelegateInstance;

        /// <summary>
        /// Thunk 31, placed in vtable slot 38.
        /// </summary>
        private static int _PutStraightenLinesModeDelegateHook(IntPtr __instance, global::FREngine.StraightenLinesModeEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetStretchLowResolutionDelegateInstance;

        private static int _GetStretchLowResolutionDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutStretchLowResolutionDelegateInstance;

        private static int _PutStretchLowResolutionDelegateHook(IntPtr __instance, global::FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ResolutionDetectionModeEnumPtr _GetResolutionDetectionModeDelegateInstance;

        private static int _GetResolutionDetectionModeDelegateHook(IntPtr __instance, global::FREngine.ResolutionDetectionModeEnum* Result)
        {
            return 0;
        }

        private static Func_int_IntPtr_FREngine_ResolutionDetectionModeEnum _PutResolutionDetectionModeDelegateInstance;

        /// <summary>
        /// Final hook: thunk 35, which fills slot 42, the last entry of the 344-byte table.
        /// </summary>
        private static int _PutResolutionDetectionModeDelegateHook(IntPtr __instance, global::FREngine.ResolutionDetectionModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// One table shared by all instances. Element 0 points to the 43-slot block that replaces
        /// the vtable pointer of each fully set-up object.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Thirty-six native-callable pointers, one per hook, in the order the hooks are declared.
        /// They are built once and reused by every later instance.
        /// </summary>
        private static void*[] _Thunks;
        /// <summary>
        /// Guards the one-time construction of _Thunks and __ManagedVTables and the vtable swap, so
        /// concurrent constructors never build the tables twice.
        /// </summary>
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Step order matters here. The original vtable is captured before anything is replaced.
        /// The one-time table build then copies slots 0 to 6 from the still-unswapped pointer. The
        /// swap comes last, so the managed table is never read as a source.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Re-entry guard: once the original pointer is recorded, further calls on the same
            // wrapper do nothing. This keeps the managed table from ever being captured as the
            // original.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
            // With destructorOnly, setup stops here: the object keeps its own vtable and no thunks
            // are created.
            if (destructorOnly) return;

            // Everything past this point runs under __VTablesLock, including the final store of
            // the shared table into this object's first word.
            lock (__VTablesLock)
            {
            // The first caller builds all 36 thunks; later callers skip to the table check.
            // _Thunks is assigned before it is filled, so this null test only works because every
            // reader holds the lock.
            if (_Thunks == null)
            {
                _Thunks = new void*[36];
                // += on a still-null delegate field just stores the hook, since combining null
                // with a delegate yields that delegate. The guard above keeps it from running
                // twice and producing a multicast delegate.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Thunk index i is later placed at vtable slot i + 7. For example, thunk 0 here
                // lands in slot 7, and thunk 19 (CopyFrom) lands in slot 26.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCorrectGeometryDelegateInstance += _GetCorrectGeometryDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetCorrectGeometryDelegateInstance).ToPointer();
                _PutCorrectGeometryDelegateInstance += _PutCorrectGeometryDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutCorrectGeometryDelegateInstance).ToPointer();
                _GetCorrectSkewModeDelegateInstance += _GetCorrectSkewModeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCorrectSkewModeDelegateInstance).ToPointer();
                _PutCorrectSkewModeDelegateInstance += _PutCorrectSkewModeDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutCorrectSkewModeDelegateInstance).ToPointer();
                _GetCropImageDelegateInstance += _GetCropImageDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetCropImageDelegateInstance).ToPointer();
                _PutCropImageDelegateInstance += _PutCropImageDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutCropImageDelegateInstance).ToPointer();
                _GetDiscardColorImageDelegateInstance += _GetDiscardColorImageDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetDiscardColorImageDelegateInstance).ToPointer();
                _PutDiscardColorImageDelegateInstance += _PutDiscardColorImageDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutDiscardColorImageDelegateInstance).ToPointer();
                _GetUseFastBinarizationDelegateInstance += _GetUseFastBinarizationDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetUseFastBinarizationDelegateInstance).ToPointer();
                _PutUseFastBinarizationDelegateInstance += _PutUseFastBinarizationDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutUseFastBinarizationDelegateInstance).ToPointer();
                _GetCorrectOrientationModeDelegateInstance += _GetCorrectOrientationModeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetCorrectOrientationModeDelegateInstance).ToPointer();
                _PutCorrectOrientationModeDelegateInstance += _PutCorrectOrientationModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutCorrectOrientationModeDelegateInstance).ToPointer();
                _GetSplitTypeDelegateInstance += _GetSplitTypeDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetSplitTypeDelegateInstance).ToPointer();
                _PutSplitTypeDelegateInstance += _PutSplitTypeDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutSplitTypeDelegateInstance).ToPointer();
                _GetOverwriteResolutionModeDelegateInstance += _GetOverwriteResolutionModeDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetOverwriteResolutionModeDelegateInstance).ToPointer();
                _PutOverwriteResolutionModeDelegateInstance += _PutOverwriteResolutionModeDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutOverwriteResolutionModeDelegateInstance).ToPointer();
                _GetResolutionToOverwriteDelegateInstance += _GetResolutionToOverwriteDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetResolutionToOverwriteDelegateInstance).ToPointer();
                _PutResolutionToOverwriteDelegateInstance += _PutResolutionToOverwriteDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutResolutionToOverwriteDelegateInstance).ToPointer();
                // Thunks 19 through 23 cover CopyFrom and the save and load methods, which sit
                // between the resolution pair and the BackgroundWhitening pair in slot order.
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetBackgroundWhiteningDelegateInstance += _GetBackgroundWhiteningDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundWhiteningDelegateInstance).ToPointer();
                _PutBackgroundWhiteningDelegateInstance += _PutBackgroundWhiteningDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundWhiteningDelegateInstance).ToPointer();
                _GetCorrectInvertedImageDelegateInstance += _GetCorrectInvertedImageDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetCorrectInvertedImageDelegateInstance).ToPointer();
                _PutCorrectInvertedImageDelegateInstance += _PutCorrectInvertedImageDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutCorrectInvertedImageDelegateInstance).ToPointer();
                _GetDetectImageTypeDelegateInstance += _GetDetectImageTypeDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetDetectImageTypeDelegateInstance).ToPointer();
                _PutDetectImageTypeDelegateInstance += _PutDetectImageTypeDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutDetectImageTypeDelegateInstance).ToPointer();
                _GetStraightenLinesModeDelegateInstance += _GetStraightenLinesModeDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetStraightenLinesModeDelegateInstance).ToPointer();
                _PutStraightenLinesModeDelegateInstance += _PutStraightenLinesModeDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_PutStraightenLinesModeDelegateInstance).ToPointer();
                _GetStretchLowResolutionDelegateInstance += _GetStretchLowResolutionDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetStretchLowResolutionDelegateInstance).ToPointer();
                _PutStretchLowResolutionDelegateInstance += _PutStretchLowResolutionDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_PutStretchLowResolutionDelegateInstance).ToPointer();
                _GetResolutionDetectionModeDelegateInstance += _GetResolutionDetectionModeDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetResolutionDetectionModeDelegateInstance).ToPointer();
                _PutResolutionDetectionModeDelegateInstance += _PutResolutionDetectionModeDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_PutResolutionDetectionModeDelegateInstance).ToPointer();
            }
            // Built once, from the vtable of whichever object first reaches this point. Every
            // later object gets this same table, including the first seven slots copied from that
            // first object.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 344 bytes is 43 eight-byte pointers. Slots 0 to 6 are copied from the original
                // vtable at byte offsets 0 through 48, and slots 7 to 42 take _Thunks[0] through
                // _Thunks[35]. The fixed 8-byte offsets assume 64-bit pointers.
                var vfptr0 = Marshal.AllocHGlobal(344);
                // After the copies and thunks are written, the statement after this if points the
                // object's first word at this block. Every native call through slot 7 or higher
                // then lands in a managed hook.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**)vfptr0)[0] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+0);
                ((void**)vfptr0)[1] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+8);
                ((void**)vfptr0)[2] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+16);
                ((void**)vfptr0)[3] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+24);
                ((void**)vfptr0)[4] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+32);
                ((void**)vfptr0)[5] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+40);
                ((void**)vfptr0)[6] = *(void**) (((IntPtr) ((void**) __Instance)[0] + 0)+48);
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                ((void**)vfptr0)[15] = _Thunks[8];
                ((void**)vfptr0)[16] = _Thunks[9];
                ((void**)vfptr0)[17] = _Thunks[10];
                ((void**)vfptr0)[18] = _Thunks[11];
                ((void**)vfptr0)[19] = _Thunks[12];
                ((void**)vfptr0)[20] = _Thunks[13];
                ((void**)vfptr0)[21] = _Thunks[14];
                ((void**)vfptr0)[22] = _Thunks[15];
                ((void**)vfptr0)[23] = _Thunks[16];
                ((void**)vfptr0)[24] = _Thunks[17];
                ((void**)vfptr0)[25] = _Thunks[18];
                ((void**)vfptr0)[26] = _Thunks[19];
                ((void**)vfptr0)[27] = _Thunks[20];
                ((void**)vfptr0)[28] = _Thunks[21];
                ((void**)vfptr0)[29] = _Thunks[22];
                ((void**)vfptr0)[30] = _Thunks[23];
                ((void**)vfptr0)[31] = _Thunks[24];
                ((void**)vfptr0)[32] = _Thunks[25];
                ((void**)vfptr0)[33] = _Thunks[26];
                ((void**)vfptr0)[34] = _Thunks[27];
                ((void**)vfptr0)[35] = _Thunks[28];
                ((void**)vfptr0)[36] = _Thunks[29];
                ((void**)vfptr0)[37] = _Thunks[30];
                ((void**)vfptr0)[38] = _Thunks[31];
                ((void**)vfptr0)[39] = _Thunks[32];
                ((void**)vfptr0)[40] = _Thunks[33];
                ((void**)vfptr0)[41] = _Thunks[34];
                ((void**)vfptr0)[42] = _Thunks[35];
            }
            ((void**)__Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not references. Two separate wrappers around the same pointer
        /// are equal, and so are two wrappers whose __Instance is IntPtr.Zero.
        /// </summary>
        public static bool operator ==(IPagePreprocessingParams obj1, IPagePreprocessingParams obj2)
        {
            // Both null counts as equal. ReferenceEquals is used so that this operator does not
            // call itself recursively.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            // If exactly one side is null, the result is unequal. Past this point both are
            // non-null, so neither __Instance read can throw.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPagePreprocessingParams obj1, IPagePreprocessingParams obj2)
        {
            // Defined as the exact negation of ==, so the null and address rules above carry over.
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Any object that is not this wrapper type, including null, is unequal; otherwise the
            // address comparison in == decides.
            IPagePreprocessingParams other = obj as IPagePreprocessingParams;
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            return other == this;
        }


        public override int GetHashCode()
        {
            // Hashes the native address, matching ==, so wrappers that are equal by address land
            // in the same hash bucket.
            return __Instance.GetHashCode();
        }

    }
}
