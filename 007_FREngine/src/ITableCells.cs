/*
 * Wraps a native table-cell collection in an abstract managed class. Derived types supply cell
 * access, the count, the owning engine, range merge and split, and position lookup, and the
 * indexer and properties forward to those methods. An instance either wraps an existing native
 * pointer or allocates its own 8-byte native block and registers it in NativeToManagedMap. For
 * self-allocated instances, SetupVTables saves the object's original vtable pointer and then
 * points it at one shared 15-slot table: the first seven slots are copied from native and the last
 * eight call static managed hooks. Equality and hashing compare native pointers.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Collection of TableCell objects.
    /// </summary>
    public unsafe abstract class ITableCells : IEnumerable, IDisposable
    {
        #region Virtual table hooks and default implementations
        #pragma warning disable 105

        /// <summary>
        /// The delegates live in static fields so that the function pointers handed to native code
        /// through _Thunks keep a live delegate behind them for the whole process.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int_int_int _MergeDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int_int_int _SplitDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int_intPtr _IndexOfDelegateInstance;

        #pragma warning restore 105
        #pragma warning disable 628

        /// <summary>
        /// One table is shared by every instance and is built from the first instance that runs
        /// SetupVTables fully; this code never frees it.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Holds eight function pointers in slot order GetEnumerator, GetElement, GetApplication,
        /// GetCount, Item, Merge, Split, IndexOf, and is filled only once.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract ITableCell GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract ITableCell Item(int Index);

        public abstract void Merge(int Left, int Top, int Right, int Bottom);

        public abstract void Split(int Left, int Top, int Right, int Bottom);

        public abstract int IndexOf(int X, int Y);

        #pragma warning restore 628

        #pragma warning disable 1591

        #endregion

        /// <summary>
        /// The native layout is a single pointer-sized field at offset 0, the vtable pointer, so
        /// sizeof returns the 8 bytes that the constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;

            /// <summary>
            /// These are Cdecl imports from the FREngine library that take the instance pointer
            /// (and, for cctor, a second source pointer) and return a pointer; nothing in this
            /// class calls them.
            /// </summary>
            [DllImport("FREngine", EntryPoint = "??0ITableCells@@QEAA@XZ", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern IntPtr ctor(IntPtr __instance);

            [DllImport("FREngine", EntryPoint = "??0ITableCells@@QEAA@AEBU0@@Z", CallingConvention = CallingConvention.Cdecl)]
            [SuppressUnmanagedCodeSecurity]
            internal static extern IntPtr cctor(IntPtr __instance, IntPtr _0);
        }

        /// <summary>
        /// Both factories return ITableCellsInternal and pass skipVTables through unchanged.
        /// </summary>
        internal static new ITableCells __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITableCellsInternal(native.ToPointer(), skipVTables);
        }

        internal static ITableCells __CreateInstance(ITableCells.__Internal native, bool skipVTables = false)
        {
            return new ITableCellsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps an existing pointer without taking ownership. When native is non-null, its current
        /// vtable pointer is saved as the original, which also makes any later SetupVTables call
        /// return at once. A null pointer leaves __Instance unset so the calling constructor can
        /// fill it.
        /// </summary>
        private protected ITableCells(void* native, bool skipVTables = false)
            : base((void*) IntPtr.Zero, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) ((IntPtr) native + 0))[0] };
        }

        /// <summary>
        /// Allocates the native block with AllocHGlobal and marks it as owned. The pointer is
        /// registered in NativeToManagedMap before SetupVTables rewrites the vtable, so by the time
        /// native callers can reach the hooks the wrapper is already mapped.
        /// </summary>
        private protected ITableCells()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ITableCells.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITableCells");
        }

        /// <summary>
        /// Allocates and registers the block the same way as the parameterless constructor. A null
        /// source throws ArgumentNullException because the parameter stands for a C++ reference.
        /// </summary>
        private protected ITableCells(ITableCells _0)
            : this((void*) null)
        {
            if ((object) _0 == null)
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ITableCells.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITableCells.__Internal*) __Instance) = *((ITableCells.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITableCells");
        }

        /// <summary>
        /// IndexerName makes other .NET languages see this indexer as Element; it forwards to
        /// GetElement, not to Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public ITableCell this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// These hooks fill the managed table for native callers. Each returns 0 without reading
        /// its arguments or writing through Result.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static int _MergeDelegateHook(IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        private static int _SplitDelegateHook(IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        private static int _IndexOfDelegateHook(IntPtr __instance, int X, int Y, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Steps run in this order: return if an original vtable is already saved, save it, stop if
        /// destructorOnly is set, build the thunks once, build the shared table once, and finally
        /// overwrite this instance's vtable pointer with the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // This guard makes the method run only once per instance and skips wrappers that were
            // built around an existing native pointer.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { ((void**) ((IntPtr) this.__Instance + 0))[0] };

            // The caller passes true only when the runtime type's full name is exactly
            // FREngine.ITableCells; in that case only the original pointer is saved and the vtable
            // is left untouched.
            if (destructorOnly)
            {
                return;
            }

            lock (__VTablesLock)
            {
            // Each delegate is combined into its field with += and converted to a native pointer;
            // the array index matches the order in which the hooks are placed in the table.
            if (ITableCells._Thunks == null)
            {
                ITableCells._Thunks = new void*[8];
                ITableCells._GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                ITableCells._Thunks[0] = Marshal.GetFunctionPointerForDelegate(ITableCells._GetEnumeratorDelegateInstance).ToPointer();
                ITableCells._GetElementDelegateInstance += _GetElementDelegateHook;
                ITableCells._Thunks[1] = Marshal.GetFunctionPointerForDelegate(ITableCells._GetElementDelegateInstance).ToPointer();
                ITableCells._GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                ITableCells._Thunks[2] = Marshal.GetFunctionPointerForDelegate(ITableCells._GetApplicationDelegateInstance).ToPointer();
                ITableCells._GetCountDelegateInstance += _GetCountDelegateHook;
                ITableCells._Thunks[3] = Marshal.GetFunctionPointerForDelegate(ITableCells._GetCountDelegateInstance).ToPointer();
                ITableCells._ItemDelegateInstance += _ItemDelegateHook;
                ITableCells._Thunks[4] = Marshal.GetFunctionPointerForDelegate(ITableCells._ItemDelegateInstance).ToPointer();
                ITableCells._MergeDelegateInstance += _MergeDelegateHook;
                ITableCells._Thunks[5] = Marshal.GetFunctionPointerForDelegate(ITableCells._MergeDelegateInstance).ToPointer();
                ITableCells._SplitDelegateInstance += _SplitDelegateHook;
                ITableCells._Thunks[6] = Marshal.GetFunctionPointerForDelegate(ITableCells._SplitDelegateInstance).ToPointer();
                ITableCells._IndexOfDelegateInstance += _IndexOfDelegateHook;
                ITableCells._Thunks[7] = Marshal.GetFunctionPointerForDelegate(ITableCells._IndexOfDelegateInstance).ToPointer();
            }

            // After this block, every instance's slot 0 is pointed at the same shared table, so
            // changing it affects all instances.
            if (ITableCells.__ManagedVTables == null)
            {
                ITableCells.__ManagedVTables = new void*[1];
                // 120 bytes holds 15 eight-byte pointers: slots 0 to 6 come from native and slots
                // 7 to 14 hold the eight thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(120).ToPointer();
                ITableCells.__ManagedVTables[0] = vfptr0;
                // These entries are copied from the vtable of whichever instance builds the table
                // first, so every later instance shares those seven entries.
                vfptr0[0] = ((void**) ((void**) __Instance)[0])[0];
                vfptr0[1] = ((void**) ((void**) __Instance)[0])[1];
                vfptr0[2] = ((void**) ((void**) __Instance)[0])[2];
                vfptr0[3] = ((void**) ((void**) __Instance)[0])[3];
                vfptr0[4] = ((void**) ((void**) __Instance)[0])[4];
                vfptr0[5] = ((void**) ((void**) __Instance)[0])[5];
                vfptr0[6] = ((void**) ((void**) __Instance)[0])[6];
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
            }

            ((void**) this.__Instance)[0] = ITableCells.__ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native pointers, so two wrappers around the same native object are equal. The
        /// casts to object stop the null checks from calling this operator again.
        /// </summary>
        public static bool operator==(ITableCells obj1, ITableCells obj2)
        {
            // If both are null, or both are same instance, return true.
            if ((object) obj1 == null && (object) obj2 == null)
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object) obj1 == null) != ((object) obj2 == null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITableCells obj1, ITableCells obj2)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for any object that is not an ITableCells; otherwise it defers
        /// to the pointer comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var item = obj as FREngine.ITableCells;
            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the same pointer that == compares, so wrappers that are equal always produce the
        /// same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #pragma warning restore 1591
    }
}
