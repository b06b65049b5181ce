/*
 * Lets application code implement the engine's export writer as a managed subclass whose native
 * object carries a substituted virtual table. Constructing a subclass allocates an 8-byte native
 * object that holds only a vtable pointer and registers it in a shared address-to-object map.
 * SetupVTables then builds, once per process, an 11-slot table: the first seven entries are kept
 * from the object's existing table and the last four point at managed callbacks. Wrappers around
 * native objects created elsewhere come from __CreateInstance and keep their existing table, and
 * equality and hashing use only the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    /// <unmanaged-short>IExportFileWriter</unmanaged-short>
    public unsafe abstract partial class IExportFileWriter : IDisposable
    {
        /// <summary>
        /// The native layout is a single 8-byte field at offset 0, the virtual-table pointer that
        /// SetupVTables reads and then overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <unmanaged>??0IExportFileWriter@@QEAA@XZ</unmanaged>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IExportFileWriter@@QEAA@XZ", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <unmanaged>??0IExportFileWriter@@QEAA@AEBU0@@Z</unmanaged>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IExportFileWriter@@QEAA@AEBU0@@Z", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Shared by every instance: the owning constructors add each allocated native address
        /// here, so a native pointer can be mapped back to its managed writer.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IExportFileWriter> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IExportFileWriter>();

        private protected int __PointerAdjustment;

        /// <summary>
        /// Holds the vtable pointer the native object had before any substitution; once it is
        /// non-null, SetupVTables returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when a constructor allocated the native block itself with AllocHGlobal;
        /// wrappers built from an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps a native object created elsewhere in IExportFileWriterInternal, so no memory is
        /// allocated and the wrapper is not added to NativeToManagedMap.
        /// </summary>
        internal static IExportFileWriter __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IExportFileWriterInternal((void*) native, skipVTables);
        }

        internal static IExportFileWriter __CreateInstance(global::FREngine.IExportFileWriter.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IExportFileWriterInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer returns early and leaves __Instance as zero. Otherwise the current vtable
        /// pointer is saved, which makes any later SetupVTables call return without replacing the
        /// table.
        /// </summary>
        private protected IExportFileWriter(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{(void*)*(IntPtr*) ((IntPtr) __Instance + 0)};
        }

        /// <summary>
        /// The native block must be allocated and registered before SetupVTables reads its first 8
        /// bytes and replaces them with the managed table.
        /// </summary>
        private protected IExportFileWriter()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IExportFileWriter.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The class is abstract, so the runtime type always differs from the base name;
            // destructorOnly is therefore false and the full table is installed.
            SetupVTables(this.GetType().FullName == "FREngine.IExportFileWriter");
        }

        private protected IExportFileWriter(global::FREngine.IExportFileWriter _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IExportFileWriter.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = ReferenceEquals(_0, null) ? global::System.IntPtr.Zero : _0.__Instance;
            *((IExportFileWriter.__Internal*) __Instance) = *((IExportFileWriter.__Internal*) __arg0);
            // The new object gets the same substituted table as one built by the default
            // constructor.
            SetupVTables(this.GetType().FullName == "FREngine.IExportFileWriter");
        }

        public abstract global::FREngine.IEngine GetApplication();

        public abstract void AddPages(global::FREngine.FRPages Pages, global::FREngine.IIntsCollection Indices);

        public abstract void AddPage(global::FREngine.FRPage Page);

        public abstract void Close();

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Calls GetApplication on every read; the result is not cached.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Kept in a static field so the delegate stays reachable while native code holds the
        /// function pointer taken from it in SetupVTables.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook takes the native object address first, then the method's pointer arguments,
        /// and returns an int to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _AddPagesDelegateInstance;

        private static int _AddPagesDelegateHook(IntPtr __instance, IntPtr Pages, IntPtr Indices)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _AddPageDelegateInstance;

        private static int _AddPageDelegateHook(IntPtr __instance, IntPtr Page)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr _CloseDelegateInstance;

        private static int _CloseDelegateHook(IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// One table for the whole process, shared by all instances and filled in on the first
        /// SetupVTables call that reaches this point.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers to the four hooks, in slot order: GetApplication, AddPages, AddPage,
        /// Close.
        /// </summary>
        private static void*[] _Thunks;

        private static readonly object __VTablesLock = new object();

        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // Only the first call for an instance captures and replaces the table; a repeat call
            // would otherwise record the managed table as the original.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{(void*)*(IntPtr*) ((IntPtr) __Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Built once, so later instances reuse the same delegates and pointers.
                _Thunks = new void*[]{(void*) 0, (void*) 0, (void*) 0, (void*) 0};
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _AddPagesDelegateInstance += _AddPagesDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_AddPagesDelegateInstance).ToPointer();
                _AddPageDelegateInstance += _AddPageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_AddPageDelegateInstance).ToPointer();
                _CloseDelegateInstance += _CloseDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_CloseDelegateInstance).ToPointer();
            }
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[]{(void*) 0};
                // 88 bytes gives 11 pointer-sized slots in a 64-bit process. Slots 0 to 6 are
                // copied from the table of the instance that first gets here, and slots 7 to 10
                // receive _Thunks[0] to _Thunks[3].
                var vfptr0 = Marshal.AllocHGlobal(88);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((IntPtr*)vfptr0)[0 + 0] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[0];
                ((IntPtr*)vfptr0)[0 + 1] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[1];
                ((IntPtr*)vfptr0)[0 + 2] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[2];
                ((IntPtr*)vfptr0)[0 + 3] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[3];
                ((IntPtr*)vfptr0)[0 + 4] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[4];
                ((IntPtr*)vfptr0)[0 + 5] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[5];
                ((IntPtr*)vfptr0)[0 + 6] = ((IntPtr*) ((IntPtr*) __Instance)[0] + 0)[6];
                ((IntPtr*)vfptr0)[0 + 7] = (IntPtr) _Thunks[0];
                ((IntPtr*)vfptr0)[0 + 8] = (IntPtr) _Thunks[1];
                ((IntPtr*)vfptr0)[0 + 9] = (IntPtr) _Thunks[2];
                ((IntPtr*)vfptr0)[0 + 10] = (IntPtr) _Thunks[3];
            }
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal to anything else; otherwise the native
        /// addresses decide, so two wrappers of the same pointer compare equal.
        /// </summary>
        public static bool operator==(IExportFileWriter obj1, IExportFileWriter obj2)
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

        public static bool operator!=(IExportFileWriter obj1, IExportFileWriter obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects that are not IExportFileWriter give false; everything else defers to
        /// the address comparison in operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as IExportFileWriter;
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return other == this;
        }

        /// <summary>
        /// Hashes only the native address, so writers that operator== treats as equal also get
        /// equal hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode() ;
        }
    }
}
