/*
 * Wraps a native custom font-set object and exposes its owning engine, a folder string, an integer
 * font-name filter and a custom filter string, each as a property that forwards to an abstract
 * Get/Put method a subclass supplies. __CreateInstance adopts an existing native pointer as it is.
 * The protected constructors instead reserve an 8-byte block for a vtable pointer, record it in
 * NativeToManagedMap and call SetupVTables, which installs one static table per type. That table's
 * last seven slots lead to static hook delegates. Two wrappers compare equal when they point at
 * the same native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public abstract unsafe partial class ICustomFontSet : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Sole field: the vtable pointer at offset 0, which makes the struct exactly one
            /// 8-byte pointer.
            /// </summary>
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from the FREngine library with the cdecl convention. It takes the instance
            /// address and returns an address, and the second import also takes a source address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICustomFontSet@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICustomFontSet@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Links each self-allocated native block to its wrapper. Adopted pointers are never added,
        /// and the concurrent dictionary allows registration from several threads.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ICustomFontSet> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ICustomFontSet>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Snapshot of the vtable pointer the instance had before setup. SetupVTables treats a
        /// non-null array as already done and returns.
        /// </summary>
        private protected void*[] __OriginalVTables;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Set only when the wrapper reserved the native block itself. Adopted pointers leave it
        /// false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps a native address in the concrete internal subclass, and the returned object is
        /// typed as the abstract base.
        /// </summary>
        internal static ICustomFontSet __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ICustomFontSetInternal(native.ToPointer(), skipVTables);
        }

        internal static ICustomFontSet __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ICustomFontSetInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer returns with __Instance still zero. Otherwise the address and its current
        /// vtable pointer are stored, and because __OriginalVTables is now set, SetupVTables would
        /// leave this object's vtable alone. No map entry is made.
        /// </summary>
        private protected ICustomFontSet(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }

        private protected ICustomFontSet()
        {
            // sizeof(__Internal) is 8, enough for the single vtable pointer. The wrapper owns this
            // memory and is registered under it before SetupVTables runs.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only if the runtime type name is exactly FREngine.ICustomFontSet. A
            // derived type gets the full table of thunks.
            SetupVTables(GetType().FullName == "FREngine.ICustomFontSet");
        }

        /// <summary>
        /// Allocates and registers a new block just like the parameterless constructor. A null
        /// argument raises ArgumentNullException naming _0.
        /// </summary>
        private protected ICustomFontSet(ICustomFontSet _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = _0.__Instance;
            *((ICustomFontSet.__Internal*) __Instance) = *((ICustomFontSet.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.ICustomFontSet");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IEngine GetApplication();

        public abstract string GetFolder();

        public abstract void PutFolder(string Value);

        public abstract int GetFontNamesFilter();

        public abstract void PutFontNamesFilter(int Value);

        public abstract string GetFontNamesCustomFilter();

        public abstract void PutFontNamesCustomFilter(string Value);

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Folder, FontNamesFilter and FontNamesCustomFilter read and write through the abstract
        /// pairs on every access, with no local copy kept.
        /// </summary>
        public string Folder
        {
            get
            {
                return GetFolder();
            }

            set
            {
                PutFolder(value);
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
        /// Each hook delegate lives in a static field so the unmanaged function pointer taken from
        /// it stays valid. A pointer from GetFunctionPointerForDelegate works only while the
        /// delegate is reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetFolderDelegateInstance;

        private static int _GetFolderDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutFolderDelegateInstance;

        private static int _PutFolderDelegateHook(global::System.IntPtr __instance, string Value)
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

        /// <summary>
        /// Static, so the seven thunks and the one managed vtable are built once and then used by
        /// every instance of this type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Guarded by __OriginalVTables, so each instance is set up only once. With destructorOnly
        /// it only records the old vtable pointer. Otherwise it fills the static tables if they are
        /// empty and writes the table address into the instance's first word.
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
                // Seven thunks in slot order: GetApplication, GetFolder, PutFolder,
                // GetFontNamesFilter, PutFontNamesFilter, GetFontNamesCustomFilter,
                // PutFontNamesCustomFilter.
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFolderDelegateInstance += _GetFolderDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFolderDelegateInstance).ToPointer();
                _PutFolderDelegateInstance += _PutFolderDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutFolderDelegateInstance).ToPointer();
                _GetFontNamesFilterDelegateInstance += _GetFontNamesFilterDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetFontNamesFilterDelegateInstance).ToPointer();
                _PutFontNamesFilterDelegateInstance += _PutFontNamesFilterDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutFontNamesFilterDelegateInstance).ToPointer();
                _GetFontNamesCustomFilterDelegateInstance += _GetFontNamesCustomFilterDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetFontNamesCustomFilterDelegateInstance).ToPointer();
                _PutFontNamesCustomFilterDelegateInstance += _PutFontNamesCustomFilterDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutFontNamesCustomFilterDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Fourteen 8-byte slots, 112 bytes in all. Slots 0 to 6 are copied from the
                // instance's current vtable, and slots 7 to 13 take the thunks. For example,
                // PutFontNamesCustomFilter is _Thunks[6] in slot 13, at offset 13 × 8 = 104.
                var vfptrHGlobal = Marshal.AllocHGlobal(14 * 8);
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
                *(void**)(vfptrHGlobal + 96) = _Thunks[5];
                *(void**)(vfptrHGlobal + 104) = _Thunks[6];
            }
            }
            *((void**) (__Instance + 0)) = __ManagedVTables[0];
        }

        /// <summary>
        /// Both null gives true and exactly one null gives false. Otherwise the result rests on the
        /// native addresses alone, not on managed identity.
        /// </summary>
        public static bool operator==(ICustomFontSet obj1, ICustomFontSet obj2)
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

        public static bool operator!=(ICustomFontSet obj1, ICustomFontSet obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or for an object that is not an ICustomFontSet. Otherwise it
        /// defers to ==, so the native address decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var managedObj = obj as ICustomFontSet;
            return !ReferenceEquals(managedObj, null) && managedObj == this;
        }

        /// <summary>
        /// Uses the native address so the hash agrees with equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
