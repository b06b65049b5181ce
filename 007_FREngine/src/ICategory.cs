/*
 * Wraps a native category object behind an abstract managed class whose Label and Objects
 * properties forward to abstract methods. A wrapper is built in one of two ways. It can adopt an
 * existing native pointer and record that object's vtable pointer, or it can allocate its own
 * 8-byte native block, register it in NativeToManagedMap and call SetupVTables. SetupVTables
 * builds one ten-slot table per class, keeping the first seven slots of the instance's own table
 * and pointing the last three at managed stubs, then writes it into the instance. Equality and
 * hashing go by native address, not by managed identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Class ICategory</summary>
    public unsafe abstract partial class ICategory : IDisposable
    {
        /// <summary>
        /// Native layout is a single pointer at offset 0, the vtable pointer, and sizeof of this
        /// struct (8) is the size the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICategory@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICategory@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object, used as the NativeToManagedMap key and as the sole basis
        /// of equality and hashing.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static and shared by every ICategory wrapper, so it is keyed by native address. Only the
        /// constructors that allocate add entries, and a repeated address overwrites the earlier
        /// wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICategory> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICategory>();
        /// <summary>
        /// Holds the instance's vtable pointer from before any replacement. A non-null value also
        /// tells SetupVTables that the instance is already done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the native block itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A null pointer returns at once and leaves __Instance zero. Otherwise the pointer is
        /// stored and the vtable pointer in its first 8 bytes is saved.
        /// </summary>
        private protected ICategory(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *((IntPtr*) __Instance + 0) };
        }


        /// <summary>
        /// Allocates the __Internal size, marks ownership, registers the address, then patches the
        /// vtable. destructorOnly is true only when the runtime type's full name is exactly
        /// FREngine.ICategory, so subclasses get the managed table.
        /// </summary>
        private protected ICategory()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ICategory.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICategory");
        }

        /// <summary>
        /// Allocates and registers like the parameterless constructor and rejects a null source
        /// with ArgumentNullException. The source's block is copied into the new one.
        /// </summary>
        private protected ICategory(ICategory _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ICategory.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ICategory.__Internal*) __Instance) = *((ICategory.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ICategory");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract string GetLabel();
        public abstract void PutLabel(string Value);
        public abstract IClassificationObjects GetObjects();

        /// <summary>
        /// Passes the native pointer to ICategoryInternal as void* along with skipVTables, without
        /// allocating memory or touching NativeToManagedMap here.
        /// </summary>
        internal static ICategory __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICategoryInternal(native.ToPointer(), skipVTables);
        }

        internal static ICategory __CreateInstance(ICategory.__Internal native, bool skipVTables = false)
        {
            return new ICategoryInternal(native, skipVTables);
        }

        /// <summary>
        /// Each get or set goes straight to GetLabel or PutLabel, so nothing is cached on the
        /// managed side.
        /// </summary>
        public string Label
        {
            get
            {
                return GetLabel();
            }
            set
            {
                PutLabel(value);
            }
        }

        public IClassificationObjects Objects
        {
            get
            {
                return GetObjects();
            }
        }

        #region VTable hooking

        /// <summary>
        /// Static delegate fields keep the stub delegates reachable. A function pointer from
        /// GetFunctionPointerForDelegate stays valid only while its delegate is not collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetLabelDelegateInstance;
        private static int _GetLabelDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutLabelDelegateInstance;
        private static int _PutLabelDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetObjectsDelegateInstance;
        private static int _GetObjectsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance because of the __OriginalVTables check. The thunks and
        /// table are static and built on first use, so all instances share one table whose first
        /// seven slots come from the first instance set up.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *((IntPtr*) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // The order here, label read, label write, objects read, fixes which table slot
                // each thunk lands in, namely 7, 8 and 9.
                _Thunks = new void*[3];
                _GetLabelDelegateInstance += _GetLabelDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetLabelDelegateInstance).ToPointer();
                _PutLabelDelegateInstance += _PutLabelDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutLabelDelegateInstance).ToPointer();
                _GetObjectsDelegateInstance += _GetObjectsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetObjectsDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 80 bytes is ten 8-byte slots: slots 0 to 6 are copied from the instance's
                // current table and slots 7 to 9 hold the three thunks.
                var native = Marshal.AllocHGlobal(80);
                __ManagedVTables[0] = native.ToPointer();
                *((long*) native + 0) = *(((long*) *(void**) __Instance) + 0);
                *((long*) native + 1) = *(((long*) *(void**) __Instance) + 1);
                *((long*) native + 2) = *(((long*) *(void**) __Instance) + 2);
                *((long*) native + 3) = *(((long*) *(void**) __Instance) + 3);
                *((long*) native + 4) = *(((long*) *(void**) __Instance) + 4);
                *((long*) native + 5) = *(((long*) *(void**) __Instance) + 5);
                *((long*) native + 6) = *(((long*) *(void**) __Instance) + 6);
                *((long*) native + 7) = (long) _Thunks[0];
                *((long*) native + 8) = (long) _Thunks[1];
                *((long*) native + 9) = (long) _Thunks[2];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Both null gives true and exactly one null gives false. Otherwise two wrappers are equal
        /// when they hold the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(ICategory obj1, ICategory obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ICategory obj1, ICategory obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-ICategory argument gives false through the as-cast. The rest goes through the
        /// operator above, so it also compares native addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is null) {
                return false;
            }
            var other = obj as ICategory;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that the operator calls equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
