/*
 * Wraps a native color-objects settings object in an abstract class. Its properties ColorHues,
 * BackgroundColor and RestoreColorObjectsAfterProcessing do no work of their own; each read or
 * write goes to a subclass's Get or Put method. A wrapper over an existing native pointer only
 * records that object's table pointer and leaves it unpatched. The allocating constructors instead
 * take an 8-byte block, register it in the shared NativeToManagedMap and call SetupVTables from
 * the companion partial file.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;

    /// <summary>
    /// <para>Contains parameters for marking the selected colors as the
    /// objects. The remaining image points are considered as a background.
    /// There exists a possibility to restore the marked objects after image
    /// processing has completed.</para>
    /// </summary>
    public unsafe abstract partial class IColorObjectsProhibitingParams : IDisposable
    {
        /// <summary>
        /// Layout of the native object as far as this wrapper uses it: one table pointer at offset
        /// 0, 8 bytes in total. SetupVTables relies on that offset.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import from the FREngine library taking the instance address and returning a
            /// pointer; cctor below also passes the address of a second object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IColorObjectsProhibitingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IColorObjectsProhibitingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address of the wrapped object; it stays zero when the pointer constructor gets
        /// null, and equality and hashing depend on it alone.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances of all subclasses; only the allocating constructors add an
        /// entry, keyed by the block they allocate.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IColorObjectsProhibitingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IColorObjectsProhibitingParams>();
        /// <summary>
        /// Non-null means the table pointer has already been recorded, and SetupVTables then
        /// returns without changing the object.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only where this wrapper allocates its own native block.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// The thunk indexes in SetupVTables follow this declaration order, from GetApplication at
        /// 0 to PutRestoreColorObjectsAfterProcessing at 6.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();
        public abstract FREngine.IIntsCollection GetColorHues();
        public abstract void PutColorHues(FREngine.IIntsCollection Value);
        public abstract int GetBackgroundColor();
        public abstract void PutBackgroundColor(int Value);
        public abstract bool GetRestoreColorObjectsAfterProcessing();
        public abstract void PutRestoreColorObjectsAfterProcessing(bool Value);

        /// <summary>
        /// Both overloads build an IColorObjectsProhibitingParamsInternal, one from a raw address
        /// and one from the layout struct.
        /// </summary>
        internal static IColorObjectsProhibitingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IColorObjectsProhibitingParamsInternal((void*) native, skipVTables);
        }

        internal static IColorObjectsProhibitingParams __CreateInstance(IColorObjectsProhibitingParams.__Internal native, bool skipVTables = false)
        {
            return new IColorObjectsProhibitingParamsInternal(native, skipVTables);
        }

        private protected IColorObjectsProhibitingParams(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance at zero and __OriginalVTables null.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Recording the table pointer here makes any later SetupVTables call on this wrapper
            // return at once, so the native table is left unpatched.
            __OriginalVTables = new void*[]{ *(void**) ((IntPtr) native + 0) };

        }

        private protected IColorObjectsProhibitingParams()
        {
            // Allocates exactly sizeof(__Internal), 8 bytes, marks it owned and adds it to the map
            // before SetupVTables reads offset 0 of it.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IColorObjectsProhibitingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // True only when the runtime type is exactly FREngine.IColorObjectsProhibitingParams;
            // subclasses pass false and get the managed table.
            SetupVTables(GetType().FullName == "FREngine.IColorObjectsProhibitingParams");
        }

        private protected IColorObjectsProhibitingParams(FREngine.IColorObjectsProhibitingParams _0)
        {
            // The null check comes before allocation and registration, so a null source throws
            // with nothing allocated or mapped.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IColorObjectsProhibitingParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IColorObjectsProhibitingParams.__Internal*) __Instance) = *((IColorObjectsProhibitingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IColorObjectsProhibitingParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// The value passes through unchanged to GetColorHues and PutColorHues.
        /// </summary>
        public FREngine.IIntsCollection ColorHues
        {
            get
            {
                return GetColorHues();
            }

            set
            {
                PutColorHues(value);
            }
        }

        /// <summary>
        /// A plain int handed unchanged to GetBackgroundColor and PutBackgroundColor.
        /// </summary>
        public int BackgroundColor
        {
            get
            {
                return GetBackgroundColor();
            }

            set
            {
                PutBackgroundColor(value);
            }
        }

        public bool RestoreColorObjectsAfterProcessing
        {
            get
            {
                return GetRestoreColorObjectsAfterProcessing();
            }

            set
            {
                PutRestoreColorObjectsAfterProcessing(value);
            }
        }


    }
}
