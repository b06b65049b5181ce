/*
 * Wraps a native object that reports a string's length and the alternative characters read at each
 * position, as an abstract class whose derived type supplies GetLength and get_CharacterVariants;
 * Length only forwards to GetLength. Owned instances allocate an eight-byte block, register it in
 * NativeToManagedMap and point it at a nine-slot managed vtable that is built once and shared.
 * Wrapped pointers keep their own table. Equality and hashing use the native pointer.
 */
#pragma warning disable CS0109 // Member does not hide an accessible member; new keyword is not required
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member
#pragma warning disable CS1573 // Missing param tag for parameter

namespace FREngine
{
    using System;
    using System.Collections.Concurrent;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>
    /// Provides access to fuzzy strings.
    /// </summary>
    public abstract unsafe partial class IFuzzyString : global::System.IDisposable
    {
        /// <summary>
        /// COM interface IFuzzyString
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// Only the vtable pointer, so sizeof this struct, 8, is what the owning constructors
            /// allocate.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFuzzyString@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IFuzzyString@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);

        }

        private protected int __PointerAdjustment;

        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Maps each owned native block back to its managed wrapper; in the shown code only the
        /// owning constructors add entries.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, IFuzzyString> NativeToManagedMap = new ConcurrentDictionary<IntPtr, IFuzzyString>();

        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Kept static so the delegate outlives the function pointer stored in the shared vtable,
        /// because a collected delegate would leave that slot invalid.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetLengthDelegateInstance;

        private static int _GetLengthDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int_charPtrPtr _GetCharacterVariantsDelegateInstance;

        private static int _GetCharacterVariantsDelegateHook(global::System.IntPtr __instance, int Position, ref string Result)
        {
            return default(int);
        }

        /// <summary>
        /// Shared by every owned instance and filled on the first SetupVTables call that gets past
        /// its early returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        public abstract int GetLength();

        public abstract string get_CharacterVariants(int Position);

        internal static new IFuzzyString __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IFuzzyStringInternal((void*) native, skipVTables);
        }

        internal static new IFuzzyString __CreateInstance(global::FREngine.IFuzzyString.__Internal native, bool skipVTables = false)
        {
            return new IFuzzyStringInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __OriginalVTables null. A non-null one has its current vtable
        /// recorded, which makes SetupVTables skip the instance.
        /// </summary>
        private protected IFuzzyString(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates 8 bytes, marks them as owned and registers them, then installs the managed
        /// table. __OriginalVTables is still null at this point, so SetupVTables does its work.
        /// </summary>
        private protected IFuzzyString()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFuzzyString.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IFuzzyString");
        }

        /// <summary>
        /// _0 must not be null. The new wrapper still gets its own block, so its pointer, and
        /// therefore its equality, differs from _0's.
        /// </summary>
        private protected IFuzzyString(FREngine.IFuzzyString _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IFuzzyString.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IFuzzyString.__Internal*) __Instance) = *((IFuzzyString.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IFuzzyString");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public global::System.Int32 Length
        {
            get
            {
                var __ret = GetLength();
                return __ret;
            }
        }

        /// <summary>
        /// Runs at most once per instance. The table has 9 slots, 72 bytes: slots 0 to 6 are copied
        /// from the instance's current table, slot 7 holds the GetLength thunk and slot 8 the
        /// get_CharacterVariants thunk.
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
                _Thunks = new void*[2];
                _GetLengthDelegateInstance += _GetLengthDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetLengthDelegateInstance).ToPointer();
                _GetCharacterVariantsDelegateInstance += _GetCharacterVariantsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetCharacterVariantsDelegateInstance).ToPointer();
            }
            // Built once per process, so the copied slots come from the first instance that gets
            // here.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(9 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new global::System.IntPtr(*(void**)__Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = (void*)_Thunks[0];
                *(void**) (vfptr0 + 64) = (void*)_Thunks[1];
            }
            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-safe comparison: two nulls are equal, one null is not, and otherwise the native
        /// pointers decide.
        /// </summary>
        public static bool operator==(IFuzzyString obj1, IFuzzyString obj2)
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

        public static bool operator!=(IFuzzyString obj1, IFuzzyString obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var ret = obj as IFuzzyString;
            return ret != null && ret == this;
        }

        /// <summary>
        /// Matches operator== because it hashes the same native pointer.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
