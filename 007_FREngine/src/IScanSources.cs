/*
 * Wraps a native collection of scan sources in an abstract class derived from the project's
 * IEnumerable wrapper, and registers instances in IEnumerable.NativeToManagedMap. Subclasses
 * supply GetElement, GetApplication, GetCount and Item, while the indexer, Application and Count
 * forward to them. Construction either adopts a native pointer, or allocates an owned block and
 * installs a shared table. That table keeps seven native slots and points slots 7 to 11 at five
 * thunks. Equality and hashing use the native address.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    #region Dependencies

    #pragma warning disable 1591

    #pragma warning restore 1591
    #endregion
    
    /// <summary>
    /// Represents a collection of scan source objects.
    /// </summary>
    public abstract unsafe partial class IScanSources : global::FREngine.IEnumerable, global::System.IDisposable
    {
        /// <summary>
        /// Layout is a single vtable pointer at offset 0, which is why the allocating constructors
        /// reserve only eight bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// FREngine entry points imported with Cdecl. Each takes the instance address, and the
            /// second also takes the source's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSources@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IScanSources@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Adopts an existing pointer through IScanSourcesInternal without allocating or taking
        /// ownership.
        /// </summary>
        internal static unsafe IScanSources __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IScanSourcesInternal((void*) native, skipVTables);
        }

        internal static IScanSources __CreateInstance(global::FREngine.IScanSources.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IScanSourcesInternal(native, skipVTables);
        }

        /// <summary>
        /// The base is always handed a null pointer and false. This constructor then sets
        /// __PointerAdjustment to 0 and, for a non-null native, stores it and records its current
        /// vtable, which turns later SetupVTables calls into no-ops.
        /// </summary>
        private protected IScanSources(void* native, bool skipVTables = false)
            : base((void*) 0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Chains to the adopting constructor with null, which returns right after zeroing
        /// __PointerAdjustment. Only then does it allocate and register the owned block and install
        /// the managed table.
        /// </summary>
        private protected IScanSources()
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSources.__Internal));
            // Registers the wrapper in the map declared on IEnumerable, so lookups through that
            // map find this wrapper.
            IEnumerable.NativeToManagedMap[__Instance] = this;
            __ownsNativeInstance = true;
            SetupVTables(GetType().FullName == "FREngine.IScanSources");
        }

        /// <summary>
        /// Also chains through the null adopting constructor first. It then throws
        /// ArgumentNullException for a null _0 and allocates its own block.
        /// </summary>
        private protected IScanSources(global::FREngine.IScanSources _0)
            : this((void*) null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IScanSources.__Internal));
            IEnumerable.NativeToManagedMap[__Instance] = this;
            __ownsNativeInstance = true;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IScanSources.__Internal*) __Instance) = *((IScanSources.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IScanSources");
        }
        
        /// <summary>
        /// Retrieves the scan source at the given zero based Index parameter.
        /// </summary>
        [IndexerName("Element")]
        public FREngine.IScanSource this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }
        

        /// <summary>
        /// Retrieves the engine instance; the one that caused this object to be created.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                // Application and Count forward to their abstract methods, so the subclass is the
                // single source of both values.
                return GetApplication();
            }
        }

        /// <summary>
        /// Returns the number of scan source objects in the collection.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Static so the delegate behind thunk 0 in slot 7 stays alive while native code can call
        /// it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        
        /// <summary>
        /// Target of thunk 1 in slot 8. It takes the index by value and then the Result address.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Targets of thunks 2 and 3, in slots 9 and 10. The count hook writes through an int
        /// pointer.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        
        /// <summary>
        /// Target of thunk 4 in slot 11. It has the same signature as the GetElement hook but a
        /// separate slot.
        /// </summary>
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// One table and one thunk array per class. Both are created on first use and shared by all
        /// instances.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Skips all work if this instance already recorded its original table. When destructorOnly
        /// is true, it records the table but leaves the vtable pointer untouched.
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
            if (_Thunks is null)
            {
                // Five thunks in fixed order, one per hook. The null check ensures each += runs
                // only once, so no delegate becomes multicast.
                _Thunks = new void*[5];
                
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 12 slots × 8 bytes = 96 bytes. Slots 0 to 6 are copied from the instance's
                // current table and slots 7 to 11 get _Thunks[0] to _Thunks[4]. The instance is
                // then switched to this shared table, even when it was built by an earlier
                // instance.
                var vfptr0 = (void**) Marshal.AllocHGlobal(12 * 8);
                __ManagedVTables[0] = vfptr0;
                vfptr0[0] = *((void**) *(void**) __Instance + 0 + 0);
                vfptr0[1] = *((void**) *(void**) __Instance + 0 + 1);
                vfptr0[2] = *((void**) *(void**) __Instance + 0 + 2);
                vfptr0[3] = *((void**) *(void**) __Instance + 0 + 3);
                vfptr0[4] = *((void**) *(void**) __Instance + 0 + 4);
                vfptr0[5] = *((void**) *(void**) __Instance + 0 + 5);
                vfptr0[6] = *((void**) *(void**) __Instance + 0 + 6);
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
            }
            
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null on both sides compares equal and null on one side compares unequal. Otherwise the
        /// native addresses decide.
        /// </summary>
        public static bool operator==(IScanSources obj1, IScanSources obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IScanSources obj1, IScanSources obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            // A type test plus operator==, so only an IScanSources over the same native address is
            // equal.
            return (obj is IScanSources __obj && __obj == this);
        }

        public override int GetHashCode()
        {
            // Uses the same address as equality, so equal wrappers hash alike.
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Method interface that retrieves the scan source at the given zero based Index parameter.
        /// </summary>
        /// <param name="Index">
        /// A zero- based scan source number that identifies the collection member to return.
        /// </param>
        public abstract FREngine.IScanSource GetElement(int Index);
        
        /// <summary>
        /// Method interface that retrieves the engine instance; the one that caused this object to be created.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        /// <summary>
        /// Method interface that returns the number of scan source objects in the collection.
        /// </summary>
        public abstract int GetCount();
        
        /// <summary>
        /// Method interface that retrieves the scan source at the given zero based Index parameter.
        /// </summary>
        /// <param name="Index">
        /// A zero- based scan source number that identifies the collection member to return.
        /// </param>
        public abstract global::FREngine.IScanSource Item(int Index);
    }
}
