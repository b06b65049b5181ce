/*
 * Declares the abstract base for handlers of page-collection changes, where each handler owns an
 * 8-byte unmanaged block holding one pointer. Its protected constructors allocate that block,
 * register the handler under the block's address in a static concurrent map and call SetupVTables,
 * while derived classes implement PageRemoved, PageAdded and PagesRenumbered. The internal
 * subclass wraps raw addresses or by-value layout copies.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IFRPagesEvents : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The layout holds only this pointer at offset 0, matching the declared Size of 8 on a
            /// 64-bit process.
            /// </summary>
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound by exact export name in the FREngine library with Cdecl; resolution is
            /// deferred to the first call.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPagesEvents@@QEAA@XZ")]
            public static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPagesEvents@@QEAA@AEBU0@@Z")]
            public static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// One static map for all instances: every constructor writes this under __Instance,
        /// replacing any earlier entry at that address, and the map keeps each registered wrapper
        /// reachable.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPagesEvents> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPagesEvents>();
        protected internal void*[] __OriginalVTables;

        /// <summary>
        /// True for each wrapper built by the constructors shown, all of which allocate their own
        /// block.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static unsafe IFRPagesEvents __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Forwards the address as a void pointer to the internal subclass, skipVTables
            // included.
            return new IFRPagesEventsInternal(native.ToPointer(), skipVTables);
        }

        internal static IFRPagesEvents __CreateInstance(IFRPagesEvents.__Internal native, bool skipVTables = false)
        {
            // The struct arrives by value and is copied into owned unmanaged memory by the
            // internal subclass.
            return new IFRPagesEventsInternal(native, skipVTables);
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr_int _PageRemovedDelegateInstance;
        private static int _PageRemovedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, global::System.IntPtr Page, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int _PageAddedDelegateInstance;
        private static int _PageAddedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PagesRenumberedDelegateInstance;
        private static int _PagesRenumberedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        protected unsafe IFRPagesEvents()
        {
            // Size comes from sizeof the layout, 8 bytes; the memory is not zeroed.
            __Instance = Marshal.AllocHGlobal(sizeof(IFRPagesEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // GetType() reports the concrete subclass, so the flag is true only if its full name
            // equals FREngine.IFRPagesEvents.
            SetupVTables(GetType().FullName == "FREngine.IFRPagesEvents");
        }

        protected unsafe IFRPagesEvents(IFRPagesEvents _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IFRPagesEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Null sources raise ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // Copies the 8 bytes behind _0.__Instance into this object's block.
            var __arg0 = _0.__Instance;
            *((IFRPagesEvents.__Internal*) __Instance) = *((IFRPagesEvents.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRPagesEvents");
        }

        public abstract void PageRemoved(FREngine.FRPages Sender, FREngine.FRPage Page, int Index);

        public abstract void PageAdded(FREngine.FRPages Sender, int Index);

        public abstract void PagesRenumbered(FREngine.FRPages Sender);

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    } // partial class IFRPagesEvents

    internal unsafe partial class IFRPagesEventsInternal : global::FREngine.IFRPagesEvents, IDisposable
    {
        private static void* __CopyValue(IFRPagesEvents.__Internal native)
        {
            // Allocates a layout-sized block, writes the value into it and returns the pointer;
            // whoever calls this owns the block.
            var ret = Marshal.AllocHGlobal(sizeof(IFRPagesEvents.__Internal));
            *(IFRPagesEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IFRPagesEventsInternal(IFRPagesEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Assigned after the pointer constructor returns, so ownership and registration come
            // last.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~IFRPagesEventsInternal()
        {
            Release();
        }
    }
}
