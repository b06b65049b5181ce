/*
 * Wraps a native TIFF settings object as an abstract managed class. It exposes a single-strip
 * flag, a JPEG quality value, copying, and saving or loading through a file or memory. An instance
 * either adopts an existing native pointer or allocates and owns an 8-byte native block. For owned
 * blocks, SetupVTables builds a 17-slot table shared by the type. Slots 0 to 6 are copied from the
 * instance's current table and slots 7 to 16 point at ten static hooks. The block's first word is
 * then pointed at that table. NativeToManagedMap maps owned blocks back to their wrappers, and
 * equality compares native addresses.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class ITiffExtendedParams : IDisposable
    {
        /// <summary>
        /// Native layout: one pointer at offset 0, the function table, in an 8-byte struct.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its mangled export name.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITiffExtendedParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor. The first argument is the target memory and the
            /// second is the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITiffExtendedParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #region Virtual table administration

        #region Method GetApplication Delegate

        /// <summary>
        /// Static so the delegate stays alive while its function pointer sits in the shared table.
        /// This holds for every delegate field below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Slot 7 of the table points here. The native object's address arrives as __instance.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Method GetWriteSingleStrip Delegate

        private static Delegates.Func_int_IntPtr_boolPtr _GetWriteSingleStripDelegateInstance;

        /// <summary>
        /// Slot 8. Result is passed by reference, so the native caller supplies the bool's address.
        /// </summary>
        private static int _GetWriteSingleStripDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        #endregion

        #region Method PutWriteSingleStrip Delegate

        private static Delegates.Func_int_IntPtr_bool _PutWriteSingleStripDelegateInstance;

        /// <summary>
        /// Slot 9.
        /// </summary>
        private static int _PutWriteSingleStripDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        #endregion

        #region Method GetJpegQuality Delegate

        private static Delegates.Func_int_IntPtr_intPtr _GetJpegQualityDelegateInstance;

        /// <summary>
        /// Slot 10; Result is the address of a native int.
        /// </summary>
        private static int _GetJpegQualityDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        #endregion

        #region Method PutJpegQuality Delegate

        private static Delegates.Func_int_IntPtr_int _PutJpegQualityDelegateInstance;

        /// <summary>
        /// Slot 11.
        /// </summary>
        private static int _PutJpegQualityDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        #endregion

        #region Method CopyFrom Delegate

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Slot 12. From carries a native object address.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        #endregion

        #region Method SaveToFile Delegate

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Slot 13; Path is marshalled according to the delegate type.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        #endregion

        #region Method LoadFromFile Delegate

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        /// <summary>
        /// Slot 14.
        /// </summary>
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        #endregion

        #region Method SaveToMemory Delegate

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// Slot 15.
        /// </summary>
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Method LoadFromMemory Delegate

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// Slot 16, the last slot; HGlobal arrives as a 64-bit integer.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Shared by every owned instance and built on the first call that gets past the early
        /// returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Returns at once if the original table is already recorded. When destructorOnly is true,
        /// it records the table and stops before building or installing anything.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Recorded before the first word is overwritten, so the starting table pointer
            // survives.
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // The table order is set here, not by the order of the abstract members: both
                // single-strip accessors and both JPEG quality accessors come before CopyFrom.
                // _Thunks[i] always goes to slot 7 + i.
                _Thunks = new void*[10];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetWriteSingleStripDelegateInstance += _GetWriteSingleStripDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetWriteSingleStripDelegateInstance).ToPointer();
                _PutWriteSingleStripDelegateInstance += _PutWriteSingleStripDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutWriteSingleStripDelegateInstance).ToPointer();
                _GetJpegQualityDelegateInstance += _GetJpegQualityDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetJpegQualityDelegateInstance).ToPointer();
                _PutJpegQualityDelegateInstance += _PutJpegQualityDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutJpegQualityDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                // For example, _Thunks[9] holds the LoadFromMemory hook and becomes slot 7 + 9 =
                // 16.
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                {
                    // Seventeen 8-byte slots, 136 bytes. Slots 0 to 6 copy the current table and
                    // slots 7 to 16 take _Thunks[0] to _Thunks[9].
                    var vfptr0 = Marshal.AllocHGlobal(17 * 8);
                    __ManagedVTables[0] = vfptr0.ToPointer();
                    ((nint*)vfptr0)[0] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+0];
                    ((nint*)vfptr0)[1] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+1];
                    ((nint*)vfptr0)[2] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+2];
                    ((nint*)vfptr0)[3] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+3];
                    ((nint*)vfptr0)[4] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+4];
                    ((nint*)vfptr0)[5] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+5];
                    ((nint*)vfptr0)[6] = ((nint*) new IntPtr(((nint*) __Instance)[0]))[0+6];
                    ((nint*)vfptr0)[7] = (nint) _Thunks[0];
                    ((nint*)vfptr0)[8] = (nint) _Thunks[1];
                    ((nint*)vfptr0)[9] = (nint) _Thunks[2];
                    ((nint*)vfptr0)[10] = (nint) _Thunks[3];
                    ((nint*)vfptr0)[11] = (nint) _Thunks[4];
                    ((nint*)vfptr0)[12] = (nint) _Thunks[5];
                    ((nint*)vfptr0)[13] = (nint) _Thunks[6];
                    ((nint*)vfptr0)[14] = (nint) _Thunks[7];
                    ((nint*)vfptr0)[15] = (nint) _Thunks[8];
                    ((nint*)vfptr0)[16] = (nint) _Thunks[9];
                }
            }
            ((nint*) __Instance)[0] = (nint) __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Native address used as the map key and for equality and hashing. It is zero when the
        /// wrapping constructor got null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Thread-safe map from native address to managed wrapper, filled by the allocating
        /// constructors.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITiffExtendedParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITiffExtendedParams>();

        /// <summary>
        /// Wraps an existing native object in the nested ITiffExtendedParamsInternal type.
        /// </summary>
        internal static global::FREngine.ITiffExtendedParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.ITiffExtendedParamsInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.ITiffExtendedParams __CreateInstance(global::FREngine.ITiffExtendedParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.ITiffExtendedParamsInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        private protected unsafe void*[] __OriginalVTables;

        /// <summary>
        /// True only when the constructors below allocated the native block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts a native object as is: no allocation, no map entry and no table replacement. The
        /// recorded table pointer also blocks any later SetupVTables call.
        /// </summary>
        private protected unsafe ITiffExtendedParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
        }

        private protected unsafe ITiffExtendedParams()
        {
            // Allocates the 8-byte __Internal block, enough for the table pointer only.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITiffExtendedParams.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables installs the shared table.
            NativeToManagedMap[__Instance] = this;
            SetupVTables((GetType().FullName == "FREngine.ITiffExtendedParams"));
        }

        private protected unsafe ITiffExtendedParams(global::FREngine.ITiffExtendedParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITiffExtendedParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ____0 = _0.__Instance;
            *((ITiffExtendedParams.__Internal*) __Instance) = *((ITiffExtendedParams.__Internal*) ____0);
            SetupVTables((GetType().FullName == "FREngine.ITiffExtendedParams"));
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Reads go through GetWriteSingleStrip and writes through PutWriteSingleStrip, so the flag
        /// lives wherever the subclass keeps it.
        /// </summary>
        public bool WriteSingleStrip
        {
            get
            {
                return GetWriteSingleStrip();
            }

            set
            {
                PutWriteSingleStrip(value);
            }
        }

        /// <summary>
        /// Reads and writes pass straight to GetJpegQuality and PutJpegQuality, with no range check
        /// here.
        /// </summary>
        public int JpegQuality
        {
            get
            {
                return GetJpegQuality();
            }

            set
            {
                PutJpegQuality(value);
            }
        }

        public abstract FREngine.IEngine GetApplication();

        public abstract bool GetWriteSingleStrip();

        public abstract void PutWriteSingleStrip(bool Value);

        public abstract int GetJpegQuality();

        public abstract void PutJpegQuality(int Value);

        public abstract void CopyFrom(FREngine.TiffExtendedParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Equal when both are null or both wrap the same native address; a single null gives
        /// false.
        /// </summary>
        public static bool operator==(ITiffExtendedParams obj1, ITiffExtendedParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITiffExtendedParams obj1, ITiffExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of other types give false; everything else goes through ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as ITiffExtendedParams;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native address, matching the equality rule.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
