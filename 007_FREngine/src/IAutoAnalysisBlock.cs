/*
 * Wraps a native auto-analysis block in a managed object. The pointer-taking constructor adopts an
 * existing native object and records its vtable pointer. The parameterless and copy constructors
 * instead allocate 8 bytes of unmanaged memory, mark it owned, register it in NativeToManagedMap
 * and install the managed vtable through SetupVTables. __CreateInstance builds the concrete
 * IAutoAnalysisBlockInternal wrapper around either a raw pointer or an __Internal value.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IAutoAnalysisBlock : FREngine.IBlock, IDisposable
    {
        /// <summary>
        /// Mirrors the native layout, which holds only the vtable pointer at offset 0; the 8-byte
        /// size is what the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAutoAnalysisBlock@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IAutoAnalysisBlock@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        internal static new IAutoAnalysisBlock __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IAutoAnalysisBlockInternal((void*) native, skipVTables);
        }

        internal static new IAutoAnalysisBlock __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IAutoAnalysisBlockInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts native memory without owning or registering it, and a null pointer leaves
        /// __Instance unset. Because the first vtable pointer is saved in __OriginalVTables here,
        /// any later SetupVTables call on this wrapper returns at once.
        /// </summary>
        private protected IAutoAnalysisBlock(void* native, bool skipVTables = false) : base(null, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(global::System.IntPtr*) (__Instance + 0) };
        }

        private protected IAutoAnalysisBlock() : this(null, false)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAutoAnalysisBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The full vtable swap runs unless the runtime type's full name is exactly
            // FREngine.IAutoAnalysisBlock, in which case only the original pointer is recorded.
            SetupVTables(GetType().FullName == "FREngine.IAutoAnalysisBlock");
        }

        private protected IAutoAnalysisBlock(global::FREngine.IAutoAnalysisBlock _0) : this(null, false)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IAutoAnalysisBlock.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IAutoAnalysisBlock.__Internal*) __Instance) = *((IAutoAnalysisBlock.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IAutoAnalysisBlock");
        }

    }
}
