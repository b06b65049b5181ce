/*
 * Wraps a native collection of classification objects. Abstract methods cover element access,
 * adding, deleting one element or all of them, counting and finding by description. An indexer and
 * Count forward to GetElement and GetCount. An instance is either adopted from a native pointer,
 * or allocated, registered and given a shared replacement virtual table. Slots 7 to 14 of that
 * table point at eight thunks, starting with an enumerator slot that has no matching abstract
 * method. Wrappers compare equal when they share a native address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract class IClassificationObjects : IEnumerable, IDisposable
    {
        /// <summary>
        /// Eight-byte mirror holding only the virtual-table pointer; the allocating constructors
        /// size their block from it.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IClassificationObjects@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IClassificationObjects@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Adopts an existing native pointer through IClassificationObjectsInternal and leaves it
        /// out of NativeToManagedMap.
        /// </summary>
        internal static unsafe IClassificationObjects __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IClassificationObjectsInternal((void*) native, skipVTables);
        }

        internal static IClassificationObjects __CreateInstance(IClassificationObjects.__Internal native, bool skipVTables = false)
        {
            return new IClassificationObjectsInternal(native, skipVTables);
        }

        /// <summary>
        /// Sets __PointerAdjustment to zero first; a null pointer then leaves the wrapper without
        /// an instance or a recorded table.
        /// </summary>
        private protected IClassificationObjects(void* native, bool skipVTables = false) : base(null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
        }

        /// <summary>
        /// Chains to the pointer constructor with null, which only zeroes the adjustment, then
        /// allocates, registers and sets up the tables.
        /// </summary>
        private protected IClassificationObjects() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationObjects.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Installs thunks unless the runtime type name is exactly
            // FREngine.IClassificationObjects, in which case only the original table is recorded.
            SetupVTables(GetType().FullName == "FREngine.IClassificationObjects");
        }

        /// <summary>
        /// Throws for a null source, then allocates and registers a new block and runs the same
        /// table setup.
        /// </summary>
        private protected IClassificationObjects(IClassificationObjects _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationObjects.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IClassificationObjects.__Internal*) __Instance) = *((IClassificationObjects.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IClassificationObjects");
        }

        /// <summary>
        /// Bounds for Index are whatever the implementing class enforces; the indexer and Count add
        /// no checks of their own.
        /// </summary>
        public abstract IClassificationObject GetElement(int Index);
        public abstract void Add(IClassificationObject Value);
        public abstract void DeleteAt(int Index);
        public abstract void DeleteAll();
        public abstract int GetCount();
        public abstract int Find(string Description);
        public abstract IClassificationObject Item(int Index);
        /// <summary>
        /// Naming the indexer Element keeps its generated property from clashing with the Item(int)
        /// method above, which the default indexer name Item would do.
        /// </summary>
        [IndexerName("Element")]
        public IClassificationObject this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Calls GetCount on every read, so the value reflects any Add or DeleteAt made since the
        /// last read.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Static so that the delegate, and the native function pointer taken from it, stay alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Collection hooks take the instance address first; element and enumerator hooks also
        /// receive the address where a result is written.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _AddDelegateInstance;

        private static int _AddDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        /// <summary>
        /// DeleteAll takes only the instance, since it removes every element.
        /// </summary>
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static unsafe int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Find takes the description string and writes the found index through the int pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr_intPtr _FindDelegateInstance;

        private static unsafe int _FindDelegateHook(global::System.IntPtr __instance, string Description, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all instances of this type and filled by the first one that reaches setup.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Guarded by __OriginalVTables, so a second call on the same instance returns at once.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
            if (destructorOnly)
            {
                return;
            }

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // _Thunks[i] lands in slot 7 + i: GetEnumerator goes in slot 7, Find (index 6) in
                // slot 13 and Item in slot 14.
                _Thunks = new void*[8];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _AddDelegateInstance += _AddDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _FindDelegateInstance += _FindDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_FindDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Fifteen pointer-sized slots: the first seven are copied from the instance's
                // table, and the last eight are thunks.
                var vfptr0 = Marshal.AllocHGlobal(15 * 8);
                ((void**)vfptr0)[0] = ((void**) *(IntPtr*) __Instance + 0)[0];
                ((void**)vfptr0)[1] = ((void**) *(IntPtr*) __Instance + 0)[1];
                ((void**)vfptr0)[2] = ((void**) *(IntPtr*) __Instance + 0)[2];
                ((void**)vfptr0)[3] = ((void**) *(IntPtr*) __Instance + 0)[3];
                ((void**)vfptr0)[4] = ((void**) *(IntPtr*) __Instance + 0)[4];
                ((void**)vfptr0)[5] = ((void**) *(IntPtr*) __Instance + 0)[5];
                ((void**)vfptr0)[6] = ((void**) *(IntPtr*) __Instance + 0)[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                __ManagedVTables[0] = (void*) vfptr0;
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses after settling the null cases: both null is equal, one null is
        /// unequal.
        /// </summary>
        public static bool operator ==(IClassificationObjects obj1, IClassificationObjects obj2)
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

        public static bool operator !=(IClassificationObjects obj1, IClassificationObjects obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Delegates to operator ==; any argument that is not an IClassificationObjects gives
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is IClassificationObjects && (IClassificationObjects)obj == this;
        }

        /// <summary>
        /// Hashes the native address to match the equality operators.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
