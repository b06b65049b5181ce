/*
 * Wraps a native object holding multi-process recognition settings in an abstract managed class
 * whose properties forward to abstract Get/Put methods that a derived class implements. A wrapper
 * either adopts an existing native pointer through __CreateInstance, or allocates its own 8-byte
 * native block and registers itself in NativeToManagedMap under that address. For an owned block,
 * SetupVTables builds one shared function table and points the block at it. The table's first
 * seven slots are copied from the table the block currently points to, and its remaining fifteen
 * slots point to static delegate thunks. Equality and hashing go by native address, not by managed
 * reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IMultiProcessingParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: one pointer-sized field at offset 0 holds the function-table
        /// pointer, so sizeof gives the 8 bytes that the allocating constructors request.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound to native exports by exact symbol name; the runtime resolves the name lazily,
            /// so a missing export surfaces as EntryPointNotFoundException on the first call, not
            /// when the class loads.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMultiProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMultiProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address this wrapper stands for; it is the key for NativeToManagedMap, the
        /// operand compared by == and the source of GetHashCode, so two wrappers over the same
        /// address compare equal.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by every instance and thread; only the two allocating constructors add entries,
        /// and the indexer assignment overwrites any earlier wrapper registered under the same
        /// address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMultiProcessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMultiProcessingParams>();
        /// <summary>
        /// Holds the function-table pointer read from offset 0 of the native block before any
        /// patching; once it is non-null, SetupVTables returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when the constructor itself allocated the native block with AllocHGlobal;
        /// adopted pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts a native pointer without allocating or registering it; the concrete wrapper type
        /// receives skipVTables unchanged.
        /// </summary>
        internal static IMultiProcessingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IMultiProcessingParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IMultiProcessingParams __CreateInstance(global::FREngine.IMultiProcessingParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IMultiProcessingParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance as IntPtr.Zero and __OriginalVTables null. Otherwise
        /// the current table pointer is recorded, which later stops SetupVTables from replacing the
        /// adopted object's table; the wrapper is not added to NativeToManagedMap.
        /// </summary>
        private protected IMultiProcessingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            {
                void*[] __newVTables = new void*[1];
                __newVTables[0] = *(void**) ((byte*) __Instance + 0);
                __OriginalVTables = __newVTables;
            }
        }

        /// <summary>
        /// Allocates the 8-byte block, marks it owned and registers it before SetupVTables runs,
        /// since SetupVTables reads and then rewrites the pointer stored in the block's first 8
        /// bytes.
        /// </summary>
        private protected IMultiProcessingParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMultiProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IMultiProcessingParams");
        }

        /// <summary>
        /// Allocates and registers a fresh block exactly as the parameterless constructor does, and
        /// requires a non-null source, throwing ArgumentNullException otherwise.
        /// </summary>
        private protected IMultiProcessingParams(global::FREngine.IMultiProcessingParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMultiProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IMultiProcessingParams.__Internal*) __Instance) = *((IMultiProcessingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IMultiProcessingParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Abstract accessor pairs: each property below forwards to one Get or Put, so a derived
        /// class decides where values live and whether any are checked.
        /// </summary>
        public abstract  global::FREngine.IEngine GetApplication();
        
        public abstract  global::FREngine.MultiProcessingModeEnum GetMultiProcessingMode();

        public abstract  void PutMultiProcessingMode(global::FREngine.MultiProcessingModeEnum Value);

        public abstract  int GetRecognitionProcessesCount();

        public abstract  void PutRecognitionProcessesCount(int Value);

        public abstract  long GetSharedCPUCoresMask();

        public abstract  void PutSharedCPUCoresMask(long Value);

        public abstract  bool GetUseOnlyPhysicalCPUCores();

        public abstract  void PutUseOnlyPhysicalCPUCores(bool Value);

        public abstract  bool GetProcessPdfInOneThread();

        public abstract  void PutProcessPdfInOneThread(bool Value);

        public abstract  string GetCustomTmpfsRootPath();

        public abstract  void PutCustomTmpfsRootPath(string Value);

        public abstract  bool GetUseCustomTmpfsRootPath();

        public abstract  void PutUseCustomTmpfsRootPath(bool Value);
        

        /// <summary>
        /// Read-only, because there is no Put for the engine; only GetApplication backs it.
        /// </summary>
        public  global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public  global::FREngine.MultiProcessingModeEnum MultiProcessingMode
        {
            get
            {
                return GetMultiProcessingMode();
            }

            set
            {
                PutMultiProcessingMode(value);
            }
        }

        public  int RecognitionProcessesCount
        {
            get
            {
                return GetRecognitionProcessesCount();
            }

            set
            {
                PutRecognitionProcessesCount(value);
            }
        }

        /// <summary>
        /// Carried as a signed 64-bit value and passed through unchanged, so a mask with the top
        /// bit set appears as a negative long (0x8000000000000000 reads as -9223372036854775808).
        /// </summary>
        public  long SharedCPUCoresMask
        {
            get
            {
                return GetSharedCPUCoresMask();
            }

            set
            {
                PutSharedCPUCoresMask(value);
            }
        }

        public  bool UseOnlyPhysicalCPUCores
        {
            get
            {
                return GetUseOnlyPhysicalCPUCores();
            }

            set
            {
                PutUseOnlyPhysicalCPUCores(value);
            }
        }

        public  bool ProcessPdfInOneThread
        {
            get
            {
                return GetProcessPdfInOneThread();
            }

            set
            {
                PutProcessPdfInOneThread(value);
            }
        }

        /// <summary>
        /// Passed straight to PutCustomTmpfsRootPath; how null or empty paths are handled rests
        /// with the derived class.
        /// </summary>
        public  string CustomTmpfsRootPath
        {
            get
            {
                return GetCustomTmpfsRootPath();
            }

            set
            {
                PutCustomTmpfsRootPath(value);
            }
        }

        /// <summary>
        /// The path and this flag are stored through separate Put calls, so setting one property
        /// never changes the other at this level.
        /// </summary>
        public  bool UseCustomTmpfsRootPath
        {
            get
            {
                return GetUseCustomTmpfsRootPath();
            }

            set
            {
                PutUseCustomTmpfsRootPath(value);
            }
        }

        /// <summary>
        /// Each static delegate field keeps its hook reachable: GetFunctionPointerForDelegate gives
        /// native code a pointer that stays valid only while the delegate itself is not
        /// garbage-collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance; 
        private static int _GetApplicationDelegateHook(
            System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        /// <summary>
        /// Getter hooks take a pointer or ref for the result and return an int status, so the value
        /// travels through the argument, not the return value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnumPtr _GetMultiProcessingModeDelegateInstance; 
        private static int _GetMultiProcessingModeDelegateHook(
            System.IntPtr __instance, global::FREngine.MultiProcessingModeEnum* Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnum _PutMultiProcessingModeDelegateInstance; 
        private static int _PutMultiProcessingModeDelegateHook(
            System.IntPtr __instance, global::FREngine.MultiProcessingModeEnum Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetRecognitionProcessesCountDelegateInstance; 
        private static int _GetRecognitionProcessesCountDelegateHook(
            System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_int _PutRecognitionProcessesCountDelegateInstance; 
        private static int _PutRecognitionProcessesCountDelegateHook(
            System.IntPtr __instance, int Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_longPtr _GetSharedCPUCoresMaskDelegateInstance; 
        private static int _GetSharedCPUCoresMaskDelegateHook(
            System.IntPtr __instance, global::System.Int64* Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_long _PutSharedCPUCoresMaskDelegateInstance; 
        private static int _PutSharedCPUCoresMaskDelegateHook(
            System.IntPtr __instance, global::System.Int64 Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetUseOnlyPhysicalCPUCoresDelegateInstance; 
        private static int _GetUseOnlyPhysicalCPUCoresDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutUseOnlyPhysicalCPUCoresDelegateInstance; 
        private static int _PutUseOnlyPhysicalCPUCoresDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetProcessPdfInOneThreadDelegateInstance; 
        private static int _GetProcessPdfInOneThreadDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutProcessPdfInOneThreadDelegateInstance; 
        private static int _PutProcessPdfInOneThreadDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetCustomTmpfsRootPathDelegateInstance; 
        private static int _GetCustomTmpfsRootPathDelegateHook(
            System.IntPtr __instance, ref string Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _PutCustomTmpfsRootPathDelegateInstance; 
        private static int _PutCustomTmpfsRootPathDelegateHook(
            System.IntPtr __instance, string Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetUseCustomTmpfsRootPathDelegateInstance; 
        private static int _GetUseCustomTmpfsRootPathDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutUseCustomTmpfsRootPathDelegateInstance; 
        private static int _PutUseCustomTmpfsRootPathDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Both tables are static: the first instance that reaches SetupVTables builds them, and
        /// every later instance shares them, whatever its derived type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps run in a fixed order: record the original table pointer, stop if destructorOnly,
        /// build the thunks once, build the managed table once, then point this block at the
        /// managed table. The early return on a non-null __OriginalVTables makes a second call a
        /// no-op and leaves adopted native objects unpatched.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;


            __OriginalVTables = new void*[1];
            __OriginalVTables[0] = *(void**) ((byte*) __Instance + 0);
            if (destructorOnly)
                return;


            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Fifteen thunks, one per Get/Put method in declaration order from GetApplication
                // to PutUseCustomTmpfsRootPath; the index here fixes the table slot, so reordering
                // would change which native call reaches which hook.
                _Thunks = new void*[15];
                
                    // The field is null on this first pass, so += leaves it holding exactly this
                    // one hook.
                    _GetApplicationDelegateInstance += _GetApplicationDelegateHook; 
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                    _GetMultiProcessingModeDelegateInstance += _GetMultiProcessingModeDelegateHook; 
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetMultiProcessingModeDelegateInstance).ToPointer();

                    _PutMultiProcessingModeDelegateInstance += _PutMultiProcessingModeDelegateHook; 
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutMultiProcessingModeDelegateInstance).ToPointer();

                    _GetRecognitionProcessesCountDelegateInstance += _GetRecognitionProcessesCountDelegateHook; 
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetRecognitionProcessesCountDelegateInstance).ToPointer();

                    _PutRecognitionProcessesCountDelegateInstance += _PutRecognitionProcessesCountDelegateHook; 
                    _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutRecognitionProcessesCountDelegateInstance).ToPointer();

                    _GetSharedCPUCoresMaskDelegateInstance += _GetSharedCPUCoresMaskDelegateHook; 
                    _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetSharedCPUCoresMaskDelegateInstance).ToPointer();

                    _PutSharedCPUCoresMaskDelegateInstance += _PutSharedCPUCoresMaskDelegateHook; 
                    _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutSharedCPUCoresMaskDelegateInstance).ToPointer();

                    _GetUseOnlyPhysicalCPUCoresDelegateInstance += _GetUseOnlyPhysicalCPUCoresDelegateHook; 
                    _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetUseOnlyPhysicalCPUCoresDelegateInstance).ToPointer();

                    _PutUseOnlyPhysicalCPUCoresDelegateInstance += _PutUseOnlyPhysicalCPUCoresDelegateHook; 
                    _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutUseOnlyPhysicalCPUCoresDelegateInstance).ToPointer();

                    _GetProcessPdfInOneThreadDelegateInstance += _GetProcessPdfInOneThreadDelegateHook; 
                    _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetProcessPdfInOneThreadDelegateInstance).ToPointer();

                    _PutProcessPdfInOneThreadDelegateInstance += _PutProcessPdfInOneThreadDelegateHook; 
                    _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutProcessPdfInOneThreadDelegateInstance).ToPointer();

                    _GetCustomTmpfsRootPathDelegateInstance += _GetCustomTmpfsRootPathDelegateHook; 
                    _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetCustomTmpfsRootPathDelegateInstance).ToPointer();

                    _PutCustomTmpfsRootPathDelegateInstance += _PutCustomTmpfsRootPathDelegateHook; 
                    _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutCustomTmpfsRootPathDelegateInstance).ToPointer();

                    _GetUseCustomTmpfsRootPathDelegateInstance += _GetUseCustomTmpfsRootPathDelegateHook; 
                    _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetUseCustomTmpfsRootPathDelegateInstance).ToPointer();

                    _PutUseCustomTmpfsRootPathDelegateInstance += _PutUseCustomTmpfsRootPathDelegateHook; 
                    _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutUseCustomTmpfsRootPathDelegateInstance).ToPointer();

                
            }

            // The table copies slots from whatever table this instance points to at that moment
            // and is then reused as is; after this block, the instance's offset-0 pointer is
            // replaced with it.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                
                // 176 bytes hold 22 pointers of 8 bytes. Offsets 0 to 48 (seven slots) repeat the
                // current table's entries, and offsets 56 to 168 take thunks 0 to 14: offset 56 =
                // 7 × 8 gets thunk 0, and offset 168 = 21 × 8 gets thunk 14.
                IntPtr vfptr0 = Marshal.AllocHGlobal(176);
                __ManagedVTables[0] = vfptr0.ToPointer();

                
                *(void**)(vfptr0 + 0) = *(void**) ((byte*) *(void**) __Instance + 0);
                *(void**)(vfptr0 + 8) = *(void**) ((byte*) *(void**) __Instance + 8);
                *(void**)(vfptr0 + 16) = *(void**) ((byte*) *(void**) __Instance + 16);
                *(void**)(vfptr0 + 24) = *(void**) ((byte*) *(void**) __Instance + 24);
                *(void**)(vfptr0 + 32) = *(void**) ((byte*) *(void**) __Instance + 32);
                *(void**)(vfptr0 + 40) = *(void**) ((byte*) *(void**) __Instance + 40);
                *(void**)(vfptr0 + 48) = *(void**) ((byte*) *(void**) __Instance + 48);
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
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
                *(void**)(vfptr0 + 168) = _Thunks[14];
            }

            *(void**) ((byte*) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise the native addresses decide, so
        /// wrappers of different concrete types over the same address compare equal.
        /// </summary>
        public static bool operator==(global::FREngine.IMultiProcessingParams obj1, global::FREngine.IMultiProcessingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.IMultiProcessingParams obj1, global::FREngine.IMultiProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not wrappers become null through as, and the overloaded != then makes
        /// the result false; a wrapper compares by native address through ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var value = obj as global::FREngine.IMultiProcessingParams;
            return value != (global::FREngine.IMultiProcessingParams) default && value == this;
        }

        /// <summary>
        /// Hashes the native address, consistent with ==, so equal wrappers land in the same
        /// bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
