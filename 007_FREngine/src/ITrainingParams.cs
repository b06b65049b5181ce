/*
 * Wraps a native training-settings object with two read-write properties, ClassifierType and
 * TrainingMode. Each property forwards to a pair of abstract get and put methods that a subclass
 * implements. A wrapper either adopts an existing native pointer and leaves its vtable alone, or
 * allocates an 8-byte native object of its own, registers it in NativeToManagedMap and redirects
 * its vtable to a shared 11-slot managed table. The first seven slots of that table are copied
 * from the object's native vtable, and slots 7 to 10 point at the four static hooks. Equality and
 * hashing are by native pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Microsoft.Win32.SafeHandles;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

namespace FREngine
{
    // <summary>Training Params structure</summary>
    public abstract unsafe partial class ITrainingParams : IDisposable
    {
        /// <summary>
        /// ClassifierType is a plain int, and this class applies no range check. Any rule on its
        /// values lives in the subclass.
        /// </summary>
        public abstract int GetClassifierType();
        
        public abstract void PutClassifierType(int Value);
        
        public abstract FREngine.TrainingModeEnum GetTrainingMode();
        
        public abstract void PutTrainingMode(FREngine.TrainingModeEnum Value);
        
        /// <summary>
        /// Static so its function pointer stays valid. It lands in slot 7 (offset 56) of the
        /// managed table.
        /// </summary>
        static Delegates.Func_int_IntPtr_intPtr _GetClassifierTypeDelegateInstance;
        static int _GetClassifierTypeDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Slot 8 (offset 64), the setter paired with slot 7.
        /// </summary>
        static Delegates.Func_int_IntPtr_int _PutClassifierTypeDelegateInstance;
        static int _PutClassifierTypeDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }
        
        /// <summary>
        /// Slots 9 and 10 (offsets 72 and 80) hold the TrainingMode getter and setter. The getter
        /// writes through a TrainingModeEnum pointer from the native side.
        /// </summary>
        static Delegates.Func_int_IntPtr_FREngine_TrainingModeEnumPtr _GetTrainingModeDelegateInstance;
        static int _GetTrainingModeDelegateHook(System.IntPtr __instance, FREngine.TrainingModeEnum* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_FREngine_TrainingModeEnum _PutTrainingModeDelegateInstance;
        static int _PutTrainingModeDelegateHook(System.IntPtr __instance, FREngine.TrainingModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Lets the static hooks map a native pointer back to its wrapper. Only owning constructors
        /// add entries.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ITrainingParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ITrainingParams>();

        /// <summary>
        /// Native object address. It is the only thing equality and hashing look at.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        internal static ITrainingParams __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITrainingParamsInternal((void*) native, skipVTables);
        }
        
        internal static ITrainingParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITrainingParamsInternal(native, skipVTables);
        }
        
        /// <summary>
        /// The vtable pointer seen before any swap. Once set, SetupVTables returns without touching
        /// the object.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// True when the wrapper allocated its native block itself, false for adopted pointers.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// A null pointer leaves everything unset so the owning constructors can run SetupVTables
        /// in full. A non-null pointer records its vtable and keeps it.
        /// </summary>
        private protected ITrainingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }
        
        /// <summary>
        /// Private protected, unlike the callback's protected constructor, so only subclasses in
        /// this assembly can create owning instances. It allocates the 8-byte block, registers it
        /// and then installs the vtable.
        /// </summary>
        private protected ITrainingParams() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITrainingParams");
        }
        
        private protected ITrainingParams(FREngine.ITrainingParams _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITrainingParams.__Internal*) __Instance) = *((ITrainingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITrainingParams");
        }
        
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        /// <summary>
        /// Each read and write reaches the subclass directly. This class caches nothing, so the
        /// value is always the subclass's current one.
        /// </summary>
        public int ClassifierType
        {
            get
            {
                return GetClassifierType();
            }
            set
            {
                PutClassifierType(value);
            }
        }
        
        public FREngine.TrainingModeEnum TrainingMode
        {
            get
            {
                return GetTrainingMode();
            }
            set
            {
                PutTrainingMode(value);
            }
        }

        /// <summary>
        /// Managed table and thunk pointers shared by every owning wrapper. Both are created on
        /// first use.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Saves the current vtable pointer and redirects the object to the shared table. It
        /// returns early once __OriginalVTables is set, and when destructorOnly is true it stops
        /// after saving.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            
            if (destructorOnly)
            {
                return;
            }
            
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk order is GetClassifierType, PutClassifierType, GetTrainingMode,
                // PutTrainingMode, and index i is placed in slot 7 + i.
                _Thunks = new void*[4];
                _GetClassifierTypeDelegateInstance += _GetClassifierTypeDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetClassifierTypeDelegateInstance).ToPointer();
                _PutClassifierTypeDelegateInstance += _PutClassifierTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutClassifierTypeDelegateInstance).ToPointer();
                _GetTrainingModeDelegateInstance += _GetTrainingModeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTrainingModeDelegateInstance).ToPointer();
                _PutTrainingModeDelegateInstance += _PutTrainingModeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutTrainingModeDelegateInstance).ToPointer();
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 11 slots of 8 bytes: offsets 0 to 48 copied from the native table,
                // then four thunks. For example, _Thunks[2] for GetTrainingMode sits at 56 + 2 * 8
                // = 72, which is slot 9.
                IntPtr vfptr0 = Marshal.AllocHGlobal(8 * 11);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = (void*) _Thunks[0];
                *(void**)(vfptr0 + 64) = (void*) _Thunks[1];
                *(void**)(vfptr0 + 72) = (void*) _Thunks[2];
                *(void**)(vfptr0 + 80) = (void*) _Thunks[3];
            }
            
            *(void**) ((IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Native layout: just the vtable pointer at offset 0, 8 bytes in all.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Native constructors from the FREngine library, using the C calling convention. ctor
            /// takes only the target address, and cctor also takes the object _0 to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise the wrappers are equal
        /// when they hold the same native pointer.
        /// </summary>
        public static bool operator==(ITrainingParams obj1, ITrainingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(ITrainingParams obj1, ITrainingParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-ITrainingParams object fails the as cast and gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as ITrainingParams;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes __Instance, so wrappers that compare equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
