/*
 * Wraps a native object-extraction settings object, whose first word is a pointer to its virtual
 * table, in an abstract managed class whose settings are read and written through abstract Get/Put
 * pairs surfaced as properties. A wrapper is built either around an existing native address or by
 * allocating its own eight-byte native block, which is then registered in a shared
 * address-to-wrapper map. For allocated instances, SetupVTables builds a 33-slot table once and
 * shares it across all instances. Its first seven slots are copied from the instance's current
 * table and its other 26 point at static delegate hooks, and the instance is then pointed at that
 * table. Equality and hashing go by native address, so separate wrappers of one native object
 * compare equal.
 */
namespace FREngine
{
    public abstract partial class IObjectsExtractionParams : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: exactly 8 bytes holding only the table pointer at
        /// offset 0. Its size sets how many bytes the allocating constructors reserve with
        /// AllocHGlobal.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native entry bound by its exported symbol name; it receives the address of the
            /// instance block to work on and returns a pointer.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IObjectsExtractionParams@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Second native entry bound by symbol name; it takes the target instance address first
            /// and the address of another instance as its source second.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IObjectsExtractionParams@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Shared across threads and keyed by native address. The two allocating constructors add
        /// themselves here, and assigning through the indexer replaces any wrapper already stored
        /// under the same address.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::FREngine.IObjectsExtractionParams> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, global::FREngine.IObjectsExtractionParams>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds one entry: the table pointer the instance had before any replacement. A non-null
        /// array tells SetupVTables that setup has already run for this instance.
        /// </summary>
        private protected unsafe void*[] __OriginalVTables;

        /// <summary>
        /// Address of the native block. It stays IntPtr.Zero when the pointer constructor is given
        /// a null address.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True only for the two constructors that allocate the block themselves. Wrappers built
        /// around an existing address leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native address without allocating. The nested concrete class does the
        /// work, and skipVTables is passed through unchanged.
        /// </summary>
        internal static unsafe global::FREngine.IObjectsExtractionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IObjectsExtractionParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the 8-byte layout struct by value instead of an
        /// address.
        /// </summary>
        internal static global::FREngine.IObjectsExtractionParams __CreateInstance(global::FREngine.IObjectsExtractionParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IObjectsExtractionParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts memory it did not allocate, so ownership stays false.
        /// </summary>
        private protected unsafe IObjectsExtractionParams(void* native, bool skipVTables = false)
        {
            // A zero address leaves the wrapper empty: __Instance is zero and __OriginalVTables is
            // null.
            if ((nuint)native == 0)
                return;
            __Instance = new global::System.IntPtr(native);
            // Snapshots the current table pointer. Because the array is now non-null, any later
            // SetupVTables call returns at once, so a wrapped native object keeps its own table.
            __OriginalVTables = new void*[]{*(void**)((nint)__Instance + 0)};
        }

        /// <summary>
        /// Allocating constructor used by subclasses: it reserves sizeof(__Internal) bytes, 8 here,
        /// takes ownership, and then installs the managed table.
        /// </summary>
        private protected unsafe IObjectsExtractionParams()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IObjectsExtractionParams.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables, so the map already holds this wrapper when
            // the instance's table pointer is overwritten.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name equals this class's
            // own name. For a subclass it is false, and the full table of hooks is installed.
            SetupVTables(GetType().FullName == "FREngine.IObjectsExtractionParams");
        }

