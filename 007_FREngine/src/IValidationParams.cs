/*
 * Wraps a native validation-settings object behind abstract get/put methods and exposes them as
 * four properties. It can also redirect the native object's virtual table so that native calls
 * land in managed hooks. A wrapper either adopts an existing native pointer through
 * __CreateInstance, or allocates its own pointer-sized block, registers it in NativeToManagedMap
 * and calls SetupVTables. SetupVTables builds one replacement table that every instance of this
 * type shares: slots 0 to 6 are copied from the instance's current table, and slots 7 to 14 point
 * at delegate thunks. Equality and hashing go by the native address, not by managed identity.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IValidationParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: eight bytes at offset 0 that hold only the virtual-table
        /// pointer, so sizeof(__Internal) is the block size the owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default and copy constructors by their exported symbol names; both
            /// take the target instance address and return a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IValidationParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                          EntryPoint="??0IValidationParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; its first pointer-sized word is the virtual-table pointer
        /// that SetupVTables reads and then overwrites.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static, so it is shared by all instances and keyed by native address; only the
        /// allocating constructors add entries, so a wrapper built from an existing pointer is not
        /// found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IValidationParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IValidationParams>();
        /// <summary>
        /// Holds the table pointer seen before any replacement; a non-null value also makes
        /// SetupVTables return at once, so the setup runs at most once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated __Instance itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the concrete IValidationParamsInternal without
        /// adding it to NativeToManagedMap.
        /// </summary>
        internal static IValidationParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IValidationParamsInternal((void*) native, skipVTables);
        }

        internal static IValidationParams __CreateInstance(IValidationParams.__Internal native, bool skipVTables = false)
        {
            return new IValidationParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero and __OriginalVTables null; otherwise the
        /// current table pointer is recorded, which also stops any later SetupVTables call from
        /// replacing it.
        /// </summary>
        private protected IValidationParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
        }

        /// <summary>
        /// Allocates the eight-byte block, marks it as owned and registers it before SetupVTables
        /// swaps in the managed table.
        /// </summary>
        private protected IValidationParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IValidationParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name is exactly
            // FREngine.IValidationParams; in that case only the original table is recorded and no
            // thunks are installed.
            SetupVTables(GetType().FullName == "FREngine.IValidationParams");
        }

        /// <summary>
        /// Rejects a null source with ArgumentNullException, then sets up the tables the same way
        /// as the default constructor.
        /// </summary>
        private protected IValidationParams(IValidationParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IValidationParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IValidationParams.__Internal*) __Instance) = *((IValidationParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IValidationParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each property below forwards to one of these pairs on every access, with no caching:
        /// FoldsCount = 5 becomes PutFoldsCount(5), and each read of FoldsCount calls GetFoldsCount
        /// again.
        /// </summary>
        public abstract bool GetShouldPerformValidation();
        public abstract void PutShouldPerformValidation(bool Value);
        public abstract int GetFoldsCount();
        public abstract void PutFoldsCount(int Value);
        public abstract int GetRepeatCount();
        public abstract void PutRepeatCount(int Value);
        public abstract AveragingMethodEnum GetAveragingMethod();
        public abstract void PutAveragingMethod(AveragingMethodEnum Value);
        public bool ShouldPerformValidation
        {
            get
            {
                return GetShouldPerformValidation();
            }
            set
            {
                PutShouldPerformValidation(value);
            }
        }

        public int FoldsCount
        {
            get
            {
                return GetFoldsCount();
            }
            set
            {
                PutFoldsCount(value);
            }
        }

        public int RepeatCount
        {
            get
            {
                return GetRepeatCount();
            }
            set
            {
                PutRepeatCount(value);
            }
        }

        public AveragingMethodEnum AveragingMethod
        {
            get
            {
                return GetAveragingMethod();
            }
            set
            {
                PutAveragingMethod(value);
            }
        }

        /// <summary>
        /// Kept in a static field so the delegate stays reachable, which keeps the function pointer
        /// handed to native code valid for as long as the thunk can be called.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetShouldPerformValidationDelegateInstance;

        private static int _GetShouldPerformValidationDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutShouldPerformValidationDelegateInstance;

        private static int _PutShouldPerformValidationDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Get hooks receive the instance address and a pointer to the result slot, put hooks
        /// receive the new value, and each returns an int status.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetFoldsCountDelegateInstance;

        private static unsafe int _GetFoldsCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutFoldsCountDelegateInstance;

        private static int _PutFoldsCountDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetRepeatCountDelegateInstance;

        private static unsafe int _GetRepeatCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutRepeatCountDelegateInstance;

        private static int _PutRepeatCountDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnumPtr _GetAveragingMethodDelegateInstance;

        private static unsafe int _GetAveragingMethodDelegateHook(global::System.IntPtr __instance, global::FREngine.AveragingMethodEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_AveragingMethodEnum _PutAveragingMethodDelegateInstance;

        private static int _PutAveragingMethodDelegateHook(global::System.IntPtr __instance, global::FREngine.AveragingMethodEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so they are built from the first instance that gets past the
        /// guards and are then shared by every later instance of this type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the original table, builds the thunks and the replacement table once per type,
        /// then points this instance's first word at the replacement table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*) *(IntPtr*) __Instance };
            if (destructorOnly)
            {
                return;
            }

            lock (__VTablesLock)
            {
            // Thunk order fixes slot order: _Thunks[i] goes into table slot 7 + i, so the
            // folds-count put thunk at index 3 lands in slot 10.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetShouldPerformValidationDelegateInstance += _GetShouldPerformValidationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetShouldPerformValidationDelegateInstance).ToPointer();
                _PutShouldPerformValidationDelegateInstance += _PutShouldPerformValidationDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutShouldPerformValidationDelegateInstance).ToPointer();
                _GetFoldsCountDelegateInstance += _GetFoldsCountDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetFoldsCountDelegateInstance).ToPointer();
                _PutFoldsCountDelegateInstance += _PutFoldsCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutFoldsCountDelegateInstance).ToPointer();
                _GetRepeatCountDelegateInstance += _GetRepeatCountDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetRepeatCountDelegateInstance).ToPointer();
                _PutRepeatCountDelegateInstance += _PutRepeatCountDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutRepeatCountDelegateInstance).ToPointer();
                _GetAveragingMethodDelegateInstance += _GetAveragingMethodDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAveragingMethodDelegateInstance).ToPointer();
                _PutAveragingMethodDelegateInstance += _PutAveragingMethodDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutAveragingMethodDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates fifteen slots of eight bytes each, the pointer size on a 64-bit
                // process: seven copied entries followed by the eight thunks.
                var vfptr0 = Marshal.AllocHGlobal(15 * 8);
                ((void**)vfptr0)[0] = ((void**) *(IntPtr*) __Instance + 0)[0];
                ((void**)vfptr0)[1] = ((void**) *(IntPtr*) __Instance + 0)[1];
                ((void**)vfptr0)[2] = ((void**) *(IntPtr*) __Instance + 0)[2];
                ((void**)vfptr0)[3] = ((void**) *(IntPtr*) __Instance + 0)[3];
                ((void**)vfptr0)[4] = ((void**) *(IntPtr*) __Instance + 0)[4];
                ((void**)vfptr0)[5] = ((void**) *(IntPtr*) __Instance + 0)[5];
                ((void**)vfptr0)[6] = ((void**) *(IntPtr*) __Instance + 0)[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                __ManagedVTables[0] = (void*) vfptr0;
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls compare equal and one null compares unequal; otherwise two wrappers are equal
        /// when they share a native address, even if they are distinct managed objects.
        /// </summary>
        public static bool operator ==(IValidationParams obj1, IValidationParams obj2)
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

        public static bool operator !=(IValidationParams obj1, IValidationParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Defers to operator == so that Equals agrees with it; any argument that is not an
        /// IValidationParams gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is IValidationParams && (IValidationParams)obj == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps the hash consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
