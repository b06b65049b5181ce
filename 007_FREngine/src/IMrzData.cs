/*
 * Wraps a native recognition-result object whose first eight bytes are a vtable pointer, exposing
 * its fields, lines, checksum, format and export through abstract methods and forwarding
 * properties. A wrapper either adopts an existing native pointer through __CreateInstance and
 * keeps that object's own vtable, or allocates its own 8-byte block, registers it in
 * NativeToManagedMap and has SetupVTables swap in a shared replacement table. That table keeps
 * slots 0 to 6 and slot 19 of the original and sends slots 7 to 18 to the static hook delegates.
 * The table and its thunks are built once per process and reused by every later instance. Equality
 * and hashing follow the native address.
 */
namespace FREngine
{
    #pragma warning disable CS0108 // hides inherited member

    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IMrzData : IDisposable
    {
        /// <summary>
        /// Maps a native address to the wrapper registered for it; the allocating constructors add
        /// themselves under the block they just allocated, so a lookup by that pointer returns the
        /// same managed object.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IMrzData> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IMrzData>();

        /// <summary>
        /// Address of the native object; its first eight bytes hold the vtable pointer that
        /// SetupVTables reads and then overwrites.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Mirrors the native layout: a single pointer at offset 0 and 8 bytes in total, which is
        /// why sizeof(__Internal) and the literal 8 in the copy constructor allocate the same size.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports are bound by their exact exported symbol names with Cdecl; each takes
            /// the buffer to construct into and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzData@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzData@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Wraps a native pointer the caller already holds; the resulting wrapper leaves
        /// __ownsNativeInstance false.
        /// </summary>
        internal static IMrzData __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IMrzDataInternal((void *) native, skipVTables);
        }

        internal static IMrzData __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IMrzDataInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the native object had before any swap; a non-null value also
        /// makes SetupVTables return at once, so it doubles as the done-once flag.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Set to true by the two allocating constructors, which create their own native block;
        /// wrappers built from a given pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// The delegate fields are static so they stay reachable for the process lifetime; native
        /// code calls through function pointers taken from them, and those pointers would dangle if
        /// the delegates were collected.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetFieldsCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetLinesCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetChecksumDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _PutChecksumDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsChecksumVerifiedDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetHasChecksumDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_MrzFormatEnumPtr _GetFormatDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetFieldDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnum_IntPtr _GetFieldByTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetLineDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr_FREngine_MrzExportFormatEnum _ExportToFileDelegateInstance;

        /// <summary>
        /// One replacement table shared by all instances: it is built from the first instance that
        /// gets a full setup, then installed into every later one.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract int ExportToFileEx(string FileName, MrzExportFormatEnum Format, object ExportParams);

        public abstract IEngine GetApplication();

        public abstract int GetFieldsCount();

        public abstract int GetLinesCount();

        public abstract string GetChecksum();

        public abstract void PutChecksum(string Value);

        public abstract bool GetIsChecksumVerified();

        public abstract bool GetHasChecksum();

        public abstract MrzFormatEnum GetFormat();

        public abstract IMrzField GetField(int Index = 0);

        public abstract IMrzField GetFieldByType(MrzFieldTypeEnum Type);

        public abstract IMrzLine GetLine(int Index);

        public abstract void ExportToFile(string FileName, MrzExportFormatEnum Format);

        /// <summary>
        /// Adopts the object as it is: records its current vtable pointer and never replaces it; a
        /// null pointer leaves __Instance at IntPtr.Zero and records nothing.
        /// </summary>
        private protected IMrzData(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates an 8-byte native block and registers it before installing the managed table;
        /// setup is reduced to recording the original table when the runtime type's full name
        /// equals the base class name exactly.
        /// </summary>
        private protected IMrzData()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IMrzData");
        }

