/*
 * Wraps a native classification object with a read-write Description string and a read-only
 * SuitableClassifiers count, each backed by abstract methods. Construction follows the same
 * pattern as the validation-settings wrapper. A wrapper either adopts a pointer, or allocates an
 * owned block, registers it and replaces its virtual table with a shared one whose slots 7 to 9
 * point at three thunks. Two wrappers compare equal when they hold the same native address.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IClassificationObject : IDisposable
    {
        /// <summary>
        /// Eight-byte mirror of the native object that holds only its virtual-table pointer; its
        /// size sets the allocation in the owning constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IClassificationObject@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IClassificationObject@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address whose first word SetupVTables reads and then redirects to the shared
        /// managed table.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static map from native address to wrapper; it is filled only by the allocating
        /// constructors.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationObject> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationObject>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native pointer through IClassificationObjectInternal without
        /// registering it in the map.
        /// </summary>
        internal static IClassificationObject __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IClassificationObjectInternal((void*) native, skipVTables);
        }

        internal static IClassificationObject __CreateInstance(IClassificationObject.__Internal native, bool skipVTables = false)
        {
            return new IClassificationObjectInternal(native, skipVTables);
        }

        /// <summary>
        /// With a non-null pointer, records the current table, so SetupVTables will later return
        /// without touching this instance.
        /// </summary>
        private protected IClassificationObject(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
        }

        /// <summary>
        /// Allocates and registers an owned block, then installs the shared table unless the
        /// runtime type name is exactly FREngine.IClassificationObject.
        /// </summary>
        private protected IClassificationObject()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationObject.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IClassificationObject");
        }

        /// <summary>
        /// Throws ArgumentNullException for a null source; otherwise it ends with the same table
        /// setup as the default constructor.
        /// </summary>
        private protected IClassificationObject(IClassificationObject _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationObject.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IClassificationObject.__Internal*) __Instance) = *((IClassificationObject.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IClassificationObject");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Description reads and writes pass straight to these methods on every access;
        /// SuitableClassifiers has no setter, so the count can only be read.
        /// </summary>
        public abstract string GetDescription();
        public abstract void PutDescription(string Description);
        public abstract int GetSuitableClassifiers();
        public string Description
        {
            get
            {
                return GetDescription();
            }
            set
            {
                PutDescription(value);
            }
        }

        public int SuitableClassifiers
        {
            get
            {
                return GetSuitableClassifiers();
            }
        }

        /// <summary>
        /// Static, so the delegate stays reachable and the native function pointer made from it
        /// stays valid.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetDescriptionDelegateInstance;

        /// <summary>
        /// The description getter hook takes a string by reference as an out slot, the setter hook
        /// takes it by value, and the count hook writes through an int pointer.
        /// </summary>
        private static int _GetDescriptionDelegateHook(global::System.IntPtr __instance, ref string Description)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutDescriptionDelegateInstance;

        private static int _PutDescriptionDelegateHook(global::System.IntPtr __instance, string Description)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSuitableClassifiersDelegateInstance;

        private static unsafe int _GetSuitableClassifiersDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Built once from the first instance that reaches setup, then shared by every later
        /// instance of this type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance because of the __OriginalVTables guard; the
        /// destructorOnly flag stops it after the original table is recorded.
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
                // Three thunks map to slots 7, 8 and 9; for example _Thunks[2], the
                // suitable-classifiers getter, ends up in slot 9.
                _Thunks = new void*[3];
                _GetDescriptionDelegateInstance += _GetDescriptionDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetDescriptionDelegateInstance).ToPointer();
                _PutDescriptionDelegateInstance += _PutDescriptionDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutDescriptionDelegateInstance).ToPointer();
                _GetSuitableClassifiersDelegateInstance += _GetSuitableClassifiersDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetSuitableClassifiersDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Ten pointer-sized slots: the first seven are copied from the instance's current
                // table, and the three thunks follow.
                var vfptr0 = Marshal.AllocHGlobal(10 * 8);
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
                __ManagedVTables[0] = (void*) vfptr0;
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null on both sides is equal and null on one side is unequal; otherwise wrappers are
        /// equal when they point at the same native object.
        /// </summary>
        public static bool operator ==(IClassificationObject obj1, IClassificationObject obj2)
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

        public static bool operator !=(IClassificationObject obj1, IClassificationObject obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Routes through operator ==, so two different wrappers over one native address are equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is IClassificationObject && (IClassificationObject)obj == this;
        }

        /// <summary>
        /// Uses the native address, consistent with the equality operators.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
