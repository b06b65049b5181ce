/*
 * Wraps a native coordinate converter so managed code can map a point between page image types and
 * save or load the converter's state to a file or memory, through abstract members a concrete
 * subclass implements. Construction, the native-address map, table replacement and address-based
 * equality follow the same scheme as IPrepareImageMode. Adopted pointers keep their native table.
 * Self-allocated wrappers get a shared managed table whose first seven slots are copied from the
 * native table and whose next six point at managed callbacks.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public unsafe abstract partial class ICoordinatesConverter : IDisposable
    {
        /// <summary>
        /// Eight bytes holding only the table pointer; also the size the allocating constructors
        /// reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICoordinatesConverter@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ICoordinatesConverter@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address this wrapper represents; zero after construction from a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Separate from IPrepareImageMode's map, so the same address can appear in both.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICoordinatesConverter> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ICoordinatesConverter>();

        /// <summary>
        /// Wraps an existing pointer in the concrete ICoordinatesConverterInternal, since this
        /// class is abstract; no block is allocated.
        /// </summary>
        internal static ICoordinatesConverter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ICoordinatesConverterInternal((void*) native, skipVTables);
        }

        internal static ICoordinatesConverter __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ICoordinatesConverterInternal(native, skipVTables);
        }

        /// <summary>
        /// Records the native table pointer so SetupVTables would return early and leave the
        /// adopted object's table untouched; a null pointer leaves the wrapper at a zero address.
        /// </summary>
        private protected ICoordinatesConverter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)((long)(__Instance)) };
        }
        
        /// <summary>
        /// Owns a fresh block and registers it in the map, then installs the managed table unless
        /// the runtime type name is exactly this class's.
        /// </summary>
        private protected ICoordinatesConverter()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ICoordinatesConverter");
        }
        
        /// <summary>
        /// Gets its own native block, so it compares unequal to the argument it was built from.
        /// </summary>
        private protected ICoordinatesConverter(FREngine.ICoordinatesConverter _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var native_0 = _0.__Instance;
            *((ICoordinatesConverter.__Internal*) __Instance) = *((ICoordinatesConverter.__Internal*) native_0);
            SetupVTables(GetType().FullName == "FREngine.ICoordinatesConverter");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
        
        public abstract FREngine.IEngine GetApplication();
        public abstract void SaveToFile(string Path);
        public abstract void LoadFromFile(string Path);
        public abstract FREngine.IHandle SaveToMemory();
        public abstract void LoadFromMemory(long HGlobal);
        /// <summary>
        /// X and Y are passed by reference so the result can be written back into the caller's
        /// variables; the matching hook receives them as int pointers.
        /// </summary>
        public abstract void ConvertCoordinates(FREngine.ImageTypeEnum FromPage, FREngine.ImageTypeEnum ToPage, ref int X, ref int Y);

        public FREngine.IEngine Application
        {
            get { return GetApplication(); }
        }
        
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept static so the delegate outlives the function pointer handed to native code; the
        /// same applies to every DelegateInstance field below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ImageTypeEnum_FREngine_ImageTypeEnum_intPtr_intPtr _ConvertCoordinatesDelegateInstance;

        private static int _ConvertCoordinatesDelegateHook(global::System.IntPtr __instance, FREngine.ImageTypeEnum FromPage, FREngine.ImageTypeEnum ToPage, int* X, int* Y)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all instances and built once, so the seven copied slots come from whichever
        /// object was set up first.
        /// </summary>
        private static void*[] __ManagedVTables = null;
        private static void*[] _Thunks = null;

        /// <summary>
        /// Idempotent per instance: it returns if a table was already recorded, otherwise records
        /// the current one and, unless destructorOnly, builds the thunks and managed table on first
        /// use and installs the table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables is not null)
                return;

            __OriginalVTables = new void*[] { *(void**)((long)(__Instance)) };
            if (destructorOnly)
                return;

            // Six thunks in declaration order, from GetApplication to ConvertCoordinates.
            if (_Thunks is null)
            {
                var thunks = new void*[6];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                thunks[1] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                thunks[2] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                thunks[3] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                thunks[4] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _ConvertCoordinatesDelegateInstance += _ConvertCoordinatesDelegateHook;
                thunks[5] = Marshal.GetFunctionPointerForDelegate(_ConvertCoordinatesDelegateInstance).ToPointer();
                _Thunks = thunks;
            }

            // 104 bytes are 13 eight-byte slots: 0 to 6 are copied from the native table and 7 to
            // 12 take _Thunks[0] to _Thunks[5], so slot 12 leads to
            // _ConvertCoordinatesDelegateHook. After this block the instance's table pointer is
            // set to this table.
            if (__ManagedVTables is null)
            {
                var vtables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(104);
                vtables[0] = vfptr0.ToPointer();
                ((void**)vfptr0)[0] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[0];
                ((void**)vfptr0)[1] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[1];
                ((void**)vfptr0)[2] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[2];
                ((void**)vfptr0)[3] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[3];
                ((void**)vfptr0)[4] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[4];
                ((void**)vfptr0)[5] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[5];
                ((void**)vfptr0)[6] = ((void**)(*(void**)((long)((((ICoordinatesConverter.__Internal*)__Instance))))))[6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                __ManagedVTables = vtables;
            }

            *(void**)((long)(__Instance)) = __ManagedVTables[0];
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address; null against non-null is
        /// unequal.
        /// </summary>
        public static bool operator ==(ICoordinatesConverter obj1, ICoordinatesConverter obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ICoordinatesConverter obj1, ICoordinatesConverter obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// False for null and for any object that isn't an ICoordinatesConverter.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as ICoordinatesConverter;
            return other != null && other == this;
        }

        /// <summary>
        /// Uses the native address, keeping hashing consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
