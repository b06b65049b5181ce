/*
 * Wraps the native orientation-detection settings in a managed abstract class whose properties
 * forward to abstract Get/Put methods, one pair per setting, including the flags that forbid
 * clockwise, counterclockwise and upside-down rotation. A native pointer reaches managed code
 * through __CreateInstance, which builds an IOrientationDetectionParamsInternal either around the
 * pointer itself or around a fresh unmanaged copy of the 8-byte struct. Each constructor here that
 * allocates a block marks it as owned and records the wrapper in the static NativeToManagedMap
 * under its address. Equality and hashing compare only that address, and the Internal subclass
 * calls Release before base disposal on both the explicit and the finalizer path.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;
using FREngine;
using IntPtr = System.IntPtr;

#pragma warning disable 1591

namespace FREngine
{
    internal partial class IOrientationDetectionParamsInternal : global::FREngine.OrientationDetectionParams, global::System.IDisposable
    {
        /// <summary>
        /// Allocates sizeof(__Internal) bytes of unmanaged memory (8, one vtable pointer), copies
        /// the struct into it and returns the raw address; the calling constructor takes
        /// responsibility for the block, which is why it sets __ownsNativeInstance.
        /// </summary>
        private static unsafe void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IOrientationDetectionParams.__Internal));
            *(__Internal*) ret = native;
            var __ret = ret.ToPointer();
            return __ret;
        }

        /// <summary>
        /// The struct is copied first and the copy is passed to the pointer constructor, so
        /// __Instance refers to the new block rather than to the caller's memory; the body then
        /// marks that block as owned and registers the wrapper.
        /// </summary>
        internal unsafe IOrientationDetectionParamsInternal(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Indexer assignment adds or replaces, so if this address is already mapped, the
            // newest wrapper takes its place.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Runs the same path as the finalizer but with disposing true, then removes the object
        /// from the finalization queue, so ~IOrientationDetectionParamsInternal does not reach
        /// Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(bool disposing)
        {
            // Release runs before the base disposal, whether disposing is true or false.
            Release();
            base.Dispose(disposing);
        }

        ~IOrientationDetectionParamsInternal()
        {
            Dispose(disposing: false);
        }
    }

    /// <summary>
    ///   <para>IOrientationDetectionParams interface.</para>
    /// </summary>
    public abstract unsafe partial class IOrientationDetectionParams : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: exactly 8 bytes, holding only the vtable pointer at
        /// offset 0, so sizeof(__Internal) is the size every owned block is given.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports bind C++ constructors in the FREngine library by their mangled entry
            /// points with the Cdecl convention; each takes the address of the memory to construct
            /// in, and cctor also takes the source object's address as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOrientationDetectionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IOrientationDetectionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object: the key in NativeToManagedMap and the only value that ==,
        /// Equals and GetHashCode examine; only this class and its subclasses can assign it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// One map shared by every wrapper of this type; ConcurrentDictionary lets constructors on
        /// different threads register at the same time.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOrientationDetectionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IOrientationDetectionParams>();

        /// <summary>
        /// Wraps the existing pointer without copying it and creates a new wrapper on every call
        /// without checking NativeToManagedMap first, so two calls with one IntPtr return two
        /// objects that still compare equal.
        /// </summary>
        internal static IOrientationDetectionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IOrientationDetectionParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Takes the struct by value and goes through the copying constructor, so the result owns a
        /// fresh unmanaged block that is separate from wherever the struct came from.
        /// </summary>
        internal static global::FREngine.IOrientationDetectionParams __CreateInstance(IOrientationDetectionParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IOrientationDetectionParamsInternal(native, skipVTables);
        }

        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True when this wrapper allocated the block at __Instance itself, as the parameterless,
        /// copy and struct-copy constructors do.
        /// </summary>
        private protected bool __ownsNativeInstance;

        private static void*[] __ManagedVTables;

        private static void*[] _Thunks;

        /// <summary>
        /// For managed subclasses: allocates an 8-byte block to stand for the native object, marks
        /// it owned and registers it before SetupVTables runs.
        /// </summary>
        private protected unsafe IOrientationDetectionParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IOrientationDetectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The argument is true only when the exact runtime type has this full name; any
            // subclass, IOrientationDetectionParamsInternal included, passes false.
            SetupVTables(GetType().FullName == "FREngine.IOrientationDetectionParams");
        }

        /// <summary>
        /// Each property below only forwards to its abstract Get or Put method, so a read or write
        /// does whatever the concrete subclass implements; Application has no setter.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public OrientationDetectionModeEnum OrientationDetectionMode
        {
            get
            {
                return GetOrientationDetectionMode();
            }

            set
            {
                PutOrientationDetectionMode(value);
            }
        }

        public bool ProhibitClockwiseRotation
        {
            get
            {
                return GetProhibitClockwiseRotation();
            }

            set
            {
                PutProhibitClockwiseRotation(value);
            }
        }

        public bool ProhibitCounterclockwiseRotation
        {
            get
            {
                return GetProhibitCounterclockwiseRotation();
            }

            set
            {
                PutProhibitCounterclockwiseRotation(value);
            }
        }

        public bool ProhibitUpsidedownRotation
        {
            get
            {
                return GetProhibitUpsidedownRotation();
            }

            set
            {
                PutProhibitUpsidedownRotation(value);
            }
        }

        /// <summary>
        /// Each static field below has a Delegates type that takes the native instance pointer
        /// first and returns int, and the hook after it has that same shape; Get hooks receive a
        /// pointer or ref for the result, and every hook body returns 0.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_OrientationDetectionModeEnumPtr _GetOrientationDetectionModeDelegateInstance;

        private static unsafe int _GetOrientationDetectionModeDelegateHook(IntPtr __instance, global::FREngine.OrientationDetectionModeEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_OrientationDetectionModeEnum _PutOrientationDetectionModeDelegateInstance;

        private static int _PutOrientationDetectionModeDelegateHook(IntPtr __instance, global::FREngine.OrientationDetectionModeEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetProhibitClockwiseRotationDelegateInstance;

        private static int _GetProhibitClockwiseRotationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutProhibitClockwiseRotationDelegateInstance;

        private static int _PutProhibitClockwiseRotationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetProhibitCounterclockwiseRotationDelegateInstance;

        private static int _GetProhibitCounterclockwiseRotationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutProhibitCounterclockwiseRotationDelegateInstance;

        private static int _PutProhibitCounterclockwiseRotationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetProhibitUpsidedownRotationDelegateInstance;

        private static int _GetProhibitUpsidedownRotationDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutProhibitUpsidedownRotationDelegateInstance;

        private static int _PutProhibitUpsidedownRotationDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Counterpart of the C++ copy constructor: it allocates and registers its own 8-byte block
        /// as the parameterless constructor does, and a null _0 throws ArgumentNullException
        /// because the parameter models a C++ reference.
        /// </summary>
        private protected unsafe IOrientationDetectionParams(global::FREngine.IOrientationDetectionParams _0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IOrientationDetectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            var __arg0 = _0.__Instance;
            *((IOrientationDetectionParams.__Internal*) __Instance) = *((IOrientationDetectionParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IOrientationDetectionParams");
        }

        /// <summary>
        /// The operations a concrete wrapper must supply; the properties above call the Get/Put
        /// members, while CopyFrom, the file pair and the memory pair are called directly.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public abstract global::FREngine.OrientationDetectionModeEnum GetOrientationDetectionMode();

        public abstract void PutOrientationDetectionMode(global::FREngine.OrientationDetectionModeEnum Value);

        public abstract bool GetProhibitClockwiseRotation();

        public abstract void PutProhibitClockwiseRotation(bool Value);

        public abstract bool GetProhibitCounterclockwiseRotation();

        public abstract void PutProhibitCounterclockwiseRotation(bool Value);

        public abstract bool GetProhibitUpsidedownRotation();

        public abstract void PutProhibitUpsidedownRotation(bool Value);

        /// <summary>
        /// Accepts only the OrientationDetectionParams subclass, not every
        /// IOrientationDetectionParams.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.OrientationDetectionParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Passes disposing true to the overload; unlike the Internal override, it does not
        /// suppress finalization.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise the wrappers match when
        /// their __Instance values match; for example, two wrappers made by __CreateInstance from
        /// one IntPtr are equal though distinct objects.
        /// </summary>
        public static bool operator ==(global::FREngine.IOrientationDetectionParams obj1, global::FREngine.IOrientationDetectionParams obj2)
        {
            if (object.ReferenceEquals(obj1, null) && object.ReferenceEquals(obj2, null))
                return true;
            if (object.ReferenceEquals(obj1, null) != object.ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.IOrientationDetectionParams obj1, global::FREngine.IOrientationDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// The cast yields null for unrelated types, which are therefore unequal; the final check
        /// uses the pointer operator above, not reference identity.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var item = obj as global::FREngine.IOrientationDetectionParams;
            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the same __Instance that equality compares, so equal wrappers always produce the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)__Instance.GetHashCode();
        }
    }
}
