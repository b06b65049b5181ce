/*
 * Wraps a native settings object read before recognition: the expected machine-readable-zone
 * format, the minimum line length and the owning engine. A wrapper either adopts an existing
 * native pointer via __CreateInstance and keeps that object's vtable, or allocates an 8-byte
 * block, registers it in NativeToManagedMap and points it at a shared 12-slot table. That table
 * copies native slots 0 to 6 and sends slots 7 to 11 through five static hook delegates, all built
 * once per process. Format and MinMrzLineLength forward reads and writes to abstract Get and Put
 * methods, and equality follows the native address.
 */
namespace FREngine
{
    #pragma warning disable CS0108 // hides inherited member

    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IMrzProcessingParams : IDisposable
    {
        /// <summary>
        /// Maps a native address to its registered wrapper; both allocating constructors add an
        /// entry for their new block before any setup that could fail.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IMrzProcessingParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IMrzProcessingParams>();

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// A single vtable pointer at offset 0 with 8 bytes in total, matching the allocation size
        /// used by both allocating constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor imports bound by their exact exported symbol names; each receives
            /// the buffer to build into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMrzProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Wraps a pointer the caller already holds instead of allocating, so __ownsNativeInstance
        /// stays false.
        /// </summary>
        internal static IMrzProcessingParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new IMrzProcessingParamsInternal((void *) native, skipVTables);
        }

        internal static IMrzProcessingParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IMrzProcessingParamsInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// The vtable pointer seen before any swap; once it is set, SetupVTables does nothing
        /// further for this wrapper.
        /// </summary>
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static so the delegates, and the function pointers taken from them, stay valid for as
        /// long as native code may call through the shared table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_MrzFormatEnumPtr _GetFormatDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_MrzFormatEnum _PutFormatDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetMinMrzLineLengthDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutMinMrzLineLengthDelegateInstance;

        /// <summary>
        /// Built once from the first fully set-up instance and then reused, so every allocating
        /// wrapper ends up pointing at the same table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract IEngine GetApplication();

        public abstract MrzFormatEnum GetFormat();

        public abstract void PutFormat(MrzFormatEnum Value);

        public abstract int GetMinMrzLineLength();

        public abstract void PutMinMrzLineLength(int Value);

        /// <summary>
        /// A null pointer leaves the wrapper unbound with __Instance at IntPtr.Zero; otherwise only
        /// the current vtable pointer is recorded.
        /// </summary>
        private protected IMrzProcessingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates and registers the native block, then installs the shared table unless the
        /// runtime type's full name is exactly the base class name.
        /// </summary>
        private protected IMrzProcessingParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IMrzProcessingParams");
        }

        /// <summary>
        /// Behaves like the default constructor but requires a non-null argument, matching the C++
        /// reference it stands for.
        /// </summary>
        private protected IMrzProcessingParams(IMrzProcessingParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IMrzProcessingParams.__Internal*) __Instance) = *((IMrzProcessingParams.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IMrzProcessingParams");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Read-write: reads go to GetFormat and writes go to PutFormat, both implemented by the
        /// concrete subclass.
        /// </summary>
        public MrzFormatEnum Format
        {
            get
            {
                return GetFormat();
            }

            set
            {
                PutFormat(value);
            }
        }

        /// <summary>
        /// Read-write pass-through; the shown code sets no range on the value, so any int reaches
        /// PutMinMrzLineLength.
        /// </summary>
        public int MinMrzLineLength
        {
            get
            {
                return GetMinMrzLineLength();
            }

            set
            {
                PutMinMrzLineLength(value);
            }
        }

        /// <summary>
        /// Hook order matches _Thunks indices 0 to 4, which become vtable slots 7 to 11.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static int _GetFormatDelegateHook(IntPtr __instance, MrzFormatEnum* Result)
        {
            return 0;
        }

        private static int _PutFormatDelegateHook(IntPtr __instance, MrzFormatEnum Value)
        {
            return 0;
        }

        private static int _GetMinMrzLineLengthDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutMinMrzLineLengthDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private void SetupVTables(bool destructorOnly = false)
        {
            // A wrapper that already recorded its original table, including one adopted from a
            // native pointer, skips setup entirely.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The five thunks are created on first use; later instances reuse the same function
            // pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetFormatDelegateInstance += _GetFormatDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetFormatDelegateInstance).ToPointer();
                _PutFormatDelegateInstance += _PutFormatDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutFormatDelegateInstance).ToPointer();
                _GetMinMrzLineLengthDelegateInstance += _GetMinMrzLineLengthDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetMinMrzLineLengthDelegateInstance).ToPointer();
                _PutMinMrzLineLengthDelegateInstance += _PutMinMrzLineLengthDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutMinMrzLineLengthDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 96 bytes is 12 slots of 8 bytes: slots 0 to 6 come from the original table and
                // slots 7 to 11 take the five thunks, which fills every slot.
                var vfptr0 = Marshal.AllocHGlobal(96);
                __ManagedVTables[0] = vfptr0.ToPointer();
                // The copied entries come from the instance that happens to build the table first.
                var originalVTable = (IntPtr*) *(IntPtr*) __Instance;
                var managedVTable = (IntPtr*) vfptr0;
                for (int i = 0; i < 7; i++)
                    managedVTable[i] = originalVTable[i];
                for (int i = 0; i < _Thunks.Length; i++)
                    managedVTable[7 + i] = (IntPtr) _Thunks[i];
            }

            *(IntPtr*) (__Instance + 0) = (IntPtr) __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null equals only null; otherwise two wrappers are equal when they share a native
        /// address.
        /// </summary>
        public static bool operator ==(IMrzProcessingParams obj1, IMrzProcessingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IMrzProcessingParams obj1, IMrzProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Matches the operators, so an object of any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as IMrzProcessingParams;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Based on the native address, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
