/*
 * Wraps a native page-processing settings object behind a managed abstract class and lets native
 * code call back into managed code through a replacement method table. A wrapper either adopts an
 * existing native pointer through __CreateInstance or allocates its own storage and registers
 * itself in NativeToManagedMap. Each public property forwards to an abstract Get or Put method
 * that a derived class supplies. SetupVTables builds one static 32-slot table shared by all
 * instances: the first seven slots are copied from the native object and the remaining 25 point at
 * managed hooks. Equality and hashing compare the native address, not the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Collections.Concurrent;
using FREngine;

namespace FREngine
{
    public abstract unsafe partial class IPageProcessingParams : IDisposable
    {
        /// <summary>
        /// Native layout mirror: 8 bytes holding only the method-table pointer, so
        /// sizeof(__Internal) is the amount of native storage a self-allocating wrapper reserves.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Slot at offset 0 of the native object; SetupVTables reads the original table from
            /// here and then overwrites it with the managed one.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports from the FREngine library using the Cdecl convention; __instance is the
            /// address of storage that is already laid out like __Internal.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPageProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same pattern as ctor, with a second pointer _0 that refers to an existing native
            /// object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPageProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address this wrapper stands for; zero when the pointer-adopting constructor was
        /// given null. It is the key for equality, hashing and NativeToManagedMap.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Process-wide lookup from native address to wrapper, filled by both self-allocating
        /// constructors. ConcurrentDictionary lets wrappers on different threads register without
        /// extra locking, and a repeated address overwrites the earlier entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageProcessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageProcessingParams>();
        /// <summary>
        /// Holds the method-table pointer the object had before any replacement. Once it is set,
        /// SetupVTables returns at once, so a wrapper's table is replaced at most once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that reserved their own native block with Marshal.AllocHGlobal;
        /// adopted pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object by raw address; the abstract base cannot be constructed
        /// directly, so the concrete IPageProcessingParamsInternal subtype is used.
        /// </summary>
        internal static IPageProcessingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPageProcessingParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the layout struct by value instead of an address; it passes both
        /// arguments straight to the IPageProcessingParamsInternal constructor.
        /// </summary>
        internal static IPageProcessingParams __CreateInstance(IPageProcessingParams.__Internal native, bool skipVTables = false)
        {
            return new IPageProcessingParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: it does not allocate, register in NativeToManagedMap or install
        /// managed hooks, so native calls keep reaching the object's own methods.
        /// </summary>
        private protected IPageProcessingParams(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero and __OriginalVTables null, so equality
            // then compares against IntPtr.Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Records the current table pointer, which also makes any later SetupVTables call on
            // this wrapper return immediately without replacing anything.
            __OriginalVTables = new void*[]{
                *(void**) (__Instance + 0)
            };
        }

        /// <summary>
        /// Self-allocating constructor: it reserves native storage, records ownership, registers
        /// the wrapper and then installs the managed method table.
        /// </summary>
        private protected IPageProcessingParams()
        {
            // Reserves exactly sizeof(__Internal), 8 bytes, which is room for the single table
            // pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(IPageProcessingParams.__Internal));
            __ownsNativeInstance = true;
            // Registration comes before SetupVTables, so the address is already in the map when
            // the table is replaced.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name equals that string, and only
            // then does SetupVTables stop after saving the original table; subclasses with any
            // other name get the full hook table.
            SetupVTables(GetType().FullName == "FREngine.IPageProcessingParams");
        }

        /// <summary>
        /// Copy-style constructor: it allocates and registers like the parameterless one and
        /// requires a non-null source object.
        /// </summary>
        private protected IPageProcessingParams(FREngine.IPageProcessingParams _0)
        {
            // A null source throws ArgumentNullException, because the parameter stands for a
            // reference that cannot be empty.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IPageProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPageProcessingParams.__Internal*) __Instance) = *((IPageProcessingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPageProcessingParams");
        }

        /// <summary>
        /// Public entry for cleanup; it forwards to Dispose(bool) with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; the value comes from whatever the derived GetApplication returns.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each settings property below is a plain pass-through: the getter calls the abstract Get
        /// method and the setter calls the matching Put method, so validation and storage are
        /// defined by the derived class.
        /// </summary>
        public FREngine.ObjectsExtractionParams ObjectsExtractionParams
        {
            get
            {
                return GetObjectsExtractionParams();
            }

            set
            {
                PutObjectsExtractionParams(value);
            }
        }

        public FREngine.RecognizerParams RecognizerParams
        {
            get
            {
                return GetRecognizerParams();
            }

            set
            {
                PutRecognizerParams(value);
            }
        }

        /// <summary>
        /// The bool switches PerformPreprocessing, PerformAnalysis, PerformRecognition and
        /// ProhibitColorObjectsAtProcessing sit beside the parameter objects they relate to, and
        /// they follow the same Get/Put forwarding.
        /// </summary>
        public bool PerformPreprocessing
        {
            get
            {
                return GetPerformPreprocessing();
            }

            set
            {
                PutPerformPreprocessing(value);
            }
        }

        public FREngine.PagePreprocessingParams PagePreprocessingParams
        {
            get
            {
                return GetPagePreprocessingParams();
            }

            set
            {
                PutPagePreprocessingParams(value);
            }
        }

        public bool PerformAnalysis
        {
            get
            {
                return GetPerformAnalysis();
            }

            set
            {
                PutPerformAnalysis(value);
            }
        }

        public FREngine.PageAnalysisParams PageAnalysisParams
        {
            get
            {
                return GetPageAnalysisParams();
            }

            set
            {
                PutPageAnalysisParams(value);
            }
        }

        public bool PerformRecognition
        {
            get
            {
                return GetPerformRecognition();
            }

            set
            {
                PutPerformRecognition(value);
            }
        }

        public FREngine.SynthesisParamsForPage SynthesisParamsForPage
        {
            get
            {
                return GetSynthesisParamsForPage();
            }

            set
            {
                PutSynthesisParamsForPage(value);
            }
        }

        public bool ProhibitColorObjectsAtProcessing
        {
            get
            {
                return GetProhibitColorObjectsAtProcessing();
            }

            set
            {
                PutProhibitColorObjectsAtProcessing(value);
            }
        }

        /// <summary>
        /// Read-only like Application: there is no setter and no Put method for this value.
        /// </summary>
        public FREngine.IColorObjectsProhibitingParams ColorObjectsProhibitingParams
        {
            get
            {
                return GetColorObjectsProhibitingParams();
            }
        }

        /// <summary>
        /// Abstract accessors that every concrete subtype must implement; the properties above are
        /// their only callers in this class.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        public abstract FREngine.ObjectsExtractionParams GetObjectsExtractionParams();

        public abstract void PutObjectsExtractionParams(FREngine.ObjectsExtractionParams Value);

        public abstract FREngine.RecognizerParams GetRecognizerParams();

        public abstract void PutRecognizerParams(FREngine.RecognizerParams Value);

        public abstract bool GetPerformPreprocessing();

        public abstract void PutPerformPreprocessing(bool Value);

        public abstract FREngine.PagePreprocessingParams GetPagePreprocessingParams();

        public abstract void PutPagePreprocessingParams(FREngine.PagePreprocessingParams Value);

        public abstract bool GetPerformAnalysis();

        public abstract void PutPerformAnalysis(bool Value);

        public abstract FREngine.PageAnalysisParams GetPageAnalysisParams();

        public abstract void PutPageAnalysisParams(FREngine.PageAnalysisParams Value);

        public abstract bool GetPerformRecognition();

        public abstract void PutPerformRecognition(bool Value);

        public abstract FREngine.SynthesisParamsForPage GetSynthesisParamsForPage();

        public abstract void PutSynthesisParamsForPage(FREngine.SynthesisParamsForPage Value);

        public abstract bool GetProhibitColorObjectsAtProcessing();

        public abstract void PutProhibitColorObjectsAtProcessing(bool Value);

        public abstract FREngine.IColorObjectsProhibitingParams GetColorObjectsProhibitingParams();

        /// <summary>
        /// CopyFrom takes the concrete PageProcessingParams type rather than this abstract base.
        /// </summary>
        public abstract void CopyFrom(FREngine.PageProcessingParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// SaveToMemory returns an IHandle, and LoadFromMemory takes the block as a long named
        /// HGlobal; the pair offers a memory-based alternative to the file-based SaveToFile and
        /// LoadFromFile.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Each static delegate field holds the delegate whose function pointer is placed in
        /// _Thunks. Keeping it referenced stops the garbage collector from collecting the delegate
        /// while native code may still call through that pointer.
        /// </summary>
        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook matches the native calling shape: the object's address first, then one
        /// argument, and an int return value. Each hook shown returns 0.
        /// </summary>
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetObjectsExtractionParamsDelegateInstance;

        static int _GetObjectsExtractionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutObjectsExtractionParamsDelegateInstance;

        static int _PutObjectsExtractionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetRecognizerParamsDelegateInstance;

        static int _GetRecognizerParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutRecognizerParamsDelegateInstance;

        static int _PutRecognizerParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetPerformPreprocessingDelegateInstance;

        /// <summary>
        /// Bool getters take ref bool so the delegate type can expose it to native code as a
        /// pointer to the result (Func_int_IntPtr_boolPtr), while bool setters take the value
        /// directly.
        /// </summary>
        static int _GetPerformPreprocessingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutPerformPreprocessingDelegateInstance;

        static int _PutPerformPreprocessingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPagePreprocessingParamsDelegateInstance;

        static int _GetPagePreprocessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutPagePreprocessingParamsDelegateInstance;

        static int _PutPagePreprocessingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetPerformAnalysisDelegateInstance;

        static int _GetPerformAnalysisDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutPerformAnalysisDelegateInstance;

        static int _PutPerformAnalysisDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPageAnalysisParamsDelegateInstance;

        static int _GetPageAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutPageAnalysisParamsDelegateInstance;

        static int _PutPageAnalysisParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetPerformRecognitionDelegateInstance;

        static int _GetPerformRecognitionDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutPerformRecognitionDelegateInstance;

        static int _PutPerformRecognitionDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetSynthesisParamsForPageDelegateInstance;

        static int _GetSynthesisParamsForPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _PutSynthesisParamsForPageDelegateInstance;

        static int _PutSynthesisParamsForPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetProhibitColorObjectsAtProcessingDelegateInstance;

        static int _GetProhibitColorObjectsAtProcessingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_bool _PutProhibitColorObjectsAtProcessingDelegateInstance;

        static int _PutProhibitColorObjectsAtProcessingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetColorObjectsProhibitingParamsDelegateInstance;

        static int _GetColorObjectsProhibitingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// MarshalAs LPStr makes the runtime convert the incoming native char pointer into a
        /// managed string for the hook.
        /// </summary>
        static int _SaveToFileDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string Path)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string Path)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static global::FREngine.Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// The long parameter matches Func_int_IntPtr_long, the only delegate shape here with a
        /// 64-bit integer argument.
        /// </summary>
        static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// One managed method table shared by every self-allocating instance; it is built on the
        /// first full SetupVTables call and never freed here.
        /// </summary>
        static void*[] __ManagedVTables = null;
        /// <summary>
        /// Function pointers for the 25 hook delegates, also built once; index i ends up in table
        /// slot i + 7.
        /// </summary>
        static void*[] _Thunks = null;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Replaces the object's method-table pointer with the shared managed table. Steps: save
        /// the original pointer, stop early if only that is wanted, build the thunks and the table
        /// once, then point the instance at the table.
        /// </summary>
        void SetupVTables(bool destructorOnly = false)
        {
            // Guard that keeps a second call, or an adopted wrapper that already recorded its
            // table, from replacing the pointer again.
            if (__OriginalVTables != null)
                return;
            // Must run before the pointer at offset 0 is overwritten at the end of the method,
            // otherwise the native table's address would be lost.
            __OriginalVTables = new void*[]{
                *(void**) (__Instance + 0)
            };
            // Saves the original table without installing hooks; the constructors pass true only
            // when the type name equals that exact string.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Thunk creation is shared static state, so only the first instance to get here builds
            // it. The null check runs under the lock.
            if (_Thunks == null)
            {
                // 25 entries, one per abstract method in declaration order from GetApplication to
                // LoadFromMemory.
                _Thunks = new void*[25];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // The += on a null field just assigns the hook; the resulting pointer is a
                // native-callable entry that forwards into the static hook.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetObjectsExtractionParamsDelegateInstance += _GetObjectsExtractionParamsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetObjectsExtractionParamsDelegateInstance).ToPointer();
                _PutObjectsExtractionParamsDelegateInstance += _PutObjectsExtractionParamsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutObjectsExtractionParamsDelegateInstance).ToPointer();
                _GetRecognizerParamsDelegateInstance += _GetRecognizerParamsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetRecognizerParamsDelegateInstance).ToPointer();
                _PutRecognizerParamsDelegateInstance += _PutRecognizerParamsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutRecognizerParamsDelegateInstance).ToPointer();
                _GetPerformPreprocessingDelegateInstance += _GetPerformPreprocessingDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetPerformPreprocessingDelegateInstance).ToPointer();
                _PutPerformPreprocessingDelegateInstance += _PutPerformPreprocessingDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutPerformPreprocessingDelegateInstance).ToPointer();
                _GetPagePreprocessingParamsDelegateInstance += _GetPagePreprocessingParamsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetPagePreprocessingParamsDelegateInstance).ToPointer();
                _PutPagePreprocessingParamsDelegateInstance += _PutPagePreprocessingParamsDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutPagePreprocessingParamsDelegateInstance).ToPointer();
                _GetPerformAnalysisDelegateInstance += _GetPerformAnalysisDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetPerformAnalysisDelegateInstance).ToPointer();
                _PutPerformAnalysisDelegateInstance += _PutPerformAnalysisDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutPerformAnalysisDelegateInstance).ToPointer();
                _GetPageAnalysisParamsDelegateInstance += _GetPageAnalysisParamsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetPageAnalysisParamsDelegateInstance).ToPointer();
                _PutPageAnalysisParamsDelegateInstance += _PutPageAnalysisParamsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutPageAnalysisParamsDelegateInstance).ToPointer();
                _GetPerformRecognitionDelegateInstance += _GetPerformRecognitionDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetPerformRecognitionDelegateInstance).ToPointer();
                _PutPerformRecognitionDelegateInstance += _PutPerformRecognitionDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutPerformRecognitionDelegateInstance).ToPointer();
                _GetSynthesisParamsForPageDelegateInstance += _GetSynthesisParamsForPageDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetSynthesisParamsForPageDelegateInstance).ToPointer();
                _PutSynthesisParamsForPageDelegateInstance += _PutSynthesisParamsForPageDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutSynthesisParamsForPageDelegateInstance).ToPointer();
                _GetProhibitColorObjectsAtProcessingDelegateInstance += _GetProhibitColorObjectsAtProcessingDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetProhibitColorObjectsAtProcessingDelegateInstance).ToPointer();
                _PutProhibitColorObjectsAtProcessingDelegateInstance += _PutProhibitColorObjectsAtProcessingDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutProhibitColorObjectsAtProcessingDelegateInstance).ToPointer();
                _GetColorObjectsProhibitingParamsDelegateInstance += _GetColorObjectsProhibitingParamsDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_GetColorObjectsProhibitingParamsDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }
            // The table is filled from the first instance's native table and then reused unchanged
            // for all later instances.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 256 bytes gives 32 pointer slots of 8 bytes each, exactly enough for indices 0
                // to 31 written below.
                var vfptr0 = Marshal.AllocHGlobal(256);
                // Slots 0 to 6 are copied from the object's current table so those entries keep
                // their native targets. Slots 7 to 31 take _Thunks[0..24]; for example
                // _Thunks[20], the CopyFrom hook, lands in slot 27.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) *(void**) (__Instance + 0))[0];
                ((void**) vfptr0)[1] = ((void**) *(void**) (__Instance + 0))[1];
                ((void**) vfptr0)[2] = ((void**) *(void**) (__Instance + 0))[2];
                ((void**) vfptr0)[3] = ((void**) *(void**) (__Instance + 0))[3];
                ((void**) vfptr0)[4] = ((void**) *(void**) (__Instance + 0))[4];
                ((void**) vfptr0)[5] = ((void**) *(void**) (__Instance + 0))[5];
                ((void**) vfptr0)[6] = ((void**) *(void**) (__Instance + 0))[6];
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
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when they point at the same native address, even if they are
        /// different managed objects. Two nulls are equal, and null never equals a non-null
        /// wrapper.
        /// </summary>
        public static bool operator ==(IPageProcessingParams obj1, IPageProcessingParams obj2)
        {
            if (ReferenceEquals(obj1, null))
            {
                if (ReferenceEquals(obj2, null)) return true;
                return false;
            }
            if (ReferenceEquals(obj2, null)) return false;

            // This compares native addresses, so two adopted wrappers with null pointers, both
            // holding zero, also compare equal.
            return obj1.__Instance == obj2.__Instance;
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the null rules above carry over.
        /// </summary>
        public static bool operator !=(IPageProcessingParams obj1, IPageProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IPageProcessingParams, including null, is unequal. Otherwise the
        /// result comes from operator ==, so this agrees with the operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var inst = obj as IPageProcessingParams;
            // The as cast yields null for other types, and inst != null uses the overloaded
            // operator, which still treats a null reference correctly.
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hashing the native address keeps the hash consistent with Equals: wrappers around the
        /// same address always give the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
