/*
 * Wraps a native comparison result as an abstract managed type that offers export, the overall
 * change set, and per-page change sets for the compared and reference pages, each returned as
 * IChanges. This class itself holds the native pointer, the ownership flag, the pointer
 * adjustment, the saved vtable, and a process-wide map from native addresses to wrappers. Owned
 * instances allocate an eight-byte native block, register in that map and patch its vtable with
 * static hooks. Adopted instances only record the pointer and its table. Equality and hashing
 * follow the native pointer.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IComparisonResult : global::System.IDisposable
    {
        /// <summary>
        /// Address of the native object; it stays zero when the pointer constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Maps native addresses back to their managed wrappers across threads; an owned instance
        /// registers under its new address and overwrites any earlier entry for that address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IComparisonResult> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IComparisonResult>();

        /// <summary>
        /// Added to __Instance before the vtable pointer is read; it stays at its default of 0
        /// unless a subclass sets it.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Saved original vtable pointer; once it is set, SetupVTables does nothing on later calls.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True when this wrapper allocated the native block itself rather than adopting an
        /// existing one.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Native layout: one eight-byte vtable pointer at offset 0, which is also the size
        /// allocated for owned instances.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IComparisonResult@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
             EntryPoint="??0IComparisonResult@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }



        /// <summary>
        /// Wraps an existing native pointer in the concrete nested IComparisonResultInternal type,
        /// passing skipVTables through.
        /// </summary>
        internal static global::FREngine.IComparisonResult __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IComparisonResultInternal((native).ToPointer(), skipVTables);
        }

        internal static global::FREngine.IComparisonResult __CreateInstance(global::FREngine.IComparisonResult.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IComparisonResultInternal(native, skipVTables);
        }

        /// <summary>
        /// Static delegate fields keep each hook reachable, so the function pointers placed in the
        /// shared vtable stay callable; each hook returns 0 and does not write Result.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetChangesDelegateInstance;

        private static int _GetChangesDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetChangesForUserPageDelegateInstance;

        /// <summary>
        /// The page hooks receive the page index between the instance and the result pointer,
        /// matching the signatures of the per-page getters.
        /// </summary>
        private static int _GetChangesForUserPageDelegateHook(global::System.IntPtr __instance, int PageIndex, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetChangesForReferencePageDelegateInstance;

        private static int _GetChangesForReferencePageDelegateHook(global::System.IntPtr __instance, int PageIndex, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Shared across all instances: one thunk set and one patched table, filled from the first
        /// instance that runs full setup.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract int Export(string FileName, global::FREngine.ComparatorExportFormatEnum Format, object ExportParams);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::FREngine.IChanges GetChanges();

        /// <summary>
        /// Per-page change sets come from separate getters for user pages and reference pages, each
        /// keyed by PageIndex; no property wraps them because they take an argument.
        /// </summary>
        public abstract global::FREngine.IChanges GetChangesForUserPage(int PageIndex);

        public abstract global::FREngine.IChanges GetChangesForReferencePage(int PageIndex);

        /// <summary>
        /// Adopts an existing native object without allocating: a null pointer leaves __Instance
        /// zero and __OriginalVTables null; otherwise the object's current vtable pointer is saved,
        /// so SetupVTables will not patch it.
        /// </summary>
        private protected IComparisonResult(void* native, bool skipVTables = false)
        {
            if (native == null) return;
                __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ *(void**)((__Instance + __PointerAdjustment).ToPointer()) };
        }

        /// <summary>
        /// Creates an owned wrapper: allocates a block the size of __Internal, marks ownership and
        /// registers in NativeToManagedMap. It then installs the managed vtable unless the runtime
        /// type's full name is exactly FREngine.IComparisonResult.
        /// </summary>
        private protected IComparisonResult()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IComparisonResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IComparisonResult");
        }

        private protected IComparisonResult(global::FREngine.IComparisonResult _0)
        {
            // The native copy constructor takes its argument by reference, so a null source throws
            // ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IComparisonResult.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IComparisonResult.__Internal*) __Instance) = *((IComparisonResult.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IComparisonResult");
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Application and Changes are read-only properties that call their getters on every
        /// access, without caching.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public global::FREngine.IChanges Changes
        {
            get
            {
                return GetChanges();
            }
        }

        /// <summary>
        /// Returns at once when a table is already recorded, so patching happens at most once per
        /// instance; destructorOnly stops right after the original table is recorded.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)((__Instance + __PointerAdjustment).ToPointer()) };

            if (destructorOnly)
                return;

            // Thunk order is GetApplication, GetChanges, GetChangesForUserPage,
            // GetChangesForReferencePage; the delegate fields start null, so += stores just the
            // hook.
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                _Thunks = new void*[4];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                var _GetApplicationIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance);
                _Thunks[0] = _GetApplicationIntPtr.ToPointer();
                _GetChangesDelegateInstance += _GetChangesDelegateHook;
                var _GetChangesIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetChangesDelegateInstance);
                _Thunks[1] = _GetChangesIntPtr.ToPointer();
                _GetChangesForUserPageDelegateInstance += _GetChangesForUserPageDelegateHook;
                var _GetChangesForUserPageIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetChangesForUserPageDelegateInstance);
                _Thunks[2] = _GetChangesForUserPageIntPtr.ToPointer();
                _GetChangesForReferencePageDelegateInstance += _GetChangesForReferencePageDelegateHook;
                var _GetChangesForReferencePageIntPtr = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetChangesForReferencePageDelegateInstance);
                _Thunks[3] = _GetChangesForReferencePageIntPtr.ToPointer();
            }


            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Twelve 8-byte slots: slots 0 to 6 and slot 9 copy the instance's current
                // entries, and slots 7, 8, 10 and 11 take thunks 0 to 3. For example, thunk 2, the
                // user-page hook, lands in slot 10, not 9.
                var vfptr0 = (void**) global::System.Runtime.InteropServices.Marshal.AllocHGlobal(12 * 8).ToPointer();
                __ManagedVTables[0] = vfptr0;
                var __vfptr0 = (void**) new global::System.IntPtr((void*)(*(void**) __Instance)).ToPointer();
                for (int j = 0; j < 7; ++j)
                    vfptr0[j] = __vfptr0[j];

                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                // Slot 9 keeps the native entry, so calls through it still reach the original
                // implementation instead of a managed hook.
                vfptr0[9] = __vfptr0[9];
                vfptr0[10] = _Thunks[2];
                vfptr0[11] = _Thunks[3];
            }

            *(void**)__Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Equality by native address: two nulls give true, exactly one null gives false, and
        /// distinct wrappers over one native object compare equal.
        /// </summary>
        public static bool operator==(global::FREngine.IComparisonResult obj1, global::FREngine.IComparisonResult obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return (obj1.__Instance == obj2.__Instance);
        }

        public static bool operator!=(global::FREngine.IComparisonResult obj1, global::FREngine.IComparisonResult obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an IComparisonResult is unequal; otherwise the pointer-based
        /// operator decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var __obj = obj as global::FREngine.IComparisonResult;
            return !ReferenceEquals(__obj, null) && __obj == this;
        }

        /// <summary>
        /// Hash of the native pointer, consistent with Equals for wrappers of the same native
        /// object.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
