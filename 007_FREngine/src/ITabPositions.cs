/*
 * Wraps a native tab-stop list behind an abstract managed class whose properties forward to
 * abstract getters that subclasses implement. Factory methods return an ITabPositionsInternal
 * around an existing native pointer or marshalled value. Constructors either record the vtable of
 * an existing native object or allocate a native block, register it in NativeToManagedMap and call
 * SetupVTables. SetupVTables installs one shared 15-slot table whose last eight slots point at
 * static managed hooks. Equality and hashing compare only the native pointer, so two wrappers
 * around the same object count as equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public abstract class ITabPositions : IEnumerable, IDisposable
    {
        public abstract ITabPosition GetElement(int Index);
        public abstract IEngine GetApplication();
        public abstract int GetCount();
        public abstract ITabPosition Item(int Index);
        public abstract void DeleteAt(int Index);
        public abstract void DeleteAll();
        public abstract ITabPosition AddNew(ParagraphTabAlignmentEnum TabAlignment, TabLeaderTypeEnum LeaderType, int Position);



        /// <summary>
        /// IndexerName sets the metadata name of this indexer to Element, which is how other .NET
        /// languages see it. It reads through GetElement, not through the separate Item method.
        /// </summary>
        [IndexerName("Element")]
        public ITabPosition this[int Index]
        {
            get => GetElement(Index);
        }
        public IEngine Application
        {
            get => GetApplication();
        }
        public int Count
        {
            get => GetCount();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITabPositions"/> class.
        /// </summary>
        /// <param name="native">Pointer to the native class.</param>
        /// <param name="skipVTables">Whether to skip setting up virtual function tables.</param>
        internal static unsafe ITabPositions __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            // A null pointer still yields a wrapper, because the pointer constructor returns early
            // and leaves __Instance unset.
            return new ITabPositionsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITabPositions"/> class.
        /// </summary>
        /// <param name="native">Marshalled native value of the class.</param>
        /// <param name="skipVTables">Whether to skip setting up virtual function tables.</param>
        internal static ITabPositions __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITabPositionsInternal(native, skipVTables);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITabPositions"/> class.
        /// </summary>
        private protected unsafe ITabPositions(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            // A null native pointer returns here before __Instance and __OriginalVTables are
            // assigned, which the allocating constructors rely on when they chain to this one.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Saving the object's current vtable pointer makes __OriginalVTables non-null, so a
            // later SetupVTables call on this wrapper returns at once and never replaces the
            // native table.
            __OriginalVTables = new void*[]{*(void**) __Instance};
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITabPositions"/> class.
        /// </summary>
        private protected unsafe ITabPositions()
            : this((void*) null)
        {
            // __Internal is 8 bytes, exactly one pointer, so the allocated block only has room for
            // the vtable pointer that SetupVTables writes.
            __Instance = Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            // Registering the new pointer lets native-to-managed lookups find this wrapper for the
            // block it owns.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // "FREngine.ITabPositions"; in that case SetupVTables records the current table and
            // stops without installing managed hooks.
            SetupVTables(GetType().FullName == "FREngine.ITabPositions");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITabPositions"/> class.
        /// </summary>
        /// <param name="_0">
        /// Must not be <see langword="null" />.
        /// </param>
        private protected unsafe ITabPositions(global::FREngine.ITabPositions _0)
            : this((void*) null)
        {
            // The check comes before the allocation and registration, so a null argument throws
            // with no new block in NativeToManagedMap.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITabPositions.__Internal*) __Instance) = *((ITabPositions.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITabPositions");
        }

        /// <summary>
        /// Both null gives true and exactly one null gives false; otherwise the two wrappers are
        /// equal when they hold the same native pointer, even if they are different managed
        /// objects.
        /// </summary>
        public static bool operator==(ITabPositions obj1, ITabPositions obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITabPositions obj1, ITabPositions obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not ITabPositions give false through the as cast; others fall through
        /// to the pointer comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var ret = obj as ITabPositions;
            return ret != null && ret == this;
        }

        /// <summary>
        /// Hashing __Instance keeps the hash consistent with Equals, which also compares only the
        /// native pointer.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #region Vtable types

        /// <summary>
        /// Explicit layout with Size 8 mirrors the native object as a single vtable pointer at
        /// offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)] internal IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor imports using the Cdecl convention; each takes the buffer to
            /// build in and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                       EntryPoint="??0ITabPositions@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                       EntryPoint="??0ITabPositions@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #endregion

        #region Virtual table interop

        /// <summary>
        /// Each delegate is kept in a static field so it stays reachable for as long as native code
        /// may call the function pointer made from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Each hook returns 0 and does not write through its Result pointer; the other hooks below
        /// follow the same pattern with their own parameter lists.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index,
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static unsafe int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ParagraphTabAlignmentEnum_FREngine_TabLeaderTypeEnum_int_IntPtr _AddNewDelegateInstance;

        private static int _AddNewDelegateHook(global::System.IntPtr __instance,
            ParagraphTabAlignmentEnum TabAlignment, TabLeaderTypeEnum LeaderType, int Position,
            global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so every instance shares one set of thunks and one managed
        /// table, built on the first call that gets past the early returns.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A wrapper that already recorded its native table, such as one built around an
            // existing pointer, keeps that table untouched.
            if (__OriginalVTables != null)
                return;

            // The table pointer is saved before any replacement, so __OriginalVTables keeps the
            // native object's own table.
            __OriginalVTables = new void*[] {*(void**) __Instance};

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunk k is the function pointer for the hook of the interface's k-th method, in the
            // order GetEnumerator, GetElement, GetApplication, GetCount, Item, DeleteAt,
            // DeleteAll, AddNew.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
            }

            // The table is filled from the first instance that reaches this point, and later
            // instances reuse it as it is.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 15 slots of 8 bytes give 120 bytes. Slots 0 to 6, at offsets 0 to 48, are copied
                // from the instance's current native table; slots 7 to 14 hold thunks 0 to 7, so
                // thunk k sits at offset 56 + 8k, for example AddNew (k = 7) at 112. Finally, the
                // instance's vtable pointer is overwritten with this shared table.
                var vfptr0 = Marshal.AllocHGlobal(15 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
                *(void**) (vfptr0 + 96) = _Thunks[5];
                *(void**) (vfptr0 + 104) = _Thunks[6];
                *(void**) (vfptr0 + 112) = _Thunks[7];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion
    }
}
