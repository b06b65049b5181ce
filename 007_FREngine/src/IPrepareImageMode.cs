/*
 * Wraps a native image-preparation settings object so managed code can read and set its source
 * type, document type, compression mode, free-text rasterizing and office conversion settings, and
 * copy, save or load the whole setting set, through abstract members that a concrete subclass
 * implements. A wrapper either adopts an existing native pointer through __CreateInstance, or
 * allocates its own native block, registers it in NativeToManagedMap and runs SetupVTables.
 * SetupVTables builds one table shared by the whole process, whose first seven slots are copied
 * from the native table and whose remaining fifteen point at managed callbacks, then points the
 * instance at it. Equality and hashing go by the native address, not by the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public unsafe abstract partial class IPrepareImageMode : IDisposable
    {
        /// <summary>
        /// Mirrors the native object layout: eight bytes holding only the pointer to its table of
        /// methods, which is one pointer in a 64-bit process; sizeof(__Internal) is also how much
        /// the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPrepareImageMode@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPrepareImageMode@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object this wrapper stands for, and IntPtr.Zero after construction
        /// from a null pointer; equality, hashing and the map all key on this value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Process-wide lookup from native address to wrapper, shared across threads; the
        /// allocating constructors add themselves through the indexer, so a later wrapper at the
        /// same address replaces the earlier entry instead of throwing.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPrepareImageMode> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPrepareImageMode>();

        /// <summary>
        /// Wraps an existing native pointer without allocating; this class is abstract, so the
        /// concrete IPrepareImageModeInternal is built instead.
        /// </summary>
        internal static IPrepareImageMode __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPrepareImageModeInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the overload above, but starts from a copy of the native layout rather than from
        /// its address.
        /// </summary>
        internal static IPrepareImageMode __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPrepareImageModeInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts an existing native object. A null pointer leaves __Instance at zero and
        /// __OriginalVTables null. Otherwise the current table pointer is recorded, which also
        /// makes any later SetupVTables call on this instance return at once, so an adopted object
        /// keeps its native table.
        /// </summary>
        private protected IPrepareImageMode(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((long)(__Instance)) };
        }
        
        /// <summary>
        /// Creates a wrapper that owns a fresh native block of sizeof(__Internal) bytes; the
        /// address is registered in the map before its table pointer is replaced.
        /// </summary>
        private protected IPrepareImageMode()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly this class's; then
            // only the original table is recorded and no managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IPrepareImageMode");
        }
        
        /// <summary>
        /// The new wrapper gets its own native block rather than the argument's address, so it
        /// compares unequal to the argument.
        /// </summary>
        private protected IPrepareImageMode(FREngine.IPrepareImageMode _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var native_0 = _0.__Instance;
            *((IPrepareImageMode.__Internal*) __Instance) = *((IPrepareImageMode.__Internal*) native_0);
            SetupVTables(GetType().FullName == "FREngine.IPrepareImageMode");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Each Get/Put pair backs one property below, while CopyFrom, SaveToFile/LoadFromFile and
        /// SaveToMemory/LoadFromMemory move the whole setting set between objects, a file path and
        /// memory.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();
        public abstract FREngine.ImageSourceTypeEnum GetImageSourceType();
        public abstract void PutImageSourceType(FREngine.ImageSourceTypeEnum Value);
        public abstract FREngine.DocumentTypeEnum GetDocumentType();
        public abstract void PutDocumentType(FREngine.DocumentTypeEnum Value);
        public abstract FREngine.CompressImageModeEnum GetCompressImageMode();
        public abstract void PutCompressImageMode(FREngine.CompressImageModeEnum Value);
        public abstract bool GetRasterizeFreeText();
        public abstract void PutRasterizeFreeText(bool Value);
        public abstract FREngine.OfficeConversionSettings GetOfficeConversionSettings();
        public abstract void CopyFrom(FREngine.PrepareImageMode From);
        public abstract void SaveToFile(string Path);
        public abstract void LoadFromFile(string Path);
        public abstract FREngine.IHandle SaveToMemory();
        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Read-only; every access calls GetApplication again rather than caching a result.
        /// </summary>
        public FREngine.IEngine Application
        {
            get { return GetApplication(); }
        }

        /// <summary>
        /// Each property forwards straight to its Get/Put method, so a subclass override of those
        /// methods changes the property as well.
        /// </summary>
        public FREngine.ImageSourceTypeEnum ImageSourceType
        {
            get { return GetImageSourceType(); }
            set { PutImageSourceType(value); }
        }

        public FREngine.DocumentTypeEnum DocumentType
        {
            get { return GetDocumentType(); }
            set { PutDocumentType(value); }
        }

        public FREngine.CompressImageModeEnum CompressImageMode
        {
            get { return GetCompressImageMode(); }
            set { PutCompressImageMode(value); }
        }

        public bool RasterizeFreeText
        {
            get { return GetRasterizeFreeText(); }
            set { PutRasterizeFreeText(value); }
        }

        /// <summary>
        /// Read-only with no Put counterpart; every read calls GetOfficeConversionSettings.
        /// </summary>
        public FREngine.OfficeConversionSettings OfficeConversionSettings
        {
            get { return GetOfficeConversionSettings(); }
        }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Native table pointer captured before any replacement; non-null means SetupVTables has
        /// already run or the object was adopted.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated their own native block with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static so the delegate stays reachable: a pointer from
        /// Marshal.GetFunctionPointerForDelegate is valid only while its delegate is alive, and
        /// native code may call it at any time. The same holds for every DelegateInstance field
        /// below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook's parameters mirror its native slot: the object address first, then the
        /// argument or a pointer for the result, with an int returned.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnumPtr _GetImageSourceTypeDelegateInstance;

        private static int _GetImageSourceTypeDelegateHook(global::System.IntPtr __instance, FREngine.ImageSourceTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageSourceTypeEnum _PutImageSourceTypeDelegateInstance;

        private static int _PutImageSourceTypeDelegateHook(global::System.IntPtr __instance, FREngine.ImageSourceTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnumPtr _GetDocumentTypeDelegateInstance;

        private static int _GetDocumentTypeDelegateHook(global::System.IntPtr __instance, FREngine.DocumentTypeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_DocumentTypeEnum _PutDocumentTypeDelegateInstance;

        private static int _PutDocumentTypeDelegateHook(global::System.IntPtr __instance, FREngine.DocumentTypeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnumPtr _GetCompressImageModeDelegateInstance;

        private static int _GetCompressImageModeDelegateHook(global::System.IntPtr __instance, FREngine.CompressImageModeEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_CompressImageModeEnum _PutCompressImageModeDelegateInstance;

        private static int _PutCompressImageModeDelegateHook(global::System.IntPtr __instance, FREngine.CompressImageModeEnum Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetRasterizeFreeTextDelegateInstance;

        private static int _GetRasterizeFreeTextDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutRasterizeFreeTextDelegateInstance;

        private static int _PutRasterizeFreeTextDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetOfficeConversionSettingsDelegateInstance;

        private static int _GetOfficeConversionSettingsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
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
        /// Shared by every instance: the managed table is built once and reused, so its first seven
        /// slots come from whichever object was being set up when it was built.
        /// </summary>
        private static void*[] __ManagedVTables = null;
        /// <summary>
        /// Unmanaged entry points for the fifteen hooks, in the order they fill slots 7 to 21 of
        /// the managed table.
        /// </summary>
        private static void*[] _Thunks = null;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps, in order: stop if a table was already recorded, record the current one, stop if
        /// destructorOnly, build the thunks and managed table on first use, then point the instance
        /// at the managed table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Makes the call idempotent per instance; a second run would otherwise record the
            // managed table as the original.
            if (__OriginalVTables is not null)
                return;

            __OriginalVTables = new void*[] { *(void**)((long)(__Instance)) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Built once per process; += on a null delegate field yields a delegate with just that
            // one target.
            if (_Thunks is null)
            {
                // Fifteen entries, one per abstract native method from GetApplication to
                // LoadFromMemory, in declaration order.
                _Thunks = new void*[15];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetImageSourceTypeDelegateInstance += _GetImageSourceTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetImageSourceTypeDelegateInstance).ToPointer();
                _PutImageSourceTypeDelegateInstance += _PutImageSourceTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutImageSourceTypeDelegateInstance).ToPointer();
                _GetDocumentTypeDelegateInstance += _GetDocumentTypeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetDocumentTypeDelegateInstance).ToPointer();
                _PutDocumentTypeDelegateInstance += _PutDocumentTypeDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutDocumentTypeDelegateInstance).ToPointer();
                _GetCompressImageModeDelegateInstance += _GetCompressImageModeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetCompressImageModeDelegateInstance).ToPointer();
                _PutCompressImageModeDelegateInstance += _PutCompressImageModeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutCompressImageModeDelegateInstance).ToPointer();
                _GetRasterizeFreeTextDelegateInstance += _GetRasterizeFreeTextDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetRasterizeFreeTextDelegateInstance).ToPointer();
                _PutRasterizeFreeTextDelegateInstance += _PutRasterizeFreeTextDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutRasterizeFreeTextDelegateInstance).ToPointer();
                _GetOfficeConversionSettingsDelegateInstance += _GetOfficeConversionSettingsDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetOfficeConversionSettingsDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            // Built once: 176 bytes hold 22 eight-byte slots. Slots 0 to 6 copy the current native
            // entries and slots 7 to 21 take _Thunks[0] to _Thunks[14], so a native call through
            // slot 7 reaches _GetApplicationDelegateHook and one through slot 21 reaches
            // _LoadFromMemoryDelegateHook. After this block the object's first field is
            // overwritten with this table's address.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(176);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**)vfptr0)[0] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[0];
                ((void**)vfptr0)[1] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[1];
                ((void**)vfptr0)[2] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[2];
                ((void**)vfptr0)[3] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[3];
                ((void**)vfptr0)[4] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[4];
                ((void**)vfptr0)[5] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[5];
                ((void**)vfptr0)[6] = ((void**)(*(void**)((long)((((IPrepareImageMode.__Internal*)__Instance))))))[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                ((void**)vfptr0)[15] = _Thunks[8];
                ((void**)vfptr0)[16] = _Thunks[9];
                ((void**)vfptr0)[17] = _Thunks[10];
                ((void**)vfptr0)[18] = _Thunks[11];
                ((void**)vfptr0)[19] = _Thunks[12];
                ((void**)vfptr0)[20] = _Thunks[13];
                ((void**)vfptr0)[21] = _Thunks[14];
            }

            *(void**)((long)(__Instance)) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, not managed references: two wrappers created separately from
        /// the same pointer are equal, two nulls are equal, and null against non-null is unequal.
        /// </summary>
        public static bool operator ==(IPrepareImageMode obj1, IPrepareImageMode obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            // True when exactly one side is null, which returns before either address is read.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPrepareImageMode obj1, IPrepareImageMode obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Only another IPrepareImageMode can match; any other type, ICoordinatesConverter
        /// included, gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as IPrepareImageMode;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, so it agrees with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