        /// <summary>
        /// Copy-style constructor: it checks the source argument, then allocates and registers a
        /// fresh block just like the parameterless one.
        /// </summary>
        private protected unsafe IObjectsExtractionParams(global::FREngine.IObjectsExtractionParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IObjectsExtractionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IObjectsExtractionParams.__Internal*) __Instance) = *((IObjectsExtractionParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IObjectsExtractionParams");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true, marking an explicit dispose rather
        /// than a finalizer call.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// The abstract accessors below come in Get/Put pairs, one pair per setting. Their
        /// declaration order matches _Thunks indexes 0 to 25, which sit in managed table slots 7 to
        /// 32.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public abstract bool GetProhibitColorImage();

        public abstract void PutProhibitColorImage(bool Value);

        public abstract bool GetFastObjectsExtraction();

        public abstract void PutFastObjectsExtraction(bool Value);

        public abstract bool GetRemoveTexture();

        public abstract void PutRemoveTexture(bool Value);

        public abstract bool GetRemoveGarbage();

        public abstract void PutRemoveGarbage(bool Value);

        public abstract bool GetDetectPorousText();

        public abstract void PutDetectPorousText(bool Value);

        public abstract bool GetDetectMatrixPrinter();

        public abstract void PutDetectMatrixPrinter(bool Value);

        /// <summary>
        /// Unlike the boolean settings, this pair carries a SourceContentReuseModeEnum value.
        /// </summary>
        public abstract global::FREngine.SourceContentReuseModeEnum GetSourceContentReuseMode();

        public abstract void PutSourceContentReuseMode(global::FREngine.SourceContentReuseModeEnum Value);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Hands back an IHandle, while LoadFromMemory takes its source as a 64-bit long named
        /// HGlobal rather than as an IHandle.
        /// </summary>
        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// The parameter is typed ObjectsExtractionParams, not this abstract class.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.ObjectsExtractionParams From);

        public abstract bool GetProhibitDottedSeparators();

        public abstract void PutProhibitDottedSeparators(bool Value);

        public abstract bool GetEnableAggressiveTextExtraction();

        public abstract void PutEnableAggressiveTextExtraction(bool Value);

        public abstract bool GetDetectInvertedZones();

        public abstract void PutDetectInvertedZones(bool Value);

        /// <summary>
        /// Read-only: there is no Put counterpart, so the property has only a getter.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each property forwards to its abstract pair with no caching, so every read or write
        /// reaches the subclass implementation.
        /// </summary>
        public bool ProhibitColorImage
        {
            get
            {
                return GetProhibitColorImage();
            }

            set
            {
                PutProhibitColorImage(value);
            }
        }

        public bool FastObjectsExtraction
        {
            get
            {
                return GetFastObjectsExtraction();
            }

            set
            {
                PutFastObjectsExtraction(value);
            }
        }

        public bool RemoveTexture
        {
            get
            {
                return GetRemoveTexture();
            }

            set
            {
                PutRemoveTexture(value);
            }
        }

        public bool RemoveGarbage
        {
            get
            {
                return GetRemoveGarbage();
            }

            set
            {
                PutRemoveGarbage(value);
            }
        }

        public bool DetectPorousText
        {
            get
            {
                return GetDetectPorousText();
            }

            set
            {
                PutDetectPorousText(value);
            }
        }

        public bool DetectMatrixPrinter
        {
            get
            {
                return GetDetectMatrixPrinter();
            }

            set
            {
                PutDetectMatrixPrinter(value);
            }
        }

        /// <summary>
        /// Same forwarding pattern as the boolean properties, but typed with the enum.
        /// </summary>
        public global::FREngine.SourceContentReuseModeEnum SourceContentReuseMode
        {
            get
            {
                return GetSourceContentReuseMode();
            }

            set
            {
                PutSourceContentReuseMode(value);
            }
        }

        public bool ProhibitDottedSeparators
        {
            get
            {
                return GetProhibitDottedSeparators();
            }

            set
            {
                PutProhibitDottedSeparators(value);
            }
        }

        public bool EnableAggressiveTextExtraction
        {
            get
            {
                return GetEnableAggressiveTextExtraction();
            }

            set
            {
                PutEnableAggressiveTextExtraction(value);
            }
        }

        /// <summary>
        /// Last setting pair; its Get/Put hooks occupy _Thunks 24 and 25, which are table slots 31
        /// and 32.
        /// </summary>
        public bool DetectInvertedZones
        {
            get
            {
                return GetDetectInvertedZones();
            }

            set
            {
                PutDetectInvertedZones(value);
            }
        }

        /// <summary>
        /// Static so the delegate stays reachable. The native side holds only the raw function
        /// pointer from GetFunctionPointerForDelegate, and that pointer does not keep the delegate
        /// alive.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Hook signature: native callers pass the instance address first, then an argument or
        /// result slot, and get an int status back.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Getter hooks receive the result slot by reference, matching the boolPtr delegate type.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetProhibitColorImageDelegateInstance;

        private static int _GetProhibitColorImageDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Setter hooks receive the new value directly as a bool.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutProhibitColorImageDelegateInstance;

        private static int _PutProhibitColorImageDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetFastObjectsExtractionDelegateInstance;

        private static int _GetFastObjectsExtractionDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutFastObjectsExtractionDelegateInstance;

        private static int _PutFastObjectsExtractionDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetRemoveTextureDelegateInstance;

        private static int _GetRemoveTextureDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutRemoveTextureDelegateInstance;

        private static int _PutRemoveTextureDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetRemoveGarbageDelegateInstance;

        private static int _GetRemoveGarbageDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutRemoveGarbageDelegateInstance;

        private static int _PutRemoveGarbageDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetDetectPorousTextDelegateInstance;

        private static int _GetDetectPorousTextDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutDetectPorousTextDelegateInstance;

        private static int _PutDetectPorousTextDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetDetectMatrixPrinterDelegateInstance;

        private static int _GetDetectMatrixPrinterDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutDetectMatrixPrinterDelegateInstance;

        private static int _PutDetectMatrixPrinterDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// This delegate type passes the result as a raw pointer to the enum rather than by ref, so
        /// its hook is declared unsafe.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnumPtr _GetSourceContentReuseModeDelegateInstance;

        /// <summary>
        /// Writing through Result is how a value would reach the native caller's storage.
        /// </summary>
        private static unsafe int _GetSourceContentReuseModeDelegateHook(global::System.IntPtr __instance, global::FREngine.SourceContentReuseModeEnum* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_SourceContentReuseModeEnum _PutSourceContentReuseModeDelegateInstance;

        private static int _PutSourceContentReuseModeDelegateHook(global::System.IntPtr __instance, global::FREngine.SourceContentReuseModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// SaveToFile and LoadFromFile share the charPtr delegate type; the hook sees the path as a
        /// managed string.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// SaveToMemory reuses the IntPtr/IntPtr delegate type that GetApplication uses: instance
        /// address plus result address.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The memory source arrives as a 64-bit long, matching the abstract LoadFromMemory
        /// parameter.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// The source object arrives as a raw native address, not as a managed wrapper.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// The last three setting pairs follow the same boolPtr/bool delegate pattern as the
        /// earlier boolean settings.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetProhibitDottedSeparatorsDelegateInstance;

        private static int _GetProhibitDottedSeparatorsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutProhibitDottedSeparatorsDelegateInstance;

        private static int _PutProhibitDottedSeparatorsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetEnableAggressiveTextExtractionDelegateInstance;

        private static int _GetEnableAggressiveTextExtractionDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutEnableAggressiveTextExtractionDelegateInstance;

        private static int _PutEnableAggressiveTextExtractionDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetDetectInvertedZonesDelegateInstance;

        private static int _GetDetectInvertedZonesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutDetectInvertedZonesDelegateInstance;

        private static int _PutDetectInvertedZonesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Built once and shared by every instance. Element 0 is the unmanaged 33-slot table.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;
        /// <summary>
        /// The 26 native-callable function pointers, indexed in the same order as the abstract
        /// accessors.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Must run after __Instance points at a block whose first word is a table pointer, because
        /// it reads and then replaces that word.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Returns at once if this instance has already been snapshotted, whether by the
            // pointer constructor or by an earlier call.
            if (__OriginalVTables != null) return;
            // The snapshot has to come before the replacement at the end, or the instance's prior
            // table pointer would be lost.
            __OriginalVTables = new void*[]{*(void**)((nint)__Instance + 0)};
            // With destructorOnly, the instance keeps its current table and only the snapshot is
            // taken.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // The thunks are created once per process and reused by every later instance.
            if (_Thunks == null)
            {
                // 26 hooks: GetApplication, ten Get/Put pairs, and the five save, load and copy
                // methods.
                _Thunks = new void*[26];
                // Adding a method to a null delegate field yields a delegate for that method
                // alone. Its function pointer is then taken for native use.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetProhibitColorImageDelegateInstance += _GetProhibitColorImageDelegateHook;
                _Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetProhibitColorImageDelegateInstance).ToPointer();
                _PutProhibitColorImageDelegateInstance += _PutProhibitColorImageDelegateHook;
                _Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutProhibitColorImageDelegateInstance).ToPointer();
                _GetFastObjectsExtractionDelegateInstance += _GetFastObjectsExtractionDelegateHook;
                _Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetFastObjectsExtractionDelegateInstance).ToPointer();
                _PutFastObjectsExtractionDelegateInstance += _PutFastObjectsExtractionDelegateHook;
                _Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutFastObjectsExtractionDelegateInstance).ToPointer();
                _GetRemoveTextureDelegateInstance += _GetRemoveTextureDelegateHook;
                _Thunks[5] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetRemoveTextureDelegateInstance).ToPointer();
                _PutRemoveTextureDelegateInstance += _PutRemoveTextureDelegateHook;
                _Thunks[6] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutRemoveTextureDelegateInstance).ToPointer();
                _GetRemoveGarbageDelegateInstance += _GetRemoveGarbageDelegateHook;
                _Thunks[7] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetRemoveGarbageDelegateInstance).ToPointer();
                _PutRemoveGarbageDelegateInstance += _PutRemoveGarbageDelegateHook;
                _Thunks[8] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutRemoveGarbageDelegateInstance).ToPointer();
                _GetDetectPorousTextDelegateInstance += _GetDetectPorousTextDelegateHook;
                _Thunks[9] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetDetectPorousTextDelegateInstance).ToPointer();
                _PutDetectPorousTextDelegateInstance += _PutDetectPorousTextDelegateHook;
                _Thunks[10] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutDetectPorousTextDelegateInstance).ToPointer();
                _GetDetectMatrixPrinterDelegateInstance += _GetDetectMatrixPrinterDelegateHook;
                _Thunks[11] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetDetectMatrixPrinterDelegateInstance).ToPointer();
                _PutDetectMatrixPrinterDelegateInstance += _PutDetectMatrixPrinterDelegateHook;
                _Thunks[12] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutDetectMatrixPrinterDelegateInstance).ToPointer();
                // Example of the index mapping: thunk 13 (GetSourceContentReuseMode) lands in
                // table slot 13 + 7 = 20, at byte offset 160.
                _GetSourceContentReuseModeDelegateInstance += _GetSourceContentReuseModeDelegateHook;
                _Thunks[13] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetSourceContentReuseModeDelegateInstance).ToPointer();
                _PutSourceContentReuseModeDelegateInstance += _PutSourceContentReuseModeDelegateHook;
                _Thunks[14] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutSourceContentReuseModeDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[15] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[16] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[17] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[18] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[19] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetProhibitDottedSeparatorsDelegateInstance += _GetProhibitDottedSeparatorsDelegateHook;
                _Thunks[20] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetProhibitDottedSeparatorsDelegateInstance).ToPointer();
                _PutProhibitDottedSeparatorsDelegateInstance += _PutProhibitDottedSeparatorsDelegateHook;
                _Thunks[21] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutProhibitDottedSeparatorsDelegateInstance).ToPointer();
                _GetEnableAggressiveTextExtractionDelegateInstance += _GetEnableAggressiveTextExtractionDelegateHook;
                _Thunks[22] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetEnableAggressiveTextExtractionDelegateInstance).ToPointer();
                _PutEnableAggressiveTextExtractionDelegateInstance += _PutEnableAggressiveTextExtractionDelegateHook;
                _Thunks[23] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutEnableAggressiveTextExtractionDelegateInstance).ToPointer();
                _GetDetectInvertedZonesDelegateInstance += _GetDetectInvertedZonesDelegateHook;
                _Thunks[24] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetDetectInvertedZonesDelegateInstance).ToPointer();
                _PutDetectInvertedZonesDelegateInstance += _PutDetectInvertedZonesDelegateHook;
                _Thunks[25] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutDetectInvertedZonesDelegateInstance).ToPointer();
            }
            // Built from the first instance that reaches this point. Every later instance points
            // at the same table, including its seven copied slots.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 33 × 8 = 264 bytes: seven slots copied from the instance's current table, then
                // 26 thunks, each one 8-byte pointer. Slot order must match the native method
                // order, or native calls would reach the wrong hook.
                var vfptr0 = (void**)global::System.Runtime.InteropServices.Marshal.AllocHGlobal(33 * 8);
                // After the slots are filled, the instance's first word is overwritten with this
                // table, so native calls through it reach the managed hooks.
                __ManagedVTables[0] = vfptr0;
                *((void**) vfptr0 + 0) = *(void**)((*(nint*) __Instance) + 0 + 0);
                *((void**) vfptr0 + 1) = *(void**)((*(nint*) __Instance) + 0 + 8);
                *((void**) vfptr0 + 2) = *(void**)((*(nint*) __Instance) + 0 + 16);
                *((void**) vfptr0 + 3) = *(void**)((*(nint*) __Instance) + 0 + 24);
                *((void**) vfptr0 + 4) = *(void**)((*(nint*) __Instance) + 0 + 32);
                *((void**) vfptr0 + 5) = *(void**)((*(nint*) __Instance) + 0 + 40);
                *((void**) vfptr0 + 6) = *(void**)((*(nint*) __Instance) + 0 + 48);
                *((void**) vfptr0 + 7) = _Thunks[0];
                *((void**) vfptr0 + 8) = _Thunks[1];
                *((void**) vfptr0 + 9) = _Thunks[2];
                *((void**) vfptr0 + 10) = _Thunks[3];
                *((void**) vfptr0 + 11) = _Thunks[4];
                *((void**) vfptr0 + 12) = _Thunks[5];
                *((void**) vfptr0 + 13) = _Thunks[6];
                *((void**) vfptr0 + 14) = _Thunks[7];
                *((void**) vfptr0 + 15) = _Thunks[8];
                *((void**) vfptr0 + 16) = _Thunks[9];
                *((void**) vfptr0 + 17) = _Thunks[10];
                *((void**) vfptr0 + 18) = _Thunks[11];
                *((void**) vfptr0 + 19) = _Thunks[12];
                *((void**) vfptr0 + 20) = _Thunks[13];
                *((void**) vfptr0 + 21) = _Thunks[14];
                *((void**) vfptr0 + 22) = _Thunks[15];
                *((void**) vfptr0 + 23) = _Thunks[16];
                *((void**) vfptr0 + 24) = _Thunks[17];
                *((void**) vfptr0 + 25) = _Thunks[18];
                *((void**) vfptr0 + 26) = _Thunks[19];
                *((void**) vfptr0 + 27) = _Thunks[20];
                *((void**) vfptr0 + 28) = _Thunks[21];
                *((void**) vfptr0 + 29) = _Thunks[22];
                *((void**) vfptr0 + 30) = _Thunks[23];
                *((void**) vfptr0 + 31) = _Thunks[24];
                *((void**) vfptr0 + 32) = _Thunks[25];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equality compares native addresses, not managed references: two wrappers around the same
        /// address are equal.
        /// </summary>
        public static bool operator==(IObjectsExtractionParams obj1, IObjectsExtractionParams obj2)
        {
            // Two null operands count as equal.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            // Exactly one null operand makes the result false; this also keeps the next line from
            // dereferencing null.
            if (!ReferenceEquals(obj1, null) != !ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Example: wrappers a and b created for address 0x1000 compare equal even though
            // ReferenceEquals(a, b) is false.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the negation of == so the two operators always agree.
        /// </summary>
        public static bool operator!=(IObjectsExtractionParams obj1, IObjectsExtractionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null, and any object that is not this wrapper type, return false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // Equality then falls to the address-based == operator.
            var __obj = obj as global::FREngine.IObjectsExtractionParams;
            return __obj != null && this == __obj;
        }

        /// <summary>
        /// Hashing the native address keeps equal wrappers in the same hash bucket, consistent with
        /// ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
