/*
 * Wraps a native font style object so that managed code can read and set its bold, italic,
 * underline, strikeout, small caps, scale, spacing, size, baseline, color and font name through
 * properties. Each property forwards to an abstract Get or Put method, which a derived type
 * implements. A wrapper either adopts an existing native pointer or allocates its own 8-byte
 * instance. Instances it allocates are registered in a shared address-to-wrapper map. SetupVTables
 * then points the instance at a shared table whose first seven slots come from the instance's
 * current table and whose remaining 26 slots call static managed hooks.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    #pragma warning disable CS0108

    public abstract unsafe partial class IFontStyle : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the table pointer, so sizeof
        /// gives the allocation size used by the owning constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Pointer to the instance's function table; SetupVTables reads it and then overwrites
            /// it through this same offset 0.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor import, bound by exact entry point name; it takes the instance
            /// address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFontStyle@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy-constructor import: the first pointer is the new instance, the second
            /// the source.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFontStyle@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; equality and hashing are based on it, so two wrappers over
        /// one address compare equal.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared across threads and keyed by native address; only the two owning constructors add
        /// entries, before the tables are set up.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFontStyle> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFontStyle>();
        /// <summary>
        /// Holds the table pointer that was in place before replacement; because SetupVTables
        /// returns early when it is non-null, a wrapper built from an existing pointer never gets
        /// the managed table.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose memory came from AllocHGlobal in this class.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// One shared managed table for every instance, built the first time SetupVTables reaches
        /// that step and never rebuilt.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable pointers to the 26 hooks, filled once; index i is stored at table slot 7
        /// + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Each abstract method backs one property below; a derived type supplies the actual reads
        /// and writes.
        /// </summary>
        public abstract IEngine GetApplication();
        public abstract bool GetIsBaseFont();
        public abstract int GetOverriddenStyleParams();
        public abstract bool GetIsBold();
        public abstract void PutIsBold(bool Value);
        public abstract bool GetIsItalic();
        public abstract void PutIsItalic(bool Value);
        public abstract bool GetIsUnderlined();
        public abstract void PutIsUnderlined(bool Value);
        public abstract bool GetIsStrikeout();
        public abstract void PutIsStrikeout(bool Value);
        public abstract bool GetIsSmallCaps();
        public abstract void PutIsSmallCaps(bool Value);
        public abstract int GetHorizontalScale();
        public abstract void PutHorizontalScale(int Value);
        public abstract int GetSpacing();
        public abstract void PutSpacing(int Value);
        public abstract int GetFontSize();
        public abstract void PutFontSize(int Value);
        public abstract string GetFontName();
        public abstract FontTypeEnum GetFontType();
        public abstract void SetFont(string FontName, FontTypeEnum FontType);
        public abstract int GetBaseLine();
        public abstract void PutBaseLine(int Value);
        public abstract int GetColor();
        public abstract void PutColor(int Value);

        /// <summary>
        /// Adopts an existing native object without allocating, owning or registering it. With a
        /// null pointer, __Instance stays zero and no table is read.
        /// </summary>
        private protected unsafe IFontStyle(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Records the current table so that a later SetupVTables call returns immediately.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Builds a fresh IFontStyleInternal on each call without consulting NativeToManagedMap, so
        /// repeated calls give distinct wrappers that still compare equal.
        /// </summary>
        internal static IFontStyle __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFontStyleInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but passes the struct value straight to the
        /// IFontStyleInternal constructor.
        /// </summary>
        internal static IFontStyle __CreateInstance(global::FREngine.IFontStyle.__Internal native, bool skipVTables = false)
        {
            return new IFontStyleInternal(native, skipVTables);
        }

        /// <summary>
        /// Allocates sizeof(__Internal) = 8 bytes of unmanaged memory, marks it owned and maps it
        /// to this wrapper, then installs the tables. Registration comes first, so the map entry
        /// exists even if table setup throws.
        /// </summary>
        private protected unsafe IFontStyle()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFontStyle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IFontStyle; in that case only the original table pointer is recorded.
            SetupVTables(GetType().FullName == "FREngine.IFontStyle");
        }

        /// <summary>
        /// Allocates and registers its own 8 bytes like the default constructor. A null source
        /// throws ArgumentNullException before the allocation and map entry are made.
        /// </summary>
        private protected unsafe IFontStyle(IFontStyle _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFontStyle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFontStyle.__Internal*) __Instance) = *((IFontStyle.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFontStyle");
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; each access calls GetApplication again, and no value is cached.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public bool IsBaseFont
        {
            get
            {
                return GetIsBaseFont();
            }
        }

        /// <summary>
        /// Returns the integer from GetOverriddenStyleParams unchanged, with no interpretation
        /// here.
        /// </summary>
        public int OverriddenStyleParams
        {
            get
            {
                return GetOverriddenStyleParams();
            }
        }

        /// <summary>
        /// Both accessors forward directly, so any validation or side effect lives in the derived
        /// PutIsBold and GetIsBold.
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
        /// Values pass through as int without range checks; limits, if any, are enforced by the
        /// implementation.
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
        /// Read-only; the name changes only through SetFont, which takes the name and FontType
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
        /// Read-only counterpart of the FontType argument of SetFont.
        /// </summary>
        public FontTypeEnum FontType
        {
            get
            {
                return GetFontType();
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
        /// The color is carried as a plain int, with no packing or conversion here.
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
        /// Kept in a static field so the delegate stays reachable after its function pointer is
        /// taken; native callers use that pointer for the life of the process.
        /// </summary>
        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Target of table slot 7 (thunk 0). It receives the native instance address and a result
        /// pointer and returns an int status, here 0.
        /// </summary>
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsBaseFontDelegateInstance;

        /// <summary>
        /// Declared with ref bool, matching the pointer-typed delegate it is attached to; slot 8
        /// calls it.
        /// </summary>
        static int _GetIsBaseFontDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetOverriddenStyleParamsDelegateInstance;

        static int _GetOverriddenStyleParamsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsBoldDelegateInstance;

        static int _GetIsBoldDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsBoldDelegateInstance;

        /// <summary>
        /// Setter hooks take the new value directly instead of through a pointer; this one sits at
        /// slot 11 (thunk 4).
        /// </summary>
        static int _PutIsBoldDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsItalicDelegateInstance;

        static int _GetIsItalicDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsItalicDelegateInstance;

        static int _PutIsItalicDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsUnderlinedDelegateInstance;

        static int _GetIsUnderlinedDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsUnderlinedDelegateInstance;

        static int _PutIsUnderlinedDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsStrikeoutDelegateInstance;

        static int _GetIsStrikeoutDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsStrikeoutDelegateInstance;

        static int _PutIsStrikeoutDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsSmallCapsDelegateInstance;

        static int _GetIsSmallCapsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsSmallCapsDelegateInstance;

        static int _PutIsSmallCapsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetHorizontalScaleDelegateInstance;

        /// <summary>
        /// Integer getters write through an int pointer, so native code passes an address; this is
        /// slot 20 (thunk 13).
        /// </summary>
        static int _GetHorizontalScaleDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_int _PutHorizontalScaleDelegateInstance;

        static int _PutHorizontalScaleDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetSpacingDelegateInstance;

        static int _GetSpacingDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_int _PutSpacingDelegateInstance;

        static int _PutSpacingDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetFontSizeDelegateInstance;

        static int _GetFontSizeDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_int _PutFontSizeDelegateInstance;

        static int _PutFontSizeDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetFontNameDelegateInstance;

        /// <summary>
        /// The string result is taken by ref, matching the char-pointer-pointer delegate; it is
        /// thunk 19 at slot 26.
        /// </summary>
        static int _GetFontNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontTypeEnumPtr _GetFontTypeDelegateInstance;

        /// <summary>
        /// Receives a pointer to a FontTypeEnum; thunk 20 at slot 27.
        /// </summary>
        static int _GetFontTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.FontTypeEnum* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_charPtr_FREngine_FontTypeEnum _SetFontDelegateInstance;

        /// <summary>
        /// The only hook with two value arguments, a name and a type, matching SetFont; thunk 21 at
        /// slot 28.
        /// </summary>
        static int _SetFontDelegateHook(global::System.IntPtr __instance, string FontName, global::FREngine.FontTypeEnum FontType)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBaseLineDelegateInstance;

        static int _GetBaseLineDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_int _PutBaseLineDelegateInstance;

        static int _PutBaseLineDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetColorDelegateInstance;

        static int _GetColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_int _PutColorDelegateInstance;

        /// <summary>
        /// Last hook, thunk 25 at slot 32, the final entry of the 33-slot table.
        /// </summary>
        static int _PutColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Runs once per instance because of the __OriginalVTables guard. The shared thunk and
        /// table arrays are built only on the first non-destructorOnly call, and the instance's
        /// table pointer is then replaced.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Non-null means this instance was adopted from a native pointer or was already set
            // up; either way the table is left alone.
            if (__OriginalVTables != null)
                return;
            // Saves the pre-replacement table before anything is overwritten.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
            // In destructorOnly mode the instance keeps its current table, and no thunks or shared
            // table are created.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The lock keeps two first calls racing on separate threads from both building the
            // arrays.
            if (_Thunks == null)
            {
                // 26 entries, one for each hook from GetApplication to PutColor, in the order of
                // the abstract methods above.
                _Thunks = new void*[26];
                // Assigns the hook into the static field before taking the pointer, so the pointer
                // refers to a delegate that stays referenced.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsBaseFontDelegateInstance += _GetIsBaseFontDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetIsBaseFontDelegateInstance).ToPointer();
                _GetOverriddenStyleParamsDelegateInstance += _GetOverriddenStyleParamsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetOverriddenStyleParamsDelegateInstance).ToPointer();
                _GetIsBoldDelegateInstance += _GetIsBoldDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetIsBoldDelegateInstance).ToPointer();
                _PutIsBoldDelegateInstance += _PutIsBoldDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutIsBoldDelegateInstance).ToPointer();
                _GetIsItalicDelegateInstance += _GetIsItalicDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIsItalicDelegateInstance).ToPointer();
                _PutIsItalicDelegateInstance += _PutIsItalicDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutIsItalicDelegateInstance).ToPointer();
                _GetIsUnderlinedDelegateInstance += _GetIsUnderlinedDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetIsUnderlinedDelegateInstance).ToPointer();
                _PutIsUnderlinedDelegateInstance += _PutIsUnderlinedDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutIsUnderlinedDelegateInstance).ToPointer();
                _GetIsStrikeoutDelegateInstance += _GetIsStrikeoutDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetIsStrikeoutDelegateInstance).ToPointer();
                _PutIsStrikeoutDelegateInstance += _PutIsStrikeoutDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutIsStrikeoutDelegateInstance).ToPointer();
                _GetIsSmallCapsDelegateInstance += _GetIsSmallCapsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetIsSmallCapsDelegateInstance).ToPointer();
                _PutIsSmallCapsDelegateInstance += _PutIsSmallCapsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutIsSmallCapsDelegateInstance).ToPointer();
                _GetHorizontalScaleDelegateInstance += _GetHorizontalScaleDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetHorizontalScaleDelegateInstance).ToPointer();
                _PutHorizontalScaleDelegateInstance += _PutHorizontalScaleDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutHorizontalScaleDelegateInstance).ToPointer();
                _GetSpacingDelegateInstance += _GetSpacingDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetSpacingDelegateInstance).ToPointer();
                _PutSpacingDelegateInstance += _PutSpacingDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutSpacingDelegateInstance).ToPointer();
                _GetFontSizeDelegateInstance += _GetFontSizeDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetFontSizeDelegateInstance).ToPointer();
                _PutFontSizeDelegateInstance += _PutFontSizeDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutFontSizeDelegateInstance).ToPointer();
                _GetFontNameDelegateInstance += _GetFontNameDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetFontNameDelegateInstance).ToPointer();
                _GetFontTypeDelegateInstance += _GetFontTypeDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetFontTypeDelegateInstance).ToPointer();
                _SetFontDelegateInstance += _SetFontDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_SetFontDelegateInstance).ToPointer();
                _GetBaseLineDelegateInstance += _GetBaseLineDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetBaseLineDelegateInstance).ToPointer();
                _PutBaseLineDelegateInstance += _PutBaseLineDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutBaseLineDelegateInstance).ToPointer();
                _GetColorDelegateInstance += _GetColorDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetColorDelegateInstance).ToPointer();
                _PutColorDelegateInstance += _PutColorDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutColorDelegateInstance).ToPointer();
            }
            // Built from whichever instance first reaches this point. Slots 0 through 6 copy that
            // instance's current table, and slots 7 through 32 take _Thunks[0] through
            // _Thunks[25]; for example, slot 17 holds _Thunks[10], the PutIsStrikeout hook. The
            // final assignment then points this instance at the shared table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 33 slots of 8 bytes each gives 264 bytes, which assumes 8-byte pointers; the
                // memory is never freed.
                var vfptr0 = Marshal.AllocHGlobal(33 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**)vfptr0)[0] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[0];
                ((void**)vfptr0)[1] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[1];
                ((void**)vfptr0)[2] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[2];
                ((void**)vfptr0)[3] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[3];
                ((void**)vfptr0)[4] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[4];
                ((void**)vfptr0)[5] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[5];
                ((void**)vfptr0)[6] = ((void**)(new global::System.IntPtr((void*) ((void**) __Instance)[0])))[6];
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
            }
            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal, and one null is unequal. Otherwise the result compares native
        /// addresses rather than managed references.
        /// </summary>
        public static bool operator==(IFontStyle obj1, IFontStyle obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IFontStyle obj1, IFontStyle obj2)
        {
            // Defined as the negation of ==, so the null handling matches.
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            // Any object that is not an IFontStyle, including null, yields false.
            var other = obj as global::FREngine.IFontStyle;
            if (ReferenceEquals(other, null))
                return false;
            return other == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, consistent with ==, so equal wrappers land in the same
            // hash bucket.
            return __Instance.GetHashCode();
        }
    }
}
