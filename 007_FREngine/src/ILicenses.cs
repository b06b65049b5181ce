/*
 * Wraps a native license collection in an abstract managed class. Subclasses supply lookup by
 * index or serial number, the count and the owning engine, and Count, Application and the Element
 * indexer forward to those methods. A wrapper either adopts an existing native pointer and keeps
 * that object's vtable as found, or allocates its own 8-byte object and swaps in a shared 13-slot
 * managed vtable. That table copies the first seven native slots and points slots 7 to 12 at one
 * static hook per collection method. Equality and hashing follow the native pointer, not the
 * managed object.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using Microsoft.Win32.SafeHandles;
using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;

namespace FREngine
{
    /// <summary>
    /// Callers get concrete instances from __CreateInstance. The properties and indexer call the
    /// abstract methods directly, so every range or lookup rule is whatever the subclass
    /// implements.
    /// </summary>
    public abstract unsafe class ILicenses : IEnumerable, IDisposable
    {
        /// <summary>
        /// Backs the Element indexer. Item below is a separate abstract method, and this class does
        /// not route it through GetElement.
        /// </summary>
        public abstract FREngine.ILicense GetElement(int Index);
        
        public abstract FREngine.IEngine GetApplication();
        
        public abstract int GetCount();
        
        public abstract FREngine.ILicense Item(int Index);
        
        public abstract FREngine.ILicense Find(string SerialNumber);
        
        /// <summary>
        /// Kept in a static field so the delegate stays reachable: a pointer from
        /// GetFunctionPointerForDelegate is only valid while its delegate is alive. Native calls
        /// through slot 7 (offset 56) land in this hook.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        static int _GetEnumeratorDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Lands in slot 8 (offset 64). The Item hook in slot 11 has the same delegate type but its
        /// own field, so each slot keeps its own function pointer.
        /// </summary>
        static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        static int _GetElementDelegateHook(System.IntPtr __instance, int Index, System.IntPtr Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        static int _GetApplicationDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Lands in slot 10 (offset 80). The native side passes an int pointer for the count, not a
        /// return value.
        /// </summary>
        static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        static int _GetCountDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        static int _ItemDelegateHook(System.IntPtr __instance, int Index, System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Lands in slot 12 (offset 96), the last of the 13 slots allocated in SetupVTables.
        /// </summary>
        static Delegates.Func_int_IntPtr_charPtr_IntPtr _FindDelegateInstance;
        static int _FindDelegateHook(System.IntPtr __instance, string SerialNumber, System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// One managed vtable shared by every owning wrapper of this class. It is built on first
        /// use and not rebuilt, so later instances only have their vtable pointer redirected to it.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the six hooks in the order GetEnumerator, GetElement,
        /// GetApplication, GetCount, Item, Find. Index i goes to vtable slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Records the instance's current vtable pointer, then points the instance at the shared
        /// managed table. It returns at once when __OriginalVTables is already set, which the
        /// adopting constructor always does for a non-null pointer, so adopted objects keep their
        /// native vtable.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            
            // With destructorOnly the original pointer is recorded, but no thunks or managed table
            // are installed. The constructors pass true only when the runtime type's full name is
            // exactly FREngine.ILicenses.
            if (destructorOnly)
            {
                return;
            }
            
            lock (__VTablesLock)
            {
            // Filled once per process, and every later instance reuses the same pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[6];
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
                _FindDelegateInstance += _FindDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_FindDelegateInstance).ToPointer();
            }
            
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 13 slots of 8 bytes: seven copied from the native table (offsets 0 to
                // 48), then six thunks (offsets 56 to 96). For example, _Thunks[3] for GetCount
                // goes to 56 + 3 * 8 = 80, which is slot 10.
                IntPtr vfptr0 = Marshal.AllocHGlobal(8 * 13);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new global::System.IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = (void*) _Thunks[0];
                *(void**)(vfptr0 + 64) = (void*) _Thunks[1];
                *(void**)(vfptr0 + 72) = (void*) _Thunks[2];
                *(void**)(vfptr0 + 80) = (void*) _Thunks[3];
                *(void**)(vfptr0 + 88) = (void*) _Thunks[4];
                *(void**)(vfptr0 + 96) = (void*) _Thunks[5];
            }
            
            *(void**) ((IntPtr) __Instance + 0) = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Native layout of the object: a single 8-byte vtable pointer at offset 0. This is why the
        /// owning constructors allocate 4 * 2 = 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Native constructors imported from the FREngine library with the C calling
            /// convention. ctor takes only the target address, and cctor also takes the source
            /// object _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILicenses@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILicenses@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Wraps an existing native pointer without taking ownership, handing back an
        /// ILicensesInternal as the concrete object.
        /// </summary>
        internal static ILicenses __CreateInstance(System.IntPtr native, bool skipVTables = false)
        {
            return new ILicensesInternal((void*) native, skipVTables);
        }
        
        /// <summary>
        /// Same as above, but starts from the struct layout passed by value instead of a raw
        /// pointer.
        /// </summary>
        internal static ILicenses __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ILicensesInternal(native, skipVTables);
        }
        
        /// <summary>
        /// With a null pointer, __Instance stays unset and __OriginalVTables stays null, which the
        /// owning constructors need so that their SetupVTables call does not return early. A
        /// non-null pointer has its vtable recorded here, so later SetupVTables calls change
        /// nothing.
        /// </summary>
        private protected ILicenses(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }
        
        private protected ILicenses() : this((void*) null)
        {
            // The 8-byte block is owned by this wrapper. The map entry lets a hook called with
            // this pointer find the managed object.
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ILicenses");
        }
        
        private protected ILicenses(FREngine.ILicenses _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(4 * 2);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ILicenses.__Internal*) __Instance) = *((ILicenses.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ILicenses");
        }
        /// <summary>
        /// IndexerName makes the indexer visible as Element to languages that call indexers by
        /// name. Reads go straight to GetElement.
        /// </summary>
        [IndexerName("Element")]
        public FREngine.ILicense this[int Index]
        {
            get
            {
                return GetElement(Index);
            }
        }
        
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        public int Count
        {
            get
            {
                return GetCount();
            }
        }
        
        /// <summary>
        /// Equality means the same native object: two wrappers around one pointer are equal, two
        /// nulls are equal, and a single null is unequal.
        /// </summary>
        public static bool operator==(ILicenses obj1, ILicenses obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator!=(ILicenses obj1, ILicenses obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an ILicenses gives false through the as cast. Otherwise the
        /// pointer comparison in operator== decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var result = obj as ILicenses;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native pointer, so equal wrappers, which share __Instance, get equal hash
        /// codes.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
