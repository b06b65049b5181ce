// This file was automatically generated. Do not edit.

namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <summary>
    /// Implementation for ICharacterRecognitionVariant
    /// </summary>
    public unsafe abstract partial class ICharacterRecognitionVariant : global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharacterRecognitionVariant@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);


            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharacterRecognitionVariant@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICharacterRecognitionVariant> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICharacterRecognitionVariant>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        internal IntPtr __Instance { get; private protected set; }

        internal static ICharacterRecognitionVariant __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICharacterRecognitionVariantInternal((void*) native, skipVTables);
        }

        internal static ICharacterRecognitionVariant __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ICharacterRecognitionVariantInternal(native, skipVTables);
        }

        private protected ICharacterRecognitionVariant(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
        }

        private protected ICharacterRecognitionVariant()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ICharacterRecognitionVariant.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICharacterRecognitionVariant");
        }

        private protected ICharacterRecognitionVariant(FREngine.ICharacterRecognitionVariant _0)
        {
            {
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                __Instance = Marshal.AllocHGlobal(sizeof(ICharacterRecognitionVariant.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                var __arg0 = _0.__Instance;
                *((ICharacterRecognitionVariant.__Internal*) __Instance) = *((ICharacterRecognitionVariant.__Internal*) __arg0);
                SetupVTables(GetType().FullName == "FREngine.ICharacterRecognitionVariant");
            }
        }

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

        public string Character
        {
            get
            {
                return GetCharacter();
            }
        }

        public int CharConfidence
        {
            get
            {
                return GetCharConfidence();
            }
        }

        public int SerifProbability
        {
            get
            {
                return GetSerifProbability();
            }
        }

        public bool IsSubscript
        {
            get
            {
                return GetIsSubscript();
            }
        }

        public bool IsSuperscript
        {
            get
            {
                return GetIsSuperscript();
            }
        }

        public abstract global::FREngine.IEngine GetApplication();
        public abstract string GetCharacter();
        public abstract int GetCharConfidence();
        public abstract int GetSerifProbability();
        public abstract bool GetIsSubscript();
        public abstract bool GetIsSuperscript();

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetCharacterDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetCharacterDelegateInstance;

        private static int _GetCharConfidenceDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCharConfidenceDelegateInstance;

        private static int _GetSerifProbabilityDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSerifProbabilityDelegateInstance;

        private static int _GetIsSubscriptDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsSubscriptDelegateInstance;

        private static int _GetIsSuperscriptDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsSuperscriptDelegateInstance;

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[6];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCharacterDelegateInstance += _GetCharacterDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetCharacterDelegateInstance).ToPointer();
                _GetCharConfidenceDelegateInstance += _GetCharConfidenceDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetCharConfidenceDelegateInstance).ToPointer();
                _GetSerifProbabilityDelegateInstance += _GetSerifProbabilityDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetSerifProbabilityDelegateInstance).ToPointer();
                _GetIsSubscriptDelegateInstance += _GetIsSubscriptDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetIsSubscriptDelegateInstance).ToPointer();
                _GetIsSuperscriptDelegateInstance += _GetIsSuperscriptDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIsSuperscriptDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var native = Marshal.AllocHGlobal(104);
                __ManagedVTables[0] = native.ToPointer();
                *(void**)(native + 0) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 0);
                *(void**)(native + 8) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 8);
                *(void**)(native + 16) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 16);
                *(void**)(native + 24) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 24);
                *(void**)(native + 32) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 32);
                *(void**)(native + 40) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 40);
                *(void**)(native + 48) = *(void**)(new IntPtr(((void**) __Instance)[0]) + 48);
                *(void**)(native + 56) = _Thunks[0];
                *(void**)(native + 64) = _Thunks[1];
                *(void**)(native + 72) = _Thunks[2];
                *(void**)(native + 80) = _Thunks[3];
                *(void**)(native + 88) = _Thunks[4];
                *(void**)(native + 96) = _Thunks[5];
            }
            ((void**)__Instance)[0] = (void*)__ManagedVTables[0];
            }
        }


        public static bool operator==(ICharacterRecognitionVariant obj1, ICharacterRecognitionVariant obj2)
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
        public static bool operator!=(ICharacterRecognitionVariant obj1, ICharacterRecognitionVariant obj2) => !(obj1 == obj2);

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as ICharacterRecognitionVariant;
            return other != null && other == this;
        }
        public override int GetHashCode() => __Instance.GetHashCode();

    }
}
