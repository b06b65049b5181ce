/*
 * Wraps a native list of classification results as an abstract managed class whose subclasses
 * supply an element getter, a second index accessor and a count. A wrapper either adopts an
 * existing native pointer through __CreateInstance, which keeps that object's own method table, or
 * allocates its own eight-byte native block. For an allocated block, SetupVTables points it at a
 * managed table that is built once per type. That table copies seven entries from the current
 * table and appends four pointers to managed hooks. Equality and hashing follow the native
 * pointer, so two wrappers around one native object compare equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Delegates = FREngine.Delegates;

namespace FREngine
{
    /// <unmanaged>class IClassificationResults</unmanaged>
    /// <unmanaged-short>IClassificationResults</unmanaged-short>
    public unsafe abstract class IClassificationResults : global::FREngine.IEnumerable, global::System.IDisposable
    {
        #region Virtual table interop

        /// <summary>
        /// Mirrors the native object's layout, which is only the table pointer at offset 0; its
        /// eight-byte size is what the allocating constructors reserve with AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default constructor, bound by its mangled export name in the FREngine library
            /// with the Cdecl convention.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationResults@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor; the source instance is passed as the second pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationResults@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The delegates live in static fields so they stay reachable while native code holds the
        /// function pointers made from them.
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
        /// Both arrays are static, so every instance of this type shares one managed table and one
        /// set of four hook pointers.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native object without allocating memory and without adding it to the
        /// native-to-managed map.
        /// </summary>
        internal static IClassificationResults __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IClassificationResultsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native layout by value.
        /// </summary>
        internal static IClassificationResults __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IClassificationResultsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts native as it is. A null pointer returns early and leaves __OriginalVTables null,
        /// so the allocating constructors that chain here still get a full SetupVTables run. For a
        /// non-null pointer, recording the current table pointer makes any later SetupVTables call
        /// return at once, so an adopted object keeps its own table.
        /// </summary>
        private protected IClassificationResults(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };
        }

        /// <summary>
        /// Allocates an eight-byte block that this wrapper owns. It then registers the block in the
        /// shared IEnumerable map, so the pointer can be mapped back to this object, and installs
        /// the managed table.
        /// </summary>
        private protected IClassificationResults()
            : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IClassificationResults. In that case only the original table is recorded,
            // and the block keeps the table pointer it already had.
            SetupVTables(GetType().FullName == "FREngine.IClassificationResults");
        }

        private protected IClassificationResults(IClassificationResults _0)
            : this(null, false)
        {
            // The native copy constructor takes a C++ reference, so a null source throws
            // ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            *((IClassificationResults.__Internal*) __Instance) = *((IClassificationResults.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IClassificationResults");
        }

        /// <summary>
        /// The steps run in order: record the original table, build the hook pointers once, build
        /// the shared table once, then point this block at it. Example: the 88-byte table holds 11
        /// eight-byte slots. Slots 0 to 6 are copied from the current table and slots 7 to 10 are
        /// set to the four hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Stops for any instance whose table is already recorded, such as an adopted native
            // object.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };

            if (destructorOnly)
                return;
            // Each += on a still-null field yields the hook delegate alone. The null check on
            // _Thunks keeps this block from running a second time.
            lock (__VTablesLock)
            {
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
                // The table is static, so its seven copied slots come from whichever instance
                // first reaches this point; later instances reuse it unchanged.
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
        /// Compares native pointers, not managed references. Two nulls are equal, a null and a
        /// non-null are not, and otherwise equal __Instance values decide.
        /// </summary>
        public static bool operator==(IClassificationResults obj1, IClassificationResults obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IClassificationResults obj1, IClassificationResults obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Any object that is not an IClassificationResults gives false; all others go through
            // operator==.
            var result = obj as IClassificationResults;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native pointer, which keeps GetHashCode consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion

        #region Wrappers

        public abstract global::FREngine.IClassificationResult GetElement(int Index);

        public abstract global::FREngine.IClassificationResult Item(int Index);

        public abstract int GetCount();

        #endregion

        #region Indexers

        /// <summary>
        /// IndexerName exposes this indexer as Element to languages that see it as a named
        /// property. It forwards to GetElement, not Item, and does no range check of its own.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public IClassificationResult this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Calls GetCount on every read; nothing is cached.
        /// </summary>
        public int Count { get => GetCount(); }

        #endregion
    }
}
