/*
 * Wraps a native table cell in an abstract managed class. Read-only properties forward to abstract
 * getters for the cell's four edge coordinates, its block and the engine, and ChangeBlockType is
 * the single mutator. __CreateInstance adopts an existing native address. The allocating
 * constructors instead take an 8-byte block, register it in NativeToManagedMap and call
 * SetupVTables. SetupVTables builds a 14-slot table once for the type, from seven copied entries
 * and seven hook pointers, and installs it in the instance's first word. Equality and hashing use
 * only the native address.
 */
namespace FREngine
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;

    /// <summary>
    /// <para>An ITableCell represents a table cell. The cell is a single area of a table,</para>
    /// <para>or multiple areas if it is part of a table area collection. A cell can contain</para>
    /// <para>a block which can contain text and images. The cell is bounded by left, top,</para>
    /// <para>right and bottom table separators.</para>
    /// </summary>
    public unsafe abstract partial class ITableCell : global::System.IDisposable
    {
        /// <summary>
        /// Only the pointer at offset 0, 8 bytes in all; the allocating constructors request
        /// exactly sizeof(__Internal).
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to a constructor exported by the FREngine library under the given entry point,
            /// taking the block to initialize and returning a pointer.
            /// </summary>
            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableCell@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableCell@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address, left at IntPtr.Zero when the wrapper was built from a null pointer;
        /// equality and hashing compare this value alone.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared, thread-safe lookup from native address to wrapper; in this class only the
        /// allocating constructors add entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ITableCell> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ITableCell>();
        /// <summary>
        /// Non-null once the original vtable pointer is recorded, which makes SetupVTables return
        /// immediately.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two constructors that allocate __Instance with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native cell; a null pointer returns at once, leaving __Instance zero
        /// and __OriginalVTables null.
        /// </summary>
        private protected ITableCell(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Capturing the current vtable here means SetupVTables never replaces it for adopted
            // cells.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates an 8-byte owned block, records it in NativeToManagedMap and then installs the
        /// managed vtable.
        /// </summary>
        private protected ITableCell()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableCell.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.ITableCell; SetupVTables then records the original table and builds no
            // thunks.
            SetupVTables(GetType().FullName == "FREngine.ITableCell");
        }

        /// <summary>
        /// Allocates and registers a block exactly as the parameterless constructor does; a null
        /// _0 throws ArgumentNullException, and _0's block is copied into the new one.
        /// </summary>
        private protected ITableCell(ITableCell _0)
        {
            if ((object) _0 == null)
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableCell.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITableCell.__Internal*) __Instance) = *((ITableCell.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITableCell");
        }

        /// <summary>
        /// Returns a new ITableCellInternal around the address on every call without a map lookup;
        /// wrappers of one cell still compare equal by address.
        /// </summary>
        internal static ITableCell __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITableCellInternal((void*) native, skipVTables);
        }

        internal static ITableCell __CreateInstance(ITableCell.__Internal native, bool skipVTables = false)
        {
            return new ITableCellInternal(native, skipVTables);
        }

        /// <summary>
        /// The static field keeps the delegate reachable, so the function pointer made from it
        /// stays valid; the same holds for every delegate field below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Slot 7 of the managed table; like every hook in this class it returns 0 and writes
        /// nothing through Result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

        /// <summary>
        /// Slot 8, left edge; slots 9 to 11 follow for top, right and bottom, each with an int
        /// pointer for the coordinate.
        /// </summary>
        private static int _GetLeftDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

        private static int _GetTopDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

        private static int _GetRightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

        private static int _GetBottomDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBlockDelegateInstance;

        /// <summary>
        /// Slot 12; Result is the out pointer for the cell's block.
        /// </summary>
        private static int _GetBlockDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum _ChangeBlockTypeDelegateInstance;

        /// <summary>
        /// Slot 13; receives the new BlockTypeEnum by value and has no result pointer.
        /// </summary>
        private static int _ChangeBlockTypeDelegateHook(global::System.IntPtr __instance, FREngine.BlockTypeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Static, so the thunks and table are built once and shared by every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Requires __Instance to point at memory whose first word is a readable vtable pointer,
        /// because the copied slots dereference it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Seven thunks in slot order: GetApplication, GetLeft, GetTop, GetRight,
                // GetBottom, GetBlock, ChangeBlockType.
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _GetBlockDelegateInstance += _GetBlockDelegateHook;
                _Thunks[5] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetBlockDelegateInstance).ToPointer();
                _ChangeBlockTypeDelegateInstance += _ChangeBlockTypeDelegateHook;
                _Thunks[6] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_ChangeBlockTypeDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 7 copied entries plus 7 thunks give 14 slots of 8 bytes, so 14 * 8 = 112 bytes.
                var vfptr0 = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(14 * 8);
                // Slots 0 to 6 copy the current table at byte offsets 0 to 48; slots 7 to 13 take
                // _Thunks[0] to _Thunks[6]. The final statement installs the shared table in this
                // instance.
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**) vfptr0)[0] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 0);
                ((void**) vfptr0)[1] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 8);
                ((void**) vfptr0)[2] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 16);
                ((void**) vfptr0)[3] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 24);
                ((void**) vfptr0)[4] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 32);
                ((void**) vfptr0)[5] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 40);
                ((void**) vfptr0)[6] = *(void**) (new global::System.IntPtr(*(void**) __Instance) + 0 + 48);

                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>A reference to the engine application.</summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>The left coordinate of the cell.</summary>
        public int Left
        {
            // The four edge properties call their getter on every read and store no coordinates,
            // so consecutive reads return whatever the subclass reports at that moment.
            get
            {
                return GetLeft();
            }
        }

        /// <summary>The top coordinate of the cell.</summary>
        public int Top
        {
            get
            {
                return GetTop();
            }
        }

        /// <summary>The right coordinate of the cell.</summary>
        public int Right
        {
            get
            {
                return GetRight();
            }
        }

        /// <summary>The bottom coordinate of the cell.</summary>
        public int Bottom
        {
            get
            {
                return GetBottom();
            }
        }

        /// <summary>The block associated with a table cell.</summary>
        public global::FREngine.IBlock Block
        {
            // Calls GetBlock on every read; a later ChangeBlockType may make the next read return
            // a different block object.
            get
            {
                return GetBlock();
            }
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true; because this method is virtual,
        /// subclasses may replace it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>A reference to the engine application.</summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>The left coordinate of the cell.</summary>
        public abstract int GetLeft();

        /// <summary>The top coordinate of the cell.</summary>
        public abstract int GetTop();

        /// <summary>The right coordinate of the cell.</summary>
        public abstract int GetRight();

        /// <summary>The bottom coordinate of the cell.</summary>
        public abstract int GetBottom();

        /// <summary>The block associated with a table cell.</summary>
        public abstract global::FREngine.IBlock GetBlock();

        /// <summary>
        /// <para>Type of surface for the current block.</para>
        /// </summary>
        public abstract void ChangeBlockType(global::FREngine.BlockTypeEnum Value);

        /// <summary>
        /// Two null references are equal and a single null is unequal; otherwise the native
        /// addresses are compared.
        /// </summary>
        public static bool operator==(ITableCell obj1, ITableCell obj2)
        {
            if ((object) obj1 == null && (object) obj2 == null)
            {
                return true;
            }

            if ((object) obj1 == null || (object) obj2 == null)
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITableCell obj1, ITableCell obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The as cast turns any object that is not an ITableCell into false; otherwise the result
        /// matches ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var __result0 = obj as ITableCell;
            return (__result0 != (object) null) && (__result0 == this);
        }

        /// <summary>
        /// Hashing __Instance keeps the hash consistent with ==, so wrappers of one native cell
        /// share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
