/*
 * Wraps a native business card synthesis parameter object whose only setting is a languages
 * string, alongside the engine it reports. Construction either adopts an existing pointer or
 * allocates an eight-byte block. An allocated block has its virtual table pointer redirected to
 * one shared managed table whose last three slots call static hooks for GetApplication,
 * GetLanguages and PutLanguages. The hook delegates, thunks and table are static and built by the
 * first instance that gets patched. Wrappers compare and hash by native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    ///  <p>Exposes interface to developer to synthesize business cards</p>
    /// </summary>
    public unsafe abstract partial class IBusinessCardSynthesisParams : IDisposable
    {
        /// <summary>
        /// Eight bytes holding only the virtual table pointer; its size sets the native allocation
        /// made by the owning constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
    
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCardSynthesisParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
    
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBusinessCardSynthesisParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    
        private protected int __PointerAdjustment;
        /// <summary>
        /// Native address to wrapper lookup. Only the allocating constructors add to it, and
        /// assigning through the indexer replaces an existing entry for the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardSynthesisParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBusinessCardSynthesisParams>();
        /// <summary>
        /// The virtual table pointer seen before patching; once set, SetupVTables leaves the object
        /// alone.
        /// </summary>
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Held in static fields so the delegates behind the native function pointers stay alive as
        /// long as native code may call them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetLanguagesDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutLanguagesDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Adopts an existing native pointer by constructing IBusinessCardSynthesisParamsInternal,
        /// with no allocation and no map entry.
        /// </summary>
        internal static IBusinessCardSynthesisParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IBusinessCardSynthesisParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static IBusinessCardSynthesisParams __CreateInstance(global::FREngine.IBusinessCardSynthesisParams.__Internal native, bool skipVTables = false)
        {
            return new IBusinessCardSynthesisParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Null input leaves the wrapper without an instance. Any other pointer has its current
        /// table recorded, so this object is never patched.
        /// </summary>
        private protected IBusinessCardSynthesisParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
        }
        
        /// <summary>
        /// <p>Constructs a new instance of the <see cref="FREngine.IBusinessCardSynthesisParams"/> class.</p>
        /// </summary>
        private protected IBusinessCardSynthesisParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCardSynthesisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardSynthesisParams");
        }

        /// <summary>
        /// Allocates, registers and patches like the default constructor, and throws
        /// ArgumentNullException when the source is null.
        /// </summary>
        private protected IBusinessCardSynthesisParams(global::FREngine.IBusinessCardSynthesisParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBusinessCardSynthesisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IBusinessCardSynthesisParams.__Internal*) __Instance) = *((IBusinessCardSynthesisParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IBusinessCardSynthesisParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract global::FREngine.IEngine GetApplication();

        public abstract string GetLanguages();

        public abstract void PutLanguages(string Value);

        public global::FREngine.IEngine Application => this.GetApplication();

        /// <summary>
        /// Forwards to the abstract pair, so the subclass chooses how the string is stored.
        /// </summary>
        public string Languages
        {
            get => this.GetLanguages();
            set => this.PutLanguages(value);
        }

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetLanguagesDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutLanguagesDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Returns at once if the original table is already known, and right after recording it
        /// when destructorOnly is set; otherwise it points the object at the shared managed table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return;
            __OriginalVTables = new void*[]{ *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            // Three thunks, one per hook, in the order GetApplication, GetLanguages, PutLanguages.
            lock (__VTablesLock)
            {
            if (_Thunks is null)
            {
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetLanguagesDelegateInstance += _GetLanguagesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetLanguagesDelegateInstance).ToPointer();
                _PutLanguagesDelegateInstance += _PutLanguagesDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutLanguagesDelegateInstance).ToPointer();
            }
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 80 bytes is ten eight-byte slots. Slots 0 to 6 are copied from the first patched
                // instance's own table, and slots 7, 8 and 9 (offsets 56, 64 and 72) take
                // _Thunks[0] to _Thunks[2].
                var vfptr0 = Marshal.AllocHGlobal(80);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null equals only null; otherwise wrappers are equal when they hold the same native
        /// address, whatever their managed identity.
        /// </summary>
        public static bool operator==(global::FREngine.IBusinessCardSynthesisParams obj1, global::FREngine.IBusinessCardSynthesisParams obj2)
        {
            if (Object.ReferenceEquals(obj1, null) && Object.ReferenceEquals(obj2, null))
                return true;
            if (Object.ReferenceEquals(obj1, null) != Object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.IBusinessCardSynthesisParams obj1, global::FREngine.IBusinessCardSynthesisParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            var result = obj as global::FREngine.IBusinessCardSynthesisParams;
            return result is not null && result == this;
        }

        /// <summary>
        /// Consistent with operator==, since both use __Instance.
        /// </summary>
        public override int GetHashCode() => __Instance.GetHashCode();
    }
}
