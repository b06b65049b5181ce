/*
 * Wraps a native recognition-settings object whose first 8 bytes hold a table of function
 * pointers, and exposes its settings as managed properties that forward to abstract Get/Put
 * methods implemented by subclasses. A wrapper either adopts an existing native pointer through
 * __CreateInstance, or allocates its own 8-byte block, registers it in NativeToManagedMap and
 * calls SetupVTables. SetupVTables records the block's current table and then points the block at
 * one managed table. That table keeps the first 7 slots from the current table and fills the next
 * 57 with function pointers to static hook delegates. The hook pointers and the managed table are
 * built once per process and shared by every instance. Equality and hashing go by the native
 * address, not by the managed object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace FREngine
{
    /// <summary>
    /// <para>The IRecognizerParams interface defines properties which control</para>
    /// <para>recognition and recognized text formatting.</para>
    /// </summary>
    public unsafe abstract partial class IRecognizerParams : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout as seen from managed code: a single pointer-sized
        /// field at offset 0, 8 bytes in total. The allocating constructors use sizeof(__Internal)
        /// to size their unmanaged block, so changing Size or adding fields changes how much memory
        /// each owned instance gets.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Holds the pointer to the function table at the start of the native object.
            /// SetupVTables reads and overwrites these same 8 bytes through *(void**)__Instance
            /// rather than through this field.
            /// </summary>
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;
            /// <summary>
            /// Imported from the FREngine library under the export name in EntryPoint with the
            /// Cdecl convention; it takes the instance address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRecognizerParams@@QEAA@XZ")]
            internal static extern IntPtr ctor(IntPtr __instance);

            /// <summary>
            /// Imported like ctor, but the export takes a second address, _0, besides the instance
            /// address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRecognizerParams@@QEAA@AEBU0@@Z")]
            internal static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to the managed wrapper that allocated it; it is shared by all
        /// instances and is safe for concurrent writers. Only the two allocating constructors add
        /// entries, through the indexer, so a repeated address replaces the earlier wrapper rather
        /// than throwing. Wrappers built around an existing pointer are not added.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IRecognizerParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IRecognizerParams>();

        /// <summary>
        /// One-element array holding the table pointer the native object had before any swap. Once
        /// it is non-null, SetupVTables returns at once, so each instance has its table replaced at
        /// most once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the native block itself with AllocHGlobal;
        /// wrappers built from an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native object. The operators, Equals and GetHashCode compare and hash
        /// this value, and it stays IntPtr.Zero when a wrapper is built from a null pointer.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Builds a new IRecognizerParamsInternal around an existing native address and passes
        /// skipVTables through. It does not consult NativeToManagedMap, so two calls with the same
        /// address give two distinct objects that still compare equal through ==.
        /// </summary>
        internal static IRecognizerParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IRecognizerParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the native layout struct by value and hands it to the
        /// IRecognizerParamsInternal constructor, together with skipVTables.
        /// </summary>
        internal static IRecognizerParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IRecognizerParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object without allocating or registering it, and without setting
        /// ownership. Because __OriginalVTables is filled here, any later SetupVTables call on this
        /// instance returns immediately, so the adopted object's table is never replaced.
        /// skipVTables is not read in this body.
        /// </summary>
        private protected IRecognizerParams(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at IntPtr.Zero and __OriginalVTables null; such
            // wrappers compare equal to each other.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Reads the first 8 bytes of the native object, which is its table pointer, and keeps
            // it as the only original table.
            __OriginalVTables = new void*[] { *(void**)native };
        }

        /// <summary>
        /// Allocates an 8-byte unmanaged block, marks it owned and registers it before swapping its
        /// table. Because of that order, the address already maps back to this wrapper by the time
        /// the managed table is installed.
        /// </summary>
        private protected IRecognizerParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.IRecognizerParams; in that case SetupVTables records the current table and
            // installs no managed one.
            SetupVTables(GetType().FullName == "FREngine.IRecognizerParams");
        }

        /// <summary>
        /// Takes another wrapper as the source and allocates and registers a fresh block like the
        /// default constructor. The null check runs first, so ArgumentNullException is thrown
        /// before anything is allocated or registered.
        /// </summary>
        private protected IRecognizerParams(IRecognizerParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            IntPtr __arg0 = _0.__Instance;
            *((IRecognizerParams.__Internal*) __Instance) = *((IRecognizerParams.__Internal*) __arg0);
            // Same table setup as the default constructor, applied to the newly allocated block.
            SetupVTables(GetType().FullName == "FREngine.IRecognizerParams");
        }

        /// <summary>
        /// Routes to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; each read calls GetApplication, so the subclass decides whether the same
        /// engine object is returned every time.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Like every settings property below, the getter and setter forward straight to the
        /// matching abstract Get/Put method. There is no caching or validation, so repeated reads
        /// always reach the subclass again.
        /// </summary>
        public bool OneWordPerLine
        {
            get
            {
                return GetOneWordPerLine();
            }

            set
            {
                PutOneWordPerLine(value);
            }
        }

        public bool OneLinePerBlock
        {
            get
            {
                return GetOneLinePerBlock();
            }

            set
            {
                PutOneLinePerBlock(value);
            }
        }

        public bool ProhibitSuperscript
        {
            get
            {
                return GetProhibitSuperscript();
            }

            set
            {
                PutProhibitSuperscript(value);
            }
        }

        public bool ProhibitSubscript
        {
            get
            {
                return GetProhibitSubscript();
            }

            set
            {
                PutProhibitSubscript(value);
            }
        }

        public bool ProhibitItalic
        {
            get
            {
                return GetProhibitItalic();
            }

            set
            {
                PutProhibitItalic(value);
            }
        }

        public bool ProhibitHyphenation
        {
            get
            {
                return GetProhibitHyphenation();
            }

            set
            {
                PutProhibitHyphenation(value);
            }
        }

        public bool UseBuiltInPatterns
        {
            get
            {
                return GetUseBuiltInPatterns();
            }

            set
            {
                PutUseBuiltInPatterns(value);
            }
        }

        public bool ProhibitInterblockHyphenation
        {
            get
            {
                return GetProhibitInterblockHyphenation();
            }

            set
            {
                PutProhibitInterblockHyphenation(value);
            }
        }

        /// <summary>
        /// Carries an object rather than a value; the setter hands the given reference, null
        /// included, to PutTextLanguage unchanged.
        /// </summary>
        public ITextLanguage TextLanguage
        {
            get
            {
                return GetTextLanguage();
            }

            set
            {
                PutTextLanguage(value);
            }
        }

        /// <summary>
        /// The enum value goes to PutCaseRecognitionMode as is. Out-of-range integers cast to
        /// CaseRecognitionModeEnum are not rejected here.
        /// </summary>
        public CaseRecognitionModeEnum CaseRecognitionMode
        {
            get
            {
                return GetCaseRecognitionMode();
            }

            set
            {
                PutCaseRecognitionMode(value);
            }
        }

        public FieldMarkingTypeEnum FieldMarkingType
        {
            get
            {
                return GetFieldMarkingType();
            }

            set
            {
                PutFieldMarkingType(value);
            }
        }

        /// <summary>
        /// Any int, including zero or a negative number, is passed to PutCellsCount with no range
        /// check at this level.
        /// </summary>
        public int CellsCount
        {
            get
            {
                return GetCellsCount();
            }

            set
            {
                PutCellsCount(value);
            }
        }

        /// <summary>
        /// The path string, null or empty included, is passed to PutUserPatternsFile untouched; any
        /// checking happens in the subclass.
        /// </summary>
        public string UserPatternsFile
        {
            get
            {
                return GetUserPatternsFile();
            }

            set
            {
                PutUserPatternsFile(value);
            }
        }

        public bool HighlightSuspiciousCharacters
        {
            get
            {
                return GetHighlightSuspiciousCharacters();
            }

            set
            {
                PutHighlightSuspiciousCharacters(value);
            }
        }

        public bool TrainUserPatterns
        {
            get
            {
                return GetTrainUserPatterns();
            }

            set
            {
                PutTrainUserPatterns(value);
            }
        }

        public bool SaveCharacterRecognitionVariants
        {
            get
            {
                return GetSaveCharacterRecognitionVariants();
            }

            set
            {
                PutSaveCharacterRecognitionVariants(value);
            }
        }

        public bool SaveWordRecognitionVariants
        {
            get
            {
                return GetSaveWordRecognitionVariants();
            }

            set
            {
                PutSaveWordRecognitionVariants(value);
            }
        }

        public bool ExactConfidenceCalculation
        {
            get
            {
                return GetExactConfidenceCalculation();
            }

            set
            {
                PutExactConfidenceCalculation(value);
            }
        }

        public bool SaveCharacterRegions
        {
            get
            {
                return GetSaveCharacterRegions();
            }

            set
            {
                PutSaveCharacterRegions(value);
            }
        }

        /// <summary>
        /// A plain int rather than an enum, passed through with no masking, so combining or
        /// checking the values is up to the caller and the subclass.
        /// </summary>
        public int TextTypes
        {
            get
            {
                return GetTextTypes();
            }

            set
            {
                PutTextTypes(value);
            }
        }

        public bool LowResolutionMode
        {
            get
            {
                return GetLowResolutionMode();
            }

            set
            {
                PutLowResolutionMode(value);
            }
        }

        /// <summary>
        /// Uses the three-state enum type rather than bool, so readers should compare against the
        /// enum members rather than treat the value as true or false.
        /// </summary>
        public ThreeStatePropertyValueEnum LanguageDetectionMode
        {
            get
            {
                return GetLanguageDetectionMode();
            }

            set
            {
                PutLanguageDetectionMode(value);
            }
        }

        public bool DetectTextTypesIndependently
        {
            get
            {
                return GetDetectTextTypesIndependently();
            }

            set
            {
                PutDetectTextTypesIndependently(value);
            }
        }

        /// <summary>
        /// Mode is forwarded through GetMode and PutMode like the other enum-valued settings.
        /// </summary>
        public RecognitionModeEnum Mode
        {
            get
            {
                return GetMode();
            }

            set
            {
                PutMode(value);
            }
        }

        public bool ProhibitSmallCaps
        {
            get
            {
                return GetProhibitSmallCaps();
            }

            set
            {
                PutProhibitSmallCaps(value);
            }
        }

        /// <summary>
        /// From here on, each property has an abstract getter and, where writable, a setter that a
        /// subclass must implement; the properties above are thin wrappers over these.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract bool GetOneWordPerLine();

        public abstract void PutOneWordPerLine(bool Value);

        public abstract bool GetOneLinePerBlock();

        public abstract void PutOneLinePerBlock(bool Value);

        public abstract bool GetProhibitSuperscript();

        public abstract void PutProhibitSuperscript(bool Value);

        public abstract bool GetProhibitSubscript();

        public abstract void PutProhibitSubscript(bool Value);

        public abstract bool GetProhibitItalic();

        public abstract void PutProhibitItalic(bool Value);

        public abstract bool GetProhibitHyphenation();

        public abstract void PutProhibitHyphenation(bool Value);

        public abstract bool GetUseBuiltInPatterns();

        public abstract void PutUseBuiltInPatterns(bool Value);

        public abstract bool GetProhibitInterblockHyphenation();

        public abstract void PutProhibitInterblockHyphenation(bool Value);

        public abstract ITextLanguage GetTextLanguage();

        public abstract void PutTextLanguage(ITextLanguage Value);

        public abstract CaseRecognitionModeEnum GetCaseRecognitionMode();

        public abstract void PutCaseRecognitionMode(CaseRecognitionModeEnum Value);

        public abstract FieldMarkingTypeEnum GetFieldMarkingType();

        public abstract void PutFieldMarkingType(FieldMarkingTypeEnum Value);

        public abstract int GetCellsCount();

        public abstract void PutCellsCount(int Value);

        public abstract string GetUserPatternsFile();

        public abstract void PutUserPatternsFile(string Value);

        public abstract bool GetHighlightSuspiciousCharacters();

        public abstract void PutHighlightSuspiciousCharacters(bool Value);

        /// <summary>
        /// Takes a RecognizerParams argument, a different type from this class, and has no property
        /// wrapper; callers use it directly.
        /// </summary>
        public abstract void CopyFrom(RecognizerParams From);

        public abstract void SetPredefinedTextLanguage(string Name);

        /// <summary>
        /// SaveToFile and LoadFromFile take a path string and are not exposed through properties.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns an IHandle; LoadFromMemory below takes a long parameter named HGlobal. Neither
        /// has a property wrapper.
        /// </summary>
        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract bool GetTrainUserPatterns();

        public abstract void PutTrainUserPatterns(bool Value);

        public abstract bool GetSaveCharacterRecognitionVariants();

        public abstract void PutSaveCharacterRecognitionVariants(bool Value);

        public abstract bool GetSaveWordRecognitionVariants();

        public abstract void PutSaveWordRecognitionVariants(bool Value);

        public abstract bool GetExactConfidenceCalculation();

        public abstract void PutExactConfidenceCalculation(bool Value);

        public abstract bool GetSaveCharacterRegions();

        public abstract void PutSaveCharacterRegions(bool Value);

        public abstract int GetTextTypes();

        public abstract void PutTextTypes(int Value);

        public abstract bool GetLowResolutionMode();

        public abstract void PutLowResolutionMode(bool Value);

        public abstract ThreeStatePropertyValueEnum GetLanguageDetectionMode();

        public abstract void PutLanguageDetectionMode(ThreeStatePropertyValueEnum Value);

        public abstract bool GetDetectTextTypesIndependently();

        public abstract void PutDetectTextTypesIndependently(bool Value);

        public abstract RecognitionModeEnum GetMode();

        public abstract void PutMode(RecognitionModeEnum Value);

        public abstract bool GetProhibitSmallCaps();

        public abstract void PutProhibitSmallCaps(bool Value);

        /// <summary>
        /// Static so the delegate stays reachable for the life of the process. A function pointer
        /// from GetFunctionPointerForDelegate is only usable while its delegate is alive, and this
        /// field is what keeps it alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Its signature has to match the delegate type Func_int_IntPtr_IntPtr so that SetupVTables
        /// can add it to the field above; the native instance address comes first.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Getter hooks take the result as ref bool while setter hooks take the value as plain
        /// bool, matching the two delegate types used for each pair.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetOneWordPerLineDelegateInstance;

        /// <summary>
        /// Reached through _Thunks[1], which SetupVTables places in slot 8 of the managed table.
        /// </summary>
        private static int _GetOneWordPerLineDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutOneWordPerLineDelegateInstance;

        /// <summary>
        /// Reached through _Thunks[2], which becomes slot 9 of the managed table.
        /// </summary>
        private static int _PutOneWordPerLineDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetOneLinePerBlockDelegateInstance;

        private static int _GetOneLinePerBlockDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutOneLinePerBlockDelegateInstance;

        private static int _PutOneLinePerBlockDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitSuperscriptDelegateInstance;

        private static int _GetProhibitSuperscriptDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutProhibitSuperscriptDelegateInstance;

        private static int _PutProhibitSuperscriptDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitSubscriptDelegateInstance;

        private static int _GetProhibitSubscriptDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutProhibitSubscriptDelegateInstance;

        private static int _PutProhibitSubscriptDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitItalicDelegateInstance;

        private static int _GetProhibitItalicDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutProhibitItalicDelegateInstance;

        private static int _PutProhibitItalicDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitHyphenationDelegateInstance;

        private static int _GetProhibitHyphenationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutProhibitHyphenationDelegateInstance;

        private static int _PutProhibitHyphenationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseBuiltInPatternsDelegateInstance;

        private static int _GetUseBuiltInPatternsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseBuiltInPatternsDelegateInstance;

        private static int _PutUseBuiltInPatternsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitInterblockHyphenationDelegateInstance;

        private static int _GetProhibitInterblockHyphenationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutProhibitInterblockHyphenationDelegateInstance;

        private static int _PutProhibitInterblockHyphenationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// TextLanguage crosses as an IntPtr in both directions, so the getter and setter hooks
        /// share the Func_int_IntPtr_IntPtr delegate type with the application and CopyFrom hooks.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetTextLanguageDelegateInstance;

        private static int _GetTextLanguageDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutTextLanguageDelegateInstance;

        private static int _PutTextLanguageDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CaseRecognitionModeEnumPtr _GetCaseRecognitionModeDelegateInstance;

        /// <summary>
        /// Enum-valued getters receive a raw typed pointer instead of a ref parameter, which is why
        /// the enclosing class is unsafe.
        /// </summary>
        private static int _GetCaseRecognitionModeDelegateHook(IntPtr __instance, CaseRecognitionModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CaseRecognitionModeEnum _PutCaseRecognitionModeDelegateInstance;

        private static int _PutCaseRecognitionModeDelegateHook(IntPtr __instance, CaseRecognitionModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_FieldMarkingTypeEnumPtr _GetFieldMarkingTypeDelegateInstance;

        private static int _GetFieldMarkingTypeDelegateHook(IntPtr __instance, FieldMarkingTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_FieldMarkingTypeEnum _PutFieldMarkingTypeDelegateInstance;

        private static int _PutFieldMarkingTypeDelegateHook(IntPtr __instance, FieldMarkingTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCellsCountDelegateInstance;

        private static int _GetCellsCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutCellsCountDelegateInstance;

        private static int _PutCellsCountDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// The string getter takes ref string and the setter takes string; their delegate types are
        /// the charPtrPtr and charPtr variants.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetUserPatternsFileDelegateInstance;

        private static int _GetUserPatternsFileDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutUserPatternsFileDelegateInstance;

        private static int _PutUserPatternsFileDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetHighlightSuspiciousCharactersDelegateInstance;

        private static int _GetHighlightSuspiciousCharactersDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutHighlightSuspiciousCharactersDelegateInstance;

        private static int _PutHighlightSuspiciousCharactersDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// CopyFrom's hook receives the source as an IntPtr; its pointer sits at _Thunks[29], slot
        /// 36 of the managed table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SetPredefinedTextLanguageDelegateInstance;

        private static int _SetPredefinedTextLanguageDelegateHook(IntPtr __instance, string Name)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The only hook taking a long; its pointer is _Thunks[34], slot 41.
        /// </summary>
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetTrainUserPatternsDelegateInstance;

        private static int _GetTrainUserPatternsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutTrainUserPatternsDelegateInstance;

        private static int _PutTrainUserPatternsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSaveCharacterRecognitionVariantsDelegateInstance;

        private static int _GetSaveCharacterRecognitionVariantsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSaveCharacterRecognitionVariantsDelegateInstance;

        private static int _PutSaveCharacterRecognitionVariantsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSaveWordRecognitionVariantsDelegateInstance;

        private static int _GetSaveWordRecognitionVariantsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSaveWordRecognitionVariantsDelegateInstance;

        private static int _PutSaveWordRecognitionVariantsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetExactConfidenceCalculationDelegateInstance;

        private static int _GetExactConfidenceCalculationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutExactConfidenceCalculationDelegateInstance;

        private static int _PutExactConfidenceCalculationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetSaveCharacterRegionsDelegateInstance;

        private static int _GetSaveCharacterRegionsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutSaveCharacterRegionsDelegateInstance;

        private static int _PutSaveCharacterRegionsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetTextTypesDelegateInstance;

        private static int _GetTextTypesDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutTextTypesDelegateInstance;

        private static int _PutTextTypesDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetLowResolutionModeDelegateInstance;

        private static int _GetLowResolutionModeDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutLowResolutionModeDelegateInstance;

        private static int _PutLowResolutionModeDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetLanguageDetectionModeDelegateInstance;

        private static int _GetLanguageDetectionModeDelegateHook(IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutLanguageDetectionModeDelegateInstance;

        private static int _PutLanguageDetectionModeDelegateHook(IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectTextTypesIndependentlyDelegateInstance;

        private static int _GetDetectTextTypesIndependentlyDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectTextTypesIndependentlyDelegateInstance;

        private static int _PutDetectTextTypesIndependentlyDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_RecognitionModeEnumPtr _GetModeDelegateInstance;

        private static int _GetModeDelegateHook(IntPtr __instance, RecognitionModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_RecognitionModeEnum _PutModeDelegateInstance;

        private static int _PutModeDelegateHook(IntPtr __instance, RecognitionModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetProhibitSmallCapsDelegateInstance;

        private static int _GetProhibitSmallCapsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Last hook in the order; its pointer is _Thunks[56], which lands in slot 63, the final
        /// slot of the 64-slot managed table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutProhibitSmallCapsDelegateInstance;

        private static int _PutProhibitSmallCapsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Replaces the native object's table pointer with the shared managed table, so the native
        /// side calls into the static hooks. On the first call it records the current table and,
        /// unless destructorOnly is set, builds the thunks and the managed table if they do not
        /// exist yet. It then writes the managed table's address into the instance's first 8 bytes.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Guard that makes the swap happen at most once per instance, and that skips it for
            // wrappers built from an existing pointer, since those already set this field.
            if (__OriginalVTables != null)
                return;
            // Must run before the overwrite at the end of this method, or the pointer to the table
            // in place before the swap would be lost.
            __OriginalVTables = new void*[] { *(void**)__Instance };
            // When true, the original table is recorded but the instance keeps pointing at it.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // _Thunks is static, so only the first instance to reach this point builds it. Later
            // instances reuse the same 57 pointers.
            if (_Thunks == null)
            {
                // 57 entries, one per hook. Index k is copied to slot k + 7 of the managed table,
                // so the order here must follow the native slot order.
                _Thunks = new void*[57];
                // += onto the still-null static field yields a delegate that calls just this hook,
                // and the field then keeps it alive.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Index 0 here ends up in slot 7, the first slot after the 7 copied ones.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetOneWordPerLineDelegateInstance += _GetOneWordPerLineDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetOneWordPerLineDelegateInstance).ToPointer();
                _PutOneWordPerLineDelegateInstance += _PutOneWordPerLineDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutOneWordPerLineDelegateInstance).ToPointer();
                _GetOneLinePerBlockDelegateInstance += _GetOneLinePerBlockDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetOneLinePerBlockDelegateInstance).ToPointer();
                _PutOneLinePerBlockDelegateInstance += _PutOneLinePerBlockDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutOneLinePerBlockDelegateInstance).ToPointer();
                _GetProhibitSuperscriptDelegateInstance += _GetProhibitSuperscriptDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetProhibitSuperscriptDelegateInstance).ToPointer();
                _PutProhibitSuperscriptDelegateInstance += _PutProhibitSuperscriptDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutProhibitSuperscriptDelegateInstance).ToPointer();
                _GetProhibitSubscriptDelegateInstance += _GetProhibitSubscriptDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetProhibitSubscriptDelegateInstance).ToPointer();
                _PutProhibitSubscriptDelegateInstance += _PutProhibitSubscriptDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutProhibitSubscriptDelegateInstance).ToPointer();
                _GetProhibitItalicDelegateInstance += _GetProhibitItalicDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetProhibitItalicDelegateInstance).ToPointer();
                _PutProhibitItalicDelegateInstance += _PutProhibitItalicDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutProhibitItalicDelegateInstance).ToPointer();
                _GetProhibitHyphenationDelegateInstance += _GetProhibitHyphenationDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetProhibitHyphenationDelegateInstance).ToPointer();
                _PutProhibitHyphenationDelegateInstance += _PutProhibitHyphenationDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutProhibitHyphenationDelegateInstance).ToPointer();
                _GetUseBuiltInPatternsDelegateInstance += _GetUseBuiltInPatternsDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetUseBuiltInPatternsDelegateInstance).ToPointer();
                _PutUseBuiltInPatternsDelegateInstance += _PutUseBuiltInPatternsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutUseBuiltInPatternsDelegateInstance).ToPointer();
                _GetProhibitInterblockHyphenationDelegateInstance += _GetProhibitInterblockHyphenationDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetProhibitInterblockHyphenationDelegateInstance).ToPointer();
                _PutProhibitInterblockHyphenationDelegateInstance += _PutProhibitInterblockHyphenationDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutProhibitInterblockHyphenationDelegateInstance).ToPointer();
                // Worked example: GetTextLanguage is index 17, so the native side reaches it
                // through slot 17 + 7 = 24 of the managed table.
                _GetTextLanguageDelegateInstance += _GetTextLanguageDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetTextLanguageDelegateInstance).ToPointer();
                _PutTextLanguageDelegateInstance += _PutTextLanguageDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutTextLanguageDelegateInstance).ToPointer();
                _GetCaseRecognitionModeDelegateInstance += _GetCaseRecognitionModeDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetCaseRecognitionModeDelegateInstance).ToPointer();
                _PutCaseRecognitionModeDelegateInstance += _PutCaseRecognitionModeDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_PutCaseRecognitionModeDelegateInstance).ToPointer();
                _GetFieldMarkingTypeDelegateInstance += _GetFieldMarkingTypeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetFieldMarkingTypeDelegateInstance).ToPointer();
                _PutFieldMarkingTypeDelegateInstance += _PutFieldMarkingTypeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_PutFieldMarkingTypeDelegateInstance).ToPointer();
                _GetCellsCountDelegateInstance += _GetCellsCountDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetCellsCountDelegateInstance).ToPointer();
                _PutCellsCountDelegateInstance += _PutCellsCountDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_PutCellsCountDelegateInstance).ToPointer();
                _GetUserPatternsFileDelegateInstance += _GetUserPatternsFileDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetUserPatternsFileDelegateInstance).ToPointer();
                _PutUserPatternsFileDelegateInstance += _PutUserPatternsFileDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_PutUserPatternsFileDelegateInstance).ToPointer();
                _GetHighlightSuspiciousCharactersDelegateInstance += _GetHighlightSuspiciousCharactersDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_GetHighlightSuspiciousCharactersDelegateInstance).ToPointer();
                _PutHighlightSuspiciousCharactersDelegateInstance += _PutHighlightSuspiciousCharactersDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_PutHighlightSuspiciousCharactersDelegateInstance).ToPointer();
                // Indices 29 to 34 cover the methods without property wrappers: CopyFrom,
                // SetPredefinedTextLanguage, SaveToFile, LoadFromFile, SaveToMemory and
                // LoadFromMemory.
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SetPredefinedTextLanguageDelegateInstance += _SetPredefinedTextLanguageDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_SetPredefinedTextLanguageDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetTrainUserPatternsDelegateInstance += _GetTrainUserPatternsDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetTrainUserPatternsDelegateInstance).ToPointer();
                _PutTrainUserPatternsDelegateInstance += _PutTrainUserPatternsDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_PutTrainUserPatternsDelegateInstance).ToPointer();
                _GetSaveCharacterRecognitionVariantsDelegateInstance += _GetSaveCharacterRecognitionVariantsDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_GetSaveCharacterRecognitionVariantsDelegateInstance).ToPointer();
                _PutSaveCharacterRecognitionVariantsDelegateInstance += _PutSaveCharacterRecognitionVariantsDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_PutSaveCharacterRecognitionVariantsDelegateInstance).ToPointer();
                _GetSaveWordRecognitionVariantsDelegateInstance += _GetSaveWordRecognitionVariantsDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetSaveWordRecognitionVariantsDelegateInstance).ToPointer();
                _PutSaveWordRecognitionVariantsDelegateInstance += _PutSaveWordRecognitionVariantsDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_PutSaveWordRecognitionVariantsDelegateInstance).ToPointer();
                _GetExactConfidenceCalculationDelegateInstance += _GetExactConfidenceCalculationDelegateHook;
                _Thunks[41] = Marshal.GetFunctionPointerForDelegate(_GetExactConfidenceCalculationDelegateInstance).ToPointer();
                _PutExactConfidenceCalculationDelegateInstance += _PutExactConfidenceCalculationDelegateHook;
                _Thunks[42] = Marshal.GetFunctionPointerForDelegate(_PutExactConfidenceCalculationDelegateInstance).ToPointer();
                _GetSaveCharacterRegionsDelegateInstance += _GetSaveCharacterRegionsDelegateHook;
                _Thunks[43] = Marshal.GetFunctionPointerForDelegate(_GetSaveCharacterRegionsDelegateInstance).ToPointer();
                _PutSaveCharacterRegionsDelegateInstance += _PutSaveCharacterRegionsDelegateHook;
                _Thunks[44] = Marshal.GetFunctionPointerForDelegate(_PutSaveCharacterRegionsDelegateInstance).ToPointer();
                _GetTextTypesDelegateInstance += _GetTextTypesDelegateHook;
                _Thunks[45] = Marshal.GetFunctionPointerForDelegate(_GetTextTypesDelegateInstance).ToPointer();
                _PutTextTypesDelegateInstance += _PutTextTypesDelegateHook;
                _Thunks[46] = Marshal.GetFunctionPointerForDelegate(_PutTextTypesDelegateInstance).ToPointer();
                _GetLowResolutionModeDelegateInstance += _GetLowResolutionModeDelegateHook;
                _Thunks[47] = Marshal.GetFunctionPointerForDelegate(_GetLowResolutionModeDelegateInstance).ToPointer();
                _PutLowResolutionModeDelegateInstance += _PutLowResolutionModeDelegateHook;
                _Thunks[48] = Marshal.GetFunctionPointerForDelegate(_PutLowResolutionModeDelegateInstance).ToPointer();
                _GetLanguageDetectionModeDelegateInstance += _GetLanguageDetectionModeDelegateHook;
                _Thunks[49] = Marshal.GetFunctionPointerForDelegate(_GetLanguageDetectionModeDelegateInstance).ToPointer();
                _PutLanguageDetectionModeDelegateInstance += _PutLanguageDetectionModeDelegateHook;
                _Thunks[50] = Marshal.GetFunctionPointerForDelegate(_PutLanguageDetectionModeDelegateInstance).ToPointer();
                _GetDetectTextTypesIndependentlyDelegateInstance += _GetDetectTextTypesIndependentlyDelegateHook;
                _Thunks[51] = Marshal.GetFunctionPointerForDelegate(_GetDetectTextTypesIndependentlyDelegateInstance).ToPointer();
                _PutDetectTextTypesIndependentlyDelegateInstance += _PutDetectTextTypesIndependentlyDelegateHook;
                _Thunks[52] = Marshal.GetFunctionPointerForDelegate(_PutDetectTextTypesIndependentlyDelegateInstance).ToPointer();
                _GetModeDelegateInstance += _GetModeDelegateHook;
                _Thunks[53] = Marshal.GetFunctionPointerForDelegate(_GetModeDelegateInstance).ToPointer();
                _PutModeDelegateInstance += _PutModeDelegateHook;
                _Thunks[54] = Marshal.GetFunctionPointerForDelegate(_PutModeDelegateInstance).ToPointer();
                _GetProhibitSmallCapsDelegateInstance += _GetProhibitSmallCapsDelegateHook;
                _Thunks[55] = Marshal.GetFunctionPointerForDelegate(_GetProhibitSmallCapsDelegateInstance).ToPointer();
                _PutProhibitSmallCapsDelegateInstance += _PutProhibitSmallCapsDelegateHook;
                // Final entry, index 56, fills slot 63.
                _Thunks[56] = Marshal.GetFunctionPointerForDelegate(_PutProhibitSmallCapsDelegateInstance).ToPointer();
            }

            // The managed table is also static and built once. Every instance set up afterwards
            // points at this same block, and the assignment after this block performs that
            // overwrite for the current instance.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 512 bytes hold 64 pointers of 8 bytes each, exactly 7 copied slots plus 57
                // thunks. Adding a hook without enlarging this block would write past its end.
                var vfptr0 = (void**) Marshal.AllocHGlobal(512).ToPointer();

                __ManagedVTables[0] = vfptr0;
                // Copies the first 7 slots from the table of the instance that first reaches this
                // point; later instances share these copied entries.
                for (int j = 0; j < 7; ++j)
                    vfptr0[j] = ((void**)(*(void**) __Instance))[j];
                // Places thunk j at slot j + 7, so thunk 0 lands in slot 7 and thunk 56 lands in
                // slot 63.
                for (int j = 0; j < 57; ++j)
                    vfptr0[j + 7] = _Thunks[j];
            }

            }
            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// One-element array holding the shared managed table block; it is null until the first
        /// full SetupVTables run.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 57 hooks, shared by all instances and filled in the same order
        /// as the hook delegates.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Two nulls are equal, and a null and a non-null are not. Otherwise two wrappers are equal
        /// when they point at the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IRecognizerParams obj1, IRecognizerParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // Reached only when at least one side is non-null, so a differing null state means
            // exactly one side is null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Both are non-null here, so dereferencing is safe. Two wrappers built from a null
            // pointer both hold IntPtr.Zero and compare equal.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Negation of == so the two operators always agree.
        /// </summary>
        public static bool operator!=(IRecognizerParams obj1, IRecognizerParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null or an object of any other type gives false; otherwise the result is that of the
        /// == operator, so Equals matches the operators.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            var __obj1 = obj as IRecognizerParams;
            return !ReferenceEquals(__obj1, null) && __obj1 == this;
        }

        /// <summary>
        /// Hashes the same native address that equality compares, so equal wrappers always get
        /// equal hash codes and work as dictionary keys.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
