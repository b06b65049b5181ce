/*
 * Wraps a native MRZ line object, exposing its text, region and owning engine through three
 * abstract getters behind read-only properties. Construction either adopts an existing native
 * pointer with its original vtable, or allocates an owned 8-byte block and records it in a static
 * pointer-to-wrapper map. In the second case SetupVTables installs a shared 10-slot table whose
 * first seven slots come from the instance's current table and whose slots 7 to 9 call static hook
 * delegates. Wrappers compare and hash by native address.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IMrzLine : global::System.IDisposable
    {
        /// <summary>
        /// 8-byte native layout with the vtable pointer at offset 0; the allocating constructors
        /// size their block from it.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default and copy constructors imported from the FREngine library with the
            /// Cdecl convention.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzLine@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzLine@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Returns an IMrzLineInternal over the given pointer, cast rather than copied, passing
        /// skipVTables through.
        /// </summary>
        internal static IMrzLine __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IMrzLineInternal((IMrzLine.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Hands the struct, taken by value, to IMrzLineInternal with skipVTables passed through.
        /// </summary>
        internal static IMrzLine __CreateInstance(IMrzLine.__Internal native, bool skipVTables = false)
        {
            return new IMrzLineInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance zero. Otherwise the constructor keeps the pointer and
        /// its current vtable pointer, but does not own, register or patch the object.
        /// </summary>
        private protected unsafe IMrzLine(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((IntPtr) native + 0).ToPointer() };
        }

        /// <summary>
        /// Allocates an owned 8-byte block and registers it before SetupVTables runs; patching is
        /// skipped only when the runtime type's full name is exactly FREngine.IMrzLine.
        /// </summary>
        private protected unsafe IMrzLine()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMrzLine.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IMrzLine");
        }

        /// <summary>
        /// Allocates and registers like the default constructor after checking the source; a null
        /// source throws ArgumentNullException.
        /// </summary>
        private protected unsafe IMrzLine(global::FREngine.IMrzLine _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMrzLine.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ____arg0 = _0.__Instance;
            *((IMrzLine.__Internal*) __Instance) = *((IMrzLine.__Internal*) ____arg0);
            SetupVTables(GetType().FullName == "FREngine.IMrzLine");
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        public string Text
        {
            get
            {
                return GetText();
            }
        }
        
        public global::FREngine.IRegion Region
        {
            get
            {
                return GetRegion();
            }
        }
        
        /// <summary>
        /// Thread-safe map from native address to wrapper; the constructors' indexer write replaces
        /// any earlier entry for the same address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IMrzLine> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IMrzLine>();

        /// <summary>
        /// Each read-only property above forwards to exactly one of these abstract getters.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        public abstract string GetText();
        public abstract global::FREngine.IRegion GetRegion();

        /// <summary>
        /// Hooks reached through table slots 7 to 9; each takes the native instance pointer first
        /// and returns 0.
        /// </summary>
        static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static int _GetTextDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        static int _GetRegionDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Vtable pointer seen before patching; once it is set, SetupVTables leaves the instance
        /// alone.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set true only by the constructors that allocate their own block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept static so the delegates outlive the native function pointers made from them.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;
        static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;

        /// <summary>
        /// Built once and shared by every patched instance: one managed table plus three hook
        /// function pointers.
        /// </summary>
        static void*[] __ManagedVTables;
        static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns if the original table is already recorded, and records it then stops when
        /// destructorOnly is true. Otherwise it builds the three thunks and the shared table once,
        /// then writes the table over offset 0 of the instance.
        /// </summary>
        void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((IntPtr) __Instance + 0).ToPointer() };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 10 slots of 8 bytes, 80 bytes: slots 0 to 6 are copied from the first patched
                // instance's table, then GetApplication, GetText and GetRegion sit at slots 7, 8
                // and 9, byte offsets 56, 64 and 72.
                IntPtr ____managedVTable = Marshal.AllocHGlobal(10 * 8 /* sizeof(void*) */);
                __ManagedVTables[0] = ____managedVTable.ToPointer();
                *(void**)(____managedVTable + 0) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 0);
                *(void**)(____managedVTable + 8) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 8);
                *(void**)(____managedVTable + 16) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 16);
                *(void**)(____managedVTable + 24) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 24);
                *(void**)(____managedVTable + 32) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 32);
                *(void**)(____managedVTable + 40) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 40);
                *(void**)(____managedVTable + 48) = *(void**)(*(IntPtr*)((IntPtr) __Instance + 0).ToPointer() + 48);
                *(void**)(____managedVTable + 7 * 8) = _Thunks[0];        // GetApplication
                *(void**)(____managedVTable + 8 * 8) = _Thunks[1];        // GetText
                *(void**)(____managedVTable + 9 * 8) = _Thunks[2];        // GetRegion
            }
            *(void**)((IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null with null is equal and null with non-null is not; otherwise equal means the same
        /// native address, even for different managed objects.
        /// </summary>
        public static bool operator==(global::FREngine.IMrzLine obj1, global::FREngine.IMrzLine obj2)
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
        
        public static bool operator!=(global::FREngine.IMrzLine obj1, global::FREngine.IMrzLine obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Null and non-IMrzLine objects give false; otherwise operator== compares the native
        /// addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as global::FREngine.IMrzLine;
            return result != (global::FREngine.IMrzLine)null && result == this;
        }
        
        /// <summary>
        /// The pointer hash keeps GetHashCode in step with operator==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
