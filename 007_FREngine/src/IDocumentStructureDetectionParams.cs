/*
 * Wraps a native document-structure settings object in a managed abstract class. Each boolean
 * switch (running titles, footnotes, captions, columns, table of contents, overflowing paragraphs,
 * lists, headlines, separator classification) is a property that forwards to an abstract Get/Put
 * pair, which a subclass implements. A wrapper either adopts an existing native pointer or
 * allocates its own native block. An allocating wrapper registers itself in a shared
 * address-to-wrapper map and routes the block's method table through SetupVTables.
 * __CreateInstance is the factory for adopting pointers, and the persistence methods copy, save
 * and load the whole settings set.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public unsafe abstract partial class IDocumentStructureDetectionParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is one 8-byte field at offset 0, the method-table pointer that
            /// SetupVTables reads and replaces.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native entry point that runs the native constructor on the memory at __instance and
            /// returns a pointer; cdecl matches the native export.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentStructureDetectionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same pattern as ctor, with a second pointer _0 for the object to copy from.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentStructureDetectionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native address this wrapper stands for; the equality operators compare it, GetHashCode
        /// hashes it, and NativeToManagedMap is keyed by it.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and safe for concurrent writers, so code holding only a native
        /// address can find its wrapper. Only the two allocating constructors add entries.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentStructureDetectionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentStructureDetectionParams>();
        /// <summary>
        /// Holds one entry, the native method-table pointer captured before SetupVTables swaps in
        /// the managed table; a non-null value also makes SetupVTables return at once.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated __Instance itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without taking ownership or adding it to the map; a
        /// null pointer leaves __Instance zero. Because __OriginalVTables is set here, a later
        /// SetupVTables call on this wrapper returns at once.
        /// </summary>
        private protected IDocumentStructureDetectionParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((global::System.IntPtr*) __Instance)[0].ToPointer() };
        }

        /// <summary>
        /// Allocates a block the size of __Internal (8 bytes), takes ownership and registers the
        /// wrapper before installing method tables. SetupVTables gets true only when the runtime
        /// type's full name is exactly this class, which makes it stop after recording the original
        /// table.
        /// </summary>
        private protected IDocumentStructureDetectionParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentStructureDetectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDocumentStructureDetectionParams");
        }

        /// <summary>
        /// Allocates and registers the same way as the parameterless constructor, and throws
        /// ArgumentNullException when _0 is null.
        /// </summary>
        private protected IDocumentStructureDetectionParams(global::FREngine.IDocumentStructureDetectionParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentStructureDetectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr0 = _0.__Instance;
            *((IDocumentStructureDetectionParams.__Internal*) __Instance) = *((IDocumentStructureDetectionParams.__Internal*) __ptr0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentStructureDetectionParams");
        }

        /// <summary>
        /// Wraps an existing native pointer in IDocumentStructureDetectionParamsInternal, a
        /// concrete subclass, because this class is abstract.
        /// </summary>
        internal static IDocumentStructureDetectionParams __CreateInstance(global::System.IntPtr native, bool
            skipVTables = false)
        {
            return new IDocumentStructureDetectionParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Overload that takes the native struct by value instead of a pointer and hands it to the
        /// same subclass.
        /// </summary>
        internal static IDocumentStructureDetectionParams __CreateInstance(IDocumentStructureDetectionParams.__Internal native,
            bool skipVTables = false)
        {
            return new IDocumentStructureDetectionParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Forwards to the Dispose overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Takes every setting from another settings object in one call.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.DocumentStructureDetectionParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract global::FREngine.IHandle SaveToMemory();

        /// <summary>
        /// The memory block arrives as a 64-bit integer handle, not an IntPtr.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        public abstract bool GetDetectRunningTitles();

        public abstract void PutDetectRunningTitles(bool Value);

        /// <summary>
        /// None of these properties has storage of its own: reading or writing one calls its
        /// abstract Get/Put pair, so the value always comes from the subclass. For example,
        /// DetectColumns = true calls PutDetectColumns(true).
        /// </summary>
        public bool DetectRunningTitles
        {
            get
            {
                return GetDetectRunningTitles();
            }

            set
            {
                PutDetectRunningTitles(value);
            }
        }

        public abstract bool GetDetectFootnotes();

        public abstract void PutDetectFootnotes(bool Value);

        public bool DetectFootnotes
        {
            get
            {
                return GetDetectFootnotes();
            }

            set
            {
                PutDetectFootnotes(value);
            }
        }

        public abstract bool GetDetectCaptions();

        public abstract void PutDetectCaptions(bool Value);

        public bool DetectCaptions
        {
            get
            {
                return GetDetectCaptions();
            }

            set
            {
                PutDetectCaptions(value);
            }
        }

        public abstract bool GetDetectColumns();

        public abstract void PutDetectColumns(bool Value);

        public bool DetectColumns
        {
            get
            {
                return GetDetectColumns();
            }

            set
            {
                PutDetectColumns(value);
            }
        }

        public abstract bool GetDetectTableOfContents();

        public abstract void PutDetectTableOfContents(bool Value);

        public bool DetectTableOfContents
        {
            get
            {
                return GetDetectTableOfContents();
            }

            set
            {
                PutDetectTableOfContents(value);
            }
        }

        public abstract bool GetDetectOverflowingParagraphs();

        public abstract void PutDetectOverflowingParagraphs(bool Value);

        public bool DetectOverflowingParagraphs
        {
            get
            {
                return GetDetectOverflowingParagraphs();
            }

            set
            {
                PutDetectOverflowingParagraphs(value);
            }
        }

        public abstract bool GetDetectLists();

        public abstract void PutDetectLists(bool Value);

        public bool DetectLists
        {
            get
            {
                return GetDetectLists();
            }

            set
            {
                PutDetectLists(value);
            }
        }

        public abstract bool GetDetectHeadlines();

        public abstract void PutDetectHeadlines(bool Value);

        public bool DetectHeadlines
        {
            get
            {
                return GetDetectHeadlines();
            }

            set
            {
                PutDetectHeadlines(value);
            }
        }

        public abstract bool GetClassifySeparators();

        public abstract void PutClassifySeparators(bool Value);

        public bool ClassifySeparators
        {
            get
            {
                return GetClassifySeparators();
            }

            set
            {
                PutClassifySeparators(value);
            }
        }
    }
}
