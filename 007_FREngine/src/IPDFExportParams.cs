/*
 * Exposes the engine's PDF export settings to managed code as abstract get/put pairs, each wrapped
 * in a property that simply forwards to it, so every value and check comes from a subclass. Each
 * wrapper is tied to an 8-byte block whose first word points to a method table. Instances are made
 * in two ways: by wrapping an existing native pointer, or by allocating a fresh block, registering
 * it in NativeToManagedMap and calling SetupVTables. SetupVTables builds one shared 35-slot table:
 * seven slots copied from the instance's current table, then 28 slots pointing at managed
 * delegates. Equality and hashing go by the block's address, not by object identity.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IPDFExportParams : IDisposable
    {
        /// <summary>
        /// Mirrors the block's layout: 8 bytes holding one pointer at offset 0, the same size the
        /// allocating constructors request from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// The first word of the instance, through which calls on the object are dispatched;
            /// SetupVTables overwrites this word with the shared managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Bound by its exact exported symbol name with the Cdecl convention, so the EntryPoint
            /// string must match the library's export exactly or the first call fails to resolve.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Copy form of the binding above: it receives the new instance's address and the
            /// address of the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Maps an instance address to its managed wrapper. Only the two allocating constructors
        /// add entries; wrapping an existing pointer does not.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFExportParams>();
        
        /// <summary>
        /// Address of the wrapped block. It stays zero when the pointer constructor receives null,
        /// because that constructor returns before setting it.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Always creates a new wrapper and never looks in NativeToManagedMap, so two calls with
        /// the same pointer give two objects; they still compare equal under == because both hold
        /// the same address.
        /// </summary>
        internal static IPDFExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPDFExportParamsInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Same as the pointer overload, but takes the block's contents by value.
        /// </summary>
        internal static IPDFExportParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPDFExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Holds the first word of the instance as it was before patching. A non-null value also
        /// tells SetupVTables that setup has already run.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the block itself; wrappers around a passed-in
        /// pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps memory owned elsewhere: it records the pointer and its current first word, and
        /// does not register or patch anything. A null pointer leaves the wrapper with a zero
        /// address.
        /// </summary>
        private protected IPDFExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) native)[0] };
        }
        
        /// <summary>
        /// The order matters: the block must be allocated before SetupVTables reads and writes its
        /// first word, and the entry is registered before patching. The type-name test is true only
        /// when the runtime type's full name is exactly the base name; a subclass with any other
        /// name gets the full managed table.
        /// </summary>
        private protected IPDFExportParams()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPDFExportParams");
        }
        
        /// <summary>
        /// Allocates and registers the same way as the parameterless constructor. A null source
        /// raises ArgumentNullException, whose message reflects the by-reference parameter it
        /// stands for.
        /// </summary>
        private protected IPDFExportParams(global::FREngine.IPDFExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPDFExportParams.__Internal*) __Instance) = *((IPDFExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPDFExportParams");
        }
        /// <summary>
        /// Virtual so subclasses can change teardown; this default always passes disposing as true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Read-only: there is no put counterpart for the engine object.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract global::FREngine.PDFExportScenarioEnum GetScenario();

        public abstract void PutScenario(global::FREngine.PDFExportScenarioEnum Value);

        /// <summary>
        /// Like every property here, it only forwards to the abstract pair; defaults, valid values
        /// and errors belong entirely to the subclass.
        /// </summary>
        public global::FREngine.PDFExportScenarioEnum Scenario
        {
            get
            {
                return GetScenario();
            }

            set
            {
                PutScenario(value);
            }
        }

        public abstract global::FREngine.PictureColorityModeEnum GetColority();

        public abstract void PutColority(global::FREngine.PictureColorityModeEnum Value);

        public global::FREngine.PictureColorityModeEnum Colority
        {
            get
            {
                return GetColority();
            }

            set
            {
                PutColority(value);
            }
        }

        public abstract int GetResolution();

        public abstract void PutResolution(int Value);

        /// <summary>
        /// The int is passed through unchanged, and this class applies no range check.
        /// </summary>
        public int Resolution
        {
            get
            {
                return GetResolution();
            }

            set
            {
                PutResolution(value);
            }
        }

        public abstract global::FREngine.PDFResolutionTypeEnum GetResolutionType();

        public abstract void PutResolutionType(global::FREngine.PDFResolutionTypeEnum Value);

        public global::FREngine.PDFResolutionTypeEnum ResolutionType
        {
            get
            {
                return GetResolutionType();
            }

            set
            {
                PutResolutionType(value);
            }
        }

        /// <summary>
        /// Same forwarding pattern as Scenario, for the MRC mode.
        /// </summary>
        public abstract global::FREngine.PDFMRCModeEnum GetMRCMode();

        public abstract void PutMRCMode(global::FREngine.PDFMRCModeEnum Value);

        public global::FREngine.PDFMRCModeEnum MRCMode
        {
            get
            {
                return GetMRCMode();
            }

            set
            {
                PutMRCMode(value);
            }
        }

        public abstract global::FREngine.PDFExportModeEnum GetTextExportMode();

        public abstract void PutTextExportMode(global::FREngine.PDFExportModeEnum Value);

        public global::FREngine.PDFExportModeEnum TextExportMode
        {
            get
            {
                return GetTextExportMode();
            }

            set
            {
                PutTextExportMode(value);
            }
        }

        public abstract global::FREngine.PDFAComplianceModeEnum GetPDFAComplianceMode();

        public abstract void PutPDFAComplianceMode(global::FREngine.PDFAComplianceModeEnum Value);

        public global::FREngine.PDFAComplianceModeEnum PDFAComplianceMode
        {
            get
            {
                return GetPDFAComplianceMode();
            }

            set
            {
                PutPDFAComplianceMode(value);
            }
        }

        /// <summary>
        /// Takes the PDFExportParams type rather than this wrapper type, so the argument's type
        /// differs from that of the object receiving the copy.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.PDFExportParams From);

        /// <summary>
        /// File-based persistence. Path goes to the subclass as given, with no check here.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns the saved settings as an IHandle. Its counterpart LoadFromMemory takes a 64-bit
        /// HGlobal value instead.
        /// </summary>
        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract global::FREngine.PDFExportFeatures GetPDFFeatures();

        /// <summary>
        /// Read-only accessor, like PictureCompressionParams below: only a getter exists.
        /// </summary>
        public global::FREngine.PDFExportFeatures PDFFeatures
        {
            get
            {
                return GetPDFFeatures();
            }
        }

        public abstract global::FREngine.PDFPictureCompressionParams GetPictureCompressionParams();

        public global::FREngine.PDFPictureCompressionParams PictureCompressionParams
        {
            get
            {
                return GetPictureCompressionParams();
            }
        }

        public abstract bool GetCorrectColorDepth();

        public abstract void PutCorrectColorDepth(bool Value);

        public bool CorrectColorDepth
        {
            get
            {
                return GetCorrectColorDepth();
            }

            set
            {
                PutCorrectColorDepth(value);
            }
        }

        /// <summary>
        /// XML variant of the file save and load pair, taking the same kind of path argument.
        /// </summary>
        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        public abstract global::FREngine.IPDFPictures GetPDFPictures();

        public abstract void PutPDFPictures(global::FREngine.IPDFPictures Value);

        /// <summary>
        /// Unlike PDFFeatures, this property has a setter, so the picture collection can be
        /// replaced as a whole.
        /// </summary>
        public global::FREngine.IPDFPictures PDFPictures
        {
            get
            {
                return GetPDFPictures();
            }

            set
            {
                PutPDFPictures(value);
            }
        }

        /// <summary>
        /// One table shared by every instance in the process: slot 0 holds a block of (7 + 28) × 8
        /// = 280 bytes, built the first time SetupVTables gets past its early returns.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the 28 hooks. Entry i is placed at slot i + 7 of the managed
        /// table; for example, entry 5 (the resolution getter) lands in slot 12, 96 bytes into the
        /// table.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Each hook matches the shape of its native slot: the instance address comes first, then
        /// either the argument or a pointer through which a result is written, and an int status is
        /// returned.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetScenarioDelegateHook(IntPtr __instance, global::FREngine.PDFExportScenarioEnum* Result)
        {
            return 0;
        }

        private static int _PutScenarioDelegateHook(IntPtr __instance, global::FREngine.PDFExportScenarioEnum Value)
        {
            return 0;
        }

        private static int _GetColorityDelegateHook(IntPtr __instance, global::FREngine.PictureColorityModeEnum* Result)
        {
            return 0;
        }

        private static int _PutColorityDelegateHook(IntPtr __instance, global::FREngine.PictureColorityModeEnum Value)
        {
            return 0;
        }

        private static int _GetResolutionDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutResolutionDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetResolutionTypeDelegateHook(IntPtr __instance, global::FREngine.PDFResolutionTypeEnum* Result)
        {
            return 0;
        }

        private static int _PutResolutionTypeDelegateHook(IntPtr __instance, global::FREngine.PDFResolutionTypeEnum Value)
        {
            return 0;
        }

        private static int _GetMRCModeDelegateHook(IntPtr __instance, global::FREngine.PDFMRCModeEnum* Result)
        {
            return 0;
        }

        private static int _PutMRCModeDelegateHook(IntPtr __instance, global::FREngine.PDFMRCModeEnum Value)
        {
            return 0;
        }

        private static int _GetTextExportModeDelegateHook(IntPtr __instance, global::FREngine.PDFExportModeEnum* Result)
        {
            return 0;
        }

        private static int _PutTextExportModeDelegateHook(IntPtr __instance, global::FREngine.PDFExportModeEnum Value)
        {
            return 0;
        }

        private static int _GetPDFAComplianceModeDelegateHook(IntPtr __instance, global::FREngine.PDFAComplianceModeEnum* Result)
        {
            return 0;
        }

        private static int _PutPDFAComplianceModeDelegateHook(IntPtr __instance, global::FREngine.PDFAComplianceModeEnum Value)
        {
            return 0;
        }

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// The string parameter pairs with the charPtr delegate type, so the path is marshalled to
        /// a character pointer when called through the function pointer.
        /// </summary>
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

        /// <summary>
        /// The HGlobal value arrives as a 64-bit integer, matching the long parameter of
        /// LoadFromMemory.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static int _GetPDFFeaturesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetPictureCompressionParamsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Uses ref bool, so the result location is passed by address; this pairs with the boolPtr
        /// delegate type.
        /// </summary>
        private static int _GetCorrectColorDepthDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutCorrectColorDepthDelegateHook(IntPtr __instance, bool Value)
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

        private static int _GetPDFPicturesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _PutPDFPicturesDelegateHook(IntPtr __instance, IntPtr Value)
        {
            return 0;
        }

        /// <summary>
        /// These delegates are static so they stay reachable for as long as the process runs; a
        /// function pointer from GetFunctionPointerForDelegate is only valid while its delegate is
        /// still alive.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnumPtr _GetScenarioDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportScenarioEnum _PutScenarioDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr _GetColorityDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum _PutColorityDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetResolutionDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutResolutionDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnumPtr _GetResolutionTypeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFResolutionTypeEnum _PutResolutionTypeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnumPtr _GetMRCModeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFMRCModeEnum _PutMRCModeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnumPtr _GetTextExportModeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFExportModeEnum _PutTextExportModeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr _GetPDFAComplianceModeDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum _PutPDFAComplianceModeDelegateInstance;

        /// <summary>
        /// Several slots share the Func_int_IntPtr_IntPtr type because each takes only an instance
        /// address and one pointer-sized value.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPDFFeaturesDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPictureCompressionParamsDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetCorrectColorDepthDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutCorrectColorDepthDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPDFPicturesDelegateInstance;

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutPDFPicturesDelegateInstance;

        /// <summary>
        /// Runs at most once per instance, because the guard below checks __OriginalVTables. The
        /// shared thunks and managed table are built once and reused for every later instance,
        /// which then only has its first word repointed.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Count of leading slots copied from the instance's current table.
            const int VTableSize = 7;
            // Count of managed hook slots that follow those seven, one for each entry of _Thunks.
            const int ExtraEntries = 28;
            // Returns early when setup has already run, or when the pointer constructor has
            // already filled this field.
            if (__OriginalVTables != null)
                return; // already allocated
            // Captured before the first word is overwritten at the end of this method, so the
            // pre-patch value stays available.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };

            // When true, the first word is left untouched and no thunks are built.
            if (destructorOnly)
                // the 'IPDFExportParams' class is still abstract, so we don't need its VTable
                return;

            lock (__VTablesLock)
            {
            // Built only when _Thunks is still null; later instances reuse the same pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[ExtraEntries];

                // Adding to a null static delegate field yields a delegate with this hook as its
                // only target; the null guard above keeps the field from gaining a second target.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Thunk indices 0 to 27 follow the order in which the abstract members are
                // declared, which is the order of the managed slots after the first seven.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetScenarioDelegateInstance += _GetScenarioDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetScenarioDelegateInstance).ToPointer();

                _PutScenarioDelegateInstance += _PutScenarioDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutScenarioDelegateInstance).ToPointer();

                _GetColorityDelegateInstance += _GetColorityDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetColorityDelegateInstance).ToPointer();

                _PutColorityDelegateInstance += _PutColorityDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutColorityDelegateInstance).ToPointer();

                _GetResolutionDelegateInstance += _GetResolutionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetResolutionDelegateInstance).ToPointer();

                _PutResolutionDelegateInstance += _PutResolutionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutResolutionDelegateInstance).ToPointer();

                _GetResolutionTypeDelegateInstance += _GetResolutionTypeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetResolutionTypeDelegateInstance).ToPointer();

                _PutResolutionTypeDelegateInstance += _PutResolutionTypeDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutResolutionTypeDelegateInstance).ToPointer();

                _GetMRCModeDelegateInstance += _GetMRCModeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetMRCModeDelegateInstance).ToPointer();

                _PutMRCModeDelegateInstance += _PutMRCModeDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutMRCModeDelegateInstance).ToPointer();

                _GetTextExportModeDelegateInstance += _GetTextExportModeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetTextExportModeDelegateInstance).ToPointer();

                _PutTextExportModeDelegateInstance += _PutTextExportModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutTextExportModeDelegateInstance).ToPointer();

                _GetPDFAComplianceModeDelegateInstance += _GetPDFAComplianceModeDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetPDFAComplianceModeDelegateInstance).ToPointer();

                _PutPDFAComplianceModeDelegateInstance += _PutPDFAComplianceModeDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutPDFAComplianceModeDelegateInstance).ToPointer();

                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();

                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();

                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();

                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();

                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();

                // Index 20 goes to slot 27 of the managed table, 216 bytes in (27 × 8).
                _GetPDFFeaturesDelegateInstance += _GetPDFFeaturesDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetPDFFeaturesDelegateInstance).ToPointer();

                _GetPictureCompressionParamsDelegateInstance += _GetPictureCompressionParamsDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_GetPictureCompressionParamsDelegateInstance).ToPointer();

                _GetCorrectColorDepthDelegateInstance += _GetCorrectColorDepthDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_GetCorrectColorDepthDelegateInstance).ToPointer();

                _PutCorrectColorDepthDelegateInstance += _PutCorrectColorDepthDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_PutCorrectColorDepthDelegateInstance).ToPointer();

                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();

                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();

                _GetPDFPicturesDelegateInstance += _GetPDFPicturesDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_GetPDFPicturesDelegateInstance).ToPointer();

                _PutPDFPicturesDelegateInstance += _PutPDFPicturesDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_PutPDFPicturesDelegateInstance).ToPointer();

            }

            // Built only once. The first seven entries are therefore copied from whichever
            // instance first reaches this point, and every later instance shares them.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 35 pointer slots of 8 bytes each, 280 bytes in total.
                var vfptr0 = (void**) Marshal.AllocHGlobal((VTableSize + ExtraEntries) * 8);
                // The table is filled with slots 0 to 6 copied from the instance's current table
                // and slots 7 to 34 set to _Thunks[0] to _Thunks[27]. After that, the instance's
                // first word is pointed at this shared table.
                __ManagedVTables[0] = vfptr0;
                *(vfptr0 + 0) = *(*(void***) __Instance + 0);
                *(vfptr0 + 1) = *(*(void***) __Instance + 1);
                *(vfptr0 + 2) = *(*(void***) __Instance + 2);
                *(vfptr0 + 3) = *(*(void***) __Instance + 3);
                *(vfptr0 + 4) = *(*(void***) __Instance + 4);
                *(vfptr0 + 5) = *(*(void***) __Instance + 5);
                *(vfptr0 + 6) = *(*(void***) __Instance + 6);
                *(vfptr0 + 0 + VTableSize) = _Thunks[0];
                *(vfptr0 + 1 + VTableSize) = _Thunks[1];
                *(vfptr0 + 2 + VTableSize) = _Thunks[2];
                *(vfptr0 + 3 + VTableSize) = _Thunks[3];
                *(vfptr0 + 4 + VTableSize) = _Thunks[4];
                *(vfptr0 + 5 + VTableSize) = _Thunks[5];
                *(vfptr0 + 6 + VTableSize) = _Thunks[6];
                *(vfptr0 + 7 + VTableSize) = _Thunks[7];
                *(vfptr0 + 8 + VTableSize) = _Thunks[8];
                *(vfptr0 + 9 + VTableSize) = _Thunks[9];
                *(vfptr0 + 10 + VTableSize) = _Thunks[10];
                *(vfptr0 + 11 + VTableSize) = _Thunks[11];
                *(vfptr0 + 12 + VTableSize) = _Thunks[12];
                *(vfptr0 + 13 + VTableSize) = _Thunks[13];
                *(vfptr0 + 14 + VTableSize) = _Thunks[14];
                *(vfptr0 + 15 + VTableSize) = _Thunks[15];
                *(vfptr0 + 16 + VTableSize) = _Thunks[16];
                *(vfptr0 + 17 + VTableSize) = _Thunks[17];
                *(vfptr0 + 18 + VTableSize) = _Thunks[18];
                *(vfptr0 + 19 + VTableSize) = _Thunks[19];
                *(vfptr0 + 20 + VTableSize) = _Thunks[20];
                *(vfptr0 + 21 + VTableSize) = _Thunks[21];
                *(vfptr0 + 22 + VTableSize) = _Thunks[22];
                *(vfptr0 + 23 + VTableSize) = _Thunks[23];
                *(vfptr0 + 24 + VTableSize) = _Thunks[24];
                *(vfptr0 + 25 + VTableSize) = _Thunks[25];
                *(vfptr0 + 26 + VTableSize) = _Thunks[26];
                *(vfptr0 + 27 + VTableSize) = _Thunks[27];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null on the left is equal only to null on the right. Two non-null wrappers are equal
        /// exactly when they hold the same block address, even if they are separate objects.
        /// </summary>
        public static bool operator==(IPDFExportParams obj1, IPDFExportParams obj2)
        {
            if (ReferenceEquals(obj1, null))
                return ReferenceEquals(obj2, null);
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            // Compares addresses only; the settings values are never compared.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the null rules above apply to it too.
        /// </summary>
        public static bool operator!=(IPDFExportParams obj1, IPDFExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IPDFExportParams, including null, is unequal; otherwise the
        /// address comparison in == decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var ptr = obj as IPDFExportParams;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the address, so wrappers that are equal under Equals also produce the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
