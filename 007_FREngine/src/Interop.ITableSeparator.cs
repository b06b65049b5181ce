/*
 * Wraps a native table-separator object in an abstract managed class whose abstract members read
 * and write the separator's position and the type of each coordinate along it. A wrapper can adopt
 * an existing native address through __CreateInstance. It can also allocate its own 8-byte native
 * block and register itself in NativeToManagedMap. For owned blocks, SetupVTables builds one
 * replacement vtable shared by the type and writes it into the instance's first word. That table
 * holds seven entries copied from the existing table, followed by six function pointers to static
 * hook delegates. Equality and hashing compare only the native address, so separate wrappers of
 * one object are equal.
 */
namespace FREngine
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;

    /// <summary>
    /// <para>An ITableSeparator represents an individual table separator. A table</para>
    /// <para>separator can separate rows or columns in a table. In which case it divides</para>
    /// <para>the table area into multiple areas. Or a table separator can separate header</para>
    /// <para>rows or columns from the rest of the table. In this case, the headers are</para>
    /// <para>part of a different area.</para>
    /// </summary>
    public unsafe abstract partial class ITableSeparator : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's memory: a single 8-byte pointer at offset 0. That size is
        /// why sizeof(__Internal) is 8 and why the allocating constructors request exactly that
        /// many bytes.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to a constructor exported by the FREngine library under the given entry point;
            /// it receives the address of the block to initialize and returns a pointer.
            /// </summary>
            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableSeparator@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Second constructor binding from the same library; it takes the destination block
            /// plus a second native pointer _0.
            /// </summary>
            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                EntryPoint="??0ITableSeparator@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object, and IntPtr.Zero when the wrapper was built from a null
        /// pointer; equality, hashing and every vtable read go through this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Process-wide lookup from native address to managed wrapper, usable from several threads
        /// because it is a ConcurrentDictionary; in this class only the two allocating constructors
        /// add entries, keyed by their new block.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ITableSeparator> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, ITableSeparator>();
        /// <summary>
        /// Holds the vtable pointer read before any replacement; once it is non-null, SetupVTables
        /// returns at its first check, so the table is never installed twice on one wrapper.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated __Instance itself with AllocHGlobal; wrappers
        /// around an adopted address leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without allocating; a null pointer returns at once,
        /// leaving __Instance zero and __OriginalVTables null.
        /// </summary>
        private protected ITableSeparator(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reading the object's first word captures its current vtable, so a later SetupVTables
            // call on this wrapper does nothing.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates an 8-byte native block owned by this wrapper, records it in
        /// NativeToManagedMap, then installs the managed vtable.
        /// </summary>
        private protected ITableSeparator()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableSeparator.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.ITableSeparator; SetupVTables then records the original table and stops
            // before building thunks.
            SetupVTables(GetType().FullName == "FREngine.ITableSeparator");
        }

        /// <summary>
        /// Performs the same allocation and registration as the parameterless constructor. A null
        /// _0 raises ArgumentNullException, and _0's block is copied into the new one.
        /// </summary>
        private protected ITableSeparator(ITableSeparator _0)
        {
            if ((object) _0 == null)
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITableSeparator.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITableSeparator.__Internal*) __Instance) = *((ITableSeparator.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITableSeparator");
        }

        /// <summary>
        /// Wraps the address in a new ITableSeparatorInternal on every call without consulting the
        /// map. Two calls for one address therefore give distinct objects that still compare equal
        /// through ==.
        /// </summary>
        internal static ITableSeparator __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITableSeparatorInternal((void*) native, skipVTables);
        }

        internal static ITableSeparator __CreateInstance(ITableSeparator.__Internal native, bool skipVTables = false)
        {
            return new ITableSeparatorInternal(native, skipVTables);
        }

        /// <summary>
        /// The static field keeps the delegate reachable, so the function pointer taken from it in
        /// SetupVTables stays valid while native code can call it; the other delegate fields follow
        /// the same rule.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Fills slot 7 of the managed table; like every hook here it returns 0 and writes nothing
        /// through its result pointer.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetPositionDelegateInstance;

        /// <summary>
        /// Slot 8; Result points at an int that would receive the position.
        /// </summary>
        private static int _GetPositionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutPositionDelegateInstance;

        private static int _PutPositionDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnumPtr _GetTypeDelegateInstance;

        /// <summary>
        /// Slot 10; Index selects the coordinate whose type would be reported through Result.
        /// </summary>
        private static int _GetTypeDelegateHook(global::System.IntPtr __instance, int Index, FREngine.TableSeparatorTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum _PutTypeDelegateInstance;

        private static int _PutTypeDelegateHook(global::System.IntPtr __instance, int Index, FREngine.TableSeparatorTypeEnum type)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_FREngine_TableSeparatorTypeEnum_int _SetTypeDelegateInstance;

        /// <summary>
        /// Slot 12 takes the range form of the type setter: a starting Coord, the NewType and a
        /// Count of consecutive coordinates.
        /// </summary>
        private static int _SetTypeDelegateHook(global::System.IntPtr __instance, int Coord, FREngine.TableSeparatorTypeEnum NewType, int Count)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so they are built on the first call that gets past SetupVTables'
        /// early returns and are then shared by every instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Must run only after __Instance points at readable memory whose first word is a vtable
        /// pointer, because every copied slot dereferences that word.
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
                // Six thunks, in slot order: GetApplication, GetPosition, PutPosition, the indexed
                // type getter, the indexed type setter, SetType.
                _Thunks = new void*[6];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetPositionDelegateInstance += _GetPositionDelegateHook;
                _Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetPositionDelegateInstance).ToPointer();
                _PutPositionDelegateInstance += _PutPositionDelegateHook;
                _Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutPositionDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _PutTypeDelegateInstance += _PutTypeDelegateHook;
                _Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_PutTypeDelegateInstance).ToPointer();
                _SetTypeDelegateInstance += _SetTypeDelegateHook;
                _Thunks[5] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_SetTypeDelegateInstance).ToPointer();
            }

            // Built once for the type; the method's final statement then points this instance's
            // first word at the shared table, whether or not the table was just built.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 7 copied entries plus 6 thunks give 13 slots of 8 bytes, so 13 * 8 = 104 bytes.
                var vfptr0 = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(13 * 8);
                // Slots 0 to 6 copy the first instance's current table at byte offsets 0 to 48
                // (slot i at i * 8); slots 7 to 12 take _Thunks[0] to _Thunks[5].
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

        /// <summary>The coordinate of the table separator.</summary>
        public int Position
        {
            // Every read calls GetPosition and every write calls PutPosition; the class stores no
            // position of its own.
            get
            {
                return GetPosition();
            }

            set
            {
                PutPosition(value);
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

        /// <summary>The coordinate of the table separator.</summary>
        public abstract int GetPosition();

        /// <summary>The coordinate of the table separator.</summary>
        public abstract void PutPosition(int Value);

        /// <summary>
        /// <para>The type of a given coordinate on the table separator, that is</para>
        /// <para>is it a line or intersection.</para>
        /// </summary>
        public abstract global::FREngine.TableSeparatorTypeEnum get_Type(int Index);

        /// <summary>
        /// <para>The type of a given coordinate on the table separator, that is</para>
        /// <para>is it a line or intersection.</para>
        /// </summary>
        public abstract void set_Type(int Index, global::FREngine.TableSeparatorTypeEnum type);

        /// <summary>Sets the type of consecutive coordinates on the separator.</summary>
        public abstract void SetType(int Coord, global::FREngine.TableSeparatorTypeEnum NewType, int Count = (int) 1);

        /// <summary>
        /// Two null references are equal and a single null is unequal; otherwise the __Instance
        /// addresses are compared, so wrappers of the same native object are equal.
        /// </summary>
        public static bool operator==(ITableSeparator obj1, ITableSeparator obj2)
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

        public static bool operator !=(ITableSeparator obj1, ITableSeparator obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The as cast turns any non-ITableSeparator argument into false; otherwise the result
        /// matches ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var __result0 = obj as ITableSeparator;
            return (__result0 != (object) null) && (__result0 == this);
        }

        /// <summary>
        /// Hashes __Instance, which keeps the hash consistent with ==, so wrappers of one native
        /// object share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
