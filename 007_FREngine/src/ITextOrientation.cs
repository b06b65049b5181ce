/*
 * Wraps a native text-orientation object whose first pointer-sized word is its virtual table
 * pointer. A wrapper either adopts an existing native address through __CreateInstance, or
 * allocates its own memory and registers itself in NativeToManagedMap. Only allocating wrappers
 * call SetupVTables, which records the original table pointer. It then installs one shared table:
 * the first seven entries are copied from the native table and the next seven point at managed
 * thunks. The public properties forward to abstract Get/Put methods that subclasses implement.
 * Equality and hashing use the native address, not the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Represents the orientation of the text to recognize
    /// </summary>
    public abstract unsafe partial class ITextOrientation : IDisposable
    {
        /// <summary>
        /// Native layout as seen from managed code: 8 bytes holding only the table pointer. The
        /// allocating constructors pass sizeof of this struct to AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Offset 0 is where SetupVTables reads and overwrites the table pointer, through
            /// __Instance + 0.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imports the export named in EntryPoint from the FREngine library using Cdecl. The
            /// caller passes the object memory in __instance and gets back an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextOrientation@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same import pattern as ctor, but with a second pointer argument, _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextOrientation@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address of the wrapped object. It is the key in NativeToManagedMap and the sole
        /// input to ==, Equals and GetHashCode. It stays zero when the wrapping constructor gets a
        /// null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared across threads; it maps a native address to the managed wrapper that allocated
        /// it. The allocating constructors add entries, while wrappers adopted from a pointer are
        /// never added here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextOrientation> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITextOrientation>();
        /// <summary>
        /// Table pointer the object had before any replacement. A non-null value also makes
        /// SetupVTables return at once, so it runs at most once per instance.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the constructors that call AllocHGlobal; wrappers of existing
        /// pointers leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native pointer without allocating or registering, by handing the raw
        /// pointer and skipVTables to ITextOrientationInternal.
        /// </summary>
        internal static ITextOrientation __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITextOrientationInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that passes the __Internal struct by value to ITextOrientationInternal instead
        /// of a pointer.
        /// </summary>
        internal static ITextOrientation __CreateInstance(ITextOrientation.__Internal native, bool skipVTables = false)
        {
            return new ITextOrientationInternal(native, skipVTables);
        }

        /// <summary>
        /// A null native returns early and leaves __Instance at zero. Otherwise it records the
        /// current table pointer, which also blocks any later SetupVTables call on this instance.
        /// skipVTables is not read here.
        /// </summary>
        private protected ITextOrientation(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
        }

        /// <summary>
        /// Registers in the map before SetupVTables, so the address already resolves to this
        /// wrapper when the table is replaced. The table is left unreplaced only when the runtime
        /// type's full name is exactly "FREngine.ITextOrientation".
        /// </summary>
        private protected ITextOrientation()
        {
            __Instance = Marshal.AllocHGlobal(sizeof (global::FREngine.ITextOrientation.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITextOrientation");
        }

        /// <summary>
        /// The argument stands for a C++ reference, so null is rejected with ArgumentNullException.
        /// Memory allocation and map registration happen after that check.
        /// </summary>
        private protected ITextOrientation(global::FREngine.ITextOrientation _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof (global::FREngine.ITextOrientation.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITextOrientation.__Internal*) __Instance) = *((ITextOrientation.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITextOrientation");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Gets the engine object
        /// </summary>
        public IEngine Application
        {
            // Every property accessor below forwards to the matching abstract method, so the
            // subclass override fully decides what is read or written.
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the rotation
        /// </summary>
        public RotationTypeEnum RotationType
        {
            get
            {
                return GetRotationType();
            }

            set
            {
                PutRotationType(value);
            }
        }

        /// <summary>
        /// Gets or sets the reading type
        /// </summary>
        public ReadingTypeEnum ReadingType
        {
            get
            {
                return GetReadingType();
            }

            set
            {
                PutReadingType(value);
            }
        }

        /// <summary>
        /// Gets the engine object
        /// </summary>
        public abstract IEngine GetApplication();

        /// <summary>
        /// Gets the orientation of the rotation
        /// </summary>
        public abstract RotationTypeEnum GetRotationType();

        /// <summary>
        /// Sets the orientation of the rotation
        /// </summary>
        public abstract void PutRotationType(RotationTypeEnum Value);

        /// <summary>
        /// Checks whether the orientation is equal to that provided as a parameter
        /// </summary>
        public abstract bool IsEqualTo(global::FREngine.ITextOrientation Orientation);

        /// <summary>
        /// Gets the reading type
        /// </summary>
        public abstract ReadingTypeEnum GetReadingType();

        /// <summary>
        /// Sets the reading type
        /// </summary>
        public abstract void PutReadingType(ReadingTypeEnum Value);

        /// <summary>
        /// Copies all the text orientation parameters to the current object
        /// </summary>
        public abstract void CopyFrom(global::FREngine.ITextOrientation From);

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }

        private static int _GetRotationTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.RotationTypeEnum* Result)
        {
            return default;
        }

        private static int _PutRotationTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.RotationTypeEnum Value)
        {
            return default;
        }

        private static int _IsEqualToDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Orientation, ref bool Result)
        {
            return default;
        }

        private static int _GetReadingTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ReadingTypeEnum* Result)
        {
            return default;
        }

        private static int _PutReadingTypeDelegateHook(global::System.IntPtr __instance, global::FREngine.ReadingTypeEnum Value)
        {
            return default;
        }

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return default;
        }

        /// <summary>
        /// These are kept in static fields so the delegates behind the function pointers in _Thunks
        /// stay reachable. GetFunctionPointerForDelegate does not keep its delegate alive by
        /// itself.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr _GetRotationTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum _PutRotationTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr_boolPtr _IsEqualToDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnumPtr _GetReadingTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnum _PutReadingTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// One managed table is shared by every instance and is allocated once, never per object.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven function pointers, in the order filled into entries 7 to 13 of the managed table.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// When destructorOnly is true, only the original table pointer is recorded and the object
        /// keeps its native table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (this.__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The thunks are built only on the first call in the process, and later instances
            // reuse the same seven pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetRotationTypeDelegateInstance += _GetRotationTypeDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetRotationTypeDelegateInstance).ToPointer();
                _PutRotationTypeDelegateInstance += _PutRotationTypeDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutRotationTypeDelegateInstance).ToPointer();
                _IsEqualToDelegateInstance += _IsEqualToDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_IsEqualToDelegateInstance).ToPointer();
                _GetReadingTypeDelegateInstance += _GetReadingTypeDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetReadingTypeDelegateInstance).ToPointer();
                _PutReadingTypeDelegateInstance += _PutReadingTypeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutReadingTypeDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }
            // The copied entries 0 to 6 come from the table of whichever instance first reaches
            // this point. Later instances get that same table, whatever their own original entries
            // were.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 112 bytes is 14 entries of 8 bytes each: entries 0 to 6 are copied from the
                // native table and entries 7 to 13 are _Thunks[0] to _Thunks[6]. After filling,
                // the object's table pointer is overwritten with this shared table.
                var vfptr0 = Marshal.AllocHGlobal(112);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[0];
                ((void**) vfptr0)[1] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[1];
                ((void**) vfptr0)[2] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[2];
                ((void**) vfptr0)[3] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[3];
                ((void**) vfptr0)[4] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[4];
                ((void**) vfptr0)[5] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[5];
                ((void**) vfptr0)[6] = ((void**) new IntPtr(((void**) this.__Instance)[0]) + 0)[6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
            }
            *(void**) (this.__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal, and exactly one null is unequal. Otherwise two wrappers are equal
        /// when they share a native address; for example, two separate managed objects both
        /// wrapping 0x1000 compare equal.
        /// </summary>
        public static bool operator ==(global::FREngine.ITextOrientation obj1, global::FREngine.ITextOrientation obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.ITextOrientation obj1, global::FREngine.ITextOrientation obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is not an ITextOrientation, including null, gives false; otherwise this
        /// defers to the address comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var ret = obj as global::FREngine.ITextOrientation;
            return ret != null && this == ret;
        }

        /// <summary>
        /// Hashes only the native address, so objects that == treats as equal get the same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
