/*
 * Exposes the engine's per-page synthesis options as a managed abstract class whose properties
 * forward to abstract Get/Put method pairs, so each option's value lives in whichever subclass
 * implements them. A wrapper either takes an existing native pointer, which it records but does
 * not own, or allocates its own eight-byte native block, registers it in the shared
 * native-to-managed map and calls SetupVTables. SetupVTables builds one 39-slot function table for
 * the whole process, filled from the instance's current table and from 32 marshalled delegate
 * hooks, then writes that table's address into the instance's first word. Equality and hashing go
 * by native address, so two wrappers around the same pointer compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class ISynthesisParamsForPage : IDisposable
    {
        /// <summary>
        /// Address of the native object; its first 8 bytes hold the function-table pointer,
        /// matching the 8-byte __Internal layout. A constructor sets it, and equality, hashing and
        /// SetupVTables read it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared across threads and instances, keyed by native address; the allocating
        /// constructors add themselves so a native address can be resolved back to its wrapper.
        /// Because it assigns by index, a later wrapper registered at the same address replaces the
        /// earlier one.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ISynthesisParamsForPage> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ISynthesisParamsForPage>();

        /// <summary>
        /// Table pointer the instance held before any replacement. It has one entry because the
        /// object has a single table pointer at offset 0. Non-null also tells SetupVTables that
        /// this instance has already been handled.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose native block came from Marshal.AllocHGlobal in the two
        /// allocating constructors; wrappers around an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Each delegate is kept in a static field so the garbage collector keeps it alive while
        /// native code can still call the function pointer made from it. There is one field per
        /// table entry, in table order, and each type name spells the native signature: int return,
        /// instance pointer first, then the argument.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        /// <summary>
        /// Enum-valued getters are bound to hooks that receive a pointer to write the result
        /// through; the matching setters receive the value itself.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetDetectTextColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutDetectTextColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetDetectBackgroundColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutDetectBackgroundColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetAllowGrayBackgroundColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutAllowGrayBackgroundColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetAllowGrayTextColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutAllowGrayTextColorDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetCorrectDynamicRangeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutCorrectDynamicRangeDelegateInstance;
        /// <summary>
        /// Boolean getters are bound to hooks taking ref bool, and boolean setters to hooks taking
        /// bool by value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectHyperlinksDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutDetectHyperlinksDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectDocumentLinksDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutDetectDocumentLinksDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ParagraphExtractionModeEnumPtr _GetParagraphExtractionModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ParagraphExtractionModeEnum _PutParagraphExtractionModeDelegateInstance;
        /// <summary>
        /// Object-valued options pass both the getter's result slot and the setter's value as raw
        /// IntPtr.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetFontFormattingDetectionParamsDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutFontFormattingDetectionParamsDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectFontFormattingAtPageLevelDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutDetectFontFormattingAtPageLevelDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetSynthesizeBusinessCardsDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutSynthesizeBusinessCardsDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetSaveCharacterCoordinatesForAllVariantsDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutSaveCharacterCoordinatesForAllVariantsDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetBusinessCardSynthesisParamsDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutBusinessCardSynthesisParamsDelegateInstance;

        /// <summary>
        /// Wraps an existing native object. It records the pointer and saves its current table
        /// pointer, but does not replace that table, take ownership or add the wrapper to
        /// NativeToManagedMap. A null pointer leaves __Instance at zero and __OriginalVTables null.
        /// </summary>
        private protected ISynthesisParamsForPage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[1];
            // Reads the object's first pointer-sized word, which is its function-table address.
            __OriginalVTables[0] = *(void**) (__Instance + 0);
        }
        /// <summary>
        /// Both factories return ISynthesisParamsForPageInternal, because this class is abstract
        /// and cannot be created directly; skipVTables is passed through unchanged.
        /// </summary>
        internal static ISynthesisParamsForPage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ISynthesisParamsForPageInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the struct layout by value instead of a pointer, handed straight to the
        /// ISynthesisParamsForPageInternal constructor that accepts __Internal.
        /// </summary>
        internal static ISynthesisParamsForPage __CreateInstance(ISynthesisParamsForPage.__Internal native, bool skipVTables = false)
        {
            return new ISynthesisParamsForPageInternal(native, skipVTables);
        }

        /// <summary>
        /// Native memory layout of the object: a single 8-byte table pointer at offset 0. That is
        /// why the allocating constructors request exactly 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binding to the native default constructor exported under the given entry point; it
            /// takes the object's address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISynthesisParamsForPage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binding to the native copy constructor; the first argument is the destination object
            /// and the second the source.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISynthesisParamsForPage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Allocates an 8-byte native block owned by this wrapper and registers it under its
        /// address before installing the managed table.
        /// </summary>
        private protected ISynthesisParamsForPage()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // GetType() returns the runtime type, so this is true only when the object's exact
            // type name is the base class name. For any subclass it is false, and the full managed
            // table is installed.
            SetupVTables(GetType().FullName == "FREngine.ISynthesisParamsForPage");
        }

        /// <summary>
        /// Requires a source object, then allocates and registers a new native block exactly as
        /// the parameterless constructor does.
        /// </summary>
        private protected ISynthesisParamsForPage(ISynthesisParamsForPage _0)
        {
            // A null source is rejected with ArgumentNullException before SetupVTables runs, so
            // the table pointer is never replaced in that case.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            {
                var __arg0 = _0.__Instance;
                *((ISynthesisParamsForPage.__Internal*) __Instance) = *((ISynthesisParamsForPage.__Internal*) __arg0);
            }
            SetupVTables(GetType().FullName == "FREngine.ISynthesisParamsForPage");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true; it is virtual so
        /// subclasses can extend it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only. Every read calls the abstract GetApplication, so it returns whatever the
        /// subclass returns now, not a cached value.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return this.GetApplication();
            }
        }

        /// <summary>
        /// The abstract operations below match function-table slots 7 to 38 in the order
        /// SetupVTables fills them. For example, GetApplication is slot 7 and
        /// PutBusinessCardSynthesisParams is slot 38.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// Takes the concrete SynthesisParamsForPage class, not this abstract type, as its source.
        /// </summary>
        public abstract void CopyFrom(SynthesisParamsForPage From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns an IHandle, while LoadFromMemory below takes a memory handle as a plain long
        /// value.
        /// </summary>
        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// The five three-state options (text colour, background colour, gray background, gray
        /// text, dynamic range) each have a Get/Put pair, and the property wrappers further down
        /// call them.
        /// </summary>
        public abstract ThreeStatePropertyValueEnum GetDetectTextColor();

        public abstract void PutDetectTextColor(ThreeStatePropertyValueEnum Value);

        public abstract ThreeStatePropertyValueEnum GetDetectBackgroundColor();

        public abstract void PutDetectBackgroundColor(ThreeStatePropertyValueEnum Value);

        public abstract ThreeStatePropertyValueEnum GetAllowGrayBackgroundColor();

        public abstract void PutAllowGrayBackgroundColor(ThreeStatePropertyValueEnum Value);

        public abstract ThreeStatePropertyValueEnum GetAllowGrayTextColor();

        public abstract void PutAllowGrayTextColor(ThreeStatePropertyValueEnum Value);

        public abstract ThreeStatePropertyValueEnum GetCorrectDynamicRange();

        public abstract void PutCorrectDynamicRange(ThreeStatePropertyValueEnum Value);

        public abstract bool GetDetectHyperlinks();

        public abstract void PutDetectHyperlinks(bool Value);

        public abstract bool GetDetectDocumentLinks();

        public abstract void PutDetectDocumentLinks(bool Value);

        public abstract ParagraphExtractionModeEnum GetParagraphExtractionMode();

        public abstract void PutParagraphExtractionMode(ParagraphExtractionModeEnum Value);

        /// <summary>
        /// Object-valued options exchange FontFormattingDetectionParams and
        /// BusinessCardSynthesisParams instances; whether Put copies the object or keeps the
        /// reference is up to the implementation.
        /// </summary>
        public abstract FontFormattingDetectionParams GetFontFormattingDetectionParams();

        public abstract void PutFontFormattingDetectionParams(FontFormattingDetectionParams Value);

        public abstract bool GetDetectFontFormattingAtPageLevel();

        public abstract void PutDetectFontFormattingAtPageLevel(bool Value);

        public abstract bool GetSynthesizeBusinessCards();

        public abstract void PutSynthesizeBusinessCards(bool Value);

        public abstract bool GetSaveCharacterCoordinatesForAllVariants();

        public abstract void PutSaveCharacterCoordinatesForAllVariants(bool Value);

        public abstract BusinessCardSynthesisParams GetBusinessCardSynthesisParams();

        public abstract void PutBusinessCardSynthesisParams(BusinessCardSynthesisParams Value);

        /// <summary>
        /// Each property below is a thin pass-through: get calls the matching Get method and set
        /// calls the matching Put method, with no caching, validation or change notification.
        /// Reading right after writing returns whatever the subclass stored.
        /// </summary>
        public ThreeStatePropertyValueEnum DetectTextColor
        {
            get
            {
                return this.GetDetectTextColor();
            }

            set
            {
                this.PutDetectTextColor(value);
            }
        }

        /// <summary>
        /// Same pass-through pattern, for background colour detection.
        /// </summary>
        public ThreeStatePropertyValueEnum DetectBackgroundColor
        {
            get
            {
                return this.GetDetectBackgroundColor();
            }

            set
            {
                this.PutDetectBackgroundColor(value);
            }
        }

        public ThreeStatePropertyValueEnum AllowGrayBackgroundColor
        {
            get
            {
                return this.GetAllowGrayBackgroundColor();
            }

            set
            {
                this.PutAllowGrayBackgroundColor(value);
            }
        }

        public ThreeStatePropertyValueEnum AllowGrayTextColor
        {
            get
            {
                return this.GetAllowGrayTextColor();
            }

            set
            {
                this.PutAllowGrayTextColor(value);
            }
        }

        /// <summary>
        /// Dynamic-range correction also uses the three-state enum rather than bool.
        /// </summary>
        public ThreeStatePropertyValueEnum CorrectDynamicRange
        {
            get
            {
                return this.GetCorrectDynamicRange();
            }

            set
            {
                this.PutCorrectDynamicRange(value);
            }
        }

        /// <summary>
        /// Boolean options start here and use the same Get/Put forwarding.
        /// </summary>
        public bool DetectHyperlinks
        {
            get
            {
                return this.GetDetectHyperlinks();
            }

            set
            {
                this.PutDetectHyperlinks(value);
            }
        }

        public bool DetectDocumentLinks
        {
            get
            {
                return this.GetDetectDocumentLinks();
            }

            set
            {
                this.PutDetectDocumentLinks(value);
            }
        }

        /// <summary>
        /// Paragraph extraction uses its own enum type, matching the Get/Put pair for table slots
        /// 27 and 28.
        /// </summary>
        public ParagraphExtractionModeEnum ParagraphExtractionMode
        {
            get
            {
                return this.GetParagraphExtractionMode();
            }

            set
            {
                this.PutParagraphExtractionMode(value);
            }
        }

        /// <summary>
        /// The getter returns the object the subclass supplies, so changes made through it affect
        /// the stored settings only if the subclass returns a shared instance.
        /// </summary>
        public FontFormattingDetectionParams FontFormattingDetectionParams
        {
            get
            {
                return this.GetFontFormattingDetectionParams();
            }

            set
            {
                this.PutFontFormattingDetectionParams(value);
            }
        }

        public bool DetectFontFormattingAtPageLevel
        {
            get
            {
                return this.GetDetectFontFormattingAtPageLevel();
            }

            set
            {
                this.PutDetectFontFormattingAtPageLevel(value);
            }
        }

        /// <summary>
        /// Business-card synthesis is switched on and off here; its detailed settings are in
        /// BusinessCardSynthesisParams below.
        /// </summary>
        public bool SynthesizeBusinessCards
        {
            get
            {
                return this.GetSynthesizeBusinessCards();
            }

            set
            {
                this.PutSynthesizeBusinessCards(value);
            }
        }

        public bool SaveCharacterCoordinatesForAllVariants
        {
            get
            {
                return this.GetSaveCharacterCoordinatesForAllVariants();
            }

            set
            {
                this.PutSaveCharacterCoordinatesForAllVariants(value);
            }
        }

        /// <summary>
        /// Last option property; it maps to the final Get/Put pair, table slots 37 and 38.
        /// </summary>
        public BusinessCardSynthesisParams BusinessCardSynthesisParams
        {
            get
            {
                return this.GetBusinessCardSynthesisParams();
            }

            set
            {
                this.PutBusinessCardSynthesisParams(value);
            }
        }

        /// <summary>
        /// Bound to table slot 13 through _Thunks[6]. Native code calls it with the object's
        /// address and a pointer that receives the result.
        /// </summary>
        private static int _GetDetectTextColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return default(int);
        }

        /// <summary>
        /// Bound to table slot 14 through _Thunks[7]; the new value arrives by value.
        /// </summary>
        private static int _PutDetectTextColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 15 through _Thunks[8]; slot 16 takes the matching setter below.
        /// </summary>
        private static int _GetDetectBackgroundColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return default(int);
        }

        private static int _PutDetectBackgroundColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 17 and 18 hold the gray-background getter and setter, _Thunks[10] and _Thunks[11].
        /// </summary>
        private static int _GetAllowGrayBackgroundColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return default(int);
        }

        private static int _PutAllowGrayBackgroundColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 19 and 20 hold the gray-text pair, _Thunks[12] and _Thunks[13].
        /// </summary>
        private static int _GetAllowGrayTextColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return default(int);
        }

        private static int _PutAllowGrayTextColorDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 21 and 22 hold the dynamic-range pair, _Thunks[14] and _Thunks[15].
        /// </summary>
        private static int _GetCorrectDynamicRangeDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return default(int);
        }

        private static int _PutCorrectDynamicRangeDelegateHook(global::System.IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 23 through _Thunks[16]. For booleans, the result slot is a ref bool instead of a
        /// typed pointer.
        /// </summary>
        private static int _GetDetectHyperlinksDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static int _PutDetectHyperlinksDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 25 and 26 hold the document-link pair, _Thunks[18] and _Thunks[19].
        /// </summary>
        private static int _GetDetectDocumentLinksDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static int _PutDetectDocumentLinksDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 27 and 28 hold the paragraph-mode pair, _Thunks[20] and _Thunks[21].
        /// </summary>
        private static int _GetParagraphExtractionModeDelegateHook(global::System.IntPtr __instance, ParagraphExtractionModeEnum* Result)
        {
            return default(int);
        }

        private static int _PutParagraphExtractionModeDelegateHook(global::System.IntPtr __instance, ParagraphExtractionModeEnum Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 29 through _Thunks[22]. The result location is an untyped IntPtr because the option
        /// is an object.
        /// </summary>
        private static int _GetFontFormattingDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static int _PutFontFormattingDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 31 and 32 hold the page-level font formatting pair, _Thunks[24] and _Thunks[25].
        /// </summary>
        private static int _GetDetectFontFormattingAtPageLevelDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static int _PutDetectFontFormattingAtPageLevelDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 33 and 34 hold the business-card switch, _Thunks[26] and _Thunks[27].
        /// </summary>
        private static int _GetSynthesizeBusinessCardsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static int _PutSynthesizeBusinessCardsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 35 and 36 hold the character-coordinate pair, _Thunks[28] and _Thunks[29].
        /// </summary>
        private static int _GetSaveCharacterCoordinatesForAllVariantsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static int _PutSaveCharacterCoordinatesForAllVariantsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slots 37 and 38, the last two in the table, hold the business-card parameter pair,
        /// _Thunks[30] and _Thunks[31].
        /// </summary>
        private static int _GetBusinessCardSynthesisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static int _PutBusinessCardSynthesisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return default(int);
        }

        /// <summary>
        /// Shared by every instance: a single table, allocated once, whose address is written into
        /// each processed instance's first word.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// The 32 native entry points for the hooks, in the same order as the abstract methods.
        /// They are built on the first SetupVTables call that gets past the destructorOnly check.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Bound to table slot 7 through _Thunks[0]; the hooks for slots 8 to 12 follow.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 9 through _Thunks[2]; its delegate type is the char-pointer variant, while the hook
        /// declares the path as string.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default(int);
        }

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default(int);
        }

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 12 through _Thunks[5]; the handle arrives as a 64-bit integer.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return default(int);
        }

        /// <summary>
        /// Replaces the instance's function table with the shared managed one. The order of steps
        /// matters: the original pointer is saved first, then the thunks are built because the
        /// table copies them, and the instance's table pointer is overwritten only after all 39
        /// slots are filled.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance. An instance built from a native pointer already has
            // __OriginalVTables set, so this method leaves it untouched.
            if ((__OriginalVTables != null))
                return;
            __OriginalVTables = new void*[1];
            __OriginalVTables[0] = *(void**) (__Instance + 0);
            // With destructorOnly true, only the original pointer is recorded and the instance
            // keeps its own table.
            if ((destructorOnly == true))
            {
                return;
            }

            lock (__VTablesLock)
            {
            // Built once per process; later instances reuse the same pointers.
            if ((_Thunks == null))
            {
                _Thunks = new void*[32];

                // Using += on the still-null static field yields a delegate for this single hook.
                // Storing it statically keeps the pointer taken on the next line valid.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // _Thunks[0] lands in table slot 7. In general, _Thunks[k] goes to slot k + 7.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_GetApplicationDelegateInstance).ToPointer();

                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_CopyFromDelegateInstance).ToPointer();

                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_charPtr>(_SaveToFileDelegateInstance).ToPointer();

                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_charPtr>(_LoadFromFileDelegateInstance).ToPointer();

                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_SaveToMemoryDelegateInstance).ToPointer();

                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_long>(_LoadFromMemoryDelegateInstance).ToPointer();

                // _Thunks[6] becomes slot 13, the first of the per-page option accessors.
                _GetDetectTextColorDelegateInstance += _GetDetectTextColorDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr>(_GetDetectTextColorDelegateInstance).ToPointer();

                _PutDetectTextColorDelegateInstance += _PutDetectTextColorDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum>(_PutDetectTextColorDelegateInstance).ToPointer();

                _GetDetectBackgroundColorDelegateInstance += _GetDetectBackgroundColorDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr>(_GetDetectBackgroundColorDelegateInstance).ToPointer();

                _PutDetectBackgroundColorDelegateInstance += _PutDetectBackgroundColorDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum>(_PutDetectBackgroundColorDelegateInstance).ToPointer();

                _GetAllowGrayBackgroundColorDelegateInstance += _GetAllowGrayBackgroundColorDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr>(_GetAllowGrayBackgroundColorDelegateInstance).ToPointer();

                _PutAllowGrayBackgroundColorDelegateInstance += _PutAllowGrayBackgroundColorDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum>(_PutAllowGrayBackgroundColorDelegateInstance).ToPointer();

                _GetAllowGrayTextColorDelegateInstance += _GetAllowGrayTextColorDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr>(_GetAllowGrayTextColorDelegateInstance).ToPointer();

                _PutAllowGrayTextColorDelegateInstance += _PutAllowGrayTextColorDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum>(_PutAllowGrayTextColorDelegateInstance).ToPointer();

                _GetCorrectDynamicRangeDelegateInstance += _GetCorrectDynamicRangeDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr>(_GetCorrectDynamicRangeDelegateInstance).ToPointer();

                _PutCorrectDynamicRangeDelegateInstance += _PutCorrectDynamicRangeDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum>(_PutCorrectDynamicRangeDelegateInstance).ToPointer();

                // From here the boolean accessors use the boolPtr and bool delegate types.
                _GetDetectHyperlinksDelegateInstance += _GetDetectHyperlinksDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_boolPtr>(_GetDetectHyperlinksDelegateInstance).ToPointer();

                _PutDetectHyperlinksDelegateInstance += _PutDetectHyperlinksDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_bool>(_PutDetectHyperlinksDelegateInstance).ToPointer();

                _GetDetectDocumentLinksDelegateInstance += _GetDetectDocumentLinksDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_boolPtr>(_GetDetectDocumentLinksDelegateInstance).ToPointer();

                _PutDetectDocumentLinksDelegateInstance += _PutDetectDocumentLinksDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_bool>(_PutDetectDocumentLinksDelegateInstance).ToPointer();

                _GetParagraphExtractionModeDelegateInstance += _GetParagraphExtractionModeDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ParagraphExtractionModeEnumPtr>(_GetParagraphExtractionModeDelegateInstance).ToPointer();

                _PutParagraphExtractionModeDelegateInstance += _PutParagraphExtractionModeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_FREngine_ParagraphExtractionModeEnum>(_PutParagraphExtractionModeDelegateInstance).ToPointer();

                // Object-valued getters and setters both use the IntPtr, IntPtr delegate type, the
                // same as GetApplication and CopyFrom.
                _GetFontFormattingDetectionParamsDelegateInstance += _GetFontFormattingDetectionParamsDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_GetFontFormattingDetectionParamsDelegateInstance).ToPointer();

                _PutFontFormattingDetectionParamsDelegateInstance += _PutFontFormattingDetectionParamsDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_PutFontFormattingDetectionParamsDelegateInstance).ToPointer();

                _GetDetectFontFormattingAtPageLevelDelegateInstance += _GetDetectFontFormattingAtPageLevelDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_boolPtr>(_GetDetectFontFormattingAtPageLevelDelegateInstance).ToPointer();

                _PutDetectFontFormattingAtPageLevelDelegateInstance += _PutDetectFontFormattingAtPageLevelDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_bool>(_PutDetectFontFormattingAtPageLevelDelegateInstance).ToPointer();

                _GetSynthesizeBusinessCardsDelegateInstance += _GetSynthesizeBusinessCardsDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_boolPtr>(_GetSynthesizeBusinessCardsDelegateInstance).ToPointer();

                _PutSynthesizeBusinessCardsDelegateInstance += _PutSynthesizeBusinessCardsDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_bool>(_PutSynthesizeBusinessCardsDelegateInstance).ToPointer();

                _GetSaveCharacterCoordinatesForAllVariantsDelegateInstance += _GetSaveCharacterCoordinatesForAllVariantsDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_boolPtr>(_GetSaveCharacterCoordinatesForAllVariantsDelegateInstance).ToPointer();

                _PutSaveCharacterCoordinatesForAllVariantsDelegateInstance += _PutSaveCharacterCoordinatesForAllVariantsDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_bool>(_PutSaveCharacterCoordinatesForAllVariantsDelegateInstance).ToPointer();

                _GetBusinessCardSynthesisParamsDelegateInstance += _GetBusinessCardSynthesisParamsDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_GetBusinessCardSynthesisParamsDelegateInstance).ToPointer();

                _PutBusinessCardSynthesisParamsDelegateInstance += _PutBusinessCardSynthesisParamsDelegateHook;
                // _Thunks[31] fills slot 38, the last of the 39 slots.
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate<Delegates.Func_int_IntPtr_IntPtr>(_PutBusinessCardSynthesisParamsDelegateInstance).ToPointer();
            }

            // 312 bytes is 39 pointer slots of 8 bytes each. Slots 0 to 6 are copied from the
            // instance's current table, and slots 7 to 38 take _Thunks[0] to _Thunks[31]. The
            // final statement then points the instance's first word at this table, so native calls
            // through any of those 32 slots reach the managed hooks.
            if ((__ManagedVTables == null))
            {
                __ManagedVTables = new void*[1];
                // The table is in unmanaged memory, so its address stays fixed for native callers
                // no matter what the garbage collector moves.
                __ManagedVTables[0] = Marshal.AllocHGlobal(312).ToPointer();
                ((void**) __ManagedVTables[0])[0] = ((void**) *(void**) __Instance)[0];
                ((void**) __ManagedVTables[0])[1] = ((void**) *(void**) __Instance)[1];
                ((void**) __ManagedVTables[0])[2] = ((void**) *(void**) __Instance)[2];
                ((void**) __ManagedVTables[0])[3] = ((void**) *(void**) __Instance)[3];
                ((void**) __ManagedVTables[0])[4] = ((void**) *(void**) __Instance)[4];
                ((void**) __ManagedVTables[0])[5] = ((void**) *(void**) __Instance)[5];
                ((void**) __ManagedVTables[0])[6] = ((void**) *(void**) __Instance)[6];
                ((void**) __ManagedVTables[0])[7] = _Thunks[0];
                ((void**) __ManagedVTables[0])[8] = _Thunks[1];
                ((void**) __ManagedVTables[0])[9] = _Thunks[2];
                ((void**) __ManagedVTables[0])[10] = _Thunks[3];
                ((void**) __ManagedVTables[0])[11] = _Thunks[4];
                ((void**) __ManagedVTables[0])[12] = _Thunks[5];
                ((void**) __ManagedVTables[0])[13] = _Thunks[6];
                ((void**) __ManagedVTables[0])[14] = _Thunks[7];
                ((void**) __ManagedVTables[0])[15] = _Thunks[8];
                ((void**) __ManagedVTables[0])[16] = _Thunks[9];
                ((void**) __ManagedVTables[0])[17] = _Thunks[10];
                ((void**) __ManagedVTables[0])[18] = _Thunks[11];
                ((void**) __ManagedVTables[0])[19] = _Thunks[12];
                ((void**) __ManagedVTables[0])[20] = _Thunks[13];
                ((void**) __ManagedVTables[0])[21] = _Thunks[14];
                ((void**) __ManagedVTables[0])[22] = _Thunks[15];
                ((void**) __ManagedVTables[0])[23] = _Thunks[16];
                ((void**) __ManagedVTables[0])[24] = _Thunks[17];
                ((void**) __ManagedVTables[0])[25] = _Thunks[18];
                ((void**) __ManagedVTables[0])[26] = _Thunks[19];
                ((void**) __ManagedVTables[0])[27] = _Thunks[20];
                ((void**) __ManagedVTables[0])[28] = _Thunks[21];
                ((void**) __ManagedVTables[0])[29] = _Thunks[22];
                ((void**) __ManagedVTables[0])[30] = _Thunks[23];
                ((void**) __ManagedVTables[0])[31] = _Thunks[24];
                ((void**) __ManagedVTables[0])[32] = _Thunks[25];
                ((void**) __ManagedVTables[0])[33] = _Thunks[26];
                ((void**) __ManagedVTables[0])[34] = _Thunks[27];
                ((void**) __ManagedVTables[0])[35] = _Thunks[28];
                ((void**) __ManagedVTables[0])[36] = _Thunks[29];
                ((void**) __ManagedVTables[0])[37] = _Thunks[30];
                ((void**) __ManagedVTables[0])[38] = _Thunks[31];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not managed references, so two distinct wrappers around the
        /// same pointer are equal. Two nulls give true and exactly one null gives false, which also
        /// keeps the last line from dereferencing null.
        /// </summary>
        public static bool operator ==(ISynthesisParamsForPage obj1, ISynthesisParamsForPage obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of operator ==, so the two operators always agree.
        /// </summary>
        public static bool operator !=(ISynthesisParamsForPage obj1, ISynthesisParamsForPage obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of other types give false; otherwise this defers to operator ==, so
        /// Equals follows the same native-address rule.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var result = obj as ISynthesisParamsForPage;
            // The as cast yields null for other types, and that null is caught before the
            // comparison.
            return !ReferenceEquals(result, null) && result == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under operator == always produce
        /// the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
