/*
 * Wraps a native text-language object in an abstract .NET class whose identity is the native
 * address in __Instance, so equality and hashing both go by that address. Wrappers come either
 * from __CreateInstance, which wraps an existing native pointer, or from the protected
 * constructors, which allocate unmanaged memory, mark it owned, register the wrapper in
 * NativeToManagedMap and call SetupVTables. SetupVTables builds one function table per process,
 * keeping some of the object's existing entries and pointing the rest at static managed hooks, and
 * then swaps it into the object. The public properties forward to abstract Get/Put methods that
 * subclasses implement.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    #pragma warning disable CS0108
    public unsafe abstract partial class ITextLanguage : IDisposable
    {
        /// <summary>
        /// The struct is exactly one function-table pointer at offset 0, and Size pins it at 8
        /// bytes so its layout lines up with the start of the native object.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// This is the first word of the native object, the same word that SetupVTables and the
            /// pointer-wrapping constructor read and overwrite through __Instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds ctor to the native export named in EntryPoint, using the Cdecl convention; it
            /// receives the object address in __instance and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextLanguage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Works like ctor, but also passes the address of the source object as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextLanguage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        private protected int __PointerAdjustment;
        
        /// <summary>
        /// This map is shared by all wrappers across threads. Only the two allocating constructors
        /// add entries, keyed by their own __Instance. Assigning through the indexer replaces any
        /// existing entry for the same address instead of throwing.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextLanguage> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextLanguage>();
        
        /// <summary>
        /// Holds the function-table pointer the object had before any swap. SetupVTables treats a
        /// non-null value as meaning setup has already happened.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        internal IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Each call creates a new wrapper, so two wrappers over one address are different objects
        /// but still compare equal through == and Equals.
        /// </summary>
        internal static ITextLanguage __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITextLanguageInternal(native.ToPointer(), skipVTables);
        }
        
        internal static ITextLanguage __CreateInstance(ITextLanguage.__Internal native, bool skipVTables = false)
        {
            return new ITextLanguageInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Only the constructors that allocate __Instance themselves set this to true; the
        /// pointer-wrapping constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A null pointer returns at once, leaving __Instance as IntPtr.Zero and __OriginalVTables
        /// null. Otherwise the current table pointer is recorded, which makes any later
        /// SetupVTables call on this wrapper return immediately and keeps the object's own table.
        /// This wrapper is never added to NativeToManagedMap.
        /// </summary>
        private protected ITextLanguage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
        }

        /// <summary>
        /// Allocates 8 bytes of unmanaged memory to serve as the object, marks it owned, and
        /// registers it in NativeToManagedMap before the table swap runs.
        /// </summary>
        private protected ITextLanguage()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // ITextLanguage is abstract, so GetType() always returns a subclass and its full name
            // never equals this string. The argument is therefore false, and the full managed
            // table is installed.
            SetupVTables(GetType().FullName == "FREngine.ITextLanguage");
        }

        /// <summary>
        /// Uses the same allocation, ownership and registration as the parameterless constructor. A
        /// null _0 throws ArgumentNullException because the native side takes it by reference.
        /// </summary>
        private protected ITextLanguage(ITextLanguage _0)
        {
            if (ReferenceEquals(_0, null)) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITextLanguage.__Internal*) __Instance) = *((ITextLanguage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITextLanguage");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true; because the method is
        /// virtual, a subclass can replace this path.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract IEngine GetApplication();

        /// <summary>
        /// Application, InternalName, BaseLanguages, ProhibitingDictionaries, ImpliedTextCategory
        /// and RecognitionSet are thin wrappers. Each get or set calls the matching abstract method
        /// once, with no caching, so every access reaches the subclass.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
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
        /// Letter sets go through a method pair rather than a property because a C# property cannot
        /// take the Type argument that picks which set is meant.
        /// </summary>
        public abstract string get_LetterSet(TextLanguageLetterSetEnum Type);

        public abstract void set_LetterSet(TextLanguageLetterSetEnum Type, string Value);

        public abstract IBaseLanguages GetBaseLanguages();

        public IBaseLanguages BaseLanguages
        {
            get
            {
                return GetBaseLanguages();
            }
        }

        public abstract IDictionaryDescriptions GetProhibitingDictionaries();

        public IDictionaryDescriptions ProhibitingDictionaries
        {
            get
            {
                return GetProhibitingDictionaries();
            }
        }

        public abstract TextCategoryEnum GetImpliedTextCategory();

        public abstract void PutImpliedTextCategory(TextCategoryEnum Value);

        public TextCategoryEnum ImpliedTextCategory
        {
            get
            {
                return GetImpliedTextCategory();
            }
            set
            {
                PutImpliedTextCategory(value);
            }
        }
        public abstract void CopyFrom(ITextLanguage From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract string GetRecognitionSet();

        public string RecognitionSet
        {
            get
            {
                return GetRecognitionSet();
            }
        }

        /// <summary>
        /// Each static delegate field pairs with the hook below it. A pointer from
        /// Marshal.GetFunctionPointerForDelegate stays valid only while its delegate is alive, and
        /// holding the delegates in static fields keeps them reachable for the life of the process.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetInternalNameDelegateInstance;

        private static int _GetInternalNameDelegateHook(IntPtr __instance, ref string Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtr _PutInternalNameDelegateInstance;

        private static int _PutInternalNameDelegateHook(IntPtr __instance, string Value)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtrPtr _GetLetterSetDelegateInstance;

        private static int _GetLetterSetDelegateHook(IntPtr __instance, TextLanguageLetterSetEnum Type, ref string Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextLanguageLetterSetEnum_charPtr _PutLetterSetDelegateInstance;

        private static int _PutLetterSetDelegateHook(IntPtr __instance, TextLanguageLetterSetEnum Type, string Value)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetBaseLanguagesDelegateInstance;

        private static int _GetBaseLanguagesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetProhibitingDictionariesDelegateInstance;

        private static int _GetProhibitingDictionariesDelegateHook(IntPtr __instance, IntPtr Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextCategoryEnumPtr _GetImpliedTextCategoryDelegateInstance;

        private static int _GetImpliedTextCategoryDelegateHook(IntPtr __instance, TextCategoryEnum* Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_FREngine_TextCategoryEnum _PutImpliedTextCategoryDelegateInstance;

        private static int _PutImpliedTextCategoryDelegateHook(IntPtr __instance, TextCategoryEnum Value)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            var __ret = default(int);
            return __ret;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetRecognitionSetDelegateInstance;

        private static int _GetRecognitionSetDelegateHook(IntPtr __instance, ref string Result)
        {
            var __ret = default(int);
            return __ret;
        }

        /// <summary>
        /// Both tables are static, so the first instance that reaches SetupVTables builds them and
        /// every later instance reuses them.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Holds 15 entries, one per hook, in the order they are filled in SetupVTables.
        /// </summary>
        private static void*[] _Thunks;

        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Skips all work if __OriginalVTables is already set. Otherwise it records the current
        /// table pointer, builds the shared thunks and table on first use, and finally writes the
        /// shared table into the object's first word. From then on the object dispatches through
        /// the managed table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
            // With destructorOnly, the original table pointer is recorded but the object keeps its
            // own table.
            if (destructorOnly)
                return;
            // The thunks are built only once per process, whichever instance gets here first.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[15];
                // += on a null delegate field just stores the hook, so the field ends up holding
                // exactly one method.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetInternalNameDelegateInstance += _GetInternalNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetInternalNameDelegateInstance).ToPointer();
                _PutInternalNameDelegateInstance += _PutInternalNameDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutInternalNameDelegateInstance).ToPointer();
                _GetLetterSetDelegateInstance += _GetLetterSetDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetLetterSetDelegateInstance).ToPointer();
                _PutLetterSetDelegateInstance += _PutLetterSetDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutLetterSetDelegateInstance).ToPointer();
                _GetBaseLanguagesDelegateInstance += _GetBaseLanguagesDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetBaseLanguagesDelegateInstance).ToPointer();
                _GetProhibitingDictionariesDelegateInstance += _GetProhibitingDictionariesDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetProhibitingDictionariesDelegateInstance).ToPointer();
                _GetImpliedTextCategoryDelegateInstance += _GetImpliedTextCategoryDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetImpliedTextCategoryDelegateInstance).ToPointer();
                _PutImpliedTextCategoryDelegateInstance += _PutImpliedTextCategoryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutImpliedTextCategoryDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetRecognitionSetDelegateInstance += _GetRecognitionSetDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetRecognitionSetDelegateInstance).ToPointer();
            }
            // The table copies its kept entries from whichever instance builds it first, and every
            // later instance then receives that same table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Slots 0 through 23 are written below, so 24 pointers at 8 bytes each fill
                // exactly these 192 bytes.
                var vfptr0 = (void**) Marshal.AllocHGlobal(192).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 through 6 are copied from the object's current table, so those entries
                // keep their existing targets.
                vfptr0[0] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 0];
                vfptr0[1] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 1];
                vfptr0[2] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 2];
                vfptr0[3] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 3];
                vfptr0[4] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 4];
                vfptr0[5] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 5];
                vfptr0[6] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 6];
                // Slots 7 through 15 take thunks 0 through 8 in order; for example, slot 10 gets
                // _Thunks[3], the letter-set getter hook.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
                vfptr0[15] = _Thunks[8];
                // Slots 16 and 17 also keep their existing targets, which is why thunk numbering
                // resumes with _Thunks[9] at slot 18 and ends with _Thunks[14] at slot 23.
                vfptr0[16] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 16];
                vfptr0[17] = ((void**) new IntPtr(((void**) __Instance)[0]))[0 + 17];
                vfptr0[18] = _Thunks[9];
                vfptr0[19] = _Thunks[10];
                vfptr0[20] = _Thunks[11];
                vfptr0[21] = _Thunks[12];
                vfptr0[22] = _Thunks[13];
                vfptr0[23] = _Thunks[14];
            }
            }
            ((void**) __Instance)[0] = __ManagedVTables[0];
        }

        /// <summary>
        /// Two nulls are equal and a null never equals a non-null; otherwise the result compares
        /// native addresses, not wrapper references.
        /// </summary>
        public static bool operator ==(ITextLanguage obj1, ITextLanguage obj2)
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

        public static bool operator !=(ITextLanguage obj1, ITextLanguage obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for any object that is not an ITextLanguage, and otherwise
        /// defers to ==, so the result also goes by native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as ITextLanguage;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return other == this;
        }

        /// <summary>
        /// Hashes the native address so that wrappers that == treats as equal, such as two created
        /// by __CreateInstance for one pointer, also get equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
