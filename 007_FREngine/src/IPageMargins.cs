/*
 * Wraps a native page-margins object so managed code can read and write its four edges and reach
 * its engine through properties that forward to abstract Get and Put methods, which a derived type
 * implements. A wrapper either adopts an existing native pointer, or allocates its own block,
 * registers it in NativeToManagedMap and calls SetupVTables. SetupVTables builds one managed
 * virtual table for the whole class, keeps the first seven native entries, fills slots 7 to 15
 * with pointers to static hook delegates, and then points the instance at that table. Equality and
 * hashing follow the native address, not the managed object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IPageMargins : IDisposable
    {
        /// <summary>
        /// Native layout is one pointer to the virtual table at offset 0, so the 8-byte Size is
        /// exactly one pointer and SetupVTables reads and writes the table address at __Instance +
        /// 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPageMargins@@QEAA@XZ",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPageMargins@@QEAA@AEBU0@@Z",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Only the two allocating constructors add entries, keyed by the new block's address;
        /// assigning through the indexer replaces any wrapper already stored under that address.
        /// </summary>
        internal readonly static System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageMargins>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageMargins>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the table pointer the instance had before patching; once it is set, SetupVTables
        /// returns at once, so an instance is never patched twice.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Static, so one managed table serves every instance; it is built on the first full
        /// SetupVTables run and reused afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// True only when this wrapper allocated __Instance itself with AllocHGlobal, and false
        /// when it adopted a pointer from outside.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Always builds a new wrapper rather than consulting NativeToManagedMap, so two calls with
        /// one address give two objects that == still counts as equal.
        /// </summary>
        internal static IPageMargins __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPageMarginsInternal((void*) native, skipVTables);
        }

        internal static IPageMargins __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPageMarginsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts an existing object: a null pointer leaves __Instance at zero; otherwise the
        /// current table pointer is recorded, which makes any later SetupVTables call return
        /// without patching. The instance is neither registered nor owned.
        /// </summary>
        private protected IPageMargins(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates and owns a fresh block and registers it before patching. destructorOnly is
        /// true only when the runtime type's full name is exactly FREngine.IPageMargins, and in
        /// that case SetupVTables stops after recording the original table.
        /// </summary>
        private protected IPageMargins()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(this.GetType().FullName == "FREngine.IPageMargins");
        }

        /// <summary>
        /// A null source throws ArgumentNullException because the parameter stands for a C++
        /// reference; a non-null source ends like the parameterless constructor.
        /// </summary>
        private protected IPageMargins(IPageMargins _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0",
                    "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPageMargins.__Internal*) __Instance) = *((IPageMargins.__Internal*) __arg0);
            SetupVTables(this.GetType().FullName == "FREngine.IPageMargins");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IEngine GetApplication();

        public abstract int GetLeft();

        public abstract void PutLeft(int Value);

        public abstract int GetRight();

        public abstract void PutRight(int Value);

        public abstract int GetTop();

        public abstract void PutTop(int Value);

        public abstract int GetBottom();

        public abstract void PutBottom(int Value);

        /// <summary>
        /// These properties hold no state of their own: each read calls the matching Get method and
        /// each write calls the matching Put method, so any range rules for the margin values live
        /// in the derived implementation; Application is read-only.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Left
        {
            get
            {
                return GetLeft();
            }

            set
            {
                PutLeft(value);
            }
        }

        public int Right
        {
            get
            {
                return GetRight();
            }

            set
            {
                PutRight(value);
            }
        }

        public int Top
        {
            get
            {
                return GetTop();
            }

            set
            {
                PutTop(value);
            }
        }

        public int Bottom
        {
            get
            {
                return GetBottom();
            }

            set
            {
                PutBottom(value);
            }
        }

        /// <summary>
        /// Each hook delegate lives in a static field so it stays reachable while the function
        /// pointer made from it sits in the shared table, since the garbage collector does not
        /// follow unmanaged pointers.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Hook signatures mirror the native slots: the instance address comes first, getters
        /// receive a result pointer, setters receive the new value, and each returns an int to the
        /// native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

        private static int _GetLeftDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutLeftDelegateInstance;

        private static int _PutLeftDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

        private static int _GetRightDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutRightDelegateInstance;

        private static int _PutRightDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

        private static int _GetTopDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutTopDelegateInstance;

        private static int _PutTopDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

        private static int _GetBottomDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutBottomDelegateInstance;

        private static int _PutBottomDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        /// <summary>
        /// Patching runs in a fixed order: record the original table, stop if destructorOnly, make
        /// sure the thunks exist, make sure the shared table exists, then write the table's address
        /// into offset 0 of the instance. After the first full run, only that last write is done
        /// per instance.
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
                // One entry per hook; the += on a still-null delegate field simply creates the
                // delegate.
                _Thunks = new void*[9];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] =
                    Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[1] =
                    Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _PutLeftDelegateInstance += _PutLeftDelegateHook;
                _Thunks[2] =
                    Marshal.GetFunctionPointerForDelegate(_PutLeftDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[3] =
                    Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _PutRightDelegateInstance += _PutRightDelegateHook;
                _Thunks[4] =
                    Marshal.GetFunctionPointerForDelegate(_PutRightDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[5] =
                    Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _PutTopDelegateInstance += _PutTopDelegateHook;
                _Thunks[6] =
                    Marshal.GetFunctionPointerForDelegate(_PutTopDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[7] =
                    Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _PutBottomDelegateInstance += _PutBottomDelegateHook;
                _Thunks[8] =
                    Marshal.GetFunctionPointerForDelegate(_PutBottomDelegateInstance).ToPointer();
            }

            // The table is built from whichever instance first gets here, so that instance's first
            // seven native entries are shared by every later instance.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 128 bytes hold 16 eight-byte pointers: slots 0 to 6 are copied from the
                // instance's current table, and slots 7 to 15 take _Thunks[0] to _Thunks[8]; for
                // example, slot 10 holds _Thunks[3], the GetRight hook.
                var vfptr0 = Marshal.AllocHGlobal(128);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 0);
                ((void**) vfptr0)[1] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 1);
                ((void**) vfptr0)[2] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 2);
                ((void**) vfptr0)[3] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 3);
                ((void**) vfptr0)[4] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 4);
                ((void**) vfptr0)[5] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 5);
                ((void**) vfptr0)[6] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 6);
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and a single null is not; otherwise equality means the same
        /// __Instance, even across distinct wrapper objects.
        /// </summary>
        public static bool operator ==(IPageMargins obj1, IPageMargins obj2)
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

        public static bool operator !=(IPageMargins obj1, IPageMargins obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and non-IPageMargins arguments give false; anything else falls to the address
        /// comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as IPageMargins;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashing the address keeps wrappers that == treats as equal in the same bucket of a
        /// dictionary or set.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }

}
