/*
 * Wraps a native table-analysis settings object in an abstract managed class. Its public
 * properties only forward to abstract Get/Put methods that a subclass implements. A wrapper is
 * built in one of two ways. It can sit over an existing native pointer, in which case it records
 * that object's table pointer and leaves the table alone. Or it can allocate its own 8-byte native
 * block, register it in NativeToManagedMap and call SetupVTables from the companion partial file.
 * Equality and hashing, defined in that file, go by the native address in __Instance.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Collections.Concurrent;
    using System.Security;

    public unsafe abstract partial class ITableAnalysisParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes holding only a table pointer at offset 0.
        /// This is why the allocating constructors request sizeof(__Internal) and why SetupVTables
        /// reads and writes offset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds an export of the FREngine library with the Cdecl convention; it takes the
            /// instance address and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITableAnalysisParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Bound like ctor, but it also passes the address of a second object, _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITableAnalysisParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance,
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; it stays zero when the pointer constructor receives null,
        /// and it is the only value that ==, Equals and GetHashCode look at.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// One map per class, shared by all instances. Only the two allocating constructors add
        /// entries, keyed by the block they allocated; the pointer constructor adds nothing.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITableAnalysisParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, ITableAnalysisParams>();
        /// <summary>
        /// Holds the table pointer the object had before patching; SetupVTables treats any non-null
        /// value as already set up and returns at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated their native block with Marshal.AllocHGlobal,
        /// false for wrappers over a pointer passed in.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// The public properties below call these methods, and the thunk indexes in SetupVTables
        /// follow this declaration order, from GetApplication at 0 to PutDetectCellsInversion at
        /// 13.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();
        public abstract bool GetSingleLinePerCell();
        public abstract void PutSingleLinePerCell(bool Value);
        public abstract bool GetSplitOnlyBySeparators();
        public abstract void PutSplitOnlyBySeparators(bool Value);
        public abstract void CopyFrom(FREngine.TableAnalysisParams From);
        public abstract void SaveToFile(string Path);
        public abstract void LoadFromFile(string Path);
        public abstract FREngine.IHandle SaveToMemory();
        public abstract void LoadFromMemory(long HGlobal);
        public abstract bool GetDetectCellsOrientation();
        public abstract void PutDetectCellsOrientation(bool Value);
        public abstract bool GetDetectCellsInversion();
        public abstract void PutDetectCellsInversion(bool Value);

        /// <summary>
        /// Both overloads hand construction to ITableAnalysisParamsInternal; one takes a raw
        /// address, the other the 8-byte layout struct by value.
        /// </summary>
        internal static ITableAnalysisParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITableAnalysisParamsInternal((void*) native, skipVTables);
        }

        internal static ITableAnalysisParams __CreateInstance(ITableAnalysisParams.__Internal native, bool skipVTables = false)
        {
            return new ITableAnalysisParamsInternal(native, skipVTables);
        }

        private protected ITableAnalysisParams(void* native, bool skipVTables = false)
        {
            // On null, __Instance stays zero and __OriginalVTables stays null, so this wrapper
            // compares equal to any other wrapper whose address is also zero.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Records the current table pointer; because __OriginalVTables is now non-null, a
            // later SetupVTables call on this wrapper returns without patching.
            __OriginalVTables = new void*[]{ *(void**) ((IntPtr) native + 0) };

        }

        private protected ITableAnalysisParams()
        {
            // Allocates just the 8-byte layout and adds it to the map before SetupVTables runs, so
            // the address is registered while the table is being replaced.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITableAnalysisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The argument is true only when the runtime type is exactly
            // FREngine.ITableAnalysisParams; for any subclass it is false and the managed table is
            // installed.
            SetupVTables(GetType().FullName == "FREngine.ITableAnalysisParams");
        }

        private protected ITableAnalysisParams(FREngine.ITableAnalysisParams _0)
        {
            // Throws ArgumentNullException for a null source before the block below is allocated
            // and added to the map.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ITableAnalysisParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITableAnalysisParams.__Internal*) __Instance) = *((ITableAnalysisParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITableAnalysisParams");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each property below calls its Get method on every read and its Put method on every
        /// write; nothing is cached in this class.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public bool SingleLinePerCell
        {
            get
            {
                return GetSingleLinePerCell();
            }

            set
            {
                PutSingleLinePerCell(value);
            }
        }

        public bool SplitOnlyBySeparators
        {
            get
            {
                return GetSplitOnlyBySeparators();
            }

            set
            {
                PutSplitOnlyBySeparators(value);
            }
        }

        public bool DetectCellsOrientation
        {
            get
            {
                return GetDetectCellsOrientation();
            }

            set
            {
                PutDetectCellsOrientation(value);
            }
        }

        public bool DetectCellsInversion
        {
            get
            {
                return GetDetectCellsInversion();
            }

            set
            {
                PutDetectCellsInversion(value);
            }
        }


    }
}
