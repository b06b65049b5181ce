/*
 * Wraps one recognized native word in an abstract managed class whose properties forward to
 * abstract getters for its text, first symbol position, model type, dictionary flag, region and
 * engine. A wrapper either adopts an existing native address and keeps its table pointer, or owns
 * an 8-byte native block whose table pointer SetupVTables replaces with a managed table. That
 * table is built once per class from seven slots copied off the native table plus seven static
 * thunks, one per getter including GetRecognitionVariants. The static NativeToManagedMap links
 * native addresses to the wrappers that own them, and equality compares those addresses.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Class Word.
    /// </summary>
    public abstract unsafe partial class IWord : IDisposable
    {
        /// <summary>
        /// Native layout holds only the table pointer, 8 bytes at offset 0, which is why the owning
        /// constructors allocate exactly 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            public global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported from the FREngine library with the Cdecl convention; it takes the address
            /// to construct at.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWord@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Two-address form of the same import, with _0 as the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWord@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps native addresses to their wrappers. As a concurrent dictionary it takes
        /// registrations from several threads without an extra lock. The owning constructors add to
        /// it, while the adopting constructor here does not.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IWord> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IWord>();

        /// <summary>
        /// None of the constructors in this class assigns it, so it keeps its default of 0 here.
        /// </summary>
        private protected int __PointerAdjustment;

        /// <summary>
        /// Saved table pointer of the native object; SetupVTables skips installing the managed
        /// table whenever this is non-null.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Returns a new IWordInternal over the given native address and passes skipVTables on.
        /// </summary>
        internal static IWord __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IWordInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that passes the native struct by value to IWordInternal.
        /// </summary>
        internal static global::FREngine.IWord __CreateInstance(IWord.__Internal native, bool skipVTables = false)
        {
            return new IWordInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: a null pointer leaves the wrapper without an address. Otherwise
        /// the address and its current table pointer are stored, so SetupVTables will not later
        /// overwrite that object's table.
        /// </summary>
        private protected IWord(void* native, bool skipVTables = false)
        {

            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {*(void**) ((ulong) __Instance + 0)};


        }

        /// <summary>
        /// Owning constructor: it allocates an 8-byte native block, marks the block as owned,
        /// registers it in NativeToManagedMap and then installs the managed table.
        /// </summary>
        private protected unsafe IWord()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IWord");
        }

        /// <summary>
        /// Copy form: it builds and registers its own native block like the parameterless
        /// constructor, and a null source raises ArgumentNullException before SetupVTables runs.
        /// </summary>
        private protected unsafe IWord(IWord _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IWord.__Internal*) __Instance) = *((IWord.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IWord");
        }

        /// <summary>
        /// Delegates to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get => GetApplication();
        }

        /// <summary>
        /// Each read calls GetText again, so the value is never cached; the other properties behave
        /// the same way.
        /// </summary>
        public string Text
        {
            get => GetText();
        }

        public int FirstSymbolPosition
        {
            get => GetFirstSymbolPosition();
        }

        public WordModelTypeEnum ModelType
        {
            get => GetModelType();
        }

        public bool IsWordFromDictionary
        {
            get => GetIsWordFromDictionary();
        }

        public IRegion Region
        {
            get => GetRegion();
        }

        /// <summary>
        /// Static hook whose function pointer fills a slot of the managed table; it receives the
        /// native instance address and a result location and returns an int status.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetRecognitionVariantsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Unlike the pointer results of the other hooks, the text result here and the dictionary
        /// flag below are passed by ref.
        /// </summary>
        private static int _GetTextDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _GetFirstSymbolPositionDelegateHook(global::System.IntPtr __instance, int *Result)
        {
            return 0;
        }

        private static int _GetModelTypeDelegateHook(global::System.IntPtr __instance, WordModelTypeEnum *Result)
        {
            return 0;
        }

        private static int _GetIsWordFromDictionaryDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _GetRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static fields keep the delegates reachable while the function pointers obtained from
        /// them sit in the shared table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetRecognitionVariantsDelegateInstance;

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetFirstSymbolPositionDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr _GetModelTypeDelegateInstance;

        private static Delegates.Func_int_IntPtr_boolPtr _GetIsWordFromDictionaryDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetRegionDelegateInstance;


        /// <summary>
        /// Kept per class, not per instance: one managed table and seven thunk pointers, reused by
        /// every wrapper this class sets up.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] __Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Replaces the instance's table pointer with the shared managed table. It exits early if a
        /// table pointer is already saved, and with destructorOnly set it only saves the original
        /// pointer. Both statics are created on first need and reused afterwards.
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
                // Seven thunks in slot order: GetApplication, GetRecognitionVariants, GetText,
                // GetFirstSymbolPosition, GetModelType, GetIsWordFromDictionary, GetRegion. This
                // order fixes which table slot each method occupies.
                __Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                __Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetRecognitionVariantsDelegateInstance += _GetRecognitionVariantsDelegateHook;
                __Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetRecognitionVariantsDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                __Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetFirstSymbolPositionDelegateInstance += _GetFirstSymbolPositionDelegateHook;
                __Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetFirstSymbolPositionDelegateInstance).ToPointer();
                _GetModelTypeDelegateInstance += _GetModelTypeDelegateHook;
                __Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetModelTypeDelegateInstance).ToPointer();
                _GetIsWordFromDictionaryDelegateInstance += _GetIsWordFromDictionaryDelegateHook;
                __Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIsWordFromDictionaryDelegateInstance).ToPointer();
                _GetRegionDelegateInstance += _GetRegionDelegateHook;
                __Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetRegionDelegateInstance).ToPointer();
            }

            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                // 112 bytes is 14 slots of 8. Offsets 0 to 48 copy the seven leading slots of the
                // native table the instance currently points to, and offsets 56 to 104 hold the
                // seven thunks. Adding a getter means growing this size by 8 and the thunk array
                // by one.
                var vfptrBehindRttiPointer = Marshal.AllocHGlobal(112);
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
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 96) = (IntPtr) __Thunks[5];
                *(IntPtr*) ((ulong) vfptrBehindRttiPointer + 104) = (IntPtr) __Thunks[6];
            }

            *(void**) ((ulong) __Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Address of the native object; the operators and GetHashCode use it as the wrapper's
        /// identity.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True when this wrapper allocated its native block itself rather than adopting an
        /// existing one.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Abstract getters implemented by the concrete wrapper; the public properties forward to
        /// them.
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// No property forwards to this one, so callers get the variants collection by calling it
        /// directly.
        /// </summary>
        public abstract IWordRecognitionVariants GetRecognitionVariants();

        public abstract string GetText();

        public abstract int GetFirstSymbolPosition();

        public abstract WordModelTypeEnum GetModelType();

        public abstract bool GetIsWordFromDictionary();

        public abstract IRegion GetRegion();

        /// <summary>
        /// Two nulls are equal and a single null is not. Otherwise equality means the same native
        /// address, so separate wrappers over one object compare equal.
        /// </summary>
        public static bool operator ==(global::FREngine.IWord obj1, global::FREngine.IWord obj2)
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

        public static bool operator !=(global::FREngine.IWord obj1, global::FREngine.IWord obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects that are not IWord fail the as cast and give false; the rest use the address
        /// check in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var __otherRef = obj as global::FREngine.IWord;
            return !ReferenceEquals(__otherRef, null) && __otherRef == this;
        }

        /// <summary>
        /// Hash of the native address, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
