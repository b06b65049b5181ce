/*
 * Gives image-document transformation handlers an abstract managed base whose native side is an
 * 8-byte unmanaged block with one pointer. Construction allocates the block, flags it owned, maps
 * its address to the handler in a static concurrent dictionary and calls SetupVTables; subclasses
 * implement TransformationMade. IImageDocumentEventsInternal provides a concrete wrapper from a
 * raw address or a copied layout value, and its finalizer calls Release.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IImageDocumentEvents : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Only field of the layout; offset 0 plus Size = 8 means one 64-bit pointer.
            /// </summary>
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from FREngine by decorated name with Cdecl, resolved at first call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageDocumentEvents@@QEAA@XZ")]
            public static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageDocumentEvents@@QEAA@AEBU0@@Z")]
            public static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// Shared by every instance and subclass; assigning a key already present replaces the old
        /// wrapper, and stored wrappers stay reachable.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageDocumentEvents> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageDocumentEvents>();
        protected internal void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        internal static unsafe IImageDocumentEvents __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Wraps a raw native address via the internal subclass's pointer constructor.
            return new IImageDocumentEventsInternal(native.ToPointer(), skipVTables);
        }

        internal static IImageDocumentEvents __CreateInstance(IImageDocumentEvents.__Internal native, bool skipVTables = false)
        {
            // By-value overload whose struct is copied into unmanaged memory the wrapper owns.
            return new IImageDocumentEventsInternal(native, skipVTables);
        }

        private static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum_bool_bool _TransformationMadeDelegateInstance;
        private static int _TransformationMadeDelegateHook(
            global::System.IntPtr __instance, global::FREngine.RotationTypeEnum Rotation, bool WasMirrored, bool WasInverted)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        protected unsafe IImageDocumentEvents()
        {
            // 8 bytes, not zeroed, whose address becomes the map key.
            __Instance = Marshal.AllocHGlobal(sizeof(IImageDocumentEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Runtime-type check: false for any subclass not named FREngine.IImageDocumentEvents.
            SetupVTables(GetType().FullName == "FREngine.IImageDocumentEvents");
        }

        protected unsafe IImageDocumentEvents(IImageDocumentEvents _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IImageDocumentEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Rejects a null source with ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // Copies the source's 8-byte layout into the new block, duplicating its pointer value.
            var __arg0 = _0.__Instance;
            *((IImageDocumentEvents.__Internal*) __Instance) = *((IImageDocumentEvents.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImageDocumentEvents");
        }

        /// <summary>
        /// Unlike the other event bases, this callback carries no sender argument.
        /// </summary>
        public abstract void TransformationMade(global::FREngine.RotationTypeEnum Rotation, bool WasMirrored, bool WasInverted);

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    } // partial class IImageDocumentEvents

    internal unsafe partial class IImageDocumentEventsInternal : global::FREngine.IImageDocumentEvents, IDisposable
    {
        private static void* __CopyValue(IImageDocumentEvents.__Internal native)
        {
            // Allocates sizeof the layout, stores the value and returns a caller-owned raw
            // pointer.
            var ret = Marshal.AllocHGlobal(sizeof(IImageDocumentEvents.__Internal));
            *(IImageDocumentEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IImageDocumentEventsInternal(IImageDocumentEvents.__Internal native,
            bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~IImageDocumentEventsInternal()
        {
            // Called when the garbage collector finalizes the wrapper.
            Release();
        }
    }
}
