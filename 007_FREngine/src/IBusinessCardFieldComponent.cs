/*
 * Wraps a native business card field component from the FREngine library as an abstract managed
 * class. It exposes the owning engine, the component's value, type and normalized value, and the
 * character parameters at a given position. It follows the same pattern as the other wrappers: an
 * instance either wraps an existing pointer, or allocates its own native block, registers it and
 * points it at a shared vtable whose later slots call managed hooks. Equality compares native
 * addresses.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;
namespace FREngine
{
    public unsafe abstract partial class IBusinessCardFieldComponent : IDisposable
    {
        /// <summary>
        /// Holds only the vtable pointer at offset 0, 8 bytes in total, which is all the allocating
        /// constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports are Cdecl entry points in the FREngine library that take the instance
            /// pointer; cctor also takes a second instance pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                   EntryPoint="??0IBusinessCardFieldComponent@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                   EntryPoint="??0IBusinessCardFieldComponent@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Finds the managed wrapper for a native pointer; only wrappers that allocated their own
        /// native memory are registered here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardFieldComponent> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardFieldComponent>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// A non-null value marks the instance as already set up, so SetupVTables leaves its vtable
        /// alone.
        /// </summary>
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Both factories build an IBusinessCardFieldComponentInternal over native memory owned
        /// elsewhere, without allocating or registering.
        /// </summary>
        internal static IBusinessCardFieldComponent __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardFieldComponentInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IBusinessCardFieldComponent __CreateInstance(IBusinessCardFieldComponent.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IBusinessCardFieldComponentInternal(native, skipVTables);
        }

        /// <summary>
        /// Wraps without taking ownership; a null pointer leaves __Instance as IntPtr.Zero and
        /// records no vtable.
        /// </summary>
        private protected IBusinessCardFieldComponent(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        /// <summary>
        /// Owns its 8-byte block; it skips the thunks only when the runtime type's full name is
        /// exactly FREngine.IBusinessCardFieldComponent.
        /// </summary>
        private protected IBusinessCardFieldComponent()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardFieldComponent");
        }

        /// <summary>
        /// Throws ArgumentNullException for a null _0; its block is copied into the new one.
        /// </summary>
        private protected IBusinessCardFieldComponent(global::FREngine.IBusinessCardFieldComponent _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IBusinessCardFieldComponent.__Internal*) __Instance) = *((IBusinessCardFieldComponent.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardFieldComponent");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract string GetValue();

        public string Value
        {
            get
            {
                return GetValue();
            }
        }

        /// <summary>
        /// The lowercase name stays as it is; the Type property below forwards to it.
        /// </summary>
        public abstract FREngine.BusinessCardFieldComponentTypeEnum getType();

        public FREngine.BusinessCardFieldComponentTypeEnum Type
        {
            get
            {
                return getType();
            }
        }

        /// <summary>
        /// Takes a character position inside the component's value; no range check is made here.
        /// </summary>
        public abstract ICharParams GetCharParams(int Position);

        public abstract string GetNormalizedValue();

        public string NormalizedValue
        {
            get
            {
                return GetNormalizedValue();
            }
        }

        #region Managed Callbacks

        /// <summary>
        /// Kept in static fields so the delegates behind the vtable thunks are never collected
        /// while native code can still call them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetValueDelegateInstance;

        private static int _GetValueDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldComponentTypeEnumPtr _GetTypeDelegateInstance;

        /// <summary>
        /// Like the other hooks, this one receives the instance pointer and a result pointer and
        /// returns 0.
        /// </summary>
        private static int _GetTypeDelegateHook(global::System.IntPtr __instance, FREngine.BusinessCardFieldComponentTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetCharParamsDelegateInstance;

        private static int _GetCharParamsDelegateHook(global::System.IntPtr __instance, int Position, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNormalizedValueDelegateInstance;

        private static int _GetNormalizedValueDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        /// <summary>
        /// Holds a single table shared by every instance that is set up; it is allocated once and
        /// never rebuilt.
        /// </summary>
        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;

        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the current vtable, creates the 5 thunks and the shared 12-slot table on first
        /// use, and then writes that table's address into the instance's first 8 bytes. Returns
        /// early if a vtable was already recorded or destructorOnly is set.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetValueDelegateInstance += _GetValueDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetValueDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetCharParamsDelegateInstance += _GetCharParamsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCharParamsDelegateInstance).ToPointer();
                _GetNormalizedValueDelegateInstance += _GetNormalizedValueDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetNormalizedValueDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(12 * 8);
                // Slots 0 to 6 are copied from the instance's current table, and slots 7 to 11
                // take thunks 0 to 4. For example, thunk 3, the GetCharParams hook, lands in slot
                // 10.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) new IntPtr((*(void**)__Instance)))[0+0];
                ((void**) vfptr0)[1] = ((void**) new IntPtr((*(void**)__Instance)))[0+1];
                ((void**) vfptr0)[2] = ((void**) new IntPtr((*(void**)__Instance)))[0+2];
                ((void**) vfptr0)[3] = ((void**) new IntPtr((*(void**)__Instance)))[0+3];
                ((void**) vfptr0)[4] = ((void**) new IntPtr((*(void**)__Instance)))[0+4];
                ((void**) vfptr0)[5] = ((void**) new IntPtr((*(void**)__Instance)))[0+5];
                ((void**) vfptr0)[6] = ((void**) new IntPtr((*(void**)__Instance)))[0+6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
            }
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
        }

        #endregion

        /// <summary>
        /// Both null gives true and exactly one null gives false; otherwise wrappers are equal when
        /// they share a native address.
        /// </summary>
        public static bool operator ==(global::FREngine.IBusinessCardFieldComponent obj1, global::FREngine.IBusinessCardFieldComponent obj2)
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

        public static bool operator !=(global::FREngine.IBusinessCardFieldComponent obj1, global::FREngine.IBusinessCardFieldComponent obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or any object that is not an IBusinessCardFieldComponent, then
        /// defers to ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var comparedObj = obj as global::FREngine.IBusinessCardFieldComponent;
            return !ReferenceEquals(comparedObj, null) && comparedObj == this;
        }

        /// <summary>
        /// Hashes the native address, matching the equality used by ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
