/*
 * Lets managed code answer the native engine's requests for an image password: a user subclass
 * overrides GetPassword, and constructing it allocates a native object whose table holds only
 * managed thunks. When native code calls slot 3, the static hook looks the object up by address in
 * NativeToManagedMap, calls GetPassword and writes the returned string back. The first three slots
 * follow the IUnknown order and are answered by fixed-value hooks. Thunks and the table are built
 * once and shared by every instance.
 */
#pragma warning disable CA1707 // Remove the underscores from member name
#pragma warning disable CA1711 // Rename type name so that it does not end in 'Callback'
#pragma warning disable CA1716 // Do not use reserved language keywords
#pragma warning disable 1591

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>IImagePasswordCallback generic callback interface.</summary>
    /// <remarks>This class is abstract and needs to be implemented by the user.
    /// 
    /// This class implements the IImagePasswordCallback Interface. This Interface provides
    /// password information about an image.
    /// 
    /// . GetPassword: This function returns a password that allows FlexiCapture Engine 12 to
    ///                read the image.
    /// </remarks>
    public unsafe abstract partial class IImagePasswordCallback : global::System.IDisposable
    {
        /// <summary>
        /// This function returns a password that allows FlexiCapture Engine 12 to read
        /// the image.
        /// </summary>
        /// <param name="OwnerNeeded">True if owner password is required.</param>
        /// <param name="IsResultValid">True when the returned value is correct.</param>
        /// <returns>Password needed to open an image.</returns>
        public abstract string GetPassword(bool OwnerNeeded, ref bool IsResultValid);

        /// <summary>
        /// Static so the marshaled delegate, and with it the function pointer stored in slot 3,
        /// stays alive as long as the table uses it.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_bool_boolPtr_charPtrPtr _GetPasswordDelegateInstance;

        /// <summary>
        /// Throws when the address is missing from NativeToManagedMap, which is the case for an
        /// object not built by an allocating constructor. For an owned object it calls
        /// SetupVTables, which returns early once __OriginalVTables is set. The override's string
        /// goes into Password, IsResultValid is written through by reference, and the hook reports
        /// 0.
        /// </summary>
        private static int _GetPasswordDelegateHook(global::System.IntPtr __instance, bool OwnerNeeded, ref bool IsResultValid, ref string Password)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var __target = (IImagePasswordCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            Password = __target.GetPassword(OwnerNeeded, ref IsResultValid);
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Static delegates for the three IUnknown entries, held for the same lifetime reason as
        /// the GetPassword delegate.
        /// </summary>
        private static global::FREngine.Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
        private static global::FREngine.Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;
        private static global::FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        /// <summary>
        /// Returns at once if already set up or wrapping an existing native object; with
        /// destructorOnly it records the table pointer and stops.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)__Instance };

            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // _Thunks is filled in declaration order, which differs from table order: index 0
                // is GetPassword, 1 QueryInterface, 2 AddRef, 3 Release.
                _Thunks = new void*[4];
                _GetPasswordDelegateInstance += _GetPasswordDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetPasswordDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }

            // Slot order is QueryInterface 0, AddRef 1, Release 2, GetPassword 3, so _Thunks[1],
            // [2] and [3] come first and _Thunks[0] goes last.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Four 8-byte slots, 32 bytes, with nothing copied from an existing table, so
                // every entry leads to managed code.
                var vfptr1 = Marshal.AllocHGlobal(4 * 8);
                __ManagedVTables[0] = vfptr1.ToPointer();
                *((IntPtr*)vfptr1 + 0 + 0) = (IntPtr) _Thunks[1];
                *((IntPtr*)vfptr1 + 0 + 1) = (IntPtr) _Thunks[2];
                *((IntPtr*)vfptr1 + 0 + 2) = (IntPtr) _Thunks[3];
                *((IntPtr*)vfptr1 + 0 + 3) = (IntPtr) _Thunks[0];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// AddRef and Release both return 1 however often they are called, so native reference
        /// counts have no effect on the managed object.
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
        /// Returns 0 for every riid and writes the object's own address to obj.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }

        /// <summary>
        /// For internal use by the implementation only.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Native address to wrapper; the GetPassword hook depends on this entry, which the
        /// allocating constructors add before the table is patched.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImagePasswordCallback> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImagePasswordCallback>();

        /// <summary>
        /// Wraps an existing native address in IImagePasswordCallbackInternal; skipVTables is
        /// passed through unchanged.
        /// </summary>
        internal static IImagePasswordCallback __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IImagePasswordCallbackInternal((void*) native, skipVTables);
        }

        internal static IImagePasswordCallback __CreateInstance(IImagePasswordCallback.__Internal native, bool skipVTables = false)
        {
            return new IImagePasswordCallbackInternal(native, skipVTables);
        }
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// Recording the table pointer makes SetupVTables return early, so a wrapped object
        /// keeps its native table; it is not added to NativeToManagedMap.
        /// </summary>
        private protected IImagePasswordCallback(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Protected rather than private protected so user subclasses can call it. It allocates the
        /// 8-byte native object, marks it owned, registers it, then installs the managed table; any
        /// subclass, whose full name differs from FREngine.IImagePasswordCallback, gets the full
        /// table.
        /// </summary>
        protected IImagePasswordCallback()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IImagePasswordCallback");
        }

        /// <summary>
        /// Throws ArgumentNullException for a null argument, since the parameter stands for a C++
        /// reference.
        /// </summary>
        private protected IImagePasswordCallback(IImagePasswordCallback _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IImagePasswordCallback.__Internal*) __Instance) = *((IImagePasswordCallback.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImagePasswordCallback");
        }

        /// <summary>
        /// Native layout: the table pointer at offset 0 is the only field, which is all
        /// SetupVTables overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImagePasswordCallback@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImagePasswordCallback@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Equal when both are null or both wrap the same native address, so two wrappers of one
        /// callback object compare equal.
        /// </summary>
        public static bool operator==(IImagePasswordCallback obj1, IImagePasswordCallback obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) { return true; }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) { return false; }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IImagePasswordCallback obj1, IImagePasswordCallback obj2) => !(obj1 == obj2);

        /// <summary>
        /// Non-callback objects compare unequal; otherwise the native-address operator decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            var other = obj as IImagePasswordCallback;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode() => __Instance.GetHashCode();
    }
}
