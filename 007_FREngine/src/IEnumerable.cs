/*
 * Wraps a native enumerable object whose memory holds only a table pointer, using the same scheme
 * as the rectangle wrapper. The allocating constructors reserve 8 bytes, register the wrapper by
 * address and call SetupVTables. SetupVTables points the object at a shared 8-slot table whose
 * last slot is the GetEnumerator thunk. Wrappers made from an existing pointer keep the native
 * table, and equality and hashing go by native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IEnumerable : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// One pointer-sized word at offset 0; Size = 8 is what the allocating constructors
            /// reserve.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IEnumerable@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IEnumerable@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Keyed by native address and shared by all threads; only the allocating constructors add
        /// entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumerable> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEnumerable>();

        /// <summary>
        /// Wraps an existing native pointer in an IEnumerableInternal without allocating it or
        /// registering it here.
        /// </summary>
        internal static global::FREngine.IEnumerable __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IEnumerableInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IEnumerable __CreateInstance(global::FREngine.IEnumerable.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IEnumerableInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// A null pointer leaves __Instance at zero. Otherwise storing __OriginalVTables makes any
        /// later SetupVTables call return at once, so a borrowed object's table is never replaced.
        /// </summary>
        private protected IEnumerable(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (*(void***) __Instance)[0] };
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// destructorOnly is true only if the runtime type's full name is exactly
        /// FREngine.IEnumerable. Subclasses of this abstract class normally get false and the full
        /// table.
        /// </summary>
        private protected IEnumerable()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IEnumerable.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IEnumerable");
        }

        /// <summary>
        /// The null check comes before allocation and registration, and throws
        /// ArgumentNullException on a null source.
        /// </summary>
        private protected IEnumerable(global::FREngine.IEnumerable _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IEnumerable.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IEnumerable.__Internal*) __Instance) = *((IEnumerable.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IEnumerable");
        }

        /// <summary>
        /// Its thunk sits in slot 7 of the replacement table, and the matching hook receives the
        /// native object's address and a raw Result address.
        /// </summary>
        public abstract global::FREngine.IEnumerator GetEnumerator();

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Static so the delegate outlives every function pointer taken from it.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// The single thunk is built once per process. The 64-byte table holds 8 slots of 8 bytes:
        /// slots 0 to 6 are copied from byte offsets 0 to 48 of the object's current table, and
        /// slot 7 is the thunk. That shared table is then written into the object's first word.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (*(void***) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
                if (_Thunks == null)
                {
                    _Thunks = new void*[1];
                    _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                }
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    var vfptrUnmanaged0 = Marshal.AllocHGlobal(64);
                    __ManagedVTables[0] = vfptrUnmanaged0.ToPointer();
                    ((void**) vfptrUnmanaged0)[0] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 0);
                    ((void**) vfptrUnmanaged0)[1] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 8);
                    ((void**) vfptrUnmanaged0)[2] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 16);
                    ((void**) vfptrUnmanaged0)[3] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 24);
                    ((void**) vfptrUnmanaged0)[4] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 32);
                    ((void**) vfptrUnmanaged0)[5] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 40);
                    ((void**) vfptrUnmanaged0)[6] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 48);
                    ((void**) vfptrUnmanaged0)[7] = _Thunks[0];
                }
            }
            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address, regardless of which
        /// managed objects they are.
        /// </summary>
        public static bool operator ==(global::FREngine.IEnumerable obj1, global::FREngine.IEnumerable obj2)
        {
            if (ReferenceEquals(obj1, null))
            {
                return ReferenceEquals(obj2, null);
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.IEnumerable obj1, global::FREngine.IEnumerable obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects that are not IEnumerable give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __item = obj as global::FREngine.IEnumerable;
            return !ReferenceEquals(__item, null) && __item == this;
        }

        /// <summary>
        /// Hashes the address that == compares, so equal wrappers share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
