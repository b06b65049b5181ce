/*
 * Wraps a native font-set object that groups the font settings. It exposes the owning engine, the
 * system and custom font sets, and a switch for the standard PDF fonts, each through abstract
 * Get/Put methods. __CreateInstance adopts an existing native object as it is. The protected
 * constructors instead reserve an 8-byte vtable slot, register it in NativeToManagedMap and let
 * SetupVTables point it at a static per-type table whose last five slots are thunks to hook
 * delegates. Wrappers compare and hash by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public abstract unsafe partial class IFontSet : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Only the vtable pointer is laid out, at offset 0, so the struct is exactly 8 bytes.
            /// </summary>
            [FieldOffset(0)]
            internal IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFontSet@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFontSet@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Records wrappers by the native block they allocated. Pointers adopted through
        /// __CreateInstance never appear here.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IFontSet> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IFontSet>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Keeps the vtable pointer from before setup. Once set, SetupVTables returns without
        /// touching the instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True only when this wrapper reserved the native memory with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds the concrete internal subclass around an existing native address, forwarding
        /// skipVTables unchanged.
        /// </summary>
        internal static IFontSet __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IFontSetInternal(native.ToPointer(), skipVTables);
        }

        internal static IFontSet __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IFontSetInternal(native, skipVTables);
        }

        /// <summary>
        /// With a null pointer the wrapper stays empty and __Instance stays zero. Otherwise the
        /// address and its vtable pointer are stored, which leaves the native vtable in place and
        /// registers nothing in the map.
        /// </summary>
        private protected IFontSet(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }

        private protected IFontSet()
        {
            // Reserves 8 bytes, sizeof(__Internal), for the vtable pointer and registers the
            // wrapper under that address before SetupVTables reads from it.
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // True only when the runtime type name equals FREngine.IFontSet. Derived types differ
            // and get the thunk table.
            SetupVTables(GetType().FullName == "FREngine.IFontSet");
        }

        private protected IFontSet(IFontSet _0)
        {
            // A null argument throws ArgumentNullException naming _0.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = _0.__Instance;
            *((IFontSet.__Internal*) __Instance) = *((IFontSet.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.IFontSet");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IEngine GetApplication();

        public abstract SystemFontSet GetSystemFontSet();

        public abstract CustomFontSet GetCustomFontSet();

        public abstract bool GetEnablePdfStandardFonts();

        public abstract void PutEnablePdfStandardFonts(bool Value);

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// SystemFontSet and CustomFontSet are read-only: each read calls its abstract getter, and
        /// there are no setters. EnablePdfStandardFonts can be both read and written.
        /// </summary>
        public SystemFontSet SystemFontSet
        {
            get
            {
                return GetSystemFontSet();
            }
        }

        public CustomFontSet CustomFontSet
        {
            get
            {
                return GetCustomFontSet();
            }
        }

        public bool EnablePdfStandardFonts
        {
            get
            {
                return GetEnablePdfStandardFonts();
            }

            set
            {
                PutEnablePdfStandardFonts(value);
            }
        }

        /// <summary>
        /// The hook delegates are held in static fields so their function pointers stay valid,
        /// because a pointer from GetFunctionPointerForDelegate lasts only while its delegate is
        /// reachable. The bool hooks take ref bool for the getter and a plain bool for the setter.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetSystemFontSetDelegateInstance;

        private static int _GetSystemFontSetDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetCustomFontSetDelegateInstance;

        private static int _GetCustomFontSetDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetEnablePdfStandardFontsDelegateInstance;

        private static int _GetEnablePdfStandardFontsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default;
        }

        private static Delegates.Func_int_IntPtr_bool _PutEnablePdfStandardFontsDelegateInstance;

        private static int _PutEnablePdfStandardFontsDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default;
        }

        /// <summary>
        /// Built once per type and then used by every instance: five thunks and one managed vtable.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns at once if the instance is already set up. With destructorOnly it only snapshots
        /// the vtable pointer. Otherwise it fills the static tables on first use and writes the
        /// table address into the instance's first word.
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
                // The slot order is GetApplication, GetSystemFontSet, GetCustomFontSet,
                // GetEnablePdfStandardFonts, PutEnablePdfStandardFonts.
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetSystemFontSetDelegateInstance += _GetSystemFontSetDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetSystemFontSetDelegateInstance).ToPointer();
                _GetCustomFontSetDelegateInstance += _GetCustomFontSetDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetCustomFontSetDelegateInstance).ToPointer();
                _GetEnablePdfStandardFontsDelegateInstance += _GetEnablePdfStandardFontsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetEnablePdfStandardFontsDelegateInstance).ToPointer();
                _PutEnablePdfStandardFontsDelegateInstance += _PutEnablePdfStandardFontsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutEnablePdfStandardFontsDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Twelve 8-byte slots, 96 bytes in all. The first seven come from the instance's
                // current vtable, and slots 7 to 11 hold the thunks. For example,
                // PutEnablePdfStandardFonts is _Thunks[4] in slot 11, at offset 11 × 8 = 88.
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
        /// Equal when both are null or when both wrap the same native address. A single null is
        /// never equal to anything.
        /// </summary>
        public static bool operator==(IFontSet obj1, IFontSet obj2)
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

        public static bool operator!=(IFontSet obj1, IFontSet obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IFontSet gives false. Otherwise the == operator compares native
        /// addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var managedObj = obj as IFontSet;
            return !ReferenceEquals(managedObj, null) && managedObj == this;
        }

        /// <summary>
        /// The hash comes from the native address, consistent with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
