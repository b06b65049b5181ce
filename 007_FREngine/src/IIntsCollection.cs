/*
 * Wraps a native collection of whole numbers as an abstract managed class, leaving the element
 * work to derived types. __CreateInstance builds the concrete IIntsCollectionInternal for pointers
 * that come from native code, and such a wrapper keeps its object's own virtual table. The
 * protected parameterless and copy constructors instead allocate an 8-byte native block, register
 * the wrapper in NativeToManagedMap and call SetupVTables. SetupVTables builds one 18-slot table
 * per process, keeping the first seven entries of the current table and filling slots 7 to 17 with
 * function pointers to static hooks. Equality and hashing go by the native address, and the
 * indexer, Application and Count forward to the abstract methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Abstract, so every instance comes from a derived type; __Instance, __OriginalVTables,
    /// __ownsNativeInstance and NativeToManagedMap are inherited, not declared here.
    /// </summary>
    public abstract unsafe class IIntsCollection : FREngine.IEnumerable, System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: eight bytes holding only the virtual table pointer
        /// at offset 0, which is why the constructors allocate sizeof(__Internal) and SetupVTables
        /// reads and writes at __Instance + 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor from the FREngine library by its decorated
            /// export name; it takes the block to construct in and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IIntsCollection@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor the same way, taking the target block and the
            /// source object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IIntsCollection@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while native code may call the
        /// function pointer made from it in SetupVTables; each DelegateInstance field below exists
        /// for the same reason.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Its thunk is _Thunks[0], which lands in slot 7 of the managed table.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_intPtr _GetElementDelegateInstance;

        /// <summary>
        /// Slot 8; Index arrives by value and Result is the address of the native caller's output
        /// integer.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int _PutElementDelegateInstance;

        /// <summary>
        /// Slot 9; both Index and Value arrive by value.
        /// </summary>
        private static int _PutElementDelegateHook(global::System.IntPtr __instance, int Index, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Slot 10; Result arrives as a raw address rather than a typed pointer.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// Slot 11; Result is the address the native caller supplies for the count.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_intPtr _ItemDelegateInstance;

        /// <summary>
        /// Slot 12; shares its delegate type with the GetElement hook because the signatures match.
        /// </summary>
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int _InsertAtDelegateInstance;

        /// <summary>
        /// Slot 13; Value comes before Index, matching the order of InsertAt's parameters.
        /// </summary>
        private static int _InsertAtDelegateHook(global::System.IntPtr __instance, int Value, int Index)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _AddDelegateInstance;

        /// <summary>
        /// Slot 14; takes only the value to append.
        /// </summary>
        private static int _AddDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        /// <summary>
        /// Slot 15; takes only the index.
        /// </summary>
        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        /// <summary>
        /// Slot 16; takes no argument beyond the instance.
        /// </summary>
        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Slot 17, the last one; From arrives as the other collection's native address.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }
        
        /// <summary>
        /// Static, so every instance shares a single replacement table, built on the first call to
        /// SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Eleven function pointers, one per hook, built once and reused by every later instance;
        /// entry i goes into table slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        public abstract int GetElement(int Index);
        
        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        public abstract void PutElement(int Index, int Value);
        
        /// <summary>
        /// Has no summary of its own; the Application property calls it on every read.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        /// <summary>
        /// The number of the elements
        /// </summary>
        public abstract int GetCount();
        
        /// <summary>
        /// The item belonging to the specified index
        /// </summary>
        public abstract int Item(int Index);
        
        /// <summary>
        /// Insert a new element
        /// </summary>
        public abstract void InsertAt(int Value, int Index);
        
        /// <summary>
        /// Append a new element
        /// </summary>
        public abstract void Add(int Value);
        
        /// <summary>
        /// Delete the element belonging to the specified index
        /// </summary>
        public abstract void DeleteAt(int Index);
        
        /// <summary>
        /// Delete all the elements
        /// </summary>
        public abstract void DeleteAll();
        
        /// <summary>
        /// Has no property wrapper; native calls through the managed table reach the hook in slot
        /// 17.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.IIntsCollection From);
        
        // Internal methods
        
        internal static IIntsCollection __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Wraps an existing native pointer in the concrete IIntsCollectionInternal, because
            // this class is abstract.
            return new IIntsCollectionInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Overload that takes the native layout by value rather than by address.
        /// </summary>
        internal static IIntsCollection __CreateInstance(IIntsCollection.__Internal native, bool skipVTables = false)
        {
            return new IIntsCollectionInternal(native, skipVTables);
        }
        
        /// <summary>
        /// With a non-null pointer it records the current table pointer in __OriginalVTables, which
        /// later makes SetupVTables return at once, so an object created on the native side keeps
        /// its own table. With null it leaves __Instance unset for the chaining constructors to
        /// fill.
        /// </summary>
        private protected IIntsCollection(void* native, bool skipVTables = false) : base(null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }
        
        /// <summary>
        /// For derived managed implementations: chaining with null keeps __OriginalVTables null,
        /// then the 8-byte block is allocated, marked as owned and recorded under its address.
        /// </summary>
        private protected IIntsCollection() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IIntsCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name equals the base class name, which
            // makes SetupVTables stop after saving the table pointer.
            SetupVTables(GetType().FullName == "FREngine.IIntsCollection");
        }
        
        /// <summary>
        /// Rejects a null source with ArgumentNullException, then allocates and registers just as
        /// the parameterless constructor does.
        /// </summary>
        private protected IIntsCollection(IIntsCollection _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IIntsCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IIntsCollection.__Internal*) __Instance) = *((IIntsCollection.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IIntsCollection");
        }
        
        /// <summary>
        /// Points the instance at the shared managed table. It returns at once if a table pointer
        /// was already saved, so its body runs once per instance and never for wrapped native
        /// objects. After saving the current pointer, the closing assignment at offset 0 routes
        /// native calls through this object to slots 0 to 17 of __ManagedVTables[0].
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
            
            if (destructorOnly)
                return;
            
            lock (__VTablesLock)
            {
            // Built once per process; each += adds its hook to a still-null static delegate,
            // giving a delegate that calls just that hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[11];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _PutElementDelegateInstance += _PutElementDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _InsertAtDelegateInstance += _InsertAtDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_InsertAtDelegateInstance).ToPointer();
                _AddDelegateInstance += _AddDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 144 bytes hold 18 eight-byte pointers: slots 0 to 6 are copied and slots 7 to 17
                // take the eleven thunks.
                var vfptrs = (void**)Marshal.AllocHGlobal(144).ToPointer();
                __ManagedVTables[0] = vfptrs;
                // Slots 0 to 6 are read from the table the instance points at when first set up,
                // so those entries keep their current targets.
                vfptrs[0] = ((void**) *(void**) __Instance + 0)[0];
                vfptrs[1] = ((void**) *(void**) __Instance + 0)[1];
                vfptrs[2] = ((void**) *(void**) __Instance + 0)[2];
                vfptrs[3] = ((void**) *(void**) __Instance + 0)[3];
                vfptrs[4] = ((void**) *(void**) __Instance + 0)[4];
                vfptrs[5] = ((void**) *(void**) __Instance + 0)[5];
                vfptrs[6] = ((void**) *(void**) __Instance + 0)[6];
                // From here slot n holds _Thunks[n - 7]; for example slot 11 holds _Thunks[4], the
                // GetCount hook.
                vfptrs[7] = _Thunks[0];
                vfptrs[8] = _Thunks[1];
                vfptrs[9] = _Thunks[2];
                vfptrs[10] = _Thunks[3];
                vfptrs[11] = _Thunks[4];
                vfptrs[12] = _Thunks[5];
                vfptrs[13] = _Thunks[6];
                vfptrs[14] = _Thunks[7];
                vfptrs[15] = _Thunks[8];
                vfptrs[16] = _Thunks[9];
                vfptrs[17] = _Thunks[10];
            }
            
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Two wrappers are equal when they wrap the same native address, even if they are distinct
        /// managed objects; two nulls are equal, and null against non-null is not.
        /// </summary>
        public static bool operator==(global::FREngine.IIntsCollection obj1, global::FREngine.IIntsCollection obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(global::FREngine.IIntsCollection obj1, global::FREngine.IIntsCollection obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Accepts only IIntsCollection instances, then uses the address comparison above, so
        /// Equals and == always agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var __obj = obj as global::FREngine.IIntsCollection;
            return __obj != null && __obj == this;
        }
        
        /// <summary>
        /// Hashes the native address, so wrappers that compare equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (__Instance).GetHashCode();
        }

        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public int this[int Index] 
        {
            // Reads go to GetElement, so what happens with an out-of-range Index is up to the
            // derived implementation; the attribute names this indexer Element in compiled
            // metadata.
            get
            {
                return GetElement(Index);
            }
            // Writes go to PutElement with the same Index.
            set
            {
                PutElement(Index, value);
            }
        }
        
        /// <summary>
        /// The application containing this object
        /// </summary>
        public global::FREngine.IEngine Application
        {
            // Calls GetApplication on every read; nothing is cached.
            get
            {
                return GetApplication();
            }
        }
        
        /// <summary>
        /// The number of the elements
        /// </summary>
        public int Count
        {
            // Calls GetCount on every read, so the value reflects any inserts and deletes made
            // since the last read.
            get
            {
                return GetCount();
            }
        }
    }
}
