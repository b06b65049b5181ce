/*
 * Wraps a native object whose first word points at a function table, so managed subclasses can
 * supply the skew correction mode and the application lookup through abstract methods. A wrapper
 * either adopts an existing native pointer or allocates its own eight-byte instance and registers
 * it in a shared map from pointer to wrapper. SetupVTables then points that instance at a managed
 * table whose last three slots call static delegate thunks. The thunks and the managed table are
 * built once and shared by every instance. Equality and hashing use the native pointer, not the
 * managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract partial class ITextBlockAnalysisParams : IDisposable
    {
        /// <summary>
        /// Matches the native layout: eight bytes holding only the function table pointer at offset
        /// 0, which SetupVTables reads and then overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextBlockAnalysisParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextBlockAnalysisParams@@QEAA@AEBU0@@Z")]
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
        /// Reads and writes go straight to the abstract getter and setter, so any check of the enum
        /// value is left to the subclass.
        /// </summary>
        public SkewCorrectionModeEnum SkewCorrectionMode
        {
            get
            {
                return GetSkewCorrectionMode();
            }

            set
            {
                PutSkewCorrectionMode(value);
            }
        }

        /// <summary>
        /// Static and shared by all wrappers of this type, keyed by native instance pointer. Only
        /// the allocating constructors add entries. A wrapper built over an existing pointer is
        /// never registered here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextBlockAnalysisParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextBlockAnalysisParams>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Both factories return the internal concrete subclass; this overload wraps a pointer,
        /// while the next takes a copy of the native layout struct.
        /// </summary>
        internal static unsafe ITextBlockAnalysisParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITextBlockAnalysisParamsInternal((void*) native, skipVTables);
        }

        internal static ITextBlockAnalysisParams __CreateInstance(ITextBlockAnalysisParams.__Internal native, bool skipVTables = false)
        {
            return new ITextBlockAnalysisParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native pointer without allocating or taking ownership. On null it leaves
        /// __Instance at zero and records no table. Otherwise it remembers the current table
        /// pointer, so a later SetupVTables call returns at once and leaves the native table in
        /// place.
        /// </summary>
        private protected unsafe ITextBlockAnalysisParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance)};
        }

        /// <summary>
        /// Allocates an eight-byte native instance, marks it owned and registers it in
        /// NativeToManagedMap before installing the managed table. When the runtime type's full
        /// name equals this base class's name, SetupVTables only records the original table.
        /// </summary>
        private protected unsafe ITextBlockAnalysisParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ITextBlockAnalysisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITextBlockAnalysisParams");
        }

        /// <summary>
        /// Allocates, registers and sets up tables in the same way as the parameterless
        /// constructor, and throws ArgumentNullException when the source wrapper is null.
        /// </summary>
        private protected unsafe ITextBlockAnalysisParams(ITextBlockAnalysisParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ITextBlockAnalysisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITextBlockAnalysisParams.__Internal*) __Instance) = *((ITextBlockAnalysisParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITextBlockAnalysisParams");
        }

        private protected unsafe void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;
        /// <summary>
        /// These static fields keep each delegate reachable while native code may call its function
        /// pointer, because Marshal.GetFunctionPointerForDelegate does not keep the delegate alive
        /// by itself.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnumPtr _GetSkewCorrectionModeDelegateInstance;

        /// <summary>
        /// Native callers reach these hooks through the replaced table slots; each one returns 0 to
        /// the caller.
        /// </summary>
        private static unsafe int _GetSkewCorrectionModeDelegateHook(IntPtr __instance, FREngine.SkewCorrectionModeEnum* Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_FREngine_SkewCorrectionModeEnum _PutSkewCorrectionModeDelegateInstance;

        private static int _PutSkewCorrectionModeDelegateHook(IntPtr __instance, FREngine.SkewCorrectionModeEnum Value)
        {
            return 0;
        }
        /// <summary>
        /// Both arrays are static, so the first instance that gets past the early returns in
        /// SetupVTables builds them and all later instances reuse them.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps in order: return if a table is already recorded, record the instance's current
        /// table pointer, stop if destructorOnly, build the thunks and the managed table if they
        /// are missing, and finally point the instance at the managed table.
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
                // The thunks are stored in the order GetApplication, GetSkewCorrectionMode,
                // PutSkewCorrectionMode, and this order fixes which table slot reaches which hook.
                var Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                Thunks[0] = (void*) Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance);
                _GetSkewCorrectionModeDelegateInstance += _GetSkewCorrectionModeDelegateHook;
                Thunks[1] = (void*) Marshal.GetFunctionPointerForDelegate(_GetSkewCorrectionModeDelegateInstance);
                _PutSkewCorrectionModeDelegateInstance += _PutSkewCorrectionModeDelegateHook;
                Thunks[2] = (void*) Marshal.GetFunctionPointerForDelegate(_PutSkewCorrectionModeDelegateInstance);
                _Thunks = Thunks;
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The 80 bytes hold ten eight-byte slots. Slots 0 to 6 (offsets 0 to 48) are
                // copied from the table the instance points at, and slots 7 to 9 (offsets 56, 64,
                // 72) take Thunks[0] to Thunks[2]. Adding a method needs one more slot and eight
                // more bytes.
                IntPtr tableStorage = Marshal.AllocHGlobal(80);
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
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        public abstract IEngine GetApplication();

        public abstract SkewCorrectionModeEnum GetSkewCorrectionMode();

        public abstract void PutSkewCorrectionMode(SkewCorrectionModeEnum Value);

        /// <summary>
        /// Calls the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Compares native pointers. Two null references are equal, and exactly one null is
        /// unequal. Two distinct managed wrappers over the same native pointer compare equal.
        /// </summary>
        public static bool operator==(ITextBlockAnalysisParams obj1, ITextBlockAnalysisParams obj2)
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

        public static bool operator!=(ITextBlockAnalysisParams obj1, ITextBlockAnalysisParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Rejects null and other types, then uses operator==, so a match depends only on the
        /// native pointer.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var ptr = obj as ITextBlockAnalysisParams;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native pointer, which keeps hashing consistent with equality: wrappers over
        /// one native instance get the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
