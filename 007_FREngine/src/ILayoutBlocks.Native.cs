/*
 * Supplies the native layout and constructors behind the block collection. A wrapper can be made
 * over an existing native pointer. Alternatively, a fresh native object can be allocated,
 * registered in NativeToManagedMap so native calls can be matched to their managed owner, and
 * given the managed table.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

#pragma warning disable CS1591
#pragma warning disable CS0108
#nullable disable
#nullable disable

namespace FREngine
{
    public unsafe partial class ILayoutBlocks : IEnumerable, IDisposable
    {
        /// <summary>
        /// Eight bytes holding only the table pointer, which is all SetupVTables reads and
        /// rewrites.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal new struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILayoutBlocks@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILayoutBlocks@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Wraps an existing native object rather than allocating one.
        /// </summary>
        internal static new ILayoutBlocks __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ILayoutBlocksInternal(native.ToPointer(), skipVTables);
        }
        
        internal static new ILayoutBlocks __CreateInstance(FREngine.ILayoutBlocks.__Internal native, bool skipVTables = false)
        {
            return new ILayoutBlocksInternal(native, skipVTables);
        }
        
        private protected ILayoutBlocks(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // With a null pointer the constructor stops here, leaving __Instance and
            // __OriginalVTables unset, so the allocating constructors can fill them in afterwards.
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the current table here makes any later SetupVTables call return at once,
            // so a wrapped object's table is never replaced.
            __OriginalVTables = new void*[]{ ((void**) __Instance)[0] };
        }
        
        private protected ILayoutBlocks()
            : this((void*) null)
        {
            // Allocates the eight-byte native object, marks it owned by this wrapper, and maps its
            // address back to this object before the table is installed.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ILayoutBlocks.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ILayoutBlocks");
        }
        
        private protected ILayoutBlocks(global::FREngine.ILayoutBlocks _0)
            : this((void*) null)
        {
            // The argument stands for a C++ reference, so null is refused.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ILayoutBlocks.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ILayoutBlocks.__Internal*) __Instance) = *((ILayoutBlocks.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ILayoutBlocks");
        }

    }
}

#pragma warning restore CS1591
#pragma warning restore CS0108
