/*
 * Wraps the native page-splitting settings, whose only setting is the split type, read and written
 * through the abstract GetSplitType and PutSplitType behind the SplitType property.
 * __CreateInstance wraps either a raw pointer or a copied 8-byte struct in
 * IPageSplittingParamsInternal. Allocating constructors mark their block as owned and register it
 * in NativeToManagedMap under its address. Equality and hashing depend only on that native
 * address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;
using FREngine;
using IntPtr = System.IntPtr;

#pragma warning disable 1591

namespace FREngine
{
    internal partial class IPageSplittingParamsInternal : global::FREngine.PageSplittingParams, global::System.IDisposable
    {
        /// <summary>
        /// Copies the 8-byte struct into a new unmanaged block and returns its address; the
        /// constructor below takes ownership of that block.
        /// </summary>
        private static unsafe void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IPageSplittingParams.__Internal));
            *(__Internal*) ret = native;
            var __ret = ret.ToPointer();
            return __ret;
        }

        /// <summary>
        /// __Instance becomes the copy's address, not the caller's memory; registering an address
        /// that is already in the map replaces the previous wrapper.
        /// </summary>
        internal unsafe IPageSplittingParamsInternal(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release comes before base disposal on both paths; explicit Dispose also calls
        /// GC.SuppressFinalize, so the finalizer does not repeat it.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            Release();
            base.Dispose(disposing);
        }

        ~IPageSplittingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }

    /// <summary>
    ///   <para>IPageSplittingParams interface.</para>
    /// </summary>
    public abstract unsafe partial class IPageSplittingParams : global::System.IDisposable
    {
        /// <summary>
        /// 8 bytes, with the vtable pointer at offset 0; every owned block is allocated at this
        /// size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPageSplittingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPageSplittingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address: the map key and the only input to equality and hashing.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageSplittingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPageSplittingParams>();

        /// <summary>
        /// Builds a new wrapper around the pointer on every call, without copying it or consulting
        /// NativeToManagedMap; the struct overload instead makes an owned copy.
        /// </summary>
        internal static IPageSplittingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IPageSplittingParamsInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IPageSplittingParams __CreateInstance(IPageSplittingParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IPageSplittingParamsInternal(native, skipVTables);
        }

        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;

        /// <summary>
        /// Allocates, owns and registers an 8-byte block before SetupVTables; the flag it passes is
        /// false for any subclass, including IPageSplittingParamsInternal.
        /// </summary>
        private protected unsafe IPageSplittingParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPageSplittingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPageSplittingParams");
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Forwards straight to the abstract pair, so the subclass decides what reading or writing
        /// the split type does.
        /// </summary>
        public PageSplitTypeEnum SplitType
        {
            get
            {
                return GetSplitType();
            }

            set
            {
                PutSplitType(value);
            }
        }

        /// <summary>
        /// Every hook body returns 0; each one matches the Delegates type of the static field above
        /// it, with the native instance pointer first.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnum _PutSplitTypeDelegateInstance;

        private static int _PutSplitTypeDelegateHook(IntPtr __instance, global::FREngine.PageSplitTypeEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_PageSplitTypeEnumPtr _GetSplitTypeDelegateInstance;

        private static unsafe int _GetSplitTypeDelegateHook(IntPtr __instance, global::FREngine.PageSplitTypeEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Allocates its own block like the parameterless constructor; a null _0 throws
        /// ArgumentNullException because the parameter models a C++ reference.
        /// </summary>
        private protected unsafe IPageSplittingParams(global::FREngine.IPageSplittingParams _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPageSplittingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            *((IPageSplittingParams.__Internal*) __Instance) = *((IPageSplittingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPageSplittingParams");
        }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract void PutSplitType(global::FREngine.PageSplitTypeEnum Value);

        public abstract global::FREngine.PageSplitTypeEnum GetSplitType();

        /// <summary>
        /// Passes disposing true to the overload; only the Internal override also suppresses
        /// finalization.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Equal when both are null or both wrap the same native address, so distinct wrappers of
        /// one pointer compare equal.
        /// </summary>
        public static bool operator ==(global::FREngine.IPageSplittingParams obj1, global::FREngine.IPageSplittingParams obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;
            if (object.ReferenceEquals(obj1, null) != object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.IPageSplittingParams obj1, global::FREngine.IPageSplittingParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var item = obj as global::FREngine.IPageSplittingParams;
            return item != null && item == this;
        }

        /// <summary>
        /// Uses __Instance, so wrappers that compare equal always produce the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)__Instance.GetHashCode();
        }
    }
}
