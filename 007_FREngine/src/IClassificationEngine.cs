/*
 * Defines abstract managed wrappers for two native classification interfaces, a trainer and an
 * engine, each holding a pointer to an 8-byte native object whose only field is its vtable
 * pointer. A wrapper is made in one of two ways: around an existing native pointer, through
 * __CreateInstance and a concrete internal subclass, or by allocating fresh unmanaged memory that
 * the wrapper owns and registers in a per-class map keyed by address. For owned instances of a
 * subclass, SetupVTables builds one shared replacement vtable per class. That table keeps the
 * first seven native slots and points the later slots at static managed hooks, and it is written
 * into the object. Equality and hashing compare the native address, so distinct wrappers around
 * one object are equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <include file='ClassificationEngine.xml' path='doc/class[@name="ITrainer"]/doc-string/*' />
    public unsafe abstract partial class ITrainer : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the vtable pointer. This is why
        /// the owning constructors allocate exactly sizeof(__Internal) and why SetupVTables reads
        /// and overwrites offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports of the native default and copy constructors, each taking the address of the
            /// object to initialize.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainer@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainer@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public abstract ITrainingResults TrainModel(ITrainingData Objects);

        public abstract global::FREngine.TrainingParams GetTrainingParams();

        public abstract global::FREngine.ValidationParams GetValidationParams();

        /// <summary>
        /// Address of the native object, and the value that equality and hashing use. It stays
        /// IntPtr.Zero when a wrapper is made around a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all trainer wrappers and keyed by native address. The owning constructors
        /// register themselves here right after allocating, so a native pointer can be mapped back
        /// to its managed wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainer> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITrainer>();
        /// <summary>
        /// Holds the vtable pointer found at offset 0 before any replacement; once it is non-null,
        /// SetupVTables returns early.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when the wrapper allocated the native memory itself through
        /// Marshal.AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the concrete internal subclass. The wrapper does not
        /// own that memory and is not added to NativeToManagedMap here.
        /// </summary>
        internal static ITrainer __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITrainerInternal(native.ToPointer(), skipVTables);
        }

        internal static ITrainer __CreateInstance(ITrainer.__Internal native, bool skipVTables = false)
        {
            return new ITrainerInternal(native, skipVTables);
        }

        // <summary>
        // Initializes a new instance of the <see cref="ITrainer"/> internal struct.
        // </summary>
        // <remarks>
        // Does not allocate anything - useful only for marshaling purposes.
        // </remarks>
        private protected ITrainer(void* native, bool skipVTables = false)
        {
            // A null pointer yields an empty wrapper with no instance and no recorded vtable.
            if ((IntPtr) native == IntPtr.Zero)
                return;
            __Instance = new IntPtr(native);
            // Recording the current vtable here makes any later SetupVTables call return at once,
            // so wrapped native objects keep their own vtable.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        // <summary>
        // Initializes a new instance of the <see cref="FREngine.ITrainer"/> class.
        // </summary>
        // <remarks>
        // Use only for classes that are compatible with C# new().
        // </remarks>
        private protected ITrainer()
        {
            // The memory comes from AllocHGlobal and no native constructor runs on it; this
            // wrapper owns it, as the flag below records.
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's name is exactly FREngine.ITrainer;
            // SetupVTables then records the vtable and stops. Any other type name gets the managed
            // hooks installed.
            SetupVTables(GetType().FullName == "FREngine.ITrainer");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ITrainer" />
        /// </summary>
        /// <param name="_0">
        /// Original value: <see cref="FREngine.ITrainer" />
        /// </param>
        private protected ITrainer(global::FREngine.ITrainer _0)
        {
            // _0 is checked for null; its block is copied into the new instance.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainer.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITrainer.__Internal*) __Instance) = *((ITrainer.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITrainer");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Calls the abstract GetTrainingParams on every read, so each access reaches the subclass
        /// implementation and nothing is cached.
        /// </summary>
        public global::FREngine.TrainingParams TrainingParams
        {
            get
            {
                return GetTrainingParams();
            }
        }

        /// <summary>
        /// Like TrainingParams, reads straight through to the subclass's GetValidationParams each
        /// time.
        /// </summary>
        public global::FREngine.ValidationParams ValidationParams
        {
            get
            {
                return GetValidationParams();
            }
        }

        #region Virtual table interop

        /// <summary>
        /// Kept in a static field so the delegate stays reachable. The function pointer taken from
        /// it in SetupVTables is valid only while the delegate is alive.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr _TrainModelDelegateInstance;

        /// <summary>
        /// Target of vtable slot 7 once the managed table is installed. Native callers pass the
        /// object address, the training data pointer and a result pointer, and this hook returns 0.
        /// </summary>
        private static int _TrainModelDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Objects, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetTrainingParamsDelegateInstance;

        /// <summary>
        /// Target of slot 8; same shape as the slot 7 hook but without an input argument.
        /// </summary>
        private static int _GetTrainingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetValidationParamsDelegateInstance;

        /// <summary>
        /// Target of slot 9, the last entry of the 10-slot table.
        /// </summary>
        private static int _GetValidationParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @Result)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static. The first owning subclass instance builds one thunk set and one
        /// replacement vtable, and every later instance reuses them.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Works in three stages: record the original vtable once, optionally stop there, and
        /// otherwise build the thunks and the replacement table (first time only) before writing
        /// the table's address into offset 0 of the object.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Returns early on repeated calls and for wrappers around existing native pointers,
            // whose constructor already filled this field.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Index order matters: _Thunks[0..2] go into vtable slots 7, 8 and 9 below.
                _Thunks = new void*[3];
                _TrainModelDelegateInstance += _TrainModelDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_TrainModelDelegateInstance).ToPointer();
                _GetTrainingParamsDelegateInstance += _GetTrainingParamsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTrainingParamsDelegateInstance).ToPointer();
                _GetValidationParamsDelegateInstance += _GetValidationParamsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetValidationParamsDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 80 bytes holds ten 8-byte slots. Seven are copied from the object's current
                // vtable (byte offsets 0 through 48) and three are managed thunks; for example,
                // slot 7 sits at byte 56 and receives _Thunks[0].
                global::System.IntPtr vfptr0 = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(80);
                *(IntPtr*)(vfptr0 + 0) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 0);
                *(IntPtr*)(vfptr0 + 8) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 8);
                *(IntPtr*)(vfptr0 + 16) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 16);
                *(IntPtr*)(vfptr0 + 24) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 24);
                *(IntPtr*)(vfptr0 + 32) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 32);
                *(IntPtr*)(vfptr0 + 40) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 40);
                *(IntPtr*)(vfptr0 + 48) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 48);
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                // The table is allocated once and kept in the static array, so every owned
                // instance points at the same unmanaged table.
                __ManagedVTables[0] = vfptr0.ToPointer();
            }
            *(IntPtr*) __Instance = (IntPtr) (__ManagedVTables[0]);
            }
        }

        #endregion

        /// <summary>
        /// Compares native addresses rather than references. Two nulls are equal, exactly one null
        /// is unequal, and two distinct managed wrappers around the same native object are equal.
        /// </summary>
        public static bool operator ==(ITrainer obj1, ITrainer obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITrainer obj1, ITrainer obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The as cast makes a non-ITrainer argument give false; otherwise the result comes from
        /// the address comparison in operator ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var item = obj as ITrainer;
            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that compare equal also hash alike, as Equals
        /// requires.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }

    /// <include file='ClassificationEngine.xml' path='doc/class[@name="IClassificationEngine"]/doc-string/*' />
    public unsafe abstract partial class IClassificationEngine : global::System.IDisposable
    {
        /// <summary>
        /// Same 8-byte layout as the trainer's: only the vtable pointer at offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationEngine@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IClassificationEngine@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public abstract ITrainingData CreateTrainingData();

        public abstract IClassificationObject CreateObjectFromPage(FRPage Page);

        public abstract IClassificationObject CreateObjectFromDocument(FRDocument Document);

        public abstract ITrainer CreateTrainer();

        public abstract IModel CreateModelFromFile(global::System.String FilePath);

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Separate from the trainer map; holds only engine wrappers keyed by native address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationEngine> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IClassificationEngine>();
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps a native engine pointer without taking ownership or registering it in the map.
        /// </summary>
        internal static IClassificationEngine __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IClassificationEngineInternal(native.ToPointer(), skipVTables);
        }

        internal static IClassificationEngine __CreateInstance(IClassificationEngine.__Internal native, bool skipVTables = false)
        {
            return new IClassificationEngineInternal(native, skipVTables);
        }

        // <summary>
        // Initializes a new instance of the <see cref="IClassificationEngine"/> internal struct.
        // </summary>
        // <remarks>
        // Does not allocate anything - useful only for marshaling purposes.
        // </remarks>
        private protected IClassificationEngine(void* native, bool skipVTables = false)
        {
            if ((IntPtr) native == IntPtr.Zero)
                return;
            __Instance = new IntPtr(native);
            // As with the trainer, recording the vtable here leaves a wrapped native engine's
            // vtable unreplaced.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        // <summary>
        // Initializes a new instance of the <see cref="FREngine.IClassificationEngine"/> class.
        // </summary>
        // <remarks>
        // Use only for classes that are compatible with C# new().
        // </remarks>
        private protected IClassificationEngine()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationEngine.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // An exact type name of FREngine.IClassificationEngine leaves the vtable unpatched;
            // subclasses get the five managed hooks.
            SetupVTables(GetType().FullName == "FREngine.IClassificationEngine");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IClassificationEngine" />
        /// </summary>
        /// <param name="_0">
        /// Original value: <see cref="FREngine.IClassificationEngine" />
        /// </param>
        private protected IClassificationEngine(global::FREngine.IClassificationEngine _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IClassificationEngine.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((IClassificationEngine.__Internal*) __Instance) = *((IClassificationEngine.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.IClassificationEngine");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        #region Virtual table interop

        /// <summary>
        /// Static delegate fields keep each hook alive for as long as its function pointer sits in
        /// the shared vtable.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CreateTrainingDataDelegateInstance;

        private static int _CreateTrainingDataDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr _CreateObjectFromPageDelegateInstance;

        private static int _CreateObjectFromPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Page, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr_IntPtr _CreateObjectFromDocumentDelegateInstance;

        private static int _CreateObjectFromDocumentDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Document, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CreateTrainerDelegateInstance;

        private static int _CreateTrainerDelegateHook(global::System.IntPtr __instance, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_IntPtr _CreateModelFromFileDelegateInstance;

        /// <summary>
        /// Target of slot 11. It receives the path as a string rather than a raw pointer and
        /// returns 0.
        /// </summary>
        private static int _CreateModelFromFileDelegateHook(global::System.IntPtr __instance, string FilePath, global::System.IntPtr @Result)
        {
            return 0;
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Five thunks in the order of the abstract methods; they become slots 7 through 11.
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                _CreateTrainingDataDelegateInstance += _CreateTrainingDataDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_CreateTrainingDataDelegateInstance).ToPointer();
                _CreateObjectFromPageDelegateInstance += _CreateObjectFromPageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CreateObjectFromPageDelegateInstance).ToPointer();
                _CreateObjectFromDocumentDelegateInstance += _CreateObjectFromDocumentDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_CreateObjectFromDocumentDelegateInstance).ToPointer();
                _CreateTrainerDelegateInstance += _CreateTrainerDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CreateTrainerDelegateInstance).ToPointer();
                _CreateModelFromFileDelegateInstance += _CreateModelFromFileDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_CreateModelFromFileDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 96 bytes holds twelve slots: the seven native ones copied at offsets 0 to 48,
                // then _Thunks[0] to _Thunks[4] in slots 7 to 11. That places the model-loading
                // hook at byte offset 88.
                global::System.IntPtr vfptr0 = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(96);
                *(IntPtr*)(vfptr0 + 0) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 0);
                *(IntPtr*)(vfptr0 + 8) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 8);
                *(IntPtr*)(vfptr0 + 16) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 16);
                *(IntPtr*)(vfptr0 + 24) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 24);
                *(IntPtr*)(vfptr0 + 32) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 32);
                *(IntPtr*)(vfptr0 + 40) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 40);
                *(IntPtr*)(vfptr0 + 48) = *(IntPtr*)(*(global::System.IntPtr*) __Instance + 0 + 48);
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                __ManagedVTables[0] = vfptr0.ToPointer();
            }
            *(IntPtr*) __Instance = (IntPtr) (__ManagedVTables[0]);
            }
        }

        #endregion

        /// <summary>
        /// Same address-based rule as the trainer: wrappers are equal when they point at the same
        /// native engine.
        /// </summary>
        public static bool operator ==(IClassificationEngine obj1, IClassificationEngine obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IClassificationEngine obj1, IClassificationEngine obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var item = obj as IClassificationEngine;
            return item != null && item == this;
        }

        /// <summary>
        /// Hash of the native address, matching the address comparison used by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
