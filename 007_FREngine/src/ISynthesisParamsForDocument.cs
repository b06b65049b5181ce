/*
 * Wraps a native settings object in an abstract managed class whose public properties each forward
 * to a pair of abstract Get and Put methods that subclasses implement. A wrapper either adopts an
 * existing native pointer, through __CreateInstance or the pointer constructor, or allocates its
 * own 8-byte native block and registers itself in NativeToManagedMap under that address. For
 * allocating instances, SetupVTables records the object's first word as its original method table.
 * It then points that word at one shared managed table, built once, which keeps seven original
 * entries and fills nineteen more with function pointers to static hook delegates. Equality and
 * hashing go by the native address, so two wrappers over the same pointer compare equal.
 */
namespace FREngine
{
    using System;
    using System.Numerics;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;
    public unsafe abstract partial class ISynthesisParamsForDocument : global::System.IDisposable
    {
        #region Interop MArshalling structure

        /// <summary>
        /// Mirrors the native object's layout as a single pointer-sized word at offset 0, which is
        /// why the code elsewhere reads *(IntPtr*)__Instance as the object's method-table pointer
        /// and why the allocating constructors request sizeof(__Internal), 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            #pragma warning disable CS0169
            internal global::System.IntPtr vfptr_IUnknown;
            #pragma warning restore CS0169

            /// <summary>
            /// Native constructor import, bound by its exact EntryPoint symbol with the Cdecl
            /// convention; it takes the address of the memory to construct into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISynthesisParamsForDocument@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy-constructor import: the first argument is the target block and the
            /// second is the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ISynthesisParamsForDocument@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #endregion

        /// <summary>
        /// Address of the native object this wrapper stands for; it stays IntPtr.Zero when the
        /// pointer constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        #pragma warning disable CS0169
        private protected int __PointerAdjustment;
        #pragma warning restore CS0169

        /// <summary>
        /// Shared across all instances and threads; the allocating constructors add an entry keyed
        /// by their new native address, and the indexer replaces any earlier wrapper stored under
        /// the same address.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ISynthesisParamsForDocument> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ISynthesisParamsForDocument>();

        /// <summary>
        /// One entry per native method-table pointer; its being non-null is what makes SetupVTables
        /// return at its first check.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two constructors that allocate the native block with
        /// Marshal.AllocHGlobal; the pointer constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the ISynthesisParamsForDocumentInternal subclass;
        /// skipVTables is passed through unchanged.
        /// </summary>
        internal static global::FREngine.ISynthesisParamsForDocument __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ISynthesisParamsForDocumentInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload taking the marshalling struct by value rather than a pointer, again building an
        /// ISynthesisParamsForDocumentInternal.
        /// </summary>
        internal static global::FREngine.ISynthesisParamsForDocument __CreateInstance(global::FREngine.ISynthesisParamsForDocument.__Internal native, bool skipVTables = false)
        {
            return new ISynthesisParamsForDocumentInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts native memory the wrapper does not allocate; it neither registers in
        /// NativeToManagedMap nor installs the managed table.
        /// </summary>
        private protected ISynthesisParamsForDocument(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance as IntPtr.Zero and __OriginalVTables null, so the
            // wrapper points at nothing.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[1];
            // Records the object's first word as its original table; because __OriginalVTables is
            // now non-null, any later SetupVTables call on this instance returns at its first
            // check.
            __OriginalVTables[0] = (void*)*(global::System.IntPtr*) __Instance;
        }

        /// <summary>
        /// Allocates an 8-byte native block, takes ownership of it, registers the wrapper under the
        /// new address, and then installs the managed method table.
        /// </summary>
        private protected ISynthesisParamsForDocument()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISynthesisParamsForDocument.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables, so the map already holds this wrapper when
            // the object's first word is repointed.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly the base
            // type's; any subclass with another name gets the full managed table installed.
            SetupVTables(GetType().FullName == "FREngine.ISynthesisParamsForDocument");
        }

