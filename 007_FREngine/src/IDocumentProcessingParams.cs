/*
 * Wraps a native document processing settings object so managed subclasses can answer its page
 * processing, synthesis, save, load and copy calls. Construction either adopts an existing native
 * pointer or allocates and registers an eight-byte instance. SetupVTables then points that
 * instance at a shared managed function table: seven slots copied from the native table, followed
 * by twelve delegate thunks. The properties only forward to abstract get and put methods, so no
 * value is held in this class. Wrappers compare and hash by native pointer.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract partial class IDocumentProcessingParams : IDisposable
    {
        /// <summary>
        /// Holds one pointer-sized field at offset 0, the function table pointer. The size of this
        /// struct is the eight bytes that the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Get and set forward to the abstract pair, so the subclass decides whether the returned
        /// object is shared or newly built.
        /// </summary>
        public PageProcessingParams PageProcessingParams
        {
            get
            {
                return GetPageProcessingParams();
            }

            set
            {
                PutPageProcessingParams(value);
            }
        }

        /// <summary>
        /// No value is cached here, so every read calls GetPerformSynthesis and every write calls
        /// PutPerformSynthesis.
        /// </summary>
        public bool PerformSynthesis
        {
            get
            {
                return GetPerformSynthesis();
            }

            set
            {
                PutPerformSynthesis(value);
            }
        }

        /// <summary>
        /// Forwards to the abstract pair in the same way as PageProcessingParams.
        /// </summary>
        public SynthesisParamsForDocument SynthesisParamsForDocument
        {
            get
            {
                return GetSynthesisParamsForDocument();
            }

            set
            {
                PutSynthesisParamsForDocument(value);
            }
        }

        /// <summary>
        /// Static and keyed by native instance pointer. Only the allocating constructors add
        /// entries. Assigning through the indexer replaces any earlier wrapper registered at the
        /// same pointer.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentProcessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentProcessingParams>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Both factories build the internal concrete subclass; the struct overload takes a copy of
        /// the native layout instead of a pointer.
        /// </summary>
        internal static unsafe IDocumentProcessingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDocumentProcessingParamsInternal((void*) native, skipVTables);
        }

        internal static IDocumentProcessingParams __CreateInstance(IDocumentProcessingParams.__Internal native, bool skipVTables = false)
        {
            return new IDocumentProcessingParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor, which neither allocates nor sets __ownsNativeInstance. A null
        /// pointer leaves __Instance at zero. Otherwise it stores the pointer and its current
        /// table, which makes any later SetupVTables call return before it touches the table.
        /// </summary>
        private protected unsafe IDocumentProcessingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance)};
        }

        /// <summary>
        /// The allocation, the ownership flag and the map registration all happen before the table
        /// swap. If the runtime type's full name equals this base class's name, only the original
        /// table pointer is recorded.
        /// </summary>
        private protected unsafe IDocumentProcessingParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDocumentProcessingParams");
        }

        /// <summary>
        /// Follows the same steps as the parameterless constructor, and throws
        /// ArgumentNullException when the source wrapper is null.
        /// </summary>
        private protected unsafe IDocumentProcessingParams(IDocumentProcessingParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentProcessingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDocumentProcessingParams.__Internal*) __Instance) = *((IDocumentProcessingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentProcessingParams");
        }

        private protected unsafe void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;
        /// <summary>
        /// The static delegate fields keep every delegate reachable while native code holds its
        /// function pointer, since Marshal.GetFunctionPointerForDelegate does not keep the delegate
        /// alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Native callers reach these hooks through the replaced slots; each hook returns 0 to its
        /// caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _PutPageProcessingParamsDelegateInstance;

        private static int _PutPageProcessingParamsDelegateHook(IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetPageProcessingParamsDelegateInstance;

        private static int _GetPageProcessingParamsDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutPerformSynthesisDelegateInstance;

        private static int _PutPerformSynthesisDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetPerformSynthesisDelegateInstance;

        /// <summary>
        /// Unlike the other getter hooks, which take an IntPtr, this one receives its result
        /// parameter as a ref bool.
        /// </summary>
        private static int _GetPerformSynthesisDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _PutSynthesisParamsForDocumentDelegateInstance;

        private static int _PutSynthesisParamsForDocumentDelegateHook(IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetSynthesisParamsForDocumentDelegateInstance;

        private static int _GetSynthesisParamsForDocumentDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// The path hooks for SaveToFile and LoadFromFile receive a managed string, matching the
        /// abstract SaveToFile(string) and LoadFromFile(string).
        /// </summary>
        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// Takes HGlobal as a long, the same type the abstract LoadFromMemory accepts.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// CopyFrom's hook receives the source as a raw pointer; the abstract CopyFrom takes a
        /// DocumentProcessingParams.
        /// </summary>
        private static int _CopyFromDelegateHook(IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }
        /// <summary>
        /// These static arrays are shared across instances. The first instance that gets past the
        /// early returns in SetupVTables fills them, and later instances only reuse them.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps in order: return if a table is already recorded, record the current table pointer,
        /// stop if destructorOnly, build the thunks and the managed table if missing, then write
        /// the managed table pointer into the instance at offset 0.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) (__Instance)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Index order here becomes slot order 7 to 18 in the managed table, with each
                // setter placed before its getter. Reordering these lines changes which native
                // slot calls which hook.
                var Thunks = new void*[12];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                Thunks[0] = (void*) Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance);
                _PutPageProcessingParamsDelegateInstance += _PutPageProcessingParamsDelegateHook;
                Thunks[1] = (void*) Marshal.GetFunctionPointerForDelegate(_PutPageProcessingParamsDelegateInstance);
                _GetPageProcessingParamsDelegateInstance += _GetPageProcessingParamsDelegateHook;
                Thunks[2] = (void*) Marshal.GetFunctionPointerForDelegate(_GetPageProcessingParamsDelegateInstance);
                _PutPerformSynthesisDelegateInstance += _PutPerformSynthesisDelegateHook;
                Thunks[3] = (void*) Marshal.GetFunctionPointerForDelegate(_PutPerformSynthesisDelegateInstance);
                _GetPerformSynthesisDelegateInstance += _GetPerformSynthesisDelegateHook;
                Thunks[4] = (void*) Marshal.GetFunctionPointerForDelegate(_GetPerformSynthesisDelegateInstance);
                _PutSynthesisParamsForDocumentDelegateInstance += _PutSynthesisParamsForDocumentDelegateHook;
                Thunks[5] = (void*) Marshal.GetFunctionPointerForDelegate(_PutSynthesisParamsForDocumentDelegateInstance);
                _GetSynthesisParamsForDocumentDelegateInstance += _GetSynthesisParamsForDocumentDelegateHook;
                Thunks[6] = (void*) Marshal.GetFunctionPointerForDelegate(_GetSynthesisParamsForDocumentDelegateInstance);
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                Thunks[7] = (void*) Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance);
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                Thunks[8] = (void*) Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance);
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                Thunks[9] = (void*) Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance);
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                Thunks[10] = (void*) Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance);
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                Thunks[11] = (void*) Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance);
                _Thunks = Thunks;
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The 152 bytes hold nineteen eight-byte slots: seven copied native slots at
                // offsets 0 to 48, then Thunks[0] to Thunks[11] from offset 56. For example, the
                // CopyFrom thunk, Thunks[11], sits at 56 + 11 × 8 = 144, the last slot.
                IntPtr tableStorage = Marshal.AllocHGlobal(152);
                __ManagedVTables[0] = tableStorage.ToPointer();
                *(void**) (tableStorage + 0) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 0);
                *(void**) (tableStorage + 8) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 8);
                *(void**) (tableStorage + 16) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 16);
                *(void**) (tableStorage + 24) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 24);
                *(void**) (tableStorage + 32) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 32);
                *(void**) (tableStorage + 40) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 40);
                *(void**) (tableStorage + 48) = *(void**) (new global::System.IntPtr((void*) *(void**) __Instance) + 0 + 48);
                *(void**) (tableStorage + 56) = _Thunks[0];
                *(void**) (tableStorage + 64) = _Thunks[1];
                *(void**) (tableStorage + 72) = _Thunks[2];
                *(void**) (tableStorage + 80) = _Thunks[3];
                *(void**) (tableStorage + 88) = _Thunks[4];
                *(void**) (tableStorage + 96) = _Thunks[5];
                *(void**) (tableStorage + 104) = _Thunks[6];
                *(void**) (tableStorage + 112) = _Thunks[7];
                *(void**) (tableStorage + 120) = _Thunks[8];
                *(void**) (tableStorage + 128) = _Thunks[9];
                *(void**) (tableStorage + 136) = _Thunks[10];
                *(void**) (tableStorage + 144) = _Thunks[11];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Subclasses implement these abstract methods; the properties above reach the engine only
        /// through them.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract void PutPageProcessingParams(PageProcessingParams Value);

        public abstract PageProcessingParams GetPageProcessingParams();

        public abstract void PutPerformSynthesis(bool Value);

        public abstract bool GetPerformSynthesis();

        public abstract void PutSynthesisParamsForDocument(SynthesisParamsForDocument Value);

        public abstract SynthesisParamsForDocument GetSynthesisParamsForDocument();

        /// <summary>
        /// The path-based pair takes a string for both directions.
        /// </summary>
        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// The memory pair is not symmetric in type: SaveToMemory returns an IHandle, while
        /// LoadFromMemory accepts a long.
        /// </summary>
        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Takes a DocumentProcessingParams rather than this wrapper type.
        /// </summary>
        public abstract void CopyFrom(DocumentProcessingParams From);

        /// <summary>
        /// Calls the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Two null references are equal, and exactly one null is unequal. Otherwise wrappers are
        /// equal exactly when they share a native pointer, even if they are distinct managed
        /// objects.
        /// </summary>
        public static bool operator==(IDocumentProcessingParams obj1, IDocumentProcessingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) ^ ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IDocumentProcessingParams obj1, IDocumentProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null or a non-matching type gives false; otherwise the result comes from operator==, so
        /// it depends only on the native pointer.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var ptr = obj as IDocumentProcessingParams;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native pointer, keeping GetHashCode consistent with the pointer-based
        /// equality above.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
