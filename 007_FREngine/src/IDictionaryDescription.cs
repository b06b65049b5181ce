/*
 * Wraps a native dictionary description object in an abstract managed class. A wrapper either
 * adopts an existing native address or allocates its own block, records the virtual table it finds
 * there, and may replace that table with a shared managed one whose later slots point at static
 * callback thunks. Engine, type and weight are read and written through abstract accessor pairs
 * that concrete subclasses implement, and the As… methods return specialised views. A process-wide
 * map links native addresses back to wrappers, and equality and hashing follow the native address
 * rather than the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IDictionaryDescription : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the virtual-table pointer at
        /// offset 0. This is why sizeof of this struct sets the size of the block that the
        /// allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native export bound with the Cdecl convention; it takes the instance address as its
            /// first argument and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDictionaryDescription@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same export pattern with a second pointer argument, _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDictionaryDescription@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address of the wrapped object. The map key, ==, Equals and GetHashCode all use
        /// it, so changing it after construction would break map lookups and hashing.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by every wrapper type in this hierarchy, because IStandardDictionaryDescription
        /// registers into it too. Entries are keyed by native address and added only by the
        /// allocating constructors.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDictionaryDescription> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDictionaryDescription>();
        /// <summary>
        /// Holds the virtual-table pointer found at offset 0. A non-null value makes SetupVTables
        /// return at once, so it also serves as the already-set-up flag.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by constructors that allocated __Instance with AllocHGlobal; adopted
        /// pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object. A null pointer leaves __Instance zero and no table
        /// recorded. Because __OriginalVTables is filled here, any later SetupVTables call returns
        /// early and the native table is left in place.
        /// </summary>
        private protected IDictionaryDescription(void* native, bool skipVTables = false)
        {
            // Derived constructors pass null here to skip all base setup and do their own.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((global::System.IntPtr) native + 0) };
        }
        
        /// <summary>
        /// The class is abstract, so the wrapper is built as the concrete
        /// IDictionaryDescriptionInternal type.
        /// </summary>
        internal static IDictionaryDescription __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IDictionaryDescriptionInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the address overload, but built from the layout struct value.
        /// </summary>
        internal static IDictionaryDescription __CreateInstance(IDictionaryDescription.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IDictionaryDescriptionInternal(native, skipVTables);
        }

        /// <summary>
        /// Allocates an 8-byte block, takes ownership, registers it under its address, then sets up
        /// the tables. The class is abstract, so GetType() always names a derived type, the
        /// comparison is false, and the full managed table is built.
        /// </summary>
        private protected IDictionaryDescription()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDictionaryDescription");
        }

        /// <summary>
        /// Rejects a null _0 because it stands for a C++ reference. The new wrapper gets its own
        /// block and table; it does not share _0's address.
        /// </summary>
        private protected IDictionaryDescription(IDictionaryDescription _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IDictionaryDescription.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDictionaryDescription.__Internal*) __Instance) = *((IDictionaryDescription.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDictionaryDescription");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();
        /// <summary>
        /// Application, Type and Weight are thin properties over the abstract accessors, so every
        /// read or write goes to the subclass with no caching.
        /// </summary>
        public FREngine.IEngine Application
        {
            get => GetApplication();
        }
        
        public abstract FREngine.DictionaryTypeEnum getType();
        public FREngine.DictionaryTypeEnum Type
        {
            get => getType();
        }
        
        public abstract int GetWeight();
        
        public abstract void PutWeight(int NewValue);
        public int Weight
        {
            get => GetWeight();
            set => PutWeight(value);
        }
        
        /// <summary>
        /// Each As… accessor returns this description as one specialised kind; the concrete
        /// subclass decides the result.
        /// </summary>
        public abstract FREngine.StandardDictionaryDescription GetAsStandardDictionaryDescription();
        
        public abstract FREngine.UserDictionaryDescription GetAsUserDictionaryDescription();
        
        public abstract FREngine.RegExpDictionaryDescription GetAsRegExpDictionaryDescription();
        
        public abstract FREngine.IExternalDictionaryDescription GetAsExternalDictionaryDescription();

        #region Virtual Table Dispatches

        /// <summary>
        /// Each delegate is kept in a static field so it stays reachable while native code can call
        /// the function pointer made from it. The hook paired with it returns 0.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr _GetTypeDelegateInstance;
        static int _GetTypeDelegateHook(global::System.IntPtr __instance, FREngine.DictionaryTypeEnum* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_intPtr _GetWeightDelegateInstance;
        static int _GetWeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_int _PutWeightDelegateInstance;
        static int _PutWeightDelegateHook(global::System.IntPtr __instance, int NewValue)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsStandardDictionaryDescriptionDelegateInstance;
        static int _GetAsStandardDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsUserDictionaryDescriptionDelegateInstance;
        static int _GetAsUserDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsRegExpDictionaryDescriptionDelegateInstance;
        static int _GetAsRegExpDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetAsExternalDictionaryDescriptionDelegateInstance;
        static int _GetAsExternalDictionaryDescriptionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Virtual Table Setup

        /// <summary>
        /// Built once per class by the first instance that reaches SetupVTables, then shared by all
        /// instances. Slots 0–6 are copied from that first instance's native table.
        /// </summary>
        static void*[] __ManagedVTables;
        static void*[] _Thunks;
        static readonly object __VTablesLock = new object();
        /// <summary>
        /// Steps run in order: record the current table, stop there if destructorOnly is set, build
        /// the thunks once, build the shared table once, then point this object's header at it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**)((global::System.IntPtr) __Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // _Thunks[i] lands in table slot i + 7, so the order here must match the native method
            // order after the first seven slots.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTypeDelegateInstance += _GetTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                _GetWeightDelegateInstance += _GetWeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWeightDelegateInstance).ToPointer();
                _PutWeightDelegateInstance += _PutWeightDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutWeightDelegateInstance).ToPointer();
                _GetAsStandardDictionaryDescriptionDelegateInstance += _GetAsStandardDictionaryDescriptionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetAsStandardDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsUserDictionaryDescriptionDelegateInstance += _GetAsUserDictionaryDescriptionDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetAsUserDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsRegExpDictionaryDescriptionDelegateInstance += _GetAsRegExpDictionaryDescriptionDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetAsRegExpDictionaryDescriptionDelegateInstance).ToPointer();
                _GetAsExternalDictionaryDescriptionDelegateInstance += _GetAsExternalDictionaryDescriptionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAsExternalDictionaryDescriptionDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 15 slots of 8 bytes = 120 bytes: 7 copied native entries followed by the 8
                // thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(8 * 15).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Byte offset k × 8 reads slot k of the current table, so offsets 0, 8, …, 48 copy
                // slots 0 to 6.
                vfptr0[0] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 0);
                vfptr0[1] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 8);
                vfptr0[2] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 16);
                vfptr0[3] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 24);
                vfptr0[4] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 32);
                vfptr0[5] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 40);
                vfptr0[6] = *(void**) ((global::System.IntPtr) ((void**) __Instance)[0] + 0 + 48);
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
                vfptr0[14] = _Thunks[7];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Two wrappers are equal when they hold the same native address, even if they are
        /// different managed objects. Two nulls are equal, and null never equals a non-null
        /// wrapper.
        /// </summary>
        public static bool operator ==(IDictionaryDescription obj1, IDictionaryDescription obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IDictionaryDescription obj1, IDictionaryDescription obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The as cast makes any non-wrapper object compare false. The cast back to
        /// IDictionaryDescription selects this class's == rather than a reference comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __target = obj as IDictionaryDescription;
            return !ReferenceEquals(__target, null) && (FREngine.IDictionaryDescription) __target == this;
        }

        /// <summary>
        /// Hashes the native address to match ==, so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
