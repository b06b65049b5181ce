/*
 * Supplies the abstract base for page-level event handlers, each backed by an unmanaged 8-byte
 * block that stores a single pointer. Constructing a handler allocates the block, flags it as
 * owned, maps its address to the handler in a shared concurrent dictionary and calls SetupVTables
 * with a type-name check. Derived classes implement the progress, warning, region and
 * page-processed callbacks, and IFRPageEventsInternal gives code a concrete wrapper for native
 * addresses or by-value layout copies.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract unsafe partial class IFRPageEvents : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Sole field of the native layout, at offset 0; together with Size = 8 it makes the
            /// struct exactly one pointer wide in a 64-bit process.
            /// </summary>
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from FREngine by its decorated export name using Cdecl; if the export is
            /// absent, the failure appears only when this is first called.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPageEvents@@QEAA@XZ")]
            public static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFRPageEvents@@QEAA@AEBU0@@Z")]
            public static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public global::System.IntPtr __Instance { get; protected set; }

        protected int __PointerAdjustment;
        /// <summary>
        /// Lookup from native address to managed wrapper, shared across all IFRPageEvents instances
        /// and subclasses; ConcurrentDictionary permits registration from several threads, and
        /// assigning an existing key replaces its value.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPageEvents> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRPageEvents>();
        protected internal void*[] __OriginalVTables;

        /// <summary>
        /// Set to true by every constructor shown here, each of which allocates its own block.
        /// </summary>
        protected bool __ownsNativeInstance;

        internal static unsafe IFRPageEvents __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // Passes the raw native address, as a void pointer, to the internal wrapper's pointer
            // constructor.
            return new IFRPageEventsInternal(native.ToPointer(), skipVTables);
        }

        internal static IFRPageEvents __CreateInstance(IFRPageEvents.__Internal native, bool skipVTables = false)
        {
            // Overload for a layout value: the internal wrapper copies it to fresh unmanaged
            // memory before using it.
            return new IFRPageEventsInternal(native, skipVTables);
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_boolPtr _OnProgressDelegateInstance;
        private static unsafe int _OnProgressDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int Percentage, bool* Cancel)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_charPtr_boolPtr _OnWarningDelegateInstance;
        private static unsafe int _OnWarningDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, string Warning, bool* Cancel)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int_IntPtr_boolPtr _OnRegionProcessedDelegateInstance;
        private static unsafe int _OnRegionProcessedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, int RecognitionPassNumber, global::System.IntPtr Region, bool* Cancel)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_FREngine_PageProcessingStageEnum _OnPageProcessedDelegateInstance;
        private static int _OnPageProcessedDelegateHook(
            global::System.IntPtr __instance, global::System.IntPtr Sender, global::FREngine.PageProcessingStageEnum Stage)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;

        protected unsafe IFRPageEvents()
        {
            // Eight uninitialized bytes; the address is the key stored in the map next.
            __Instance = Marshal.AllocHGlobal(sizeof(IFRPageEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The comparison uses the runtime type, always a subclass of this abstract class, so
            // it is false unless that subclass is named FREngine.IFRPageEvents.
            SetupVTables(GetType().FullName == "FREngine.IFRPageEvents");
        }

        protected unsafe IFRPageEvents(IFRPageEvents _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IFRPageEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // A null source is rejected with ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            // Reads the source's native address and copies its 8-byte layout into the block just
            // allocated, so both hold the same pointer value.
            var __arg0 = _0.__Instance;
            *((IFRPageEvents.__Internal*) __Instance) = *((IFRPageEvents.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRPageEvents");
        }

        /// <summary>
        /// Cancel is a ref parameter, giving an override a way to send a value back.
        /// </summary>
        public abstract void OnProgress(FREngine.FRPage Sender, int Percentage, ref bool Cancel);

        public abstract void OnWarning(FREngine.FRPage Sender, string Warning, ref bool Cancel);

        public abstract void OnRegionProcessed(
            FREngine.FRPage Sender, int RecognitionPassNumber, FREngine.IRegion Region, ref bool Cancel);

        public abstract void OnPageProcessed(FREngine.FRPage Sender, FREngine.PageProcessingStageEnum Stage);

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    } // partial class IFRPageEvents

    internal unsafe partial class IFRPageEventsInternal : global::FREngine.IFRPageEvents, IDisposable
    {
        private static void* __CopyValue(IFRPageEvents.__Internal native)
        {
            // Copies the layout value into newly allocated memory of the same size and returns a
            // raw pointer the caller owns.
            var ret = Marshal.AllocHGlobal(sizeof(IFRPageEvents.__Internal));
            *(IFRPageEvents.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe IFRPageEventsInternal(IFRPageEvents.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Applied after the chained constructor has run, so these values take effect last.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        ~IFRPageEventsInternal()
        {
            // Runs on the finalizer thread when the wrapper is collected.
            Release();
        }
    }
}
