/*
 * Wraps a native validation-result object and exposes accuracy, standard deviation, precision,
 * recall, F-measure and a confusion matrix through abstract getters, each mirrored by a read-only
 * property. A wrapper either adopts an existing native pointer unchanged, or allocates an
 * eight-byte native block, records it in NativeToManagedMap and swaps its table pointer for a
 * shared managed table. That table keeps the first seven native entries and appends six thunks
 * bound to static delegate hooks. Thunks and table are created once per class by the first
 * allocating construction. Two wrappers count as equal when they hold the same native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IValidationResult : IDisposable
    {
        /// <summary>
        /// Only the table pointer at offset 0 is modelled, giving an 8-byte struct; that size is
        /// what the allocating constructors request from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// cdecl binding to a FREngine export that takes the instance address first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IValidationResult@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding pattern, with a second address for the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IValidationResult@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// One map per class, keyed by native address. Entries come only from the allocating
        /// constructors; a second registration under the same address overwrites the first.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IValidationResult> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IValidationResult>();
        /// <summary>
        /// Non-null once the instance's original table pointer has been captured, and SetupVTables
        /// treats that as already done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the allocating constructors; adopted pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopting constructor. For a null pointer it returns with __Instance zero; otherwise it
        /// captures the table pointer, so this object's table is never redirected. The map is not
        /// touched.
        /// </summary>
        private protected IValidationResult(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates unmanaged memory for a new native object and adds it to the map before the
        /// table is copied and redirected.
        /// </summary>
        private protected IValidationResult()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IValidationResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Unless the runtime type's full name is exactly FREngine.IValidationResult,
            // SetupVTables installs the six thunks.
            SetupVTables(GetType().FullName == "FREngine.IValidationResult");
        }

        /// <summary>
        /// Allocates and registers like the parameterless constructor, and throws
        /// ArgumentNullException when _0 is null.
        /// </summary>
        private protected IValidationResult(global::FREngine.IValidationResult _0)
        {
            if ((object) _0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IValidationResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IValidationResult.__Internal*) __Instance) = *((IValidationResult.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IValidationResult");
        }

        /// <summary>
        /// Always creates a fresh wrapper rather than looking one up, so repeated calls with one
        /// pointer give separate objects that are equal under ==.
        /// </summary>
        static internal IValidationResult __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IValidationResultInternal(native.ToPointer(), skipVTables);
        }

        internal static IValidationResult __CreateInstance(global::FREngine.IValidationResult.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IValidationResultInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract double GetAccuracy();

        public abstract double GetStandardDeviation();

        public abstract double GetPrecision();

        public abstract double GetRecall();

        public abstract double GetFMeasure();

        public abstract IConfusionMatrix GetConfusionMatrix();

        /// <summary>
        /// Each property re-invokes its getter on every read; no value is stored here.
        /// </summary>
        public double Accuracy { get { return GetAccuracy(); } }

        public double StandardDeviation { get { return GetStandardDeviation(); } }

        public double Precision { get { return GetPrecision(); } }

        public double Recall { get { return GetRecall(); } }

        public double FMeasure { get { return GetFMeasure(); } }

        public IConfusionMatrix ConfusionMatrix { get { return GetConfusionMatrix(); } }

        /// <summary>
        /// Only the first call per instance does anything, because the captured table pointer
        /// short-circuits later calls. The static thunk and table arrays are filled by the first
        /// allocating instance of the class and shared by all later ones.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[]
            {
                *(void**) (__Instance + 0),
            };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Six thunks, in getter declaration order: accuracy, standard deviation,
                // precision, recall, F-measure, confusion matrix.
                _Thunks = new void*[6];
                // Storing each delegate in a static field keeps it alive for as long as native
                // code may call through its function pointer.
                _GetAccuracyDelegateInstance += _GetAccuracyDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetAccuracyDelegateInstance).ToPointer();
                _GetStandardDeviationDelegateInstance += _GetStandardDeviationDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetStandardDeviationDelegateInstance).ToPointer();
                _GetPrecisionDelegateInstance += _GetPrecisionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetPrecisionDelegateInstance).ToPointer();
                _GetRecallDelegateInstance += _GetRecallDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetRecallDelegateInstance).ToPointer();
                _GetFMeasureDelegateInstance += _GetFMeasureDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetFMeasureDelegateInstance).ToPointer();
                _GetConfusionMatrixDelegateInstance += _GetConfusionMatrixDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetConfusionMatrixDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Thirteen 8-byte slots: seven copied native entries followed by six thunks. For
                // example, thunk 4 (F-measure) sits in slot 11, at offset 88 = 11 × 8, and thunk 5
                // at offset 96 ends the table.
                var vfptr0 = Marshal.AllocHGlobal(13 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                // Source of the seven copied entries: the table this instance's first word
                // currently points to.
                var native0 = new global::System.IntPtr((__Internal*) Marshal.ReadIntPtr(__Instance + 0));
                *(void**)(vfptr0 + 0) = *(void**) (native0 + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**) (native0 + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**) (native0 + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**) (native0 + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**) (native0 + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**) (native0 + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**) (native0 + 0 + 48);
                *(void**)(vfptr0 + 56) = (void*) _Thunks[0];
                *(void**)(vfptr0 + 64) = (void*) _Thunks[1];
                *(void**)(vfptr0 + 72) = (void*) _Thunks[2];
                *(void**)(vfptr0 + 80) = (void*) _Thunks[3];
                *(void**)(vfptr0 + 88) = (void*) _Thunks[4];
                *(void**)(vfptr0 + 96) = (void*) _Thunks[5];
            }

            // Redirects this instance to the shared managed table; the prior pointer remains in
            // __OriginalVTables.
            Marshal.WriteIntPtr(__Instance + 0, new IntPtr(__ManagedVTables[0]));
            }
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetAccuracyDelegateInstance;

        /// <summary>
        /// Shared shape for the double getters: instance address, then a pointer to a double
        /// result, with an int return.
        /// </summary>
        private static int _GetAccuracyDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetStandardDeviationDelegateInstance;

        private static int _GetStandardDeviationDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetPrecisionDelegateInstance;

        private static int _GetPrecisionDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetRecallDelegateInstance;

        private static int _GetRecallDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetFMeasureDelegateInstance;

        private static int _GetFMeasureDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetConfusionMatrixDelegateInstance;

        /// <summary>
        /// Takes a pointer-sized result argument instead of a double pointer, matching the
        /// IntPtr-based delegate type.
        /// </summary>
        private static int _GetConfusionMatrixDelegateHook(System.IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Null on both sides is equal and null on one side is unequal; otherwise the native
        /// addresses are compared.
        /// </summary>
        public static bool operator ==(global::FREngine.IValidationResult obj1, global::FREngine.IValidationResult obj2)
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

        public static bool operator !=(global::FREngine.IValidationResult obj1, global::FREngine.IValidationResult obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not an IValidationResult; otherwise
        /// defers to ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var inst = obj as global::FREngine.IValidationResult;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Based on the native address, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
