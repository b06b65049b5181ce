/*
 * Lets a managed subclass stand in for a native host-process-control object whose first field is a
 * vtable pointer. Owning constructors allocate the native block, record it in a shared
 * pointer-to-wrapper map, and call SetupVTables. SetupVTables saves the original vtable and swaps
 * in one table shared by all instances: its first three entries are copied from the native table
 * and its last three point to managed thunks. Equality and hashing go by the native pointer, so
 * separate wrappers over one pointer compare equal.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IHostProcessControl : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The only field of the 8-byte native layout: the vtable pointer that SetupVTables
            /// reads and then overwrites.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHostProcessControl@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHostProcessControl@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Lookup from native pointer to its wrapper; the owning constructors add themselves here,
        /// keyed by the block they allocated.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHostProcessControl>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHostProcessControl>();

        private protected int __PointerAdjustment;

        /// <summary>
        /// Vtable pointers captured before any replacement; once this is non-null, SetupVTables
        /// returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True when this wrapper allocated the native block itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// One replacement table shared by every instance, built by the first SetupVTables call
        /// that gets past both early returns.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Native-callable pointers for the three hook delegates, filled once and reused by all
        /// instances.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        internal IntPtr __Instance { get; private protected set; }

        internal static IHostProcessControl __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IHostProcessControlInternal(native.ToPointer(), skipVTables);
        }

        internal static IHostProcessControl __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IHostProcessControlInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping constructor: a null pointer sets nothing, so __Instance stays zero. Otherwise
        /// it keeps the pointer and saves its first pointer-sized field as the original vtable,
        /// without registering in the map or taking ownership.
        /// </summary>
        private protected IHostProcessControl(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);

            __OriginalVTables = new void*[] { (*(void**)(__Instance + 0)) };
        }

        private protected IHostProcessControl()
        {
            // Allocates sizeof(__Internal), which is 8 bytes, so the block holds exactly one
            // vtable pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHostProcessControl.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IHostProcessControl; for any other type the vtable is replaced.
            SetupVTables(GetType().FullName == "FREngine.IHostProcessControl");
        }

        private protected IHostProcessControl(FREngine.IHostProcessControl _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0",
                    "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHostProcessControl.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IHostProcessControl.__Internal*) __Instance) = *((IHostProcessControl.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IHostProcessControl");
        }

        public abstract void SetPriorityClass(int PriorityClass);

        public abstract void SetClientProcessId(int Id);

        public abstract int GetProcessId();

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only view that calls GetProcessId on every access.
        /// </summary>
        public global::System.Int32 ProcessId
        {
            get => GetProcessId();
        }

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while native code holds the
        /// function pointer made from it.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int _SetPriorityClassDelegateInstance;

        /// <summary>
        /// Target of thunk slot 0, which sits at byte offset 24 of the managed vtable.
        /// </summary>
        private static int _SetPriorityClassDelegateHook(global::System.IntPtr __instance, int PriorityClass)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _SetClientProcessIdDelegateInstance;

        /// <summary>
        /// Target of thunk slot 1, at byte offset 32 of the managed vtable.
        /// </summary>
        private static int _SetClientProcessIdDelegateHook(global::System.IntPtr __instance, int Id)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetProcessIdDelegateInstance;

        /// <summary>
        /// Target of thunk slot 2, at byte offset 40; the value arrives as an int pointer rather
        /// than an int.
        /// </summary>
        private static int _GetProcessIdDelegateHook(global::System.IntPtr __instance, int* Id)
        {
            return 0;
        }

        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Makes the call run only once per instance: after the original table is saved, later
            // calls neither save it again nor reassign the vtable.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (*(void**)(__Instance + 0)) };

            // With destructorOnly, the original table is recorded, but __Instance keeps pointing
            // at its native vtable.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunks are shared, so they are created only on the first call, and each +=
            // therefore runs once per delegate field.
            if (_Thunks == null)
            {
                // Thunks
                _Thunks = new void*[3];

                _SetPriorityClassDelegateInstance += _SetPriorityClassDelegateHook;

                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_SetPriorityClassDelegateInstance).ToPointer();

                _SetClientProcessIdDelegateInstance += _SetClientProcessIdDelegateHook;

                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_SetClientProcessIdDelegateInstance).ToPointer();

                _GetProcessIdDelegateInstance += _GetProcessIdDelegateHook;

                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetProcessIdDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Six 8-byte slots make 48 bytes. Slots 0 to 2 (offsets 0, 8, 16) are copied from
                // the native table of the instance that builds this table; slots 3 to 5 (offsets
                // 24, 32, 40) hold the thunks for SetPriorityClass, SetClientProcessId and
                // GetProcessId.
                var vfptr0 = Marshal.AllocHGlobal(6 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr((*(void**)__Instance)) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr((*(void**)__Instance)) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr((*(void**)__Instance)) + 0 + 16);
                *(void**)(vfptr0 + 24) = _Thunks[0];
                *(void**)(vfptr0 + 32) = _Thunks[1];
                *(void**)(vfptr0 + 40) = _Thunks[2];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal, because the != of the two null
        /// tests acts as an exclusive or. Otherwise the native pointers decide, so two wrappers
        /// made over the same pointer compare equal.
        /// </summary>
        public static bool operator ==(IHostProcessControl obj1, IHostProcessControl obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (!ReferenceEquals(obj1, null) != !ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IHostProcessControl obj1, IHostProcessControl obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var ret = obj as IHostProcessControl;
            // The as cast yields null for any other type, so an object that is not an
            // IHostProcessControl is never equal.
            return !ReferenceEquals(ret, null) && ret == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native pointer, matching ==, so equal wrappers hash alike.
            return __Instance.GetHashCode();
        }
    }
}
