/*
 * Wraps a native loader object so managed code can start and unload the engine, and routes two
 * native virtual calls to managed hooks. A constructor either allocates an 8-byte block that it
 * owns and registers in NativeToManagedMap, or wraps an existing native address without
 * registering it. SetupVTables saves the pointer at offset 0 and, for derived types, swaps in a
 * shared table whose slots 7 and 9 hold delegate thunks. Equality and hashing go by native
 * address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public unsafe abstract partial class IEngineLoader : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout, which is a single 8-byte table pointer at offset 0. This
        /// matches the 8 bytes allocated by the owning constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imports the native default and copy constructors by exported symbol name. Each takes
            /// the address to construct in.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IEngineLoader@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IEngineLoader@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Maps each owned native address to its managed wrapper. A repeated address overwrites the
        /// earlier entry.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IEngineLoader> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IEngineLoader>();
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the table pointer found at offset 0 before any replacement. SetupVTables treats a
        /// non-null value as a sign that setup is already done.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only when this object allocated the block with Marshal.AllocHGlobal, not when it
        /// wraps a given address.
        /// </summary>
        private protected bool __ownsNativeInstance;
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        internal static IEngineLoader __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEngineLoaderInternal((void*) native, skipVTables);
        }
        
        internal static IEngineLoader __CreateInstance(IEngineLoader.__Internal native, bool skipVTables = false)
        {
            return new IEngineLoaderInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Wraps an existing native object. It records the address and current table pointer but
        /// neither owns the block nor maps it.
        /// </summary>
        private protected IEngineLoader(void* native, bool skipVTables = false)
        {
            // A null address leaves __Instance as IntPtr.Zero and __OriginalVTables null.
            if (native == null)
                return;
            
            __Instance = new global::System.IntPtr(native);
            
            
            // Because this field is set, a later SetupVTables call on this object returns at once
            // and leaves the native table untouched.
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }
        
        private protected IEngineLoader()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IEngineLoader");
        }
        
        private protected IEngineLoader(IEngineLoader _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___arg0 = _0.__Instance;
            *((IEngineLoader.__Internal*) __Instance) = *((IEngineLoader.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IEngineLoader");
        }
        
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract int GetNullObject(ref object Result);
        
        public abstract IEngine InitializeEngine(string CustomerProjectId = null, string LicensePath = null, string LicensePassword = null, string FREngineDataFolder = null, string FREngineTempFolder = null, bool IsSharedCPUCoresMode = false);
        
        public abstract void ExplicitlyUnload();
        
        /// <summary>
        /// These delegates are kept in static fields so they stay reachable while native code holds
        /// function pointers made from them.
        /// </summary>
        private static Delegates.Func_int_IntPtr _ExplicitlyUnloadDelegateInstance;
        
        private static int _ExplicitlyUnloadDelegateHook(global::System.IntPtr __instance)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_charPtr_charPtr_bool_IntPtr _InitializeEngineDelegateInstance;
        
        private static int _InitializeEngineDelegateHook(global::System.IntPtr __instance, string CustomerProjectId, string LicensePath, string LicensePassword, string FREngineDataFolder, string FREngineTempFolder, bool IsSharedCPUCoresMode, global::System.IntPtr Result)
        {
            return default(int);
        }
        
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
            
            // When the runtime type name is exactly FREngine.IEngineLoader, only the original
            // pointer is saved and the native table stays in place.
            if (destructorOnly)
                return;
            
            lock (__VTablesLock)
            {
            // Thunk 0 wraps the ExplicitlyUnload hook and goes into slot 7. Thunk 1 wraps the
            // InitializeEngine hook and goes into slot 9. Both are created once and shared.
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                _ExplicitlyUnloadDelegateInstance += _ExplicitlyUnloadDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_ExplicitlyUnloadDelegateInstance).ToPointer();
                _InitializeEngineDelegateInstance += _InitializeEngineDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_InitializeEngineDelegateInstance).ToPointer();
            }
            // The shared table is copied from the first instance to reach this point and is never
            // rebuilt. After this block, each instance's first 8 bytes are pointed at it.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                {
                    // Allocates ten 8-byte entries, 80 bytes in all. Entry n is read from byte
                    // offset n*8 of the current table, so entry 6 comes from offset 48.
                    var vfptr = (void**) Marshal.AllocHGlobal(10 * 8);
                    __ManagedVTables[0] = vfptr;
                    vfptr[0] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 0);
                    vfptr[1] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 8);
                    vfptr[2] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 16);
                    vfptr[3] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 24);
                    vfptr[4] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 32);
                    vfptr[5] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 40);
                    vfptr[6] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 48);
                    vfptr[7] = _Thunks[0];
                    vfptr[8] = (void*) *(long*) ((byte*) *(void**) __Instance + 0 + 64);
                    vfptr[9] = _Thunks[1];
                }
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two null references are equal and exactly one null is unequal. Otherwise, distinct
        /// wrappers are equal when they hold the same native address.
        /// </summary>
        public static bool operator ==(IEngineLoader obj1, IEngineLoader obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                // Both are null Object references. Return True.
                return true;
            }
            
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                // Exactly one is a null Object reference. Return False.
                return false;
            }
            
            // Both are Object references. Test for reference equality.
            return obj1.__Instance ==  obj2.__Instance;
        }
                
        public static bool operator !=(IEngineLoader obj1, IEngineLoader obj2)
        {
            return !(obj1 == obj2);
        }
        
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                // obj is null Object reference. Return False.
                return false;
            }
            
            // A non-loader obj becomes null through the as cast, so the operator's one-null case
            // returns false.
            return ((obj as IEngineLoader) == this);
        }

        /// <summary>
        /// Hashing the native address keeps hash codes consistent with the address-based equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
