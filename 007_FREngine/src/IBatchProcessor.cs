/*
 * Lets managed code implement a native batch processor. Each instance owns an 8-byte native block
 * whose first word points at a shared 13-entry function table: the first seven entries are copied
 * from the table the block already points at, and the last six point at static hooks. A subclass
 * supplies the methods that start a run, queue pages, return finished pages and read or set the
 * flushing policy, and the properties simply forward to those methods. Constructors allocate the
 * block, register it in NativeToManagedMap and then call SetupVTables. Equality and hashing follow
 * the native address, not the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;
    using __IntPtr = global::System.IntPtr;

    public unsafe abstract partial class IBatchProcessor : IDisposable
    {
        /// <summary>
        /// The native layout is one pointer at offset 0 to the function table. Its size of 8 is the
        /// amount each constructor allocates per instance.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBatchProcessor@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBatchProcessor@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native block, used as the key into NativeToManagedMap and compared by the
        /// equality operators.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static and thread-safe, shared by every instance. Only the allocating constructors add
        /// entries to it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBatchProcessor> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBatchProcessor>();
        /// <summary>
        /// Records the table pointer found before replacement. Once it is non-null, SetupVTables
        /// returns immediately, so the table is written at most once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the constructors that allocate their own block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object without allocating or registering it.
        /// </summary>
        internal static IBatchProcessor __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IBatchProcessorInternal((void*) native, skipVTables);
        }

        internal static IBatchProcessor __CreateInstance(IBatchProcessor.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IBatchProcessorInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves the wrapper with a zero address. Otherwise the existing table
        /// pointer is recorded, which stops SetupVTables from later replacing the native object's
        /// table.
        /// </summary>
        private protected IBatchProcessor(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Only derived types in this assembly can call this constructor. It allocates the 8-byte
        /// block, registers it, and installs the managed table unless the runtime type's full name
        /// is exactly the base name.
        /// </summary>
        private protected IBatchProcessor()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IBatchProcessor.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IBatchProcessor");
        }

        /// <summary>
        /// Allocates and registers a new block in the same way as the parameterless constructor.
        /// The argument _0 must not be null.
        /// </summary>
        private protected IBatchProcessor(FREngine.IBatchProcessor _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IBatchProcessor.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IBatchProcessor.__Internal*) __Instance) = *((IBatchProcessor.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IBatchProcessor");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// The Application property calls this method on every read and does not cache the result.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();

        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();

            }
        }

        /// <summary>
        /// Held in a static field so the delegate stays reachable while native code holds the
        /// function pointer made from it.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// The NextProcessedPage property calls this method on every read, so reading the property
        /// twice asks the implementation twice and may return two different pages.
        /// </summary>
        public abstract FREngine.FRPage GetNextProcessedPage();

        public FREngine.FRPage NextProcessedPage
        {
            get
            {
                return GetNextProcessedPage();

            }
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr
            _GetNextProcessedPageDelegateInstance;

        private static int _GetNextProcessedPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        public abstract void ProcessPageAsync(FREngine.FRPage Page, FREngine.PageProcessingParams Params, QueuePushingModeEnum Mode);

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr_FREngine_QueuePushingModeEnum
            _ProcessPageAsyncDelegateInstance;

        private static int _ProcessPageAsyncDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr Page, global::System.IntPtr Params, FREngine.QueuePushingModeEnum Mode)
        {
            return 0;
        }

        /// <summary>
        /// Only ImageSource has no default. The callback and both parameter objects are null when
        /// omitted, so implementations must accept null for them.
        /// </summary>
        public abstract void Start(FREngine.IImageSource ImageSource, FREngine.IAsyncProcessingCallback ProcessingCallback = null, FREngine.PrepareImageMode OpeningParams = null, FREngine.PageProcessingParams ProcessingParams = null);

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr_IntPtr_IntPtr
            _StartDelegateInstance;

        private static int _StartDelegateHook(global::System.IntPtr __instance,
            global::System.IntPtr ImageSource, global::System.IntPtr ProcessingCallback, global::System.IntPtr OpeningParams, global::System.IntPtr ProcessingParams)
        {
            return 0;
        }

        public abstract FREngine.PageFlushingPolicyEnum GetPageFlushingPolicy();

        public abstract void PutPageFlushingPolicy(FREngine.PageFlushingPolicyEnum Value);

        /// <summary>
        /// Stores no value of its own: the getter calls GetPageFlushingPolicy and the setter passes
        /// the value straight to PutPageFlushingPolicy.
        /// </summary>
        public FREngine.PageFlushingPolicyEnum PageFlushingPolicy
        {
            get
            {
                return GetPageFlushingPolicy();

            }

            set
            {
                PutPageFlushingPolicy(value);
            }
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnumPtr
            _GetPageFlushingPolicyDelegateInstance;

        private static unsafe int _GetPageFlushingPolicyDelegateHook(global::System.IntPtr __instance, FREngine.PageFlushingPolicyEnum* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_PageFlushingPolicyEnum
            _PutPageFlushingPolicyDelegateInstance;

        private static int _PutPageFlushingPolicyDelegateHook(global::System.IntPtr __instance, FREngine.PageFlushingPolicyEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Built once and shared by all instances, so every owned block ends up pointing at the
        /// same table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object _VTablesLock = new object();

        /// <summary>
        /// The order of steps matters. The original pointer is recorded first as the done-marker,
        /// the thunks are created once, and the shared table is built once before its address is
        /// written into the first word of this block.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) __Instance };
            if (destructorOnly) return;

            lock (_VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk order matches the table slots 7 to 12: GetApplication,
                // GetNextProcessedPage, ProcessPageAsync, Start, GetPageFlushingPolicy, then
                // PutPageFlushingPolicy.
                _Thunks = new void*[6];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetNextProcessedPageDelegateInstance += _GetNextProcessedPageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetNextProcessedPageDelegateInstance).ToPointer();
                _ProcessPageAsyncDelegateInstance += _ProcessPageAsyncDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ProcessPageAsyncDelegateInstance).ToPointer();
                _StartDelegateInstance += _StartDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_StartDelegateInstance).ToPointer();
                _GetPageFlushingPolicyDelegateInstance += _GetPageFlushingPolicyDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetPageFlushingPolicyDelegateInstance).ToPointer();
                _PutPageFlushingPolicyDelegateInstance += _PutPageFlushingPolicyDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutPageFlushingPolicyDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
            __ManagedVTables = new void*[1];

                // 104 bytes hold 13 pointers of 8 bytes. Slots 0 to 6 are copied from the table
                // the block points at when the shared table is first built, and slots 7 to 12
                // receive thunks 0 to 5 in order. Native code calls by slot index, so inserting or
                // reordering entries would redirect calls.
                var __managedVTable =  Marshal.AllocHGlobal(104);
                ((void**) __managedVTable)[0] = ((void**) *(void**) __Instance)[0];
                ((void**) __managedVTable)[1] = ((void**) *(void**) __Instance)[1];
                ((void**) __managedVTable)[2] = ((void**) *(void**) __Instance)[2];
                ((void**) __managedVTable)[3] = ((void**) *(void**) __Instance)[3];
                ((void**) __managedVTable)[4] = ((void**) *(void**) __Instance)[4];
                ((void**) __managedVTable)[5] = ((void**) *(void**) __Instance)[5];
                ((void**) __managedVTable)[6] = ((void**) *(void**) __Instance)[6];
                ((void**) __managedVTable)[7] = _Thunks[0];
                ((void**) __managedVTable)[8] = _Thunks[1];
                ((void**) __managedVTable)[9] = _Thunks[2];
                ((void**) __managedVTable)[10] = _Thunks[3];
                ((void**) __managedVTable)[11] = _Thunks[4];
                ((void**) __managedVTable)[12] = _Thunks[5];
                __ManagedVTables[0] = __managedVTable.ToPointer();
            }
            }

            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Compares native addresses, so two distinct wrappers around the same native object are
        /// equal. Two nulls are equal, and null never equals a non-null wrapper.
        /// </summary>
        public static bool operator==(IBatchProcessor obj1, IBatchProcessor obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IBatchProcessor obj1, IBatchProcessor obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as IBatchProcessor;
            // Casting to object forces a reference comparison, which avoids recursing into the
            // overloaded operator.
            if (other == (object) null)
            {
                return false;
            }
            return other == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with the address-based
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
