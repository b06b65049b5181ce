/*
 * Binds the class to a native object whose first word is a virtual-table pointer, so that a
 * managed subclass can stand behind that object. Constructors either wrap an existing native
 * pointer, or allocate an 8-byte block, register it in NativeToManagedMap and call SetupVTables.
 * SetupVTables saves the object's current table pointer. Once per process it builds a shared
 * 39-slot table: the first seven slots are copied from the native table, and the other 32 hold
 * function pointers for static hook delegates. It then points the object at that table. Equality
 * and hashing go by native address, and the abstract Get and Put methods are what the public
 * properties call.
 */
#pragma warning disable CA1707
#pragma warning disable CA1711
#pragma warning disable CA1716
#pragma warning disable CA2101

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public abstract unsafe partial class ITextExportParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The only field is the pointer-sized word at the start of the native object, read as
            /// the address of its virtual-function table. Size = 8 makes sizeof(__Internal) equal
            /// 8, so the allocating constructors reserve exactly this one slot.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor by its exported symbol with the Cdecl
            /// convention; the caller passes the memory to construct in as __instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// The same kind of binding for the native copy constructor: __instance is the target
            /// block and _0 is the address of the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITextExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object this wrapper stands for. It is the identity used by ==,
        /// Equals, GetHashCode and NativeToManagedMap, and it stays IntPtr.Zero when the wrapping
        /// constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps a native object that already exists, without allocating or registering it. The
        /// result is an ITextExportParamsInternal, because the abstract class cannot be
        /// instantiated itself.
        /// </summary>
        internal static ITextExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITextExportParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the native layout by value rather than by address and hands that
        /// struct copy to ITextExportParamsInternal.
        /// </summary>
        internal static ITextExportParams __CreateInstance(ITextExportParams.__Internal native, bool skipVTables = false)
        {
            return new ITextExportParamsInternal(native, skipVTables);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and keyed by native address, so a pointer coming back from
        /// native code can be mapped to its managed wrapper. Only the two allocating constructors
        /// add entries, and ConcurrentDictionary lets several threads register at the same time.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ITextExportParams> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ITextExportParams>();
        /// <summary>
        /// Holds the table pointer the native object had before SetupVTables replaced it. A
        /// non-null array also tells SetupVTables that this instance has already been handled.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the native block itself, in the two allocating
        /// constructors; wrappers built from an existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wrapping constructor: records the given address and the object's current table pointer.
        /// It neither registers the instance in NativeToManagedMap nor installs the managed table.
        /// </summary>
        private protected ITextExportParams(void* native, bool skipVTables = false)
        {
            // A null address leaves __Instance at zero and __OriginalVTables null, giving a
            // wrapper bound to no object.
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the address as the current table pointer.
            // Because the array is now non-null, a later SetupVTables call on this object would
            // return at its first check.
            __OriginalVTables = new void*[] { ((void**) __Instance.ToPointer())[0] };
        }

        /// <summary>
        /// Allocating constructor for managed subclasses: reserves sizeof(__Internal), which is 8
        /// bytes of unmanaged memory, marks the block as owned, registers it by address and then
        /// installs the managed table.
        /// </summary>
        private protected ITextExportParams()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.ITextExportParams. For any other subclass name it is false, and the full
            // managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.ITextExportParams");
        }

        /// <summary>
        /// Copy constructor: allocates and registers a new block the same way as the default
        /// constructor, and requires a non-null source, in keeping with the native reference
        /// parameter.
        /// </summary>
        private protected ITextExportParams(ITextExportParams _0)
        {
            if ((object) _0 == null)
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            *((ITextExportParams.__Internal*) __Instance) = *((ITextExportParams.__Internal*) _0.__Instance);
            SetupVTables(GetType().FullName == "FREngine.ITextExportParams");
        }

        /// <summary>
        /// Calls the bool overload with true, which is the explicit-dispose path of the standard
        /// dispose pattern.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Abstract members that a concrete subclass must supply. Their order matches _Thunks
        /// indices 0 to 31 in SetupVTables: GetApplication is 0, PutWriteRunningTitles is 18,
        /// CopyFrom is 19 and PutLayoutRetentionMode is 31. CopyFrom through LoadFromMemory,
        /// SaveToXML and LoadFromXML have no property.
        /// </summary>
        public abstract IEngine GetApplication();
        public abstract bool GetInsertEmptyLineBetweenParagraphs();
        public abstract void PutInsertEmptyLineBetweenParagraphs(bool Value);
        public abstract bool GetExportParagraphsAsOneLine();
        public abstract void PutExportParagraphsAsOneLine(bool Value);
        public abstract bool GetUsePageBreaks();
        public abstract void PutUsePageBreaks(bool Value);
        public abstract bool GetAppendToEnd();
        public abstract void PutAppendToEnd(bool Value);
        public abstract TXTExportFormatEnum GetExportFormat();
        public abstract void PutExportFormat(TXTExportFormatEnum Value);
        public abstract TextEncodingTypeEnum GetEncodingType();
        public abstract void PutEncodingType(TextEncodingTypeEnum Value);
        public abstract CodePageEnum GetCodePage();
        public abstract void PutCodePage(CodePageEnum Value);
        public abstract string GetTabSeparator();
        public abstract void PutTabSeparator(string Value);
        public abstract bool GetWriteRunningTitles();
        public abstract void PutWriteRunningTitles(bool Value);
        /// <summary>
        /// Takes the concrete TextExportParams type rather than this abstract class; the matching
        /// hook receives the source only as a raw IntPtr.
        /// </summary>
        public abstract void CopyFrom(TextExportParams From);
        public abstract void SaveToFile(string Path);
        public abstract void LoadFromFile(string Path);
        public abstract IHandle SaveToMemory();
        /// <summary>
        /// The memory handle arrives as a 64-bit integer, the same type as the long parameter of
        /// its hook.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);
        public abstract bool GetRetainLayout();
        public abstract void PutRetainLayout(bool Value);
        public abstract void SaveToXML(string Path);
        public abstract void LoadFromXML(string Path);
        public abstract bool GetWriteBomCharacter();
        public abstract void PutWriteBomCharacter(bool Value);
        public abstract TextLayoutRetentionModeEnum GetLayoutRetentionMode();
        public abstract void PutLayoutRetentionMode(TextLayoutRetentionModeEnum Value);

        /// <summary>
        /// Compares wrappers by native address rather than by managed reference. Two nulls are
        /// equal and a single null is not. Two distinct wrappers created over the same pointer p,
        /// for example both through __CreateInstance(p), are equal because both __Instance values
        /// are p.
        /// </summary>
        public static bool operator ==(ITextExportParams obj1, ITextExportParams obj2)
        {
            if ((object) obj1 == null && (object) obj2 == null)
                return true;
            // The casts to object keep these null tests from calling this operator again, which
            // would recurse without end.
            if (((object) obj1 == null) != ((object) obj2 == null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITextExportParams obj1, ITextExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any argument that is not an ITextExportParams, including null, gives false; otherwise
        /// the result comes from the address comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as ITextExportParams;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that compare equal through == also hash alike,
        /// which keeps dictionary and set lookups consistent with Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

        /// <summary>
        /// Each hook is paired with a static delegate field. SetupVTables stores the hook in that
        /// field before taking its function pointer. Because the field is static, the delegate
        /// stays reachable while native code may still call through the pointer; a collected
        /// delegate would leave a dangling entry in the table.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Hook for thunk 0, placed in table slot 7. Like every hook, it receives the native this
        /// pointer first, and its int return value goes back to the native caller as the call's
        /// result.
        /// </summary>
        static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetInsertEmptyLineBetweenParagraphsDelegateInstance;

        /// <summary>
        /// Boolean getters take their result slot by ref, so the marshalled delegate presents
        /// native code with a pointer-to-bool parameter.
        /// </summary>
        static int _GetInsertEmptyLineBetweenParagraphsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutInsertEmptyLineBetweenParagraphsDelegateInstance;

        /// <summary>
        /// Boolean setters take the value directly, so each Get and Put pair uses a different
        /// delegate shape: boolPtr for the getter and bool for the setter.
        /// </summary>
        static int _PutInsertEmptyLineBetweenParagraphsDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetExportParagraphsAsOneLineDelegateInstance;

        static int _GetExportParagraphsAsOneLineDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutExportParagraphsAsOneLineDelegateInstance;

        static int _PutExportParagraphsAsOneLineDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetUsePageBreaksDelegateInstance;

        static int _GetUsePageBreaksDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutUsePageBreaksDelegateInstance;

        static int _PutUsePageBreaksDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetAppendToEndDelegateInstance;

        static int _GetAppendToEndDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutAppendToEndDelegateInstance;

        static int _PutAppendToEndDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnumPtr _GetExportFormatDelegateInstance;

        /// <summary>
        /// Enum getters receive the result slot as a raw enum pointer rather than by ref; the enum
        /// setters below take the value itself.
        /// </summary>
        static int _GetExportFormatDelegateHook(IntPtr __instance, global::FREngine.TXTExportFormatEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnum _PutExportFormatDelegateInstance;

        static int _PutExportFormatDelegateHook(IntPtr __instance, global::FREngine.TXTExportFormatEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnumPtr _GetEncodingTypeDelegateInstance;

        static int _GetEncodingTypeDelegateHook(IntPtr __instance, global::FREngine.TextEncodingTypeEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnum _PutEncodingTypeDelegateInstance;

        static int _PutEncodingTypeDelegateHook(IntPtr __instance, global::FREngine.TextEncodingTypeEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr _GetCodePageDelegateInstance;

        static int _GetCodePageDelegateHook(IntPtr __instance, global::FREngine.CodePageEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_CodePageEnum _PutCodePageDelegateInstance;

        static int _PutCodePageDelegateHook(IntPtr __instance, global::FREngine.CodePageEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtrPtr _GetTabSeparatorDelegateInstance;

        /// <summary>
        /// These two hooks, like the path-taking hooks further down, work with managed strings, so
        /// each call through them converts between native character data and a .NET string.
        /// </summary>
        static int _GetTabSeparatorDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _PutTabSeparatorDelegateInstance;

        static int _PutTabSeparatorDelegateHook(IntPtr __instance, string Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetWriteRunningTitlesDelegateInstance;

        static int _GetWriteRunningTitlesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutWriteRunningTitlesDelegateInstance;

        static int _PutWriteRunningTitlesDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        /// <summary>
        /// Thunk 19, placed in slot 26; the source object arrives only as its native address.
        /// </summary>
        static int _CopyFromDelegateHook(IntPtr __instance, IntPtr From)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        static int _SaveToFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        static int _LoadFromFileDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        /// <summary>
        /// SaveToMemory's result slot is a plain IntPtr, the address where a handle would be
        /// stored, so it has the same delegate shape as GetApplication's hook.
        /// </summary>
        static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        /// <summary>
        /// Receives the handle as a long, the same width as the LoadFromMemory parameter.
        /// </summary>
        static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetRetainLayoutDelegateInstance;

        static int _GetRetainLayoutDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutRetainLayoutDelegateInstance;

        static int _PutRetainLayoutDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;

        /// <summary>
        /// SaveToXML and LoadFromXML share the charPtr delegate shape with SaveToFile, LoadFromFile
        /// and PutTabSeparator.
        /// </summary>
        static int _SaveToXMLDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;

        static int _LoadFromXMLDelegateHook(IntPtr __instance, string Path)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetWriteBomCharacterDelegateInstance;

        static int _GetWriteBomCharacterDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutWriteBomCharacterDelegateInstance;

        static int _PutWriteBomCharacterDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnumPtr _GetLayoutRetentionModeDelegateInstance;

        static int _GetLayoutRetentionModeDelegateHook(IntPtr __instance, global::FREngine.TextLayoutRetentionModeEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnum _PutLayoutRetentionModeDelegateInstance;

        /// <summary>
        /// The last hook, thunk 31, lands in slot 38, the final slot of the 39-slot table.
        /// </summary>
        static int _PutLayoutRetentionModeDelegateHook(IntPtr __instance, global::FREngine.TextLayoutRetentionModeEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// One shared managed table, with a single entry for the one table pointer at offset 0. The
        /// first instance that reaches SetupVTables builds it, and all later instances reuse it.
        /// </summary>
        static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 32 hook delegates, in the same order as the abstract members;
        /// filled once and shared by every instance.
        /// </summary>
        static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed table on this instance, in a fixed order: record the current table
        /// pointer, stop if only that is wanted, build the thunks once, build the 39-slot table
        /// once, then overwrite the object's table pointer. Saving must come before the overwrite,
        /// or the address of the native table would be lost.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // An instance that is already recorded is left untouched, so a second call cannot save
            // the managed table as though it were the original.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { ((void**) __Instance.ToPointer())[0] };
            // With destructorOnly, the instance keeps its native table and only the original
            // pointer is recorded.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Built on the first call only; later calls and other instances reuse the same 32
            // pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[32];
                // += on a still-null delegate field simply assigns the hook.
                // GetFunctionPointerForDelegate then yields a native-callable pointer, which stays
                // valid only while the delegate in the static field is alive.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetInsertEmptyLineBetweenParagraphsDelegateInstance += _GetInsertEmptyLineBetweenParagraphsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetInsertEmptyLineBetweenParagraphsDelegateInstance).ToPointer();
                _PutInsertEmptyLineBetweenParagraphsDelegateInstance += _PutInsertEmptyLineBetweenParagraphsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutInsertEmptyLineBetweenParagraphsDelegateInstance).ToPointer();
                _GetExportParagraphsAsOneLineDelegateInstance += _GetExportParagraphsAsOneLineDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetExportParagraphsAsOneLineDelegateInstance).ToPointer();
                _PutExportParagraphsAsOneLineDelegateInstance += _PutExportParagraphsAsOneLineDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutExportParagraphsAsOneLineDelegateInstance).ToPointer();
                _GetUsePageBreaksDelegateInstance += _GetUsePageBreaksDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetUsePageBreaksDelegateInstance).ToPointer();
                _PutUsePageBreaksDelegateInstance += _PutUsePageBreaksDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutUsePageBreaksDelegateInstance).ToPointer();
                _GetAppendToEndDelegateInstance += _GetAppendToEndDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetAppendToEndDelegateInstance).ToPointer();
                _PutAppendToEndDelegateInstance += _PutAppendToEndDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutAppendToEndDelegateInstance).ToPointer();
                _GetExportFormatDelegateInstance += _GetExportFormatDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetExportFormatDelegateInstance).ToPointer();
                _PutExportFormatDelegateInstance += _PutExportFormatDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutExportFormatDelegateInstance).ToPointer();
                _GetEncodingTypeDelegateInstance += _GetEncodingTypeDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetEncodingTypeDelegateInstance).ToPointer();
                _PutEncodingTypeDelegateInstance += _PutEncodingTypeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutEncodingTypeDelegateInstance).ToPointer();
                _GetCodePageDelegateInstance += _GetCodePageDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetCodePageDelegateInstance).ToPointer();
                _PutCodePageDelegateInstance += _PutCodePageDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutCodePageDelegateInstance).ToPointer();
                _GetTabSeparatorDelegateInstance += _GetTabSeparatorDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetTabSeparatorDelegateInstance).ToPointer();
                _PutTabSeparatorDelegateInstance += _PutTabSeparatorDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutTabSeparatorDelegateInstance).ToPointer();
                _GetWriteRunningTitlesDelegateInstance += _GetWriteRunningTitlesDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetWriteRunningTitlesDelegateInstance).ToPointer();
                _PutWriteRunningTitlesDelegateInstance += _PutWriteRunningTitlesDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutWriteRunningTitlesDelegateInstance).ToPointer();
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
                _GetRetainLayoutDelegateInstance += _GetRetainLayoutDelegateHook;
                _Thunks[24] = Marshal.GetFunctionPointerForDelegate(_GetRetainLayoutDelegateInstance).ToPointer();
                _PutRetainLayoutDelegateInstance += _PutRetainLayoutDelegateHook;
                _Thunks[25] = Marshal.GetFunctionPointerForDelegate(_PutRetainLayoutDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[26] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[27] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
                _GetWriteBomCharacterDelegateInstance += _GetWriteBomCharacterDelegateHook;
                _Thunks[28] = Marshal.GetFunctionPointerForDelegate(_GetWriteBomCharacterDelegateInstance).ToPointer();
                _PutWriteBomCharacterDelegateInstance += _PutWriteBomCharacterDelegateHook;
                _Thunks[29] = Marshal.GetFunctionPointerForDelegate(_PutWriteBomCharacterDelegateInstance).ToPointer();
                _GetLayoutRetentionModeDelegateInstance += _GetLayoutRetentionModeDelegateHook;
                _Thunks[30] = Marshal.GetFunctionPointerForDelegate(_GetLayoutRetentionModeDelegateInstance).ToPointer();
                _PutLayoutRetentionModeDelegateInstance += _PutLayoutRetentionModeDelegateHook;
                _Thunks[31] = Marshal.GetFunctionPointerForDelegate(_PutLayoutRetentionModeDelegateInstance).ToPointer();
            }

            // Built once, from whichever instance first gets here. Its first seven native slots
            // are copied, so later instances receive those same seven entries rather than their
            // own. Thunk i goes into slot i + 7: for example, _Thunks[9] for GetExportFormat goes
            // to slot 16 and _Thunks[31] to slot 38, so inserting a method shifts every later
            // slot. After the block, the object's first word is set to __ManagedVTables[0], so
            // native calls through slots 7 to 38 reach the managed hooks.
            if (__ManagedVTables == null)
            {
                // One entry, because the native layout holds a single table pointer, at offset 0.
                __ManagedVTables = new void*[1];
                // 39 slots times 8 bytes is 312 bytes: 7 copied native slots plus 32 thunk slots.
                // The 8-byte stride matches the 8-byte pointer slot in __Internal.
                var vfptr0 = Marshal.AllocHGlobal(39 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                {
                    ((void**) vfptr0)[0] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[0];
                }

                {
                    ((void**) vfptr0)[1] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[1];
                }

                {
                    ((void**) vfptr0)[2] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[2];
                }

                {
                    ((void**) vfptr0)[3] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[3];
                }

                {
                    ((void**) vfptr0)[4] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[4];
                }

                {
                    ((void**) vfptr0)[5] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[5];
                }

                {
                    ((void**) vfptr0)[6] = ((void**) ((__Internal*) __Instance.ToPointer())->vfptr_IUnknown.ToPointer())[6];
                }

                {
                    ((void**) vfptr0)[7] = _Thunks[0];
                }

                {
                    ((void**) vfptr0)[8] = _Thunks[1];
                }

                {
                    ((void**) vfptr0)[9] = _Thunks[2];
                }

                {
                    ((void**) vfptr0)[10] = _Thunks[3];
                }

                {
                    ((void**) vfptr0)[11] = _Thunks[4];
                }

                {
                    ((void**) vfptr0)[12] = _Thunks[5];
                }

                {
                    ((void**) vfptr0)[13] = _Thunks[6];
                }

                {
                    ((void**) vfptr0)[14] = _Thunks[7];
                }

                {
                    ((void**) vfptr0)[15] = _Thunks[8];
                }

                {
                    ((void**) vfptr0)[16] = _Thunks[9];
                }

                {
                    ((void**) vfptr0)[17] = _Thunks[10];
                }

                {
                    ((void**) vfptr0)[18] = _Thunks[11];
                }

                {
                    ((void**) vfptr0)[19] = _Thunks[12];
                }

                {
                    ((void**) vfptr0)[20] = _Thunks[13];
                }

                {
                    ((void**) vfptr0)[21] = _Thunks[14];
                }

                {
                    ((void**) vfptr0)[22] = _Thunks[15];
                }

                {
                    ((void**) vfptr0)[23] = _Thunks[16];
                }

                {
                    ((void**) vfptr0)[24] = _Thunks[17];
                }

                {
                    ((void**) vfptr0)[25] = _Thunks[18];
                }

                {
                    ((void**) vfptr0)[26] = _Thunks[19];
                }

                {
                    ((void**) vfptr0)[27] = _Thunks[20];
                }

                {
                    ((void**) vfptr0)[28] = _Thunks[21];
                }

                {
                    ((void**) vfptr0)[29] = _Thunks[22];
                }

                {
                    ((void**) vfptr0)[30] = _Thunks[23];
                }

                {
                    ((void**) vfptr0)[31] = _Thunks[24];
                }

                {
                    ((void**) vfptr0)[32] = _Thunks[25];
                }

                {
                    ((void**) vfptr0)[33] = _Thunks[26];
                }

                {
                    ((void**) vfptr0)[34] = _Thunks[27];
                }

                {
                    ((void**) vfptr0)[35] = _Thunks[28];
                }

                {
                    ((void**) vfptr0)[36] = _Thunks[29];
                }

                {
                    ((void**) vfptr0)[37] = _Thunks[30];
                }

                {
                    ((void**) vfptr0)[38] = _Thunks[31];
                }
            }
            ((void**) __Instance.ToPointer())[0] = __ManagedVTables[0];
            }
        }
    }
}
