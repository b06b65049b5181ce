/*
 * Provides an abstract managed base for a native picture-placement interface whose native object
 * is a single vtable pointer. Subclasses override six abstract operations, and the Application and
 * Image properties simply forward to them. An instance either wraps an existing native address and
 * leaves its table alone, or allocates its own 8-byte block. A self-allocated block is registered
 * in NativeToManagedMap, and SetupVTables points it at one process-wide table: seven slots copied
 * from the current table, then six slots calling static hook delegates. Equality and hashing go by
 * native address, not by managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IPDFPicture : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: eight bytes holding only the interface's vtable pointer,
        /// which is why the allocating constructors reserve exactly 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound to the native library by exported symbol with the Cdecl convention; each takes
            /// the target instance address and returns an address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint = "??0IPDFPicture@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint = "??0IPDFPicture@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        public abstract IEngine GetApplication();

        public abstract ImageDocument GetImage();

        public abstract void PutImage(ImageDocument Value);

        /// <summary>
        /// PageIndex defaults to -1 here and in RemoveFromPage, but GetLocation has no default, so
        /// a caller reading a location must always name a page.
        /// </summary>
        public abstract void SetLocation(IPoint Offset, int PageIndex = -1);

        public abstract IPoint GetLocation(int PageIndex);

        public abstract void RemoveFromPage(int PageIndex = -1);

        /// <summary>
        /// Address of the native block, or zero when the wrapping constructor got a null pointer;
        /// it is the key for equality, hashing and NativeToManagedMap.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native address in the nested IPDFPictureInternal subclass without
        /// allocating or registering anything; skipVTables is passed through unchanged.
        /// </summary>
        internal static IPDFPicture __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPDFPictureInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IPDFPicture __CreateInstance(global::FREngine.IPDFPicture.__Internal native,
            bool skipVTables = false)
        {
            return new global::FREngine.IPDFPictureInternal(native, skipVTables);
        }

        /// <summary>
        /// Holds the vtable pointer the instance had before any redirection; once it is non-null,
        /// SetupVTables returns at once, so an instance is set up at most once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Wrapping constructor: it neither owns nor registers the block. A null pointer leaves
        /// __Instance zero and __OriginalVTables null; otherwise recording the current vtable
        /// pointer stops any later SetupVTables from replacing it.
        /// </summary>
        private protected IPDFPicture(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// For managed subclasses: reserves one pointer-sized block, marks it owned and maps its
        /// address back to this object. It then installs the managed table, unless the runtime
        /// type's full name equals the base class name.
        /// </summary>
        private protected IPDFPicture()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPDFPicture");
        }

        /// <summary>
        /// Allocates and registers a fresh block rather than sharing the source's; a null source
        /// throws ArgumentNullException because the parameter stands for a native reference.
        /// </summary>
        private protected IPDFPicture(global::FREngine.IPDFPicture _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr_0 = _0.__Instance;
            *((IPDFPicture.__Internal*) __Instance) = *((IPDFPicture.__Internal*) __ptr_0);
            SetupVTables(GetType().FullName == "FREngine.IPDFPicture");
        }

        /// <summary>
        /// Each hook is stored in a static field before its function pointer is taken, which keeps
        /// the delegate reachable for as long as native code may call through that pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Uses the native calling shape, instance address first and a result pointer last; it goes
        /// in the slot at byte offset 56.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetImageDelegateInstance;

        private static int _GetImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _PutImageDelegateInstance;

        private static int _PutImageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_int _SetLocationDelegateInstance;

        private static int _SetLocationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Offset,
            int PageIndex)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_IntPtr _GetLocationDelegateInstance;

        /// <summary>
        /// Here the page index comes before the result pointer, matching the
        /// Func_int_IntPtr_int_IntPtr delegate type.
        /// </summary>
        private static int _GetLocationDelegateHook(global::System.IntPtr __instance, int PageIndex,
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _RemoveFromPageDelegateInstance;

        private static int _RemoveFromPageDelegateHook(global::System.IntPtr __instance, int PageIndex)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static: the first instance to reach SetupVTables builds the thunks and
        /// the one managed table, and every instance of every subclass then shares them.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps must stay in this order: record the original pointer, create the thunks, build the
        /// table, and only then overwrite the instance's first word. That way the copied slots come
        /// from the table the instance held before redirection.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
            {
                return;
            }

            lock (__VTablesLock)
            {
            // _Thunks[k] becomes the slot at byte offset 56 + 8k, so this assignment order fixes
            // which native slot reaches which hook.
            if (_Thunks == null)
            {
                _Thunks = new void*[6];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetImageDelegateInstance += _GetImageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetImageDelegateInstance).ToPointer();
                _PutImageDelegateInstance += _PutImageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutImageDelegateInstance).ToPointer();
                _SetLocationDelegateInstance += _SetLocationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_SetLocationDelegateInstance).ToPointer();
                _GetLocationDelegateInstance += _GetLocationDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetLocationDelegateInstance).ToPointer();
                _RemoveFromPageDelegateInstance += _RemoveFromPageDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_RemoveFromPageDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 13 slots of 8 bytes make 104 bytes. Offsets 0 to 48 are copied from the
                // instance's current table, and offsets 56 to 96 hold the thunks; for example,
                // _Thunks[5] lands at 56 + 5*8 = 96.
                __ManagedVTables[0] = Marshal.AllocHGlobal(7 * 8 + 6 * 8).ToPointer();
                *(void**) ((IntPtr) __ManagedVTables[0] + 0) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 0);
                *(void**) ((IntPtr) __ManagedVTables[0] + 8) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 8);
                *(void**) ((IntPtr) __ManagedVTables[0] + 16) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 16);
                *(void**) ((IntPtr) __ManagedVTables[0] + 24) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 24);
                *(void**) ((IntPtr) __ManagedVTables[0] + 32) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 32);
                *(void**) ((IntPtr) __ManagedVTables[0] + 40) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 40);
                *(void**) ((IntPtr) __ManagedVTables[0] + 48) = *(void**)((IntPtr) (*(void**)
                    __Instance) + 0 + 48);
                *(void**) ((IntPtr) __ManagedVTables[0] + 56) = _Thunks[0];
                *(void**) ((IntPtr) __ManagedVTables[0] + 64) = _Thunks[1];
                *(void**) ((IntPtr) __ManagedVTables[0] + 72) = _Thunks[2];
                *(void**) ((IntPtr) __ManagedVTables[0] + 80) = _Thunks[3];
                *(void**) ((IntPtr) __ManagedVTables[0] + 88) = _Thunks[4];
                *(void**) ((IntPtr) __ManagedVTables[0] + 96) = _Thunks[5];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// True only for blocks allocated by this class's own constructors; the wrapping
        /// constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Properties hold no state of their own: every access calls the subclass's override.
        /// </summary>
        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public ImageDocument Image
        {
            get
            {
                return GetImage();
            }

            set
            {
                PutImage(value);
            }
        }

        /// <summary>
        /// Compares native addresses, so two distinct wrappers around one address are equal, and so
        /// are two wrappers built from null pointers (both zero). Two nulls are equal and exactly
        /// one null is unequal; this also means a null obj1 is never dereferenced.
        /// </summary>
        public static bool operator == (IPDFPicture obj1, IPDFPicture obj2)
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

        public static bool operator != (IPDFPicture obj1, IPDFPicture obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any argument that is not an IPDFPicture, including null, gives false; otherwise the
        /// address comparison decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            var ptr = obj as IPDFPicture;
            return ptr != null && ptr == this;
        }

        /// <summary>
        /// Hashes the native address, so objects that are equal by == always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Keyed by native address; the indexer assignment in the constructors overwrites any
        /// earlier entry for the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFPicture> NativeToManagedMap = new();
    }
}
