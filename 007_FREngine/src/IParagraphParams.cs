/*
 * Wraps a native paragraph-formatting object by holding its address. Each setting (reading
 * direction, alignment, left, right and first-line indents, space before and after, line spacing,
 * background colour) is a property that forwards to an abstract Get/Put pair a subclass
 * implements, alongside copy, file and memory save/load operations. A wrapper either adopts an
 * existing native pointer, or allocates its own 8-byte block, registers it in a static
 * address-to-wrapper map and patches its table pointer. The patch builds 24 function pointers from
 * static delegates and a shared 31-slot table, once per process, and every allocating instance is
 * pointed at that table. Equality and hashing go by native address, not by wrapper identity.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// This class represents all of the formatting that may be applied to a paragraph.
    /// </summary>
    public unsafe abstract partial class IParagraphParams : System.IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The whole native layout is this one pointer at offset 0, the table pointer that
            /// SetupVTables reads and then overwrites; Size = 8 is also the number of bytes the
            /// allocating constructors request.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

        // Constructors
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Unlike ctor, this one also takes a second pointer, _0, as its source.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; equality, hashing and the table patch all work from it,
        /// and only this class and its subclasses can reassign it.
        /// </summary>
        internal System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Static map from native address to wrapper, shared by all instances; the two allocating
        /// constructors add entries to it, and being concurrent it tolerates registration from
        /// several threads at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParagraphParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IParagraphParams>();
        /// <summary>
        /// Holds the table pointer the instance had before patching; a non-null value makes
        /// SetupVTables return at once, which is how wrappers built over an existing pointer keep
        /// their native table untouched.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set to true only by the two allocating constructors, whose block comes from
        /// AllocHGlobal; the adopting constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Builds a concrete IParagraphParamsInternal over the given native address and passes
        /// skipVTables through.
        /// </summary>
        internal static global::FREngine.IParagraphParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native struct by value.
        /// </summary>
        internal static global::FREngine.IParagraphParams __CreateInstance(global::FREngine.IParagraphParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: a null pointer returns early, leaving __Instance at IntPtr.Zero
        /// and __OriginalVTables null.
        /// </summary>
        private protected IParagraphParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Records the object's current table pointer (its first word), so a later SetupVTables
            // call on this wrapper does nothing.
            __OriginalVTables = new void*[]{*(void**) ((IntPtr) native + 0)};
        }

        /// <summary>
        /// Allocating constructor: gets an 8-byte unmanaged block (AllocHGlobal throws
        /// OutOfMemoryException on failure), takes ownership, registers it in the map and then
        /// patches it. destructorOnly is true only when the runtime type's full name is exactly
        /// FREngine.IParagraphParams, so any subclass with another name gets the full managed
        /// table.
        /// </summary>
        private protected IParagraphParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IParagraphParams");
        }

        /// <summary>
        /// Throws ArgumentNullException when the source is null, then allocates, takes ownership
        /// and registers exactly like the parameterless constructor.
        /// </summary>
        private protected IParagraphParams(global::FREngine.IParagraphParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IParagraphParams.__Internal*) __Instance) = *((IParagraphParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParagraphParams");
        }

        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Application is read-only, and every property below has the same shape: the getter and
        /// setter only call the matching abstract Get/Put method, so any validation, units or
        /// caching belong to the subclass.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract bool GetIsRightToLeft();

        public abstract void PutIsRightToLeft(bool Value);

        public bool IsRightToLeft
        {
            get
            {
                return GetIsRightToLeft();
            }

            set
            {
                PutIsRightToLeft(value);
            }
        }

        public abstract global::FREngine.ParagraphAlignmentEnum GetParagraphAlignment();

        public abstract void PutParagraphAlignment(global::FREngine.ParagraphAlignmentEnum Value);

        public global::FREngine.ParagraphAlignmentEnum ParagraphAlignment
        {
            get
            {
                return GetParagraphAlignment();
            }

            set
            {
                PutParagraphAlignment(value);
            }
        }

        /// <summary>
        /// Indents, spacing, line spacing and background colour are plain int values passed through
        /// unchanged; no range is checked at this level.
        /// </summary>
        public abstract int GetLeftIndent();

        public abstract void PutLeftIndent(int Value);

        public int LeftIndent
        {
            get
            {
                return GetLeftIndent();
            }

            set
            {
                PutLeftIndent(value);
            }
        }

        public abstract int GetRightIndent();

        public abstract void PutRightIndent(int Value);

        public int RightIndent
        {
            get
            {
                return GetRightIndent();
            }

            set
            {
                PutRightIndent(value);
            }
        }

        public abstract int GetSpaceBefore();

        public abstract void PutSpaceBefore(int Value);

        public int SpaceBefore
        {
            get
            {
                return GetSpaceBefore();
            }

            set
            {
                PutSpaceBefore(value);
            }
        }

        public abstract int GetSpaceAfter();

        public abstract void PutSpaceAfter(int Value);

        public int SpaceAfter
        {
            get
            {
                return GetSpaceAfter();
            }

            set
            {
                PutSpaceAfter(value);
            }
        }

        public abstract int GetFirstLineIndent();

        public abstract void PutFirstLineIndent(int Value);

        public int FirstLineIndent
        {
            get
            {
                return GetFirstLineIndent();
            }

            set
            {
                PutFirstLineIndent(value);
            }
        }

        public abstract int GetLineSpacing();

        public abstract void PutLineSpacing(int Value);

        public int LineSpacing
        {
            get
            {
                return GetLineSpacing();
            }

            set
            {
                PutLineSpacing(value);
            }
        }

        public abstract int GetBackgroundColor();

        public abstract void PutBackgroundColor(int Value);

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

        /// <summary>
        /// CopyFrom takes the concrete ParagraphParams type rather than this abstract one.
        /// </summary>
        public abstract void CopyFrom(global::FREngine.ParagraphParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        /// <summary>
        /// Saving to memory yields an IHandle, while loading takes the memory as a raw long named
        /// HGlobal; turning one into the other is up to the caller.
        /// </summary>
        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true; being virtual, it
        /// lets a subclass replace the whole path.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each pair below is a static delegate field and the static hook it wraps. The field keeps
        /// the delegate reachable for the life of the process, which the runtime requires so that
        /// the function pointer taken from it in SetupVTables stays callable from native code.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook takes the native instance address first and then its slot's own argument, and
        /// returns 0 without using either.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetIsRightToLeftDelegateInstance;

        private static int _GetIsRightToLeftDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutIsRightToLeftDelegateInstance;

        private static int _PutIsRightToLeftDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// The alignment getter's hook receives a typed enum pointer rather than an IntPtr, so its
        /// delegate type is specific to ParagraphAlignmentEnum.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnumPtr _GetParagraphAlignmentDelegateInstance;

        private static int _GetParagraphAlignmentDelegateHook(global::System.IntPtr __instance, global::FREngine.ParagraphAlignmentEnum* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnum _PutParagraphAlignmentDelegateInstance;

        private static int _PutParagraphAlignmentDelegateHook(global::System.IntPtr __instance, global::FREngine.ParagraphAlignmentEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// The int getters share one delegate type, Func_int_IntPtr_intPtr, and the int setters
        /// share Func_int_IntPtr_int, but each slot still has its own field and its own function
        /// pointer.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLeftIndentDelegateInstance;

        private static int _GetLeftIndentDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutLeftIndentDelegateInstance;

        private static int _PutLeftIndentDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetRightIndentDelegateInstance;

        private static int _GetRightIndentDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutRightIndentDelegateInstance;

        private static int _PutRightIndentDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetSpaceBeforeDelegateInstance;

        private static int _GetSpaceBeforeDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutSpaceBeforeDelegateInstance;

        private static int _PutSpaceBeforeDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetSpaceAfterDelegateInstance;

        private static int _GetSpaceAfterDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutSpaceAfterDelegateInstance;

        private static int _PutSpaceAfterDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetFirstLineIndentDelegateInstance;

        private static int _GetFirstLineIndentDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutFirstLineIndentDelegateInstance;

        private static int _PutFirstLineIndentDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetLineSpacingDelegateInstance;

        private static int _GetLineSpacingDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutLineSpacingDelegateInstance;

        private static int _PutLineSpacingDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetBackgroundColorDelegateInstance;

        private static int _GetBackgroundColorDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_int _PutBackgroundColorDelegateInstance;

        private static int _PutBackgroundColorDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        /// <summary>
        /// The source arrives as a bare native address, not a managed wrapper.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// Path is marshalled as LPStr, a null-terminated ANSI string, to match the char-pointer
        /// delegate type.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string Path)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, [MarshalAs(UnmanagedType.LPStr)] string Path)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static global::FREngine.Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// HGlobal arrives as a 64-bit value, the same width as the 8-byte slots this table is laid
        /// out with.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so the thunks and the managed table are built by the first
        /// instance that reaches SetupVTables and are then shared by every later one.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Steps, in order: return if a table is already recorded; record the current one; stop
        /// there when destructorOnly is set; otherwise build the thunks and the shared table if
        /// they are absent, and point the instance at the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Blocks a second patch of the same instance and any patch of wrappers made by the
            // adopting constructor, which has already set this field.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) ((IntPtr) (void*) __Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Thunk order fixes slot order: thunk i lands at byte offset 56 + 8 * i, so
            // GetApplication fills slot 7 (offset 56) and LoadFromMemory fills slot 30 (offset
            // 240).
            if (_Thunks == null)
            {
                _Thunks = new void*[24];
                // Adding to a null delegate field just stores the hook, so each field ends up
                // holding exactly that one method.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetIsRightToLeftDelegateInstance += _GetIsRightToLeftDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetIsRightToLeftDelegateInstance).ToPointer();
                _PutIsRightToLeftDelegateInstance += _PutIsRightToLeftDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutIsRightToLeftDelegateInstance).ToPointer();
                _GetParagraphAlignmentDelegateInstance += _GetParagraphAlignmentDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetParagraphAlignmentDelegateInstance).ToPointer();
                _PutParagraphAlignmentDelegateInstance += _PutParagraphAlignmentDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutParagraphAlignmentDelegateInstance).ToPointer();
                _GetLeftIndentDelegateInstance += _GetLeftIndentDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetLeftIndentDelegateInstance).ToPointer();
                _PutLeftIndentDelegateInstance += _PutLeftIndentDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutLeftIndentDelegateInstance).ToPointer();
                _GetRightIndentDelegateInstance += _GetRightIndentDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetRightIndentDelegateInstance).ToPointer();
                _PutRightIndentDelegateInstance += _PutRightIndentDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutRightIndentDelegateInstance).ToPointer();
                _GetSpaceBeforeDelegateInstance += _GetSpaceBeforeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetSpaceBeforeDelegateInstance).ToPointer();
                _PutSpaceBeforeDelegateInstance += _PutSpaceBeforeDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutSpaceBeforeDelegateInstance).ToPointer();
                _GetSpaceAfterDelegateInstance += _GetSpaceAfterDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetSpaceAfterDelegateInstance).ToPointer();
                _PutSpaceAfterDelegateInstance += _PutSpaceAfterDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutSpaceAfterDelegateInstance).ToPointer();
                _GetFirstLineIndentDelegateInstance += _GetFirstLineIndentDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetFirstLineIndentDelegateInstance).ToPointer();
                _PutFirstLineIndentDelegateInstance += _PutFirstLineIndentDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutFirstLineIndentDelegateInstance).ToPointer();
                _GetLineSpacingDelegateInstance += _GetLineSpacingDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetLineSpacingDelegateInstance).ToPointer();
                _PutLineSpacingDelegateInstance += _PutLineSpacingDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutLineSpacingDelegateInstance).ToPointer();
                _GetBackgroundColorDelegateInstance += _GetBackgroundColorDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetBackgroundColorDelegateInstance).ToPointer();
                _PutBackgroundColorDelegateInstance += _PutBackgroundColorDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutBackgroundColorDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
            }
            // Built only once, from the table of whichever instance gets here first; later
            // instances reuse it, and their own first seven slots are never read.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 248 bytes hold 31 eight-byte slots. Offsets 0 to 48 (seven slots) are copied
                // from the instance's current table, and offsets 56 to 240 (24 slots) get the
                // thunks; for example, thunk 23 goes to 56 + 8 * 23 = 240 and ends exactly at byte
                // 248. Once the table is filled, the instance's first word is pointed at it, so
                // all patched instances share this one table.
                var vfptr0 = Marshal.AllocHGlobal(248);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(IntPtr*) (vfptr0 + 0 + 0) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 0);
                *(IntPtr*) (vfptr0 + 0 + 8) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 8);
                *(IntPtr*) (vfptr0 + 0 + 16) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 16);
                *(IntPtr*) (vfptr0 + 0 + 24) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 24);
                *(IntPtr*) (vfptr0 + 0 + 32) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 32);
                *(IntPtr*) (vfptr0 + 0 + 40) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 40);
                *(IntPtr*) (vfptr0 + 0 + 48) = *(IntPtr*) (*(IntPtr*) ((IntPtr) (void*) __Instance + 0) + 0 + 48);
                *(IntPtr*) (vfptr0 + 0 + 56) = (IntPtr) _Thunks[0];
                *(IntPtr*) (vfptr0 + 0 + 64) = (IntPtr) _Thunks[1];
                *(IntPtr*) (vfptr0 + 0 + 72) = (IntPtr) _Thunks[2];
                *(IntPtr*) (vfptr0 + 0 + 80) = (IntPtr) _Thunks[3];
                *(IntPtr*) (vfptr0 + 0 + 88) = (IntPtr) _Thunks[4];
                *(IntPtr*) (vfptr0 + 0 + 96) = (IntPtr) _Thunks[5];
                *(IntPtr*) (vfptr0 + 0 + 104) = (IntPtr) _Thunks[6];
                *(IntPtr*) (vfptr0 + 0 + 112) = (IntPtr) _Thunks[7];
                *(IntPtr*) (vfptr0 + 0 + 120) = (IntPtr) _Thunks[8];
                *(IntPtr*) (vfptr0 + 0 + 128) = (IntPtr) _Thunks[9];
                *(IntPtr*) (vfptr0 + 0 + 136) = (IntPtr) _Thunks[10];
                *(IntPtr*) (vfptr0 + 0 + 144) = (IntPtr) _Thunks[11];
                *(IntPtr*) (vfptr0 + 0 + 152) = (IntPtr) _Thunks[12];
                *(IntPtr*) (vfptr0 + 0 + 160) = (IntPtr) _Thunks[13];
                *(IntPtr*) (vfptr0 + 0 + 168) = (IntPtr) _Thunks[14];
                *(IntPtr*) (vfptr0 + 0 + 176) = (IntPtr) _Thunks[15];
                *(IntPtr*) (vfptr0 + 0 + 184) = (IntPtr) _Thunks[16];
                *(IntPtr*) (vfptr0 + 0 + 192) = (IntPtr) _Thunks[17];
                *(IntPtr*) (vfptr0 + 0 + 200) = (IntPtr) _Thunks[18];
                *(IntPtr*) (vfptr0 + 0 + 208) = (IntPtr) _Thunks[19];
                *(IntPtr*) (vfptr0 + 0 + 216) = (IntPtr) _Thunks[20];
                *(IntPtr*) (vfptr0 + 0 + 224) = (IntPtr) _Thunks[21];
                *(IntPtr*) (vfptr0 + 0 + 232) = (IntPtr) _Thunks[22];
                *(IntPtr*) (vfptr0 + 0 + 240) = (IntPtr) _Thunks[23];
            }
            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Null-aware comparison by native address: two nulls are equal, one null is not, and two
        /// different wrapper objects over the same address are equal.
        /// </summary>
        public static bool operator ==(global::FREngine.IParagraphParams obj1, global::FREngine.IParagraphParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(global::FREngine.IParagraphParams obj1, global::FREngine.IParagraphParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for any object that is not an IParagraphParams; otherwise
        /// defers to ==, and so to the address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as global::FREngine.IParagraphParams;
            return !ReferenceEquals(other, null) && other == this;
        }

        /// <summary>
        /// Hashes the address so that wrappers equal under == hash alike; for the same reason,
        /// __Instance must not change while the wrapper is a key in a hash-based collection.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
