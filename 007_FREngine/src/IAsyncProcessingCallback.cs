/*
 * Lets managed code act as a native callback object for background recognition. Each instance owns
 * an 8-byte native block whose first word points at a shared table of five function pointers:
 * three handle reference counting and interface lookup, and two route into OnError and OnProgress.
 * Constructors allocate the block, register the instance in NativeToManagedMap under its address,
 * and call SetupVTables to install the table. When native code calls through the table, a static
 * hook finds the managed object by that address and calls the abstract method a subclass
 * overrides. Equality and hashing follow the native address, not the managed reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __DllImport = global::System.Runtime.InteropServices.DllImportAttribute;
    using __IntPtr = global::System.IntPtr;

    public unsafe abstract partial class IAsyncProcessingCallback : IDisposable
    {
        /// <summary>
        /// The native layout is one pointer at offset 0 to the function table. Its size of 8 is the
        /// amount each constructor allocates per instance.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAsyncProcessingCallback@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAsyncProcessingCallback@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native block. Native callers pass it back as the first argument of every
        /// table call, and it is the key into NativeToManagedMap.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and threads. The hooks resolve a native address to its managed
        /// object here, so an instance can only be reached from native calls after a constructor
        /// has stored it.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAsyncProcessingCallback> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IAsyncProcessingCallback>();
        /// <summary>
        /// Holds the table pointer found in the block before any replacement. Once it is non-null,
        /// the instance counts as set up and SetupVTables returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for blocks allocated by the constructors below, and false for native objects
        /// wrapped through __CreateInstance.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object without allocating memory. It does not add the wrapper
        /// to NativeToManagedMap.
        /// </summary>
        internal static IAsyncProcessingCallback __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IAsyncProcessingCallbackInternal((void*) native, skipVTables);
        }

        internal static IAsyncProcessingCallback __CreateInstance(IAsyncProcessingCallback.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IAsyncProcessingCallbackInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance as zero. Otherwise the current table pointer is
        /// recorded in __OriginalVTables, so a later SetupVTables call returns early and the native
        /// object keeps its own table.
        /// </summary>
        private protected IAsyncProcessingCallback(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Allocates the 8-byte block with AllocHGlobal and registers it before SetupVTables writes
        /// the table pointer into it. The flag passed to SetupVTables is true only when the runtime
        /// type's full name is exactly the base name; in that case no managed table is installed.
        /// </summary>
        protected IAsyncProcessingCallback()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IAsyncProcessingCallback.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IAsyncProcessingCallback");
        }

        /// <summary>
        /// Builds a new, separate block and registration in the same way as the protected
        /// constructor. The argument _0 must not be null.
        /// </summary>
        private protected IAsyncProcessingCallback(FREngine.IAsyncProcessingCallback _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IAsyncProcessingCallback.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IAsyncProcessingCallback.__Internal*) __Instance) = *((IAsyncProcessingCallback.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IAsyncProcessingCallback");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Reached from native code through table slot 4. Setting Cancel to true hands that value
        /// back to the native caller through the reference.
        /// </summary>
        public abstract void OnProgress(ref bool Cancel);

        public abstract void OnError(string FileName, int PageIndex, string ErrorMessage, ref bool Cancel);

        /// <summary>
        /// Held in a static field so the delegate stays reachable while native code holds the
        /// function pointer made from it. If the delegate were collected, the pointer in the table
        /// would dangle.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_int_charPtr_boolPtr
            _OnErrorDelegateInstance;

        /// <summary>
        /// Looks up __instance in NativeToManagedMap and throws if no managed object was registered
        /// under it. For an instance already set up, the SetupVTables call returns at once. The
        /// return value 0 reports success to the native caller, and any Cancel value set by the
        /// override flows back through the reference.
        /// </summary>
        private static int _OnErrorDelegateHook(global::System.IntPtr __instance, string FileName, int PageIndex, string ErrorMessage, ref bool Cancel)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = (IAsyncProcessingCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnError(FileName, PageIndex, ErrorMessage, ref Cancel);
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr
            _OnProgressDelegateInstance;

        /// <summary>
        /// Uses the same routing as the OnError hook, passing only the Cancel flag through to the
        /// override.
        /// </summary>
        private static int _OnProgressDelegateHook(global::System.IntPtr __instance, ref bool Cancel)
        {
            if (!NativeToManagedMap.ContainsKey(__instance))
                throw new global::System.Exception("No managed instance was found");
            var __target = (IAsyncProcessingCallback) NativeToManagedMap[__instance];
            if (__target.__ownsNativeInstance)
                __target.SetupVTables();
            __target.OnProgress(ref Cancel);
            return 0;
        }

        /// <summary>
        /// Built once and shared by every instance, so all owned blocks point at the same table.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The order of steps matters. The original pointer is recorded first, so repeat calls
        /// return early. The thunks are then created once, the table is allocated once, and finally
        /// the table's address is written into the first word of this instance's block.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { *(void**) __Instance };
            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Thunk order differs from table order: thunks 0 and 1 are OnError and OnProgress,
                // and thunks 2 to 4 are QueryInterface, AddRef and Release.
                _Thunks = new void*[5];
                _OnErrorDelegateInstance += _OnErrorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_OnErrorDelegateInstance).ToPointer();
                _OnProgressDelegateInstance += _OnProgressDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_OnProgressDelegateInstance).ToPointer();
                _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
                _AddRefDelegateInstance += _AddRefDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
                _ReleaseDelegateInstance += _ReleaseDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
            __ManagedVTables = new void*[1];

                // 40 bytes hold five 8-byte pointers. Slots 0 to 2 hold QueryInterface, AddRef and
                // Release in the order the interface starts with, then OnError goes in slot 3 and
                // OnProgress in slot 4. Native code calls by slot, so moving an entry would send
                // calls to the wrong hook.
                var __managedVTable =  Marshal.AllocHGlobal(40);
                ((void**) __managedVTable)[0] = _Thunks[2];
                ((void**) __managedVTable)[1] = _Thunks[3];
                ((void**) __managedVTable)[2] = _Thunks[4];
                ((void**) __managedVTable)[3] = _Thunks[0];
                ((void**) __managedVTable)[4] = _Thunks[1];
                __ManagedVTables[0] = __managedVTable.ToPointer();
            }
            }

            *(void**) __Instance = __ManagedVTables[0];
        }

        private static global::FREngine.Delegates.Func_uint_IntPtr
            _AddRefDelegateInstance;

        /// <summary>
        /// Keeps no count and always returns 1, so native AddRef calls do not change the managed
        /// object's lifetime.
        /// </summary>
        private static uint _AddRefDelegateHook(global::System.IntPtr __instance)
        {
          return 1;
        }

        private static global::FREngine.Delegates.Func_uint_IntPtr
            _ReleaseDelegateInstance;

        /// <summary>
        /// Like AddRef, it keeps no count and always returns 1.
        /// </summary>
        private static uint _ReleaseDelegateHook(global::System.IntPtr __instance)
        {
          return 1;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr
            _QueryInterfaceDelegateInstance;

        private static int _QueryInterfaceDelegateHook(global::System.IntPtr __instance,
            [MarshalAs(UnmanagedType.LPStruct)] global::System.Guid riid, IntPtr obj)
        {
          *(void**) obj = (void*) __instance;
          return 0;
        }

        /// <summary>
        /// Two wrappers are equal when they hold the same native address, even if they are
        /// different managed objects. Two nulls are equal, and null never equals a non-null
        /// wrapper.
        /// </summary>
        public static bool operator==(IAsyncProcessingCallback obj1, IAsyncProcessingCallback obj2)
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

        public static bool operator!=(IAsyncProcessingCallback obj1, IAsyncProcessingCallback obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as IAsyncProcessingCallback;
            // Casting to object makes this a reference comparison, which avoids recursing into the
            // overloaded operator.
            if (other == (object) null)
            {
                return false;
            }
            return other == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with the address-based
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
