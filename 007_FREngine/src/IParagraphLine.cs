/*
 * Wraps a native paragraph-line object, whose address is held in __Instance, in an abstract
 * managed class whose properties forward to abstract getters that subclasses implement. Instances
 * are made in one of two ways. __CreateInstance wraps an existing native address and records that
 * object's own table pointer. The parameterless and copying constructors allocate an 8-byte native
 * block, register it in NativeToManagedMap and call SetupVTables. On first use, SetupVTables
 * builds one shared replacement table of seven copied entries followed by eight thunk pointers,
 * and writes it into the instance. Equality and hashing use the native address, not managed
 * identity.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Represents a paragraph line.</para>
    /// </summary>
    /// <remarks>
    /// No new instance or copy of <c>IParagraphLine</c> can be created.
    /// </remarks>
    public unsafe abstract partial class IParagraphLine : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The layout is a single 8-byte slot at offset 0 holding the table pointer, which is
            /// why sizeof(__Internal) is 8 and why SetupVTables reads and writes the table pointer
            /// through the first 8 bytes of __Instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Bound by its exported entry point name in the FREngine library with the Cdecl
            /// convention; it takes the target address as __instance and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphLine@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphLine@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Keys are native addresses and values are their managed wrappers; the allocating
        /// constructors add entries by indexer assignment, so a second registration of the same
        /// address replaces the first.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParagraphLine> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParagraphLine>();

        /// <summary>
        /// Address of the native object, or zero when the pointer constructor was given null;
        /// equality, hashing and the table patch all go through this value.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the table pointer the instance had before patching; a non-null value also makes
        /// SetupVTables return early, so it doubles as the already-set-up marker.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only on the two constructors that allocate the native block with
        /// Marshal.AllocHGlobal; the wrapping constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native address in an IParagraphLineInternal; nothing is allocated and
        /// the address is not added to NativeToManagedMap here.
        /// </summary>
        internal static IParagraphLine __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphLineInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but the native layout arrives by value as an __Internal
        /// struct.
        /// </summary>
        internal static IParagraphLine __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphLineInternal(native, skipVTables);
        }

        private protected IParagraphLine(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero and __OriginalVTables null.
            if (native == null)
                return;
            __Instance = new IntPtr(native);

            // Records the table pointer now at offset 0 of the native object; because
            // __OriginalVTables is then non-null, any later SetupVTables call on this wrapper
            // returns before patching, so a wrapped native object keeps its own table.
            __OriginalVTables = new void*[]{ *(void**)(__Instance + 0) };
        }

        private protected IParagraphLine()
        {
            // Allocates sizeof(__Internal), 8 bytes, of unmanaged memory; only the table pointer
            // lives there.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphLine.__Internal));
            __ownsNativeInstance = true;
            // Registers the new address so a native pointer can be mapped back to this wrapper.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IParagraphLine; for a subclass it is false, so the thunks are installed.
            SetupVTables(GetType().FullName == "FREngine.IParagraphLine");
        }

        private protected IParagraphLine(global::FREngine.IParagraphLine _0)
        {
            // A null source throws ArgumentNullException, because the parameter stands for a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphLine.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            global::System.IntPtr __arg0 = _0.__Instance;
            *((IParagraphLine.__Internal*) __Instance) = *((IParagraphLine.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParagraphLine");
        }

        public virtual void Dispose()
        {
            // Forwards to the Dispose(bool) overload with disposing set to true.
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// <para>Returns the parent <c>IEngine</c> object.</para>
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                // Each property here only forwards to its abstract getter, so the value is
                // whatever the subclass returns; nothing is cached in the wrapper.
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Returns the rectangle left position of the line.</para>
        /// </summary>
        public int Left
        {
            get
            {
                return GetLeft();
            }
        }

        /// <summary>
        /// <para>Returns the rectangle top position of the line.</para>
        /// </summary>
        public int Top
        {
            get
            {
                return GetTop();
            }
        }

        /// <summary>
        /// <para>Returns the rectangle right position of the line.</para>
        /// </summary>
        public int Right
        {
            get
            {
                return GetRight();
            }
        }

        /// <summary>
        /// <para>Returns the rectangle bottom position of the line.</para>
        /// </summary>
        public int Bottom
        {
            get
            {
                return GetBottom();
            }
        }

        /// <summary>
        /// <para>Returns the base line of the line.</para>
        /// </summary>
        public int BaseLine
        {
            get
            {
                return GetBaseLine();
            }
        }

        /// <summary>
        /// <para>Returns the index of the character definind the start of the line.</para>
        /// </summary>
        public int FirstCharIndex
        {
            get
            {
                return GetFirstCharIndex();
            }
        }

        /// <summary>
        /// <para>Returns the number of characters in the line.</para>
        /// </summary>
        public int CharactersCount
        {
            get
            {
                return GetCharactersCount();
            }
        }

        /// <summary>
        /// <para>Returns the parent <c>IEngine</c> object.</para>
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// <para>Returns the rectangle left position of the line.</para>
        /// </summary>
        public abstract int GetLeft();

        /// <summary>
        /// <para>Returns the rectangle top position of the line.</para>
        /// </summary>
        public abstract int GetTop();

        /// <summary>
        /// <para>Returns the rectangle right position of the line.</para>
        /// </summary>
        public abstract int GetRight();

        /// <summary>
        /// <para>Returns the rectangle bottom position of the line.</para>
        /// </summary>
        public abstract int GetBottom();

        /// <summary>
        /// <para>Returns the base line of the line.</para>
        /// </summary>
        public abstract int GetBaseLine();

        /// <summary>
        /// <para>Returns the index of the character definind the start of the line.</para>
        /// </summary>
        public abstract int GetFirstCharIndex();

        /// <summary>
        /// <para>Returns the number of characters in the line.</para>
        /// </summary>
        public abstract int GetCharactersCount();
        #region VTable injection

        /// <summary>
        /// Each hook delegate is kept in a static field so it stays reachable; the pointer taken
        /// from it by Marshal.GetFunctionPointerForDelegate is valid only while the delegate is
        /// alive.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;
        private static unsafe int _GetLeftDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;
        private static unsafe int _GetTopDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;
        private static unsafe int _GetRightDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;
        private static unsafe int _GetBottomDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBaseLineDelegateInstance;
        private static unsafe int _GetBaseLineDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetFirstCharIndexDelegateInstance;
        private static unsafe int _GetFirstCharIndexDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCharactersCountDelegateInstance;
        private static unsafe int _GetCharactersCountDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }


        /// <summary>
        /// Shared by every instance of the class: one replacement table built by the first
        /// SetupVTables call that gets past its early returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable hook pointers in table order: GetApplication, GetLeft, GetTop, GetRight,
        /// GetBottom, GetBaseLine, GetFirstCharIndex, GetCharactersCount.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            // Reads the current table pointer from the first 8 bytes of the native object, the
            // vfptr_IUnknown slot of __Internal.
            void** vfptr0 = (void**)(void*)*(IntPtr*) __Instance;

            // Returns when a table is already recorded, either by the wrapping constructor or by
            // an earlier call, so the patch is applied at most once per instance.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { vfptr0 };

            // With destructorOnly set, the original pointer is recorded but the instance keeps its
            // own table.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are built once for the class; later instances reuse the same pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[8];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _GetBaseLineDelegateInstance += _GetBaseLineDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetBaseLineDelegateInstance).ToPointer();
                _GetFirstCharIndexDelegateInstance += _GetFirstCharIndexDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetFirstCharIndexDelegateInstance).ToPointer();
                _GetCharactersCountDelegateInstance += _GetCharactersCountDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetCharactersCountDelegateInstance).ToPointer();
            }

            // The table is filled once from the vfptr0 of the first instance to reach this point;
            // every later instance is pointed at that same table whatever its own original entries
            // were.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 15 pointer slots, 120 bytes: seven copied entries followed by eight
                // thunks. Slot n sits at byte offset 8 * n, so thunk k lands at 56 + 8 * k; for
                // example GetLeft, k = 1, goes to offset 64.
                var vfptr = Marshal.AllocHGlobal(8 * 15);
                __ManagedVTables[0] = vfptr.ToPointer();
                *(void**)(vfptr + 0) = *(void**)(new IntPtr(vfptr0) + 0 + 0);
                *(void**)(vfptr + 8) = *(void**)(new IntPtr(vfptr0) + 0 + 8);
                *(void**)(vfptr + 16) = *(void**)(new IntPtr(vfptr0) + 0 + 16);
                *(void**)(vfptr + 24) = *(void**)(new IntPtr(vfptr0) + 0 + 24);
                *(void**)(vfptr + 32) = *(void**)(new IntPtr(vfptr0) + 0 + 32);
                *(void**)(vfptr + 40) = *(void**)(new IntPtr(vfptr0) + 0 + 40);
                *(void**)(vfptr + 48) = *(void**)(new IntPtr(vfptr0) + 0 + 48);
                *(void**)(vfptr + 56) = _Thunks[0];
                *(void**)(vfptr + 64) = _Thunks[1];
                *(void**)(vfptr + 72) = _Thunks[2];
                *(void**)(vfptr + 80) = _Thunks[3];
                *(void**)(vfptr + 88) = _Thunks[4];
                *(void**)(vfptr + 96) = _Thunks[5];
                *(void**)(vfptr + 104) = _Thunks[6];
                *(void**)(vfptr + 112) = _Thunks[7];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }
        #endregion
        #region Equality test


        /// <summary>
        /// Compares native addresses, not managed references, so two wrappers around the same
        /// address are equal. Both null gives true, and exactly one null gives false.
        /// </summary>
        public static bool operator ==(IParagraphLine obj1, IParagraphLine obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IParagraphLine obj1, IParagraphLine obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(global::System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any object that is not an IParagraphLine fails the as cast and gives false;
            // otherwise the address comparison in == decides.
            IParagraphLine rhs = obj as IParagraphLine;
            return (rhs != null) && (rhs == this);
        }

        public override int GetHashCode()
        {
            // Hashes the native address to match ==, so equal wrappers share a hash code.
            return __Instance.GetHashCode();
        }
        #endregion
    }
}
