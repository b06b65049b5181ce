/*
 * Wraps a native list of author objects, with abstract accessors and mutators that subclasses
 * implement and Count, Application and an indexer layered on top. It derives from the IEnumerable
 * wrapper and relies on that base's instance pointer, vtable and ownership fields, registering
 * owned objects in IEnumerable.NativeToManagedMap. Owned instances get a shared 15-slot managed
 * vtable, which keeps seven native entries and then points eight slots at thunks, starting with
 * the enumerator. Equality and hashing compare native pointers.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Generic;
    using System.Collections.Concurrent;

    public unsafe abstract class IAuthorsList : global::FREngine.IEnumerable, IDisposable
    {
        /// <summary>
        /// Uses the same 8-byte layout as the author wrapper, holding only the vtable pointer at
        /// offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity()]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAuthorsList@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity()]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAuthorsList@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Kept static so the function pointer in _Thunks stays backed by a live delegate. This
        /// hook fills slot 7 (offset 56), ahead of the list's own methods.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Slot 8 (offset 64); it receives the index and a pointer for the result.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        /// <summary>
        /// Takes a raw int* for the count result, hence the unsafe modifier; it fills slot 10
        /// (offset 80).
        /// </summary>
        private static unsafe int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Shares its delegate type with GetElement, but has its own thunk in slot 11 (offset 88).
        /// </summary>
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        /// <summary>
        /// Slot 12 (offset 96); the only argument besides the instance is the index.
        /// </summary>
        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _AddNewDelegateInstance;

        private static int _AddNewDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static, so there is one table per list type, built from the first instance that installs
        /// it.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Follows the same scheme as the author wrapper. It saves the current vtable pointer,
        /// stops if destructorOnly is set, and otherwise builds the thunks and shared table once
        /// and points the object at that table. A non-null __OriginalVTables, which the adopting
        /// constructor sets, makes the whole call a no-op.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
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

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 120 bytes gives 15 slots of 8 bytes: seven copied native entries plus eight
                // thunks.
                var vfptr0 = Marshal.AllocHGlobal(120);
                __ManagedVTables[0] = vfptr0.ToPointer();

                // Offsets 0 to 48 keep the native entries, and offset 56 + 8 * i holds _Thunks[i].
                // For example, i = 7 (AddNew) gives offset 112, the last slot. Afterwards the
                // object's first 8 bytes are pointed at this table.
                var original = *(IntPtr*) __Instance;
                *(IntPtr*) (vfptr0 + 0) = *(IntPtr*) (original + 0);
                *(IntPtr*) (vfptr0 + 8) = *(IntPtr*) (original + 8);
                *(IntPtr*) (vfptr0 + 16) = *(IntPtr*) (original + 16);
                *(IntPtr*) (vfptr0 + 24) = *(IntPtr*) (original + 24);
                *(IntPtr*) (vfptr0 + 32) = *(IntPtr*) (original + 32);
                *(IntPtr*) (vfptr0 + 40) = *(IntPtr*) (original + 40);
                *(IntPtr*) (vfptr0 + 48) = *(IntPtr*) (original + 48);
                *(IntPtr*) (vfptr0 + 56) = (IntPtr) _Thunks[0];
                *(IntPtr*) (vfptr0 + 64) = (IntPtr) _Thunks[1];
                *(IntPtr*) (vfptr0 + 72) = (IntPtr) _Thunks[2];
                *(IntPtr*) (vfptr0 + 80) = (IntPtr) _Thunks[3];
                *(IntPtr*) (vfptr0 + 88) = (IntPtr) _Thunks[4];
                *(IntPtr*) (vfptr0 + 96) = (IntPtr) _Thunks[5];
                *(IntPtr*) (vfptr0 + 104) = (IntPtr) _Thunks[6];
                *(IntPtr*) (vfptr0 + 112) = (IntPtr) _Thunks[7];
            }

            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Wraps an existing native list pointer in IAuthorsListInternal without allocating.
        /// </summary>
        internal static global::FREngine.IAuthorsList __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IAuthorsListInternal(native.ToPointer(), skipVTables);
        }

        internal static global::FREngine.IAuthorsList __CreateInstance(global::FREngine.IAuthorsList.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IAuthorsListInternal(native, skipVTables);
        }

        /// <summary>
        /// Hands the base a null pointer and false, then sets the pointer fields itself. A null
        /// native returns with only __PointerAdjustment set to 0. Otherwise, recording
        /// __OriginalVTables makes later SetupVTables calls return at once.
        /// </summary>
        private protected IAuthorsList(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Chains through the adopting constructor with null, which only zeroes
        /// __PointerAdjustment. It then allocates 8 bytes, marks them owned, registers them in the
        /// base map and installs the managed vtable, unless the runtime type is exactly
        /// FREngine.IAuthorsList.
        /// </summary>
        private protected IAuthorsList()
            : this((void*) null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAuthorsList.__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IAuthorsList");
        }

        /// <summary>
        /// Allocates and registers like the parameterless constructor; _0 must be non-null,
        /// matching a native reference parameter.
        /// </summary>
        private protected IAuthorsList(global::FREngine.IAuthorsList _0)
            : this((void*) null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAuthorsList.__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            *((IAuthorsList.__Internal*) __Instance) = *((IAuthorsList.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IAuthorsList");
        }

        /// <summary>
        /// GetElement backs the indexer; Item is a separate abstract method with the same parameter
        /// and result.
        /// </summary>
        public abstract global::FREngine.IAuthorInfo GetElement(global::System.Int32 Index);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::System.Int32 GetCount();

        public abstract global::FREngine.IAuthorInfo Item(global::System.Int32 Index);

        public abstract void DeleteAt(global::System.Int32 Index);

        public abstract void DeleteAll();

        public abstract global::FREngine.IAuthorInfo AddNew();

        /// <summary>
        /// Calls GetCount on every read; the value is not cached.
        /// </summary>
        public global::System.Int32 Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Renamed to Element because the default indexer name, Item, would clash with the Item
        /// method of this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IAuthorInfo this[global::System.Int32 Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Compares native pointers, so wrappers created separately around one list are equal. The
        /// casts to object keep the null checks from re-entering this operator.
        /// </summary>
        public static bool operator==(IAuthorsList obj1, IAuthorsList obj2)
        {
            if (((object) obj1 == null) && ((object) obj2 == null))
            {
                return true;
            }
            if (((object) obj1 == null) != ((object) obj2 == null))
            {
                return false;
            }
            return (obj1.__Instance == obj2.__Instance);
        }

        public static bool operator!=(IAuthorsList obj1, IAuthorsList obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that isn't an IAuthorsList, or null, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var __obj = obj as global::FREngine.IAuthorsList;
            return (__obj != (global::FREngine.IAuthorsList) null) && (__obj == this);
        }

        /// <summary>
        /// Hashes the native pointer, matching the pointer-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
