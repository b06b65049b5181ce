/*
 * Wraps a native spreadsheet-export settings object so that managed code can read and write its
 * options and can also act as the native implementation. Each option is a pair of abstract Get/Put
 * methods that a derived class supplies, plus a property that forwards straight to them.
 * Construction either adopts an existing native pointer or allocates native storage, records it in
 * NativeToManagedMap and calls SetupVTables. SetupVTables points the object's first pointer at a
 * shared table whose later slots lead to managed delegates. Equality and hashing follow the native
 * address rather than the managed object, so two wrappers over one address compare equal.
 */
namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Collections.Generic;
    using global::System.Collections.Concurrent;
    using global::System.Linq;
    using global::System.Security;
    using global::System.Text;

    public abstract unsafe partial class IXLExportParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is a single pointer at offset 0 holding the address of the
            /// object's virtual table; the explicit Size of 8 is that one 64-bit pointer.
            /// SetupVTables reads this field and later overwrites it.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to the FREngine export named in EntryPoint using the C calling convention; it
            /// receives the storage address as __instance and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IXLExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding pattern as ctor, with a second pointer _0 for the object passed by
            /// reference.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IXLExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps each native address this class allocates to its managed wrapper. Only the two
        /// allocating constructors add entries here; the constructor that adopts a pointer does
        /// not. It is a ConcurrentDictionary, so wrappers created on different threads can register
        /// without extra locking.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IXLExportParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IXLExportParams>();
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the object's first pointer as it was before any swap. A non-null value also tells
        /// SetupVTables that this instance has already been handled, so it returns without touching
        /// the table again.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when a constructor allocated the native storage itself with AllocHGlobal, as
        /// opposed to adopting a pointer handed in from outside.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Abstract, so a derived class decides which engine is returned; the Application property
        /// calls this on every read and keeps no cached copy.
        /// </summary>
        public abstract IEngine GetApplication();

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Every option in this class has the same shape: an abstract getter and setter that a
        /// derived class implements, and a property whose get and set call them directly. Any
        /// validation, storage or side effect therefore lives entirely in the derived class.
        /// </summary>
        public abstract bool GetConvertStringsToNumbers();

        public abstract void PutConvertStringsToNumbers(bool Value);

        public bool ConvertStringsToNumbers
        {
            get
            {
                return GetConvertStringsToNumbers();
            }

            set
            {
                PutConvertStringsToNumbers(value);
            }
        }

        public abstract bool GetTablesOnly();

        public abstract void PutTablesOnly(bool Value);

        public bool TablesOnly
        {
            get
            {
                return GetTablesOnly();
            }

            set
            {
                PutTablesOnly(value);
            }
        }

        public abstract bool GetRemoveFormatting();

        public abstract void PutRemoveFormatting(bool Value);

        public bool RemoveFormatting
        {
            get
            {
                return GetRemoveFormatting();
            }

            set
            {
                PutRemoveFormatting(value);
            }
        }

        /// <summary>
        /// The enum value passes through the property unchanged in both directions, so any range
        /// check on XLFileFormatEnum values can only happen inside the Put implementation.
        /// </summary>
        public abstract XLFileFormatEnum GetXLFileFormat();

        public abstract void PutXLFileFormat(XLFileFormatEnum Value);

        public XLFileFormatEnum XLFileFormat
        {
            get
            {
                return GetXLFileFormat();
            }

            set
            {
                PutXLFileFormat(value);
            }
        }

        /// <summary>
        /// The source is typed as XLExportParams rather than this abstract class, and which
        /// settings get copied is left to the derived implementation.
        /// </summary>
        public abstract void CopyFrom(XLExportParams From);

        /// <summary>
        /// The persistence methods come in pairs (file, memory, XML). None of them has a property
        /// wrapper, and each is implemented entirely by the derived class.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// The memory pair is asymmetric in type: SaveToMemory returns an IHandle, while
        /// LoadFromMemory takes its argument as a 64-bit long named HGlobal.
        /// </summary>
        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        public abstract bool GetWriteRunningTitles();

        public abstract void PutWriteRunningTitles(bool Value);

        public bool WriteRunningTitles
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

        public abstract bool GetKeepTextColor();

        public abstract void PutKeepTextColor(bool Value);

        public bool KeepTextColor
        {
            get
            {
                return GetKeepTextColor();
            }

            set
            {
                PutKeepTextColor(value);
            }
        }

        public abstract BackgroundColorModeEnum GetBackgroundColorMode();

        public abstract void PutBackgroundColorMode(BackgroundColorModeEnum Value);

        public BackgroundColorModeEnum BackgroundColorMode
        {
            get
            {
                return GetBackgroundColorMode();
            }

            set
            {
                PutBackgroundColorMode(value);
            }
        }

        public abstract XLSXPaperSizeEnum GetPaperSize();

        public abstract void PutPaperSize(XLSXPaperSizeEnum Value);

        public XLSXPaperSizeEnum PaperSize
        {
            get
            {
                return GetPaperSize();
            }

            set
            {
                PutPaperSize(value);
            }
        }

        public abstract PageOrientationEnum GetPageOrientation();

        public abstract void PutPageOrientation(PageOrientationEnum Value);

        public PageOrientationEnum PageOrientation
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

        public abstract bool GetOnePagePerWorksheet();

        public abstract void PutOnePagePerWorksheet(bool Value);

        public bool OnePagePerWorksheet
        {
            get
            {
                return GetOnePagePerWorksheet();
            }

            set
            {
                PutOnePagePerWorksheet(value);
            }
        }

        /// <summary>
        /// Read-only: there is no Put counterpart, so the DocumentContentInfoWritingParams object
        /// cannot be replaced through this class, only obtained from it.
        /// </summary>
        public abstract DocumentContentInfoWritingParams GetMetaDataWritingParams();

        public DocumentContentInfoWritingParams MetaDataWritingParams
        {
            get
            {
                return GetMetaDataWritingParams();
            }
        }

        public abstract XLSXLayoutRetentionModeEnum GetLayoutRetentionMode();

        public abstract void PutLayoutRetentionMode(XLSXLayoutRetentionModeEnum Value);

        public XLSXLayoutRetentionModeEnum LayoutRetentionMode
        {
            get
            {
                return GetLayoutRetentionMode();
            }

            set
            {
                PutLayoutRetentionMode(value);
            }
        }

        public abstract bool GetCreateRtlSheets();

        public abstract void PutCreateRtlSheets(bool Value);

        public bool CreateRtlSheets
        {
            get
            {
                return GetCreateRtlSheets();
            }

            set
            {
                PutCreateRtlSheets(value);
            }
        }

        /// <summary>
        /// Read-only like MetaDataWritingParams; it is reached through a different abstract method
        /// from the WritePictures flag below.
        /// </summary>
        public abstract PictureExportParams GetPictureExportParams();

        public PictureExportParams PictureExportParams
        {
            get
            {
                return GetPictureExportParams();
            }
        }

        public abstract bool GetWritePictures();

        public abstract void PutWritePictures(bool Value);

        public bool WritePictures
        {
            get
            {
                return GetWritePictures();
            }

            set
            {
                PutWritePictures(value);
            }
        }

        /// <summary>
        /// Address of the native object this wrapper represents, or zero when the adopting
        /// constructor was given null. GetHashCode and == both read it, so changing it after the
        /// wrapper sits in a hashed collection would break lookups.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Builds an IXLExportParamsInternal over an existing native address, converting it to
        /// void* and passing skipVTables through.
        /// </summary>
        internal static IXLExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IXLExportParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that takes the native layout by value instead of by address and hands the
        /// struct to IXLExportParamsInternal unchanged.
        /// </summary>
        internal static IXLExportParams __CreateInstance(global::FREngine.IXLExportParams.__Internal native, bool skipVTables = false)
        {
            return new IXLExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object without taking ownership: __ownsNativeInstance stays false and
        /// the wrapper is not added to NativeToManagedMap. With a null pointer it returns at once,
        /// leaving __Instance at zero and __OriginalVTables null.
        /// </summary>
        private protected IXLExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Saves the object's current table pointer. Because __OriginalVTables is now non-null,
            // any later SetupVTables call on this instance returns straight away and the native
            // table is kept as it was.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates room for one __Internal (8 bytes) with AllocHGlobal, marks it owned and
        /// registers it in NativeToManagedMap before the table swap.
        /// </summary>
        private protected IXLExportParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IXLExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always names a derived type and this comparison
            // is false; SetupVTables therefore builds and installs the full replacement table.
            SetupVTables(GetType().FullName == "FREngine.IXLExportParams");
        }

        /// <summary>
        /// Allocates, owns and registers new storage the same way as the parameterless constructor.
        /// _0 must be non-null; a null argument raises ArgumentNullException.
        /// </summary>
        private protected IXLExportParams(FREngine.IXLExportParams _0)
        {
            if (global::System.Object.ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IXLExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IXLExportParams.__Internal*) __Instance) = *((IXLExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IXLExportParams");
        }

        /// <summary>
        /// Each hook matches one native slot. The instance address comes first, followed by either
        /// the value being set or a location for a result, and the int returned is what the native
        /// caller receives. There is one static hook per slot, declared in the same order as the
        /// _Thunks indices.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Boolean getters take their result location by ref. The enum getters further down take a
        /// typed pointer instead, and object getters such as GetApplication take an IntPtr.
        /// </summary>
        private static int _GetConvertStringsToNumbersDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutConvertStringsToNumbersDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetTablesOnlyDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutTablesOnlyDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetRemoveFormattingDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutRemoveFormattingDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetXLFileFormatDelegateHook(IntPtr __instance, global::FREngine.XLFileFormatEnum* Result)
        {
            return 0;
        }

        private static int _PutXLFileFormatDelegateHook(IntPtr __instance, global::FREngine.XLFileFormatEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// The source object arrives as a raw native address, not as a managed wrapper.
        /// </summary>
        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static int _SaveToXMLDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromXMLDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _GetWriteRunningTitlesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteRunningTitlesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetKeepTextColorDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutKeepTextColorDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetBackgroundColorModeDelegateHook(IntPtr __instance, global::FREngine.BackgroundColorModeEnum* Result)
        {
            return 0;
        }

        private static int _PutBackgroundColorModeDelegateHook(IntPtr __instance, global::FREngine.BackgroundColorModeEnum Value)
        {
            return 0;
        }

        private static int _GetPaperSizeDelegateHook(IntPtr __instance, global::FREngine.XLSXPaperSizeEnum* Result)
        {
            return 0;
        }

        private static int _PutPaperSizeDelegateHook(IntPtr __instance, global::FREngine.XLSXPaperSizeEnum Value)
        {
            return 0;
        }

        private static int _GetPageOrientationDelegateHook(IntPtr __instance, global::FREngine.PageOrientationEnum* Result)
        {
            return 0;
        }

        private static int _PutPageOrientationDelegateHook(IntPtr __instance, global::FREngine.PageOrientationEnum Value)
        {
            return 0;
        }

        private static int _GetOnePagePerWorksheetDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutOnePagePerWorksheetDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetMetaDataWritingParamsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetLayoutRetentionModeDelegateHook(IntPtr __instance,
            global::FREngine.XLSXLayoutRetentionModeEnum* Result)
        {
            return 0;
        }

        private static int _PutLayoutRetentionModeDelegateHook(IntPtr __instance, global::FREngine.XLSXLayoutRetentionModeEnum Value)
        {
            return 0;
        }

        private static int _GetCreateRtlSheetsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutCreateRtlSheetsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetPictureExportParamsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetWritePicturesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWritePicturesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Static fields keep each delegate reachable for as long as the class is loaded. The
        /// garbage collector can reclaim a delegate whose function pointer was passed to native
        /// code if no managed reference remains, so these fields keep every thunk address callable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetConvertStringsToNumbersDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutConvertStringsToNumbersDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetTablesOnlyDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutTablesOnlyDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetRemoveFormattingDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutRemoveFormattingDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnumPtr _GetXLFileFormatDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLFileFormatEnum _PutXLFileFormatDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetKeepTextColorDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutKeepTextColorDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr _GetBackgroundColorModeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum _PutBackgroundColorModeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnumPtr _GetPaperSizeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLSXPaperSizeEnum _PutPaperSizeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnumPtr _GetPageOrientationDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_PageOrientationEnum _PutPageOrientationDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetOnePagePerWorksheetDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutOnePagePerWorksheetDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnumPtr
            _GetLayoutRetentionModeDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_XLSXLayoutRetentionModeEnum _PutLayoutRetentionModeDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetCreateRtlSheetsDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutCreateRtlSheetsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetPictureExportParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetWritePicturesDelegateInstance;

        private static Delegates.Func_int_IntPtr_bool _PutWritePicturesDelegateInstance;

        /// <summary>
        /// There is one replacement table shared by every instance. The first SetupVTables call
        /// that gets past its guards creates it, and each wrapper's first pointer is then set to
        /// __ManagedVTables[0].
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Holds the native-callable addresses of the 36 delegates; entry i is placed in table slot
        /// i + 7.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance, guarded by __OriginalVTables. It saves the current table
        /// pointer and, unless destructorOnly is set, makes sure the static thunk array and
        /// replacement table exist. It then points the object's first eight bytes at the
        /// replacement. Because the static arrays are filled only while still null, the seven
        /// leading slots always come from whichever instance ran this first, and later instances
        /// reuse them.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Returns if this instance was already swapped, or if it was adopted: the adopting
            // constructor also sets __OriginalVTables, so calling this afterwards changes nothing.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            // With destructorOnly set, the method stops after recording the original pointer and
            // leaves the object's table untouched.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Built once per process. The += on a still-null delegate field simply stores the
            // hook, and GetFunctionPointerForDelegate turns that delegate into an address native
            // code can call.
            if (_Thunks == null)
            {
                // There are 36 entries, one per abstract accessor or persistence method in
                // declaration order, from GetApplication at 0 to PutWritePictures at 35.
                _Thunks = new void*[36];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetConvertStringsToNumbersDelegateInstance += _GetConvertStringsToNumbersDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetConvertStringsToNumbersDelegateInstance).ToPointer();
                _PutConvertStringsToNumbersDelegateInstance += _PutConvertStringsToNumbersDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutConvertStringsToNumbersDelegateInstance).ToPointer();
                _GetTablesOnlyDelegateInstance += _GetTablesOnlyDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetTablesOnlyDelegateInstance).ToPointer();
                _PutTablesOnlyDelegateInstance += _PutTablesOnlyDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutTablesOnlyDelegateInstance).ToPointer();
                _GetRemoveFormattingDelegateInstance += _GetRemoveFormattingDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetRemoveFormattingDelegateInstance).ToPointer();
                _PutRemoveFormattingDelegateInstance += _PutRemoveFormattingDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutRemoveFormattingDelegateInstance).ToPointer();
                _GetXLFileFormatDelegateInstance += _GetXLFileFormatDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetXLFileFormatDelegateInstance).ToPointer();
                _PutXLFileFormatDelegateInstance += _PutXLFileFormatDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutXLFileFormatDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
                _GetKeepTextColorDelegateInstance += _GetKeepTextColorDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetKeepTextColorDelegateInstance).ToPointer();
                _PutKeepTextColorDelegateInstance += _PutKeepTextColorDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_PutKeepTextColorDelegateInstance).ToPointer();
                _GetBackgroundColorModeDelegateInstance += _GetBackgroundColorModeDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorModeDelegateInstance).ToPointer();
                _PutBackgroundColorModeDelegateInstance += _PutBackgroundColorModeDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorModeDelegateInstance).ToPointer();
                _GetPaperSizeDelegateInstance += _GetPaperSizeDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeDelegateInstance).ToPointer();
                _PutPaperSizeDelegateInstance += _PutPaperSizeDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutPaperSizeDelegateInstance).ToPointer();
                _GetPageOrientationDelegateInstance += _GetPageOrientationDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetPageOrientationDelegateInstance).ToPointer();
                _PutPageOrientationDelegateInstance += _PutPageOrientationDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutPageOrientationDelegateInstance).ToPointer();
                _GetOnePagePerWorksheetDelegateInstance += _GetOnePagePerWorksheetDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetOnePagePerWorksheetDelegateInstance).ToPointer();
                _PutOnePagePerWorksheetDelegateInstance += _PutOnePagePerWorksheetDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutOnePagePerWorksheetDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _GetLayoutRetentionModeDelegateInstance += _GetLayoutRetentionModeDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_GetLayoutRetentionModeDelegateInstance).ToPointer();
                _PutLayoutRetentionModeDelegateInstance += _PutLayoutRetentionModeDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_PutLayoutRetentionModeDelegateInstance).ToPointer();
                _GetCreateRtlSheetsDelegateInstance += _GetCreateRtlSheetsDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_GetCreateRtlSheetsDelegateInstance).ToPointer();
                _PutCreateRtlSheetsDelegateInstance += _PutCreateRtlSheetsDelegateHook;
                _Thunks[32] = Marshal.GetFunctionPointerForDelegate(_PutCreateRtlSheetsDelegateInstance).ToPointer();
                _GetPictureExportParamsDelegateInstance += _GetPictureExportParamsDelegateHook;
                _Thunks[33] = Marshal.GetFunctionPointerForDelegate(_GetPictureExportParamsDelegateInstance).ToPointer();
                _GetWritePicturesDelegateInstance += _GetWritePicturesDelegateHook;
                _Thunks[34] = Marshal.GetFunctionPointerForDelegate(_GetWritePicturesDelegateInstance).ToPointer();
                _PutWritePicturesDelegateInstance += _PutWritePicturesDelegateHook;
                _Thunks[35] = Marshal.GetFunctionPointerForDelegate(_PutWritePicturesDelegateInstance).ToPointer();
            }
            // Whichever of these blocks run, the instance's first pointer is then overwritten with
            // __ManagedVTables[0], so native calls through slots 7 and above reach the managed
            // delegates.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The 344 bytes are 43 slots of 8 bytes each. Slots 0 to 6 are copied from the
                // table this instance held, and slots 7 to 42 take _Thunks[0] to _Thunks[35]. For
                // example, GetTablesOnly is thunk 3 and lands in slot 10, and PutWritePictures is
                // thunk 35 and lands in slot 42.
                __ManagedVTables[0] = Marshal.AllocHGlobal(344).ToPointer();
                ((void**) __ManagedVTables[0])[0] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 0];
                ((void**) __ManagedVTables[0])[1] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 1];
                ((void**) __ManagedVTables[0])[2] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 2];
                ((void**) __ManagedVTables[0])[3] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 3];
                ((void**) __ManagedVTables[0])[4] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 4];
                ((void**) __ManagedVTables[0])[5] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 5];
                ((void**) __ManagedVTables[0])[6] = ((void**) ((__Internal*) __Instance)->vfptr_IUnknown)[0 + 6];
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
                ((void**) __ManagedVTables[0])[39] = _Thunks[32];
                ((void**) __ManagedVTables[0])[40] = _Thunks[33];
                ((void**) __ManagedVTables[0])[41] = _Thunks[34];
                ((void**) __ManagedVTables[0])[42] = _Thunks[35];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not managed references. Two distinct wrappers over the same
        /// pointer are equal, two null references are equal, and two wrappers whose __Instance is
        /// zero are also equal.
        /// </summary>
        public static bool operator ==(IXLExportParams obj1, IXLExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            // Exactly one side is null here, so the result is false; this check also keeps the
            // final comparison from dereferencing a null reference.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IXLExportParams obj1, IXLExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Accepts only IXLExportParams; null or any other type gives false. The rest is delegated
        /// to ==, so Equals and the operator always agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) return false;
            var ptr = obj as IXLExportParams;
            return !ReferenceEquals(ptr, null) && ptr == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, matching ==, so wrappers that compare equal always
            // produce the same hash code.
            return __Instance.GetHashCode();
        }
    }
}
