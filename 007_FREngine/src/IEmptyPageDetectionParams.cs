/*
 * Wraps a native blank-page detection settings object so that managed subclasses can implement its
 * interface and native code can call into them. A wrapper either adopts an existing native pointer
 * through __CreateInstance, keeping that object's own virtual table, or allocates an 8-byte native
 * block, registers itself in NativeToManagedMap and calls SetupVTables. SetupVTables builds, once
 * per process, function pointers for static hooks and a shared 31-slot table, then writes that
 * table's address into the block's first word. The public properties are thin pairs over abstract
 * Get and Put methods, and equality compares native addresses.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe abstract partial class IEmptyPageDetectionParams : IDisposable
    {
        /// <summary>
        /// Native layout of the object: only a virtual-table pointer, so sizeof gives 8 bytes and
        /// the managed constructors allocate exactly that much.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// First word of the native object; SetupVTables reads and overwrites this slot.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Binds the native function exported under this entry point; it takes the address of
            /// the instance memory and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEmptyPageDetectionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);
            
            /// <summary>
            /// Same binding pattern as ctor, with a second pointer for the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IEmptyPageDetectionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to the managed wrapper that allocated it; shared by every instance
        /// and safe for concurrent access. Only the allocating constructors add entries, and the
        /// indexer overwrites an earlier entry for the same address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEmptyPageDetectionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IEmptyPageDetectionParams>();
        
        /// <summary>
        /// Holds the table pointer found in the native object before any replacement; a non-null
        /// value also tells SetupVTables the work is already done.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// Address of the native object; it is the identity used by ==, Equals and GetHashCode.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// True only when this wrapper allocated the native block itself; the adopting constructor
        /// leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Adopts a native object given by value as its layout struct, wrapping it in the concrete
        /// IEmptyPageDetectionParamsInternal subclass.
        /// </summary>
        internal static global::FREngine.IEmptyPageDetectionParams __CreateInstance(global::FREngine.IEmptyPageDetectionParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IEmptyPageDetectionParamsInternal(native, skipVTables);
        }
        
        /// <summary>
        /// Adopts existing native memory without allocating, without registering in
        /// NativeToManagedMap and without installing managed thunks.
        /// </summary>
        private protected IEmptyPageDetectionParams(void* native, bool skipVTables = false)
        {
            // A null pointer yields a wrapper whose __Instance stays IntPtr.Zero and whose
            // __OriginalVTables stays null.
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            // Recording the current table here makes any later SetupVTables call return at once,
            // so the adopted object's own table is never replaced.
            this.__OriginalVTables = new void*[]{ *(void**) ((IntPtr) native + 0) };
        }
        
        /// <summary>
        /// Same as the struct overload, but takes a raw address and passes it as a pointer to the
        /// adopting constructor.
        /// </summary>
        internal static global::FREngine.IEmptyPageDetectionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IEmptyPageDetectionParamsInternal(native.ToPointer(), skipVTables);
        }
        
        /// <summary>
        /// Path used when a managed subclass is created: allocate, register, then install the
        /// managed table, in that order, because SetupVTables reads and writes through __Instance.
        /// </summary>
        private protected IEmptyPageDetectionParams()
        {
            // Unmanaged heap block of sizeof(__Internal), which is 8 bytes, enough for the table
            // pointer alone.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IEmptyPageDetectionParams.__Internal));
            __ownsNativeInstance = true;
            // Registered before SetupVTables, so the map lookup already works when the table goes
            // live.
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the exact runtime type has this full name; then only the
            // original table is recorded. Any subclass, whose name differs, gets the managed
            // thunks installed.
            SetupVTables(GetType().FullName == "FREngine.IEmptyPageDetectionParams");
        }
        
        /// <summary>
        /// Copy form: allocates and registers a fresh block just like the default constructor, and
        /// throws ArgumentNullException when the source is null.
        /// </summary>
        private protected IEmptyPageDetectionParams(global::FREngine.IEmptyPageDetectionParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IEmptyPageDetectionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IEmptyPageDetectionParams.__Internal*) __Instance) = *((IEmptyPageDetectionParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IEmptyPageDetectionParams");
        }
        
        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Each abstract Get or Put method below backs one public property; a subclass supplies the
        /// behaviour, and the property wrappers add no checks or caching.
        /// </summary>
        public abstract global::FREngine.IEngine GetApplication();
        
        public abstract int GetMaxBlackPercentage();
        
        public abstract void PutMaxBlackPercentage(int Value);
        
        public abstract int GetMaxAlphabetLetters();
        
        public abstract void PutMaxAlphabetLetters(int Value);
        
        public abstract int GetMaxTextObjects();
        
        public abstract void PutMaxTextObjects(int Value);
        
        public abstract int GetLeftMargin();
        
        public abstract void PutLeftMargin(int Value);
        
        public abstract int GetTopMargin();
        
        public abstract void PutTopMargin(int Value);
        
        public abstract int GetRightMargin();
        
        public abstract void PutRightMargin(int Value);
        
        public abstract int GetBottomMargin();
        
        public abstract void PutBottomMargin(int Value);
        
        public abstract bool GetNeedCheckBarcodes();
        
        public abstract void PutNeedCheckBarcodes(bool Value);
        
        public abstract bool GetUseMargins();
        
        public abstract void PutUseMargins(bool Value);
        
        /// <summary>
        /// Path arrives as a managed string; the matching hook receives it marshalled as a
        /// null-terminated UTF-16 string.
        /// </summary>
        public abstract void SaveToFile(string Path);
        
        public abstract void LoadFromFile(string Path);
        
        public abstract global::FREngine.IHandle SaveToMemory();
        
        /// <summary>
        /// The memory handle is passed as a 64-bit integer rather than as a pointer type.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);
        
        public abstract void CopyFrom(global::FREngine.EmptyPageDetectionParams From);
        
        /// <summary>
        /// Read-only: there is no Put method for the engine reference.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        /// <summary>
        /// Each read or write calls the subclass method again, so any range limits on the
        /// percentage are enforced, if at all, by that implementation and not here.
        /// </summary>
        public int MaxBlackPercentage
        {
            get
            {
                return GetMaxBlackPercentage();
            }
            set
            {
                PutMaxBlackPercentage(value);
            }
        }
        
        public int MaxAlphabetLetters
        {
            get
            {
                return GetMaxAlphabetLetters();
            }
            set
            {
                PutMaxAlphabetLetters(value);
            }
        }
        
        public int MaxTextObjects
        {
            get
            {
                return GetMaxTextObjects();
            }
            set
            {
                PutMaxTextObjects(value);
            }
        }
        
        public int LeftMargin
        {
            get
            {
                return GetLeftMargin();
            }
            set
            {
                PutLeftMargin(value);
            }
        }
        
        public int TopMargin
        {
            get
            {
                return GetTopMargin();
            }
            set
            {
                PutTopMargin(value);
            }
        }
        
        public int RightMargin
        {
            get
            {
                return GetRightMargin();
            }
            set
            {
                PutRightMargin(value);
            }
        }
        
        public int BottomMargin
        {
            get
            {
                return GetBottomMargin();
            }
            set
            {
                PutBottomMargin(value);
            }
        }
        
        public bool NeedCheckBarcodes
        {
            get
            {
                return GetNeedCheckBarcodes();
            }
            set
            {
                PutNeedCheckBarcodes(value);
            }
        }
        
        public bool UseMargins
        {
            get
            {
                return GetUseMargins();
            }
            set
            {
                PutUseMargins(value);
            }
        }
        
        /// <summary>
        /// Static delegate fields keep each hook's delegate reachable, which the function pointer
        /// taken from it needs in order to stay valid while native code may call it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static int _GetApplicationDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetMaxBlackPercentageDelegateInstance;

        private static int _GetMaxBlackPercentageDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutMaxBlackPercentageDelegateInstance;

        private static int _PutMaxBlackPercentageDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetMaxAlphabetLettersDelegateInstance;

        private static int _GetMaxAlphabetLettersDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutMaxAlphabetLettersDelegateInstance;

        private static int _PutMaxAlphabetLettersDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetMaxTextObjectsDelegateInstance;

        private static int _GetMaxTextObjectsDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutMaxTextObjectsDelegateInstance;

        private static int _PutMaxTextObjectsDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetLeftMarginDelegateInstance;

        private static int _GetLeftMarginDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutLeftMarginDelegateInstance;

        private static int _PutLeftMarginDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetTopMarginDelegateInstance;

        private static int _GetTopMarginDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutTopMarginDelegateInstance;

        private static int _PutTopMarginDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetRightMarginDelegateInstance;

        private static int _GetRightMarginDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutRightMarginDelegateInstance;

        private static int _PutRightMarginDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_intPtr _GetBottomMarginDelegateInstance;

        private static int _GetBottomMarginDelegateHook(IntPtr __instance, int* Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_int _PutBottomMarginDelegateInstance;

        private static int _PutBottomMarginDelegateHook(IntPtr __instance, int Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetNeedCheckBarcodesDelegateInstance;

        /// <summary>
        /// The bool result slot is passed by reference, unlike the int getters, which take an int
        /// pointer.
        /// </summary>
        private static int _GetNeedCheckBarcodesDelegateHook(IntPtr __instance, ref bool Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutNeedCheckBarcodesDelegateInstance;

        private static int _PutNeedCheckBarcodesDelegateHook(IntPtr __instance, bool Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_boolPtr _GetUseMarginsDelegateInstance;

        private static int _GetUseMarginsDelegateHook(IntPtr __instance, ref bool Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_bool _PutUseMarginsDelegateInstance;

        private static int _PutUseMarginsDelegateHook(IntPtr __instance, bool Value)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;

        /// <summary>
        /// MarshalAs LPWStr here is what turns the native wide-character pointer into the managed
        /// Path string.
        /// </summary>
        private static int _SaveToFileDelegateHook(IntPtr __instance, [MarshalAs(UnmanagedType.LPWStr)] string Path)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;

        private static int _LoadFromFileDelegateHook(IntPtr __instance, [MarshalAs(UnmanagedType.LPWStr)] string Path)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;

        private static int _SaveToMemoryDelegateHook(IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        private static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return default(int);
        }
        
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

        private static int _CopyFromDelegateHook(IntPtr __instance, global::System.IntPtr From)
        {
            return default(int);
        }
        
        /// <summary>
        /// One table shared by all instances of every subclass, built on the first SetupVTables
        /// call that gets past the early returns.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the 24 hooks, ordered to match the abstract members from
        /// GetApplication to CopyFrom.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        /// <summary>
        /// Records the object's current table, then, unless destructorOnly, builds the shared
        /// thunks and table if needed and finally points the object's first word at the shared
        /// table so native calls dispatch through the hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Adopted objects and repeat calls stop here, leaving the existing table untouched.
            if (this.__OriginalVTables != null)
                return;
            
            // Saved before the overwrite at the end so the object's prior table address stays
            // known.
            this.__OriginalVTables = new void*[]{ *(void**) ((IntPtr) __Instance + 0) };
            
            // When true, only the recording above happens and the native object keeps its table.
            if (destructorOnly)
                return;
            
            // Built once per process; later instances reuse the same pointers.
            lock (__VTablesLock)
            if (_Thunks == null)
            {
                // Index i here later lands at table offset 56 + 8 * i, so _Thunks[0] goes to
                // offset 56 and _Thunks[23] to 240.
                _Thunks = new void*[24];
                // Adding to a null delegate field yields the hook delegate itself, so each field
                // ends up holding exactly one method.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                // Yields a native-callable pointer for the delegate just stored in the static
                // field.
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetMaxBlackPercentageDelegateInstance += _GetMaxBlackPercentageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetMaxBlackPercentageDelegateInstance).ToPointer();
                _PutMaxBlackPercentageDelegateInstance += _PutMaxBlackPercentageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutMaxBlackPercentageDelegateInstance).ToPointer();
                _GetMaxAlphabetLettersDelegateInstance += _GetMaxAlphabetLettersDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetMaxAlphabetLettersDelegateInstance).ToPointer();
                _PutMaxAlphabetLettersDelegateInstance += _PutMaxAlphabetLettersDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutMaxAlphabetLettersDelegateInstance).ToPointer();
                _GetMaxTextObjectsDelegateInstance += _GetMaxTextObjectsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetMaxTextObjectsDelegateInstance).ToPointer();
                _PutMaxTextObjectsDelegateInstance += _PutMaxTextObjectsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutMaxTextObjectsDelegateInstance).ToPointer();
                _GetLeftMarginDelegateInstance += _GetLeftMarginDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetLeftMarginDelegateInstance).ToPointer();
                _PutLeftMarginDelegateInstance += _PutLeftMarginDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutLeftMarginDelegateInstance).ToPointer();
                _GetTopMarginDelegateInstance += _GetTopMarginDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetTopMarginDelegateInstance).ToPointer();
                _PutTopMarginDelegateInstance += _PutTopMarginDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutTopMarginDelegateInstance).ToPointer();
                _GetRightMarginDelegateInstance += _GetRightMarginDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetRightMarginDelegateInstance).ToPointer();
                _PutRightMarginDelegateInstance += _PutRightMarginDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutRightMarginDelegateInstance).ToPointer();
                _GetBottomMarginDelegateInstance += _GetBottomMarginDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_GetBottomMarginDelegateInstance).ToPointer();
                _PutBottomMarginDelegateInstance += _PutBottomMarginDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_PutBottomMarginDelegateInstance).ToPointer();
                _GetNeedCheckBarcodesDelegateInstance += _GetNeedCheckBarcodesDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetNeedCheckBarcodesDelegateInstance).ToPointer();
                _PutNeedCheckBarcodesDelegateInstance += _PutNeedCheckBarcodesDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_PutNeedCheckBarcodesDelegateInstance).ToPointer();
                _GetUseMarginsDelegateInstance += _GetUseMarginsDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_GetUseMarginsDelegateInstance).ToPointer();
                _PutUseMarginsDelegateInstance += _PutUseMarginsDelegateHook;
                _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_PutUseMarginsDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[22] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[23] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
            }
            
            // The table is filled once, from whichever instance first reaches this point, and
            // reused by all later instances.
            lock (__VTablesLock)
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 31 slots of 8 bytes, 248 bytes: slots 0 to 6 (offsets 0 to 48) are copied from
                // the object's current table, slots 7 to 30 (offsets 56 to 240) take the 24
                // thunks.
                var vfptr0 = Marshal.AllocHGlobal(8 * 31);
                // The statements that follow do the slot copy and thunk placement described above;
                // the last line of the method then stores this table's address into the object.
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**) (new IntPtr(*(void**) __Instance) + 0);
                *(void**)(vfptr0 + 8) = *(void**) (new IntPtr(*(void**) __Instance) + 8);
                *(void**)(vfptr0 + 16) = *(void**) (new IntPtr(*(void**) __Instance) + 16);
                *(void**)(vfptr0 + 24) = *(void**) (new IntPtr(*(void**) __Instance) + 24);
                *(void**)(vfptr0 + 32) = *(void**) (new IntPtr(*(void**) __Instance) + 32);
                *(void**)(vfptr0 + 40) = *(void**) (new IntPtr(*(void**) __Instance) + 40);
                *(void**)(vfptr0 + 48) = *(void**) (new IntPtr(*(void**) __Instance) + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
                *(void**)(vfptr0 + 128) = _Thunks[9];
                *(void**)(vfptr0 + 136) = _Thunks[10];
                *(void**)(vfptr0 + 144) = _Thunks[11];
                *(void**)(vfptr0 + 152) = _Thunks[12];
                *(void**)(vfptr0 + 160) = _Thunks[13];
                *(void**)(vfptr0 + 168) = _Thunks[14];
                *(void**)(vfptr0 + 176) = _Thunks[15];
                *(void**)(vfptr0 + 184) = _Thunks[16];
                *(void**)(vfptr0 + 192) = _Thunks[17];
                *(void**)(vfptr0 + 200) = _Thunks[18];
                *(void**)(vfptr0 + 208) = _Thunks[19];
                *(void**)(vfptr0 + 216) = _Thunks[20];
                *(void**)(vfptr0 + 224) = _Thunks[21];
                *(void**)(vfptr0 + 232) = _Thunks[22];
                *(void**)(vfptr0 + 240) = _Thunks[23];
            }
            *(void**) __Instance = __ManagedVTables[0];
        }
        
        /// <summary>
        /// Two nulls are equal, one null against a non-null is not, and otherwise wrappers are
        /// equal when they share a native address, even if they are different managed objects.
        /// </summary>
        public static bool operator==(IEmptyPageDetectionParams obj1, IEmptyPageDetectionParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            // Example: two wrappers both adopted from the same pointer compare equal here.
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IEmptyPageDetectionParams obj1, IEmptyPageDetectionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Non-wrapper objects and null give false; otherwise defers to the address comparison in
        /// ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            var other = obj as IEmptyPageDetectionParams;
            return other != null && other == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that == treats as equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
