/*
 * Wraps a native export-settings object whose only field is a virtual-table pointer, and lets
 * native code call back into managed code through it. Instances either wrap an existing native
 * address, keeping its table as found, or allocate their own 8-byte block, register it in
 * NativeToManagedMap and call SetupVTables. SetupVTables builds one shared 33-slot table the first
 * time it runs: slots 0–6 are copied from the native table, and slots 7–32 point at managed hook
 * delegates in the same order as the abstract methods. The public properties forward to abstract
 * Get/Put methods, so a subclass supplies the real behaviour. Equality and hashing use the native
 * address, not the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe partial class IPPTExportParams : IDisposable
    {
        /// <summary>
        /// Native layout of the object: 8 bytes holding one virtual-table pointer, which matches
        /// the 8 bytes the allocating constructors request from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The table pointer sits at offset 0, the same word that SetupVTables reads and then
            /// overwrites through __Instance + 0.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import from the FREngine library that takes the address of the block to work
            /// on as __instance and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPPTExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Cdecl import like ctor, with a second pointer _0 for the object passed by reference
            /// as the source.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPPTExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the table pointer that was in the instance's first word before any replacement;
        /// when it is non-null, SetupVTables returns at once, so a wrapper installs its table at
        /// most once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only for wrappers that allocated their own block with AllocHGlobal; the
        /// pointer-taking constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Shared across all wrappers and keyed by native address. Only the two allocating
        /// constructors add entries here; wrapping an existing pointer does not register it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPPTExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPPTExportParams>();

        /// <summary>
        /// Address of the native object, which the equality operators, GetHashCode and the vtable
        /// code all read; it is null when the pointer constructor receives null.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native address without allocating; the caller's skipVTables flag is
        /// passed through unchanged.
        /// </summary>
        internal static IPPTExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPPTExportParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but it takes the native struct by value instead of an
        /// address.
        /// </summary>
        internal static IPPTExportParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPPTExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping constructor: it neither allocates nor registers the address in
        /// NativeToManagedMap.
        /// </summary>
        private protected IPPTExportParams(void* native, bool skipVTables = false)
        {
            // On a null pointer it returns with __Instance and __OriginalVTables left unset.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Records the current table pointer, so any later SetupVTables call returns early and
            // the native object keeps its own table.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        /// <summary>
        /// Allocating constructor: it owns an 8-byte block and replaces its table with the managed
        /// one.
        /// </summary>
        private protected IPPTExportParams()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registers the address before SetupVTables runs, so the map already links the block
            // to this wrapper when the table is swapped.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IPPTExportParams; a subclass with another full name gets the full table
            // with hooks installed.
            SetupVTables(GetType().FullName == "FREngine.IPPTExportParams");
        }

        /// <summary>
        /// Takes a source wrapper, allocates and registers a fresh 8-byte block, and installs the
        /// table the same way as the parameterless constructor.
        /// </summary>
        private protected IPPTExportParams(FREngine.IPPTExportParams _0)
        {
            // A null source throws ArgumentNullException, because the parameter is a C++ reference
            // and a reference cannot be null.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPPTExportParams.__Internal*) __Instance) = *((IPPTExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPPTExportParams");
        }

        /// <summary>
        /// Delegates to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; the value comes from the subclass's GetApplication.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each settable property forwards get to its Get method and set to its Put method with no
        /// checks or caching, so every read reaches the subclass.
        /// </summary>
        public bool KeepLines
        {
            get
            {
                return GetKeepLines();
            }

            set
            {
                PutKeepLines(value);
            }
        }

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

        public bool WrapTextInBlock
        {
            get
            {
                return GetWrapTextInBlock();
            }

            set
            {
                PutWrapTextInBlock(value);
            }
        }

        /// <summary>
        /// Writes running titles for slides
        /// </summary>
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

        /// <summary>
        /// Keeps or replaces text color in export file
        /// </summary>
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

        /// <summary>
        /// Background color handling style in exporting. See also NFREngine::BackgroundColorModeEnum
        /// </summary>
        public FREngine.BackgroundColorModeEnum BackgroundColorMode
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

        /// <summary>
        /// Paper size is a plain int passed straight through; no range is enforced here, so zero or
        /// negative values reach PutPaperWidth unchanged.
        /// </summary>
        public int PaperWidth
        {
            get
            {
                return GetPaperWidth();
            }

            set
            {
                PutPaperWidth(value);
            }
        }

        public int PaperHeight
        {
            get
            {
                return GetPaperHeight();
            }

            set
            {
                PutPaperHeight(value);
            }
        }

        /// <summary>
        /// Read-only view of a nested settings object obtained from GetPictureExportParams; it has
        /// no setter.
        /// </summary>
        public FREngine.PictureExportParams PictureExportParams
        {
            get
            {
                return GetPictureExportParams();
            }
        }

        /// <summary>
        /// Read-only, like PictureExportParams, backed by GetMetaDataWritingParams.
        /// </summary>
        public FREngine.DocumentContentInfoWritingParams MetaDataWritingParams
        {
            get
            {
                return GetMetaDataWritingParams();
            }
        }

        /// <summary>
        /// Returns pointer to engine object
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        /// <summary>
        /// Assign all the properties with the with exported values of the From parameter
        /// </summary>
        public abstract void CopyFrom(FREngine.PPTExportParams From);

        /// <summary>
        /// Saves the properties to the specified file.
        /// </summary>
        public abstract void SaveToFile(string Path);

        /// <summary>
        /// Loads the properties from the specified file.
        /// </summary>
        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Saves the properties to OLE memory and returns handle to this memory.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();

        /// <summary>
        /// Loads the properties from the specified OLE memory.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Gets the current value of the remain document lines property
        /// </summary>
        public abstract bool GetKeepLines();

        /// <summary>
        /// Sets the new value of the remain document lines property
        /// </summary>
        public abstract void PutKeepLines(bool Value);

        /// <summary>
        /// Gets the current value of the write document images property
        /// </summary>
        public abstract bool GetWritePictures();

        /// <summary>
        /// Sets the new value of the write document images property
        /// </summary>
        public abstract void PutWritePictures(bool Value);

        /// <summary>
        /// Gets the current value of the remain word blocks property
        /// </summary>
        public abstract bool GetWrapTextInBlock();

        /// <summary>
        /// Sets the new value of the remain word blocks property
        /// </summary>
        public abstract void PutWrapTextInBlock(bool Value);

        /// <summary>
        /// Gets the current value of the write running titles property
        /// </summary>
        public abstract bool GetWriteRunningTitles();

        /// <summary>
        /// Sets the new value of the write running titles property
        /// </summary>
        public abstract void PutWriteRunningTitles(bool Value);

        /// <summary>
        /// Gets the current value of the keeping text color property
        /// </summary>
        public abstract bool GetKeepTextColor();

        /// <summary>
        /// Sets the new value of the keeping text color property
        /// </summary>
        public abstract void PutKeepTextColor(bool Value);

        /// <summary>
        /// Gets the current value of the background color mode property. See also NFREngine::BackgroundColorModeEnum
        /// </summary>
        public abstract FREngine.BackgroundColorModeEnum GetBackgroundColorMode();

        /// <summary>
        /// Sets the new value of the background color mode property. See also NFREngine::BackgroundColorModeEnum
        /// </summary>
        public abstract void PutBackgroundColorMode(FREngine.BackgroundColorModeEnum Value);

        /// <summary>
        /// Gets the current value of the value of paper width property
        /// </summary>
        public abstract int GetPaperWidth();

        /// <summary>
        /// Sets the new value of the value of paper width property
        /// </summary>
        public abstract void PutPaperWidth(int Value);

        /// <summary>
        /// Gets the current value of the value of paper height property
        /// </summary>
        public abstract int GetPaperHeight();

        /// <summary>
        /// Sets the new value of the value of paper height property
        /// </summary>
        public abstract void PutPaperHeight(int Value);

        /// <summary>
        /// Returns the nested picture settings object; it backs the PictureExportParams property
        /// and thunk index 22.
        /// </summary>
        public abstract FREngine.PictureExportParams GetPictureExportParams();

        /// <summary>
        /// Returns the nested metadata settings object; it backs MetaDataWritingParams and thunk
        /// index 23.
        /// </summary>
        public abstract FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams();

        /// <summary>
        /// Takes a file path like SaveToFile; its hook is thunk index 24, the last slot but one.
        /// </summary>
        public abstract void SaveToXML(string Path);

        /// <summary>
        /// Counterpart of SaveToXML; its hook is thunk index 25, which SetupVTables places in table
        /// slot 32.
        /// </summary>
        public abstract void LoadFromXML(string Path);


        /// <summary>
        /// Native calls through table slot 7 land here; the hook receives the native instance
        /// address and a result pointer, and returns 0 to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Reached through table slot 8 (thunk 1); it returns 0.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// Reached through table slot 9 (thunk 2); the path arrives already marshalled as a managed
        /// string, and the hook returns 0.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Reached through slot 12 (thunk 5); the HGlobal handle arrives as a 64-bit value, and the
        /// hook returns 0.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Getter hooks for bool settings take the result by ref; each Get hook is at an even thunk
        /// index and its Put partner at the next odd one, so KeepLines is slots 13 and 14.
        /// </summary>
        private static int _GetKeepLinesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutKeepLinesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetWritePicturesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWritePicturesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetWrapTextInBlockDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWrapTextInBlockDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteRunningTitlesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetKeepTextColorDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutKeepTextColorDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Enum and int getters receive a raw result pointer instead of a ref, which is why the
        /// class is unsafe; these hooks return 0.
        /// </summary>
        private static int _GetBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.BackgroundColorModeEnum* Result)
        {
            return 0;
        }

        private static int _PutBackgroundColorModeDelegateHook(global::System.IntPtr __instance, FREngine.BackgroundColorModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Paper width is thunk 18 and slot 25, and its setter is thunk 19 and slot 26; paper
        /// height follows in slots 27 and 28.
        /// </summary>
        private static int _GetPaperWidthDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutPaperWidthDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetPaperHeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutPaperHeightDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Reached through slot 29 (thunk 22).
        /// </summary>
        private static int _GetPictureExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetMetaDataWritingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Reached through slot 31 (thunk 24).
        /// </summary>
        private static int _SaveToXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// Static delegate fields keep each hook delegate reachable. A function pointer from
        /// GetFunctionPointerForDelegate stays valid only while its delegate is alive, and native
        /// code holds these pointers in the shared table.
        /// </summary>
        private static FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_boolPtr _GetKeepLinesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_bool _PutKeepLinesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_boolPtr _GetWritePicturesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_bool _PutWritePicturesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_boolPtr _GetWrapTextInBlockDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_bool _PutWrapTextInBlockDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_boolPtr _GetKeepTextColorDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_bool _PutKeepTextColorDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnumPtr _GetBackgroundColorModeDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_FREngine_BackgroundColorModeEnum _PutBackgroundColorModeDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_intPtr _GetPaperWidthDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_int _PutPaperWidthDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_intPtr _GetPaperHeightDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_int _PutPaperHeightDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPictureExportParamsDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;
        private static FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        /// <summary>
        /// One managed table per process, shared by every wrapper that calls SetupVTables; its
        /// single entry points to unmanaged memory from AllocHGlobal.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 26 hooks. Index i is copied into table slot i + 7, so their
        /// order must match the declared order of the abstract methods.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Replaces the instance's table pointer with the shared managed table; both the thunks and
        /// the table are built only on the first call that reaches them.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // An instance that already recorded its table, either here or in the pointer
            // constructor, is left untouched.
            if (__OriginalVTables != null)
                return;
            // Saves the instance's current table pointer before it is overwritten, so it stays
            // available in __OriginalVTables.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
            // With destructorOnly, the table is recorded but not replaced, and no thunks are
            // built.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Thunks are built once per process; later instances reuse them.
            if (_Thunks == null)
            {
                // 26 thunks, one per hook and in hook order, covering the 26 abstract methods from
                // GetApplication through LoadFromXML.
                _Thunks = new void*[26];
                // The delegate field is null at this point, so += simply stores the hook; the
                // field then keeps it alive for the pointer taken on the next line.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetKeepLinesDelegateInstance += _GetKeepLinesDelegateHook;
                _Thunks[6] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetKeepLinesDelegateInstance).ToPointer();
                _PutKeepLinesDelegateInstance += _PutKeepLinesDelegateHook;
                _Thunks[7] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutKeepLinesDelegateInstance).ToPointer();
                _GetWritePicturesDelegateInstance += _GetWritePicturesDelegateHook;
                _Thunks[8] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetWritePicturesDelegateInstance).ToPointer();
                _PutWritePicturesDelegateInstance += _PutWritePicturesDelegateHook;
                _Thunks[9] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutWritePicturesDelegateInstance).ToPointer();
                _GetWrapTextInBlockDelegateInstance += _GetWrapTextInBlockDelegateHook;
                _Thunks[10] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetWrapTextInBlockDelegateInstance).ToPointer();
                _PutWrapTextInBlockDelegateInstance += _PutWrapTextInBlockDelegateHook;
                _Thunks[11] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutWrapTextInBlockDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[12] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[13] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
                _GetKeepTextColorDelegateInstance += _GetKeepTextColorDelegateHook;
                _Thunks[14] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetKeepTextColorDelegateInstance).ToPointer();
                _PutKeepTextColorDelegateInstance += _PutKeepTextColorDelegateHook;
                _Thunks[15] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutKeepTextColorDelegateInstance).ToPointer();
                _GetBackgroundColorModeDelegateInstance += _GetBackgroundColorModeDelegateHook;
                _Thunks[16] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorModeDelegateInstance).ToPointer();
                _PutBackgroundColorModeDelegateInstance += _PutBackgroundColorModeDelegateHook;
                _Thunks[17] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorModeDelegateInstance).ToPointer();
                _GetPaperWidthDelegateInstance += _GetPaperWidthDelegateHook;
                _Thunks[18] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPaperWidthDelegateInstance).ToPointer();
                _PutPaperWidthDelegateInstance += _PutPaperWidthDelegateHook;
                _Thunks[19] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutPaperWidthDelegateInstance).ToPointer();
                _GetPaperHeightDelegateInstance += _GetPaperHeightDelegateHook;
                _Thunks[20] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPaperHeightDelegateInstance).ToPointer();
                _PutPaperHeightDelegateInstance += _PutPaperHeightDelegateHook;
                _Thunks[21] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutPaperHeightDelegateInstance).ToPointer();
                _GetPictureExportParamsDelegateInstance += _GetPictureExportParamsDelegateHook;
                _Thunks[22] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPictureExportParamsDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[23] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[24] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[25] = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
            }
            // The shared table is built from whichever instance first reaches this point, copying
            // its first seven table entries. Later instances get those same entries and do not
            // copy their own.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 264 bytes is 33 pointers of 8 bytes each: 7 slots copied from the native table
                // plus the 26 thunks, in slots 0 to 32.
                var vfptr_0 = Marshal.AllocHGlobal(264);
                // Slots 0–6 keep the native entries; slot 7 gets _Thunks[0], and so on up to slot
                // 32, which gets _Thunks[25].
                __ManagedVTables[0] = vfptr_0.ToPointer();
                ((void**)vfptr_0)[0] = ((void**)new global::System.IntPtr(*(void**)__Instance))[0];
                ((void**)vfptr_0)[1] = ((void**)new global::System.IntPtr(*(void**)__Instance))[1];
                ((void**)vfptr_0)[2] = ((void**)new global::System.IntPtr(*(void**)__Instance))[2];
                ((void**)vfptr_0)[3] = ((void**)new global::System.IntPtr(*(void**)__Instance))[3];
                ((void**)vfptr_0)[4] = ((void**)new global::System.IntPtr(*(void**)__Instance))[4];
                ((void**)vfptr_0)[5] = ((void**)new global::System.IntPtr(*(void**)__Instance))[5];
                ((void**)vfptr_0)[6] = ((void**)new global::System.IntPtr(*(void**)__Instance))[6];
                ((void**)vfptr_0)[7] = (void*)_Thunks[0];
                ((void**)vfptr_0)[8] = (void*)_Thunks[1];
                ((void**)vfptr_0)[9] = (void*)_Thunks[2];
                ((void**)vfptr_0)[10] = (void*)_Thunks[3];
                ((void**)vfptr_0)[11] = (void*)_Thunks[4];
                ((void**)vfptr_0)[12] = (void*)_Thunks[5];
                ((void**)vfptr_0)[13] = (void*)_Thunks[6];
                ((void**)vfptr_0)[14] = (void*)_Thunks[7];
                ((void**)vfptr_0)[15] = (void*)_Thunks[8];
                ((void**)vfptr_0)[16] = (void*)_Thunks[9];
                ((void**)vfptr_0)[17] = (void*)_Thunks[10];
                ((void**)vfptr_0)[18] = (void*)_Thunks[11];
                ((void**)vfptr_0)[19] = (void*)_Thunks[12];
                ((void**)vfptr_0)[20] = (void*)_Thunks[13];
                ((void**)vfptr_0)[21] = (void*)_Thunks[14];
                ((void**)vfptr_0)[22] = (void*)_Thunks[15];
                ((void**)vfptr_0)[23] = (void*)_Thunks[16];
                ((void**)vfptr_0)[24] = (void*)_Thunks[17];
                ((void**)vfptr_0)[25] = (void*)_Thunks[18];
                ((void**)vfptr_0)[26] = (void*)_Thunks[19];
                ((void**)vfptr_0)[27] = (void*)_Thunks[20];
                ((void**)vfptr_0)[28] = (void*)_Thunks[21];
                ((void**)vfptr_0)[29] = (void*)_Thunks[22];
                ((void**)vfptr_0)[30] = (void*)_Thunks[23];
                ((void**)vfptr_0)[31] = (void*)_Thunks[24];
                ((void**)vfptr_0)[32] = (void*)_Thunks[25];
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null or when they share the same native address,
        /// even if they are different managed objects.
        /// </summary>
        public static bool operator==(IPPTExportParams obj1, IPPTExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // Exactly one null gives false; this check also keeps the next line from dereferencing
            // null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always agree.
        /// </summary>
        public static bool operator!=(IPPTExportParams obj1, IPPTExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects of any other type; otherwise it uses the address
        /// comparison of ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var ret = obj as IPPTExportParams;
            return !ReferenceEquals(ret, null) && ret == this;
        }

        /// <summary>
        /// Hashes the native address, so two wrappers that are equal under == produce the same
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
