/*
 * Wraps a native collection of detected languages, exposing its count, its engine and its elements
 * through abstract methods a derived class supplies. The indexer, published to other .NET
 * languages as Element, and the Count and Application properties only forward to those methods. A
 * native address is either wrapped as is or, for derived classes, freshly allocated, registered in
 * NativeToManagedMap and pointed at a managed table. That table keeps seven existing entries and
 * appends five thunks, built once and shared by all instances.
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

    /// <summary>IDetectedLanguages Class encapsulating one or more detected languages.</summary>
    /// <remarks>
    /// This Class implements the IDetectedLanguages Interface. This Interface
    /// provides information about one or more detected languages, i.e.
    /// instances of the IDetectedLanguage Interface. The Interface provides the number
    /// of languages (by retrieving the instance's Count property) and a list (by referencing
    /// the instance using a 0 based index).
    /// </remarks>
    public unsafe abstract class IDetectedLanguages : global::FREngine.IEnumerable, IDisposable
    {
        /// <summary>Returns a reference to the indexed language</summary>
        /// <param name="Index">Index indicating the position within the list.</param>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IDetectedLanguage this[int Index] => GetElement(Index);

        /// <summary>
        /// Static so the delegate outlives every table that holds its function pointer; it backs
        /// table slot 7.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Target of slot 7, the first appended entry; receives the native object address and a
        /// result pointer.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>Returns a reference to the indexed language.</summary>
        /// <param name="Index">Index indicating the position within the list.</param>
        public abstract global::FREngine.IDetectedLanguage GetElement(int Index);

        /// <summary>
        /// Backs slot 8. GetElement and Item both take a 0-based index, and the indexer routes to
        /// GetElement only.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        /// <summary>
        /// Target of slot 8; receives the native address, the index as the native caller passed it,
        /// and a result pointer.
        /// </summary>
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>Returns a reference to the parent Engine.</summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>Returns a reference to the parent Engine.</summary>
        public global::FREngine.IEngine Application
        {
            // Reads go straight to GetApplication, so nothing is cached.
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Backs slot 9, kept static for the same lifetime reason as the other delegates.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Returns an integer that specifies the number of objects in the collection.
        /// </summary>
        public abstract int GetCount();

        /// <summary>Returns an integer that specifies the number of objects in the collection.</summary>
        public int Count
        {
            // Each read calls GetCount again; a loop that tests Count on each of 5 passes calls it
            // 5 times, plus once for the final test.
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Backs slot 10.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// Used to enumerate the items in a collection. Provides access to any member of the
        /// collection via an index.
        /// </summary>
        /// <param name="Index">Index indicating the position within the collection.</param>
        public abstract global::FREngine.IDetectedLanguage Item(int Index);

        /// <summary>
        /// Backs slot 11, the last slot in the managed table.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// One table and one thunk set per class, shared by every instance of any derived type.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Same once-per-object rule: returns at once if __OriginalVTables is set, and with
        /// destructorOnly it only records the first table entry.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { (*(void***)__Instance)[0] };

            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Five thunks in declaration order, so _Thunks[k] lands in table slot 7 + k:
                // GetEnumerator 7, GetElement 8, GetApplication 9, GetCount 10, Item 11.
                _Thunks = new void*[5];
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
            }

            // Only the first instance fills the table; later calls skip straight to storing its
            // address into their object.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 7 kept slots plus 5 thunk slots at 8 bytes each: 56 + 40 = 96 bytes, indices 0
                // to 11.
                var vfptr1 = Marshal.AllocHGlobal(7 * 8 + 5 * 8);
                __ManagedVTables[0] = vfptr1.ToPointer();
                // Slots 0 to 6 are copied from the table the object points to now, so those calls
                // keep their existing targets.
                for (var i = 0; i < 7; i++)
                    *((IntPtr*)vfptr1 + i) = *(*(IntPtr**)__Instance + i);
                *((IntPtr*)vfptr1 + 7 + 0) = (IntPtr) _Thunks[0];
                *((IntPtr*)vfptr1 + 7 + 1) = (IntPtr) _Thunks[1];
                *((IntPtr*)vfptr1 + 7 + 2) = (IntPtr) _Thunks[2];
                *((IntPtr*)vfptr1 + 7 + 3) = (IntPtr) _Thunks[3];
                *((IntPtr*)vfptr1 + 7 + 4) = (IntPtr) _Thunks[4];
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Wraps an existing native address in IDetectedLanguagesInternal; skipVTables is passed
        /// through unchanged.
        /// </summary>
        internal static IDetectedLanguages __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDetectedLanguagesInternal((void*) native, skipVTables);
        }

        internal static IDetectedLanguages __CreateInstance(IDetectedLanguages.__Internal native, bool skipVTables = false)
        {
            return new IDetectedLanguagesInternal(native, skipVTables);
        }

        /// <summary>
        /// Passes a null pointer to the base constructor and sets __PointerAdjustment to 0 first.
        /// With a null native it stops there; otherwise it records the address and the first table
        /// entry, so SetupVTables will leave the object alone.
        /// </summary>
        private protected IDetectedLanguages(void* native, bool skipVTables = false) : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (*(void***)__Instance)[0] };
        }

        /// <summary>
        /// Chains through the null-pointer constructor, which leaves __Instance unset, then
        /// allocates its own 8-byte block, marks it owned and registers it before patching.
        /// </summary>
        private protected IDetectedLanguages() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDetectedLanguages");
        }

        /// <summary>
        /// Throws ArgumentNullException for a null argument, mirroring the C++ reference the
        /// parameter represents.
        /// </summary>
        private protected IDetectedLanguages(IDetectedLanguages _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDetectedLanguages.__Internal*) __Instance) = *((IDetectedLanguages.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDetectedLanguages");
        }

        /// <summary>
        /// Native layout: a single table pointer at offset 0, matching the 8-byte allocation in the
        /// constructors.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native constructor, and below it the copy constructor, by exported name
            /// with cdecl; each returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDetectedLanguages@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDetectedLanguages@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Equal when both are null or both wrap the same native address; mixed null and non-null
        /// is unequal.
        /// </summary>
        public static bool operator==(IDetectedLanguages obj1, IDetectedLanguages obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) { return true; }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) { return false; }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IDetectedLanguages obj1, IDetectedLanguages obj2) => !(obj1 == obj2);

        /// <summary>
        /// Non-collection objects compare unequal; otherwise the native-address operator decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            var other = obj as IDetectedLanguages;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the native address so the hash stays consistent with Equals.
        /// </summary>
        public override int GetHashCode() => __Instance.GetHashCode();
    }
}
