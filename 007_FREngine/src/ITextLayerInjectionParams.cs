/*
 * Wraps a native text-layer injection parameter object so managed code can read and set its
 * options, and lets a managed subclass stand in for the native object. A wrapper either adopts an
 * existing native pointer through __CreateInstance or allocates its own block. An allocated block
 * then has its virtual table pointer patched to a shared managed table whose later slots call
 * static hooks. The thunk array, the managed table and the hook delegates are static, so the first
 * instance that needs them builds them and every later instance reuses them. Each public property
 * forwards to an abstract Get or Put method, and equality and hashing use the native pointer
 * rather than the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class ITextLayerInjectionParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: eight bytes holding only the virtual table pointer, which is
        /// why the owning constructors allocate exactly sizeof(__Internal) bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
    
            /// <summary>
            /// Native constructor entry points of the engine library; the constructors below
            /// allocate memory themselves with AllocHGlobal and do not call these.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextLayerInjectionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
    
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextLayerInjectionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    
        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to its managed wrapper and is shared across threads. Owning
        /// constructors register themselves through the indexer, which replaces any earlier entry
        /// for the same address. Wrappers built around an existing pointer are never added.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextLayerInjectionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextLayerInjectionParams>();
        /// <summary>
        /// Holds the virtual table pointer found in the native object before patching; a non-null
        /// value is also what makes SetupVTables return without doing anything.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only for wrappers that allocated their native block with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static delegate fields keep the hook delegates reachable for the life of the process.
        /// Native code holds raw function pointers made from them, and those pointers stay valid
        /// only while the delegates are alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteCorrectedImageDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteCorrectedImageDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteTaggedPDFDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteTaggedPDFDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetPerformRecognitionDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutPerformRecognitionDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnumPtr _GetPDFAComplianceModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_PDFAComplianceModeEnum _PutPDFAComplianceModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetAllowChangePDFAViewDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutAllowChangePDFAViewDelegateInstance;
        /// <summary>
        /// One native table shared by every patched instance, plus the eleven function pointers
        /// placed in its trailing slots; both are filled on first use only.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native object without allocating, passing the pointer and the
        /// skipVTables flag to the ITextLayerInjectionParamsInternal constructor.
        /// </summary>
        internal static ITextLayerInjectionParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITextLayerInjectionParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static ITextLayerInjectionParams __CreateInstance(global::FREngine.ITextLayerInjectionParams.__Internal native, bool skipVTables = false)
        {
            return new ITextLayerInjectionParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native pointer. A null pointer leaves __Instance as zero and records nothing.
        /// Otherwise the current virtual table pointer is saved, which later keeps SetupVTables
        /// from patching this object.
        /// </summary>
        private protected ITextLayerInjectionParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }
        
        /// <summary>
        /// Owns an eight-byte native block and registers it in NativeToManagedMap before patching.
        /// It then installs the managed table, unless the runtime type's full name is exactly the
        /// base class name, in which case only the original table pointer is recorded.
        /// </summary>
        private protected ITextLayerInjectionParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITextLayerInjectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITextLayerInjectionParams");
        }

        /// <summary>
        /// Same allocation, registration and patching as the default constructor; throws
        /// ArgumentNullException when the source wrapper is null.
        /// </summary>
        private protected ITextLayerInjectionParams(global::FREngine.ITextLayerInjectionParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITextLayerInjectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITextLayerInjectionParams.__Internal*) __Instance) = *((ITextLayerInjectionParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITextLayerInjectionParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract global::FREngine.IEngine GetApplication();

        public abstract bool GetWriteCorrectedImage();

        public abstract void PutWriteCorrectedImage(bool Value);

        public abstract bool GetWriteTaggedPDF();

        public abstract void PutWriteTaggedPDF(bool Value);

        public abstract bool GetPerformRecognition();

        public abstract void PutPerformRecognition(bool Value);

        public abstract global::FREngine.PDFAComplianceModeEnum GetPDFAComplianceMode();

        public abstract void PutPDFAComplianceMode(global::FREngine.PDFAComplianceModeEnum Value);

        public abstract bool GetAllowChangePDFAView();

        public abstract void PutAllowChangePDFAView(bool Value);

        /// <summary>
        /// Each property below forwards to its abstract Get or Put pair, so a subclass decides
        /// where the values live.
        /// </summary>
        public global::FREngine.IEngine Application => this.GetApplication();

        public bool WriteCorrectedImage
        {
            get => this.GetWriteCorrectedImage();
            set => this.PutWriteCorrectedImage(value);
        }

        public bool WriteTaggedPDF
        {
            get => this.GetWriteTaggedPDF();
            set => this.PutWriteTaggedPDF(value);
        }

        public bool PerformRecognition
        {
            get => this.GetPerformRecognition();
            set => this.PutPerformRecognition(value);
        }

        public global::FREngine.PDFAComplianceModeEnum PDFAComplianceMode
        {
            get => this.GetPDFAComplianceMode();
            set => this.PutPDFAComplianceMode(value);
        }

        public bool AllowChangePDFAView
        {
            get => this.GetAllowChangePDFAView();
            set => this.PutAllowChangePDFAView(value);
        }

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetWriteCorrectedImageDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteCorrectedImageDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetWriteTaggedPDFDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteTaggedPDFDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetPerformRecognitionDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutPerformRecognitionDelegateHook(IntPtr __instance, bool Value)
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

        private static int _GetAllowChangePDFAViewDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutAllowChangePDFAViewDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Redirects the object's virtual table pointer to the shared managed table. It does
        /// nothing if an original table was already saved, and stops right after saving it when
        /// destructorOnly is true.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return;
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Thunk i is a native-callable pointer for the i-th hook, in declaration order from
            // GetApplication to PutAllowChangePDFAView.
            if (_Thunks is null)
            {
                _Thunks = new void*[11];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetWriteCorrectedImageDelegateInstance += _GetWriteCorrectedImageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetWriteCorrectedImageDelegateInstance).ToPointer();
                _PutWriteCorrectedImageDelegateInstance += _PutWriteCorrectedImageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutWriteCorrectedImageDelegateInstance).ToPointer();
                _GetWriteTaggedPDFDelegateInstance += _GetWriteTaggedPDFDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetWriteTaggedPDFDelegateInstance).ToPointer();
                _PutWriteTaggedPDFDelegateInstance += _PutWriteTaggedPDFDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutWriteTaggedPDFDelegateInstance).ToPointer();
                _GetPerformRecognitionDelegateInstance += _GetPerformRecognitionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetPerformRecognitionDelegateInstance).ToPointer();
                _PutPerformRecognitionDelegateInstance += _PutPerformRecognitionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutPerformRecognitionDelegateInstance).ToPointer();
                _GetPDFAComplianceModeDelegateInstance += _GetPDFAComplianceModeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetPDFAComplianceModeDelegateInstance).ToPointer();
                _PutPDFAComplianceModeDelegateInstance += _PutPDFAComplianceModeDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutPDFAComplianceModeDelegateInstance).ToPointer();
                _GetAllowChangePDFAViewDelegateInstance += _GetAllowChangePDFAViewDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetAllowChangePDFAViewDelegateInstance).ToPointer();
                _PutAllowChangePDFAViewDelegateInstance += _PutAllowChangePDFAViewDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutAllowChangePDFAViewDelegateInstance).ToPointer();
            }
            // Built once, so every later instance reuses the table made from the first patched
            // instance, including the seven slots copied from that instance.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 144 bytes is 18 eight-byte slots. Slots 0 to 6 (offsets 0 to 48) are copied from
                // the instance's original table, and slots 7 to 17 hold the thunks, so _Thunks[i]
                // lands at offset 56 + 8 * i; for example, _Thunks[10] sits at 136, the last slot.
                var vfptr0 = Marshal.AllocHGlobal(144);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address. For
        /// example, two wrappers created by __CreateInstance for the same pointer compare equal
        /// even though they are different managed objects.
        /// </summary>
        public static bool operator==(global::FREngine.ITextLayerInjectionParams obj1, global::FREngine.ITextLayerInjectionParams obj2)
        {
            if (Object.ReferenceEquals(obj1, null) && Object.ReferenceEquals(obj2, null))
                return true;
            if (Object.ReferenceEquals(obj1, null) != Object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.ITextLayerInjectionParams obj1, global::FREngine.ITextLayerInjectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for an object of another type; otherwise defers to operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            var result = obj as global::FREngine.ITextLayerInjectionParams;
            return result is not null && result == this;
        }

        /// <summary>
        /// Hashes the native address, matching operator== so wrappers of one native object share a
        /// hash code.
        /// </summary>
        public override int GetHashCode() => __Instance.GetHashCode();
    }
}
