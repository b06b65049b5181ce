/*
 * Wraps a native classification-result object and exposes a category label and a probability
 * through abstract getters and matching properties. Adopted native pointers keep their own table;
 * an allocating construction creates an eight-byte native block, registers it in
 * NativeToManagedMap and points it at a shared managed table. That table copies seven native
 * entries and adds two thunks for the label and probability hooks. The thunks and table are built
 * once per class, and equality compares native addresses.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IClassificationResult : IDisposable
    {
        /// <summary>
        /// Models only the table pointer at offset 0, which is why sizeof yields the 8 bytes the
        /// allocating constructors ask for.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds a FREngine export with cdecl; the instance address is passed first.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationResult@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationResult@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Per-class map from native address to wrapper, written only by the allocating
        /// constructors; a repeated address replaces the earlier wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationResult> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationResult>();
        /// <summary>
        /// Captured table pointer; once set, SetupVTables returns immediately.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated their own native block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopting constructor. A null pointer leaves the wrapper empty; any other pointer has its
        /// table captured, so redirection never happens, and no map entry is made.
        /// </summary>
        private protected IClassificationResult(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates a native block and registers it before SetupVTables copies its table and
        /// redirects it.
        /// </summary>
        private protected IClassificationResult()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IClassificationResult");
        }

        /// <summary>
        /// Rejects a null _0 with ArgumentNullException, then performs the same allocation and
        /// registration.
        /// </summary>
        private protected IClassificationResult(global::FREngine.IClassificationResult _0)
        {
            if ((object) _0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IClassificationResult.__Internal*) __Instance) = *((IClassificationResult.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IClassificationResult");
        }

        /// <summary>
        /// Creates a new wrapper on every call, so two calls on one pointer give distinct objects
        /// that are nevertheless == to each other.
        /// </summary>
        static internal IClassificationResult __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IClassificationResultInternal(native.ToPointer(), skipVTables);
        }

        internal static IClassificationResult __CreateInstance(global::FREngine.IClassificationResult.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IClassificationResultInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract string GetCategoryLabel();

        public abstract double GetProbability();

        /// <summary>
        /// Both properties call their getter on every read, with no caching.
        /// </summary>
        public string CategoryLabel { get { return GetCategoryLabel(); } }

        public double Probability { get { return GetProbability(); } }

        /// <summary>
        /// Later calls on the same instance are no-ops once the table pointer is captured. The
        /// static thunk and table arrays are built by the first allocating instance and shared by
        /// the rest.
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
                // Two thunks: index 0 for the category label, index 1 for the probability.
                _Thunks = new void*[2];
                // Keeping the delegates in static fields stops the garbage collector from
                // collecting them while native code holds their function pointers.
                _GetCategoryLabelDelegateInstance += _GetCategoryLabelDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetCategoryLabelDelegateInstance).ToPointer();
                _GetProbabilityDelegateInstance += _GetProbabilityDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetProbabilityDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Nine 8-byte slots: entries 0 to 6 are copied from the native table, slot 7 at
                // offset 56 = 7 × 8 holds the label thunk, and slot 8 at offset 64 holds the
                // probability thunk.
                var vfptr0 = Marshal.AllocHGlobal(9 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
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
            }

            // Switches this instance to the shared managed table, with the old pointer kept in
            // __OriginalVTables.
            Marshal.WriteIntPtr(__Instance + 0, new IntPtr(__ManagedVTables[0]));
            }
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetCategoryLabelDelegateInstance;

        /// <summary>
        /// The label result arrives as a ref string, paired with the char-pointer-pointer delegate
        /// type.
        /// </summary>
        private static int _GetCategoryLabelDelegateHook(System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_doublePtr _GetProbabilityDelegateInstance;

        private static int _GetProbabilityDelegateHook(System.IntPtr __instance, double* Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Equal when both are null, unequal when only one is, and otherwise equal exactly when the
        /// native addresses match.
        /// </summary>
        public static bool operator ==(global::FREngine.IClassificationResult obj1, global::FREngine.IClassificationResult obj2)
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

        public static bool operator !=(global::FREngine.IClassificationResult obj1, global::FREngine.IClassificationResult obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or non-IClassificationResult arguments; otherwise uses ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var inst = obj as global::FREngine.IClassificationResult;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hashes the native address to stay consistent with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
