/*
 * Wraps a native point so managed code can read and write its X and Y coordinates, set both at
 * once, copy from another point and reach its engine. Derived types implement the abstract
 * methods, and the X, Y and Application properties only forward to them. Allocating constructors
 * register the new block in NativeToManagedMap and call SetupVTables, which builds one 14-slot
 * managed table for the class: seven entries copied from the native table, followed by seven hook
 * pointers. Two wrappers count as equal when they wrap the same native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IPoint : IDisposable
    {
        /// <summary>
        /// As seen here, the whole native object is its table pointer at offset 0; sizeof gives 8,
        /// which is the amount the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Imported native constructors: ctor receives the instance memory, and cctor also
            /// receives the instance to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPoint@@QEAA@XZ",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", EntryPoint = "??0IPoint@@QEAA@AEBU0@@Z",
                CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl)]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Address-to-wrapper lookup shared by all IPoint wrappers; only the allocating
        /// constructors write to it, and a second write for the same address overwrites the first.
        /// </summary>
        internal readonly static System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPoint>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPoint>();

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;

        /// <summary>
        /// Set either by the pointer constructor or by the first step of SetupVTables; once it is
        /// set, SetupVTables does not patch the same instance again.
        /// </summary>
        private protected void*[] __OriginalVTables;
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven function pointers shared by all instances, filled once in the order GetX, PutX,
        /// GetY, PutY, SetPoint, CopyFrom, GetApplication.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Each call wraps the pointer in a new IPointInternal, so callers that need identity
        /// should compare with == rather than ReferenceEquals.
        /// </summary>
        internal static IPoint __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPointInternal((void*) native, skipVTables);
        }

        internal static IPoint __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IPointInternal(native, skipVTables);
        }

        /// <summary>
        /// Does not patch, register or take ownership; it only records the address and the table it
        /// points at, and with null it leaves the wrapper empty.
        /// </summary>
        private protected IPoint(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Order matters: the block must be allocated and stored in __Instance before SetupVTables
        /// reads its table pointer at offset 0.
        /// </summary>
        private protected IPoint()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(this.GetType().FullName == "FREngine.IPoint");
        }

        /// <summary>
        /// Checks _0 for null because it stands for a C++ reference, then finishes the same way as
        /// the parameterless constructor.
        /// </summary>
        private protected IPoint(IPoint _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0",
                    "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof (__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPoint.__Internal*) __Instance) = *((IPoint.__Internal*) __arg0);
            SetupVTables(this.GetType().FullName == "FREngine.IPoint");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract int GetX();

        public abstract void PutX(int Value);

        public abstract int GetY();

        public abstract void PutY(int Value);

        public abstract void SetPoint(int X, int Y);

        public abstract void CopyFrom(IPoint From);

        public abstract IEngine GetApplication();

        /// <summary>
        /// X and Y keep no value in the wrapper; every read and write goes through GetX, PutX, GetY
        /// and PutY, so two reads can differ if the native point changes in between.
        /// </summary>
        public int X
        {
            get
            {
                return GetX();
            }

            set
            {
                PutX(value);
            }
        }

        public int Y
        {
            get
            {
                return GetY();
            }

            set
            {
                PutY(value);
            }
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Keeping the delegate in a static field stops the collector from reclaiming it while
        /// native code still holds the pointer made from it; the same holds for every hook field
        /// below.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetXDelegateInstance;

        /// <summary>
        /// Reached through slot 7; the remaining hooks occupy slots 8 to 13 in declaration order,
        /// ending with GetApplication at slot 13.
        /// </summary>
        private static int _GetXDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutXDelegateInstance;

        private static int _PutXDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetYDelegateInstance;

        private static int _GetYDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutYDelegateInstance;

        private static int _PutYDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 11 receives both coordinates after the instance address.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int _SetPointDelegateInstance;

        private static int _SetPointDelegateHook(IntPtr __instance, int X, int Y)
        {
            return default(int);
        }

        /// <summary>
        /// Slot 12 receives the source point as a native address rather than as a managed wrapper.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return default(int);
        }

        /// <summary>
        /// The early return on a recorded original table makes repeat calls harmless, and
        /// destructorOnly stops right after that record is taken, leaving the instance on its
        /// native table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Sized to the seven hooks; _Thunks[i] ends up in table slot 7 + i.
                _Thunks = new void*[7];
                _GetXDelegateInstance += _GetXDelegateHook;
                _Thunks[0] =
                    Marshal.GetFunctionPointerForDelegate(_GetXDelegateInstance).ToPointer();
                _PutXDelegateInstance += _PutXDelegateHook;
                _Thunks[1] =
                    Marshal.GetFunctionPointerForDelegate(_PutXDelegateInstance).ToPointer();
                _GetYDelegateInstance += _GetYDelegateHook;
                _Thunks[2] =
                    Marshal.GetFunctionPointerForDelegate(_GetYDelegateInstance).ToPointer();
                _PutYDelegateInstance += _PutYDelegateHook;
                _Thunks[3] =
                    Marshal.GetFunctionPointerForDelegate(_PutYDelegateInstance).ToPointer();
                _SetPointDelegateInstance += _SetPointDelegateHook;
                _Thunks[4] =
                    Marshal.GetFunctionPointerForDelegate(_SetPointDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[5] =
                    Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[6] =
                    Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
            }

            // The first instance that gets this far supplies the seven copied entries for every
            // later instance, because the table is never rebuilt.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 112 bytes is 14 slots of 8 bytes: slots 0 to 6 copy the current native entries,
                // and slots 7 to 13 take _Thunks[0] to _Thunks[6]; for example, slot 11 gets
                // _Thunks[4], the SetPoint hook.
                var vfptr0 = Marshal.AllocHGlobal(112);
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 0);
                ((void**) vfptr0)[1] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 1);
                ((void**) vfptr0)[2] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 2);
                ((void**) vfptr0)[3] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 3);
                ((void**) vfptr0)[4] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 4);
                ((void**) vfptr0)[5] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 5);
                ((void**) vfptr0)[6] = *(((void**) new IntPtr(*(void**) __Instance)) + 0 + 6);
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// A null point and a non-null point differ; two non-null points are equal exactly when
        /// they wrap the same address.
        /// </summary>
        public static bool operator ==(IPoint obj1, IPoint obj2)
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

        public static bool operator !=(IPoint obj1, IPoint obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Anything that is null or not an IPoint is unequal; otherwise the result matches ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var result = obj as IPoint;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the same address that == compares, which keeps equal wrappers together in hashed
        /// collections.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }

}
