// This file was automatically generated. Do not edit.

namespace FREngine
{
    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    /// <summary>
    /// Implementation for IHyperlink
    /// </summary>
    public unsafe abstract partial class IHyperlink : global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHyperlink@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);


            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IHyperlink@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHyperlink> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IHyperlink>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        internal IntPtr __Instance { get; private protected set; }

        internal static IHyperlink __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IHyperlinkInternal((void*) native, skipVTables);
        }

        internal static IHyperlink __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IHyperlinkInternal(native, skipVTables);
        }

        private protected IHyperlink(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
        }

        private protected IHyperlink()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IHyperlink.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IHyperlink");
        }

        private protected IHyperlink(FREngine.IHyperlink _0)
        {
            {
                if (ReferenceEquals(_0, null))
                    throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                __Instance = Marshal.AllocHGlobal(sizeof(IHyperlink.__Internal));
                __ownsNativeInstance = true;
                NativeToManagedMap[__Instance] = this;
                var __arg0 = _0.__Instance;
                *((IHyperlink.__Internal*) __Instance) = *((IHyperlink.__Internal*) __arg0);
                SetupVTables(GetType().FullName == "FREngine.IHyperlink");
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

        public string Target
        {
            get
            {
                return GetTarget();
            }
            set
            {
                PutTarget(value);
            }
        }

        public global::FREngine.HyperlinkSchemeEnum Scheme
        {
            get
            {
                return GetScheme();
            }
            set
            {
                PutScheme(value);
            }
        }

        public abstract global::FREngine.IEngine GetApplication();
        public abstract string GetTarget();
        public abstract void PutTarget(string Value);
        public abstract global::FREngine.HyperlinkSchemeEnum GetScheme();
        public abstract void PutScheme(global::FREngine.HyperlinkSchemeEnum Value);
        public abstract global::FREngine.HyperlinkSchemeEnum ParseTarget();

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetTargetDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTargetDelegateInstance;

        private static int _PutTargetDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutTargetDelegateInstance;

        private static int _GetSchemeDelegateHook(global::System.IntPtr __instance, FREngine.HyperlinkSchemeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr _GetSchemeDelegateInstance;

        private static int _PutSchemeDelegateHook(global::System.IntPtr __instance, FREngine.HyperlinkSchemeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnum _PutSchemeDelegateInstance;

        private static int _ParseTargetDelegateHook(global::System.IntPtr __instance, FREngine.HyperlinkSchemeEnum* Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_HyperlinkSchemeEnumPtr _ParseTargetDelegateInstance;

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
                _GetTargetDelegateInstance += _GetTargetDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTargetDelegateInstance).ToPointer();
                _PutTargetDelegateInstance += _PutTargetDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutTargetDelegateInstance).ToPointer();
                _GetSchemeDelegateInstance += _GetSchemeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetSchemeDelegateInstance).ToPointer();
                _PutSchemeDelegateInstance += _PutSchemeDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutSchemeDelegateInstance).ToPointer();
                _ParseTargetDelegateInstance += _ParseTargetDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ParseTargetDelegateInstance).ToPointer();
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


        public static bool operator==(IHyperlink obj1, IHyperlink obj2)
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
        public static bool operator!=(IHyperlink obj1, IHyperlink obj2) => !(obj1 == obj2);

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as IHyperlink;
            return other != null && other == this;
        }
        public override int GetHashCode() => __Instance.GetHashCode();

    }
}
