/*
 * Wraps a native detected-language object so managed code can read its engine, internal name and
 * word count through abstract getters and matching properties. An object is either wrapped around
 * an existing native address, and then keeps that object's own table, or created by a derived
 * class. A created object gets an 8-byte native block, is registered in NativeToManagedMap and has
 * its table pointer swapped for a managed copy. That copy keeps seven entries from the current
 * table and appends three thunks, built once and shared by every instance. Equality and hashing
 * follow the native address, not the managed reference.
 */
#pragma warning disable CA1707 // Remove the underscores from member name
#pragma warning disable CA1711 // Rename type name so that it does not end in 'Callback'
#pragma warning disable CA1716 // Do not use reserved language keywords
#pragma warning disable 1591

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>IDetectedLanguage Class.</summary>
    /// <remarks>
    /// This Class implements the IDetectedLanguage Interface. This Interface provides
    /// information about a detected language: its internal name and its word count.
    /// </remarks>
    public unsafe abstract partial class IDetectedLanguage : global::System.IDisposable
    {
        /// <summary>Returns a reference to the parent Engine.</summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>String containing the internal language name.</summary>
        public abstract string GetInternalName();

        /// <summary>
        /// Integer value containing the number of words in this language.
        /// </summary>
        public abstract int GetWordsCount();

        /// <summary>Returns a reference to the parent Engine</summary>
        public global::FREngine.IEngine Application
        {
            // Each property forwards to its abstract getter on every read, so nothing is cached
            // here and each read runs the derived override again.
            get
            {
                return GetApplication();
            }
        }

        /// <summary>String containing the internal language name</summary>
        public string InternalName
        {
            get
            {
                return GetInternalName();
            }
        }

        /// <summary>
        /// Integer value containing the number of words in this language
        /// </summary>
        public int WordsCount
        {
            get
            {
                return GetWordsCount();
            }
        }

        /// <summary>
        /// Static so the delegate stays referenced for as long as its function pointer sits in the
        /// shared table; a collected delegate would leave native callers jumping into a dead thunk.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Target of table slot 7, the first appended entry; it receives the native object address
        /// and a result pointer.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetInternalNameDelegateInstance;

        /// <summary>
        /// Target of table slot 8.
        /// </summary>
        private static int _GetInternalNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetWordsCountDelegateInstance;

        /// <summary>
        /// Target of table slot 9, the last slot in the managed table.
        /// </summary>
        private static int _GetWordsCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Shared by all instances: one managed table and one thunk set per class, so every patched
        /// object points at the same block.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per object: a non-null __OriginalVTables means the object was already
        /// set up or wraps an existing native instance, and the method returns without touching it.
        /// With destructorOnly it records the current first table entry and stops before any
        /// patching.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // Saves the first entry of the object's current table before it is replaced, which
            // also marks this object as set up for later calls.
            __OriginalVTables = new void*[] { (*(void***)__Instance)[0] };

            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            // Thunks are built on first use only; later instances reuse the same function
            // pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[3];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetInternalNameDelegateInstance += _GetInternalNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetInternalNameDelegateInstance).ToPointer();
                _GetWordsCountDelegateInstance += _GetWordsCountDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetWordsCountDelegateInstance).ToPointer();
            }

            // The table is filled only by the first instance; every later call just stores the
            // shared table's address into its object.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Pointers are 8 bytes, so this reserves 7 kept slots plus 3 thunk slots: 56 + 24
                // = 80 bytes, indices 0 to 9.
                var vfptr1 = Marshal.AllocHGlobal(7 * 8 + 3 * 8);
                __ManagedVTables[0] = vfptr1.ToPointer();
                // Copies slots 0 to 6 from the table the object points to now, so those entries
                // keep their current targets; only slots 7, 8 and 9 lead to managed code.
                for (var i = 0; i < 7; i++)
                    *((IntPtr*)vfptr1 + i) = *(*(IntPtr**)__Instance + i);
                *((IntPtr*)vfptr1 + 7 + 0) = (IntPtr) _Thunks[0];
                *((IntPtr*)vfptr1 + 7 + 1) = (IntPtr) _Thunks[1];
                *((IntPtr*)vfptr1 + 7 + 2) = (IntPtr) _Thunks[2];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// For internal use by the implementation only.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Maps a native object address to its managed wrapper; the allocating constructors add
        /// their entry before SetupVTables runs.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDetectedLanguage> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDetectedLanguage>();

        /// <summary>
        /// Wraps an existing native address in IDetectedLanguageInternal; skipVTables is passed
        /// through unchanged.
        /// </summary>
        internal static IDetectedLanguage __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDetectedLanguageInternal((void*) native, skipVTables);
        }

        internal static IDetectedLanguage __CreateInstance(IDetectedLanguage.__Internal native, bool skipVTables = false)
        {
            return new IDetectedLanguageInternal(native, skipVTables);
        }
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// A null pointer leaves __Instance at zero. Recording the first table entry here makes any
        /// later SetupVTables call return early, so a wrapped object keeps its own table; it is
        /// also not added to NativeToManagedMap.
        /// </summary>
        private protected IDetectedLanguage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (*(void***)__Instance)[0] };
        }

        /// <summary>
        /// Allocates sizeof(__Internal), 8 bytes, enough for the single table pointer, and marks it
        /// as owned. The map entry comes first so the address resolves before the table is swapped.
        /// destructorOnly is true only when the runtime type's full name is exactly
        /// FREngine.IDetectedLanguage.
        /// </summary>
        private protected IDetectedLanguage()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDetectedLanguage");
        }

        /// <summary>
        /// A null argument raises ArgumentNullException because the parameter stands for a C++
        /// reference, which cannot be null.
        /// </summary>
        private protected IDetectedLanguage(IDetectedLanguage _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDetectedLanguage.__Internal*) __Instance) = *((IDetectedLanguage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDetectedLanguage");
        }

        /// <summary>
        /// Native layout: one pointer-sized field at offset 0 that holds the table pointer
        /// SetupVTables overwrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native constructor, and below it the copy constructor, by exported name
            /// with the cdecl convention; each takes the target address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDetectedLanguage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDetectedLanguage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Compares native addresses, not managed references: two wrappers around address 0x1000
        /// are equal, two nulls are equal, and null against any wrapper is not.
        /// </summary>
        public static bool operator==(IDetectedLanguage obj1, IDetectedLanguage obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) { return true; }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) { return false; }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IDetectedLanguage obj1, IDetectedLanguage obj2) => !(obj1 == obj2);

        /// <summary>
        /// Anything that is not an IDetectedLanguage compares unequal; otherwise the native-address
        /// operator decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            var other = obj as IDetectedLanguage;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address so the hash agrees with Equals.
        /// </summary>
        public override int GetHashCode() => __Instance.GetHashCode();
    }
}
