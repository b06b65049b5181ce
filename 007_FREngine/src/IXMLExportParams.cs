/*
 * Provides an abstract managed base for a native XML-export settings interface whose object is a
 * single vtable pointer. Subclasses override twenty operations: copying from another settings
 * object, saving and loading through a file, memory or XML, and six Get/Put pairs for export flags
 * that properties expose. A self-allocated instance is registered in NativeToManagedMap.
 * SetupVTables then points it at one shared table: seven copied slots followed by twenty hook
 * thunks, in the same order as the abstract methods are declared. Equality and hashing go by
 * native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IXMLExportParams : IDisposable
    {
        /// <summary>
        /// Eight bytes holding only the vtable pointer; this size is what the allocating
        /// constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound to the native library by exported symbol with Cdecl; each receives the target
            /// instance address and returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint = "??0IXMLExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint = "??0IXMLExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        public abstract IEngine GetApplication();

        /// <summary>
        /// Takes the concrete XMLExportParams type rather than this abstract base, so a copy source
        /// must be of that type.
        /// </summary>
        public abstract void CopyFrom(XMLExportParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// SaveToMemory returns an IHandle, while LoadFromMemory takes the memory handle as a plain
        /// 64-bit integer.
        /// </summary>
        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract XMLCharAttributesEnum GetWriteCharAttributes();

        public abstract void PutWriteCharAttributes(XMLCharAttributesEnum Value);

        public abstract bool GetWriteNondeskewedCoordinates();

        public abstract void PutWriteNondeskewedCoordinates(bool Value);

        public abstract bool GetWriteCharFormatting();

        public abstract void PutWriteCharFormatting(bool Value);

        public abstract bool GetWriteWordRecognitionVariants();

        public abstract void PutWriteWordRecognitionVariants(bool Value);

        public abstract bool GetWriteCharacterRecognitionVariants();

        public abstract void PutWriteCharacterRecognitionVariants(bool Value);

        public abstract bool GetWriteParagraphStyles();

        public abstract void PutWriteParagraphStyles(bool Value);

        /// <summary>
        /// Kept apart from SaveToFile and LoadFromFile: each pair has its own abstract method and
        /// its own thunk slot (2 and 3 versus 18 and 19).
        /// </summary>
        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        /// <summary>
        /// Native block address, zero when the wrapping constructor got a null pointer; equality,
        /// hashing and the map key all use it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native address in the nested IXMLExportParamsInternal subclass, with
        /// no allocation and no registration.
        /// </summary>
        internal static IXMLExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IXMLExportParamsInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IXMLExportParams __CreateInstance(global::FREngine.IXMLExportParams.__Internal native,
            bool skipVTables = false)
        {
            return new global::FREngine.IXMLExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Records the pre-redirection vtable pointer; being non-null is also the flag that makes
        /// SetupVTables return immediately.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Wrapping constructor: it does not own or register the block. A null pointer leaves both
        /// __Instance and __OriginalVTables empty; otherwise recording the current table keeps a
        /// later SetupVTables from replacing it.
        /// </summary>
        private protected IXMLExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// For managed subclasses: allocates one pointer-sized block, marks it owned, maps its
        /// address back to this object, then installs the shared table. The argument is true only
        /// when the runtime type's full name equals the base class name, and then only the original
        /// pointer is recorded.
        /// </summary>
        private protected IXMLExportParams()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IXMLExportParams");
        }

        /// <summary>
        /// Allocates and registers its own block instead of sharing the source's; a null source
        /// throws ArgumentNullException, since the parameter stands for a native reference.
        /// </summary>
        private protected IXMLExportParams(global::FREngine.IXMLExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr_0 = _0.__Instance;
            *((IXMLExportParams.__Internal*) __Instance) = *((IXMLExportParams.__Internal*) __ptr_0);
            SetupVTables(GetType().FullName == "FREngine.IXMLExportParams");
        }

        /// <summary>
        /// Every hook below is kept in a static delegate field before its function pointer is
        /// taken, so the garbage collector keeps it alive while native code can still call through
        /// the pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Native calling shape: instance address first, then a pointer through which a result
        /// object would be returned.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        /// <summary>
        /// SaveToFile, LoadFromFile, SaveToXML and LoadFromXML all use the same
        /// Func_int_IntPtr_charPtr delegate type, so the runtime marshals the path argument into
        /// the managed string parameter.
        /// </summary>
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

        /// <summary>
        /// The handle arrives as a 64-bit integer, matching the long parameter of LoadFromMemory.
        /// </summary>
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// The enum result is passed as a raw pointer to an XMLCharAttributesEnum, unlike the
        /// boolean getters, which use ref bool.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnumPtr _GetWriteCharAttributesDelegateInstance;

        private static int _GetWriteCharAttributesDelegateHook(global::System.IntPtr __instance, XMLCharAttributesEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnum _PutWriteCharAttributesDelegateInstance;

        /// <summary>
        /// The setter receives the enum by value, so this delegate type differs from the getter's
        /// pointer-based one.
        /// </summary>
        private static int _PutWriteCharAttributesDelegateHook(global::System.IntPtr __instance,
            XMLCharAttributesEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Each boolean getter hook receives its result as ref bool through a boolPtr delegate
        /// type; the paired setter below receives a plain bool.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteNondeskewedCoordinatesDelegateInstance;

        private static int _GetWriteNondeskewedCoordinatesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        /// <summary>
        /// Setter counterpart of the previous hook; these two take the adjacent thunk slots 8 and
        /// 9.
        /// </summary>
        private static Delegates.Func_int_IntPtr_bool _PutWriteNondeskewedCoordinatesDelegateInstance;

        private static int _PutWriteNondeskewedCoordinatesDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Thunk slot 10, byte offset 136 in the managed table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteCharFormattingDelegateInstance;

        private static int _GetWriteCharFormattingDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteCharFormattingDelegateInstance;

        private static int _PutWriteCharFormattingDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Thunk slot 12, byte offset 56 + 12*8 = 152.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteWordRecognitionVariantsDelegateInstance;

        private static int _GetWriteWordRecognitionVariantsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteWordRecognitionVariantsDelegateInstance;

        private static int _PutWriteWordRecognitionVariantsDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Thunk slot 14, byte offset 168.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteCharacterRecognitionVariantsDelegateInstance;

        private static int _GetWriteCharacterRecognitionVariantsDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteCharacterRecognitionVariantsDelegateInstance;

        private static int _PutWriteCharacterRecognitionVariantsDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Paragraph-style pair: thunk slots 16 and 17, offsets 184 and 192.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteParagraphStylesDelegateInstance;

        private static int _GetWriteParagraphStylesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutWriteParagraphStylesDelegateInstance;

        private static int _PutWriteParagraphStylesDelegateHook(global::System.IntPtr __instance,
            bool Value)
        {
            return 0;
        }

        /// <summary>
        /// The final two hooks take thunk slots 18 and 19, the last slots of the table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        private static int _SaveToXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        private static int _LoadFromXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        /// <summary>
        /// Static and built only once: the first instance to reach SetupVTables creates both
        /// arrays, and every later instance of any subclass reuses them.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The order is required: record the original pointer, build the thunks, build the table
        /// from the instance's current table, then overwrite the instance's first word. Swapping
        /// the last two steps would copy slots from the managed table itself.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
            {
                return;
            }

            lock (__VTablesLock)
            {
            // Thunk index k maps to byte offset 56 + 8k, so reordering these assignments would
            // route native calls to the wrong hooks; the order matches the abstract method
            // declarations.
            if (_Thunks == null)
            {
                _Thunks = new void*[20];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetWriteCharAttributesDelegateInstance += _GetWriteCharAttributesDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetWriteCharAttributesDelegateInstance).ToPointer();
                _PutWriteCharAttributesDelegateInstance += _PutWriteCharAttributesDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutWriteCharAttributesDelegateInstance).ToPointer();
                _GetWriteNondeskewedCoordinatesDelegateInstance += _GetWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetWriteNondeskewedCoordinatesDelegateInstance)
                    .ToPointer();
                _PutWriteNondeskewedCoordinatesDelegateInstance += _PutWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutWriteNondeskewedCoordinatesDelegateInstance)
                    .ToPointer();
                _GetWriteCharFormattingDelegateInstance += _GetWriteCharFormattingDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetWriteCharFormattingDelegateInstance).ToPointer();
                _PutWriteCharFormattingDelegateInstance += _PutWriteCharFormattingDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutWriteCharFormattingDelegateInstance).ToPointer();
                _GetWriteWordRecognitionVariantsDelegateInstance += _GetWriteWordRecognitionVariantsDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetWriteWordRecognitionVariantsDelegateInstance)
                    .ToPointer();
                _PutWriteWordRecognitionVariantsDelegateInstance += _PutWriteWordRecognitionVariantsDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutWriteWordRecognitionVariantsDelegateInstance)
                    .ToPointer();
                _GetWriteCharacterRecognitionVariantsDelegateInstance +=
                    _GetWriteCharacterRecognitionVariantsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetWriteCharacterRecognitionVariantsDelegateInstance)
                    .ToPointer();
                _PutWriteCharacterRecognitionVariantsDelegateInstance +=
                    _PutWriteCharacterRecognitionVariantsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_PutWriteCharacterRecognitionVariantsDelegateInstance)
                    .ToPointer();
                _GetWriteParagraphStylesDelegateInstance += _GetWriteParagraphStylesDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetWriteParagraphStylesDelegateInstance).ToPointer();
                _PutWriteParagraphStylesDelegateInstance += _PutWriteParagraphStylesDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutWriteParagraphStylesDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 7 + 20 slots of 8 bytes give 216 bytes. Offsets 0 to 48 are copied from the
                // current table, and offsets 56 to 208 hold the thunks; for example, _Thunks[19]
                // lands at 56 + 19*8 = 208, the last 8 bytes of the block.
                __ManagedVTables[0] = Marshal.AllocHGlobal(7 * 8 + 20 * 8).ToPointer();
                *(void**) ((IntPtr) __ManagedVTables[0] + 0) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 0);
                *(void**) ((IntPtr) __ManagedVTables[0] + 8) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 8);
                *(void**) ((IntPtr) __ManagedVTables[0] + 16) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 16);
                *(void**) ((IntPtr) __ManagedVTables[0] + 24) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 24);
                *(void**) ((IntPtr) __ManagedVTables[0] + 32) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 32);
                *(void**) ((IntPtr) __ManagedVTables[0] + 40) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 40);
                *(void**) ((IntPtr) __ManagedVTables[0] + 48) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 48);
                *(void**) ((IntPtr) __ManagedVTables[0] + 56) = _Thunks[0];
                *(void**) ((IntPtr) __ManagedVTables[0] + 64) = _Thunks[1];
                *(void**) ((IntPtr) __ManagedVTables[0] + 72) = _Thunks[2];
                *(void**) ((IntPtr) __ManagedVTables[0] + 80) = _Thunks[3];
                *(void**) ((IntPtr) __ManagedVTables[0] + 88) = _Thunks[4];
                *(void**) ((IntPtr) __ManagedVTables[0] + 96) = _Thunks[5];
                *(void**) ((IntPtr) __ManagedVTables[0] + 104) = _Thunks[6];
                *(void**) ((IntPtr) __ManagedVTables[0] + 112) = _Thunks[7];
                *(void**) ((IntPtr) __ManagedVTables[0] + 120) = _Thunks[8];
                *(void**) ((IntPtr) __ManagedVTables[0] + 128) = _Thunks[9];
                *(void**) ((IntPtr) __ManagedVTables[0] + 136) = _Thunks[10];
                *(void**) ((IntPtr) __ManagedVTables[0] + 144) = _Thunks[11];
                *(void**) ((IntPtr) __ManagedVTables[0] + 152) = _Thunks[12];
                *(void**) ((IntPtr) __ManagedVTables[0] + 160) = _Thunks[13];
                *(void**) ((IntPtr) __ManagedVTables[0] + 168) = _Thunks[14];
                *(void**) ((IntPtr) __ManagedVTables[0] + 176) = _Thunks[15];
                *(void**) ((IntPtr) __ManagedVTables[0] + 184) = _Thunks[16];
                *(void**) ((IntPtr) __ManagedVTables[0] + 192) = _Thunks[17];
                *(void**) ((IntPtr) __ManagedVTables[0] + 200) = _Thunks[18];
                *(void**) ((IntPtr) __ManagedVTables[0] + 208) = _Thunks[19];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// True only for blocks this class allocated itself; wrapped addresses leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Read-only; each read calls the subclass's GetApplication.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each accessor of this and the following properties calls the matching abstract Get or
        /// Put method, so all state lives in the subclass.
        /// </summary>
        public XMLCharAttributesEnum WriteCharAttributes
        {
            get
            {
                return GetWriteCharAttributes();
            }

            set
            {
                PutWriteCharAttributes(value);
            }
        }

        public bool WriteNondeskewedCoordinates
        {
            get
            {
                return GetWriteNondeskewedCoordinates();
            }

            set
            {
                PutWriteNondeskewedCoordinates(value);
            }
        }

        public bool WriteCharFormatting
        {
            get
            {
                return GetWriteCharFormatting();
            }

            set
            {
                PutWriteCharFormatting(value);
            }
        }

        public bool WriteWordRecognitionVariants
        {
            get
            {
                return GetWriteWordRecognitionVariants();
            }

            set
            {
                PutWriteWordRecognitionVariants(value);
            }
        }

        public bool WriteCharacterRecognitionVariants
        {
            get
            {
                return GetWriteCharacterRecognitionVariants();
            }

            set
            {
                PutWriteCharacterRecognitionVariants(value);
            }
        }

        public bool WriteParagraphStyles
        {
            get
            {
                return GetWriteParagraphStyles();
            }

            set
            {
                PutWriteParagraphStyles(value);
            }
        }

        /// <summary>
        /// Compares native addresses: two wrappers around one address are equal, as are two
        /// wrappers whose address is zero. Both null gives true and exactly one null gives false,
        /// so a null operand is never dereferenced.
        /// </summary>
        public static bool operator == (IXMLExportParams obj1, IXMLExportParams obj2)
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

        public static bool operator != (IXMLExportParams obj1, IXMLExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null or non-IXMLExportParams argument gives false; otherwise equality falls to the
        /// address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var ptr = obj as IXMLExportParams;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Maps native addresses to their managed objects; registering the same address again
        /// overwrites the earlier entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IXMLExportParams> NativeToManagedMap = new();
    }
}
