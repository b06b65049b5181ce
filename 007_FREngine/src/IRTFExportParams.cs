/*
 * Wraps a native RTF-export settings object in an abstract managed class whose public properties
 * all forward to abstract Get/Put methods, so a derived type supplies every actual behaviour.
 * There are two ways to get an instance: __CreateInstance wraps an existing native pointer, or an
 * allocating constructor reserves an 8-byte native block, records it in the shared
 * NativeToManagedMap and patches its virtual table. SetupVTables builds two things the first time
 * it runs and shares them with every later instance: 49 function pointers made from static
 * delegates, and a 56-slot table that keeps the first seven native slots and sends the rest to
 * those pointers. It then writes that table's address into the object's first word. Equality and
 * hashing go by the native address, so two wrappers around one native object compare equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using System.Collections.Concurrent;
using FREngine;

namespace FREngine
{
    #region Dependant Types

    // <summary>
    // Size -- 8 (8), Align -- 8 (8)
    // </summary>
    public unsafe abstract partial class IRTFExportParams : global::System.IDisposable
    {
        /// <summary>
        /// <para>Size -- 8 (8), Align -- 8 (8)</para>
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The struct's only field is the pointer at offset 0 of the native object.
            /// SetupVTables reads it to find the native virtual table and then overwrites it with
            /// the managed one.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor that the FREngine library exports under its
            /// decorated C++ name. It receives the address of the memory to initialise, uses the
            /// Cdecl convention and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRTFExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor: the first pointer is the object being built and
            /// the second is the source. Both must address memory laid out like __Internal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRTFExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the virtual table pointer the object had before SetupVTables replaced it. A
        /// non-null value also tells SetupVTables that this instance has already been handled, so
        /// it returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when this wrapper allocated the native block itself, which happens in the two
        /// allocating constructors. The constructor that wraps a given pointer leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// Address of the native object; it stays IntPtr.Zero when the wrapping constructor
        /// receives null. Equality and hashing are based on this value, and only this class and its
        /// derived types in the same assembly can set it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Static, thread-safe map from native addresses to wrappers, shared by all instances. The
        /// allocating constructors add themselves here, so a native pointer seen later can be
        /// looked up to find its managed object.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IRTFExportParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IRTFExportParams>();

        /// <summary>
        /// Because this class is abstract, a native pointer is wrapped in the concrete
        /// IRTFExportParamsInternal type. Each call builds a new wrapper without checking
        /// NativeToManagedMap, so two calls for the same pointer give two objects that still
        /// compare equal under operator==.
        /// </summary>
        internal static IRTFExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IRTFExportParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// This overload passes the 8-byte struct by value to IRTFExportParamsInternal's
        /// constructor, instead of passing a pointer to it.
        /// </summary>
        internal static IRTFExportParams __CreateInstance(IRTFExportParams.__Internal native, bool skipVTables = false)
        {
            return new IRTFExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps memory that belongs to someone else: it allocates nothing, adds nothing to
        /// NativeToManagedMap and does not patch the virtual table.
        /// </summary>
        private protected IRTFExportParams(void* native, bool skipVTables = false)
        {
            // With a null pointer the wrapper stays empty: __Instance remains zero and
            // __OriginalVTables remains null.
            if (native == null)
                return;
            // The wrapper now refers to the caller's native object directly, so that object must
            // stay alive for as long as this wrapper is used.
            __Instance = new global::System.IntPtr(native);
            // Saves the object's current table pointer. Because __OriginalVTables is now set, any
            // later SetupVTables call returns immediately and this native object keeps its own
            // table.
            __OriginalVTables = new void*[] { (void*) ((long*) __Instance)[0]};
        }

        /// <summary>
        /// Allocating constructor for derived types: it creates a fresh native block, takes
        /// ownership of it, registers it and installs the managed virtual table.
        /// </summary>
        private protected IRTFExportParams()
        {
            // 8 bytes matches __Internal's declared size, which is exactly enough for the one
            // table pointer that SetupVTables reads and then replaces.
            __Instance = Marshal.AllocHGlobal(8);
            // Marks that this wrapper, not the caller, allocated the block.
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables runs, so the address can already be looked
            // up while the table is being patched.
            NativeToManagedMap[__Instance] = this;
            // The argument is true only when the runtime type's full name is exactly
            // FREngine.IRTFExportParams. A derived type with any other name passes false, so the
            // full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IRTFExportParams");
        }

        /// <summary>
        /// Copy-style constructor: it allocates, owns and registers a new block exactly as the
        /// parameterless constructor does, and it requires a non-null source.
        /// </summary>
        private protected IRTFExportParams(FREngine.IRTFExportParams _0)
        {
            // Rejects a null source before its __Instance is read below. The exception
            // message names the C++ reference rule.
            if ((object) _0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // Same 8-byte allocation as the parameterless constructor; the source's native memory
            // is not shared with the new block.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IRTFExportParams.__Internal*) __Instance) = *((IRTFExportParams.__Internal*) __arg0);
            // Same destructorOnly rule as the parameterless constructor: any derived type with a
            // different full name gets the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IRTFExportParams");
        }

        /// <summary>
        /// The abstract methods are declared in the same order as the _Thunks indices in
        /// SetupVTables, with GetApplication at index 0. Keep the two in step when adding or moving
        /// a member.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// Each Get/Put pair backs one read-write property further down. A derived type must
        /// implement both methods, because the property calls them on every access.
        /// </summary>
        public abstract bool GetKeepLines();
        public abstract void PutKeepLines(bool Value);

        public abstract bool GetWritePictures();
        public abstract void PutWritePictures(bool Value);

        public abstract bool GetRemoveSoftHyphens();
        public abstract void PutRemoveSoftHyphens(bool Value);

        public abstract bool GetHighlightErrorsWithTextColor();
        public abstract void PutHighlightErrorsWithTextColor(bool Value);

        public abstract bool GetHighlightErrorsWithBackgroundColor();
        public abstract void PutHighlightErrorsWithBackgroundColor(bool Value);

        /// <summary>
        /// Page synthesis mode is an enum that passes through unchanged; this class applies no
        /// checks or defaults.
        /// </summary>
        public abstract FREngine.RTFPageSynthesisModeEnum GetPageSynthesisMode();
        public abstract void PutPageSynthesisMode(FREngine.RTFPageSynthesisModeEnum Value);

        /// <summary>
        /// Colours are plain ints; this class passes them through without checking or converting
        /// them.
        /// </summary>
        public abstract int GetErrorTextColor();
        public abstract void PutErrorTextColor(int Value);

        public abstract int GetErrorBackgroundColor();
        public abstract void PutErrorBackgroundColor(int Value);

        /// <summary>
        /// Has no Put counterpart, so PaperSizeParams is a read-only property. The same applies to
        /// Application, PictureExportParams and MetaDataWritingParams.
        /// </summary>
        public abstract FREngine.PaperSizeParams GetPaperSizeParams();

        /// <summary>
        /// The source is typed as RTFExportParams, not as this abstract class, so callers must pass
        /// that type.
        /// </summary>
        public abstract void CopyFrom(FREngine.RTFExportParams From);

        /// <summary>
        /// The persistence methods, from here through LoadFromXML, have no property wrappers;
        /// callers invoke them directly. Their thunk indices run from 19 to 24.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns an IHandle object, whereas LoadFromMemory takes a plain 64-bit value.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();

        /// <summary>
        /// The argument is a raw 64-bit integer and is not checked here.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        public abstract FREngine.PageOrientationEnum GetPageOrientation();
        public abstract void PutPageOrientation(FREngine.PageOrientationEnum Value);

        public abstract bool GetKeepTextColor();
        public abstract void PutKeepTextColor(bool Value);

        public abstract FREngine.BackgroundColorModeEnum GetBackgroundColorMode();
        public abstract void PutBackgroundColorMode(FREngine.BackgroundColorModeEnum Value);

        public abstract bool GetWriteRunningTitles();
        public abstract void PutWriteRunningTitles(bool Value);

        public abstract bool GetFilterSeparators();
        public abstract void PutFilterSeparators(bool Value);

        public abstract bool GetUseDocumentStructure();
        public abstract void PutUseDocumentStructure(bool Value);

        public abstract FREngine.PictureExportParams GetPictureExportParams();

        public abstract FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams();

        /// <summary>
        /// Uses ThreeStatePropertyValueEnum instead of bool, so the property has more than an
        /// on/off setting.
        /// </summary>
        public abstract FREngine.ThreeStatePropertyValueEnum GetKeepPageBreaks();
        public abstract void PutKeepPageBreaks(FREngine.ThreeStatePropertyValueEnum Value);

        public abstract bool GetIncreasePaperSizeToFitContent();
        public abstract void PutIncreasePaperSizeToFitContent(bool Value);

        /// <summary>
        /// Margins are exchanged as an IPageMargins object. UseCustomPageMargins below is a
        /// separate flag with its own Get/Put pair.
        /// </summary>
        public abstract FREngine.IPageMargins GetPageMargins();
        public abstract void PutPageMargins(FREngine.IPageMargins Value);

        public abstract bool GetUseCustomPageMargins();
        public abstract void PutUseCustomPageMargins(bool Value);

        public abstract bool GetWriteSpaceAtCJTLineBreaks();
        public abstract void PutWriteSpaceAtCJTLineBreaks(bool Value);

        /// <summary>
        /// Virtual so derived types can extend disposal; the actual cleanup happens in the
        /// Dispose(bool) overload that this method calls with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only and not cached: every read calls GetApplication again.
        /// </summary>
        public FREngine.IEngine Application => GetApplication();
        /// <summary>
        /// Every property from here on follows the same pattern. The getter and setter call the
        /// abstract pair on each access and keep no managed copy, so a value read straight after a
        /// write is whatever the derived implementation returns.
        /// </summary>
        public bool KeepLines
        {
            get => GetKeepLines();
            set => PutKeepLines(value);
        }
        public bool WritePictures
        {
            get => GetWritePictures();
            set => PutWritePictures(value);
        }
        public bool RemoveSoftHyphens
        {
            get => GetRemoveSoftHyphens();
            set => PutRemoveSoftHyphens(value);
        }
        public bool HighlightErrorsWithTextColor
        {
            get => GetHighlightErrorsWithTextColor();
            set => PutHighlightErrorsWithTextColor(value);
        }
        public bool HighlightErrorsWithBackgroundColor
        {
            get => GetHighlightErrorsWithBackgroundColor();
            set => PutHighlightErrorsWithBackgroundColor(value);
        }
        public FREngine.RTFPageSynthesisModeEnum PageSynthesisMode
        {
            get => GetPageSynthesisMode();
            set => PutPageSynthesisMode(value);
        }
        /// <summary>
        /// The int is passed straight to PutErrorTextColor; no range or format check happens at
        /// this level.
        /// </summary>
        public int ErrorTextColor
        {
            get => GetErrorTextColor();
            set => PutErrorTextColor(value);
        }
        public int ErrorBackgroundColor
        {
            get => GetErrorBackgroundColor();
            set => PutErrorBackgroundColor(value);
        }
        /// <summary>
        /// Read-only: each access returns whatever GetPaperSizeParams gives at that moment.
        /// </summary>
        public FREngine.PaperSizeParams PaperSizeParams => GetPaperSizeParams();
        public FREngine.PageOrientationEnum PageOrientation
        {
            get => GetPageOrientation();
            set => PutPageOrientation(value);
        }
        public bool KeepTextColor
        {
            get => GetKeepTextColor();
            set => PutKeepTextColor(value);
        }
        public FREngine.BackgroundColorModeEnum BackgroundColorMode
        {
            get => GetBackgroundColorMode();
            set => PutBackgroundColorMode(value);
        }
        public bool WriteRunningTitles
        {
            get => GetWriteRunningTitles();
            set => PutWriteRunningTitles(value);
        }
        public bool FilterSeparators
        {
            get => GetFilterSeparators();
            set => PutFilterSeparators(value);
        }
        public bool UseDocumentStructure
        {
            get => GetUseDocumentStructure();
            set => PutUseDocumentStructure(value);
        }
        /// <summary>
        /// Both this property and MetaDataWritingParams are read-only and call their getter on
        /// every read.
        /// </summary>
        public FREngine.PictureExportParams PictureExportParams => GetPictureExportParams();
        public FREngine.DocumentContentInfoWritingParams MetaDataWritingParams => GetMetaDataWritingParams();
        /// <summary>
        /// A three-state value rather than a bool; whatever the enum holds is passed through as is.
        /// </summary>
        public FREngine.ThreeStatePropertyValueEnum KeepPageBreaks
        {
            get => GetKeepPageBreaks();
            set => PutKeepPageBreaks(value);
        }
        public bool IncreasePaperSizeToFitContent
        {
            get => GetIncreasePaperSizeToFitContent();
            set => PutIncreasePaperSizeToFitContent(value);
        }
        /// <summary>
        /// The setter hands the object to PutPageMargins, and the getter asks GetPageMargins again
        /// on every read.
        /// </summary>
        public FREngine.IPageMargins PageMargins
        {
            get => GetPageMargins();
            set => PutPageMargins(value);
        }
        public bool UseCustomPageMargins
        {
            get => GetUseCustomPageMargins();
            set => PutUseCustomPageMargins(value);
        }
        public bool WriteSpaceAtCJTLineBreaks
        {
            get => GetWriteSpaceAtCJTLineBreaks();
            set => PutWriteSpaceAtCJTLineBreaks(value);
        }

        #region Virtual table interop

        /// <summary>
        /// Each delegate is kept in a static field because native code calls it through a raw
        /// function pointer. If nothing held a reference, the garbage collector could reclaim it
        /// while that pointer is still in the table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook's signature matches one native table slot. The instance pointer comes first,
        /// then the result location or the new value, and the hook returns an int.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Getters that return a bool take the result location as ref bool, which matches the
        /// boolPtr delegate type.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepLinesDelegateInstance;

        private static int _GetKeepLinesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Setters receive the new value directly instead of through a pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutKeepLinesDelegateInstance;

        private static int _PutKeepLinesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWritePicturesDelegateInstance;

        private static int _GetWritePicturesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWritePicturesDelegateInstance;

        private static int _PutWritePicturesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetRemoveSoftHyphensDelegateInstance;

        private static int _GetRemoveSoftHyphensDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutRemoveSoftHyphensDelegateInstance;

        private static int _PutRemoveSoftHyphensDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetHighlightErrorsWithTextColorDelegateInstance;

        private static int _GetHighlightErrorsWithTextColorDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutHighlightErrorsWithTextColorDelegateInstance;

        private static int _PutHighlightErrorsWithTextColorDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetHighlightErrorsWithBackgroundColorDelegateInstance;

        private static int _GetHighlightErrorsWithBackgroundColorDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutHighlightErrorsWithBackgroundColorDelegateInstance;

        private static int _PutHighlightErrorsWithBackgroundColorDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Getters that return an enum take a typed pointer to the result instead of a ref
        /// parameter.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnumPtr _GetPageSynthesisModeDelegateInstance;

        private static int _GetPageSynthesisModeDelegateHook(global::System.IntPtr __instance, FREngine.RTFPageSynthesisModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_RTFPageSynthesisModeEnum _PutPageSynthesisModeDelegateInstance;

        private static int _PutPageSynthesisModeDelegateHook(global::System.IntPtr __instance, FREngine.RTFPageSynthesisModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Getters that return an int take an int* result location; the matching Put hook takes the
        /// value itself.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetErrorTextColorDelegateInstance;

        private static int _GetErrorTextColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutErrorTextColorDelegateInstance;

        private static int _PutErrorTextColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetErrorBackgroundColorDelegateInstance;

        private static int _GetErrorBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutErrorBackgroundColorDelegateInstance;

        private static int _PutErrorBackgroundColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Getters that return an object, such as PaperSizeParams, PictureExportParams,
        /// MetaDataWritingParams and PageMargins, take the result location as a raw IntPtr.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetPaperSizeParamsDelegateInstance;

        private static int _GetPaperSizeParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The CopyFrom source arrives as a raw pointer, not as a managed wrapper.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// SaveToFile, LoadFromFile, SaveToXML and LoadFromXML all use the same delegate type,
        /// Func_int_IntPtr_charPtr, and each receives its path as a string.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// The SaveToMemory result location is a raw IntPtr, the same shape used for the
        /// object-valued getters.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// LoadFromMemory's argument crosses as a 64-bit long, matching the public method's
        /// parameter.
        /// </summary>
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        private static int _SaveToXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        private static int _LoadFromXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr _GetPageOrientationDelegateInstance;

        private static int _GetPageOrientationDelegateHook(global::System.IntPtr __instance, FREngine.PageOrientationEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum _PutPageOrientationDelegateInstance;

        private static int _PutPageOrientationDelegateHook(global::System.IntPtr __instance, FREngine.PageOrientationEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepTextColorDelegateInstance;

        private static int _GetKeepTextColorDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutKeepTextColorDelegateInstance;

        private static int _PutKeepTextColorDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr _GetBackgroundColorModeDelegateInstance;

        private static int _GetBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.BackgroundColorModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum _PutBackgroundColorModeDelegateInstance;

        private static int _PutBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.BackgroundColorModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;

        private static int _GetWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;

        private static int _PutWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetFilterSeparatorsDelegateInstance;

        private static int _GetFilterSeparatorsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutFilterSeparatorsDelegateInstance;

        private static int _PutFilterSeparatorsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseDocumentStructureDelegateInstance;

        private static int _GetUseDocumentStructureDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseDocumentStructureDelegateInstance;

        private static int _PutUseDocumentStructureDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPictureExportParamsDelegateInstance;

        private static int _GetPictureExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;

        private static int _GetMetaDataWritingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetKeepPageBreaksDelegateInstance;

        private static int _GetKeepPageBreaksDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutKeepPageBreaksDelegateInstance;

        private static int _PutKeepPageBreaksDelegateHook(global::System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIncreasePaperSizeToFitContentDelegateInstance;

        private static int _GetIncreasePaperSizeToFitContentDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutIncreasePaperSizeToFitContentDelegateInstance;

        private static int _PutIncreasePaperSizeToFitContentDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetPageMarginsDelegateInstance;

        private static int _GetPageMarginsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// PutPageMargins receives the margins object as a raw IntPtr, unlike the bool and enum
        /// setters, which receive values.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _PutPageMarginsDelegateInstance;

        private static int _PutPageMarginsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetUseCustomPageMarginsDelegateInstance;

        private static int _GetUseCustomPageMarginsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutUseCustomPageMarginsDelegateInstance;

        private static int _PutUseCustomPageMarginsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteSpaceAtCJTLineBreaksDelegateInstance;

        private static int _GetWriteSpaceAtCJTLineBreaksDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteSpaceAtCJTLineBreaksDelegateInstance;

        private static int _PutWriteSpaceAtCJTLineBreaksDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// One managed table is shared by every patched instance. Each patched object stores its
        /// address in its first word, so the table must stay allocated for as long as any of those
        /// objects is in use.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 49 hooks, shared by all instances. Index i holds the hook for
        /// the i-th abstract method in declaration order.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Replaces this object's table pointer with the shared managed table. The original pointer
        /// is recorded first, and the method runs at most once per instance.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Leaves instances whose original table has already been recorded unchanged, including
            // wrappers made from an existing pointer.
            if (__OriginalVTables != null)
                return;

            // Records the original table before the final write replaces it. The first seven
            // entries of the managed table are copied from this same native table.
            __OriginalVTables = new void*[] { (void*) ((long*) __Instance)[0]};

            // In destructor-only mode the original is recorded but the object keeps its native
            // table.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // The thunks are created the first time any instance reaches this point and are then
            // reused; they never depend on the instance.
            if (_Thunks == null)
            {
                // 49 is the number of hooks, GetApplication through PutWriteSpaceAtCJTLineBreaks.
                // Every index assigned below must stay within 0 to 48.
                _Thunks = new void*[49];
                // Using += on a field that is still null just stores a delegate for the hook, and
                // the static field keeps that delegate reachable.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Turns the delegate into a native-callable pointer; index 0 ends up in the table
                // slot at byte offset 56.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetKeepLinesDelegateInstance += _GetKeepLinesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetKeepLinesDelegateInstance).ToPointer();
                _PutKeepLinesDelegateInstance += _PutKeepLinesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutKeepLinesDelegateInstance).ToPointer();
                _GetWritePicturesDelegateInstance += _GetWritePicturesDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetWritePicturesDelegateInstance).ToPointer();
                _PutWritePicturesDelegateInstance += _PutWritePicturesDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutWritePicturesDelegateInstance).ToPointer();
                _GetRemoveSoftHyphensDelegateInstance += _GetRemoveSoftHyphensDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetRemoveSoftHyphensDelegateInstance).ToPointer();
                _PutRemoveSoftHyphensDelegateInstance += _PutRemoveSoftHyphensDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutRemoveSoftHyphensDelegateInstance).ToPointer();
                _GetHighlightErrorsWithTextColorDelegateInstance += _GetHighlightErrorsWithTextColorDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetHighlightErrorsWithTextColorDelegateInstance).ToPointer();
                _PutHighlightErrorsWithTextColorDelegateInstance += _PutHighlightErrorsWithTextColorDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutHighlightErrorsWithTextColorDelegateInstance).ToPointer();
                _GetHighlightErrorsWithBackgroundColorDelegateInstance += _GetHighlightErrorsWithBackgroundColorDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetHighlightErrorsWithBackgroundColorDelegateInstance).ToPointer();
                _PutHighlightErrorsWithBackgroundColorDelegateInstance += _PutHighlightErrorsWithBackgroundColorDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutHighlightErrorsWithBackgroundColorDelegateInstance).ToPointer();
                _GetPageSynthesisModeDelegateInstance += _GetPageSynthesisModeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetPageSynthesisModeDelegateInstance).ToPointer();
                _PutPageSynthesisModeDelegateInstance += _PutPageSynthesisModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutPageSynthesisModeDelegateInstance).ToPointer();
                _GetErrorTextColorDelegateInstance += _GetErrorTextColorDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetErrorTextColorDelegateInstance).ToPointer();
                _PutErrorTextColorDelegateInstance += _PutErrorTextColorDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutErrorTextColorDelegateInstance).ToPointer();
                _GetErrorBackgroundColorDelegateInstance += _GetErrorBackgroundColorDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetErrorBackgroundColorDelegateInstance).ToPointer();
                _PutErrorBackgroundColorDelegateInstance += _PutErrorBackgroundColorDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutErrorBackgroundColorDelegateInstance).ToPointer();
                _GetPaperSizeParamsDelegateInstance += _GetPaperSizeParamsDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeParamsDelegateInstance).ToPointer();
                // Indices 18 to 24 are the seven non-property methods, CopyFrom through
                // LoadFromXML, placed between GetPaperSizeParams at 17 and GetPageOrientation at
                // 25.
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
                _GetPageOrientationDelegateInstance += _GetPageOrientationDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetPageOrientationDelegateInstance).ToPointer();
                _PutPageOrientationDelegateInstance += _PutPageOrientationDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_PutPageOrientationDelegateInstance).ToPointer();
                _GetKeepTextColorDelegateInstance += _GetKeepTextColorDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_GetKeepTextColorDelegateInstance).ToPointer();
                _PutKeepTextColorDelegateInstance += _PutKeepTextColorDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_PutKeepTextColorDelegateInstance).ToPointer();
                _GetBackgroundColorModeDelegateInstance += _GetBackgroundColorModeDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorModeDelegateInstance).ToPointer();
                _PutBackgroundColorModeDelegateInstance += _PutBackgroundColorModeDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorModeDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
                _GetFilterSeparatorsDelegateInstance += _GetFilterSeparatorsDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetFilterSeparatorsDelegateInstance).ToPointer();
                _PutFilterSeparatorsDelegateInstance += _PutFilterSeparatorsDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_PutFilterSeparatorsDelegateInstance).ToPointer();
                _GetUseDocumentStructureDelegateInstance += _GetUseDocumentStructureDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetUseDocumentStructureDelegateInstance).ToPointer();
                _PutUseDocumentStructureDelegateInstance += _PutUseDocumentStructureDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_PutUseDocumentStructureDelegateInstance).ToPointer();
                // GetPictureExportParams at 37 and GetMetaDataWritingParams at 38 have no setters,
                // so from here on the Get/Put pairs start at odd indices, for example 39 and 40
                // for KeepPageBreaks.
                _GetPictureExportParamsDelegateInstance += _GetPictureExportParamsDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_GetPictureExportParamsDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _GetKeepPageBreaksDelegateInstance += _GetKeepPageBreaksDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetKeepPageBreaksDelegateInstance).ToPointer();
                _PutKeepPageBreaksDelegateInstance += _PutKeepPageBreaksDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_PutKeepPageBreaksDelegateInstance).ToPointer();
                _GetIncreasePaperSizeToFitContentDelegateInstance += _GetIncreasePaperSizeToFitContentDelegateHook;
                _Thunks[41] = Marshal.GetFunctionPointerForDelegate(_GetIncreasePaperSizeToFitContentDelegateInstance).ToPointer();
                _PutIncreasePaperSizeToFitContentDelegateInstance += _PutIncreasePaperSizeToFitContentDelegateHook;
                _Thunks[42] = Marshal.GetFunctionPointerForDelegate(_PutIncreasePaperSizeToFitContentDelegateInstance).ToPointer();
                _GetPageMarginsDelegateInstance += _GetPageMarginsDelegateHook;
                _Thunks[43] = Marshal.GetFunctionPointerForDelegate(_GetPageMarginsDelegateInstance).ToPointer();
                _PutPageMarginsDelegateInstance += _PutPageMarginsDelegateHook;
                _Thunks[44] = Marshal.GetFunctionPointerForDelegate(_PutPageMarginsDelegateInstance).ToPointer();
                _GetUseCustomPageMarginsDelegateInstance += _GetUseCustomPageMarginsDelegateHook;
                _Thunks[45] = Marshal.GetFunctionPointerForDelegate(_GetUseCustomPageMarginsDelegateInstance).ToPointer();
                _PutUseCustomPageMarginsDelegateInstance += _PutUseCustomPageMarginsDelegateHook;
                _Thunks[46] = Marshal.GetFunctionPointerForDelegate(_PutUseCustomPageMarginsDelegateInstance).ToPointer();
                _GetWriteSpaceAtCJTLineBreaksDelegateInstance += _GetWriteSpaceAtCJTLineBreaksDelegateHook;
                _Thunks[47] = Marshal.GetFunctionPointerForDelegate(_GetWriteSpaceAtCJTLineBreaksDelegateInstance).ToPointer();
                _PutWriteSpaceAtCJTLineBreaksDelegateInstance += _PutWriteSpaceAtCJTLineBreaksDelegateHook;
                _Thunks[48] = Marshal.GetFunctionPointerForDelegate(_PutWriteSpaceAtCJTLineBreaksDelegateInstance).ToPointer();
            }
            // The table is built from the native table of whichever instance first reaches this
            // point. Every later instance gets that same copy of the first seven slots.
            if (__ManagedVTables == null)
            {
                // A single table is enough because __Internal has only one table pointer, at
                // offset 0.
                __ManagedVTables = new void*[1];
                // 448 bytes is 56 slots of 8 bytes: 7 copied from the native table plus 49 thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(448);
                // In the slot writes that follow, byte offsets 0 to 48 copy native entries and
                // offsets 56 to 440 take _Thunks[0] to _Thunks[48]. For example, offset 200 is
                // slot 25, and 25 minus 7 gives _Thunks[18], which is CopyFrom.
                __ManagedVTables[0] = vfptr0;
                *(void**)((long)vfptr0 + 0) = *(void**)(((long*) __Instance)[0] + 0);
                *(void**)((long)vfptr0 + 8) = *(void**)(((long*) __Instance)[0] + 8);
                *(void**)((long)vfptr0 + 16) = *(void**)(((long*) __Instance)[0] + 16);
                *(void**)((long)vfptr0 + 24) = *(void**)(((long*) __Instance)[0] + 24);
                *(void**)((long)vfptr0 + 32) = *(void**)(((long*) __Instance)[0] + 32);
                *(void**)((long)vfptr0 + 40) = *(void**)(((long*) __Instance)[0] + 40);
                *(void**)((long)vfptr0 + 48) = *(void**)(((long*) __Instance)[0] + 48);
                *(void**)((long)vfptr0 + 56) = _Thunks[0];
                *(void**)((long)vfptr0 + 64) = _Thunks[1];
                *(void**)((long)vfptr0 + 72) = _Thunks[2];
                *(void**)((long)vfptr0 + 80) = _Thunks[3];
                *(void**)((long)vfptr0 + 88) = _Thunks[4];
                *(void**)((long)vfptr0 + 96) = _Thunks[5];
                *(void**)((long)vfptr0 + 104) = _Thunks[6];
                *(void**)((long)vfptr0 + 112) = _Thunks[7];
                *(void**)((long)vfptr0 + 120) = _Thunks[8];
                *(void**)((long)vfptr0 + 128) = _Thunks[9];
                *(void**)((long)vfptr0 + 136) = _Thunks[10];
                *(void**)((long)vfptr0 + 144) = _Thunks[11];
                *(void**)((long)vfptr0 + 152) = _Thunks[12];
                *(void**)((long)vfptr0 + 160) = _Thunks[13];
                *(void**)((long)vfptr0 + 168) = _Thunks[14];
                *(void**)((long)vfptr0 + 176) = _Thunks[15];
                *(void**)((long)vfptr0 + 184) = _Thunks[16];
                *(void**)((long)vfptr0 + 192) = _Thunks[17];
                *(void**)((long)vfptr0 + 200) = _Thunks[18];
                *(void**)((long)vfptr0 + 208) = _Thunks[19];
                *(void**)((long)vfptr0 + 216) = _Thunks[20];
                *(void**)((long)vfptr0 + 224) = _Thunks[21];
                *(void**)((long)vfptr0 + 232) = _Thunks[22];
                *(void**)((long)vfptr0 + 240) = _Thunks[23];
                *(void**)((long)vfptr0 + 248) = _Thunks[24];
                *(void**)((long)vfptr0 + 256) = _Thunks[25];
                *(void**)((long)vfptr0 + 264) = _Thunks[26];
                *(void**)((long)vfptr0 + 272) = _Thunks[27];
                *(void**)((long)vfptr0 + 280) = _Thunks[28];
                *(void**)((long)vfptr0 + 288) = _Thunks[29];
                *(void**)((long)vfptr0 + 296) = _Thunks[30];
                *(void**)((long)vfptr0 + 304) = _Thunks[31];
                *(void**)((long)vfptr0 + 312) = _Thunks[32];
                *(void**)((long)vfptr0 + 320) = _Thunks[33];
                *(void**)((long)vfptr0 + 328) = _Thunks[34];
                *(void**)((long)vfptr0 + 336) = _Thunks[35];
                *(void**)((long)vfptr0 + 344) = _Thunks[36];
                *(void**)((long)vfptr0 + 352) = _Thunks[37];
                *(void**)((long)vfptr0 + 360) = _Thunks[38];
                *(void**)((long)vfptr0 + 368) = _Thunks[39];
                *(void**)((long)vfptr0 + 376) = _Thunks[40];
                *(void**)((long)vfptr0 + 384) = _Thunks[41];
                *(void**)((long)vfptr0 + 392) = _Thunks[42];
                *(void**)((long)vfptr0 + 400) = _Thunks[43];
                *(void**)((long)vfptr0 + 408) = _Thunks[44];
                *(void**)((long)vfptr0 + 416) = _Thunks[45];
                *(void**)((long)vfptr0 + 424) = _Thunks[46];
                *(void**)((long)vfptr0 + 432) = _Thunks[47];
                *(void**)((long)vfptr0 + 440) = _Thunks[48];
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Equality compares native addresses, not managed object identity, so separate wrappers
        /// around the same native object are equal.
        /// </summary>
        public static bool operator==(IRTFExportParams obj1, IRTFExportParams obj2)
        {
            // Two null references count as equal.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // Exactly one side is null, so the two cannot be equal. This check also stops
            // __Instance from being read on a null reference.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Compares the native addresses. Two wrappers built from null pointers both hold zero
            // and therefore compare equal.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of operator== so the two can never disagree.
        /// </summary>
        public static bool operator!=(IRTFExportParams obj1, IRTFExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Matches the operator: only another IRTFExportParams with the same native address counts
        /// as equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            
            var other = obj as IRTFExportParams;
            // The as-cast gives null for any other type, and the comparison then uses operator==,
            // so the address rule applies here too.
            return !ReferenceEquals(other, null) && other == this;
        }
        
        /// <summary>
        /// Hashes the native address, which keeps the hash consistent with Equals. Wrappers used as
        /// dictionary keys therefore group by native object.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
    #endregion
}
