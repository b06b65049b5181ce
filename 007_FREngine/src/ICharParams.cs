/*
 * Wraps a native per-character parameters object whose first field is a pointer to a method table,
 * and declares the unmanaged delegate shapes that the table's entries use. Wrappers over an
 * existing native object only record that table pointer. The two constructors that allocate native
 * memory register themselves in a shared address-to-wrapper map and then call SetupVTables. Once
 * per process, SetupVTables builds 56 function pointers from static delegates and a 63-slot table
 * that keeps the first seven entries of the instance's current table and fills the rest with those
 * pointers; it then writes the table's address into the instance. Every public property forwards
 * to an abstract Get or Put method, and equality and hashing go by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    #pragma warning disable CS1591

    namespace Delegates
    {
        /// <summary>
        /// Each delegate below describes the signature of one method-table entry: the native
        /// instance pointer comes first, any argument follows, and the int return carries the
        /// call's status. SuppressUnmanagedCodeSecurity skips the per-call security stack walk, and
        /// Winapi selects the platform's default calling convention. This shape serves every slot
        /// whose single argument is a raw pointer, such as an object result written by the callee
        /// or an object passed in.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_IntPtr(global::System.IntPtr instance, global::System.IntPtr _0);

        /// <summary>
        /// The flag is passed by reference, so the callee writes it into the caller's variable; the
        /// setter shape below takes the flag by value instead.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_boolPtr(global::System.IntPtr instance, [MarshalAs(UnmanagedType.Bool)] ref bool _0);

        /// <summary>
        /// The input flag is marshalled as a four-byte BOOL, the same size as the by-reference
        /// form above, so getters and setters agree on one bool size.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_bool(global::System.IntPtr instance, [MarshalAsAttribute(UnmanagedType.Bool)] bool _0);

        /// <summary>
        /// Output form for the language enum: the callee writes through the pointer, so the caller
        /// must supply writable storage for one LanguageIdEnum.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_FREngine_LanguageIdEnumPtr(global::System.IntPtr instance, FREngine.LanguageIdEnum* _0);

        /// <summary>
        /// Input form of the language enum, passed by value with no conversion.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_FREngine_LanguageIdEnum(global::System.IntPtr instance, FREngine.LanguageIdEnum _0);

        /// <summary>
        /// The string result is passed by reference; on return StringMarshaler converts whatever
        /// string the callee left there into a managed string, as the loader's strings are.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_charPtrPtr(global::System.IntPtr instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] ref string _0);

        /// <summary>
        /// The input string goes through StringMarshaler, like the loader's: a BSTR on Windows and
        /// a zero-terminated UTF-32 buffer elsewhere.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_charPtr(global::System.IntPtr instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string _0);

        /// <summary>
        /// Output form for integer properties such as font size, spacing, colour, edges and error
        /// probability; the callee writes one int through the pointer.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_intPtr(global::System.IntPtr instance, int* _0);

        /// <summary>
        /// Input form for integer setters; the value is passed through unchanged, and no range is
        /// checked on the managed side.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_int(global::System.IntPtr instance, int _0);

        /// <summary>
        /// Output form for the font type; the callee writes one FontTypeEnum through the pointer.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_FREngine_FontTypeEnumPtr(global::System.IntPtr instance, FREngine.FontTypeEnum* _0);

        /// <summary>
        /// Name and type travel together in a single call; the shown API has no other way to change
        /// the font, because FontName and FontType have no setters.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_charPtr_FREngine_FontTypeEnum(global::System.IntPtr instance, [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "CustomMarshalling.StringMarshaler")] string PfontName, FREngine.FontTypeEnum PfontType);

        /// <summary>
        /// The four edges are passed by value in left, top, right, bottom order, the same order as
        /// SetRect's parameters.
        /// </summary>
        [SuppressUnmanagedCodeSecurity]
        [UnmanagedFunctionPointer(global::System.Runtime.InteropServices.CallingConvention.Winapi)]
        internal unsafe delegate int Func_int_IntPtr_int_int_int_int(global::System.IntPtr instance, int PRleft, int PRtop, int PRright, int PRbottom);
    }

    /// <summary>Character parameters.</summary>
    public abstract unsafe partial class ICharParams : global::System.IDisposable
    {
        /// <summary>
        /// Native layout of the object as seen from managed code: eight bytes that hold only the
        /// method-table pointer at offset 0. This size is what the constructors allocate, and this
        /// field is what SetupVTables overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The first pointer-sized field of the instance; SetupVTables both reads the current
            /// table from here and replaces it.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry point: it takes the address of the memory to initialise and
            /// returns a pointer, and it is declared Cdecl, unlike the Winapi table delegates.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor entry point: the first argument is the memory to initialise,
            /// the second is the source object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object, used by every comparison and hash; a wrapper built from a
        /// null pointer keeps IntPtr.Zero.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Process-wide map from native address to wrapper, so a native pointer can be turned back
        /// into its managed object. Both allocating constructors store themselves here through the
        /// indexer, so a second wrapper at the same address replaces the first entry rather than
        /// throwing. A concurrent dictionary lets several threads create wrappers at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICharParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICharParams>();

        /// <summary>
        /// Holds the method-table pointer the instance had before any replacement; once it is
        /// non-null, SetupVTables treats the instance as already processed and returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers whose native memory was allocated here with AllocHGlobal;
        /// wrappers over an existing pointer leave it false, so the native object belongs to the
        /// caller.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object by address in an ICharParamsInternal and passes
        /// skipVTables on. Two wrappers made from the same pointer are different managed objects
        /// but compare equal through operator ==.
        /// </summary>
        internal static ICharParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICharParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the native layout by value. Because the struct holds only the table
        /// pointer, ICharParamsInternal receives a copy of that field, not the object's address.
        /// </summary>
        internal static ICharParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ICharParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps a native object without allocating or taking ownership. A null pointer returns at
        /// once and leaves __Instance zero and __OriginalVTables null. Otherwise the existing table
        /// pointer is recorded, which makes any later SetupVTables call return early, so the native
        /// table stays in use.
        /// </summary>
        private protected unsafe ICharParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized field of the native object, which is its method table,
            // and keeps it as the only original table.
            __OriginalVTables = new void*[]{(void*) (*(global::System.IntPtr*) __Instance)};
        }

        /// <summary>
        /// Creates a wrapper that owns fresh unmanaged memory of sizeof(__Internal), eight bytes.
        /// The wrapper registers itself under the new address and then installs the managed table,
        /// so every later call through that table lands in the thunks.
        /// </summary>
        private protected unsafe ICharParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly this string. In
            // that case SetupVTables records the current table and stops without installing any
            // thunks.
            SetupVTables(GetType().FullName == "FREngine.ICharParams");
        }

        /// <summary>
        /// A null source first raises ArgumentNullException naming _0, because the parameter
        /// mirrors a C++ reference. Then it allocates, takes ownership and registers in the same
        /// way as the parameterless constructor.
        /// </summary>
        private protected unsafe ICharParams(ICharParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::System.IntPtr ptr0 = _0.__Instance;
            *((ICharParams.__Internal*) __Instance) = *((ICharParams.__Internal*) ptr0);
            SetupVTables(GetType().FullName == "FREngine.ICharParams");
        }

        /// <summary>
        /// Forwards to Dispose(bool) with true, the explicit-dispose path; it is virtual so derived
        /// wrappers can extend it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only. The engine object comes from the abstract GetApplication, which is thunk 0
        /// and table slot 7.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// This and the flag properties that follow are thin pairs over abstract Get and Put
        /// methods. Nothing is cached, so each read and write reaches the implementing class.
        /// </summary>
        public bool IsBold
        {
            get
            {
                return GetIsBold();
            }

            set
            {
                PutIsBold(value);
            }
        }

        public bool IsItalic
        {
            get
            {
                return GetIsItalic();
            }

            set
            {
                PutIsItalic(value);
            }
        }

        public bool IsUnderlined
        {
            get
            {
                return GetIsUnderlined();
            }

            set
            {
                PutIsUnderlined(value);
            }
        }

        public bool IsStrikeout
        {
            get
            {
                return GetIsStrikeout();
            }

            set
            {
                PutIsStrikeout(value);
            }
        }

        /// <summary>
        /// Subscript and superscript are separate flags with separate setters; nothing here stops
        /// both from being set at once.
        /// </summary>
        public bool IsSubscript
        {
            get
            {
                return GetIsSubscript();
            }

            set
            {
                PutIsSubscript(value);
            }
        }

        public bool IsSuperscript
        {
            get
            {
                return GetIsSuperscript();
            }

            set
            {
                PutIsSuperscript(value);
            }
        }

        public bool IsSmallCaps
        {
            get
            {
                return GetIsSmallCaps();
            }

            set
            {
                PutIsSmallCaps(value);
            }
        }

        /// <summary>
        /// Settable like the other flags; its getter and setter are thunks 15 and 16, which are
        /// table slots 22 and 23.
        /// </summary>
        public bool IsSuspicious
        {
            get
            {
                return GetIsSuspicious();
            }

            set
            {
                PutIsSuspicious(value);
            }
        }

        public bool IsProofed
        {
            get
            {
                return GetIsProofed();
            }

            set
            {
                PutIsProofed(value);
            }
        }

        /// <summary>
        /// The language id and the language name below are independent Get/Put pairs; any link
        /// between them is up to the implementing class.
        /// </summary>
        public LanguageIdEnum LanguageId
        {
            get
            {
                return GetLanguageId();
            }

            set
            {
                PutLanguageId(value);
            }
        }

        /// <summary>
        /// Strings read here come back through a by-reference string slot, and strings written here
        /// go out as ANSI through the LPStr delegate shape.
        /// </summary>
        public string LanguageName
        {
            get
            {
                return GetLanguageName();
            }

            set
            {
                PutLanguageName(value);
            }
        }

        /// <summary>
        /// An int passed straight to PutFontSize; the wrapper applies no unit conversion and no
        /// range check.
        /// </summary>
        public int FontSize
        {
            get
            {
                return GetFontSize();
            }

            set
            {
                PutFontSize(value);
            }
        }

        /// <summary>
        /// Has no setter: change the name through SetFont, which takes the name and the font type
        /// together.
        /// </summary>
        public string FontName
        {
            get
            {
                return GetFontName();
            }
        }

        /// <summary>
        /// Has no setter for the same reason as FontName; SetFont is the single write path for
        /// both.
        /// </summary>
        public FontTypeEnum FontType
        {
            get
            {
                return GetFontType();
            }
        }

        /// <summary>
        /// Horizontal scale, spacing, base line and colour are plain int pairs that pass through
        /// unchanged in both directions.
        /// </summary>
        public int HorizontalScale
        {
            get
            {
                return GetHorizontalScale();
            }

            set
            {
                PutHorizontalScale(value);
            }
        }

        public int Spacing
        {
            get
            {
                return GetSpacing();
            }

            set
            {
                PutSpacing(value);
            }
        }

        public int BaseLine
        {
            get
            {
                return GetBaseLine();
            }

            set
            {
                PutBaseLine(value);
            }
        }

        /// <summary>
        /// Colour is a plain int here; no packing or unpacking of components happens in this class.
        /// </summary>
        public int Color
        {
            get
            {
                return GetColor();
            }

            set
            {
                PutColor(value);
            }
        }

        /// <summary>
        /// Left, Top, Right and Bottom are read one at a time but written only together, through
        /// SetRect(left, top, right, bottom).
        /// </summary>
        public int Left
        {
            get
            {
                return GetLeft();
            }
        }

        public int Top
        {
            get
            {
                return GetTop();
            }
        }

        public int Right
        {
            get
            {
                return GetRight();
            }
        }

        public int Bottom
        {
            get
            {
                return GetBottom();
            }
        }

        /// <summary>
        /// Read-only collection of per-character alternatives; its native slot returns the object
        /// through a raw pointer result.
        /// </summary>
        public ICharacterRecognitionVariants CharacterRecognitionVariants
        {
            get
            {
                return GetCharacterRecognitionVariants();
            }
        }

        public IWordRecognitionVariants WordRecognitionVariants
        {
            get
            {
                return GetWordRecognitionVariants();
            }
        }

        /// <summary>
        /// Read-only index of the chosen character variant; it pairs with
        /// SelectedCharacterRecognitionVariant below, which returns the variant object itself.
        /// </summary>
        public int CharacterRecognitionVariantIndex
        {
            get
            {
                return GetCharacterRecognitionVariantIndex();
            }
        }

        public ICharacterRecognitionVariant SelectedCharacterRecognitionVariant
        {
            get
            {
                return GetSelectedCharacterRecognitionVariant();
            }
        }

        /// <summary>
        /// Settable. The setter calls PutCharacterRegion, whose parameter is named Result even
        /// though it is an input.
        /// </summary>
        public IRegion CharacterRegion
        {
            get
            {
                return GetCharacterRegion();
            }

            set
            {
                PutCharacterRegion(value);
            }
        }

        /// <summary>
        /// Settable object-valued property; in the native table the value travels as a raw pointer
        /// in either direction.
        /// </summary>
        public IFontStyle FontStyle
        {
            get
            {
                return GetFontStyle();
            }

            set
            {
                PutFontStyle(value);
            }
        }

        /// <summary>
        /// Read-only flag; unlike the word-position flags below, it has no Put method.
        /// </summary>
        public bool IsFromSourceContent
        {
            get
            {
                return GetIsFromSourceContent();
            }
        }

        /// <summary>
        /// The word-position flags IsWordLeftmost and IsWordFirst are settable pairs, thunks 51 to
        /// 54.
        /// </summary>
        public bool IsWordLeftmost
        {
            get
            {
                return GetIsWordLeftmost();
            }

            set
            {
                PutIsWordLeftmost(value);
            }
        }

        public bool IsWordFirst
        {
            get
            {
                return GetIsWordFirst();
            }

            set
            {
                PutIsWordFirst(value);
            }
        }

        /// <summary>
        /// Read-only int from the last table entry, thunk 55 and slot 62.
        /// </summary>
        public int ErrorProbability
        {
            get
            {
                return GetErrorProbability();
            }
        }
        /// <summary>
        /// Entry bound to thunk 0, table slot 7. Each hook receives the raw native instance pointer
        /// first. Getters also receive the location where a result would go, and setters receive
        /// the value. Each hook's signature must match its delegate field's type, which the
        /// compiler checks at the += binding in SetupVTables.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Flag getter hooks take ref bool to match Func_int_IntPtr_boolPtr; flag setter hooks take
        /// the bool by value, which their delegate marshals as one byte.
        /// </summary>
        private static int _GetIsBoldDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsBoldDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsItalicDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsItalicDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsUnderlinedDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsUnderlinedDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsStrikeoutDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsStrikeoutDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsSubscriptDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsSubscriptDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsSuperscriptDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsSuperscriptDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsSmallCapsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsSmallCapsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsSuspiciousDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsSuspiciousDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsProofedDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsProofedDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Receives the source object's native address as a raw IntPtr, not a wrapper; this is
        /// thunk 19, table slot 26.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Marked unsafe because the result location arrives as a raw LanguageIdEnum pointer.
        /// </summary>
        private static unsafe int _GetLanguageIdDelegateHook(global::System.IntPtr __instance, FREngine.LanguageIdEnum* Result)
        {
            return 0;
        }

        private static int _PutLanguageIdDelegateHook(global::System.IntPtr __instance, FREngine.LanguageIdEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// The language name arrives by reference and is marshalled back to the caller as a string
        /// when the hook returns.
        /// </summary>
        private static int _GetLanguageNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutLanguageNameDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        /// <summary>
        /// Integer getter hooks take an int pointer to the caller's storage; font size is thunk 24,
        /// slot 31.
        /// </summary>
        private static unsafe int _GetFontSizeDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutFontSizeDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetFontNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static unsafe int _GetFontTypeDelegateHook(global::System.IntPtr __instance, FREngine.FontTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Receives the name already converted from an ANSI buffer, together with the type; this is
        /// thunk 28, table slot 35.
        /// </summary>
        private static int _SetFontDelegateHook(global::System.IntPtr __instance, string FontName, FREngine.FontTypeEnum FontType)
        {
            return 0;
        }

        private static unsafe int _GetHorizontalScaleDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutHorizontalScaleDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static unsafe int _GetSpacingDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutSpacingDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static unsafe int _GetBaseLineDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutBaseLineDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static unsafe int _GetColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// The four edge getters are thunks 37 to 40, table slots 44 to 47, in left, top, right,
        /// bottom order.
        /// </summary>
        private static unsafe int _GetLeftDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static unsafe int _GetTopDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static unsafe int _GetRightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static unsafe int _GetBottomDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Receives all four edges by value; this is thunk 41, table slot 48.
        /// </summary>
        private static int _SetRectDelegateHook(global::System.IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        /// <summary>
        /// Object-valued getters such as this one receive the result location as an untyped IntPtr,
        /// so the managed side deals in raw native addresses.
        /// </summary>
        private static int _GetCharacterRecognitionVariantsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetWordRecognitionVariantsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static unsafe int _GetCharacterRecognitionVariantIndexDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetSelectedCharacterRecognitionVariantDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetCharacterRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Despite the name Result, this parameter carries the region being set; this is thunk 47,
        /// slot 54.
        /// </summary>
        private static int _PutCharacterRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetFontStyleDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutFontStyleDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetIsFromSourceContentDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _GetIsWordLeftmostDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsWordLeftmostDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetIsWordFirstDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutIsWordFirstDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Last hook: thunk 55, table slot 62, the final entry of the 63-slot table.
        /// </summary>
        private static unsafe int _GetErrorProbabilityDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Static fields keep each delegate reachable for the life of the process. A pointer from
        /// Marshal.GetFunctionPointerForDelegate is valid only while its delegate is alive, and the
        /// table built from these pointers is shared by every instance.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsBoldDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsBoldDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsItalicDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsItalicDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsUnderlinedDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsUnderlinedDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsStrikeoutDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsStrikeoutDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsSubscriptDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsSubscriptDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsSuperscriptDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsSuperscriptDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsSmallCapsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsSmallCapsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsSuspiciousDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsSuspiciousDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsProofedDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsProofedDelegateInstance;

        /// <summary>
        /// CopyFrom shares the pointer-argument delegate type with GetApplication; only its
        /// position in _Thunks tells the two entries apart.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr _GetLanguageIdDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum _PutLanguageIdDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetLanguageNameDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _PutLanguageNameDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetFontSizeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutFontSizeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetFontNameDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontTypeEnumPtr _GetFontTypeDelegateInstance;

        /// <summary>
        /// The only field with a string-plus-enum shape; it must stay at thunk 28 to land in slot
        /// 35.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_FREngine_FontTypeEnum _SetFontDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetHorizontalScaleDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutHorizontalScaleDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetSpacingDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutSpacingDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBaseLineDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutBaseLineDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetColorDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutColorDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

        /// <summary>
        /// The only five-argument shape; it is bound to thunk 41.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int _SetRectDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetCharacterRecognitionVariantsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetWordRecognitionVariantsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCharacterRecognitionVariantIndexDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetSelectedCharacterRecognitionVariantDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetCharacterRegionDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutCharacterRegionDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetFontStyleDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutFontStyleDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsFromSourceContentDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsWordLeftmostDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsWordLeftmostDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsWordFirstDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsWordFirstDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetErrorProbabilityDelegateInstance;

        /// <summary>
        /// One replacement table shared by all instances. It is allocated once with AllocHGlobal
        /// and kept, so every wrapper that reaches SetupVTables ends up pointing at the same
        /// memory.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Holds 56 entry pointers; index n fills table slot n + 7, so the first seven slots keep
        /// the instance's original entries.
        /// </summary>
        private static void*[] _Thunks;

        private static readonly object __vtablesLock = new object();

        /// <summary>
        /// Replaces the instance's table pointer with the shared managed table so that native calls
        /// on the object enter the thunks. It runs at most once per instance, guarded by
        /// __OriginalVTables, and records the original table first. The shared _Thunks and
        /// __ManagedVTables are each built only on first use. The thunk order and the slot numbers
        /// are fixed: moving an entry shifts every later slot.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Already processed, either by an earlier call or by the pointer-wrapping constructor,
            // so the table is left as it is.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{(void*) (*(global::System.IntPtr*) __Instance)};
            // With destructorOnly set, the original table is recorded but never replaced.
            if (destructorOnly) return;

            // The thunks are built only once per process; later instances reuse the same pointers.
            lock (__vtablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[56];
                // += on a still-null static field simply stores the hook. The field, not a local,
                // must hold it so the pointer taken on the next line stays valid.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Thunk 0 becomes table slot 7, the first entry after the seven copied ones.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsBoldDelegateInstance += _GetIsBoldDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetIsBoldDelegateInstance).ToPointer();
                _PutIsBoldDelegateInstance += _PutIsBoldDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutIsBoldDelegateInstance).ToPointer();
                _GetIsItalicDelegateInstance += _GetIsItalicDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetIsItalicDelegateInstance).ToPointer();
                _PutIsItalicDelegateInstance += _PutIsItalicDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutIsItalicDelegateInstance).ToPointer();
                _GetIsUnderlinedDelegateInstance += _GetIsUnderlinedDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIsUnderlinedDelegateInstance).ToPointer();
                _PutIsUnderlinedDelegateInstance += _PutIsUnderlinedDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutIsUnderlinedDelegateInstance).ToPointer();
                _GetIsStrikeoutDelegateInstance += _GetIsStrikeoutDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetIsStrikeoutDelegateInstance).ToPointer();
                _PutIsStrikeoutDelegateInstance += _PutIsStrikeoutDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutIsStrikeoutDelegateInstance).ToPointer();
                _GetIsSubscriptDelegateInstance += _GetIsSubscriptDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetIsSubscriptDelegateInstance).ToPointer();
                _PutIsSubscriptDelegateInstance += _PutIsSubscriptDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutIsSubscriptDelegateInstance).ToPointer();
                _GetIsSuperscriptDelegateInstance += _GetIsSuperscriptDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetIsSuperscriptDelegateInstance).ToPointer();
                _PutIsSuperscriptDelegateInstance += _PutIsSuperscriptDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutIsSuperscriptDelegateInstance).ToPointer();
                _GetIsSmallCapsDelegateInstance += _GetIsSmallCapsDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetIsSmallCapsDelegateInstance).ToPointer();
                _PutIsSmallCapsDelegateInstance += _PutIsSmallCapsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutIsSmallCapsDelegateInstance).ToPointer();
                _GetIsSuspiciousDelegateInstance += _GetIsSuspiciousDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetIsSuspiciousDelegateInstance).ToPointer();
                _PutIsSuspiciousDelegateInstance += _PutIsSuspiciousDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutIsSuspiciousDelegateInstance).ToPointer();
                _GetIsProofedDelegateInstance += _GetIsProofedDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetIsProofedDelegateInstance).ToPointer();
                _PutIsProofedDelegateInstance += _PutIsProofedDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutIsProofedDelegateInstance).ToPointer();
                // CopyFrom sits between the flag pairs and the language methods: thunk 19, slot
                // 26.
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetLanguageIdDelegateInstance += _GetLanguageIdDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetLanguageIdDelegateInstance).ToPointer();
                _PutLanguageIdDelegateInstance += _PutLanguageIdDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutLanguageIdDelegateInstance).ToPointer();
                _GetLanguageNameDelegateInstance += _GetLanguageNameDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetLanguageNameDelegateInstance).ToPointer();
                _PutLanguageNameDelegateInstance += _PutLanguageNameDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutLanguageNameDelegateInstance).ToPointer();
                _GetFontSizeDelegateInstance += _GetFontSizeDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetFontSizeDelegateInstance).ToPointer();
                _PutFontSizeDelegateInstance += _PutFontSizeDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutFontSizeDelegateInstance).ToPointer();
                _GetFontNameDelegateInstance += _GetFontNameDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetFontNameDelegateInstance).ToPointer();
                _GetFontTypeDelegateInstance += _GetFontTypeDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_GetFontTypeDelegateInstance).ToPointer();
                // SetFont is thunk 28, which becomes slot 35.
                _SetFontDelegateInstance += _SetFontDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_SetFontDelegateInstance).ToPointer();
                _GetHorizontalScaleDelegateInstance += _GetHorizontalScaleDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetHorizontalScaleDelegateInstance).ToPointer();
                _PutHorizontalScaleDelegateInstance += _PutHorizontalScaleDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_PutHorizontalScaleDelegateInstance).ToPointer();
                _GetSpacingDelegateInstance += _GetSpacingDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetSpacingDelegateInstance).ToPointer();
                _PutSpacingDelegateInstance += _PutSpacingDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_PutSpacingDelegateInstance).ToPointer();
                _GetBaseLineDelegateInstance += _GetBaseLineDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetBaseLineDelegateInstance).ToPointer();
                _PutBaseLineDelegateInstance += _PutBaseLineDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_PutBaseLineDelegateInstance).ToPointer();
                _GetColorDelegateInstance += _GetColorDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetColorDelegateInstance).ToPointer();
                _PutColorDelegateInstance += _PutColorDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_PutColorDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[39] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[40] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                // SetRect is thunk 41, which becomes slot 48.
                _SetRectDelegateInstance += _SetRectDelegateHook;
                _Thunks[41] = Marshal.GetFunctionPointerForDelegate(_SetRectDelegateInstance).ToPointer();
                _GetCharacterRecognitionVariantsDelegateInstance += _GetCharacterRecognitionVariantsDelegateHook;
                _Thunks[42] = Marshal.GetFunctionPointerForDelegate(_GetCharacterRecognitionVariantsDelegateInstance).ToPointer();
                _GetWordRecognitionVariantsDelegateInstance += _GetWordRecognitionVariantsDelegateHook;
                _Thunks[43] = Marshal.GetFunctionPointerForDelegate(_GetWordRecognitionVariantsDelegateInstance).ToPointer();
                _GetCharacterRecognitionVariantIndexDelegateInstance += _GetCharacterRecognitionVariantIndexDelegateHook;
                _Thunks[44] = Marshal.GetFunctionPointerForDelegate(_GetCharacterRecognitionVariantIndexDelegateInstance).ToPointer();
                _GetSelectedCharacterRecognitionVariantDelegateInstance += _GetSelectedCharacterRecognitionVariantDelegateHook;
                _Thunks[45] = Marshal.GetFunctionPointerForDelegate(_GetSelectedCharacterRecognitionVariantDelegateInstance).ToPointer();
                _GetCharacterRegionDelegateInstance += _GetCharacterRegionDelegateHook;
                _Thunks[46] = Marshal.GetFunctionPointerForDelegate(_GetCharacterRegionDelegateInstance).ToPointer();
                _PutCharacterRegionDelegateInstance += _PutCharacterRegionDelegateHook;
                _Thunks[47] = Marshal.GetFunctionPointerForDelegate(_PutCharacterRegionDelegateInstance).ToPointer();
                _GetFontStyleDelegateInstance += _GetFontStyleDelegateHook;
                _Thunks[48] = Marshal.GetFunctionPointerForDelegate(_GetFontStyleDelegateInstance).ToPointer();
                _PutFontStyleDelegateInstance += _PutFontStyleDelegateHook;
                _Thunks[49] = Marshal.GetFunctionPointerForDelegate(_PutFontStyleDelegateInstance).ToPointer();
                _GetIsFromSourceContentDelegateInstance += _GetIsFromSourceContentDelegateHook;
                _Thunks[50] = Marshal.GetFunctionPointerForDelegate(_GetIsFromSourceContentDelegateInstance).ToPointer();
                _GetIsWordLeftmostDelegateInstance += _GetIsWordLeftmostDelegateHook;
                _Thunks[51] = Marshal.GetFunctionPointerForDelegate(_GetIsWordLeftmostDelegateInstance).ToPointer();
                _PutIsWordLeftmostDelegateInstance += _PutIsWordLeftmostDelegateHook;
                _Thunks[52] = Marshal.GetFunctionPointerForDelegate(_PutIsWordLeftmostDelegateInstance).ToPointer();
                _GetIsWordFirstDelegateInstance += _GetIsWordFirstDelegateHook;
                _Thunks[53] = Marshal.GetFunctionPointerForDelegate(_GetIsWordFirstDelegateInstance).ToPointer();
                _PutIsWordFirstDelegateInstance += _PutIsWordFirstDelegateHook;
                _Thunks[54] = Marshal.GetFunctionPointerForDelegate(_PutIsWordFirstDelegateInstance).ToPointer();
                // The final thunk, 55, fills slot 62; growing the interface means growing this
                // array past 56.
                _GetErrorProbabilityDelegateInstance += _GetErrorProbabilityDelegateHook;
                _Thunks[55] = Marshal.GetFunctionPointerForDelegate(_GetErrorProbabilityDelegateInstance).ToPointer();
            }
            // Built only on first use. The seven leading entries are copied from whichever
            // instance reaches this point first and are then reused for every later instance.
            if (__ManagedVTables == null)
            {
                // A single table because the native layout holds just one table pointer, at offset
                // 0.
                __ManagedVTables = new void*[1];
                // 504 bytes holds 63 eight-byte pointers: seven copied entries plus 56 thunks (7 +
                // 56 = 63, 63 × 8 = 504). Adding a method means growing both this size and the
                // _Thunks array.
                var vfptr0 = Marshal.AllocHGlobal(504);
                // Kept in the static array so the final step can point the instance at it and the
                // unmanaged block stays referenced.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) (*(global::System.IntPtr*) __Instance))[0];
                ((void**) vfptr0)[1] = ((void**) (*(global::System.IntPtr*) __Instance))[1];
                ((void**) vfptr0)[2] = ((void**) (*(global::System.IntPtr*) __Instance))[2];
                ((void**) vfptr0)[3] = ((void**) (*(global::System.IntPtr*) __Instance))[3];
                ((void**) vfptr0)[4] = ((void**) (*(global::System.IntPtr*) __Instance))[4];
                ((void**) vfptr0)[5] = ((void**) (*(global::System.IntPtr*) __Instance))[5];
                ((void**) vfptr0)[6] = ((void**) (*(global::System.IntPtr*) __Instance))[6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
                ((void**) vfptr0)[16] = _Thunks[9];
                ((void**) vfptr0)[17] = _Thunks[10];
                ((void**) vfptr0)[18] = _Thunks[11];
                ((void**) vfptr0)[19] = _Thunks[12];
                ((void**) vfptr0)[20] = _Thunks[13];
                ((void**) vfptr0)[21] = _Thunks[14];
                ((void**) vfptr0)[22] = _Thunks[15];
                ((void**) vfptr0)[23] = _Thunks[16];
                ((void**) vfptr0)[24] = _Thunks[17];
                ((void**) vfptr0)[25] = _Thunks[18];
                ((void**) vfptr0)[26] = _Thunks[19];
                ((void**) vfptr0)[27] = _Thunks[20];
                ((void**) vfptr0)[28] = _Thunks[21];
                ((void**) vfptr0)[29] = _Thunks[22];
                ((void**) vfptr0)[30] = _Thunks[23];
                ((void**) vfptr0)[31] = _Thunks[24];
                ((void**) vfptr0)[32] = _Thunks[25];
                ((void**) vfptr0)[33] = _Thunks[26];
                ((void**) vfptr0)[34] = _Thunks[27];
                ((void**) vfptr0)[35] = _Thunks[28];
                ((void**) vfptr0)[36] = _Thunks[29];
                ((void**) vfptr0)[37] = _Thunks[30];
                ((void**) vfptr0)[38] = _Thunks[31];
                ((void**) vfptr0)[39] = _Thunks[32];
                ((void**) vfptr0)[40] = _Thunks[33];
                ((void**) vfptr0)[41] = _Thunks[34];
                ((void**) vfptr0)[42] = _Thunks[35];
                ((void**) vfptr0)[43] = _Thunks[36];
                ((void**) vfptr0)[44] = _Thunks[37];
                ((void**) vfptr0)[45] = _Thunks[38];
                ((void**) vfptr0)[46] = _Thunks[39];
                ((void**) vfptr0)[47] = _Thunks[40];
                ((void**) vfptr0)[48] = _Thunks[41];
                ((void**) vfptr0)[49] = _Thunks[42];
                ((void**) vfptr0)[50] = _Thunks[43];
                ((void**) vfptr0)[51] = _Thunks[44];
                ((void**) vfptr0)[52] = _Thunks[45];
                ((void**) vfptr0)[53] = _Thunks[46];
                ((void**) vfptr0)[54] = _Thunks[47];
                ((void**) vfptr0)[55] = _Thunks[48];
                ((void**) vfptr0)[56] = _Thunks[49];
                ((void**) vfptr0)[57] = _Thunks[50];
                ((void**) vfptr0)[58] = _Thunks[51];
                ((void**) vfptr0)[59] = _Thunks[52];
                ((void**) vfptr0)[60] = _Thunks[53];
                ((void**) vfptr0)[61] = _Thunks[54];
                ((void**) vfptr0)[62] = _Thunks[55];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not managed identity, so two wrappers around the same object
        /// are equal. Two nulls are equal, and null against non-null is false.
        /// </summary>
        public static bool operator ==(ICharParams obj1, ICharParams obj2)
        {
            if (ReferenceEquals(obj1, null))
            {
                return ReferenceEquals(obj2, null);
            }

            // Reached only with obj1 non-null, so this returns false exactly when obj2 is null,
            // before obj2.__Instance is read.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Example: two wrappers made by __CreateInstance from the same pointer hold the same
            // __Instance and compare true here.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined through == so both operators always agree, including in the null cases.
        /// </summary>
        public static bool operator !=(ICharParams obj1, ICharParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null or a non-ICharParams object gives false; anything else defers to operator ==, so
        /// equality is by native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var other = obj as ICharParams;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the address so that wrappers equal under == land in the same bucket; all wrappers
        /// built from a null pointer share the hash of IntPtr.Zero.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
        /// <summary>
        /// The abstract methods below are listed in the same order as the thunks: the nth one here
        /// matches _Thunks[n] and table slot n + 7, so GetApplication is slot 7 and
        /// GetErrorProbability is slot 62.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract bool GetIsBold();

        public abstract void PutIsBold(bool Value);

        public abstract bool GetIsItalic();

        public abstract void PutIsItalic(bool Value);

        public abstract bool GetIsUnderlined();

        public abstract void PutIsUnderlined(bool Value);

        public abstract bool GetIsStrikeout();

        public abstract void PutIsStrikeout(bool Value);

        public abstract bool GetIsSubscript();

        public abstract void PutIsSubscript(bool Value);

        public abstract bool GetIsSuperscript();

        public abstract void PutIsSuperscript(bool Value);

        public abstract bool GetIsSmallCaps();

        public abstract void PutIsSmallCaps(bool Value);

        public abstract bool GetIsSuspicious();

        public abstract void PutIsSuspicious(bool Value);

        public abstract bool GetIsProofed();

        public abstract void PutIsProofed(bool Value);

        /// <summary>
        /// Takes a wrapper; the matching table entry, slot 26, receives the source as a raw native
        /// address.
        /// </summary>
        public abstract void CopyFrom(ICharParams From);

        public abstract LanguageIdEnum GetLanguageId();

        public abstract void PutLanguageId(LanguageIdEnum Value);

        public abstract string GetLanguageName();

        public abstract void PutLanguageName(string Value);

        public abstract int GetFontSize();

        public abstract void PutFontSize(int Value);

        public abstract string GetFontName();

        public abstract FontTypeEnum GetFontType();

        /// <summary>
        /// Sets name and type together; it is the only write path for FontName and FontType.
        /// </summary>
        public abstract void SetFont(string FontName, FontTypeEnum FontType);

        public abstract int GetHorizontalScale();

        public abstract void PutHorizontalScale(int Value);

        public abstract int GetSpacing();

        public abstract void PutSpacing(int Value);

        public abstract int GetBaseLine();

        public abstract void PutBaseLine(int Value);

        public abstract int GetColor();

        public abstract void PutColor(int Value);

        public abstract int GetLeft();

        public abstract int GetTop();

        public abstract int GetRight();

        public abstract int GetBottom();

        /// <summary>
        /// Writes all four edges at once; the Left, Top, Right and Bottom properties are read-only.
        /// </summary>
        public abstract void SetRect(int Left, int Top, int Right, int Bottom);

        public abstract ICharacterRecognitionVariants GetCharacterRecognitionVariants();

        public abstract IWordRecognitionVariants GetWordRecognitionVariants();

        public abstract int GetCharacterRecognitionVariantIndex();

        public abstract ICharacterRecognitionVariant GetSelectedCharacterRecognitionVariant();

        public abstract IRegion GetCharacterRegion();

        /// <summary>
        /// The parameter named Result is the region being stored, not a returned value.
        /// </summary>
        public abstract void PutCharacterRegion(IRegion Result);

        public abstract IFontStyle GetFontStyle();

        public abstract void PutFontStyle(IFontStyle Value);

        public abstract bool GetIsFromSourceContent();

        public abstract bool GetIsWordLeftmost();

        public abstract void PutIsWordLeftmost(bool Value);

        public abstract bool GetIsWordFirst();

        public abstract void PutIsWordFirst(bool Value);

        /// <summary>
        /// The last abstract member, matching thunk 55 and slot 62; a new member added after it
        /// would need slot 63 and a larger table.
        /// </summary>
        public abstract int GetErrorProbability();
    }

    #pragma warning restore CS1591
}
