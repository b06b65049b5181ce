/*
 * Wraps a native paragraph object in an abstract managed class whose public properties forward to
 * abstract Get and Put methods that derived types implement. A wrapper either adopts an existing
 * native pointer through __CreateInstance and the pointer constructor, which only snapshot the
 * current vtable, or allocates its own 8-byte native block, registers it in the shared
 * NativeToManagedMap and calls SetupVTables. SetupVTables builds two things once per process: 39
 * function pointers to static hook delegates, and a 46-slot native vtable. That vtable keeps the
 * first seven entries of an existing table and points the rest at the hooks. It then overwrites
 * the instance's vtable pointer with that shared table. Equality and hashing follow the native
 * address, not the managed reference.
 */
namespace FREngine
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;
    using Marshal = global::System.Runtime.InteropServices.Marshal;
    #pragma warning disable CS0169, CS0649, CS1591, CS8981

    /// <summary>
    /// <para>Interface IParagraph provides access to the properties of</para>
    /// <para>a paragraph.</para>
    /// </summary>
    public unsafe abstract partial class IParagraph : global::System.IDisposable
    {
        /// <summary>
        /// Address of the native object this wrapper stands for. It is the key in
        /// NativeToManagedMap, the base from which SetupVTables reads and replaces the vtable
        /// pointer, and the only input to ==, Equals and GetHashCode. It stays zero when the
        /// pointer constructor receives null.
        /// </summary>
        internal __IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Native layout of the object: one pointer-sized vtable slot at offset 0, 8 bytes in all.
        /// The owning constructors allocate exactly sizeof(__Internal) bytes for a new instance.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Holds the address of the function table the native side dispatches through.
            /// SetupVTables saves this value first and then overwrites it with the managed table.
            /// </summary>
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal __IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry point; it receives the memory to construct into and returns
            /// a pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0IParagraph@@QEAA@XZ")]
            internal static extern __IntPtr ctor(__IntPtr __instance);

            /// <summary>
            /// Native copy-constructor entry point, taking the destination memory and the source
            /// object's address.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0IParagraph@@QEAA@AEBU0@@Z")]
            internal static extern __IntPtr cctor(__IntPtr __instance, __IntPtr _0);
        }

        /// <summary>
        /// Process-wide map from native address to managed wrapper, shared by all instances and
        /// threads. Only the two owning constructors add entries; the pointer constructor used by
        /// __CreateInstance does not. Indexer assignment replaces any wrapper already mapped to the
        /// same address instead of failing.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<__IntPtr, global::FREngine.IParagraph> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<__IntPtr, global::FREngine.IParagraph>();

        /// <summary>
        /// Wraps an existing native pointer in IParagraphInternal without allocating or taking
        /// ownership, passing skipVTables through unchanged.
        /// </summary>
        internal static global::FREngine.IParagraph __CreateInstance(__IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that receives the native layout by value rather than by address and hands it,
        /// with skipVTables, to the IParagraphInternal constructor that takes __Internal.
        /// </summary>
        internal static global::FREngine.IParagraph __CreateInstance(global::FREngine.IParagraph.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphInternal(native, skipVTables);
        }

        /// <summary>
        /// Byte offset from __Instance to the vtable pointer that is saved and replaced. Nothing
        /// here assigns it, so it holds its default of 0 unless a derived type sets it before it is
        /// read.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Snapshot of the instance's vtable pointer taken before any replacement, with one entry
        /// because the layout has one vtable. Besides keeping the original table reachable, a
        /// non-null value tells SetupVTables that this instance is already set up.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated its native block itself with AllocHGlobal, in the
        /// parameterless and copy constructors; false for wrappers around an existing pointer.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object: it records the address and snapshots its current
        /// vtable. It does not register in NativeToManagedMap, take ownership or install the
        /// managed vtable.
        /// </summary>
        private protected IParagraph(void* native, bool skipVTables = false)
        {
            // A null pointer leaves an empty wrapper: __Instance is zero and __OriginalVTables
            // stays null.
            if (native == null)
                return;
            __Instance = new __IntPtr(native);
            // With the snapshot already taken, any later SetupVTables call on this instance
            // returns at once, so the native vtable stays in place.
            __OriginalVTables = new void*[]{ *(void**) (__Instance + __PointerAdjustment) };
        }

        /// <summary>
        /// Creates a wrapper that owns fresh native memory of sizeof(__Internal) bytes. It is
        /// registered in the map before SetupVTables runs, so the address is already mapped when
        /// the managed vtable is installed.
        /// </summary>
        private protected IParagraph()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraph.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IParagraph; a derived type under any other name gets the full managed
            // vtable.
            SetupVTables(GetType().FullName == "FREngine.IParagraph");
        }

        /// <summary>
        /// Copy constructor: requires a non-null source, allocates and registers its own native
        /// block like the parameterless constructor, then sets up the vtables for the new block.
        /// </summary>
        private protected IParagraph(global::FREngine.IParagraph _0)
        {
            // A null source throws ArgumentNullException here, before the allocation and the map
            // entry below are made.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraph.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IParagraph.__Internal*) __Instance) = *((IParagraph.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParagraph");
        }

        /// <summary>
        /// Virtual so derived wrappers can extend disposal; the actual work is in the Dispose(bool)
        /// overload it calls with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Like every property of this class, a thin forwarder to an abstract method, so what it
        /// returns and whether it reaches native code is decided entirely by the derived type.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Reading and writing go through separate abstract methods, GetExtendedParams and
        /// PutExtendedParams; the setter passes the assigned value unchanged.
        /// </summary>
        public ParagraphParams ExtendedParams
        {
            get
            {
                return GetExtendedParams();
            }
            set
            {
                PutExtendedParams(value);
            }
        }

        public IParagraphLines Lines
        {
            get
            {
                return GetLines();
            }
        }

        public IWords Words
        {
            get
            {
                return GetWords();
            }
        }

        /// <summary>
        /// Left, Top, Right and Bottom each call their own abstract getter, so reading all four
        /// makes four separate calls.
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
        /// Text and Length come from separate abstract calls; nothing here checks that Length
        /// matches Text.Length.
        /// </summary>
        public string Text
        {
            get
            {
                return GetText();
            }
        }

        public int Length
        {
            get
            {
                return GetLength();
            }
        }

        /// <summary>
        /// No range check is made here, so a negative or oversized count reaches
        /// PutDropCapCharsCount exactly as assigned.
        /// </summary>
        public int DropCapCharsCount
        {
            get
            {
                return GetDropCapCharsCount();
            }
            set
            {
                PutDropCapCharsCount(value);
            }
        }

        public ITabPositions TabPositions
        {
            get
            {
                return GetTabPositions();
            }
        }

        public int BookmarkCount
        {
            get
            {
                return GetBookmarkCount();
            }
        }

        public abstract IEngine GetApplication();

        public abstract ParagraphParams GetExtendedParams();

        public abstract void PutExtendedParams(ParagraphParams Value);

        public abstract IParagraphLines GetLines();

        public abstract IWords GetWords();

        public abstract int GetLeft();

        public abstract int GetTop();

        public abstract int GetRight();

        public abstract int GetBottom();

        public abstract string GetText();

        public abstract int GetLength();

        /// <summary>
        /// Returns nothing and receives the target ICharParams as its Result argument rather than
        /// producing a new object.
        /// </summary>
        public abstract void GetCharParams(int Position, ICharParams Result);

        /// <summary>
        /// CharFlagMask and StyleFlagMask are passed as plain ints; NextGroup takes the same pair
        /// of masks.
        /// </summary>
        public abstract void SetCharParams(int Position, int Count, ICharParams Params, int CharFlagMask, int StyleFlagMask);

        public abstract int NextGroup(int Position, int CharFlagMask, int StyleFlagMask);

        public abstract void Insert(int Position, string String, ICharParams Params);

        public abstract ICharParams GetDropCapCharParams(int Pos);

        public abstract int GetDropCapCharsCount();

        public abstract void PutDropCapCharsCount(int Value);

        /// <summary>
        /// Callers that omit ToPos pass -1.
        /// </summary>
        public abstract void Remove(int FromPos, int ToPos = -1);

        public abstract string Range(int FromPos, int ToPos);

        public abstract ITabPositions GetTabPositions();

        public abstract IHyperlink get_Hyperlink(int Position);

        public abstract void SetHyperlink(int Position, int Count, IHyperlink Value);

        /// <summary>
        /// StartPos and Count are passed by ref, so the range comes back through the caller's own
        /// variables; GetBookmarkRange does the same, keyed by bookmark name.
        /// </summary>
        public abstract void GetHyperlinkRange(int Position, ref int StartPos, ref int Count);

        /// <summary>
        /// get_Bookmark and get_UserBookmark take an index, while GetBookmarkCount and
        /// GetUserBookmarkCount supply the respective counts.
        /// </summary>
        public abstract string get_Bookmark(int Index);

        public abstract int GetBookmarkCount();

        public abstract void SetBookmark(int Position, int Count, string Bookmark);

        public abstract void DeleteBookmark(string Bookmark);

        public abstract void GetBookmarkRange(string Bookmark, ref int StartPos, ref int Count);

        public abstract IWordRecognitionVariants GetWordRecognitionVariants(int Position);

        public abstract void InsertParagraphBreak(int Position, ICharParams CharParams);

        public abstract void InsertText(int Pos, IText Text);

        public abstract IParagraphStyle GetParagraphStyle();

        public abstract void PutParagraphStyle(IParagraphStyle Value);

        /// <summary>
        /// Declared after its accessor methods, it forwards get and set to GetParagraphStyle and
        /// PutParagraphStyle.
        /// </summary>
        public IParagraphStyle ParagraphStyle
        {
            get
            {
                return GetParagraphStyle();
            }
            set
            {
                PutParagraphStyle(value);
            }
        }

        public abstract ListParams GetListParams();

        /// <summary>
        /// Read-only here; this class declares no Put method for list parameters.
        /// </summary>
        public ListParams ListParams
        {
            get
            {
                return GetListParams();
            }
        }

        public abstract int get_ColumnNumber(int Position);

        public abstract void InsertTab(int Position, ITabPosition Tabulation, ICharParams CharParams);

        public abstract string get_UserBookmark(int Index);

        public abstract int GetUserBookmarkCount();

        /// <summary>
        /// Mirrors BookmarkCount but forwards to GetUserBookmarkCount.
        /// </summary>
        public int UserBookmarkCount
        {
            get
            {
                return GetUserBookmarkCount();
            }
        }

        #region Managed vtable

        /// <summary>
        /// Static hook a native caller reaches through slot 7 of the managed vtable, via
        /// _Thunks[0]. __instance is the native address of the object being called, Result is the
        /// native out-pointer, and the returned int goes back to the native caller.
        /// </summary>
        private unsafe static int _GetApplicationDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Kept in a static field so the delegate, and with it the function pointer made from it,
        /// stays reachable for the life of the process. Every hook below has its own field for the
        /// same reason.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private unsafe static int _GetExtendedParamsDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetExtendedParamsDelegateInstance;

        private unsafe static int _PutExtendedParamsDelegateHook(__IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutExtendedParamsDelegateInstance;

        private unsafe static int _GetLinesDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetLinesDelegateInstance;

        private unsafe static int _GetWordsDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetWordsDelegateInstance;

        /// <summary>
        /// Scalar getters receive their out-parameter as a raw int pointer rather than an IntPtr.
        /// GetLeft, GetTop, GetRight and GetBottom share one delegate type and sit in _Thunks[5] to
        /// [8], vtable slots 12 to 15.
        /// </summary>
        private unsafe static int _GetLeftDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

        private unsafe static int _GetTopDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

        private unsafe static int _GetRightDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

        private unsafe static int _GetBottomDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

        /// <summary>
        /// String out-values arrive as a ref string. This hook and those for Range, get_Bookmark
        /// and get_UserBookmark therefore have no pointer parameters.
        /// </summary>
        private static int _GetTextDelegateHook(__IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;

        private unsafe static int _GetLengthDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLengthDelegateInstance;

        private unsafe static int _GetCharParamsDelegateHook(__IntPtr __instance, int Position, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetCharParamsDelegateInstance;

        private unsafe static int _SetCharParamsDelegateHook(__IntPtr __instance, int Position, int Count, global::System.IntPtr Params, int CharFlagMask, int StyleFlagMask)
        {
            return 0;
        }

        /// <summary>
        /// Carries SetCharParams' five arguments after __instance in managed order: position,
        /// count, params pointer and both masks.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_IntPtr_int_int _SetCharParamsDelegateInstance;

        private unsafe static int _NextGroupDelegateHook(__IntPtr __instance, int Position, int CharFlagMask, int StyleFlagMask, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_int_intPtr _NextGroupDelegateInstance;

        /// <summary>
        /// String inputs arrive as a plain string parameter, as they also do for SetBookmark,
        /// DeleteBookmark and GetBookmarkRange.
        /// </summary>
        private unsafe static int _InsertDelegateHook(__IntPtr __instance, int Position, string String, global::System.IntPtr Params)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_charPtr_IntPtr _InsertDelegateInstance;

        private unsafe static int _GetDropCapCharParamsDelegateHook(__IntPtr __instance, int Pos, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetDropCapCharParamsDelegateInstance;

        private unsafe static int _GetDropCapCharsCountDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetDropCapCharsCountDelegateInstance;

        private unsafe static int _PutDropCapCharsCountDelegateHook(__IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutDropCapCharsCountDelegateInstance;

        /// <summary>
        /// The native call always carries ToPos; the -1 default exists only in the managed Remove
        /// signature.
        /// </summary>
        private unsafe static int _RemoveDelegateHook(__IntPtr __instance, int FromPos, int ToPos)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int _RemoveDelegateInstance;

        private static int _RangeDelegateHook(__IntPtr __instance, int FromPos, int ToPos, ref string String)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_charPtrPtr _RangeDelegateInstance;

        private unsafe static int _GetTabPositionsDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetTabPositionsDelegateInstance;

        private unsafe static int _GetHyperlinkDelegateHook(__IntPtr __instance, int Position, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetHyperlinkDelegateInstance;

        private unsafe static int _SetHyperlinkDelegateHook(__IntPtr __instance, int Position, int Count, global::System.IntPtr Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_IntPtr _SetHyperlinkDelegateInstance;

        /// <summary>
        /// Two int pointers carry StartPos and Count, matching the two ref parameters of
        /// GetHyperlinkRange.
        /// </summary>
        private unsafe static int _GetHyperlinkRangeDelegateHook(__IntPtr __instance, int Position, int* StartPos, int* Count)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_intPtr_intPtr _GetHyperlinkRangeDelegateInstance;

        private static int _GetBookmarkDelegateHook(__IntPtr __instance, int Index, ref string Bookmark)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_charPtrPtr _GetBookmarkDelegateInstance;

        private unsafe static int _GetBookmarkCountDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBookmarkCountDelegateInstance;

        private unsafe static int _SetBookmarkDelegateHook(__IntPtr __instance, int Position, int Count, string Bookmark)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_charPtr _SetBookmarkDelegateInstance;

        private unsafe static int _DeleteBookmarkDelegateHook(__IntPtr __instance, string Bookmark)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _DeleteBookmarkDelegateInstance;

        private unsafe static int _GetBookmarkRangeDelegateHook(__IntPtr __instance, string Bookmark, int* StartPos, int* Count)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_intPtr_intPtr _GetBookmarkRangeDelegateInstance;

        private unsafe static int _GetWordRecognitionVariantsDelegateHook(__IntPtr __instance, int Position, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetWordRecognitionVariantsDelegateInstance;

        private unsafe static int _InsertParagraphBreakDelegateHook(__IntPtr __instance, int Position, global::System.IntPtr CharParams)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _InsertParagraphBreakDelegateInstance;

        /// <summary>
        /// The IText arrives as a native pointer, like every interface-typed argument in these
        /// hooks.
        /// </summary>
        private unsafe static int _InsertTextDelegateHook(__IntPtr __instance, int Pos, global::System.IntPtr Text)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _InsertTextDelegateInstance;

        private unsafe static int _GetParagraphStyleDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetParagraphStyleDelegateInstance;

        private unsafe static int _PutParagraphStyleDelegateHook(__IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutParagraphStyleDelegateInstance;

        private unsafe static int _GetListParamsDelegateHook(__IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetListParamsDelegateInstance;

        private unsafe static int _GetColumnNumberDelegateHook(__IntPtr __instance, int Position, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_intPtr _GetColumnNumberDelegateInstance;

        private unsafe static int _InsertTabDelegateHook(__IntPtr __instance, int Position, global::System.IntPtr Tabulation, global::System.IntPtr CharParams)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr_IntPtr _InsertTabDelegateInstance;

        private static int _GetUserBookmarkDelegateHook(__IntPtr __instance, int Index, ref string Bookmark)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_charPtrPtr _GetUserBookmarkDelegateInstance;

        /// <summary>
        /// Last hook, stored in _Thunks[38] and vtable slot 45.
        /// </summary>
        private unsafe static int _GetUserBookmarkCountDelegateHook(__IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetUserBookmarkCountDelegateInstance;

        /// <summary>
        /// One managed table shared by every instance that installs it. It is built on first use
        /// from the instance being set up and never rebuilt, and holds one entry because __Internal
        /// has one vtable pointer.
        /// </summary>
        private unsafe static void*[] __ManagedVTables;
        /// <summary>
        /// The 39 function pointers made from the hook delegates, in the same order as the abstract
        /// methods; entry i goes into vtable slot i + 7.
        /// </summary>
        private unsafe static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Installs the managed vtable on this instance. The order matters: the original pointer is
        /// saved before anything is written, the shared thunks and table are built if missing, and
        /// only then is the pointer at __Instance + __PointerAdjustment overwritten.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A second call on the same instance stops here; otherwise the snapshot would capture
            // the managed table in place of the native one.
            if (__OriginalVTables is not null)
                return;

            __OriginalVTables = new void*[]{ *(void**) (__Instance + __PointerAdjustment) };

            // destructorOnly leaves the native table in place, so only the snapshot is taken.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The static thunk array is built once for all instances. Using += on a still-null
            // delegate field simply stores the hook, and GetFunctionPointerForDelegate then yields
            // a pointer native code can call.
            if (_Thunks is null)
            {
                _Thunks = new void*[39];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // The pointer is taken from the field after assignment, so the field holds the
                // very delegate the pointer was made from.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetExtendedParamsDelegateInstance += _GetExtendedParamsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetExtendedParamsDelegateInstance).ToPointer();
                _PutExtendedParamsDelegateInstance += _PutExtendedParamsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutExtendedParamsDelegateInstance).ToPointer();
                _GetLinesDelegateInstance += _GetLinesDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetLinesDelegateInstance).ToPointer();
                _GetWordsDelegateInstance += _GetWordsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetWordsDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetLengthDelegateInstance += _GetLengthDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetLengthDelegateInstance).ToPointer();
                _GetCharParamsDelegateInstance += _GetCharParamsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetCharParamsDelegateInstance).ToPointer();
                _SetCharParamsDelegateInstance += _SetCharParamsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_SetCharParamsDelegateInstance).ToPointer();
                _NextGroupDelegateInstance += _NextGroupDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_NextGroupDelegateInstance).ToPointer();
                _InsertDelegateInstance += _InsertDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_InsertDelegateInstance).ToPointer();
                _GetDropCapCharParamsDelegateInstance += _GetDropCapCharParamsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetDropCapCharParamsDelegateInstance).ToPointer();
                _GetDropCapCharsCountDelegateInstance += _GetDropCapCharsCountDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetDropCapCharsCountDelegateInstance).ToPointer();
                _PutDropCapCharsCountDelegateInstance += _PutDropCapCharsCountDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutDropCapCharsCountDelegateInstance).ToPointer();
                _RemoveDelegateInstance += _RemoveDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_RemoveDelegateInstance).ToPointer();
                _RangeDelegateInstance += _RangeDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_RangeDelegateInstance).ToPointer();
                _GetTabPositionsDelegateInstance += _GetTabPositionsDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetTabPositionsDelegateInstance).ToPointer();
                _GetHyperlinkDelegateInstance += _GetHyperlinkDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetHyperlinkDelegateInstance).ToPointer();
                _SetHyperlinkDelegateInstance += _SetHyperlinkDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_SetHyperlinkDelegateInstance).ToPointer();
                _GetHyperlinkRangeDelegateInstance += _GetHyperlinkRangeDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_GetHyperlinkRangeDelegateInstance).ToPointer();
                _GetBookmarkDelegateInstance += _GetBookmarkDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetBookmarkDelegateInstance).ToPointer();
                _GetBookmarkCountDelegateInstance += _GetBookmarkCountDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_GetBookmarkCountDelegateInstance).ToPointer();
                _SetBookmarkDelegateInstance += _SetBookmarkDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_SetBookmarkDelegateInstance).ToPointer();
                _DeleteBookmarkDelegateInstance += _DeleteBookmarkDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_DeleteBookmarkDelegateInstance).ToPointer();
                _GetBookmarkRangeDelegateInstance += _GetBookmarkRangeDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetBookmarkRangeDelegateInstance).ToPointer();
                _GetWordRecognitionVariantsDelegateInstance += _GetWordRecognitionVariantsDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetWordRecognitionVariantsDelegateInstance).ToPointer();
                _InsertParagraphBreakDelegateInstance += _InsertParagraphBreakDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_InsertParagraphBreakDelegateInstance).ToPointer();
                _InsertTextDelegateInstance += _InsertTextDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_InsertTextDelegateInstance).ToPointer();
                _GetParagraphStyleDelegateInstance += _GetParagraphStyleDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_GetParagraphStyleDelegateInstance).ToPointer();
                _PutParagraphStyleDelegateInstance += _PutParagraphStyleDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_PutParagraphStyleDelegateInstance).ToPointer();
                _GetListParamsDelegateInstance += _GetListParamsDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetListParamsDelegateInstance).ToPointer();
                _GetColumnNumberDelegateInstance += _GetColumnNumberDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_GetColumnNumberDelegateInstance).ToPointer();
                _InsertTabDelegateInstance += _InsertTabDelegateHook;
                _Thunks[36] = Marshal.GetFunctionPointerForDelegate(_InsertTabDelegateInstance).ToPointer();
                _GetUserBookmarkDelegateInstance += _GetUserBookmarkDelegateHook;
                _Thunks[37] = Marshal.GetFunctionPointerForDelegate(_GetUserBookmarkDelegateInstance).ToPointer();
                _GetUserBookmarkCountDelegateInstance += _GetUserBookmarkCountDelegateHook;
                _Thunks[38] = Marshal.GetFunctionPointerForDelegate(_GetUserBookmarkCountDelegateInstance).ToPointer();
            }

            // The shared table is filled once and then installed unchanged into every later
            // instance, whatever that instance's own first seven entries are.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // The 368 bytes hold 46 slots of 8 bytes. Slots 0 to 6 are copied from the
                // instance's current vtable, and slots 7 to 45 come from _Thunks[0] to
                // _Thunks[38]. For example, GetText's hook in _Thunks[9] lands in slot 16.
                var vfptr0 = Marshal.AllocHGlobal(368);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**)vfptr0)[0] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 0];
                ((void**)vfptr0)[1] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 1];
                ((void**)vfptr0)[2] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 2];
                ((void**)vfptr0)[3] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 3];
                ((void**)vfptr0)[4] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 4];
                ((void**)vfptr0)[5] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 5];
                ((void**)vfptr0)[6] = ((void**)new __IntPtr(*(void**) __Instance))[0 + 6];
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
                ((void**)vfptr0)[43] = _Thunks[36];
                ((void**)vfptr0)[44] = _Thunks[37];
                ((void**)vfptr0)[45] = _Thunks[38];
            }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
            }
        }
        #endregion

        /// <summary>
        /// Two wrappers are equal when they hold the same native address, even as different managed
        /// objects. For example, two __CreateInstance calls on one pointer give two wrappers that
        /// compare equal.
        /// </summary>
        public static bool operator==(IParagraph obj1, IParagraph obj2)
        {
            // Both null counts as equal and exactly one null as unequal, so the last line runs
            // only when both operands are non-null.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) return true;
            if (ReferenceEquals(obj1, null) ^ ReferenceEquals(obj2, null)) return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IParagraph obj1, IParagraph obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IParagraph, including null, is unequal; otherwise the address
        /// comparison of == decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var other = obj as IParagraph;
            if (ReferenceEquals(other, null))
                return false;

            return other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under == always produce the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
