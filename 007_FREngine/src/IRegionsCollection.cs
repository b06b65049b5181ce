/*
 * Wraps a native collection of page regions as an abstract managed class, laid out like the
 * whole-number collection but with IRegion elements and no CopyFrom. Pointers from native code
 * become IRegionsCollectionInternal through __CreateInstance and keep their own virtual table.
 * Derived managed implementations go through the protected constructors, which allocate the 8-byte
 * native block, register the wrapper in NativeToManagedMap and call SetupVTables. That method
 * points the object at a shared 17-slot table whose slots 7 to 16 hold function pointers to static
 * hooks. Equality and hashing use the native address, and the indexer, Application and Count
 * forward to the abstract methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Abstract, so instances always come from a derived type; the __-prefixed state and
    /// NativeToManagedMap are inherited rather than declared here.
    /// </summary>
    public abstract unsafe class IRegionsCollection : FREngine.IEnumerable, System.IDisposable
    {
        /// <summary>
        /// Eight bytes with the virtual table pointer at offset 0, the only field; the constructors
        /// allocate exactly this size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the native default constructor from the FREngine library by its decorated
            /// name; it returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegionsCollection@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Imports the native copy constructor, taking the target block and the source object's
            /// address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IRegionsCollection@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// A static field keeps this delegate alive while native code may call the pointer made
        /// from it; the other DelegateInstance fields do the same for their hooks.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Its thunk is _Thunks[0], placed in table slot 7.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Slot 8; unlike the integer collection, the element output comes as an untyped address
        /// because elements are regions.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _PutElementDelegateInstance;

        /// <summary>
        /// Slot 9; the region to store arrives as a native address.
        /// </summary>
        private static int _PutElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Slot 10; Result is the address for the owning engine.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// Slot 11; the only hook here with a typed int output, since the count is a whole number.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Slot 12; same shape as the GetElement hook and shares its delegate type.
        /// </summary>
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_int _InsertAtDelegateInstance;

        /// <summary>
        /// Slot 13; the region's address comes first and the index second, as in InsertAt.
        /// </summary>
        private static int _InsertAtDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value, int Index)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _AddDelegateInstance;

        /// <summary>
        /// Slot 14; the region to append arrives as an address.
        /// </summary>
        private static int _AddDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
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
        /// Slot 16, the last slot in this table.
        /// </summary>
        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }
        
        /// <summary>
        /// One replacement table shared by all instances and built on the first call to
        /// SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Ten function pointers, one per hook, where entry i becomes table slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        public abstract global::FREngine.IRegion GetElement(int Index);
        
        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        public abstract void PutElement(int Index, global::FREngine.IRegion Value);
        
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
        public abstract global::FREngine.IRegion Item(int Index);
        
        /// <summary>
        /// Insert a new element
        /// </summary>
        public abstract void InsertAt(global::FREngine.IRegion Value, int Index);
        
        /// <summary>
        /// Append a new element
        /// </summary>
        public abstract void Add(global::FREngine.IRegion Value);
        
        /// <summary>
        /// Delete the element belonging to the specified index
        /// </summary>
        public abstract void DeleteAt(int Index);
        
        /// <summary>
        /// Delete all the elements
        /// </summary>
        public abstract void DeleteAll();
        
        // Internal methods
        
        internal static IRegionsCollection __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Returns the concrete IRegionsCollectionInternal, since this abstract class cannot be
            // created directly.
            return new IRegionsCollectionInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Same as the overload above but takes the native layout by value.
        /// </summary>
        internal static IRegionsCollection __CreateInstance(IRegionsCollection.__Internal native, bool skipVTables = false)
        {
            return new IRegionsCollectionInternal(native, skipVTables);
        }
        
        /// <summary>
        /// A non-null pointer has its current table pointer saved in __OriginalVTables, so a later
        /// SetupVTables leaves that object's table untouched; a null pointer leaves __Instance for
        /// the calling constructor to set.
        /// </summary>
        private protected IRegionsCollection(void* native, bool skipVTables = false) : base(null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }
        
        /// <summary>
        /// Chaining with null keeps __OriginalVTables null so SetupVTables does its work; the block
        /// is then allocated, marked as owned and mapped to this wrapper.
        /// </summary>
        private protected IRegionsCollection() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegionsCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type name equals the base class name, in which
            // case only the table pointer is saved.
            SetupVTables(GetType().FullName == "FREngine.IRegionsCollection");
        }
        
        /// <summary>
        /// Throws ArgumentNullException for a null source, then does the same allocation and
        /// registration as the parameterless constructor.
        /// </summary>
        private protected IRegionsCollection(IRegionsCollection _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegionsCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IRegionsCollection.__Internal*) __Instance) = *((IRegionsCollection.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IRegionsCollection");
        }
        
        /// <summary>
        /// Saves the current table pointer and then, unless destructorOnly is set, builds the
        /// shared thunks and table once per process. The closing assignment at offset 0 points the
        /// instance at __ManagedVTables[0]. The early return on a saved pointer makes repeat calls
        /// do nothing.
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
            // The += on each still-null static delegate yields a delegate that calls only its
            // hook, and the function pointer comes from that delegate.
            if (_Thunks == null)
            {
                _Thunks = new void*[10];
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
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 136 bytes make 17 eight-byte slots: seven copied entries plus ten thunks.
                var vfptrs = (void**)Marshal.AllocHGlobal(136).ToPointer();
                __ManagedVTables[0] = vfptrs;
                // Slots 0 to 6 keep whatever the instance's current table holds there.
                vfptrs[0] = ((void**) *(void**) __Instance + 0)[0];
                vfptrs[1] = ((void**) *(void**) __Instance + 0)[1];
                vfptrs[2] = ((void**) *(void**) __Instance + 0)[2];
                vfptrs[3] = ((void**) *(void**) __Instance + 0)[3];
                vfptrs[4] = ((void**) *(void**) __Instance + 0)[4];
                vfptrs[5] = ((void**) *(void**) __Instance + 0)[5];
                vfptrs[6] = ((void**) *(void**) __Instance + 0)[6];
                // Slot n now holds _Thunks[n - 7]; for example slot 16 holds _Thunks[9], the
                // DeleteAll hook.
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
            }
            
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Compares native addresses, not managed references; both null is equal, and exactly one
        /// null is unequal.
        /// </summary>
        public static bool operator==(global::FREngine.IRegionsCollection obj1, global::FREngine.IRegionsCollection obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(global::FREngine.IRegionsCollection obj1, global::FREngine.IRegionsCollection obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Non-IRegionsCollection arguments give false; otherwise the result matches ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var __obj = obj as global::FREngine.IRegionsCollection;
            return __obj != null && __obj == this;
        }
        
        /// <summary>
        /// Uses the native address so equal wrappers share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return (__Instance).GetHashCode();
        }

        /// <summary>
        /// An access to the element belonging to the specified index
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IRegion this[int Index] 
        {
            // Reading forwards to GetElement; the attribute exposes this indexer under the name
            // Element, and Index checking belongs to the derived type.
            get
            {
                return GetElement(Index);
            }
            // Writing forwards the region to PutElement.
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
            // Not cached; every read calls GetApplication.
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
            // Not cached; every read calls GetCount, so changes made through InsertAt, Add,
            // DeleteAt or DeleteAll are reflected.
            get
            {
                return GetCount();
            }
        }
    }
}
