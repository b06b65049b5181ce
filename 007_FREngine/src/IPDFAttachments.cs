/*
 * Defines the abstract members a derived type fills in for PDF attachments: index lookup, the
 * owning engine, the count, adding from an HGlobal value or a path, and deleting one entry or all.
 * __CreateInstance wraps an existing native pointer in IPDFAttachmentsInternal, while a managed
 * subclass allocates an 8-byte native block, registers it in NativeToManagedMap and calls
 * SetupVTables. That method builds one static table shared by all instances, keeping seven slots
 * of the recorded table and appending nine function pointers, then stores the table's address in
 * the object's vfptr. Equality and hashing go by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IPDFAttachments : global::FREngine.IEnumerable, global::System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native object is a single pointer, the table address at offset 0, which is why
            /// Size is 8 and why SetupVTables reads and overwrites the first word at __Instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFAttachments@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFAttachments@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public abstract IPDFAttachment GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        public abstract IPDFAttachment Item(int Index);

        /// <summary>
        /// HGlobal is passed as a 64-bit integer rather than an IntPtr, and leaving out Description
        /// passes null.
        /// </summary>
        public abstract IPDFAttachment AddFromMemory(long HGlobal, string FileName, string Description = default(string));

        /// <summary>
        /// Only Path is required; FileName and Description default to null.
        /// </summary>
        public abstract IPDFAttachment AddFromFile(string Path, string FileName = default(string), string Description = default(string));

        public abstract void DeleteAt(int Index);

        public abstract void DeleteAll();


        /// <summary>
        /// The abstract class cannot be instantiated, so an existing native pointer is wrapped in
        /// the concrete IPDFAttachmentsInternal; new hides the inherited factory of the same name,
        /// and skipVTables is passed on unchanged.
        /// </summary>
        internal static new global::FREngine.IPDFAttachments __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IPDFAttachmentsInternal((global::FREngine.IPDFAttachments.__Internal*) native, skipVTables);
        }

        /// <summary>
        /// Overload for a native struct held by value; the copy, not a pointer to it, is handed to
        /// the IPDFAttachmentsInternal constructor.
        /// </summary>
        internal static global::FREngine.IPDFAttachments __CreateInstance(global::FREngine.IPDFAttachments.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IPDFAttachmentsInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping path: the base constructor is passed a null pointer and false, and a null
        /// native returns here before __Instance or __OriginalVTables is assigned.
        /// </summary>
        private protected IPDFAttachments(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the existing table makes every later SetupVTables call return at once, so
            // a wrapped native object keeps its own table.
            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };
        }

        /// <summary>
        /// Path for managed subclasses: after the wrapping constructor runs with null, an 8-byte
        /// block is allocated, marked as owned and mapped back to this object before the table is
        /// installed.
        /// </summary>
        private protected IPDFAttachments()
            : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFAttachments.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so GetType() always names a subclass, the comparison is
            // false, and SetupVTables installs the full managed table.
            SetupVTables(GetType().FullName == "FREngine.IPDFAttachments");
        }

        /// <summary>
        /// _0 is checked before the block is allocated and registered, so a null argument throws
        /// with nothing added to NativeToManagedMap.
        /// </summary>
        private protected IPDFAttachments(global::FREngine.IPDFAttachments _0)
            : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFAttachments.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPDFAttachments.__Internal*) __Instance) = *((IPDFAttachments.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPDFAttachments");
        }

        /// <summary>
        /// IndexerName compiles the indexer as a property called Element; under the default name
        /// Item it would clash with the Item method.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IPDFAttachment this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }

        /// <summary>
        /// Application and Count call GetApplication and GetCount on every read, and nothing is
        /// cached.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }
    }

    public unsafe partial class IPDFAttachments
    {
        /// <summary>
        /// Each hook delegate is kept in a static field so it stays reachable while its function
        /// pointer sits in the native table; a collected delegate would leave that slot pointing at
        /// freed code.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_long_charPtr_charPtr_IntPtr _AddFromMemoryDelegateInstance;

        private static int _AddFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal, string FileName, string Description, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_charPtr_IntPtr _AddFromFileDelegateInstance;

        private static int _AddFromFileDelegateHook(global::System.IntPtr __instance, string Path, string FileName, string Description, global::System.IntPtr Result)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }


        private static global::FREngine.Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// One table and one thunk array serve every instance; both are filled on the first
        /// SetupVTables call that passes the early returns and are reused afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            // Objects built by the wrapping constructor around a non-null pointer already have
            // __OriginalVTables, so only freshly allocated managed instances are patched.
            if (__OriginalVTables != null)
                return;

            // This is the table pointer the block held before patching; the first seven slots of
            // the shared table are copied from it.
            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk i ends up in table slot i + 7, in the order GetEnumerator, GetElement,
                // GetApplication, GetCount, Item, AddFromMemory, AddFromFile, DeleteAt, DeleteAll.
                _Thunks = new void*[9];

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

                _AddFromMemoryDelegateInstance += _AddFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_AddFromMemoryDelegateInstance).ToPointer();

                _AddFromFileDelegateInstance += _AddFromFileDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_AddFromFileDelegateInstance).ToPointer();

                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();

                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();

            }

            if (__ManagedVTables == null)
            {
                const int NUM_BASE_TYPES = 1;

                __ManagedVTables = new void*[NUM_BASE_TYPES];
                // On a 64-bit process this is (7 + 9) * 8 = 128 bytes: slots 0 to 6 copy the
                // recorded table at byte offsets 0 to 48, and slots 7 to 15 take thunks 0 to 8.
                var native = Marshal.AllocHGlobal((7 + _Thunks.Length) * sizeof(void*));
                // The method ends by storing this shared table in the object's vfptr, so native
                // calls through slots 7 to 15 reach the hooks.
                __ManagedVTables[0] = native.ToPointer();
                ((void**)native)[0] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 0));
                ((void**)native)[1] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 8));
                ((void**)native)[2] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 16));
                ((void**)native)[3] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 24));
                ((void**)native)[4] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 32));
                ((void**)native)[5] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 40));
                ((void**)native)[6] = (void*)(*(void**)((IntPtr) __OriginalVTables[0] + 48));
                ((void**)native)[7] = _Thunks[0];
                ((void**)native)[8] = _Thunks[1];
                ((void**)native)[9] = _Thunks[2];
                ((void**)native)[10] = _Thunks[3];
                ((void**)native)[11] = _Thunks[4];
                ((void**)native)[12] = _Thunks[5];
                ((void**)native)[13] = _Thunks[6];
                ((void**)native)[14] = _Thunks[7];
                ((void**)native)[15] = _Thunks[8];
            }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise two wrappers, even distinct
        /// managed objects, are equal exactly when they hold the same native address.
        /// </summary>
        public static bool operator==(IPDFAttachments obj1, IPDFAttachments obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IPDFAttachments obj1, IPDFAttachments obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An argument of another type becomes null through the as-cast and gives false, while an
        /// IPDFAttachments goes to the address comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var ret = obj as global::FREngine.IPDFAttachments;
            return !ReferenceEquals(ret, null) && ret == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that Equals treats as equal also share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
