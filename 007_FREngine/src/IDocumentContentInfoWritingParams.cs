/*
 * Wraps a native parameter object in an abstract managed class whose WriteAuthor through
 * WriteModificationDate properties forward to abstract Get/Put methods that derived classes
 * implement. A wrapper either adopts an existing native pointer and leaves its vtable as found, or
 * allocates its own 8-byte native block, registers it in NativeToManagedMap and calls
 * SetupVTables. On its first full run, SetupVTables builds a static table of 17 hook function
 * pointers and a shared 24-slot native vtable, then points the instance at that vtable so native
 * callers reach the hooks. Equality and hashing go by the native address, not by the managed
 * object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    /// <remarks>
    /// <para>This interface encapsulates the parameters that must be passed in order to write information stored in a document.</para>
    /// </remarks>
    public unsafe abstract partial class IDocumentContentInfoWritingParams : IDisposable
    {
        /// <summary>
        /// Maps each native block this class allocated to its managed wrapper; only the two
        /// allocating constructors add entries, and a repeated key overwrites the earlier wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<System.IntPtr, IDocumentContentInfoWritingParams> NativeToManagedMap = new ConcurrentDictionary<System.IntPtr, IDocumentContentInfoWritingParams>();

        /// <summary>
        /// Native layout of the object: 8 bytes holding only the vtable pointer, the same size as
        /// the blocks the allocating constructors get from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Offset 0 is the location SetupVTables reads for the original vtable pointer and
            /// later overwrites with the shared managed vtable.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import of the entry named in EntryPoint; it takes the instance pointer and
            /// returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentContentInfoWritingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same import pattern, with a second pointer argument _0 after the instance pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentContentInfoWritingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native block; it stays IntPtr.Zero when the pointer constructor receives
        /// null, and ==, Equals and GetHashCode are all based on it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer found at offset 0 before any replacement; a non-null value also
        /// tells SetupVTables that this instance is already set up.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances that allocated their own native block in a constructor; wrappers
        /// around an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Keeping every hook delegate in a static field keeps it reachable, which matters because
        /// a pointer from Marshal.GetFunctionPointerForDelegate is valid only while its delegate
        /// has not been collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteAuthorDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteAuthorDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteCreatorDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteCreatorDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteKeywordsDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteKeywordsDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteProducerDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteProducerDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteSubjectDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteSubjectDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteTitleDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteTitleDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_WriteDateEnum _PutWriteCreationDateDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr _GetWriteCreationDateDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_WriteDateEnum _PutWriteModificationDateDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr _GetWriteModificationDateDelegateInstance;

        /// <summary>
        /// One native vtable shared by every instance of this class, built by the first
        /// SetupVTables call that gets past the destructorOnly check.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable pointers for the 17 hooks, in the same order as the abstract Get/Put
        /// methods; entry i later fills vtable slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native pointer in the concrete
        /// IDocumentContentInfoWritingParamsInternal and passes skipVTables on to its constructor.
        /// </summary>
        internal static IDocumentContentInfoWritingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDocumentContentInfoWritingParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that builds the wrapper from an __Internal value instead of an address.
        /// </summary>
        internal static IDocumentContentInfoWritingParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IDocumentContentInfoWritingParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native pointer without owning it or adding it to NativeToManagedMap, and leaves
        /// its vtable as found; skipVTables is not read here.
        /// </summary>
        private protected IDocumentContentInfoWritingParams(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper whose __Instance stays IntPtr.Zero and whose
            // __OriginalVTables stays null.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Because the vtable pointer is stored here, any later SetupVTables call on this
            // instance returns at once, so this native vtable is never replaced.
            __OriginalVTables = new void*[] { (void*) ((IntPtr*) __Instance)[0] };
        }

        /// <summary>
        /// Creates a wrapper that owns fresh native memory; derived classes reach this through
        /// their own constructors.
        /// </summary>
        private protected IDocumentContentInfoWritingParams()
        {
            // 8 bytes is the size of __Internal, enough for the vtable pointer alone.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // The wrapper is registered before SetupVTables runs, so the map already finds it by
            // address once the native vtable points at the hooks.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IDocumentContentInfoWritingParams; a derived type such as
            // IDocumentContentInfoWritingParamsInternal gets false and therefore the full hook
            // vtable.
            SetupVTables(GetType().FullName == "FREngine.IDocumentContentInfoWritingParams");
        }

        /// <summary>
        /// Allocates and registers the same way as the default constructor, taking an existing
        /// wrapper _0 that must not be null.
        /// </summary>
        private protected IDocumentContentInfoWritingParams(IDocumentContentInfoWritingParams _0)
        {
            // A null _0 throws ArgumentNullException, since the matching C++ parameter is a
            // reference and has no null form.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDocumentContentInfoWritingParams.__Internal*) __Instance) = *((IDocumentContentInfoWritingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentContentInfoWritingParams");
        }

        /// <summary>
        /// <para>Releases all resource used by this object.</para>
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only: there is no Put counterpart, so the engine object can be queried but not
        /// replaced.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// The six bool properties all follow this shape: the getter and setter forward to the
        /// abstract Get/Put pair, so what reading or writing does depends entirely on the derived
        /// class.
        /// </summary>
        public bool WriteAuthor
        {
            get
            {
                return GetWriteAuthor();
            }

            set
            {
                PutWriteAuthor(value);
            }
        }

        public bool WriteCreator
        {
            get
            {
                return GetWriteCreator();
            }

            set
            {
                PutWriteCreator(value);
            }
        }

        public bool WriteKeywords
        {
            get
            {
                return GetWriteKeywords();
            }

            set
            {
                PutWriteKeywords(value);
            }
        }

        public bool WriteProducer
        {
            get
            {
                return GetWriteProducer();
            }

            set
            {
                PutWriteProducer(value);
            }
        }

        public bool WriteSubject
        {
            get
            {
                return GetWriteSubject();
            }

            set
            {
                PutWriteSubject(value);
            }
        }

        public bool WriteTitle
        {
            get
            {
                return GetWriteTitle();
            }

            set
            {
                PutWriteTitle(value);
            }
        }

        /// <summary>
        /// The two date properties carry a WriteDateEnum write mode instead of a bool on/off
        /// switch.
        /// </summary>
        public WriteDateEnum WriteCreationDate
        {
            get
            {
                return GetWriteCreationDate();
            }

            set
            {
                PutWriteCreationDate(value);
            }
        }

        public WriteDateEnum WriteModificationDate
        {
            get
            {
                return GetWriteModificationDate();
            }

            set
            {
                PutWriteModificationDate(value);
            }
        }

        /// <summary>
        /// <para>Retrieves the application object.</para>
        /// </summary>
        public abstract IEngine GetApplication();
        /// <summary>
        /// <para>PDF document content author information property write status.</para>
        /// </summary>
        public abstract bool GetWriteAuthor();
        /// <summary>
        /// <para>PDF document content author information property write status.</para>
        /// </summary>
        public abstract void PutWriteAuthor(bool Value);
        /// <summary>
        /// <para>PDF document content creator information property write status.</para>
        /// </summary>
        public abstract bool GetWriteCreator();
        /// <summary>
        /// <para>PDF document content creator information property write status.</para>
        /// </summary>
        public abstract void PutWriteCreator(bool Value);
        /// <summary>
        /// <para>PDF document content keywords information property write status.</para>
        /// </summary>
        public abstract bool GetWriteKeywords();
        /// <summary>
        /// <para>PDF document content keywords information property write status.</para>
        /// </summary>
        public abstract void PutWriteKeywords(bool Value);
        /// <summary>
        /// <para>PDF document content producer information property write status.</para>
        /// </summary>
        public abstract bool GetWriteProducer();
        /// <summary>
        /// <para>PDF document content producer information property write status.</para>
        /// </summary>
        public abstract void PutWriteProducer(bool Value);
        /// <summary>
        /// <para>PDF document content subject information property write status.</para>
        /// </summary>
        public abstract bool GetWriteSubject();
        /// <summary>
        /// <para>PDF document content subject information property write status.</para>
        /// </summary>
        public abstract void PutWriteSubject(bool Value);
        /// <summary>
        /// <para>PDF document content title information property write status.</para>
        /// </summary>
        public abstract bool GetWriteTitle();
        /// <summary>
        /// <para>PDF document content title information property write status.</para>
        /// </summary>
        public abstract void PutWriteTitle(bool Value);
        /// <summary>
        /// <para>PDF document content creation date information property write mode.</para>
        /// </summary>
        public abstract void PutWriteCreationDate(WriteDateEnum Value);
        /// <summary>
        /// <para>PDF document content creation date information property write mode.</para>
        /// </summary>
        public abstract WriteDateEnum GetWriteCreationDate();
        /// <summary>
        /// <para>PDF document content modification date information property write mode.</para>
        /// </summary>
        public abstract void PutWriteModificationDate(WriteDateEnum Value);
        /// <summary>
        /// <para>PDF document content modification date information property write mode.</para>
        /// </summary>
        public abstract WriteDateEnum GetWriteModificationDate();

        /// <summary>
        /// Native callers reach the static hooks through slots 7 to 23 of the managed vtable; each
        /// hook receives the raw instance pointer and returns an int status to the native side, and
        /// every hook shown here returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        private static int _GetWriteAuthorDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteAuthorDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static int _GetWriteCreatorDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteCreatorDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static int _GetWriteKeywordsDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteKeywordsDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static int _GetWriteProducerDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteProducerDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static int _GetWriteSubjectDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteSubjectDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static int _GetWriteTitleDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static int _PutWriteTitleDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        /// <summary>
        /// The date hooks come in Put-then-Get order, matching thunk indices 13 to 16 and vtable
        /// slots 20 to 23.
        /// </summary>
        private static int _PutWriteCreationDateDelegateHook(System.IntPtr __instance, WriteDateEnum Value)
        {
            return 0;
        }
        private static int _GetWriteCreationDateDelegateHook(System.IntPtr __instance, WriteDateEnum* Result)
        {
            return 0;
        }
        private static int _PutWriteModificationDateDelegateHook(System.IntPtr __instance, WriteDateEnum Value)
        {
            return 0;
        }
        private static int _GetWriteModificationDateDelegateHook(System.IntPtr __instance, WriteDateEnum* Result)
        {
            return 0;
        }

        /// <summary>
        /// Swaps the instance's native vtable for a shared one that keeps the first seven slots of
        /// the current vtable and routes the other 17 to the hooks; the thunk array and vtable are
        /// static, so the first full call builds them and later instances reuse them.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance; wrappers made from an existing pointer already have
            // __OriginalVTables set and so keep their native vtable.
            if (__OriginalVTables != null) return;
            // Saves the original vtable pointer before offset 0 is overwritten at the end of this
            // method.
            __OriginalVTables = new void*[] { (void*) ((IntPtr*) __Instance)[0] };
            // With destructorOnly, the instance keeps its original vtable and no thunks or shared
            // table are built.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // These null checks on the static arrays mean the thunks and the table are built only
            // on the first call, and every later instance shares them.
            if (_Thunks == null)
            {
                // 17 thunks, one for each abstract Get/Put method of this class.
                _Thunks = new void*[17];
                // Each delegate is stored in its static field before its function pointer is
                // taken, so the pointer keeps a live target.
                _GetApplicationDelegateInstance = _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetWriteAuthorDelegateInstance = _GetWriteAuthorDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetWriteAuthorDelegateInstance).ToPointer();
                _PutWriteAuthorDelegateInstance = _PutWriteAuthorDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutWriteAuthorDelegateInstance).ToPointer();
                _GetWriteCreatorDelegateInstance = _GetWriteCreatorDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetWriteCreatorDelegateInstance).ToPointer();
                _PutWriteCreatorDelegateInstance = _PutWriteCreatorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutWriteCreatorDelegateInstance).ToPointer();
                _GetWriteKeywordsDelegateInstance = _GetWriteKeywordsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetWriteKeywordsDelegateInstance).ToPointer();
                _PutWriteKeywordsDelegateInstance = _PutWriteKeywordsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutWriteKeywordsDelegateInstance).ToPointer();
                _GetWriteProducerDelegateInstance = _GetWriteProducerDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetWriteProducerDelegateInstance).ToPointer();
                _PutWriteProducerDelegateInstance = _PutWriteProducerDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutWriteProducerDelegateInstance).ToPointer();
                _GetWriteSubjectDelegateInstance = _GetWriteSubjectDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetWriteSubjectDelegateInstance).ToPointer();
                _PutWriteSubjectDelegateInstance = _PutWriteSubjectDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutWriteSubjectDelegateInstance).ToPointer();
                _GetWriteTitleDelegateInstance = _GetWriteTitleDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetWriteTitleDelegateInstance).ToPointer();
                _PutWriteTitleDelegateInstance = _PutWriteTitleDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutWriteTitleDelegateInstance).ToPointer();
                _PutWriteCreationDateDelegateInstance = _PutWriteCreationDateDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutWriteCreationDateDelegateInstance).ToPointer();
                _GetWriteCreationDateDelegateInstance = _GetWriteCreationDateDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetWriteCreationDateDelegateInstance).ToPointer();
                _PutWriteModificationDateDelegateInstance = _PutWriteModificationDateDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_PutWriteModificationDateDelegateInstance).ToPointer();
                _GetWriteModificationDateDelegateInstance = _GetWriteModificationDateDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetWriteModificationDateDelegateInstance).ToPointer();
            }
            // The shared vtable is copied from the vtable of whichever instance gets here first;
            // after this block, offset 0 of the current instance is set to the shared table, so
            // every instance set up this way reaches the same hooks.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 8 bytes per pointer times 24 slots gives 192 bytes, which holds 7 copied slots
                // plus the 17 thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(8 * 24).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 keep the entries of the vtable that __Instance currently points at.
                vfptr0[0] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[0];
                vfptr0[1] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[1];
                vfptr0[2] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[2];
                vfptr0[3] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[3];
                vfptr0[4] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[4];
                vfptr0[5] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[5];
                vfptr0[6] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[6];
                // From here on slot 7 + i holds _Thunks[i]: for example, slot 8 calls
                // _GetWriteAuthorDelegateHook and slot 23 calls
                // _GetWriteModificationDateDelegateHook, so reordering either array changes which
                // hook native callers reach.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
                vfptr0[15] = _Thunks[8];
                vfptr0[16] = _Thunks[9];
                vfptr0[17] = _Thunks[10];
                vfptr0[18] = _Thunks[11];
                vfptr0[19] = _Thunks[12];
                vfptr0[20] = _Thunks[13];
                vfptr0[21] = _Thunks[14];
                vfptr0[22] = _Thunks[15];
                vfptr0[23] = _Thunks[16];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address, even
        /// when they are different managed objects.
        /// </summary>
        public static bool operator==(IDocumentContentInfoWritingParams obj1, IDocumentContentInfoWritingParams obj2)
        {
            // Both null: equal, and no __Instance is read.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                // Exactly one null: unequal, which also keeps the address comparison below from
                // dereferencing null.
                return false;
            }

            // Example: two wrappers created by __CreateInstance from the same IntPtr compare equal
            // here, although they are distinct objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IDocumentContentInfoWritingParams obj1, IDocumentContentInfoWritingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Agrees with ==: null and objects of other types are never equal to this wrapper.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // as gives null for an object of another type, and the next line turns that into
            // false.
            var other = obj as IDocumentContentInfoWritingParams;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that == treats as equal always get the same hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }

}
