/*
 * Wraps two native interfaces for .NET: one language's settings, and a collection of languages.
 * Each wrapper holds a pointer to a native object and either borrows an existing one through
 * __CreateInstance or allocates its own 8-byte block in its parameterless and copy-shaped
 * constructors. Allocating constructors register the pointer in NativeToManagedMap, then call
 * SetupVTables, which builds one shared replacement function table on first use. That table copies
 * some entries of the object's current table and points the rest at static managed callbacks, then
 * is written into the object's first word. Equality and hashing go by the native pointer, not the
 * managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IBaseLanguage : System.IDisposable
    {
        /// <summary>
        /// Native layout of one object: only the function-table pointer at offset 0, so the
        /// allocating constructors reserve exactly 8 bytes per instance.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Pointer to the object's function table; SetupVTables reads it and overwrites it
            /// through __Instance rather than through this field.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds to the FREngine library export named in EntryPoint, passing the instance
            /// pointer; it is declared here but not called in this class.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBaseLanguage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Same binding style as ctor, with a second pointer argument; it is also declared but
            /// not called here.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBaseLanguage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Address of the native object; it stays zero when the pointer constructor receives null,
        /// and it is the key for equality, hashing and NativeToManagedMap.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Shared across threads and across every wrapper type that uses it, so lookups and writes
        /// need no outside lock; keys are native addresses and a later write for the same address
        /// replaces the earlier wrapper.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBaseLanguage> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBaseLanguage>();
        
        /// <summary>
        /// Wraps an existing native object without allocating; the concrete IBaseLanguageInternal
        /// does the work, and the result is not added to NativeToManagedMap here.
        /// </summary>
        internal static IBaseLanguage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IBaseLanguageInternal(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Overload for a native layout passed by value rather than by address.
        /// </summary>
        internal static IBaseLanguage __CreateInstance(IBaseLanguage.__Internal native, bool skipVTables = false)
        {
            return new IBaseLanguageInternal(native, skipVTables);
        }
        
        private protected int __PointerAdjustment;
        
        /// <summary>
        /// Non-null means the object's function-table pointer has already been captured, which
        /// makes SetupVTables return at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// Set only by the constructors that allocate the native block themselves; wrappers over
        /// borrowed pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Borrowing constructor; with a null pointer it returns early and leaves __Instance zero
        /// and __OriginalVTables null.
        /// </summary>
        private protected IBaseLanguage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Saving the current table pointer here means a later SetupVTables call leaves a
            // borrowed object's table untouched.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) native + 0) };
        }
        
        private protected IBaseLanguage()
        {
            // Fresh memory of sizeof(__Internal), 8 bytes, from the unmanaged heap, so the garbage
            // collector never moves it.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguage.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables runs, so the address maps to this wrapper as soon as
            // the managed table is in place.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name equals this class's own
            // name; in that case only the current table pointer is recorded and no callbacks are
            // installed.
            SetupVTables(GetType().FullName == "FREngine.IBaseLanguage");
        }
        
        /// <summary>
        /// Allocates and registers its own native block like the parameterless constructor; _0 is
        /// checked for null and its block is copied into the new one.
        /// </summary>
        private protected IBaseLanguage(global::FREngine.IBaseLanguage _0)
        {
            // The block is not yet allocated nor in NativeToManagedMap when this throws for a null
            // argument.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguage.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IBaseLanguage.__Internal*) __Instance) = *((IBaseLanguage.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IBaseLanguage");
        }
        
        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract FREngine.IEngine GetApplication();
        
        /// <summary>
        /// Each read calls GetApplication again; nothing is cached in the wrapper.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        public abstract bool GetIsNaturalLanguage();
        
        public abstract void PutIsNaturalLanguage(bool Value);
        
        /// <summary>
        /// Get and set forward straight to the abstract accessors, so the stored value lives
        /// wherever the concrete class keeps it.
        /// </summary>
        public bool IsNaturalLanguage
        {
            get
            {
                return GetIsNaturalLanguage();
            }
            set
            {
                PutIsNaturalLanguage(value);
            }
        }
        
        public abstract bool GetAllowWordsFromDictionaryOnly();
        
        public abstract void PutAllowWordsFromDictionaryOnly(bool Value);
        
        /// <summary>
        /// Same pass-through pattern: the setter calls PutAllowWordsFromDictionaryOnly with the new
        /// value and the getter reads it back through GetAllowWordsFromDictionaryOnly.
        /// </summary>
        public bool AllowWordsFromDictionaryOnly
        {
            get
            {
                return GetAllowWordsFromDictionaryOnly();
            }
            set
            {
                PutAllowWordsFromDictionaryOnly(value);
            }
        }
        
        public abstract string GetInternalName();
        
        public abstract void PutInternalName(string Value);
        
        public string InternalName
        {
            get
            {
                return GetInternalName();
            }
            set
            {
                PutInternalName(value);
            }
        }
        
        /// <summary>
        /// Exposed as a method pair instead of a property because each letter set is selected by a
        /// BaseLanguageLetterSetEnum argument, and plain C# properties cannot take one.
        /// </summary>
        public abstract string get_LetterSet(FREngine.BaseLanguageLetterSetEnum Type);

        public abstract void set_LetterSet(FREngine.BaseLanguageLetterSetEnum Type, string Value);
        
        public abstract FREngine.LanguageIdEnum GetLanguageId();
        
        public abstract void PutLanguageId(FREngine.LanguageIdEnum Value);
        
        public FREngine.LanguageIdEnum LanguageId
        {
            get
            {
                return GetLanguageId();
            }
            set
            {
                PutLanguageId(value);
            }
        }
        
        /// <summary>
        /// Takes another language wrapper as the source; the thunk table maps this call to native
        /// slot 20.
        /// </summary>
        public abstract void CopyFrom(FREngine.IBaseLanguage From);
        
        public abstract void SaveToFile(string Path);
        
        public abstract void LoadFromFile(string Path);
        
        public abstract FREngine.IHandle SaveToMemory();
        
        /// <summary>
        /// The memory handle is passed as a 64-bit integer rather than as an IHandle.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);
        
        public abstract FREngine.IDictionaryDescriptions GetDictionaryDescriptions();
        
        public FREngine.IDictionaryDescriptions DictionaryDescriptions
        {
            get
            {
                return GetDictionaryDescriptions();
            }
        }
        
        /// <summary>
        /// Kept in a static field so the delegate stays reachable while its function pointer sits
        /// in the native table; a collected delegate would leave that slot pointing at freed code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Each hook of this kind returns 0 to the native caller without reading __instance or
        /// writing Result; the others below follow the same shape with their own argument lists.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsNaturalLanguageDelegateInstance;
        
        private static int _GetIsNaturalLanguageDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutIsNaturalLanguageDelegateInstance;
        
        private static int _PutIsNaturalLanguageDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetAllowWordsFromDictionaryOnlyDelegateInstance;
        
        private static int _GetAllowWordsFromDictionaryOnlyDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutAllowWordsFromDictionaryOnlyDelegateInstance;
        
        private static int _PutAllowWordsFromDictionaryOnlyDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetInternalNameDelegateInstance;
        
        private static int _GetInternalNameDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_charPtr _PutInternalNameDelegateInstance;
        
        private static int _PutInternalNameDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtrPtr _GetLetterSetDelegateInstance;
        
        private static int _GetLetterSetDelegateHook(IntPtr __instance, global::FREngine.BaseLanguageLetterSetEnum Type, ref string Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtr _PutLetterSetDelegateInstance;
        
        private static int _PutLetterSetDelegateHook(IntPtr __instance, global::FREngine.BaseLanguageLetterSetEnum Type, string Value)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr _GetLanguageIdDelegateInstance;
        
        /// <summary>
        /// Unlike the other getters, the result arrives as a raw enum pointer rather than a ref
        /// parameter.
        /// </summary>
        private static int _GetLanguageIdDelegateHook(IntPtr __instance, FREngine.LanguageIdEnum* Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum _PutLanguageIdDelegateInstance;
        
        private static int _PutLanguageIdDelegateHook(IntPtr __instance, FREngine.LanguageIdEnum Value)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        
        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        
        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        
        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        
        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        
        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetDictionaryDescriptionsDelegateInstance;
        
        private static int _GetDictionaryDescriptionsDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Holds the single replacement table, built from the first instance that needs it and then
        /// shared by every later instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native entry points for the 17 hooks, created once and reused by every instance.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Runs once per instance and in this order: record the current table, build the callbacks
        /// once per process, build the shared table once per process, then point the object at it.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // An instance whose table pointer was already captured, such as one wrapping a
            // borrowed pointer, keeps its current table.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) this.__Instance };
            // Returning here leaves the object on its existing table with only the pointer
            // recorded.
            if (destructorOnly)
                return;
            // Null checks make the callback array and the table process-wide singletons, so a
            // second instance reuses them instead of allocating again.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[17];

                // Slot order in _Thunks follows the declaration order of the hooks; index 11 is
                // CopyFrom and index 16 is GetDictionaryDescriptions.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsNaturalLanguageDelegateInstance += _GetIsNaturalLanguageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetIsNaturalLanguageDelegateInstance).ToPointer();
                _PutIsNaturalLanguageDelegateInstance += _PutIsNaturalLanguageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutIsNaturalLanguageDelegateInstance).ToPointer();
                _GetAllowWordsFromDictionaryOnlyDelegateInstance += _GetAllowWordsFromDictionaryOnlyDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetAllowWordsFromDictionaryOnlyDelegateInstance).ToPointer();
                _PutAllowWordsFromDictionaryOnlyDelegateInstance += _PutAllowWordsFromDictionaryOnlyDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutAllowWordsFromDictionaryOnlyDelegateInstance).ToPointer();
                _GetInternalNameDelegateInstance += _GetInternalNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetInternalNameDelegateInstance).ToPointer();
                _PutInternalNameDelegateInstance += _PutInternalNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutInternalNameDelegateInstance).ToPointer();
                _GetLetterSetDelegateInstance += _GetLetterSetDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetLetterSetDelegateInstance).ToPointer();
                _PutLetterSetDelegateInstance += _PutLetterSetDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutLetterSetDelegateInstance).ToPointer();
                _GetLanguageIdDelegateInstance += _GetLanguageIdDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetLanguageIdDelegateInstance).ToPointer();
                _PutLanguageIdDelegateInstance += _PutLanguageIdDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutLanguageIdDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetDictionaryDescriptionsDelegateInstance += _GetDictionaryDescriptionsDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetDictionaryDescriptionsDelegateInstance).ToPointer();
            }
            // Once the table exists, the write after this block points this instance at it; every
            // instance then shares the same table and the same callbacks.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 8 + 8 * 25 = 208 bytes, or 26 eight-byte slots: 0–6 and 18–19 are copied from
                // the current table, 7–17 take _Thunks[0..10], and 20–25 take _Thunks[11..16].
                var vfptr1 = Marshal.AllocHGlobal(8 + 8 * 25);
                // The copied entries come from whichever instance built the table first, and the
                // allocation is never released in the shown code.
                __ManagedVTables[0] = vfptr1.ToPointer();
                ((void**) vfptr1)[0 + 0] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 0];
                ((void**) vfptr1)[0 + 1] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 1];
                ((void**) vfptr1)[0 + 2] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 2];
                ((void**) vfptr1)[0 + 3] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 3];
                ((void**) vfptr1)[0 + 4] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 4];
                ((void**) vfptr1)[0 + 5] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 5];
                ((void**) vfptr1)[0 + 6] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 6];
                ((void**) vfptr1)[0 + 7] = _Thunks[0];
                ((void**) vfptr1)[1 + 7] = _Thunks[1];
                ((void**) vfptr1)[2 + 7] = _Thunks[2];
                ((void**) vfptr1)[3 + 7] = _Thunks[3];
                ((void**) vfptr1)[4 + 7] = _Thunks[4];
                ((void**) vfptr1)[5 + 7] = _Thunks[5];
                ((void**) vfptr1)[6 + 7] = _Thunks[6];
                ((void**) vfptr1)[7 + 7] = _Thunks[7];
                ((void**) vfptr1)[8 + 7] = _Thunks[8];
                ((void**) vfptr1)[9 + 7] = _Thunks[9];
                ((void**) vfptr1)[10 + 7] = _Thunks[10];
                ((void**) vfptr1)[11 + 7] = ((void**) new IntPtr(*(void**) this.__Instance))[11 + 7];
                ((void**) vfptr1)[12 + 7] = ((void**) new IntPtr(*(void**) this.__Instance))[12 + 7];
                ((void**) vfptr1)[13 + 7] = _Thunks[11];
                ((void**) vfptr1)[14 + 7] = _Thunks[12];
                ((void**) vfptr1)[15 + 7] = _Thunks[13];
                ((void**) vfptr1)[16 + 7] = _Thunks[14];
                ((void**) vfptr1)[17 + 7] = _Thunks[15];
                ((void**) vfptr1)[18 + 7] = _Thunks[16];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two null references compare equal, one null compares unequal, and otherwise two wrappers
        /// are equal when they point at the same native object, even as distinct managed instances.
        /// </summary>
        public static bool operator==(IBaseLanguage obj1, IBaseLanguage obj2)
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

        public static bool operator!=(IBaseLanguage obj1, IBaseLanguage obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any non-IBaseLanguage argument yields false; otherwise it defers to operator==, so the
        /// pointer comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var result = obj as IBaseLanguage;
            return result != null && this == result;
        }

        /// <summary>
        /// Hashing the native address keeps this in line with operator==, so equal wrappers land in
        /// the same bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }

    /// <summary>
    /// Collection wrapper with the same allocation and table-swapping scheme as IBaseLanguage, but
    /// with eight callbacks and a shorter table.
    /// </summary>
    public unsafe abstract class IBaseLanguages : global::FREngine.IEnumerable, System.IDisposable
    {
        /// <summary>
        /// 8-byte layout holding only the function-table pointer, which is what each allocating
        /// constructor reserves.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBaseLanguages@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBaseLanguages@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Wraps an existing native collection through the concrete IBaseLanguagesInternal without
        /// allocating or registering.
        /// </summary>
        internal static global::FREngine.IBaseLanguages __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IBaseLanguagesInternal(native.ToPointer(), skipVTables);
        }
        
        internal static global::FREngine.IBaseLanguages __CreateInstance(global::FREngine.IBaseLanguages.__Internal native, bool skipVTables = false)
        {
            return new IBaseLanguagesInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Passes a null pointer to the base constructor and then sets the inherited fields itself;
        /// with a null native pointer it stops after zeroing __PointerAdjustment.
        /// </summary>
        private protected IBaseLanguages(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the current table here makes a later SetupVTables call return early for
            // borrowed pointers.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) native + 0) };
        }
        
        /// <summary>
        /// Chains to the pointer constructor with null, which returns early, then allocates 8
        /// bytes, registers the address and installs the managed table.
        /// </summary>
        private protected IBaseLanguages() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguages.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IBaseLanguages");
        }
        
        /// <summary>
        /// Allocates and registers like the parameterless constructor; _0's block is copied into
        /// the new one, and it throws before allocation if _0 is null.
        /// </summary>
        private protected IBaseLanguages(global::FREngine.IBaseLanguages _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguages.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IBaseLanguages.__Internal*) __Instance) = *((IBaseLanguages.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IBaseLanguages");
        }
        
        /// <summary>
        /// Renaming the indexer to Element keeps its generated member from clashing with the Item
        /// method declared below; reads go through GetElement, not Item.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public FREngine.IBaseLanguage this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }
        
        /// <summary>
        /// Reads call GetApplication each time, with no caching in the wrapper.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        /// <summary>
        /// Static so the delegate outlives every table slot that points at it; the hooks below all
        /// return 0 and ignore their arguments.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        
        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Concrete subclasses supply this; the indexer depends on it.
        /// </summary>
        public abstract FREngine.IBaseLanguage GetElement(int Index);
        
        public abstract FREngine.IEngine GetApplication();
        
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        
        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        public abstract int GetCount();

        /// <summary>
        /// Calls GetCount on every read, so the value reflects the native collection at the moment
        /// of access.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        
        /// <summary>
        /// Reached only by calling it by name; the indexer calls GetElement, not this method.
        /// </summary>
        public abstract FREngine.IBaseLanguage Item(int Index);
        
        public abstract void DeleteAt(int Index);
        
        public abstract void DeleteAll();
        
        public abstract FREngine.IBaseLanguage AddNew();
        
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        
        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        
        private static int _DeleteAtDelegateHook(IntPtr __instance, int Index)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        
        private static int _DeleteAllDelegateHook(IntPtr __instance)
        {
            return 0;
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _AddNewDelegateInstance;
        
        private static int _AddNewDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// One replacement table and one callback array per process for this type, separate from
        /// IBaseLanguage's static fields of the same names.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Same sequence as IBaseLanguage.SetupVTables: an early return if the table is already
        /// recorded, an optional return after recording it, one-time callback and table
        /// construction, then the pointer swap.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) this.__Instance };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Eight callbacks in declaration order: GetEnumerator, GetElement, GetApplication,
                // GetCount, Item, DeleteAt, DeleteAll and AddNew.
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
                // 8 + 8 * 14 = 120 bytes, or 15 slots: 0–6 are copied from the current table and
                // 7–14 take _Thunks[0..7], so AddNew sits in slot 14.
                var vfptr1 = Marshal.AllocHGlobal(8 + 8 * 14);
                __ManagedVTables[0] = vfptr1.ToPointer();
                ((void**) vfptr1)[0 + 0] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 0];
                ((void**) vfptr1)[0 + 1] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 1];
                ((void**) vfptr1)[0 + 2] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 2];
                ((void**) vfptr1)[0 + 3] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 3];
                ((void**) vfptr1)[0 + 4] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 4];
                ((void**) vfptr1)[0 + 5] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 5];
                ((void**) vfptr1)[0 + 6] = ((void**) new IntPtr(*(void**) this.__Instance))[0 + 6];
                ((void**) vfptr1)[0 + 7] = _Thunks[0];
                ((void**) vfptr1)[1 + 7] = _Thunks[1];
                ((void**) vfptr1)[2 + 7] = _Thunks[2];
                ((void**) vfptr1)[3 + 7] = _Thunks[3];
                ((void**) vfptr1)[4 + 7] = _Thunks[4];
                ((void**) vfptr1)[5 + 7] = _Thunks[5];
                ((void**) vfptr1)[6 + 7] = _Thunks[6];
                ((void**) vfptr1)[7 + 7] = _Thunks[7];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null handling matches IBaseLanguage: both null is equal, one null is unequal, otherwise
        /// the native addresses are compared.
        /// </summary>
        public static bool operator==(IBaseLanguages obj1, IBaseLanguages obj2)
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

        public static bool operator!=(IBaseLanguages obj1, IBaseLanguages obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Non-collection arguments and null give false; other cases defer to operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as IBaseLanguages;
            return result != null && this == result;
        }

        /// <summary>
        /// Uses the native address so that wrappers equal under operator== also share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
