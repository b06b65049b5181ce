/*
 * Provides an abstract managed base for document event handlers whose native side is one 8-byte
 * block holding a single pointer field. Both protected constructors allocate that block with
 * Marshal.AllocHGlobal, mark it owned, record this object in a static address-to-object map and
 * then call SetupVTables. Subclasses implement OnProgress, OnWarning and OnPageProcessed.
 * IFRDocumentEventsInternal is the concrete type that __CreateInstance returns, built from either
 * a raw pointer or a by-value struct copy.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IFRDocumentEvents : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is just this one pointer at offset 0, so the explicit Size of 8 is
            /// one 64-bit pointer; allocations below use sizeof this struct.
            /// </summary>
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Resolved from the FREngine library by its exact exported name with Cdecl; binding
            /// happens on first call, so a missing export fails only then, with
            /// EntryPointNotFoundException.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRDocumentEvents@@QEAA@XZ")]
            public static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRDocumentEvents@@QEAA@AEBU0@@Z")]
            public static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// Static, so one map serves every instance of this class and its subclasses; constructors
        /// store this under __Instance, and the indexer overwrites any entry already there. Entries
        /// are strong references that keep their objects reachable.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRDocumentEvents> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRDocumentEvents>();
        protected internal void*[] __OriginalVTables;

        protected bool __ownsNativeInstance;

        /// <summary>
        /// Hands the raw address to the internal subclass's pointer constructor, with skipVTables
        /// passed on unchanged.
        /// </summary>
        internal static unsafe IFRDocumentEvents __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFRDocumentEventsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// By-value overload: the internal subclass copies the struct into new unmanaged memory and
        /// owns that copy.
        /// </summary>
        internal static IFRDocumentEvents __CreateInstance(IFRDocumentEvents.__Internal native, bool skipVTables = false)
        {
            return new IFRDocumentEventsInternal(native, skipVTables);
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_boolPtr _OnProgressDelegateInstance;
        private static unsafe int _OnProgressDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int Percentage, bool* Cancel)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_charPtr_boolPtr _OnWarningDelegateInstance;
        private static unsafe int _OnWarningDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int PageIndex, string Warning, bool* Cancel)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_FREngine_PageProcessingStageEnum _OnPageProcessedDelegateInstance;
        private static int _OnPageProcessedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int Index, global::FREngine.PageProcessingStageEnum Stage)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        protected unsafe IFRDocumentEvents()
        {
            // AllocHGlobal does not zero memory; the address doubles as this object's map key.
            __Instance = Marshal.AllocHGlobal(sizeof(IFRDocumentEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // GetType() yields the runtime subclass, so the argument is true only if that
            // subclass's full name equals the base's.
            SetupVTables(GetType().FullName == "FREngine.IFRDocumentEvents");
        }

        protected unsafe IFRDocumentEvents(IFRDocumentEvents _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IFRDocumentEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // _0 must be non-null; null raises ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // Copies all 8 bytes of the source's native layout, its one pointer field, into this
            // object's own block.
            var __arg0 = _0.__Instance;
            *((IFRDocumentEvents.__Internal*) __Instance) = *((IFRDocumentEvents.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRDocumentEvents");
        }

        /// <summary>
        /// Cancel is passed by ref, so an override can write a value back to the caller.
        /// </summary>
        public abstract void OnProgress(FREngine.FRDocument Sender, int Percentage, ref bool Cancel);

        public abstract void OnWarning(FREngine.FRDocument Sender, int PageIndex, string Warning, ref bool Cancel);

        public abstract void OnPageProcessed(
            FREngine.FRDocument Sender, int Index, FREngine.PageProcessingStageEnum Stage);

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    } // partial class IFRDocumentEvents

    internal unsafe partial class IFRDocumentEventsInternal : global::FREngine.IFRDocumentEvents, IDisposable
    {
        private static void* __CopyValue(IFRDocumentEvents.__Internal native)
        {
            // Allocates exactly sizeof the layout and stores the value there; the caller then owns
            // the returned block.
            var ret = Marshal.AllocHGlobal(sizeof(IFRDocumentEvents.__Internal));
            *(IFRDocumentEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IFRDocumentEventsInternal(IFRDocumentEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~IFRDocumentEventsInternal()
        {
            Release();
        }
    }
}
