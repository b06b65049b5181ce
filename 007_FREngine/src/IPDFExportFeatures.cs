/*
 * Wraps a native PDF export settings object so managed code can read and write its options and can
 * also stand in for that object on the native side. Each option is an abstract Get/Put pair, or a
 * lone Get, plus a property that only forwards to it, so a subclass supplies the actual storage.
 * When a wrapper allocates its own native block, SetupVTables builds one shared 41-slot table and
 * writes its address into the block's first 8 bytes. The first seven slots are copied from the
 * object's existing table, and the other 34 point to static hook methods, one per Get/Put in
 * declaration order. NativeToManagedMap links native addresses back to wrappers, and equality and
 * hashing go by the native address alone.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    #pragma warning disable CS0649

    /// <summary>
    /// <para>&lt;brief&gt;Groups PDF <see cref="FREngine.IPDFExportFeatures"/> options.</para></summary>
    public unsafe abstract partial class IPDFExportFeatures : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the vtable pointer at offset 0,
        /// so sizeof(__Internal) is exactly what the allocating constructors reserve with
        /// AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The vtable pointer word; for a wrapper-owned block SetupVTables overwrites this word
            /// with the address of the shared managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its exported entry name; it takes the
            /// address of the memory to construct in and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFExportFeatures@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor by entry name: the first argument is the
            /// destination memory, the second the source object to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFExportFeatures@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object, whose first 8 bytes are the vtable pointer that
        /// SetupVTables reads and replaces. Equality and hashing look only at this value, not at
        /// the managed wrapper.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Holds the vtable pointer found in the native block before any replacement, one entry per
        /// vtable. A non-null value also makes every later SetupVTables call return at once, so the
        /// managed table is installed at most once per object.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Shared across all wrappers and threads, and keyed by native address, so a native pointer
        /// handed back by the engine can be mapped to its managed wrapper. The allocating
        /// constructors register themselves here, and a second registration at the same address
        /// replaces the first.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFExportFeatures> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFExportFeatures>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// The class is abstract, so wrapping an existing native pointer goes through the concrete
        /// IPDFExportFeaturesInternal subclass.
        /// </summary>
        internal static IPDFExportFeatures __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPDFExportFeaturesInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload taking the native struct by value rather than a pointer; the struct is handed
        /// to a different IPDFExportFeaturesInternal constructor.
        /// </summary>
        internal static IPDFExportFeatures __CreateInstance(IPDFExportFeatures.__Internal native, bool skipVTables = false)
        {
            return new IPDFExportFeaturesInternal(native, skipVTables);
        }

        /// <summary>
        /// Set to true only by the two allocating constructors, whose __Instance came from
        /// Marshal.AllocHGlobal. Wrappers built from an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wrapping constructor: adopts an existing native object without allocating or registering
        /// it. A null pointer returns early, leaving __Instance as IntPtr.Zero and
        /// __OriginalVTables null.
        /// </summary>
        private protected IPDFExportFeatures(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            // Stores the pointer as given, so this wrapper and the native caller refer to the same
            // memory.
            __Instance = new global::System.IntPtr(native);
            // Records the object's current vtable pointer, read from offset 0, without calling
            // SetupVTables. Because __OriginalVTables is now set, any later SetupVTables call on
            // this object returns immediately and the native vtable stays untouched.
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Allocating constructor for managed subclasses: reserves an 8-byte native block, marks it
        /// owned, registers it in the map and then installs the managed vtable.
        /// </summary>
        private protected IPDFExportFeatures()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFExportFeatures.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables, so the map already holds this wrapper by
            // the time the block's vtable starts pointing at the hooks.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IPDFExportFeatures. Any other subclass name gives false, and the full
            // 34-entry hook table is installed.
            SetupVTables(GetType().FullName == "FREngine.IPDFExportFeatures");
        }

        /// <summary>
        /// Copy constructor for managed subclasses: allocates and registers a fresh 8-byte block in
        /// the same way as the default constructor. It throws ArgumentNullException for a null
        /// source because the native parameter is a reference, which cannot be null.
        /// </summary>
        private protected IPDFExportFeatures(IPDFExportFeatures _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IPDFExportFeatures.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPDFExportFeatures.__Internal*) __Instance) = *((IPDFExportFeatures.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPDFExportFeatures");
        }

        /// <summary>
        /// Routes to the Dispose(bool) overload with disposing set to true. The method is virtual,
        /// so a subclass can replace the whole disposal path.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only options such as this one have only an abstract getter and a get-only property,
        /// so the engine object returned is whatever the subclass's implementation hands back.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public unsafe global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Read-only: there is no Put counterpart, so the EncryptionInfo property has only a
        /// getter.
        /// </summary>
        public abstract global::FREngine.PDFEncryptionInfo GetEncryptionInfo();

        public unsafe global::FREngine.PDFEncryptionInfo EncryptionInfo
        {
            get
            {
                return GetEncryptionInfo();
            }
        }

        /// <summary>
        /// This is the pattern for every settable option: an abstract Get and Put pair that a
        /// subclass implements, and a property whose getter and setter do nothing but call them.
        /// Any validation or storage therefore lives in the subclass.
        /// </summary>
        public abstract FREngine.FontEmbeddingModeEnum GetFontEmbeddingMode();

        public abstract void PutFontEmbeddingMode(FREngine.FontEmbeddingModeEnum Value);

        public unsafe FREngine.FontEmbeddingModeEnum FontEmbeddingMode
        {
            get
            {
                return GetFontEmbeddingMode();
            }

            set
            {
                PutFontEmbeddingMode(value);
            }
        }

        /// <summary>
        /// The property passes values straight through without range checks. Because a C# enum
        /// variable can hold any value of its underlying type, values outside PDFVersionEnum's
        /// named members reach PutPDFVersion unchanged.
        /// </summary>
        public abstract FREngine.PDFVersionEnum GetPDFVersion();

        public abstract void PutPDFVersion(FREngine.PDFVersionEnum Value);

        public unsafe FREngine.PDFVersionEnum PDFVersion
        {
            get
            {
                return GetPDFVersion();
            }

            set
            {
                PutPDFVersion(value);
            }
        }

        public abstract bool GetReplaceUncertainWordsWithImage();

        public abstract void PutReplaceUncertainWordsWithImage(bool Value);

        public unsafe bool ReplaceUncertainWordsWithImage
        {
            get
            {
                return GetReplaceUncertainWordsWithImage();
            }

            set
            {
                PutReplaceUncertainWordsWithImage(value);
            }
        }

        public abstract bool GetWriteRunningTitles();

        public abstract void PutWriteRunningTitles(bool Value);

        public unsafe bool WriteRunningTitles
        {
            get
            {
                return GetWriteRunningTitles();
            }

            set
            {
                PutWriteRunningTitles(value);
            }
        }

        /// <summary>
        /// Tagging uses the three-state ThreeStatePropertyValueEnum instead of bool, unlike the
        /// plain bool switches around it; WriteXmpMetadata below uses the same type.
        /// </summary>
        public abstract FREngine.ThreeStatePropertyValueEnum GetWriteTaggedPDF();

        public abstract void PutWriteTaggedPDF(FREngine.ThreeStatePropertyValueEnum Value);

        public unsafe FREngine.ThreeStatePropertyValueEnum WriteTaggedPDF
        {
            get
            {
                return GetWriteTaggedPDF();
            }

            set
            {
                PutWriteTaggedPDF(value);
            }
        }

        /// <summary>
        /// Read-only, so it occupies a single hook slot, _Thunks[12], with no paired Put.
        /// </summary>
        public abstract global::FREngine.PaperSizeParams GetPaperSizeParams();

        public unsafe global::FREngine.PaperSizeParams PaperSizeParams
        {
            get
            {
                return GetPaperSizeParams();
            }
        }

        public abstract bool GetWriteLinks();

        public abstract void PutWriteLinks(bool Value);

        public unsafe bool WriteLinks
        {
            get
            {
                return GetWriteLinks();
            }

            set
            {
                PutWriteLinks(value);
            }
        }

        /// <summary>
        /// Read-only as well, taking only _Thunks[15]; the Get/Put pair for WriteXmpMetadata
        /// follows it at indexes 16 and 17.
        /// </summary>
        public abstract global::FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams();

        public unsafe global::FREngine.DocumentContentInfoWritingParams MetaDataWritingParams
        {
            get
            {
                return GetMetaDataWritingParams();
            }
        }

        public abstract FREngine.ThreeStatePropertyValueEnum GetWriteXmpMetadata();

        public abstract void PutWriteXmpMetadata(FREngine.ThreeStatePropertyValueEnum Value);

        public unsafe FREngine.ThreeStatePropertyValueEnum WriteXmpMetadata
        {
            get
            {
                return GetWriteXmpMetadata();
            }

            set
            {
                PutWriteXmpMetadata(value);
            }
        }

        public abstract bool GetEnableLinearization();

        public abstract void PutEnableLinearization(bool Value);

        public unsafe bool EnableLinearization
        {
            get
            {
                return GetEnableLinearization();
            }

            set
            {
                PutEnableLinearization(value);
            }
        }

        /// <summary>
        /// Each bool Get/Put pair takes two adjacent hook slots; WriteSourceOutline uses
        /// _Thunks[20] and _Thunks[21], which become byte offsets 216 and 224.
        /// </summary>
        public abstract bool GetWriteSourceOutline();

        public abstract void PutWriteSourceOutline(bool Value);

        public unsafe bool WriteSourceOutline
        {
            get
            {
                return GetWriteSourceOutline();
            }

            set
            {
                PutWriteSourceOutline(value);
            }
        }

        public abstract FREngine.TextAndBackgroundColorModeEnum GetTextAndBackgroundColorMode();

        public abstract void PutTextAndBackgroundColorMode(FREngine.TextAndBackgroundColorModeEnum Value);

        public unsafe FREngine.TextAndBackgroundColorModeEnum TextAndBackgroundColorMode
        {
            get
            {
                return GetTextAndBackgroundColorMode();
            }

            set
            {
                PutTextAndBackgroundColorMode(value);
            }
        }

        public abstract bool GetWriteSourceAttachments();

        public abstract void PutWriteSourceAttachments(bool Value);

        public unsafe bool WriteSourceAttachments
        {
            get
            {
                return GetWriteSourceAttachments();
            }

            set
            {
                PutWriteSourceAttachments(value);
            }
        }

        /// <summary>
        /// The time zone is an enum pair like the others; its hooks are _Thunks[26] and
        /// _Thunks[27].
        /// </summary>
        public abstract FREngine.TimeZoneTypeEnum GetReferenceTimeZone();

        public abstract void PutReferenceTimeZone(FREngine.TimeZoneTypeEnum Value);

        public unsafe FREngine.TimeZoneTypeEnum ReferenceTimeZone
        {
            get
            {
                return GetReferenceTimeZone();
            }

            set
            {
                PutReferenceTimeZone(value);
            }
        }

        public abstract bool GetEnableZugferdCompliance();

        public abstract void PutEnableZugferdCompliance(bool Value);

        public unsafe bool EnableZugferdCompliance
        {
            get
            {
                return GetEnableZugferdCompliance();
            }

            set
            {
                PutEnableZugferdCompliance(value);
            }
        }

        public abstract bool GetEnablePDFUACompliance();

        public abstract void PutEnablePDFUACompliance(bool Value);

        public unsafe bool EnablePDFUACompliance
        {
            get
            {
                return GetEnablePDFUACompliance();
            }

            set
            {
                PutEnablePDFUACompliance(value);
            }
        }

        /// <summary>
        /// Last option pair; its Get and Put take the final two hook slots, _Thunks[32] and
        /// _Thunks[33].
        /// </summary>
        public abstract FREngine.PageOrientationEnum GetPageOrientation();

        public abstract void PutPageOrientation(FREngine.PageOrientationEnum Value);

        public unsafe FREngine.PageOrientationEnum PageOrientation
        {
            get
            {
                return GetPageOrientation();
            }

            set
            {
                PutPageOrientation(value);
            }
        }

        /// <summary>
        /// Native-callable entry for _Thunks[0], which goes to byte offset 56 of the managed
        /// vtable. The hook is static, so it gets the native object's address as __instance rather
        /// than a managed this. Object results come through the Result pointer, and the int it
        /// returns goes back to the native caller.
        /// </summary>
        private unsafe static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Keeps the delegate whose function pointer is stored in _Thunks[0] reachable from a
        /// static field. If it were collected, the native side would be left holding a dangling
        /// function pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private unsafe static int _GetEncryptionInfoDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetEncryptionInfoDelegateInstance;

        /// <summary>
        /// Enum getters receive a typed pointer to the native result slot, while enum Put hooks
        /// take the value directly. This one is index 2, so it lands at byte offset 56 + 2 * 8 =
        /// 72.
        /// </summary>
        private unsafe static int _GetFontEmbeddingModeDelegateHook(global::System.IntPtr __instance, FREngine.FontEmbeddingModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnumPtr _GetFontEmbeddingModeDelegateInstance;

        /// <summary>
        /// Index 3, at offset 80, directly after its getter; every settable option keeps this
        /// Get-then-Put order in the table.
        /// </summary>
        private unsafe static int _PutFontEmbeddingModeDelegateHook(global::System.IntPtr __instance, FREngine.FontEmbeddingModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_FontEmbeddingModeEnum _PutFontEmbeddingModeDelegateInstance;

        private unsafe static int _GetPDFVersionDelegateHook(global::System.IntPtr __instance, FREngine.PDFVersionEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PDFVersionEnumPtr _GetPDFVersionDelegateInstance;

        private unsafe static int _PutPDFVersionDelegateHook(global::System.IntPtr __instance, FREngine.PDFVersionEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PDFVersionEnum _PutPDFVersionDelegateInstance;

        /// <summary>
        /// Bool getters take the result as ref bool, which the marshaller passes as a pointer to
        /// the native flag; that is why the matching delegate type name ends in boolPtr.
        /// </summary>
        private unsafe static int _GetReplaceUncertainWordsWithImageDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetReplaceUncertainWordsWithImageDelegateInstance;

        /// <summary>
        /// Bool setters receive the flag by value; the delegate type without Ptr fixes that
        /// signature for the native caller.
        /// </summary>
        private unsafe static int _PutReplaceUncertainWordsWithImageDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutReplaceUncertainWordsWithImageDelegateInstance;

        private unsafe static int _GetWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;

        private unsafe static int _PutWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;

        private unsafe static int _GetWriteTaggedPDFDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetWriteTaggedPDFDelegateInstance;

        private unsafe static int _PutWriteTaggedPDFDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutWriteTaggedPDFDelegateInstance;

        /// <summary>
        /// Slot signature for a getter with no Put: index 12, offset 56 + 12 * 8 = 152. The next
        /// slot goes straight to the WriteLinks getter.
        /// </summary>
        private unsafe static int _GetPaperSizeParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPaperSizeParamsDelegateInstance;

        private unsafe static int _GetWriteLinksDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteLinksDelegateInstance;

        private unsafe static int _PutWriteLinksDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteLinksDelegateInstance;

        /// <summary>
        /// Index 15, offset 176. It is the second getter that has no matching Put.
        /// </summary>
        private unsafe static int _GetMetaDataWritingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;

        private unsafe static int _GetWriteXmpMetadataDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetWriteXmpMetadataDelegateInstance;

        private unsafe static int _PutWriteXmpMetadataDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutWriteXmpMetadataDelegateInstance;

        private unsafe static int _GetEnableLinearizationDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetEnableLinearizationDelegateInstance;

        private unsafe static int _PutEnableLinearizationDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutEnableLinearizationDelegateInstance;

        private unsafe static int _GetWriteSourceOutlineDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteSourceOutlineDelegateInstance;

        private unsafe static int _PutWriteSourceOutlineDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteSourceOutlineDelegateInstance;

        /// <summary>
        /// Index 22, offset 232: the colour mode enum getter uses the same typed-pointer result
        /// convention as the other enum getters.
        /// </summary>
        private unsafe static int _GetTextAndBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.TextAndBackgroundColorModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnumPtr _GetTextAndBackgroundColorModeDelegateInstance;

        private unsafe static int _PutTextAndBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.TextAndBackgroundColorModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextAndBackgroundColorModeEnum _PutTextAndBackgroundColorModeDelegateInstance;

        private unsafe static int _GetWriteSourceAttachmentsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteSourceAttachmentsDelegateInstance;

        private unsafe static int _PutWriteSourceAttachmentsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteSourceAttachmentsDelegateInstance;

        /// <summary>
        /// Index 26, offset 264, for the time zone enum getter.
        /// </summary>
        private unsafe static int _GetReferenceTimeZoneDelegateHook(global::System.IntPtr __instance, FREngine.TimeZoneTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnumPtr _GetReferenceTimeZoneDelegateInstance;

        private unsafe static int _PutReferenceTimeZoneDelegateHook(global::System.IntPtr __instance, FREngine.TimeZoneTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TimeZoneTypeEnum _PutReferenceTimeZoneDelegateInstance;

        /// <summary>
        /// Index 28, offset 280; the compliance switches follow the same ref bool convention as the
        /// other bool getters.
        /// </summary>
        private unsafe static int _GetEnableZugferdComplianceDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetEnableZugferdComplianceDelegateInstance;

        private unsafe static int _PutEnableZugferdComplianceDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutEnableZugferdComplianceDelegateInstance;

        private unsafe static int _GetEnablePDFUAComplianceDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetEnablePDFUAComplianceDelegateInstance;

        private unsafe static int _PutEnablePDFUAComplianceDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutEnablePDFUAComplianceDelegateInstance;

        /// <summary>
        /// Index 32, offset 312, for the page orientation getter.
        /// </summary>
        private unsafe static int _GetPageOrientationDelegateHook(global::System.IntPtr __instance, FREngine.PageOrientationEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr _GetPageOrientationDelegateInstance;

        /// <summary>
        /// Index 33, offset 56 + 33 * 8 = 320: the last 8 bytes of the 328-byte managed vtable.
        /// </summary>
        private unsafe static int _PutPageOrientationDelegateHook(global::System.IntPtr __instance, FREngine.PageOrientationEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum _PutPageOrientationDelegateInstance;

        /// <summary>
        /// One table shared by every instance, built from whichever object first reaches the
        /// building step; all later objects get the same table pointer.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 34 hooks, indexed in Get/Put declaration order; index i ends
        /// up at byte offset 56 + 8 * i in the managed vtable.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Points the native block's vtable at the shared managed table. The order matters: the
        /// current pointer is recorded first so it is not lost, then the thunks and the table are
        /// built if needed, and the new pointer is written into offset 0 last.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Makes repeat calls do nothing and skips objects from the wrapping constructor, which
            // have already recorded their original vtable.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] {
                (void*) *(IntPtr*) (__Instance + 0)
            };

            // With destructorOnly the original pointer is recorded, but the vtable word is left as
            // it was, so native calls keep going to the native implementation.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Built once per process, on the first call that gets past the destructorOnly check;
            // the delegates then stay in static fields for the life of the process.
            if (_Thunks == null)
            {
                // 34 entries: 15 options with both Get and Put give 30 hooks, and 4 read-only
                // getters add the rest.
                _Thunks = new void*[34];
                // Adding a method to a null delegate field just yields a delegate for that method.
                // GetFunctionPointerForDelegate then turns it into the unmanaged entry point
                // stored in the thunk array.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetEncryptionInfoDelegateInstance += _GetEncryptionInfoDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetEncryptionInfoDelegateInstance).ToPointer();
                _GetFontEmbeddingModeDelegateInstance += _GetFontEmbeddingModeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetFontEmbeddingModeDelegateInstance).ToPointer();
                _PutFontEmbeddingModeDelegateInstance += _PutFontEmbeddingModeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutFontEmbeddingModeDelegateInstance).ToPointer();
                _GetPDFVersionDelegateInstance += _GetPDFVersionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetPDFVersionDelegateInstance).ToPointer();
                _PutPDFVersionDelegateInstance += _PutPDFVersionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutPDFVersionDelegateInstance).ToPointer();
                _GetReplaceUncertainWordsWithImageDelegateInstance += _GetReplaceUncertainWordsWithImageDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetReplaceUncertainWordsWithImageDelegateInstance).ToPointer();
                _PutReplaceUncertainWordsWithImageDelegateInstance += _PutReplaceUncertainWordsWithImageDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutReplaceUncertainWordsWithImageDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
                _GetWriteTaggedPDFDelegateInstance += _GetWriteTaggedPDFDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetWriteTaggedPDFDelegateInstance).ToPointer();
                _PutWriteTaggedPDFDelegateInstance += _PutWriteTaggedPDFDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutWriteTaggedPDFDelegateInstance).ToPointer();
                _GetPaperSizeParamsDelegateInstance += _GetPaperSizeParamsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeParamsDelegateInstance).ToPointer();
                _GetWriteLinksDelegateInstance += _GetWriteLinksDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetWriteLinksDelegateInstance).ToPointer();
                _PutWriteLinksDelegateInstance += _PutWriteLinksDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutWriteLinksDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _GetWriteXmpMetadataDelegateInstance += _GetWriteXmpMetadataDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetWriteXmpMetadataDelegateInstance).ToPointer();
                _PutWriteXmpMetadataDelegateInstance += _PutWriteXmpMetadataDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutWriteXmpMetadataDelegateInstance).ToPointer();
                _GetEnableLinearizationDelegateInstance += _GetEnableLinearizationDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetEnableLinearizationDelegateInstance).ToPointer();
                _PutEnableLinearizationDelegateInstance += _PutEnableLinearizationDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_PutEnableLinearizationDelegateInstance).ToPointer();
                _GetWriteSourceOutlineDelegateInstance += _GetWriteSourceOutlineDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetWriteSourceOutlineDelegateInstance).ToPointer();
                _PutWriteSourceOutlineDelegateInstance += _PutWriteSourceOutlineDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutWriteSourceOutlineDelegateInstance).ToPointer();
                _GetTextAndBackgroundColorModeDelegateInstance += _GetTextAndBackgroundColorModeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetTextAndBackgroundColorModeDelegateInstance).ToPointer();
                _PutTextAndBackgroundColorModeDelegateInstance += _PutTextAndBackgroundColorModeDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutTextAndBackgroundColorModeDelegateInstance).ToPointer();
                _GetWriteSourceAttachmentsDelegateInstance += _GetWriteSourceAttachmentsDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetWriteSourceAttachmentsDelegateInstance).ToPointer();
                _PutWriteSourceAttachmentsDelegateInstance += _PutWriteSourceAttachmentsDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutWriteSourceAttachmentsDelegateInstance).ToPointer();
                _GetReferenceTimeZoneDelegateInstance += _GetReferenceTimeZoneDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetReferenceTimeZoneDelegateInstance).ToPointer();
                _PutReferenceTimeZoneDelegateInstance += _PutReferenceTimeZoneDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutReferenceTimeZoneDelegateInstance).ToPointer();
                _GetEnableZugferdComplianceDelegateInstance += _GetEnableZugferdComplianceDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetEnableZugferdComplianceDelegateInstance).ToPointer();
                _PutEnableZugferdComplianceDelegateInstance += _PutEnableZugferdComplianceDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutEnableZugferdComplianceDelegateInstance).ToPointer();
                _GetEnablePDFUAComplianceDelegateInstance += _GetEnablePDFUAComplianceDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetEnablePDFUAComplianceDelegateInstance).ToPointer();
                _PutEnablePDFUAComplianceDelegateInstance += _PutEnablePDFUAComplianceDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_PutEnablePDFUAComplianceDelegateInstance).ToPointer();
                _GetPageOrientationDelegateInstance += _GetPageOrientationDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetPageOrientationDelegateInstance).ToPointer();
                _PutPageOrientationDelegateInstance += _PutPageOrientationDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_PutPageOrientationDelegateInstance).ToPointer();
            }

            // Builds the shared table once. Its 328 bytes are 41 slots of 8 bytes: slots 0 to 6,
            // at offsets 0 to 48, are copied from the table the current native object points to,
            // and slots 7 to 40, at offsets 56 to 320, receive _Thunks[0] to _Thunks[33]. Whether
            // or not the table was just built, the method ends by writing its address into the
            // first 8 bytes of __Instance, so native virtual calls through slot 7 and above reach
            // the hooks.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Unmanaged memory, so the garbage collector never moves it and its address can be
                // stored inside native objects.
                var vfptr0 = Marshal.AllocHGlobal(328);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = (void*) *(void**) (new IntPtr((void*)*(void**) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
                *(void**)(vfptr0 + 168) = _Thunks[14];
                *(void**)(vfptr0 + 176) = _Thunks[15];
                *(void**)(vfptr0 + 184) = _Thunks[16];
                *(void**)(vfptr0 + 192) = _Thunks[17];
                *(void**)(vfptr0 + 200) = _Thunks[18];
                *(void**)(vfptr0 + 208) = _Thunks[19];
                *(void**)(vfptr0 + 216) = _Thunks[20];
                *(void**)(vfptr0 + 224) = _Thunks[21];
                *(void**)(vfptr0 + 232) = _Thunks[22];
                *(void**)(vfptr0 + 240) = _Thunks[23];
                *(void**)(vfptr0 + 248) = _Thunks[24];
                *(void**)(vfptr0 + 256) = _Thunks[25];
                *(void**)(vfptr0 + 264) = _Thunks[26];
                *(void**)(vfptr0 + 272) = _Thunks[27];
                *(void**)(vfptr0 + 280) = _Thunks[28];
                *(void**)(vfptr0 + 288) = _Thunks[29];
                *(void**)(vfptr0 + 296) = _Thunks[30];
                *(void**)(vfptr0 + 304) = _Thunks[31];
                *(void**)(vfptr0 + 312) = _Thunks[32];
                *(void**)(vfptr0 + 320) = _Thunks[33];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, so two different wrapper objects over the same native object
        /// are equal. If both are null the result is true; if exactly one is null the next check
        /// returns false before __Instance is read; otherwise the two IntPtr values decide.
        /// </summary>
        public static bool operator==(IPDFExportFeatures obj1, IPDFExportFeatures obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of ==, so the two operators cannot disagree.
        /// </summary>
        public static bool operator!=(IPDFExportFeatures obj1, IPDFExportFeatures obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects of any other type become null through the as cast and compare unequal. Inside an
        /// instance method this is never null, so result != null, which goes through the overloaded
        /// operator, is true exactly when the cast succeeded.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var result = obj as IPDFExportFeatures;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native address, matching ==, so wrappers that are equal by address also get
        /// the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
