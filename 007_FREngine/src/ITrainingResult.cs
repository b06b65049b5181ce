/*
 * Wraps a native training result as an abstract managed class whose subclasses return the trained
 * model and its validation result. It keeps its own native pointer, ownership flag, original-table
 * record and a map from allocated native blocks back to wrappers. A wrapper either adopts an
 * existing native pointer through __CreateInstance or allocates an eight-byte block. An allocated
 * block is redirected to a shared managed table whose slots 7 and 8 lead to two managed hooks.
 * Equality and hashing follow the native pointer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Delegates = FREngine.Delegates;

namespace FREngine
{
    /// <unmanaged>class ITrainingResult</unmanaged>
    /// <unmanaged-short>ITrainingResult</unmanaged-short>
    public unsafe abstract partial class ITrainingResult : global::System.IDisposable
    {
        #region Virtual table interop

        /// <summary>
        /// Native layout: only the table pointer at offset 0, which gives the eight-byte size that
        /// the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native default constructor, bound by its mangled export name.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingResult@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor; the source is passed as the second pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingResult@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The two allocating constructors set __ownsNativeInstance to true. SetupVTables treats a
        /// non-null __OriginalVTables as already done.
        /// </summary>
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// IntPtr.Zero when the pointer constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Kept in a static field so the delegate outlives the function pointer handed to native
        /// code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetModelDelegateInstance;

        /// <summary>
        /// Target of slot 7 in the managed table; returns 0.
        /// </summary>
        private static int _GetModelDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetValidationResultDelegateInstance;

        /// <summary>
        /// Target of slot 8 in the managed table; returns 0.
        /// </summary>
        private static int _GetValidationResultDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Filled only by the allocating constructors below; adopted pointers do not appear here.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainingResult> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainingResult>();

        /// <summary>
        /// Shared by all instances: one managed table and two hook pointers.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Adopts an existing native pointer without allocating or registering it.
        /// </summary>
        internal static ITrainingResult __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITrainingResultInternal(native.ToPointer(), skipVTables);
        }

        internal static ITrainingResult __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITrainingResultInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer returns early. Otherwise, recording the current table makes SetupVTables
        /// leave the adopted object's table alone.
        /// </summary>
        private protected ITrainingResult(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };
        }

        /// <summary>
        /// Allocates an owned eight-byte block, registers it, then installs the managed table.
        /// __OriginalVTables is null at this point, so setup runs in full.
        /// </summary>
        private protected ITrainingResult()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.ITrainingResult; then the table pointer is not replaced.
            SetupVTables(GetType().FullName == "FREngine.ITrainingResult");
        }

        private protected ITrainingResult(ITrainingResult _0)
        {
            // Throws ArgumentNullException because the native copy constructor takes a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITrainingResult.__Internal*) __Instance) = *((ITrainingResult.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITrainingResult");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// The steps run in order: record the original, build the thunks once, build the shared
        /// table once, then repoint this block. Example: 72 bytes give 9 eight-byte slots. Slots 0
        /// to 6 are copied, and slots 7 and 8 are set to the GetModel and GetValidationResult
        /// hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (void*)*(IntPtr*) ((__Instance.ToPointer())) };

            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                _GetModelDelegateInstance += _GetModelDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetModelDelegateInstance).ToPointer();
                _GetValidationResultDelegateInstance += _GetValidationResultDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetValidationResultDelegateInstance).ToPointer();
            }

            // The seven copied slots come from whichever instance first gets here; later instances
            // reuse the same table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vtable = (IntPtr*) Marshal.AllocHGlobal(72).ToPointer();
                __ManagedVTables[0] = vtable;
                var originalVTable = (IntPtr*) *(IntPtr*) __Instance;
                for (int i = 0; i < 7; i++)
                    vtable[i] = originalVTable[i];
                vtable[7] = (IntPtr) _Thunks[0];
                vtable[8] = (IntPtr) _Thunks[1];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address; a null and a non-null are
        /// never equal.
        /// </summary>
        public static bool operator==(ITrainingResult obj1, ITrainingResult obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITrainingResult obj1, ITrainingResult obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            // Objects of any other type give false.
            var result = obj as ITrainingResult;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native pointer, matching Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        #endregion

        #region Wrappers

        public abstract global::FREngine.IModel GetModel();

        public abstract global::FREngine.IValidationResult GetValidationResult();

        #endregion

        #region Properties

        /// <summary>
        /// Each read calls GetModel again; no value is cached in this class.
        /// </summary>
        public global::FREngine.IModel Model { get => GetModel(); }

        public global::FREngine.IValidationResult ValidationResult { get => GetValidationResult(); }

        #endregion
    }
}
