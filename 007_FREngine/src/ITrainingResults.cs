/*
 * Wraps a native list of training results as an abstract managed class whose subclasses supply an
 * element getter, a second index accessor and a count. A wrapper either adopts an existing native
 * pointer, keeping its table, or allocates its own eight-byte block and registers it in the shared
 * IEnumerable map. An allocated block is pointed at a managed table that is built once per type.
 * That table copies seven entries and appends four hook pointers in slots 7 to 10. Equality and
 * hashing use the native pointer, so wrappers around one native object compare equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Delegates = FREngine.Delegates;

namespace FREngine
{
    /// <unmanaged>class ITrainingResults</unmanaged>
    /// <unmanaged-short>ITrainingResults</unmanaged-short>
    public unsafe abstract class ITrainingResults : global::FREngine.IEnumerable, global::System.IDisposable
    {
        #region Virtual table interop

        /// <summary>
        /// Native layout: one table pointer at offset 0, hence the eight-byte allocation.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default constructor, bound by its mangled export name in the FREngine
            /// library.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingResults@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor; the source is passed as the second pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingResults@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The static field keeps the delegate alive while native code may call through its
        /// function pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Target of slot 7 in the managed table; returns 0.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Target of slot 8 in the managed table; returns 0.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Target of slot 9 in the managed table; returns 0.
        /// </summary>
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// Target of slot 10 in the managed table; returns 0.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Static, so one table and one set of four hook pointers serve every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native object without allocating and without an entry in the map.
        /// </summary>
        internal static ITrainingResults __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITrainingResultsInternal(native.ToPointer(), skipVTables);
        }

        internal static ITrainingResults __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITrainingResultsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer returns with __OriginalVTables still null, which lets the allocating
        /// constructors that chain here run SetupVTables fully. A non-null pointer has its current
        /// table recorded, so it is never replaced.
        /// </summary>
        private protected ITrainingResults(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };
        }

        /// <summary>
        /// Allocates an owned eight-byte block, registers it in the IEnumerable map shared with
        /// other IEnumerable wrappers, then installs the managed table.
        /// </summary>
        private protected ITrainingResults()
            : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.ITrainingResults; then the table pointer is not replaced.
            SetupVTables(GetType().FullName == "FREngine.ITrainingResults");
        }

        private protected ITrainingResults(ITrainingResults _0)
            : this(null, false)
        {
            // A null source throws ArgumentNullException, since the native copy constructor takes
            // a C++ reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            *((ITrainingResults.__Internal*) __Instance) = *((ITrainingResults.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITrainingResults");
        }

        /// <summary>
        /// The steps run in order: record the original table, build the four thunks once, build the
        /// shared table once, then repoint this block. Example: 88 bytes hold 11 eight-byte slots.
        /// Slots 0 to 6 are copied and slots 7 to 10 receive the hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };

            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Each += on a still-null field yields the hook alone, and the _Thunks check stops a
            // second build.
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The copied slots come from the first instance that reaches this point; later
                // instances share the result.
                var vtable = (IntPtr*) Marshal.AllocHGlobal(88).ToPointer();
                __ManagedVTables[0] = vtable;
                var originalVTable = (IntPtr*) *(IntPtr*) __Instance;
                for (int i = 0; i < 7; i++)
                    vtable[i] = originalVTable[i];
                vtable[7] = (IntPtr) _Thunks[0];
                vtable[8] = (IntPtr) _Thunks[1];
                vtable[9] = (IntPtr) _Thunks[2];
                vtable[10] = (IntPtr) _Thunks[3];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address.
        /// </summary>
        public static bool operator==(ITrainingResults obj1, ITrainingResults obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITrainingResults obj1, ITrainingResults obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Non-ITrainingResults objects give false; matching types go through operator==.
            var result = obj as ITrainingResults;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native pointer, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion

        #region Wrappers

        public abstract global::FREngine.ITrainingResult GetElement(int Index);

        public abstract global::FREngine.ITrainingResult Item(int Index);

        public abstract int GetCount();

        #endregion

        #region Indexers

        /// <summary>
        /// Exposed as Element to languages that use named indexed properties. It forwards to
        /// GetElement, not Item, and does no range check here.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public ITrainingResult this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the count afresh from GetCount each time.
        /// </summary>
        public int Count { get => GetCount(); }

        #endregion
    }
}