        /// <summary>
        /// Allocates and registers a fresh 8-byte block just as the default constructor does; the
        /// argument must be non-null, matching a C++ reference parameter.
        /// </summary>
        private protected IMrzData(IMrzData _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IMrzData.__Internal*) __Instance) = *((IMrzData.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IMrzData");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Every property forwards to its abstract Get or Put method, so what it returns depends
        /// wholly on the concrete subclass.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int FieldsCount
        {
            get
            {
                return GetFieldsCount();
            }
        }

        public int LinesCount
        {
            get
            {
                return GetLinesCount();
            }
        }

        /// <summary>
        /// The only read-write property here; the setter goes through PutChecksum.
        /// </summary>
        public string Checksum
        {
            get
            {
                return GetChecksum();
            }

            set
            {
                PutChecksum(value);
            }
        }

        public bool IsChecksumVerified
        {
            get
            {
                return GetIsChecksumVerified();
            }
        }

        public bool HasChecksum
        {
            get
            {
                return GetHasChecksum();
            }
        }

        public MrzFormatEnum Format
        {
            get
            {
                return GetFormat();
            }
        }

        /// <summary>
        /// The hooks are the targets that native callers reach through managed-table slots 7 to 18,
        /// in the same order as _Thunks indices 0 to 11.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetFieldsCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetLinesCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _GetChecksumDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static int _PutChecksumDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        private static int _GetIsChecksumVerifiedDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _GetHasChecksumDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static int _GetFormatDelegateHook(IntPtr __instance, MrzFormatEnum* Result)
        {
            return 0;
        }

        private static int _GetFieldDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static int _GetFieldByTypeDelegateHook(IntPtr __instance, MrzFieldTypeEnum Type, IntPtr Result)
        {
            return 0;
        }

        private static int _GetLineDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }

        private static int _ExportToFileDelegateHook(IntPtr __instance, string FileName, MrzExportFormatEnum Format)
        {
            return 0;
        }

        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per wrapper; a wrapper adopted from a native pointer already has
            // __OriginalVTables set, so its vtable is never replaced.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            // In destructor-only mode the original table is recorded, but the object keeps its
            // native vtable.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are created once per process; += on a still-null delegate field simply stores
            // the hook.
            if (_Thunks == null)
            {
                // The index in _Thunks plus 7 gives the vtable slot, for example _Thunks[8] (the
                // GetField hook) lands in slot 15.
                _Thunks = new void*[12];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFieldsCountDelegateInstance += _GetFieldsCountDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFieldsCountDelegateInstance).ToPointer();
                _GetLinesCountDelegateInstance += _GetLinesCountDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetLinesCountDelegateInstance).ToPointer();
                _GetChecksumDelegateInstance += _GetChecksumDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetChecksumDelegateInstance).ToPointer();
                _PutChecksumDelegateInstance += _PutChecksumDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutChecksumDelegateInstance).ToPointer();
                _GetIsChecksumVerifiedDelegateInstance += _GetIsChecksumVerifiedDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetIsChecksumVerifiedDelegateInstance).ToPointer();
                _GetHasChecksumDelegateInstance += _GetHasChecksumDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetHasChecksumDelegateInstance).ToPointer();
                _GetFormatDelegateInstance += _GetFormatDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetFormatDelegateInstance).ToPointer();
                _GetFieldDelegateInstance += _GetFieldDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetFieldDelegateInstance).ToPointer();
                _GetFieldByTypeDelegateInstance += _GetFieldByTypeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetFieldByTypeDelegateInstance).ToPointer();
                _GetLineDelegateInstance += _GetLineDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetLineDelegateInstance).ToPointer();
                _ExportToFileDelegateInstance += _ExportToFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_ExportToFileDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 160 bytes is 20 pointer slots of 8 bytes: slots 0 to 6 are copied, slots 7 to 18
                // hold the twelve thunks and slot 19 is copied.
                var vfptr0 = Marshal.AllocHGlobal(160);
                __ManagedVTables[0] = vfptr0.ToPointer();
                // Reads the current instance's vtable pointer; because this block runs once, the
                // copied slots come from whichever instance builds the table first.
                var originalVTable = (IntPtr*) *(IntPtr*) __Instance;
                var managedVTable = (IntPtr*) vfptr0;
                for (int i = 0; i < 7; i++)
                    managedVTable[i] = originalVTable[i];
                for (int i = 0; i < _Thunks.Length; i++)
                    managedVTable[7 + i] = (IntPtr) _Thunks[i];
                // Slot 19 keeps the original entry, so none of the 20 slots is left unset.
                managedVTable[19] = originalVTable[19];
            }

            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address, so two distinct wrappers
        /// of one native object compare equal.
        /// </summary>
        public static bool operator ==(IMrzData obj1, IMrzData obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IMrzData obj1, IMrzData obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Delegates to == so that Equals agrees with the operators; an argument that is not an
        /// IMrzData gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as IMrzData;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with the address-based
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
