/*
 * Wraps a native JPEG settings object as an abstract managed class with quality, copying and save
 * and load operations. An instance either adopts an existing native pointer or allocates an 8-byte
 * native block it owns. For owned blocks, SetupVTables builds one 15-slot table shared by the
 * type. Slots 0 to 6 are copied from the instance's current table, and slots 7 to 14 are filled
 * with pointers to eight static hooks. The block's first word is then pointed at that table. Owned
 * instances are registered in NativeToManagedMap, and equality and hashing compare native
 * addresses.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IJpegExtendedParams : IDisposable
    {
        /// <summary>
        /// Describes the native object as a single 8-byte field at offset 0: the table pointer that
        /// SetupVTables replaces for owned instances.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its mangled export name. The argument is the
            /// memory to construct into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IJpegExtendedParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor, which takes the target address and the source
            /// object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IJpegExtendedParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #region Virtual table administration

        #region Method GetApplication Delegate

        /// <summary>
        /// Each delegate field is static so the delegate outlives the function pointer taken from
        /// it. A collected delegate would leave its table slot pointing at invalid code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Its pointer lands in table slot 7, and native calls through that slot reach it with the
        /// native object's address as __instance.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Method CopyFrom Delegate

        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Reached through slot 8. From carries the address of the source object.
        /// </summary>
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        #endregion

        #region Method SaveToFile Delegate

        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Reached through slot 9; the delegate type decides how Path is marshalled from native
        /// memory.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        #endregion

        #region Method LoadFromFile Delegate

        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        /// <summary>
        /// Reached through slot 10.
        /// </summary>
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        #endregion

        #region Method SaveToMemory Delegate

        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// Reached through slot 11. Result is a pointer-sized argument, not a return value.
        /// </summary>
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Method LoadFromMemory Delegate

        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// Reached through slot 12; HGlobal arrives as a 64-bit integer.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        #endregion

        #region Method GetQuality Delegate

        private static Delegates.Func_int_IntPtr_intPtr _GetQualityDelegateInstance;

        /// <summary>
        /// Reached through slot 13; Result is the address of a native int.
        /// </summary>
        private static int _GetQualityDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        #endregion

        #region Method PutQuality Delegate

        private static Delegates.Func_int_IntPtr_int _PutQualityDelegateInstance;

        /// <summary>
        /// Reached through slot 14, the last slot of the table.
        /// </summary>
        private static int _PutQualityDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Shared by all owned instances of this type and filled only once. After the first owned
        /// instance, later ones just point their first word at __ManagedVTables[0].
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// After the original table is recorded, any further call returns at once. destructorOnly
        /// stops after recording it, leaving the instance's table untouched.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Kept before the first word is replaced below, so the starting table pointer is not
            // lost.
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // The index in _Thunks decides the slot: _Thunks[i] goes to slot 7 + i. Reordering
                // these assignments changes which hook native code reaches through each slot.
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetQualityDelegateInstance += _GetQualityDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetQualityDelegateInstance).ToPointer();
                _PutQualityDelegateInstance += _PutQualityDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutQualityDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                {
                    // Fifteen 8-byte slots, 120 bytes. For example, slot 13 receives _Thunks[6],
                    // the GetQuality hook, and slot 14 receives _Thunks[7], the PutQuality hook.
                    var vfptr0 = Marshal.AllocHGlobal(15 * 8);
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
                }
            }
            ((nint*) __Instance)[0] = (nint) __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// The native address used for equality, hashing and the map key. It stays zero if the
        /// wrapping constructor got null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Thread-safe lookup from native address to wrapper. The allocating constructors add
        /// entries, and a repeated address overwrites the earlier wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IJpegExtendedParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IJpegExtendedParams>();

        /// <summary>
        /// Wraps an existing native object in the nested IJpegExtendedParamsInternal type.
        /// </summary>
        internal static global::FREngine.IJpegExtendedParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IJpegExtendedParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that passes the native struct by value to the nested type's constructor.
        /// </summary>
        internal static global::FREngine.IJpegExtendedParams __CreateInstance(global::FREngine.IJpegExtendedParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IJpegExtendedParamsInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        private protected unsafe void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the allocating constructors, whose native block came from
        /// Marshal.AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Takes over an existing native object without allocating or registering it. Recording its
        /// table here means SetupVTables never replaces that table.
        /// </summary>
        private protected unsafe IJpegExtendedParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
        }

        private protected unsafe IJpegExtendedParams()
        {
            // Allocates 8 bytes, which is just room for the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IJpegExtendedParams.__Internal));
            __ownsNativeInstance = true;
            // Registered before the table is installed, so callbacks can already find this wrapper
            // by address.
            NativeToManagedMap[__Instance] = this;
            SetupVTables((GetType().FullName == "FREngine.IJpegExtendedParams"));
        }

        private protected unsafe IJpegExtendedParams(global::FREngine.IJpegExtendedParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IJpegExtendedParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ____0 = _0.__Instance;
            *((IJpegExtendedParams.__Internal*) __Instance) = *((IJpegExtendedParams.__Internal*) ____0);
            SetupVTables((GetType().FullName == "FREngine.IJpegExtendedParams"));
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Calls GetApplication on every read.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Each read calls GetQuality and each write calls PutQuality, so the value always comes
        /// from the subclass and is never stored here.
        /// </summary>
        public int Quality
        {
            get
            {
                return GetQuality();
            }

            set
            {
                PutQuality(value);
            }
        }

        public abstract FREngine.IEngine GetApplication();

        public abstract void CopyFrom(FREngine.JpegExtendedParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract int GetQuality();

        public abstract void PutQuality(int Value);

        /// <summary>
        /// Compares native addresses, so separate wrappers around one native object count as equal.
        /// Nulls are handled before any dereference.
        /// </summary>
        public static bool operator==(IJpegExtendedParams obj1, IJpegExtendedParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IJpegExtendedParams obj1, IJpegExtendedParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Non-null objects of other types fail the as cast and give false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as IJpegExtendedParams;
            return result != null && result == this;
        }

        /// <summary>
        /// Uses the native address so equal wrappers hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
