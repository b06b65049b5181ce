/*
 * Lets native code report dictionary check results to a managed object. Each owned instance is an
 * 8-byte native block whose vtable is replaced with thunks, and the result slot goes through a
 * static hook that finds the target in NativeToManagedMap by native address and calls the derived
 * class's ExternalDictionaryResult. The three leading slots answer the native query, add-reference
 * and release calls with fixed values. Construction must complete, registering the address and
 * installing the vtable, before the pointer is given to native code, or the hook finds no managed
 * instance and throws.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe partial class IExternalDictionaryCallback : global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IExternalDictionaryCallback@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IExternalDictionaryCallback@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Concurrent, so registrations from constructors and lookups from the hook may overlap
        /// safely for the dictionary itself. Only the owning constructors add entries; the pointer
        /// constructor adds none.
        /// </summary>
        internal readonly static ConcurrentDictionary<IntPtr, FREngine.IExternalDictionaryCallback> NativeToManagedMap = new ConcurrentDictionary<IntPtr, FREngine.IExternalDictionaryCallback>();
        
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Non-null once a vtable has been recorded; SetupVTables checks it so it runs at most once
        /// per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only for instances this class allocated; the hook uses it to decide whether to call
        /// SetupVTables.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Called once for each native result through the hook below, with the word already
        /// marshaled to a string.
        /// </summary>
        public abstract void ExternalDictionaryResult(string Word, int Confidence, int RequestIndex);
        
        internal static global::FREngine.IExternalDictionaryCallback __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IExternalDictionaryCallbackInternal((void*) native, skipVTables);
        }
        
        internal static global::FREngine.IExternalDictionaryCallback __CreateInstance(global::FREngine.IExternalDictionaryCallback.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IExternalDictionaryCallbackInternal(native, skipVTables);
        }

        /// <summary>
        /// Unlike the owning constructors, this one neither allocates nor registers in
        /// NativeToManagedMap.
        /// </summary>
        private protected IExternalDictionaryCallback(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance};
        }

        protected IExternalDictionaryCallback()
        {
            // Room for one pointer: the vtable pointer that SetupVTables writes.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registered before SetupVTables so the address is already mapped by the time native
            // code can reach the hook.
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IExternalDictionaryCallback");
        }

        private protected IExternalDictionaryCallback(global::FREngine.IExternalDictionaryCallback _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___arg0 = _0.__Instance;
            *((IExternalDictionaryCallback.__Internal*) __Instance) = *((IExternalDictionaryCallback.__Internal*) ___arg0);
            SetupVTables(GetType().FullName == "FREngine.IExternalDictionaryCallback");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public static bool operator==(IExternalDictionaryCallback obj1, IExternalDictionaryCallback obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
                return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IExternalDictionaryCallback obj1, IExternalDictionaryCallback obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null)) {
                return false;
            }
            var __obj_cast = obj as IExternalDictionaryCallback;
            return !ReferenceEquals(__obj_cast, null) && __obj_cast == this;
        }
        
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
        
        private static Delegates.Func_int_IntPtr_charPtr_int_int _ExternalDictionaryResultDelegateInstance;
        
        /// <summary>
        /// Native slot 7 lands here. Example: a call for "word" with confidence 80 and request 3 on
        /// a registered address finds the wrapper, calls ExternalDictionaryResult("word", 80, 3)
        /// and returns 0 to the native caller; an unregistered address throws instead.
        /// </summary>
        private static int _ExternalDictionaryResultDelegateHook(global::System.IntPtr __instance, string Word, int Confidence, int RequestIndex)
        {
            if (!NativeToManagedMap.ContainsKey(__instance)) throw new Exception("No managed instance was found");
            var __target = (IExternalDictionaryCallback) NativeToManagedMap[__instance];
            // For owned instances SetupVTables returns at once, since construction already
            // recorded __OriginalVTables.
            if (__target.__ownsNativeInstance)
                    __target.SetupVTables();
            __target.ExternalDictionaryResult(Word, Confidence, RequestIndex);
            return 0;
        }
        
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTableLock = new object();
        
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)__Instance};
            if (destructorOnly)
                return;
            lock (__VTableLock)
            {
            if (_Thunks == null)
            {
                // Index 0 is the result callback and indexes 1 to 3 are the query, add-reference
                // and release hooks; the layout below places them in different slots than their
                // indexes.
                _Thunks = new void*[4];
                _ExternalDictionaryResultDelegateInstance += _ExternalDictionaryResultDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_ExternalDictionaryResultDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 64 bytes is 8 slots: slots 0 to 2 take the three leading hooks, slots 3 to 6 are
                // set to zero, and slot 7 (byte 56 = 7 × 8) holds the result thunk from
                // _Thunks[0].
                var vfptr0 = Marshal.AllocHGlobal(64);
                __ManagedVTables[0] = vfptr0.ToPointer();
                // QueryInterface
                *(IntPtr*) (vfptr0 + 0) = (IntPtr) _Thunks[1];
                // AddRef
                *(IntPtr*) (vfptr0 + 8) = (IntPtr) _Thunks[2];
                // Release
                *(IntPtr*) (vfptr0 + 16) = (IntPtr) _Thunks[3];
                *(IntPtr*) (vfptr0 + 24) = (IntPtr) 0;
                *(IntPtr*) (vfptr0 + 32) = (IntPtr) 0;
                *(IntPtr*) (vfptr0 + 40) = (IntPtr) 0;
                *(IntPtr*) (vfptr0 + 48) = (IntPtr) 0;
                *(IntPtr*) (vfptr0 + 56) = (IntPtr) _Thunks[0];
            }
            }
            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
        }
        
        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
        
        /// <summary>
        /// Both counting hooks return a fixed 1 and change nothing, so native reference counting
        /// never frees the block through these slots; its lifetime stays with the managed wrapper.
        /// </summary>
        private static uint _AddRefDelegateHook(IntPtr __instance)
        {
            return 1;
        }
        
        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
        
        private static uint _ReleaseDelegateHook(IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;
        
        /// <summary>
        /// LPStruct makes the native side pass a pointer to the GUID, which is marshaled here into
        /// the riid value.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }
    }
}
