/*
 * Lets managed code act as a source of inputs for the native engine: a subclass reports whether
 * anything is left and hands out the next image file, wrapped as an IFileAdapter, or the next
 * ImageDocument. Construction allocates an 8-byte block holding only a table pointer, registers it
 * in NativeToManagedMap and points it at a shared six-slot table with the IUnknown entries in
 * slots 0 to 2. Native calls through slots 3 to 5 land in static hooks that find the managed
 * object by the block's address, call the override and write back a bool or a native pointer.
 */
namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IImageSource : System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageSource@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageSource@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Offset of the table pointer in the block; it is never assigned in this class, so it is
        /// 0, the offset of vfptr_IUnknown.
        /// </summary>
        private protected int __PointerAdjustment;
        /// <summary>
        /// Once this is non-null, SetupVTables returns without touching the block.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Address-to-wrapper lookup used by every hook; only the allocating constructors fill it,
        /// so an address from the wrapping constructor is not found there.
        /// </summary>
        internal readonly static ConcurrentDictionary<IntPtr, global::FREngine.IImageSource> NativeToManagedMap = new ConcurrentDictionary<IntPtr, global::FREngine.IImageSource>();

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Each call hands out one item, and the hook turns a null return into a zero pointer for
        /// native code.
        /// </summary>
        public abstract global::FREngine.IFileAdapter GetNextImageFile();

        public abstract bool IsEmpty();

        public abstract global::FREngine.ImageDocument GetNextImageDocument();

        /// <summary>
        /// Zero when the wrapping constructor received null.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Builds the concrete IImageSourceInternal wrapper for an existing native pointer, since
        /// the abstract class cannot be created.
        /// </summary>
        internal static new global::FREngine.IImageSource __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IImageSourceInternal((global::FREngine.IImageSource.__Internal*) native, skipVTables);
        }

        internal static global::FREngine.IImageSource __CreateInstance(global::FREngine.IImageSource.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IImageSourceInternal(native, skipVTables);
        }

        /// <summary>
        /// Wrapping path: records the object's current table, so later SetupVTables calls leave it
        /// untouched; a null pointer returns first and leaves __Instance at zero.
        /// </summary>
        private protected IImageSource(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };
        }

        /// <summary>
        /// Subclass path: allocates the 8-byte block, marks it owned and registers it before
        /// installing the table, so the hooks can resolve the address from the first native call
        /// on.
        /// </summary>
        protected IImageSource()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IImageSource.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // GetType() always names a subclass of this abstract class, so the argument is false
            // and the full table goes in.
            SetupVTables(GetType().FullName == "FREngine.IImageSource");
        }

        /// <summary>
        /// _0 is checked before allocation and registration, so a null argument throws with nothing
        /// allocated or mapped.
        /// </summary>
        private protected IImageSource(global::FREngine.IImageSource _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IImageSource.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IImageSource.__Internal*) __Instance) = *((IImageSource.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImageSource");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Hook delegates sit in static fields so they stay reachable while their function pointers
        /// are in the native table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetNextImageFileDelegateInstance;

        /// <summary>
        /// Result is the address of a pointer slot; an unregistered block address throws, and every
        /// completed call returns 0.
        /// </summary>
        private static int _GetNextImageFileDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___imageSource = (global::FREngine.IImageSource) NativeToManagedMap[__instance];
            if (___imageSource.__ownsNativeInstance)
                ___imageSource.SetupVTables();
            // An existing pointer in the slot is mapped to a wrapper, reusing one from
            // IFileAdapter.NativeToManagedMap or creating one through
            // IFileAdapter.__CreateInstance.
            var __ptrResult = Result == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) Result;
            global::FREngine.IFileAdapter __result0;
            if (__ptrResult == IntPtr.Zero) __result0 = null;
            else if (FREngine.IFileAdapter.NativeToManagedMap.ContainsKey(__ptrResult))
                __result0 = (global::FREngine.IFileAdapter) FREngine.IFileAdapter.NativeToManagedMap[__ptrResult];
            else __result0 = global::FREngine.IFileAdapter.__CreateInstance(__ptrResult);
            // The slot then receives the native address of the adapter the override returns, or
            // zero when it returns null.
            __result0 = ___imageSource.GetNextImageFile();
            *(IntPtr*) Result = __result0 is null ? global::System.IntPtr.Zero : __result0.__Instance;
            return 0;
        }


        private static Delegates.Func_int_IntPtr_boolPtr _IsEmptyDelegateInstance;

        /// <summary>
        /// Result is marshalled by reference, so the override's bool is written straight into the
        /// caller's storage.
        /// </summary>
        private static int _IsEmptyDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___imageSource = (global::FREngine.IImageSource) NativeToManagedMap[__instance];
            if (___imageSource.__ownsNativeInstance)
                ___imageSource.SetupVTables();
            Result = ___imageSource.IsEmpty();
            return 0;
        }


        private static Delegates.Func_int_IntPtr_IntPtr _GetNextImageDocumentDelegateInstance;

        /// <summary>
        /// Follows the same pattern as the image-file hook, but the wrapper cache and factory are
        /// those of IImageDocument, and the result is cast to ImageDocument.
        /// </summary>
        private static int _GetNextImageDocumentDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");

            var ___imageSource = (global::FREngine.IImageSource) NativeToManagedMap[__instance];
            if (___imageSource.__ownsNativeInstance)
                ___imageSource.SetupVTables();
            var __ptrResult = Result == IntPtr.Zero ? IntPtr.Zero : *(IntPtr*) Result;
            global::FREngine.ImageDocument __result0;
            if (__ptrResult == IntPtr.Zero) __result0 = null;
            else if (global::FREngine.IImageDocument.NativeToManagedMap.ContainsKey(__ptrResult))
                __result0 = (global::FREngine.ImageDocument) (object) global::FREngine.IImageDocument.NativeToManagedMap[__ptrResult];
            else __result0 = (global::FREngine.ImageDocument) (object) global::FREngine.IImageDocument.__CreateInstance(__ptrResult);
            // Writes the native address of the returned ImageDocument, or zero for null, back into
            // the slot.
            __result0 = ___imageSource.GetNextImageDocument();
            *(IntPtr*) Result = __result0 is null ? global::System.IntPtr.Zero : __result0.__Instance;
            return 0;
        }


        /// <summary>
        /// Patches this object's vfptr once; the thunks and the table are built on the first call
        /// that passes the early returns and are then shared.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)(__Instance + __PointerAdjustment) };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunks 0 to 2 are GetNextImageFile, IsEmpty and GetNextImageDocument, and thunks
                // 3 to 5 are QueryInterface, AddRef and Release.
                _Thunks = new void*[6];

                _GetNextImageFileDelegateInstance += _GetNextImageFileDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetNextImageFileDelegateInstance).ToPointer();

                _IsEmptyDelegateInstance += _IsEmptyDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_IsEmptyDelegateInstance).ToPointer();

                _GetNextImageDocumentDelegateInstance += _GetNextImageDocumentDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetNextImageDocumentDelegateInstance).ToPointer();

                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();

                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();

                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();

            }

            if (__ManagedVTables == null)
            {
                const int NUM_BASE_TYPES = 1;

                __ManagedVTables = new void*[NUM_BASE_TYPES];
                // Six 8-byte slots, 48 bytes: the IUnknown order fills slots 0 to 2 from thunks 3
                // to 5, and thunks 0 to 2 fill slots 3 to 5, so IsEmpty sits in slot 4.
                var native = Marshal.AllocHGlobal(_Thunks.Length * sizeof(void*));
                __ManagedVTables[0] = native.ToPointer();
                ((void**)native)[0] = _Thunks[3];
                ((void**)native)[1] = _Thunks[4];
                ((void**)native)[2] = _Thunks[5];
                ((void**)native)[3] = _Thunks[0];
                ((void**)native)[4] = _Thunks[1];
                ((void**)native)[5] = _Thunks[2];
            }

            *(void**)(__Instance + __PointerAdjustment) = __ManagedVTables[0];
            }
        }

        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;

        /// <summary>
        /// Returns 1 and changes nothing, so a native AddRef has no effect on the wrapper's
        /// lifetime.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;

        /// <summary>
        /// Also returns 1 and frees nothing on a native Release.
        /// </summary>
        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
            return 1;
        }

        private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

        /// <summary>
        /// Reports 0 for any interface id and writes the object's own address to obj.
        /// </summary>
        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, global::System.IntPtr obj)
        {
            *(void**) obj = (void*) __instance;
            return 0;
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address; a single null gives
        /// false.
        /// </summary>
        public static bool operator==(IImageSource obj1, IImageSource obj2)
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

        public static bool operator!=(IImageSource obj1, IImageSource obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // The as-cast turns other types into null, which gives false.
            var ret = obj as global::FREngine.IImageSource;
            return !ReferenceEquals(ret, null) && ret == this;
        }

        /// <summary>
        /// Hashes the native address, consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
