/*
 * Gives a native loader pointer a managed wrapper, either by taking an existing address as it is
 * or by copying a native structure into newly allocated unmanaged memory that the wrapper then
 * owns and registers in a static table. Two wrappers are equal, and hash alike, exactly when they
 * hold the same native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe partial class OutprocLoader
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
        /// Only wraps the address; ownership stays false and the shared table is left untouched.
        /// </summary>
        internal static OutprocLoader __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new OutprocLoader((void*) native, skipVTables);
        }

        internal static OutprocLoader __CreateInstance(OutprocLoader.__Internal native, bool skipVTables = false)
        {
            return new OutprocLoader(native, skipVTables);
        }

        private static void* __CopyValue(OutprocLoader.__Internal native)
        {
            // The copy lives in unmanaged memory, so later changes to the caller's struct do not
            // reach it.
            var ret = Marshal.AllocHGlobal(sizeof(OutprocLoader.__Internal));
            *(OutprocLoader.__Internal*) ret = native;
            return ret.ToPointer();
        }

        private OutprocLoader(OutprocLoader.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Indexer assignment replaces any wrapper already stored for this address rather than
            // throwing.
            NativeToManagedMap[__Instance] = this;
        }

        private protected OutprocLoader(void* native, bool skipVTables = false)
        {
            // With a null pointer __Instance stays IntPtr.Zero, so all such wrappers compare
            // equal.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
        }

        public static bool operator==(OutprocLoader obj1, OutprocLoader obj2)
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

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(OutprocLoader obj1, OutprocLoader obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var other = obj as OutprocLoader;
            // The as cast yields null for other types, which makes Equals false before pointer
            // comparison.
            return other != null && other == this;
        }

        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OutprocLoader>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, OutprocLoader>();
    }
}
