/*
 * Wraps a native font-set object whose first word is a vtable pointer, and exposes its owning
 * engine, an integer font-name filter and a custom filter string as properties that forward to
 * abstract Get/Put methods. A wrapper either adopts an existing native pointer through
 * __CreateInstance and keeps that object's vtable, or allocates its own pointer-sized block. In
 * the second case it registers itself in NativeToManagedMap and points its vtable at a table built
 * by SetupVTables, whose last five slots are thunks to static hook delegates. Equality and hashing
 * go by the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public abstract unsafe partial class ISystemFontSet : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The only field is the vtable pointer at offset 0, which fills the whole 8-byte
            /// explicit layout, so sizeof(__Internal) is 8.
            /// </summary>
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISystemFontSet@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISystemFontSet@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps a native address to the wrapper that allocated it. Only the allocating constructors
        /// add entries, so a wrapper built from an existing pointer is not found here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ISystemFontSet> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ISystemFontSet>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the instance's vtable pointer from before any managed table was installed. A
        /// non-null value tells SetupVTables that setup is already done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True only for wrappers that reserved their own native block with AllocHGlobal. The
        /// pointer-wrapping constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object in the concrete internal subclass, passing the address
        /// and skipVTables through unchanged.
        /// </summary>
        internal static ISystemFontSet __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ISystemFontSetInternal(native.ToPointer(), skipVTables);
        }

        internal static ISystemFontSet __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ISystemFontSetInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts an existing native object. A null pointer leaves __Instance at zero and nothing
        /// else set. Otherwise the current vtable pointer goes into __OriginalVTables, which makes
        /// SetupVTables return at once, so the native object keeps its own vtable and gets no map
        /// entry.
        /// </summary>
        private protected ISystemFontSet(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }

        private protected ISystemFontSet()
        {
            // Reserves sizeof(__Internal), 8 bytes, for the vtable pointer and registers the
            // wrapper under that address before the vtable is installed.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type name is exactly FREngine.ISystemFontSet.
            // For a derived type the names differ, so the full table with thunks is installed.
            SetupVTables(GetType().FullName == "FREngine.ISystemFontSet");
        }

        private protected ISystemFontSet(ISystemFontSet _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = _0.__Instance;
            *((ISystemFontSet.__Internal*) __Instance) = *((ISystemFontSet.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.ISystemFontSet");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IEngine GetApplication();

        public abstract int GetFontNamesFilter();

        public abstract void PutFontNamesFilter(int Value);

        public abstract string GetFontNamesCustomFilter();

        public abstract void PutFontNamesCustomFilter(string Value);

        /// <summary>
        /// Each read calls the abstract method again. Nothing is cached here, so every value comes
        /// from the subclass.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int FontNamesFilter
        {
            get
            {
                return GetFontNamesFilter();
            }

            set
            {
                PutFontNamesFilter(value);
            }
        }

        public string FontNamesCustomFilter
        {
            get
            {
                return GetFontNamesCustomFilter();
            }

            set
            {
                PutFontNamesCustomFilter(value);
            }
        }

        /// <summary>
        /// The static delegate fields keep each hook delegate reachable, which its function pointer
        /// from GetFunctionPointerForDelegate needs, because such a pointer is only valid while its
        /// delegate is alive. Each hook takes the native instance address plus a value or result
        /// pointer and returns an int.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetFontNamesFilterDelegateInstance;

        private static int _GetFontNamesFilterDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_int _PutFontNamesFilterDelegateInstance;

        private static int _PutFontNamesFilterDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetFontNamesCustomFilterDelegateInstance;

        private static int _GetFontNamesCustomFilterDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutFontNamesCustomFilterDelegateInstance;

        private static int _PutFontNamesCustomFilterDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return default;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance. It snapshots the current vtable pointer and stops there
        /// if destructorOnly is set. Otherwise it builds the static thunks and the 12-slot table
        /// once per type, then points the instance's first word at that table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFontNamesFilterDelegateInstance += _GetFontNamesFilterDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFontNamesFilterDelegateInstance).ToPointer();
                _PutFontNamesFilterDelegateInstance += _PutFontNamesFilterDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutFontNamesFilterDelegateInstance).ToPointer();
                _GetFontNamesCustomFilterDelegateInstance += _GetFontNamesCustomFilterDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetFontNamesCustomFilterDelegateInstance).ToPointer();
                _PutFontNamesCustomFilterDelegateInstance += _PutFontNamesCustomFilterDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutFontNamesCustomFilterDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The table has twelve 8-byte slots, 96 bytes in all. Slots 0 to 6 (offsets 0 to
                // 48) are copied from the instance's current vtable. Slots 7 to 11 get the thunks
                // in order: GetApplication, GetFontNamesFilter, PutFontNamesFilter,
                // GetFontNamesCustomFilter, PutFontNamesCustomFilter. Slot 7 sits at 7 × 8 = 56.
                var vfptrHGlobal = Marshal.AllocHGlobal(12 * 8);
                __ManagedVTables[0] = vfptrHGlobal.ToPointer();
                *(void**)(vfptrHGlobal + 0) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptrHGlobal + 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 8);
                *(void**)(vfptrHGlobal + 16) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 16);
                *(void**)(vfptrHGlobal + 24) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 24);
                *(void**)(vfptrHGlobal + 32) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 32);
                *(void**)(vfptrHGlobal + 40) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 40);
                *(void**)(vfptrHGlobal + 48) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 48);
                *(void**)(vfptrHGlobal + 56) = _Thunks[0];
                *(void**)(vfptrHGlobal + 64) = _Thunks[1];
                *(void**)(vfptrHGlobal + 72) = _Thunks[2];
                *(void**)(vfptrHGlobal + 80) = _Thunks[3];
                *(void**)(vfptrHGlobal + 88) = _Thunks[4];
            }
            *((void**) (__Instance + 0)) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise two wrappers are equal when they
        /// hold the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(ISystemFontSet obj1, ISystemFontSet obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ISystemFontSet obj1, ISystemFontSet obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var managedObj = obj as ISystemFontSet;
            return !ReferenceEquals(managedObj, null) && managedObj == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that are equal under == hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
