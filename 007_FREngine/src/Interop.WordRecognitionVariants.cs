/*
 * Wraps a native collection of a word's alternative recognition readings in an abstract managed
 * class that can be indexed and counted. A wrapper either adopts an existing native object and
 * records its table pointer untouched, or allocates its own one-pointer native block and points it
 * at a managed table built by SetupVTables. That table copies the first seven slots of the native
 * table and appends five static thunks, and every instance of the class shares it. Equality and
 * hashing compare native addresses, so two wrappers over one object are equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Class WordRecognitionVariants.
    /// </summary>
    public abstract unsafe class IWordRecognitionVariants : IEnumerable, IDisposable
    {
        /// <summary>
        /// Native layout is a single 8-byte field holding the virtual table pointer at offset 0, so
        /// the object's size matches the 8 bytes the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from the FREngine library with the Cdecl convention; it takes the address
            /// of the memory to construct in and returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWordRecognitionVariants@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same import form as ctor, with a second address _0 for the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWordRecognitionVariants@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Wraps an existing native address in a new IWordRecognitionVariantsInternal and passes
        /// skipVTables through.
        /// </summary>
        internal static IWordRecognitionVariants __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IWordRecognitionVariantsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the native struct by value instead of an address and hands it
        /// unchanged to IWordRecognitionVariantsInternal.
        /// </summary>
        internal static global::FREngine.IWordRecognitionVariants __CreateInstance(IWordRecognitionVariants.__Internal native, bool skipVTables = false)
        {
            return new IWordRecognitionVariantsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: a null pointer returns with __Instance and __OriginalVTables left
        /// unset. Otherwise it stores the address and saves the object's current table pointer, and
        /// that saved pointer makes any later SetupVTables call on this instance return without
        /// replacing the table.
        /// </summary>
        private protected IWordRecognitionVariants(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;

            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {*(void**) ((ulong) __Instance + 0)};


        }

        /// <summary>
        /// Creates a wrapper that owns its native memory. The chained call passes null, so
        /// __OriginalVTables is still unset when SetupVTables runs, and SetupVTables can therefore
        /// install the managed table.
        /// </summary>
        private protected unsafe IWordRecognitionVariants() : this(null, false)
        {
            // 8 bytes hold exactly the table pointer described by __Internal.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registering the new address lets a native pointer be mapped back to this managed
            // object.
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IWordRecognitionVariants");
        }

        /// <summary>
        /// Copy form: it requires a non-null source, then allocates and registers its own native
        /// block like the parameterless constructor.
        /// </summary>
        private protected unsafe IWordRecognitionVariants(IWordRecognitionVariants _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IWordRecognitionVariants.__Internal*) __Instance) = *((IWordRecognitionVariants.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IWordRecognitionVariants");
        }

        /// <summary>
        /// Named Element because the default indexer name Item would clash with the Item method.
        /// Each read calls GetElement, so the accepted index range is whatever the subclass
        /// accepts.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public IWordRecognitionVariant this[int Index]
        {
            get => GetElement(Index);
        }

        public IEngine Application
        {
            get => GetApplication();
        }

        /// <summary>
        /// Forwards to GetCount on every read; no count is cached.
        /// </summary>
        public int Count
        {
            get => GetCount();
        }

        /// <summary>
        /// The hooks are the static methods whose function pointers fill the appended table slots;
        /// each receives the native instance address first and returns an int status.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int *Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }


        /// <summary>
        /// The delegates are kept in static fields so that they stay reachable for as long as the
        /// function pointers taken from them sit in the managed table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Shared by all instances of this class: one managed table and the five thunk pointers
        /// placed in it, each built on the first SetupVTables call that needs it.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] __Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed table on this instance. It returns at once if a table pointer is
        /// already saved, and when destructorOnly is true it only saves the original pointer.
        /// Otherwise it fills the static thunks and the table once, then writes the table address
        /// over the object's first 8 bytes.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return ;
            __OriginalVTables = new void*[] {*(void**) ((ulong) __Instance + 0)};
            if (destructorOnly)
	        {
	            return ;
            }

            lock (__VTablesLock)
            {
            if (__Thunks is null)
            {
                // Five thunks in table order: GetEnumerator, GetElement, GetApplication, GetCount,
                // Item.
                __Thunks = new void*[5];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                __Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                __Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                __Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                __Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                __Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            }

            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 96 bytes is 12 slots of 8. Slots 0 to 6 (offsets 0 to 48) are copied from the
                // native table of the current instance, and slots 7 to 11 (offsets 56 to 88) take
                // the five thunks.
                var vfptrBehindRttiPointer = Marshal.AllocHGlobal(96);
                __ManagedVTables[0] = vfptrBehindRttiPointer.ToPointer();
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 0 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 8 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 16 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 24 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 32 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 40 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 48 + 0) = *(IntPtr*) ((ulong) new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 56) = (IntPtr) __Thunks[0];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 64) = (IntPtr) __Thunks[1];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 72) = (IntPtr) __Thunks[2];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 80) = (IntPtr) __Thunks[3];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 88) = (IntPtr) __Thunks[4];
            }

            *(void**) ((ulong) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Abstract accessors implemented by the concrete wrapper; the indexer and the Application
        /// and Count properties all call through them.
        /// </summary>
        public abstract IWordRecognitionVariant GetElement(int Index);

        public abstract IEngine GetApplication();

        public abstract int GetCount();

        /// <summary>
        /// Takes an index like GetElement, but the indexer calls GetElement, not Item.
        /// </summary>
        public abstract IWordRecognitionVariant Item(int Index);

        /// <summary>
        /// Null-aware equality: two nulls are equal and a single null is not. Otherwise the
        /// wrappers are equal when they hold the same native address, even if they are distinct
        /// managed objects.
        /// </summary>
        public static bool operator ==(global::FREngine.IWordRecognitionVariants obj1, global::FREngine.IWordRecognitionVariants obj2)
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

        public static bool operator !=(global::FREngine.IWordRecognitionVariants obj1, global::FREngine.IWordRecognitionVariants obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not wrappers yield false through the as cast; wrappers defer to the
        /// address comparison in the == operator.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var __otherRef = obj as global::FREngine.IWordRecognitionVariants;
            return !ReferenceEquals(__otherRef, null) && __otherRef == this;
        }

        /// <summary>
        /// Hashes the native address, which matches Equals, so equal wrappers share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
