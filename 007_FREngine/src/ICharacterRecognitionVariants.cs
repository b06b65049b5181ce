// This file was automatically generated. Do not edit.

namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <summary>
    /// Implementation for ICharacterRecognitionVariants
    /// </summary>
    public unsafe abstract class ICharacterRecognitionVariants : IEnumerable, global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharacterRecognitionVariants@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);


            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICharacterRecognitionVariants@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public FREngine.ICharacterRecognitionVariant this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        internal static ICharacterRecognitionVariants __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICharacterRecognitionVariantsInternal((void*) native, skipVTables);
        }

        internal static ICharacterRecognitionVariants __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ICharacterRecognitionVariantsInternal(native, skipVTables);
        }

        private protected ICharacterRecognitionVariants(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
        }

        private protected ICharacterRecognitionVariants()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ICharacterRecognitionVariants.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICharacterRecognitionVariants");
        }

        private protected ICharacterRecognitionVariants(FREngine.ICharacterRecognitionVariants _0)
            : this((void*) null)
        {
            {
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                __Instance = Marshal.AllocHGlobal(sizeof(ICharacterRecognitionVariants.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                var __arg0 = _0.__Instance;
                *((ICharacterRecognitionVariants.__Internal*) __Instance) = *((ICharacterRecognitionVariants.__Internal*) __arg0);
                SetupVTables(GetType().FullName == "FREngine.ICharacterRecognitionVariants");
            }
        }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        public abstract FREngine.ICharacterRecognitionVariant GetElement(int Index);
        public abstract FREngine.IEngine GetApplication();
        public abstract int GetCount();
        public abstract FREngine.ICharacterRecognitionVariant Item(int Index);

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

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
                _Thunks = new void*[5];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var native = Marshal.AllocHGlobal(96);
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
            }
            ((void**)__Instance)[0] = (void*)__ManagedVTables[0];
            }
        }


        public static bool operator==(ICharacterRecognitionVariants obj1, ICharacterRecognitionVariants obj2)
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
        public static bool operator!=(ICharacterRecognitionVariants obj1, ICharacterRecognitionVariants obj2) => !(obj1 == obj2);

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as ICharacterRecognitionVariants;
            return other != null && other == this;
        }
        public override int GetHashCode() => __Instance.GetHashCode();

    }
}
