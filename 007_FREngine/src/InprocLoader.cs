/*
 * Wraps a native loader pointer in a managed object. One factory adopts an existing pointer as it
 * is; the other copies a native structure into new unmanaged memory, marks the wrapper as its
 * owner and records it in a static address-to-wrapper table. Equality and hashing use only the
 * native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe partial class InprocLoader
    {
        /// <summary>
        /// Native layout: one 8-byte function-table pointer at offset 0, the size __CopyValue
        /// allocates.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
        }

        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        private protected bool __ownsNativeInstance;

        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Adopts the given address without copying, so the wrapper does not own that memory and is
        /// not entered in NativeToManagedMap.
        /// </summary>
        internal static InprocLoader __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new InprocLoader((void*) native, skipVTables);
        }

        internal static InprocLoader __CreateInstance(InprocLoader.__Internal native, bool skipVTables = false)
        {
            return new InprocLoader(native, skipVTables);
        }

        private static void* __CopyValue(InprocLoader.__Internal native)
        {
            // Allocates room for exactly one __Internal and copies the value there, so the wrapper
            // points at its own copy, not the caller's.
            var ret = Marshal.AllocHGlobal(sizeof(InprocLoader.__Internal));
            *(InprocLoader.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private InprocLoader(InprocLoader.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        private protected InprocLoader(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance as IntPtr.Zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public static bool operator==(InprocLoader obj1, InprocLoader obj2)
        {
            // Compare references.
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return (true);
            }

            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return (false);
            }

            // Two distinct wrappers made from the same address, say 0x1000, are equal here.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(InprocLoader obj1, InprocLoader obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var other = obj as InprocLoader;
            return other != null && other == this;
        }

        public override int GetHashCode()
        {
            // Hashing the address that equality compares keeps equal wrappers' hash codes equal.
            return __Instance.GetHashCode();
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, InprocLoader>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, InprocLoader>();
    }
}
