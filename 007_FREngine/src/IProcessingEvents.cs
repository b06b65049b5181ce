/*
 * Wraps a native event sink for recognition progress in an abstract managed class whose three
 * abstract handlers a derived class implements. Construction, adoption of existing pointers,
 * registration in NativeToManagedMap and equality by native address work the same as in the
 * multi-processing settings wrapper. SetupVTables builds a single shared six-slot table. Its first
 * three slots are copied from the table the block currently points to, and its last three are
 * thunks for OnProgress, OnWarning and OnPageProcessed, in that order.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public  abstract unsafe partial class IProcessingEvents : IDisposable
    {
        /// <summary>
        /// One pointer-sized field at offset 0, so sizeof is 8 and an allocated block holds only
        /// the function-table pointer.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IProcessingEvents@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IProcessingEvents@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IProcessingEvents> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IProcessingEvents>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        internal static IProcessingEvents __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IProcessingEventsInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IProcessingEvents __CreateInstance(global::FREngine.IProcessingEvents.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IProcessingEventsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer yields a wrapper with a zero address. Otherwise the existing table
        /// pointer is recorded, which keeps SetupVTables from replacing the adopted object's table.
        /// </summary>
        private protected IProcessingEvents(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            {
                void*[] __newVTables = new void*[1];
                __newVTables[0] = *(void**) ((byte*) __Instance + 0);
                __OriginalVTables = __newVTables;
            }
        }

        /// <summary>
        /// The block is marked owned and registered before SetupVTables runs; wrappers built by
        /// __CreateInstance are neither owned nor registered.
        /// </summary>
        private protected IProcessingEvents()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IProcessingEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IProcessingEvents");
        }

        private protected IProcessingEvents(global::FREngine.IProcessingEvents _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IProcessingEvents.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IProcessingEvents.__Internal*) __Instance) = *((IProcessingEvents.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IProcessingEvents");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Cancel is passed by reference, so whatever value a handler leaves in it is visible to
        /// the caller afterwards.
        /// </summary>
        public abstract  void OnProgress(int Percentage, ref bool Cancel);

        /// <summary>
        /// Same by-reference Cancel contract as OnProgress, with the page index and the warning
        /// text added.
        /// </summary>
        public abstract  void OnWarning(int PageIndex, string Warning, ref bool Cancel);

        /// <summary>
        /// Takes no Cancel argument, so this handler can report a page's stage but cannot signal a
        /// stop through it.
        /// </summary>
        public abstract  void OnPageProcessed(int Index, global::FREngine.PageProcessingStageEnum Stage);

        /// <summary>
        /// Static delegate fields keep each hook alive for as long as native code may call the
        /// pointer taken from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_boolPtr _OnProgressDelegateInstance; 
        private static int _OnProgressDelegateHook(System.IntPtr __instance, int Percentage, ref bool Cancel)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_int_charPtr_boolPtr _OnWarningDelegateInstance; 
        private static int _OnWarningDelegateHook(System.IntPtr __instance, int PageIndex, string Warning, ref bool Cancel)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_int_FREngine_PageProcessingStageEnum _OnPageProcessedDelegateInstance; 
        private static int _OnPageProcessedDelegateHook(
            System.IntPtr __instance, int Index, global::FREngine.PageProcessingStageEnum Stage)
        {
            return 0;
        }

        /// <summary>
        /// Shared across all instances: built once from the first instance's table and reused for
        /// each later one.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the original table pointer first, so a repeat call or an adopted wrapper returns
        /// at once; destructorOnly stops right after that record.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;


            __OriginalVTables = new void*[1];
            __OriginalVTables[0] = *(void**) ((byte*) __Instance + 0);
            if (destructorOnly)
                return;


            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Three thunks, indexed in handler order; native callers find each handler by
                // table position only, so the slot order decides which handler a call reaches.
                _Thunks = new void*[3];
                
                    _OnProgressDelegateInstance += _OnProgressDelegateHook; 
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnProgressDelegateInstance).ToPointer();

                    _OnWarningDelegateInstance += _OnWarningDelegateHook; 
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_OnWarningDelegateInstance).ToPointer();

                    _OnPageProcessedDelegateInstance += _OnPageProcessedDelegateHook; 
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_OnPageProcessedDelegateInstance).ToPointer();

                
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                
                // 48 bytes hold six 8-byte pointers: offsets 0, 8 and 16 repeat the current
                // table's first three entries, and offsets 24, 32 and 40 take thunks 0, 1 and 2.
                // The final step then writes this table into the instance's offset 0.
                IntPtr vfptr0 = Marshal.AllocHGlobal(48);
                __ManagedVTables[0] = vfptr0.ToPointer();

                
                *(void**)(vfptr0 + 0) = *(void**) ((byte*) *(void**) __Instance + 0);
                *(void**)(vfptr0 + 8) = *(void**) ((byte*) *(void**) __Instance + 8);
                *(void**)(vfptr0 + 16) = *(void**) ((byte*) *(void**) __Instance + 16);
                *(void**)(vfptr0 + 24) = _Thunks[0];
                *(void**)(vfptr0 + 32) = _Thunks[1];
                *(void**)(vfptr0 + 40) = _Thunks[2];
            }

            *(void**) ((byte*) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Handles nulls first, then compares native addresses, so two wrappers over one native
        /// sink are equal.
        /// </summary>
        public static bool operator==(global::FREngine.IProcessingEvents obj1, global::FREngine.IProcessingEvents obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(global::FREngine.IProcessingEvents obj1, global::FREngine.IProcessingEvents obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects of other types turn into null through as and compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var value = obj as global::FREngine.IProcessingEvents;
            return value != (global::FREngine.IProcessingEvents) default && value == this;
        }

        /// <summary>
        /// Uses the native address, matching ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
