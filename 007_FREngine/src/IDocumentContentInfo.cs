/*
 * Wraps a native document-properties object whose first eight bytes are a function-table pointer,
 * and lets managed subclasses answer that object's calls. Wrappers either adopt an existing native
 * pointer or allocate their own block and register it in a shared address-to-wrapper map. For
 * allocated instances, SetupVTables builds one process-wide replacement table, keeping the leading
 * native slots and appending twenty delegate thunks, then points the instance at it. The public
 * properties all forward to abstract get and put methods, so a subclass decides where each value
 * lives. Equality and hashing follow the native address, not the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;
    using __IntPtr = global::System.IntPtr;
    using __SuppressUnmanagedCodeSecurity = global::System.Security.SuppressUnmanagedCodeSecurityAttribute;
    using __StringBuilder = global::System.Text.StringBuilder;
    using global::FREngine.Delegates;
    
    public unsafe abstract partial class IDocumentContentInfo : IDisposable
    {
        /// <summary>
        /// Native layout of the object: a single function-table pointer, so the struct is exactly
        /// one 8-byte pointer wide.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Points at the native function table; SetupVTables reads this slot to find the
            /// original table and overwrites it with the managed one.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Imports the native default constructor from the FREngine library by its exported
            /// symbol name, using the Cdecl convention.
            /// </summary>
            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl, EntryPoint="??0IDocumentContentInfo@@QEAA@XZ")]
            [__SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Imports the native copy constructor; the second pointer is the source object to copy
            /// from.
            /// </summary>
            [__DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl, EntryPoint="??0IDocumentContentInfo@@QEAA@AEBU0@@Z")]
            [__SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Address of the native object this wrapper stands for; equality, hashing and the
        /// function-table patch all key on it.
        /// </summary>
        internal __IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Wraps an existing native pointer in the concrete internal subclass; skipVTables is
        /// passed through unchanged to that subclass's constructor.
        /// </summary>
        internal static IDocumentContentInfo __CreateInstance(__IntPtr native, bool skipVTables = false)
        {
            return new IDocumentContentInfoInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Builds a wrapper from a by-value copy of the native layout rather than from a pointer.
        /// </summary>
        internal static IDocumentContentInfo __CreateInstance(global::FREngine.IDocumentContentInfo.__Internal native, bool skipVTables = false)
        {
            return new IDocumentContentInfoInternal(native, skipVTables);
        }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps native addresses back to their managed wrappers; the allocating constructors add
        /// themselves here, while the pointer-adopting constructor does not. It is concurrent so
        /// wrappers can be created from several threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentContentInfo> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentContentInfo>();
        /// <summary>
        /// Holds the function-table pointer the instance had before patching; SetupVTables treats a
        /// non-null value as "already set up" and returns early.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True only for instances whose native block was allocated here with AllocHGlobal rather
        /// than adopted from an existing pointer.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts a native object without allocating, registering or patching; a null pointer
        /// leaves __Instance at zero and the original table unset.
        /// </summary>
        private protected IDocumentContentInfo(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new __IntPtr(native);
            // Recording the current table here also makes any later SetupVTables call return at
            // once, so adopted objects keep their native functions.
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) __Instance };
        }
        
        /// <summary>
        /// Allocates a fresh native block owned by this wrapper and routes its calls through the
        /// managed table.
        /// </summary>
        private protected IDocumentContentInfo()
        {
            // The block is the size of __Internal, 8 bytes, enough only for the function-table
            // pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentContentInfo.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before the table is patched, so a native call arriving through
            // the new table can already find this wrapper by address.
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly this class, so a
            // derived class always gets the full managed table rather than the destructor-only
            // path.
            SetupVTables(GetType().FullName == "FREngine.IDocumentContentInfo");
        }
        
        /// <summary>
        /// Copy-style constructor: allocates and registers a new block exactly as the default
        /// constructor does, and rejects a null source because the native signature takes a
        /// reference.
        /// </summary>
        private protected IDocumentContentInfo(global::FREngine.IDocumentContentInfo _0)
        {
            // The check comes before allocation and registration, so a null argument throws with
            // nothing allocated and nothing in the map.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentContentInfo.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __0 = _0.__Instance;
            *((IDocumentContentInfo.__Internal*) __Instance) = *((IDocumentContentInfo.__Internal*) __0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentContentInfo");
        }

        /// <summary>
        /// Forwards to the disposing overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each abstract Get and Put pair below is implemented by a subclass; the matching property
        /// only forwards to it, so overriding the method changes the property too.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Dictionary value is read and written through the subclass; the property adds no caching
        /// or null handling.
        /// </summary>
        public abstract global::FREngine.IDocumentInformationDictionary GetDocumentInformationDictionary();
        
        public abstract void PutDocumentInformationDictionary(global::FREngine.IDocumentInformationDictionary Value);
        
        public global::FREngine.IDocumentInformationDictionary DocumentInformationDictionary
        {
            get
            {
                return GetDocumentInformationDictionary();
            }
            set
            {
                PutDocumentInformationDictionary(value);
            }
        }

        /// <summary>
        /// The string properties (author, keywords, subject, title, creator, producer and both
        /// dates) follow one pattern: a getter that returns the subclass's value and a setter that
        /// hands the value straight to the subclass.
        /// </summary>
        public abstract string GetAuthor();
        
        public abstract void PutAuthor(string Value);
        
        public string Author
        {
            get
            {
                return GetAuthor();
            }
            set
            {
                PutAuthor(value);
            }
        }

        public abstract string GetKeywords();
        
        public abstract void PutKeywords(string Value);
        
        public string Keywords
        {
            get
            {
                return GetKeywords();
            }
            set
            {
                PutKeywords(value);
            }
        }

        public abstract string GetSubject();
        
        public abstract void PutSubject(string Value);
        
        public string Subject
        {
            get
            {
                return GetSubject();
            }
            set
            {
                PutSubject(value);
            }
        }

        public abstract string GetTitle();
        
        public abstract void PutTitle(string Value);
        
        public string Title
        {
            get
            {
                return GetTitle();
            }
            set
            {
                PutTitle(value);
            }
        }

        public abstract string GetCreator();
        
        public abstract void PutCreator(string Value);
        
        public string Creator
        {
            get
            {
                return GetCreator();
            }
            set
            {
                PutCreator(value);
            }
        }

        public abstract string GetProducer();
        
        public abstract void PutProducer(string Value);
        
        public string Producer
        {
            get
            {
                return GetProducer();
            }
            set
            {
                PutProducer(value);
            }
        }

        /// <summary>
        /// The author list is get-only: there is no Put method and no setter.
        /// </summary>
        public abstract global::FREngine.IAuthorsList GetAuthorsList();
        
        public global::FREngine.IAuthorsList AuthorsList
        {
            get
            {
                return GetAuthorsList();
            }
        }

        /// <summary>
        /// Dates are passed as plain strings; no parsing or format check happens at this level.
        /// </summary>
        public abstract string GetCreationDate();
        
        public abstract void PutCreationDate(string Value);
        
        public string CreationDate
        {
            get
            {
                return GetCreationDate();
            }
            set
            {
                PutCreationDate(value);
            }
        }

        public abstract string GetModificationDate();
        
        public abstract void PutModificationDate(string Value);
        
        public string ModificationDate
        {
            get
            {
                return GetModificationDate();
            }
            set
            {
                PutModificationDate(value);
            }
        }
        
        /// <summary>
        /// Static hooks, one per appended slot, whose signatures match the delegate types of the
        /// native table; as written each one returns 0 and never reads the instance pointer or
        /// writes its result argument.
        /// </summary>
        static int _GetApplicationDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return default(int);
        }
        
        static int _GetDocumentInformationDictionaryDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return default(int);
        }
        
        static int _PutDocumentInformationDictionaryDelegateHook(__IntPtr __instance, __IntPtr Value)
        {
            return default(int);
        }
        
        /// <summary>
        /// String getters take a ref string result, matching the pointer-to-pointer delegate type
        /// used for these slots.
        /// </summary>
        static int _GetAuthorDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutAuthorDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetKeywordsDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutKeywordsDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetSubjectDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutSubjectDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetTitleDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutTitleDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetCreatorDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutCreatorDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetProducerDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutProducerDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetAuthorsListDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return default(int);
        }
        
        static int _GetCreationDateDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutCreationDateDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        static int _GetModificationDateDelegateHook(__IntPtr __instance, ref string Result)
        {
            return default(int);
        }
        
        static int _PutModificationDateDelegateHook(__IntPtr __instance, string Value)
        {
            return default(int);
        }
        
        /// <summary>
        /// Static delegate fields keep each hook delegate reachable for the life of the process,
        /// which the function pointers from GetFunctionPointerForDelegate need in order to stay
        /// callable from native code.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        static Delegates.Func_int_IntPtr_IntPtr _GetDocumentInformationDictionaryDelegateInstance;
        
        static Delegates.Func_int_IntPtr_IntPtr _PutDocumentInformationDictionaryDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetAuthorDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutAuthorDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetKeywordsDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutKeywordsDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetSubjectDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutSubjectDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetTitleDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutTitleDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetCreatorDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutCreatorDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetProducerDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutProducerDelegateInstance;
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAuthorsListDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetCreationDateDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutCreationDateDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtrPtr _GetModificationDateDelegateInstance;
        
        static Delegates.Func_int_IntPtr_charPtr _PutModificationDateDelegateInstance;
        
        /// <summary>
        /// One shared replacement table for every instance: allocated once, never freed, and
        /// pointed to by each patched object.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable entry points for the twenty hooks, in slot order; built once and reused
        /// for every instance.
        /// </summary>
        private static void*[] _Thunks;
        /// <summary>
        /// Guards the one-time building of the thunks and the shared table.
        /// </summary>
        private static readonly object __vtablesLock = new object();
        
        /// <summary>
        /// Swaps the instance's function-table pointer for the shared managed table, building the
        /// thunks and the table on first use.
        /// </summary>
        void SetupVTables(bool destructorOnly = false)
        {
            var native = (void*)__Instance;
            // Returning when an original table is already recorded prevents double patching and
            // leaves adopted native objects untouched.
            if (__OriginalVTables is not null)
                return;
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) __Instance };
            // In the destructor-only case the original table is recorded but nothing is built or
            // patched.
            if (destructorOnly)
                return;
            // First call only: each hook is wrapped in its delegate field and turned into a raw
            // function pointer; array index equals position after the preserved native slots.
            lock (__vtablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[20];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Index 0 here lands in table slot 7, because the first seven slots are copied
                // from the native table.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_IntPtr>(_GetApplicationDelegateInstance).ToPointer();
                _GetDocumentInformationDictionaryDelegateInstance += _GetDocumentInformationDictionaryDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_IntPtr>(_GetDocumentInformationDictionaryDelegateInstance).ToPointer();
                _PutDocumentInformationDictionaryDelegateInstance += _PutDocumentInformationDictionaryDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_IntPtr>(_PutDocumentInformationDictionaryDelegateInstance).ToPointer();
                _GetAuthorDelegateInstance += _GetAuthorDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetAuthorDelegateInstance).ToPointer();
                _PutAuthorDelegateInstance += _PutAuthorDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutAuthorDelegateInstance).ToPointer();
                _GetKeywordsDelegateInstance += _GetKeywordsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetKeywordsDelegateInstance).ToPointer();
                _PutKeywordsDelegateInstance += _PutKeywordsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutKeywordsDelegateInstance).ToPointer();
                _GetSubjectDelegateInstance += _GetSubjectDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetSubjectDelegateInstance).ToPointer();
                _PutSubjectDelegateInstance += _PutSubjectDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutSubjectDelegateInstance).ToPointer();
                _GetTitleDelegateInstance += _GetTitleDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetTitleDelegateInstance).ToPointer();
                _PutTitleDelegateInstance += _PutTitleDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutTitleDelegateInstance).ToPointer();
                _GetCreatorDelegateInstance += _GetCreatorDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetCreatorDelegateInstance).ToPointer();
                _PutCreatorDelegateInstance += _PutCreatorDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutCreatorDelegateInstance).ToPointer();
                _GetProducerDelegateInstance += _GetProducerDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetProducerDelegateInstance).ToPointer();
                _PutProducerDelegateInstance += _PutProducerDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutProducerDelegateInstance).ToPointer();
                _GetAuthorsListDelegateInstance += _GetAuthorsListDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_IntPtr>(_GetAuthorsListDelegateInstance).ToPointer();
                _GetCreationDateDelegateInstance += _GetCreationDateDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetCreationDateDelegateInstance).ToPointer();
                _PutCreationDateDelegateInstance += _PutCreationDateDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutCreationDateDelegateInstance).ToPointer();
                _GetModificationDateDelegateInstance += _GetModificationDateDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtrPtr>(_GetModificationDateDelegateInstance).ToPointer();
                _PutModificationDateDelegateInstance += _PutModificationDateDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate<Func_int_IntPtr_charPtr>(_PutModificationDateDelegateInstance).ToPointer();
            }
            // The table is built from the first instance that reaches this point; later instances
            // reuse it without reading their own original table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 216 bytes is 27 slots of 8 bytes each: 7 preserved native slots plus 20 thunks.
                var vfptr0 = Marshal.AllocHGlobal(216);
                __ManagedVTables[0] = vfptr0.ToPointer();
                // Reads the instance's current function-table pointer so its leading slots can be
                // copied.
                var originalVTable = new IntPtr(*(void**) native);
                // Slots 0 to 6, bytes 0 to 55, are copied verbatim, so calls to those slots still
                // reach the native functions.
                for (int slot = 0; slot < 7; slot++)
                    *(IntPtr*)(vfptr0 + slot * 8) = *(IntPtr*)(originalVTable + slot * 8);
                // Thunk i goes to byte 56 + 8i; for example thunk 19 lands at byte 208 and fills
                // bytes 208 to 215, the end of the 216-byte block.
                for (int thunk = 0; thunk < 20; thunk++)
                    *(IntPtr*)(vfptr0 + 56 + thunk * 8) = (IntPtr)_Thunks[thunk];
            }
            }
        
            *(void**) native = __ManagedVTables[0];
        }
        
        /// <summary>
        /// Two nulls compare equal and a single null compares unequal; otherwise wrappers are equal
        /// when they wrap the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IDocumentContentInfo obj1, IDocumentContentInfo obj2)
        {
            if (ReferenceEquals(obj1, null))
                return ReferenceEquals(obj2, null);
        
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
        
            // Comparing __Instance means two wrappers made by separate __CreateInstance calls on
            // one pointer count as equal.
            return obj1.__Instance == obj2.__Instance;
        }
        
        /// <summary>
        /// Defined as the negation of == so both operators share the null and address rules.
        /// </summary>
        public static bool operator!=(IDocumentContentInfo obj1, IDocumentContentInfo obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Non-wrapper objects and null give false; wrappers defer to the address comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
        
            var ptr = obj as IDocumentContentInfo;
        
            return !ReferenceEquals(ptr, null) && ptr == this;
        }
        
        /// <summary>
        /// Hashes the native address, matching Equals so wrappers of the same native object fall
        /// into the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
