/*
 * Wraps a native object whose first word is a virtual-table pointer, and exposes matrix size, axis
 * labels and cells through abstract getters that subclasses implement. A wrapper either adopts an
 * existing native pointer and leaves its table alone, or allocates its own eight-byte native
 * block, registers it in NativeToManagedMap and redirects it to a shared managed table whose last
 * three slots call static delegate hooks. That shared table and its thunks are built once per
 * class, on the first allocating construction, and reused afterward. Equality and hashing go by
 * native address, not by managed identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IConfusionMatrix : IDisposable
    {
        /// <summary>
        /// The native object as seen from managed code is only its table pointer at offset 0, so
        /// sizeof gives 8, which is the size the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds a FREngine export with the cdecl convention; the caller passes the instance
            /// address as the first argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IConfusionMatrix@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IConfusionMatrix@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Keyed by native address and shared by every instance of this class. Only the two
        /// allocating constructors add entries, and assigning an existing key replaces the earlier
        /// wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IConfusionMatrix> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IConfusionMatrix>();
        /// <summary>
        /// Saved table pointer from before any redirection; a non-null value makes SetupVTables
        /// return at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated its native block itself.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object. A null pointer leaves __Instance at zero and
        /// __OriginalVTables null; otherwise the current table pointer is saved, which also stops
        /// SetupVTables from ever rewriting this object. Nothing is added to NativeToManagedMap.
        /// </summary>
        private protected IConfusionMatrix(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates unmanaged memory for a new native object and registers it before SetupVTables
        /// copies and redirects that object's table.
        /// </summary>
        private protected IConfusionMatrix()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IConfusionMatrix.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Any runtime type whose full name differs from this class's gets the managed thunks;
            // an exact match would stop after saving the original pointer.
            SetupVTables(GetType().FullName == "FREngine.IConfusionMatrix");
        }

        /// <summary>
        /// Throws ArgumentNullException when _0 is null, then allocates and registers a fresh block
        /// exactly as the parameterless constructor does.
        /// </summary>
        private protected IConfusionMatrix(global::FREngine.IConfusionMatrix _0)
        {
            if ((object) _0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IConfusionMatrix.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IConfusionMatrix.__Internal*) __Instance) = *((IConfusionMatrix.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IConfusionMatrix");
        }

        /// <summary>
        /// Each call builds a new wrapper without consulting NativeToManagedMap, so wrapping the
        /// same pointer twice yields two distinct objects that still compare equal through ==.
        /// </summary>
        static internal IConfusionMatrix __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IConfusionMatrixInternal(native.ToPointer(), skipVTables);
        }

        internal static IConfusionMatrix __CreateInstance(global::FREngine.IConfusionMatrix.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IConfusionMatrixInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IStringsCollection GetAxisLabels();

        public abstract int GetSize();

        public abstract int GetElement(int RowNumber, int ColumnNumber);

        public IStringsCollection AxisLabels { get { return GetAxisLabels(); } }

        public int Size { get { return GetSize(); } }

        /// <summary>
        /// IndexerName exposes the indexer as Element instead of Item to other .NET languages. m[1,
        /// 2] calls GetElement(1, 2) on every access, and nothing is cached.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public int this[int RowNumber, int ColumnNumber] { get { return GetElement(RowNumber, ColumnNumber); } }

        /// <summary>
        /// The saved-table check makes repeated calls no-ops. The thunk array and managed table are
        /// static, so only the first allocating instance builds them, and later instances just
        /// point their first word at the shared table.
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

            if (_Thunks == null)
            {
                // One thunk per abstract getter, in declaration order: axis labels, size, element.
                var thunks = new void*[3];
                // The static delegate fields keep the delegates reachable, so the garbage
                // collector cannot free them while native code holds their function pointers.
                _GetAxisLabelsDelegateInstance += _GetAxisLabelsDelegateHook;
                thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetAxisLabelsDelegateInstance).ToPointer();
                _GetSizeDelegateInstance += _GetSizeDelegateHook;
                thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetSizeDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _Thunks = thunks;
            }

            if (__ManagedVTables == null)
            {
                var managedVTables = new void*[1];
                // Ten 8-byte slots. Entries 0 to 6 (offsets 0 to 48) are copied from the native
                // table, and entries 7 to 9 receive thunks 0, 1 and 2. For example, slot 8 at
                // offset 64 = 8 × 8 routes to the size hook.
                var vfptr0 = Marshal.AllocHGlobal(10 * 8);
                managedVTables[0] = vfptr0.ToPointer();
                // Reads the table pointer from this instance's first word; the seven leading
                // entries are copied from there.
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
                __ManagedVTables = managedVTables;
            }

            // Points this instance at the shared managed table, while __OriginalVTables keeps the
            // previous pointer.
            Marshal.WriteIntPtr(__Instance + 0, new IntPtr(__ManagedVTables[0]));
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetAxisLabelsDelegateInstance;

        /// <summary>
        /// Signature matches the native slot: instance address, then a result pointer, with an int
        /// return.
        /// </summary>
        private static int _GetAxisLabelsDelegateHook(System.IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSizeDelegateInstance;

        private static int _GetSizeDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_int_intPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(System.IntPtr __instance, int RowNumber, int ColumnNumber, int* Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        /// <summary>
        /// Both null gives true and exactly one null gives false; otherwise the native addresses
        /// decide, so two wrappers over the same pointer are equal.
        /// </summary>
        public static bool operator ==(global::FREngine.IConfusionMatrix obj1, global::FREngine.IConfusionMatrix obj2)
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

        public static bool operator !=(global::FREngine.IConfusionMatrix obj1, global::FREngine.IConfusionMatrix obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IConfusionMatrix gives false; otherwise the comparison goes
        /// through ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var inst = obj as global::FREngine.IConfusionMatrix;
            return inst != null && inst == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hash codes consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
