/*
 * Wraps a native ALTO-export settings object behind an abstract managed class whose public
 * properties forward to abstract Get/Put methods that subclasses implement. An instance is built
 * in one of two ways. It can wrap an existing native pointer and record that object's
 * virtual-table pointer. Or it can allocate its own 8-byte native block, register it in a shared
 * pointer-to-wrapper map and call SetupVTables. SetupVTables builds a 21-slot table once per
 * process, keeping the first seven native entries and routing the other fourteen through delegate
 * thunks, then writes that table's address into the instance. Equality and hashing compare the
 * native address, not the managed object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Provides settings which determine format of the generated alto
    /// document.
    /// </summary>
    public unsafe abstract partial class IAltoExportParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is a single pointer at offset 0, the virtual-table pointer; the
            /// 8-byte size is what the allocating constructors pass to AllocHGlobal.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAltoExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAltoExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; it stays zero when the pointer constructor receives null,
        /// and it is the only basis for equality and hashing.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Shared across threads, this maps a native address to the managed wrapper that allocated
        /// it; the two allocating constructors add their entry before SetupVTables runs.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAltoExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAltoExportParams>();

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the native virtual-table pointer seen when the instance was set up; once it is
        /// non-null, SetupVTables returns at once, so each instance is patched at most once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only for instances whose native block was allocated here with AllocHGlobal, never
        /// for wrappers of an existing pointer.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static delegate fields keep each hook delegate reachable, so the garbage collector
        /// cannot reclaim it while native code holds the function pointer made from it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr _GetFontFormattingModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum _PutFontFormattingModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteNondeskewedCoordinatesDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutWriteNondeskewedCoordinatesDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_AltoVersionEnumPtr _GetAltoVersionDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_AltoVersionEnum _PutAltoVersionDelegateInstance;

        /// <summary>
        /// One managed virtual table shared by every instance, allocated in unmanaged memory on the
        /// first full SetupVTables call and reused afterwards.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Fourteen native-callable function pointers, indexes 0 to 13, in the order of the
        /// abstract methods from GetApplication to PutAltoVersion.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native pointer without allocating anything; the address is handed on
        /// as void*.
        /// </summary>
        internal static IAltoExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IAltoExportParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the native layout by value rather than by address.
        /// </summary>
        internal static IAltoExportParams __CreateInstance(IAltoExportParams.__Internal native, bool skipVTables = false)
        {
            return new IAltoExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts an existing native object. A null pointer yields a wrapper whose __Instance is
        /// zero. This path never adds an entry to NativeToManagedMap or sets ownership.
        /// </summary>
        private protected IAltoExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Reads the first 8 bytes of the native object, its virtual-table pointer; because
            // __OriginalVTables is now set, a later SetupVTables call on this instance returns
            // without patching.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0).ToPointer() };
        }

        private protected IAltoExportParams()
        {
            // Allocates exactly sizeof(__Internal), 8 bytes, which is room for the virtual-table
            // pointer alone.
            __Instance = Marshal.AllocHGlobal(sizeof(IAltoExportParams.__Internal));
            __ownsNativeInstance = true;
            // The address is registered before the table is patched, so the map already resolves
            // it when SetupVTables runs.
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.IAltoExportParams; any other type gets the full table patch.
            SetupVTables(GetType().FullName == "FREngine.IAltoExportParams");
        }

        private protected IAltoExportParams(IAltoExportParams _0)
        {
            // The argument is checked before the block is allocated and registered, so a null
            // argument throws before any address is added to NativeToManagedMap.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IAltoExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IAltoExportParams.__Internal*) __Instance) = *((IAltoExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IAltoExportParams");
        }

        /// <summary>
        /// The public properties call these abstract Get/Put pairs, so a subclass decides what
        /// reading or writing each setting does.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract void CopyFrom(AltoExportParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract FontFormattingModeEnum GetFontFormattingMode();

        public abstract void PutFontFormattingMode(FontFormattingModeEnum Value);

        public abstract bool GetWriteNondeskewedCoordinates();

        public abstract void PutWriteNondeskewedCoordinates(bool Value);

        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        public abstract AltoVersionEnum GetAltoVersion();

        public abstract void PutAltoVersion(AltoVersionEnum Value);

        /// <summary>
        /// Destroys all allocated objects
        /// </summary>
        public virtual void Dispose()
        {
            // Forwards to the Dispose(bool) overload with disposing set to true.
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Identifies Engine object
        /// </summary>
        public IEngine Application
        {
            get
            {
                // Evaluated on every read; the property caches nothing.
                return GetApplication();
            }
        }

        /// <summary>
        /// Specifies the font formatting mode used for the Alto document
        /// </summary>
        public FontFormattingModeEnum FontFormattingMode
        {
            get
            {
                // Each getter calls the abstract method afresh, so the returned value is whatever
                // the subclass reports at that moment.
                return GetFontFormattingMode();

            }

            set
            {
                // Setters pass the value straight through without validation; any range check on
                // the enum is left to PutFontFormattingMode.
                PutFontFormattingMode(value);

            }
        }

        /// <summary>
        /// Specifies whether nondeskewed coordinates are written
        /// </summary>
        public bool WriteNondeskewedCoordinates
        {
            get
            {
                return GetWriteNondeskewedCoordinates();

            }

            set
            {
                // Same pattern: the flag goes unchanged to PutWriteNondeskewedCoordinates.
                PutWriteNondeskewedCoordinates(value);

            }
        }

        /// <summary>
        /// Specifies the version of Alto XML to use
        /// </summary>
        public AltoVersionEnum AltoVersion
        {
            get
            {
                return GetAltoVersion();

            }

            set
            {
                // Same pattern: the version goes unchanged to PutAltoVersion.
                PutAltoVersion(value);

            }
        }

        private static int _GetApplicationDelegateHook(
            IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _CopyFromDelegateHook(
            IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static int _SaveToFileDelegateHook(
            IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromFileDelegateHook(
            IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _SaveToMemoryDelegateHook(
            IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _LoadFromMemoryDelegateHook(
            IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static int _GetFontFormattingModeDelegateHook(
            IntPtr __instance, FontFormattingModeEnum* Result)
        {
            return 0;
        }

        private static int _PutFontFormattingModeDelegateHook(
            IntPtr __instance, FontFormattingModeEnum Value)
        {
            return 0;
        }

        private static int _GetWriteNondeskewedCoordinatesDelegateHook(
            IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _PutWriteNondeskewedCoordinatesDelegateHook(
            IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _SaveToXMLDelegateHook(
            IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _LoadFromXMLDelegateHook(
            IntPtr __instance, string Path)
        {
            return 0;
        }

        private static int _GetAltoVersionDelegateHook(
            IntPtr __instance, AltoVersionEnum* Result)
        {
            return 0;
        }

        private static int _PutAltoVersionDelegateHook(
            IntPtr __instance, AltoVersionEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Installs the managed virtual table into the native object. The first call per instance
        /// records the current table pointer, and destructorOnly stops there without replacing
        /// anything.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)(__Instance + 0).ToPointer() };
            if (destructorOnly)
                return;

            // Thunks are built once per process; every later instance reuses the same fourteen
            // pointers.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[14];

                // Using += on a null delegate field yields a delegate wrapping just the hook, and
                // GetFunctionPointerForDelegate turns it into a pointer native code can call.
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

                _GetFontFormattingModeDelegateInstance += _GetFontFormattingModeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetFontFormattingModeDelegateInstance).ToPointer();

                _PutFontFormattingModeDelegateInstance += _PutFontFormattingModeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutFontFormattingModeDelegateInstance).ToPointer();

                _GetWriteNondeskewedCoordinatesDelegateInstance += _GetWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetWriteNondeskewedCoordinatesDelegateInstance).ToPointer();

                _PutWriteNondeskewedCoordinatesDelegateInstance += _PutWriteNondeskewedCoordinatesDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutWriteNondeskewedCoordinatesDelegateInstance).ToPointer();

                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();

                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();

                _GetAltoVersionDelegateInstance += _GetAltoVersionDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetAltoVersionDelegateInstance).ToPointer();

                _PutAltoVersionDelegateInstance += _PutAltoVersionDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutAltoVersionDelegateInstance).ToPointer();
            }

            // The table is built only on the first full setup, so it copies native entries from
            // whichever instance reaches this point first.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // The table has 21 slots of 8 bytes each: 7 copied from the native table plus the
                // 14 thunks, so slot 7 holds _Thunks[0] and slot 20 holds _Thunks[13].
                var vfptr0 = Marshal.AllocHGlobal(21 * 8);
                // Slots 0 to 6 are copied from the first instance's original table, so later
                // instances share those seven entries from it rather than from their own table.
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**) vfptr0 + 0)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 0))[0];

                ((void**) vfptr0 + 1)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 1 * 8))[0];

                ((void**) vfptr0 + 2)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 2 * 8))[0];

                ((void**) vfptr0 + 3)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 3 * 8))[0];

                ((void**) vfptr0 + 4)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 4 * 8))[0];

                ((void**) vfptr0 + 5)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 5 * 8))[0];

                ((void**) vfptr0 + 6)[0] = ((void**) ((global::System.IntPtr) __OriginalVTables[0] + 6 * 8))[0];

                ((void**) vfptr0 + 7)[0] = _Thunks[0];

                ((void**) vfptr0 + 8)[0] = _Thunks[1];

                ((void**) vfptr0 + 9)[0] = _Thunks[2];

                ((void**) vfptr0 + 10)[0] = _Thunks[3];

                ((void**) vfptr0 + 11)[0] = _Thunks[4];

                ((void**) vfptr0 + 12)[0] = _Thunks[5];

                ((void**) vfptr0 + 13)[0] = _Thunks[6];

                ((void**) vfptr0 + 14)[0] = _Thunks[7];

                ((void**) vfptr0 + 15)[0] = _Thunks[8];

                ((void**) vfptr0 + 16)[0] = _Thunks[9];

                ((void**) vfptr0 + 17)[0] = _Thunks[10];

                ((void**) vfptr0 + 18)[0] = _Thunks[11];

                ((void**) vfptr0 + 19)[0] = _Thunks[12];

                ((void**) vfptr0 + 20)[0] = _Thunks[13];
            }
            }

            *(void**)__Instance = __ManagedVTables[0];
        }
        /// <summary>
        /// Compares by native address: two nulls are equal, exactly one null is unequal, and
        /// otherwise the two __Instance values are compared.
        /// </summary>
        public static bool operator ==(IAltoExportParams obj1, IAltoExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            // Two distinct wrappers made by __CreateInstance from the same pointer compare equal
            // here even though they are different managed objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IAltoExportParams obj1, IAltoExportParams obj2)
        {
            // Defined as the negation of operator ==, so the two operators always agree.
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null or any object that is not an IAltoExportParams compares unequal; otherwise the
        /// result follows operator ==, that is, the native address.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var item = obj as IAltoExportParams;
            return !ReferenceEquals(item, null) && item == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address to stay consistent with Equals; every wrapper whose
            // __Instance is zero shares one hash value.
            return __Instance.GetHashCode();
        }
    }
}
