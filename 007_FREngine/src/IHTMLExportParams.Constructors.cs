/*
 * Links a wrapper to native memory and creates wrappers in two ways: around an existing native
 * pointer, or over freshly allocated 8-byte storage. Wrapping only records the original table.
 * Allocating marks the memory as owned, registers it in NativeToManagedMap and then calls
 * SetupVTables.
 */
namespace FREngine
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    public unsafe partial class IHTMLExportParams : IDisposable
    {
        private protected int __PointerAdjustment;
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only when this wrapper allocated __Instance itself.
        /// </summary>
        private protected bool __ownsNativeInstance;
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Both factory overloads return an IHTMLExportParamsInternal, the derived type used for
        /// existing native objects.
        /// </summary>
        internal static IHTMLExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IHTMLExportParamsInternal((void*) native, skipVTables);
        }

        internal static IHTMLExportParams __CreateInstance(IHTMLExportParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IHTMLExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero with no table recorded. Setting
        /// __OriginalVTables here makes any later SetupVTables call return at once.
        /// </summary>
        private protected IHTMLExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ ((IntPtr*) __Instance)[0].ToPointer() };
        }

        private protected IHTMLExportParams()
        {
            // Allocates sizeof(__Internal), 8 bytes, which holds only the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHTMLExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IHTMLExportParams");
        }

        /// <summary>
        /// Rejects a null source with ArgumentNullException, because the native signature takes a
        /// C++ reference.
        /// </summary>
        private protected IHTMLExportParams(global::FREngine.IHTMLExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IHTMLExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IHTMLExportParams.__Internal*) __Instance) = *((IHTMLExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IHTMLExportParams");
        }
    }
}
