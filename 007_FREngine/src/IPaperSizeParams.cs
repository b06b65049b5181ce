/*
 * Holds custom paper size settings using the same wrapper pattern: PaperHeight, PaperWidth and
 * PaperSizeMode forward to abstract Get/Put methods that derived classes such as
 * IPaperSizeParamsInternal implement. A wrapper either adopts an existing native pointer as is, or
 * allocates an 8-byte block, registers it in NativeToManagedMap and lets SetupVTables point it at
 * a shared 14-slot vtable whose last seven slots call the static hooks. Wrappers compare and hash
 * by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    /// <remarks>
    /// <para>This interface encapsulates the specific page size parameters that must be passed when using the custom page
    /// size feature.</para>
    /// </remarks>
    public unsafe abstract partial class IPaperSizeParams : IDisposable
    {
        /// <summary>
        /// Maps each native block this class allocated to its wrapper; only the allocating
        /// constructors add entries, and a repeated key overwrites the earlier wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<System.IntPtr, IPaperSizeParams> NativeToManagedMap = new ConcurrentDictionary<System.IntPtr, IPaperSizeParams>();

        /// <summary>
        /// Native layout: 8 bytes holding the vtable pointer alone, the same size the allocating
        /// constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPaperSizeParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPaperSizeParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address, left at IntPtr.Zero when the pointer constructor receives null; equality
        /// and hashing depend on it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Vtable pointer found at offset 0 before any replacement; a non-null value makes
        /// SetupVTables return immediately.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when a constructor allocated the native block; adopted pointers leave it
        /// false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Static delegate fields keep the hooks reachable, because their native function pointers
        /// stay valid only while the delegates are alive.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetPaperHeightDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutPaperHeightDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetPaperWidthDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutPaperWidthDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnumPtr _GetPaperSizeModeDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_PaperSizeModeEnum _PutPaperSizeModeDelegateInstance;

        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven native-callable hook pointers, with entry i later placed in vtable slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Wraps an existing native pointer in the concrete IPaperSizeParamsInternal and forwards
        /// skipVTables.
        /// </summary>
        internal static IPaperSizeParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPaperSizeParamsInternal((void*) native, skipVTables);
        }

        internal static IPaperSizeParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPaperSizeParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a pointer without owning or registering it; a null pointer leaves __Instance at
        /// IntPtr.Zero.
        /// </summary>
        private protected IPaperSizeParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Recording the vtable pointer here makes any later SetupVTables call a no-op, so an
            // adopted object keeps its own vtable.
            __OriginalVTables = new void*[] { (void*) ((IntPtr*) __Instance)[0] };
        }

        private protected IPaperSizeParams()
        {
            // 8 bytes matches __Internal, room for the vtable pointer only.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registered before SetupVTables, so the address already maps to this wrapper once the
            // hooks are installed.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only for the exact type name FREngine.IPaperSizeParams;
            // derived types get the hook vtable.
            SetupVTables(GetType().FullName == "FREngine.IPaperSizeParams");
        }

        private protected IPaperSizeParams(IPaperSizeParams _0)
        {
            // _0 must not be null, since it stands for a C++ reference; null throws
            // ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPaperSizeParams.__Internal*) __Instance) = *((IPaperSizeParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPaperSizeParams");
        }

        /// <summary>
        /// <para>Releases all resource used by this object.</para>
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Height and width are plain int values passed straight to the abstract methods; this
        /// class applies no unit, range or validation of its own.
        /// </summary>
        public int PaperHeight
        {
            get
            {
                return GetPaperHeight();
            }

            set
            {
                PutPaperHeight(value);
            }
        }

        public int PaperWidth
        {
            get
            {
                return GetPaperWidth();
            }

            set
            {
                PutPaperWidth(value);
            }
        }

        /// <summary>
        /// The size mode is set separately from the two dimensions and travels as a
        /// PaperSizeModeEnum.
        /// </summary>
        public PaperSizeModeEnum PaperSizeMode
        {
            get
            {
                return GetPaperSizeMode();
            }

            set
            {
                PutPaperSizeMode(value);
            }
        }

        /// <summary>
        /// <para>Retrieves the application object.</para>
        /// </summary>
        public abstract IEngine GetApplication();
        /// <summary>
        /// <para>Retrieves the current paper height.</para>
        /// </summary>
        public abstract int GetPaperHeight();
        /// <summary>
        /// <para>Defines the paper height.</para>
        /// </summary>
        public abstract void PutPaperHeight(int Value);
        /// <summary>
        /// <para>Retrieves the current paper width.</para>
        /// </summary>
        public abstract int GetPaperWidth();
        /// <summary>
        /// <para>Defines the paper width.</para>
        /// </summary>
        public abstract void PutPaperWidth(int Value);
        /// <summary>
        /// <para>Retrieves the paper size mode.</para>
        /// </summary>
        public abstract PaperSizeModeEnum GetPaperSizeMode();
        /// <summary>
        /// <para>Defines the paper size mode.</para>
        /// </summary>
        public abstract void PutPaperSizeMode(PaperSizeModeEnum Value);

        /// <summary>
        /// Native callers reach these hooks through vtable slots 7 to 13; each receives the raw
        /// instance pointer and returns an int status, 0 for every call shown here.
        /// </summary>
        private static int _GetApplicationDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        private static int _GetPaperHeightDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        private static int _PutPaperHeightDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }
        private static int _GetPaperWidthDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        private static int _PutPaperWidthDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }
        private static int _GetPaperSizeModeDelegateHook(System.IntPtr __instance, PaperSizeModeEnum* Result)
        {
            return 0;
        }
        private static int _PutPaperSizeModeDelegateHook(System.IntPtr __instance, PaperSizeModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Installs the shared vtable: seven slots copied from the current vtable, then the seven
        /// hooks; the static arrays are built once and reused by every later instance.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Runs at most once per instance, and never replaces the vtable of an adopted pointer.
            if (__OriginalVTables != null) return;
            __OriginalVTables = new void*[] { (void*) ((IntPtr*) __Instance)[0] };
            // With destructorOnly, the original vtable stays in place and nothing is built.
            if (destructorOnly) return;
            lock (__VTablesLock)
            {
            // Thunks are created only on the first call, each delegate stored in a static field
            // before its pointer is taken.
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance = _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetPaperHeightDelegateInstance = _GetPaperHeightDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetPaperHeightDelegateInstance).ToPointer();
                _PutPaperHeightDelegateInstance = _PutPaperHeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutPaperHeightDelegateInstance).ToPointer();
                _GetPaperWidthDelegateInstance = _GetPaperWidthDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetPaperWidthDelegateInstance).ToPointer();
                _PutPaperWidthDelegateInstance = _PutPaperWidthDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutPaperWidthDelegateInstance).ToPointer();
                _GetPaperSizeModeDelegateInstance = _GetPaperSizeModeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetPaperSizeModeDelegateInstance).ToPointer();
                _PutPaperSizeModeDelegateInstance = _PutPaperSizeModeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutPaperSizeModeDelegateInstance).ToPointer();
            }
            // Built once from the vtable of the first instance that reaches this point; after the
            // block, offset 0 of the current instance points at this shared table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 8 bytes times 14 slots gives 112 bytes, which holds 7 copied slots plus 7
                // thunks.
                var vfptr0 = (void**) Marshal.AllocHGlobal(8 * 14).ToPointer();
                __ManagedVTables[0] = vfptr0;
                // Slots 0 to 6 keep the entries of the vtable that __Instance currently points at.
                vfptr0[0] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[0];
                vfptr0[1] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[1];
                vfptr0[2] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[2];
                vfptr0[3] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[3];
                vfptr0[4] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[4];
                vfptr0[5] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[5];
                vfptr0[6] = (void*) ((IntPtr*) new IntPtr(((void**) __Instance)[0]))[6];
                // Slot 7 + i holds _Thunks[i]: slot 7 calls _GetApplicationDelegateHook and slot
                // 13 calls _PutPaperSizeModeDelegateHook, so the two arrays must stay in the same
                // order.
                vfptr0[7] = _Thunks[0];
                vfptr0[8] = _Thunks[1];
                vfptr0[9] = _Thunks[2];
                vfptr0[10] = _Thunks[3];
                vfptr0[11] = _Thunks[4];
                vfptr0[12] = _Thunks[5];
                vfptr0[13] = _Thunks[6];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Equal when both are null or both wrap the same native address; one null and one non-null
        /// are unequal.
        /// </summary>
        public static bool operator==(IPaperSizeParams obj1, IPaperSizeParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            // Example: two wrappers created from the same IntPtr by __CreateInstance are equal
            // even though they are separate objects.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IPaperSizeParams obj1, IPaperSizeParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Agrees with ==: null and objects of other types compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var other = obj as IPaperSizeParams;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that compare equal always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }

}
