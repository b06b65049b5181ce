/*
 * Wraps a native callback object that holds only a vtable pointer, so that a managed subclass can
 * receive the engine's wait-interval warning. The allocating constructors reserve eight bytes of
 * unmanaged memory, register the object in a static address-to-wrapper map and call SetupVTables.
 * SetupVTables builds one shared four-slot table of delegate thunks and writes its address into
 * the object's first word. The factory methods instead wrap an existing native pointer and keep
 * its own table. Equality and hashing go by native address.
 */
#pragma warning disable CS0108
#pragma warning disable CS1591

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Numerics;
using System.Collections.Concurrent;

namespace FREngine
{
    // <remarks>
    // <para>This interface must be implemented by the callee in order to handle time-outs during parallelised processing.</para>
    // </remarks>
    public unsafe abstract partial class IParallelProcessingCallback : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: eight bytes, with only the vtable pointer at offset 0, which
        /// is also the size the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported by symbol name from the FREngine native library with the Cdecl convention;
            /// each takes the address of the instance to construct.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParallelProcessingCallback@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParallelProcessingCallback@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Keyed by native address and filled only by the allocating constructors; it is static, so
        /// all instances share it, and concurrent, so several threads can add to it at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParallelProcessingCallback> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParallelProcessingCallback>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer found at the instance before any replacement; once it is set,
        /// SetupVTables returns at once, so it also serves as the set-up flag.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only after the two allocating constructors; wrappers made through __CreateInstance
        /// leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object in the internal subclass without adding it to
        /// NativeToManagedMap.
        /// </summary>
        internal static IParallelProcessingCallback __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IParallelProcessingCallbackInternal((void*) native, skipVTables);
        }

        internal static IParallelProcessingCallback __CreateInstance(IParallelProcessingCallback.__Internal native, bool skipVTables = false)
        {
            return new IParallelProcessingCallbackInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance zero and records nothing. Otherwise the current vtable
        /// is saved, so a later SetupVTables call keeps the native table instead of installing the
        /// managed one.
        /// </summary>
        private protected IParallelProcessingCallback(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        protected IParallelProcessingCallback()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IParallelProcessingCallback.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always names a subclass, the comparison is
            // false, and the full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IParallelProcessingCallback");
        }

        private protected IParallelProcessingCallback(IParallelProcessingCallback _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IParallelProcessingCallback.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IParallelProcessingCallback.__Internal*) __Instance) = *((IParallelProcessingCallback.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParallelProcessingCallback");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
    }

    // <remarks>
    // <para>This interface must be implemented by the callee in order to handle time-outs during parallelised processing.</para>
    // </remarks>
    public unsafe abstract partial class IParallelProcessingCallback
    {
        /// <param name="Warning">
        /// <para>The warning message to be displayed to the user when the wait interval</para>
        /// <para>is exceeded.</para>
        /// </param>
        /// <param name="Mode">
        /// <para>Set this parameter to request the new time-out handling mode.</para>
        /// </param>
        public abstract void OnWaitIntervalExceeded(string Warning, ref TimeoutHandlingModeEnum Mode);

        /// <summary>
        /// Static delegate fields keep the delegates reachable; otherwise the garbage collector
        /// could collect them while native code still holds their function pointers.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr_FREngine_TimeoutHandlingModeEnumPtr _OnWaitIntervalExceededDelegateInstance;

        /// <summary>
        /// Resolves the native address to its managed callback and forwards the warning; the mode
        /// the callee sets is written back through the pointer. It returns 0.
        /// </summary>
        private static int _OnWaitIntervalExceededDelegateHook(global::System.IntPtr __instance, string Warning, TimeoutHandlingModeEnum* Mode)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IParallelProcessingCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnWaitIntervalExceeded(Warning, ref *Mode);
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            // The thunks are built once per process and shared by every instance; += on a null
            // field simply stores the hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _OnWaitIntervalExceededDelegateInstance += _OnWaitIntervalExceededDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnWaitIntervalExceededDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }
            // One table is shared by all instances, and each call ends by pointing this instance's
            // first word at it, so native calls through the object reach the managed hooks.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Four 8-byte pointer slots in IUnknown order: byte 0 gets _Thunks[1]
                // (QueryInterface), bytes 8 and 16 get AddRef and Release, and slot 3 at byte 3 ×
                // 8 = 24 gets the OnWaitIntervalExceeded thunk.
                var vfptr0 = Marshal.AllocHGlobal(4 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = _Thunks[1];
                *(void**)(vfptr0 + 8) = _Thunks[2];
                *(void**)(vfptr0 + 16) = _Thunks[3];
                *(void**)(vfptr0 + 24) = _Thunks[0];
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Returns a constant 1 and keeps no reference count; Release below behaves the same way.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        /// <summary>
        /// Returns 0 for every interface id and writes the object's own address through obj.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance,
            [MarshalAsAttribute(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }

        /// <summary>
        /// Two wrappers are equal when they point at the same native address, so separate managed
        /// objects around one native instance compare equal; two nulls are equal, and one null
        /// against a non-null is not.
        /// </summary>
        public static bool operator==(IParallelProcessingCallback obj1, IParallelProcessingCallback obj2)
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

        public static bool operator!=(IParallelProcessingCallback obj1, IParallelProcessingCallback obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            IParallelProcessingCallback other;
            // The cast to the base type makes != use the overloaded operator, so both the null
            // test and the final comparison go by native address.
            return ((other = obj as IParallelProcessingCallback) != (IParallelProcessingCallback) null) && other == this;
        }

        public override int GetHashCode()
        {
            // Hashes the address, which matches the equality rule, so equal wrappers always
            // produce the same hash.
            return __Instance.GetHashCode();
        }
    }
}
