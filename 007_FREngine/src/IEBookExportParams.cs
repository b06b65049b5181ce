/*
 * Wraps a native e-book export-settings object in an abstract managed class whose public
 * properties forward to abstract Get/Put methods that subclasses implement. An instance either
 * wraps an existing native pointer and records its vtable, or allocates its own 8-byte block,
 * registers itself in NativeToManagedMap and calls SetupVTables. SetupVTables builds, once per
 * process, a 23-slot table: the first seven entries are copied from the instance's current table
 * and the other sixteen point at thunks for the static hook methods. It then points the instance
 * at that table. Equality and hashing go by native address, so two wrappers of one pointer compare
 * equal.
 */
#pragma warning disable CS1591
#pragma warning disable CS0419
#pragma warning disable CS1574

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    public unsafe abstract partial class IEBookExportParams : IDisposable
    {
        /// <summary>
        /// The native layout is a single 8-byte field at offset 0, which is why the allocating
        /// constructors request exactly 8 bytes from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// SetupVTables overwrites this field with the shared managed table, and the previous
            /// value is kept in __OriginalVTables.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds to an export of the FREngine library with the Cdecl convention; it takes the
            /// instance memory as __instance and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEBookExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same binding style as ctor, with a second pointer _0 passed after the instance
            /// memory.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEBookExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; it stays zero when the pointer constructor receives null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all instances and threads and keyed by native address. Only the two allocating
        /// constructors add entries, so a wrapper built from an existing pointer cannot be found
        /// here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEBookExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEBookExportParams>();
        /// <summary>
        /// Holds the vtable pointer the instance had before it was redirected. A non-null value
        /// also makes SetupVTables return at once, so the table is swapped at most once per
        /// instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// Set to true only by the constructors that allocate __Instance themselves with
        /// AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        #region Managed Delegate Virtual Hooks

        /// <summary>
        /// Each hook delegate lives in a static field so the garbage collector keeps it reachable
        /// while native code holds the function pointer made from it in SetupVTables.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Returns 0 as the call's int result. Its thunk is _Thunks[0], placed at byte offset 56 of
        /// the managed table.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        
        /// <summary>
        /// Path is declared as a managed string, so the delegate type named charPtr decides how the
        /// native text is marshalled.
        /// </summary>
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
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
        /// HGlobal arrives as a 64-bit long, matching the long parameter of LoadFromMemory.
        /// </summary>
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr _GetFontFormattingModeDelegateInstance;
        
        /// <summary>
        /// Result is a raw enum pointer in the native call shape; this hook is _Thunks[6], at table
        /// offset 56 + 8·6 = 104.
        /// </summary>
        private static int _GetFontFormattingModeDelegateHook(global::System.IntPtr __instance, global::FREngine.FontFormattingModeEnum* Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum _PutFontFormattingModeDelegateInstance;
        
        private static int _PutFontFormattingModeDelegateHook(global::System.IntPtr __instance, global::FREngine.FontFormattingModeEnum Value)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetTreatFirstPageAsCoverDelegateInstance;
        
        /// <summary>
        /// The native bool out-value is exposed as ref bool; the hook writes nothing to it.
        /// </summary>
        private static int _GetTreatFirstPageAsCoverDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutTreatFirstPageAsCoverDelegateInstance;
        
        private static int _PutTreatFirstPageAsCoverDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetMetaDataWritingParamsDelegateInstance;
        
        private static int _GetMetaDataWritingParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetPictureExportParamsDelegateInstance;
        
        private static int _GetPictureExportParamsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_boolPtr _GetWritePicturesDelegateInstance;
        
        private static int _GetWritePicturesDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_bool _PutWritePicturesDelegateInstance;
        
        private static int _PutWritePicturesDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _SaveToXMLDelegateInstance;
        
        private static int _SaveToXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _LoadFromXMLDelegateInstance;
        
        private static int _LoadFromXMLDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }
        
        #endregion

        /// <summary>
        /// Wraps an existing native pointer in IEBookExportParamsInternal, the non-abstract type
        /// returned when the abstract class itself cannot be instantiated.
        /// </summary>
        internal static IEBookExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IEBookExportParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native struct by value.
        /// </summary>
        internal static IEBookExportParams __CreateInstance(IEBookExportParams.__Internal native, bool skipVTables = false)
        {
            return new IEBookExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// A single managed table shared by every instance, built from whichever instance first
        /// gets past the early returns in SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Sixteen native-callable pointers; entry i is written to table slot 7 + i.
        /// </summary>
        private unsafe static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// With null, it returns leaving __Instance zero and nothing recorded. Otherwise it stores
        /// the pointer and reads its first 8 bytes as the original table. SetupVTables is not
        /// called here, so the native table stays in place.
        /// </summary>
        private protected unsafe IEBookExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
                __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        /// <summary>
        /// Registration comes before SetupVTables, so the map already holds this wrapper when its
        /// table is swapped.
        /// </summary>
        private protected unsafe IEBookExportParams()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // When the runtime type's full name equals the string shown, only the original table
            // is recorded and no thunks are installed.
            SetupVTables(GetType().FullName == "FREngine.IEBookExportParams");
        }

        /// <summary>
        /// The null check happens before allocation and registration, so a null _0 throws
        /// ArgumentNullException without leaving an allocated, registered block behind.
        /// </summary>
        private protected unsafe IEBookExportParams(global::FREngine.IEBookExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IEBookExportParams.__Internal*) __Instance) = *((IEBookExportParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IEBookExportParams");
        }

        /// <summary>
        /// Forwards to Dispose(bool) with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// The sixteen abstract members, in declaration order, line up with hooks and _Thunks
        /// indices 0 to 15 in SetupVTables.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();

        public abstract void CopyFrom(global::FREngine.EBookExportParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract global::FREngine.IHandle SaveToMemory();

        public abstract void LoadFromMemory(long HGlobal);

        public abstract global::FREngine.FontFormattingModeEnum GetFontFormattingMode();

        public abstract void PutFontFormattingMode(global::FREngine.FontFormattingModeEnum Value);

        public abstract bool GetTreatFirstPageAsCover();

        public abstract void PutTreatFirstPageAsCover(bool Value);

        public abstract global::FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams();

        public abstract global::FREngine.PictureExportParams GetPictureExportParams();

        public abstract bool GetWritePictures();

        public abstract void PutWritePictures(bool Value);

        public abstract void SaveToXML(string Path);

        public abstract void LoadFromXML(string Path);

        /// <summary>
        /// Has no setter and calls GetApplication on every read without caching the result.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Both accessors call straight through to the subclass's Get/Put pair, so any validation
        /// lives in the subclass.
        /// </summary>
        public global::FREngine.FontFormattingModeEnum FontFormattingMode
        {
            get
            {
                return GetFontFormattingMode();
            }

            set
            {
                PutFontFormattingMode(value);
            }
        }

        public bool TreatFirstPageAsCover
        {
            get
            {
                return GetTreatFirstPageAsCover();
            }

            set
            {
                PutTreatFirstPageAsCover(value);
            }
        }

        /// <summary>
        /// Read-only; it returns whatever object the subclass's GetMetaDataWritingParams gives back
        /// on each access.
        /// </summary>
        public global::FREngine.DocumentContentInfoWritingParams MetaDataWritingParams
        {
            get
            {
                return GetMetaDataWritingParams();
            }
        }

        public global::FREngine.PictureExportParams PictureExportParams
        {
            get
            {
                return GetPictureExportParams();
            }
        }

        public bool WritePictures
        {
            get
            {
                return GetWritePictures();
            }

            set
            {
                PutWritePictures(value);
            }
        }

        /// <summary>
        /// Order matters: the original pointer is recorded first, then thunks and the shared table
        /// are built if missing, and finally the instance's first 8 bytes are pointed at the shared
        /// table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            // A second call on the same instance does nothing, so neither the original nor the
            // current table pointer changes.
            if (__OriginalVTables != null)
                return;
            // Saved before anything is overwritten, so __OriginalVTables[0] is always the pre-swap
            // pointer.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
            if (destructorOnly)
                return;
            // Built once per process. Using += on a null delegate field yields a delegate for the
            // hook alone.
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                // Sixteen entries, one per abstract method and hook, in the same order.
                _Thunks = new void*[16];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetFontFormattingModeDelegateInstance += _GetFontFormattingModeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetFontFormattingModeDelegateInstance).ToPointer();
                _PutFontFormattingModeDelegateInstance += _PutFontFormattingModeDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutFontFormattingModeDelegateInstance).ToPointer();
                _GetTreatFirstPageAsCoverDelegateInstance += _GetTreatFirstPageAsCoverDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetTreatFirstPageAsCoverDelegateInstance).ToPointer();
                _PutTreatFirstPageAsCoverDelegateInstance += _PutTreatFirstPageAsCoverDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutTreatFirstPageAsCoverDelegateInstance).ToPointer();
                _GetMetaDataWritingParamsDelegateInstance += _GetMetaDataWritingParamsDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetMetaDataWritingParamsDelegateInstance).ToPointer();
                _GetPictureExportParamsDelegateInstance += _GetPictureExportParamsDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetPictureExportParamsDelegateInstance).ToPointer();
                _GetWritePicturesDelegateInstance += _GetWritePicturesDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetWritePicturesDelegateInstance).ToPointer();
                _PutWritePicturesDelegateInstance += _PutWritePicturesDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutWritePicturesDelegateInstance).ToPointer();
                _SaveToXMLDelegateInstance += _SaveToXMLDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_SaveToXMLDelegateInstance).ToPointer();
                _LoadFromXMLDelegateInstance += _LoadFromXMLDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_LoadFromXMLDelegateInstance).ToPointer();
            }

            // 184 bytes is 23 pointers of 8 bytes. Offsets 0 to 48 (seven slots) are copied from
            // the table the instance currently points to, and offsets 56 to 176 receive _Thunks[0]
            // to _Thunks[15], so thunk i lands at 56 + 8·i. After this block, every instance is
            // pointed at the shared table, including instances that arrive once the table already
            // exists.
            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The block is allocated once and kept in the static array, so it outlives every
                // instance that points at it.
                var vfptr0 = Marshal.AllocHGlobal(184);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new global::System.IntPtr(*(void**)__Instance) + 48);
                *(void**)(vfptr0 + 56) = (void*)_Thunks[0];
                *(void**)(vfptr0 + 64) = (void*)_Thunks[1];
                *(void**)(vfptr0 + 72) = (void*)_Thunks[2];
                *(void**)(vfptr0 + 80) = (void*)_Thunks[3];
                *(void**)(vfptr0 + 88) = (void*)_Thunks[4];
                *(void**)(vfptr0 + 96) = (void*)_Thunks[5];
                *(void**)(vfptr0 + 104) = (void*)_Thunks[6];
                *(void**)(vfptr0 + 112) = (void*)_Thunks[7];
                *(void**)(vfptr0 + 120) = (void*)_Thunks[8];
                *(void**)(vfptr0 + 128) = (void*)_Thunks[9];
                *(void**)(vfptr0 + 136) = (void*)_Thunks[10];
                *(void**)(vfptr0 + 144) = (void*)_Thunks[11];
                *(void**)(vfptr0 + 152) = (void*)_Thunks[12];
                *(void**)(vfptr0 + 160) = (void*)_Thunks[13];
                *(void**)(vfptr0 + 168) = (void*)_Thunks[14];
                *(void**)(vfptr0 + 176) = (void*)_Thunks[15];
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is unequal; otherwise two wrappers are equal
        /// when they hold the same native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IEBookExportParams obj1, IEBookExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IEBookExportParams obj1, IEBookExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IEBookExportParams yields false; otherwise it uses the address
        /// comparison of operator ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            var __obj = obj as IEBookExportParams;
            return __obj != null && __obj == this;
        }

        /// <summary>
        /// Hashing the native address keeps GetHashCode consistent with ==, so wrappers of one
        /// pointer hash alike in dictionaries.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
