/*
 * Wraps a native rectangle object whose memory holds only a table pointer, and lets subclasses
 * stand in for it. The allocating constructors reserve that memory, register the wrapper in
 * NativeToManagedMap and call SetupVTables. SetupVTables points the object at a shared table: its
 * first seven slots come from the table the object already points to, and the other fourteen are
 * delegate-backed function pointers. Wrappers built from an existing pointer skip all of that. The
 * public properties forward to the abstract accessors, and equality and hashing go by the native
 * address rather than the managed reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IFRRectangle : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is a single pointer-sized word at offset 0 holding the method
            /// table address, and Size = 8 is also the byte count the allocating constructors
            /// reserve.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IFRRectangle@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                        EntryPoint="??0IFRRectangle@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Keyed by native address and shared by all threads and wrappers. Only the two allocating
        /// constructors add entries, so wrappers made through __CreateInstance are not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRRectangle> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IFRRectangle>();

        /// <summary>
        /// Wraps an existing native pointer without allocating, and hands skipVTables on unchanged
        /// to the IFRRectangleInternal constructor.
        /// </summary>
        internal static global::FREngine.IFRRectangle __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IFRRectangleInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the 8-byte layout by value instead of an address.
        /// </summary>
        internal static global::FREngine.IFRRectangle __CreateInstance(global::FREngine.IFRRectangle.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IFRRectangleInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the first entry of the object's table as it was before any replacement. A non-null
        /// value also tells SetupVTables that the instance is already set up.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// For native objects this wrapper does not allocate. A null pointer returns with
        /// __Instance left at zero. Otherwise the address is kept and __OriginalVTables is
        /// recorded, which makes any later SetupVTables call return at once, so the object's table
        /// is never swapped. The wrapper is not registered in NativeToManagedMap and
        /// __ownsNativeInstance stays false.
        /// </summary>
        private protected IFRRectangle(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (*(void***) __Instance)[0] };
        }

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// True only for the two constructors that reserve the native memory with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Reserves sizeof(__Internal) = 8 bytes of unmanaged memory and registers the wrapper
        /// before the table swap. destructorOnly is true only when the runtime type's full name is
        /// exactly FREngine.IFRRectangle. Because the class is abstract, a subclass normally gets
        /// false and receives the full table.
        /// </summary>
        private protected IFRRectangle()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRRectangle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFRRectangle");
        }

        /// <summary>
        /// Throws ArgumentNullException on a null source, then reserves and registers exactly
        /// like the parameterless constructor before any table setup.
        /// </summary>
        private protected IFRRectangle(global::FREngine.IFRRectangle _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRRectangle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFRRectangle.__Internal*) __Instance) = *((IFRRectangle.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFRRectangle");
        }

        /// <summary>
        /// Declaration order here matches the thunk order in SetupVTables: the thunk named for
        /// GetLeft lands in slot 7 and the one for SetRectangleFromLTRB in slot 20.
        /// </summary>
        public abstract int GetLeft();

        public abstract void PutLeft(int Value);

        public abstract int GetTop();

        public abstract void PutTop(int Value);

        public abstract int GetWidth();

        public abstract void PutWidth(int Value);

        public abstract int GetHeight();

        public abstract void PutHeight(int Value);

        public abstract void SetRectangle(int Left, int Top, int Width, int Height);

        public abstract void CopyFrom(global::FREngine.IFRRectangle From);

        public abstract global::FREngine.IEngine GetApplication();

        public abstract int GetRight();

        public abstract int GetBottom();

        public abstract void SetRectangleFromLTRB(int Left, int Top, int Right, int Bottom);

        /// <summary>
        /// Forwards to the Dispose(bool) overload with true, and is virtual so subclasses can
        /// extend it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Left, Top, Width and Height read and write only through the matching abstract Get/Put
        /// pair, so any range checks or storage belong to the subclass.
        /// </summary>
        public int Left
        {
            get
            {
                return GetLeft();
            }

            set
            {
                PutLeft(value);
            }
        }

        public int Top
        {
            get
            {
                return GetTop();
            }

            set
            {
                PutTop(value);
            }
        }

        public int Width
        {
            get
            {
                return GetWidth();
            }

            set
            {
                PutWidth(value);
            }
        }

        public int Height
        {
            get
            {
                return GetHeight();
            }

            set
            {
                PutHeight(value);
            }
        }

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Right and Bottom have no setters; they change through SetRectangleFromLTRB, whose
        /// parameters are edges rather than width and height.
        /// </summary>
        public int Right
        {
            get
            {
                return GetRight();
            }
        }

        public int Bottom
        {
            get
            {
                return GetBottom();
            }
        }

        /// <summary>
        /// Each delegate field is static so the delegate stays referenced for the process lifetime.
        /// The function pointer taken from it in SetupVTables is only valid while the delegate is
        /// alive.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

        /// <summary>
        /// Getter hooks share one shape: the native object's address, a pointer to an int result,
        /// and an int return value.
        /// </summary>
        private static int _GetLeftDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutLeftDelegateInstance;

        /// <summary>
        /// Setter hooks receive the native object's address and the new value by value.
        /// </summary>
        private static int _PutLeftDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

        private static int _GetTopDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutTopDelegateInstance;

        private static int _PutTopDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetWidthDelegateInstance;

        private static int _GetWidthDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutWidthDelegateInstance;

        private static int _PutWidthDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetHeightDelegateInstance;

        private static int _GetHeightDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutHeightDelegateInstance;

        private static int _PutHeightDelegateHook(IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// Uses the same four-int delegate type as SetRectangleFromLTRB, so the two slots differ
        /// only by their position in the table.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int _SetRectangleDelegateInstance;

        private static int _SetRectangleDelegateHook(IntPtr __instance, int Left, int Top, int Width, int Height)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Pointer arguments, such as From here and Result in the application hook, arrive as raw
        /// native addresses, not managed wrappers.
        /// </summary>
        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

        private static int _GetRightDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

        private static int _GetBottomDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_int_int_int _SetRectangleFromLTRBDelegateInstance;

        private static int _SetRectangleFromLTRBDelegateHook(IntPtr __instance, int Left, int Top, int Right, int Bottom)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so every instance of every subclass shares one thunk set and one
        /// replacement table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Runs once per instance, because a set __OriginalVTables ends it, and does the shared
        /// work once per process. The first call that gets past destructorOnly builds the 14
        /// thunks, then fills a 168-byte table and writes its address into the object's first word.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            // Recorded before the destructorOnly check, so even a destructor-only setup marks the
            // instance as done and leaves its table untouched.
            __OriginalVTables = new void*[] { (*(void***) __Instance)[0] };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                // One thunk per abstract member, 14 in all, indexed in the order the hooks are
                // declared.
                _Thunks = new void*[14];
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _PutLeftDelegateInstance += _PutLeftDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _PutTopDelegateInstance += _PutTopDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutTopDelegateInstance).ToPointer();
                _GetWidthDelegateInstance += _GetWidthDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetWidthDelegateInstance).ToPointer();
                _PutWidthDelegateInstance += _PutWidthDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutWidthDelegateInstance).ToPointer();
                _GetHeightDelegateInstance += _GetHeightDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetHeightDelegateInstance).ToPointer();
                _PutHeightDelegateInstance += _PutHeightDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutHeightDelegateInstance).ToPointer();
                _SetRectangleDelegateInstance += _SetRectangleDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SetRectangleDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _SetRectangleFromLTRBDelegateInstance += _SetRectangleFromLTRBDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_SetRectangleFromLTRBDelegateInstance).ToPointer();
            }
            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 168 = 21 slots × 8 bytes: seven copied slots followed by fourteen thunks.
                var vfptrUnmanaged0 = Marshal.AllocHGlobal(168);
                // Slot k is copied from byte offset 8k of the object's current table for k = 0 to
                // 6 (offsets 0 to 48), then thunk i goes into slot 7 + i. For example,
                // SetRectangle's thunk, index 8, lands in slot 15. The copied slots come from
                // whichever instance first reaches this point.
                __ManagedVTables[0] = vfptrUnmanaged0.ToPointer();
                ((void**) vfptrUnmanaged0)[0] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 0);
                ((void**) vfptrUnmanaged0)[1] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 8);
                ((void**) vfptrUnmanaged0)[2] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 16);
                ((void**) vfptrUnmanaged0)[3] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 24);
                ((void**) vfptrUnmanaged0)[4] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 32);
                ((void**) vfptrUnmanaged0)[5] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 40);
                ((void**) vfptrUnmanaged0)[6] = *(void**) (new IntPtr(*(void**) __Instance) + 0 + 48);
                ((void**) vfptrUnmanaged0)[7] = _Thunks[0];
                ((void**) vfptrUnmanaged0)[8] = _Thunks[1];
                ((void**) vfptrUnmanaged0)[9] = _Thunks[2];
                ((void**) vfptrUnmanaged0)[10] = _Thunks[3];
                ((void**) vfptrUnmanaged0)[11] = _Thunks[4];
                ((void**) vfptrUnmanaged0)[12] = _Thunks[5];
                ((void**) vfptrUnmanaged0)[13] = _Thunks[6];
                ((void**) vfptrUnmanaged0)[14] = _Thunks[7];
                ((void**) vfptrUnmanaged0)[15] = _Thunks[8];
                ((void**) vfptrUnmanaged0)[16] = _Thunks[9];
                ((void**) vfptrUnmanaged0)[17] = _Thunks[10];
                ((void**) vfptrUnmanaged0)[18] = _Thunks[11];
                ((void**) vfptrUnmanaged0)[19] = _Thunks[12];
                ((void**) vfptrUnmanaged0)[20] = _Thunks[13];
            }
            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Compares native addresses, so two different wrappers around one native object are equal.
        /// A null on the left equals only a null on the right.
        /// </summary>
        public static bool operator ==(global::FREngine.IFRRectangle obj1, global::FREngine.IFRRectangle obj2)
        {
            if (ReferenceEquals(obj1, null))
            {
                return ReferenceEquals(obj2, null);
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.IFRRectangle obj1, global::FREngine.IFRRectangle obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IFRRectangle, including null, gives false; otherwise the
        /// address comparison of operator == decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var __item = obj as global::FREngine.IFRRectangle;
            return !ReferenceEquals(__item, null) && __item == this;
        }

        /// <summary>
        /// Hashes the same address that == compares, so equal wrappers always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
