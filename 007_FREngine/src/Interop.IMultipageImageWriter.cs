/*
 * Exposes a native multipage image writer to managed callers as an abstract class. Each instance
 * either wraps an existing native pointer or owns an 8-byte native block that its constructor
 * allocates. For owned blocks, SetupVTables builds one function table shared by the whole type. It
 * copies the first seven entries of the instance's current table, puts pointers to the static
 * GetApplication and AddPage hooks in slots 7 and 8, and points the block's first word at the
 * result. Owned instances are registered in NativeToManagedMap under their native address, and
 * equality and hashing use that address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IMultipageImageWriter : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only the function-table pointer. For
        /// owned instances, SetupVTables overwrites that pointer.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its mangled export name. It takes the
            /// address of the memory to construct into.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMultipageImageWriter@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor the same way, with the source object's address as
            /// the second argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IMultipageImageWriter@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        #region Virtual table administration

        #region Method GetApplication Delegate

        /// <summary>
        /// A static field keeps the delegate reachable. The function pointer made from it in
        /// SetupVTables stays valid only while the delegate is alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Its pointer fills table slot 7, so native calls through that slot arrive here with the
        /// native object's address as __instance.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        #endregion

        #region Method AddPage Delegate

        private static Delegates.Func_int_IntPtr_IntPtr _AddPageDelegateInstance;

        /// <summary>
        /// Its pointer fills table slot 8, the last slot of the managed table.
        /// </summary>
        private static int _AddPageDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ImagePage)
        {
            return 0;
        }

        #endregion

        /// <summary>
        /// Built once and shared by every owned instance of this type, so every such instance's
        /// first word ends up holding the same address.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The early return makes this a no-op once an original table is recorded. With
        /// destructorOnly true, the method only saves the original table and touches neither the
        /// thunks nor the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Saved before the first word is overwritten at the end, so the instance's starting
            // table pointer stays available.
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // These null checks make thunk and table construction happen once per type. A second
            // owned instance reuses both.
            if (_Thunks == null)
            {
                _Thunks = new void*[2];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _AddPageDelegateInstance += _AddPageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddPageDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                {
                    // Nine 8-byte slots, 72 bytes in all. Slots 0 to 6 copy the table the instance
                    // points at right now. Slot 7 gets _Thunks[0] (GetApplication) and slot 8 gets
                    // _Thunks[1] (AddPage).
                    var vfptr0 = Marshal.AllocHGlobal(9 * 8);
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
                }
            }
            ((nint*) __Instance)[0] = (nint) __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Address of the native object. It stays zero when the wrapping constructor receives a
        /// null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Maps a native address back to its managed wrapper. Only the two allocating constructors
        /// add entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMultipageImageWriter> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IMultipageImageWriter>();

        /// <summary>
        /// Wraps an existing native object in the nested IMultipageImageWriterInternal type. This
        /// class allocates nothing and adds no map entry on this path.
        /// </summary>
        internal static global::FREngine.IMultipageImageWriter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IMultipageImageWriterInternal((void*) native, skipVTables);
        }

        internal static global::FREngine.IMultipageImageWriter __CreateInstance(global::FREngine.IMultipageImageWriter.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IMultipageImageWriterInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        private protected unsafe void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose native block was allocated by the constructors below.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts a native object without allocating, registering or replacing its table. It
        /// records the current table pointer, which also makes any later SetupVTables call return
        /// at once.
        /// </summary>
        private protected unsafe IMultipageImageWriter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) ((nint*) __Instance)[0] };
        }

        private protected unsafe IMultipageImageWriter()
        {
            // sizeof(__Internal) is 8, so the block holds just the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMultipageImageWriter.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables runs, so the map already resolves this address by the
            // time the table is installed.
            NativeToManagedMap[__Instance] = this;
            SetupVTables((GetType().FullName == "FREngine.IMultipageImageWriter"));
        }

        private protected unsafe IMultipageImageWriter(global::FREngine.IMultipageImageWriter _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IMultipageImageWriter.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ____0 = _0.__Instance;
            *((IMultipageImageWriter.__Internal*) __Instance) = *((IMultipageImageWriter.__Internal*) ____0);
            SetupVTables((GetType().FullName == "FREngine.IMultipageImageWriter"));
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Calls GetApplication on every read; nothing is cached.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract FREngine.IEngine GetApplication();

        public abstract void AddPage(FREngine.IImage ImagePage);

        /// <summary>
        /// Two wrappers are equal when they hold the same native address, even if they are
        /// different managed objects. Two nulls are equal; one null against a non-null is not.
        /// </summary>
        public static bool operator==(IMultipageImageWriter obj1, IMultipageImageWriter obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IMultipageImageWriter obj1, IMultipageImageWriter obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects of any other type, then uses the address
        /// comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as IMultipageImageWriter;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native address, so the result agrees with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