        /// <summary>
        /// Allocates and registers its own native block just as the parameterless constructor does,
        /// and requires a non-null source, throwing ArgumentNullException otherwise.
        /// </summary>
        private protected ISynthesisParamsForDocument(global::FREngine.ISynthesisParamsForDocument _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ISynthesisParamsForDocument.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ISynthesisParamsForDocument.__Internal*) __Instance) = *((ISynthesisParamsForDocument.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ISynthesisParamsForDocument");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; like every property below, it holds no managed state and simply calls the
        /// matching abstract method, so its behaviour is whatever the subclass supplies.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// The getter and setter map to GetDetectFontFormatting and PutDetectFontFormatting; the
        /// structure, page-pool and low-memory properties follow the same Get/Put pattern.
        /// </summary>
        public bool DetectFontFormatting
        {
            get
            {
                return GetDetectFontFormatting();
            }

            set
            {
                PutDetectFontFormatting(value);
            }
        }

        public global::FREngine.FontFormattingDetectionParams FontFormattingDetectionParams
        {
            get
            {
                return GetFontFormattingDetectionParams();
            }

            set
            {
                PutFontFormattingDetectionParams(value);
            }
        }

        public bool DetectDocumentStructure
        {
            get
            {
                return GetDetectDocumentStructure();
            }

            set
            {
                PutDetectDocumentStructure(value);
            }
        }

        public global::FREngine.DocumentStructureDetectionParams DocumentStructureDetectionParams
        {
            get
            {
                return GetDocumentStructureDetectionParams();
            }

            set
            {
                PutDocumentStructureDetectionParams(value);
            }
        }

        /// <summary>
        /// Any int is passed straight to PutPagePoolSize; no range is checked at this level.
        /// </summary>
        public int PagePoolSize
        {
            get
            {
                return GetPagePoolSize();
            }

            set
            {
                PutPagePoolSize(value);
            }
        }

        public bool LowMemoryMode
        {
            get
            {
                return GetLowMemoryMode();
            }

            set
            {
                PutLowMemoryMode(value);
            }
        }

        /// <summary>
        /// Read-only: there is a GetFontSet but no matching Put method.
        /// </summary>
        public global::FREngine.FontSet FontSet
        {
            get
            {
                return GetFontSet();
            }
        }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract bool GetDetectFontFormatting();

        public abstract void PutDetectFontFormatting(bool Value);

        public abstract global::FREngine.FontFormattingDetectionParams GetFontFormattingDetectionParams();

        public abstract void PutFontFormattingDetectionParams(global::FREngine.FontFormattingDetectionParams Value);

        public abstract bool GetDetectDocumentStructure();

        public abstract void PutDetectDocumentStructure(bool Value);

        public abstract global::FREngine.DocumentStructureDetectionParams GetDocumentStructureDetectionParams();

        public abstract void PutDocumentStructureDetectionParams(global::FREngine.DocumentStructureDetectionParams Value);

        public abstract int GetPagePoolSize();

        public abstract void PutPagePoolSize(int Value);

        public abstract bool GetLowMemoryMode();

        public abstract void PutLowMemoryMode(bool Value);

        public abstract global::FREngine.FontSet GetFontSet();

        /// <summary>
        /// The parameter is typed as the SynthesisParamsForDocument class rather than this abstract
        /// class.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.SynthesisParamsForDocument From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Returns the saved settings as an IHandle; LoadFromMemory is the reverse direction and
        /// takes the memory as a long named HGlobal.
        /// </summary>
        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        #region Virtual table interop

        /// <summary>
        /// Held in a static field so the delegate behind _Thunks[0] stays reachable for as long as
        /// native code may call through the function pointer made from it; each hook below is
        /// paired with its own field the same way.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        /// <summary>
        /// Matches the native slot's signature: the instance pointer first, then an out-pointer for
        /// the result, with an int status as the return value; it returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectFontFormattingDelegateInstance;
        /// <summary>
        /// Boolean getters take the result by ref bool, whereas _GetPagePoolSizeDelegateHook takes
        /// a raw int*.
        /// </summary>
        private static int _GetDetectFontFormattingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutDetectFontFormattingDelegateInstance;
        private static int _PutDetectFontFormattingDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetFontFormattingDetectionParamsDelegateInstance;
        private static int _GetFontFormattingDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _PutFontFormattingDetectionParamsDelegateInstance;
        private static int _PutFontFormattingDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectDocumentStructureDelegateInstance;
        private static int _GetDetectDocumentStructureDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutDetectDocumentStructureDelegateInstance;
        private static int _PutDetectDocumentStructureDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetDocumentStructureDetectionParamsDelegateInstance;
        private static int _GetDocumentStructureDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _PutDocumentStructureDetectionParamsDelegateInstance;
        private static int _PutDocumentStructureDetectionParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_intPtr _GetPagePoolSizeDelegateInstance;
        private static int _GetPagePoolSizeDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_int _PutPagePoolSizeDelegateInstance;
        private static int _PutPagePoolSizeDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_boolPtr _GetLowMemoryModeDelegateInstance;
        private static int _GetLowMemoryModeDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_bool _PutLowMemoryModeDelegateInstance;
        private static int _PutLowMemoryModeDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _GetFontSetDelegateInstance;
        private static int _GetFontSetDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Static, so every allocating instance shares one table; its entry 0 is the 208-byte block
        /// that each such object's first word is made to point at.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the nineteen hooks, indexed in method order from GetApplication at
        /// 0 to LoadFromMemory at 18.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Must run after __Instance is set, since it reads and then overwrites the object's first
        /// word.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Guard that makes the call run at most once per instance: a second call, or a wrapper
            // built from an existing pointer, leaves the current table untouched.
            if (__OriginalVTables != null)
                return;

            // Saves the current first word before it is replaced, so the seven leading entries can
            // be copied from it.
            __OriginalVTables = new void*[] { (void*) *(global::System.IntPtr*) __Instance };

            // The destructor-only path stops here, after recording the original table but before
            // building or installing the managed one.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunks are built by the first instance that reaches this point, and later
            // instances reuse them.
            if (_Thunks == null)
            {
                _Thunks = new void*[19];
                // The delegate field starts out null, so += leaves it holding just this hook
                // before a function pointer is taken from it.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetDetectFontFormattingDelegateInstance += _GetDetectFontFormattingDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetDetectFontFormattingDelegateInstance).ToPointer();
                _PutDetectFontFormattingDelegateInstance += _PutDetectFontFormattingDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutDetectFontFormattingDelegateInstance).ToPointer();
                _GetFontFormattingDetectionParamsDelegateInstance += _GetFontFormattingDetectionParamsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetFontFormattingDetectionParamsDelegateInstance).ToPointer();
                _PutFontFormattingDetectionParamsDelegateInstance += _PutFontFormattingDetectionParamsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutFontFormattingDetectionParamsDelegateInstance).ToPointer();
                _GetDetectDocumentStructureDelegateInstance += _GetDetectDocumentStructureDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetDetectDocumentStructureDelegateInstance).ToPointer();
                _PutDetectDocumentStructureDelegateInstance += _PutDetectDocumentStructureDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutDetectDocumentStructureDelegateInstance).ToPointer();
                _GetDocumentStructureDetectionParamsDelegateInstance += _GetDocumentStructureDetectionParamsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetDocumentStructureDetectionParamsDelegateInstance).ToPointer();
                _PutDocumentStructureDetectionParamsDelegateInstance += _PutDocumentStructureDetectionParamsDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutDocumentStructureDetectionParamsDelegateInstance).ToPointer();
                _GetPagePoolSizeDelegateInstance += _GetPagePoolSizeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetPagePoolSizeDelegateInstance).ToPointer();
                _PutPagePoolSizeDelegateInstance += _PutPagePoolSizeDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutPagePoolSizeDelegateInstance).ToPointer();
                _GetLowMemoryModeDelegateInstance += _GetLowMemoryModeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetLowMemoryModeDelegateInstance).ToPointer();
                _PutLowMemoryModeDelegateInstance += _PutLowMemoryModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutLowMemoryModeDelegateInstance).ToPointer();
                _GetFontSetDelegateInstance += _GetFontSetDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetFontSetDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            // The table holds 26 slots of 8 bytes: offsets 0 to 48 copy the original table's first
            // seven entries, and offset 56 + 8·i holds _Thunks[i], so _Thunks[9] for
            // GetPagePoolSize lands at 56 + 72 = 128. The final statement then makes the object's
            // first word point at this shared table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 26 × 8 = 208 bytes, which is 7 copied slots plus 19 hook slots.
                var vfptr0 = Marshal.AllocHGlobal(26 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(__OriginalVTables[0]) + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(__OriginalVTables[0]) + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(__OriginalVTables[0]) + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(__OriginalVTables[0]) + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(__OriginalVTables[0]) + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(__OriginalVTables[0]) + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(__OriginalVTables[0]) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
                *(void**)(vfptr0 + 168) = _Thunks[14];
                *(void**)(vfptr0 + 176) = _Thunks[15];
                *(void**)(vfptr0 + 184) = _Thunks[16];
                *(void**)(vfptr0 + 192) = _Thunks[17];
                *(void**)(vfptr0 + 200) = _Thunks[18];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Compares by native address: both null gives true, exactly one null gives false, and
        /// otherwise two wrappers over the same __Instance are equal even when they are distinct
        /// managed objects.
        /// </summary>
        public static bool operator==(ISynthesisParamsForDocument obj1, ISynthesisParamsForDocument obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) 
            {
                return true;
            } 
            else if (!ReferenceEquals(obj1, null) != !ReferenceEquals(obj2, null)) 
            {
                // The two negated null tests differ only when exactly one side is null; for
                // example obj1 non-null and obj2 null gives true != false, so the result is false.
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ISynthesisParamsForDocument obj1, ISynthesisParamsForDocument obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not this type, including null, is unequal; otherwise the check defers
        /// to operator== and so to the native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) 
            {
                return false;
            }
            var dynObj = obj as global::FREngine.ISynthesisParamsForDocument;
            return dynObj != null && dynObj == this;
        }

        public override int GetHashCode()
        {
            // Hashing the same __Instance that operator== compares keeps equal wrappers in the
            // same hash bucket.
            return __Instance.GetHashCode();
        }
    }
}
