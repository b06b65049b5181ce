/*
 * Wraps a native collection of paragraph lines in an abstract managed class derived from
 * FREngine.IEnumerable. Its Element indexer and its Application and Count properties forward to
 * abstract methods. Construction follows the IParagraphLine pattern: __CreateInstance wraps an
 * existing address and records its table pointer. The allocating constructors take 8 bytes of
 * unmanaged memory, register the address in FREngine.IEnumerable.NativeToManagedMap and call
 * SetupVTables. SetupVTables installs one shared table of seven copied entries plus five thunks,
 * and equality and hashing use the native address.
 */
namespace FREngine
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Represents a collection of
    /// <see cref="FREngine.IParagraphLine"/> objects.</para>
    /// </summary>
    public unsafe abstract partial class IParagraphLines : IEnumerable, IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// One 8-byte table-pointer slot at offset 0, so sizeof(__Internal) is 8 and the table
            /// pointer is read and written through the first 8 bytes of __Instance.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphLines@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphLines@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// The new modifier hides the inherited static __CreateInstance of the same name, so calls
        /// through this type return an IParagraphLines; the address is wrapped in
        /// IParagraphLinesInternal without allocating or registering it.
        /// </summary>
        internal static new IParagraphLines __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphLinesInternal(native.ToPointer(), skipVTables);
        }

        internal static IParagraphLines __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphLinesInternal(native, skipVTables);
        }

        /// <summary>
        /// Passes a null pointer and false to the FREngine.IEnumerable base constructor; the
        /// wrapper's fields are then set here.
        /// </summary>
        private protected IParagraphLines(void* native, bool skipVTables = false) : base((void*) null, false)
        {
            // Every construction path runs this line, because the other constructors chain here
            // with a null pointer before doing their own work.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);

            // Recording the current table pointer makes any later SetupVTables call on this
            // wrapper return before patching, so a wrapped native collection keeps its own table.
            __OriginalVTables = new void*[]{ *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Chaining with null only sets __PointerAdjustment and returns; this constructor then
        /// allocates 8 bytes and registers the address in the map kept on FREngine.IEnumerable, so
        /// collections share that map.
        /// </summary>
        private protected IParagraphLines() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphLines.__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IParagraphLines; subclasses get the thunks installed.
            SetupVTables(GetType().FullName == "FREngine.IParagraphLines");
        }

        private protected IParagraphLines(global::FREngine.IParagraphLines _0) : this((void*) null)
        {
            // A null source throws ArgumentNullException, because the parameter stands for a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphLines.__Internal));
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
            global::System.IntPtr __arg0 = _0.__Instance;
            *((IParagraphLines.__Internal*) __Instance) = *((IParagraphLines.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParagraphLines");
        }

        /// <summary>
        /// <para>Returns the collection element at specified position.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Element index.</para>
        /// </param>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public global::FREngine.IParagraphLine this[int Index]
        {
            get
            {
                // The indexer goes to GetElement, not Item. IndexerName gives the indexer the
                // metadata name Element, which is needed because the default name Item would clash
                // with the Item method declared below.
                return GetElement(Index);}
        }

        /// <summary>
        /// <para>Returns the parent <c>IEngine</c> object.</para>
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Returns the number of elements in the collection.</para>
        /// </summary>
        public int Count
        {
            get
            {
                // Count comes straight from the subclass's GetCount on each read.
                return GetCount();
            }
        }

        /// <summary>
        /// <para>Returns the collection element at specified position.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Element index.</para>
        /// </param>
        public abstract global::FREngine.IParagraphLine GetElement(int Index);

        /// <summary>
        /// <para>Returns the parent <c>IEngine</c> object.</para>
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// <para>Returns the number of elements in the collection.</para>
        /// </summary>
        public abstract int GetCount();

        /// <summary>
        /// <para>Returns the collection element at specified position.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Element index.</para>
        /// </param>
        public abstract global::FREngine.IParagraphLine Item(System.Int32 Index);
        #region VTable injection

        /// <summary>
        /// Static delegate fields keep each hook reachable so the pointer from
        /// Marshal.GetFunctionPointerForDelegate stays valid; the table order starts with this
        /// enumerator hook, which has no abstract method in this class.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// GetElement and Item share the delegate type Func_int_IntPtr_int_IntPtr, taking the
        /// instance, an index and a result pointer.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static int _GetElementDelegateHook(global::System.IntPtr __instance, System.Int32 Index, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static unsafe int _GetCountDelegateHook(global::System.IntPtr __instance, global::System.Int32* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static int _ItemDelegateHook(global::System.IntPtr __instance, System.Int32 Index, global::System.IntPtr Result)
        {
            return 0;
        }


        /// <summary>
        /// Shared by every instance: one replacement table built by the first SetupVTables call
        /// that gets past its early returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        private void SetupVTables(bool destructorOnly = false)
        {
            // Reads the current table pointer from the first 8 bytes of the native object.
            void** vfptr0 = (void**)(void*)*(IntPtr*) __Instance;

            // Returns when a table is already recorded, so the patch happens at most once per
            // instance.
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { vfptr0 };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Built once for the class, in table order: enumerator, GetElement, GetApplication,
            // GetCount, Item.
            if (_Thunks == null)
            {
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

            // The table is filled once from the vfptr0 of the first instance to get here, and
            // every later instance is pointed at that same table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 12 slots, 96 bytes: entries 0 to 6 copied from vfptr0, then five
                // thunks at offsets 56 to 88; for example Item, thunk 4, lands at 56 + 8 * 4 = 88.
                var vfptr = Marshal.AllocHGlobal(8 * 12);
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
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }
        #endregion
        #region Equality test


        /// <summary>
        /// Compares native addresses, so wrappers around the same address are equal. Both null
        /// gives true, and exactly one null gives false.
        /// </summary>
        public static bool operator ==(IParagraphLines obj1, IParagraphLines obj2)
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

        public static bool operator !=(IParagraphLines obj1, IParagraphLines obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(global::System.Object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // Any object that is not an IParagraphLines fails the as cast and gives false;
            // otherwise == decides by address.
            IParagraphLines rhs = obj as IParagraphLines;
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
