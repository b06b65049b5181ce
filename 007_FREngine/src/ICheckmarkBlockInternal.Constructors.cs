/*
 * Builds the wrapper either from a native struct value or from a raw native pointer. Both paths
 * end in the pointer constructor, which records the instance address and the vtable that every
 * call in the class goes through.
 */
namespace FREngine
{
    using __Internal = FREngine.ICheckmarkBlock.__Internal;

    internal unsafe partial class ICheckmarkBlockInternal
    {
        /// <summary>
        /// Allocates unmanaged memory holding a copy of the native value.
        /// </summary>
        private static void* __CopyValue(ICheckmarkBlock.__Internal native)
        {
            var ret = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ICheckmarkBlock.__Internal));
            *(ICheckmarkBlock.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe ICheckmarkBlockInternal(ICheckmarkBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only the struct path owns its HGlobal copy, and only that path registers itself in
            // IBlock.NativeToManagedMap under that address.
            __ownsNativeInstance = true;
            IBlock.NativeToManagedMap[__Instance] = this;
        }
        internal unsafe ICheckmarkBlockInternal(void* native, bool skipVTables = false)
            : base((void *)null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{
                (void*)(*(long*)__Instance)
            };
        }
    }
}
