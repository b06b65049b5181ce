/*
 * Wraps a native barcode-settings object behind an abstract managed class whose properties each
 * forward to an abstract Get/Put method that a subclass implements. An instance either wraps an
 * existing native pointer (through __CreateInstance, which builds IBarcodeParamsInternal) or
 * allocates its own 8-byte native block and registers it in NativeToManagedMap. For self-allocated
 * objects, SetupVTables records the object's original vtable pointer. It then builds one 29-slot
 * table shared by all instances: the first seven native entries are kept and the other 22 point at
 * managed delegate thunks. It writes that table into the object. Equality and hashing go by native
 * address, so all instances share the static thunks, table and map.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;
    #pragma warning disable CS0108
    
    public unsafe abstract partial class IBarcodeParams : System.IDisposable
    {
        #region Base
        
        /// <summary>
        /// Address of the native object; equality, hashing and NativeToManagedMap all key on this
        /// value, and it stays zero when a wrapper is built from a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }
        #endregion
        #region Native Delegate Instances
        /// <summary>
        /// The delegate fields are static so the delegates behind the raw pointers in _Thunks stay
        /// reachable; Marshal.GetFunctionPointerForDelegate does not by itself keep a delegate
        /// alive. Each field is joined to its hook in SetupVTables when _Thunks is first built.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetOrientationDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutOrientationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetHasChecksumDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutHasChecksumDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsCode39WithoutAsteriskDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutIsCode39WithoutAsteriskDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr _GetCodePageDelegateInstance;
        private static Delegates.Func_int_IntPtr_FREngine_CodePageEnum _PutCodePageDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetSupplementTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _PutSupplementTypeDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetContainsBinaryDataDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutContainsBinaryDataDelegateInstance;
        private static Delegates.Func_int_IntPtr_boolPtr _GetEnableBarcodesCheckDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutEnableBarcodesCheckDelegateInstance;
        #endregion
        #region Metadata fields
        private protected int __PointerAdjustment;
        /// <summary>
        /// One table shared by every instance, built by the first SetupVTables call that gets past
        /// the destructorOnly check; it holds a single pointer to a 29-slot unmanaged block.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Per-instance record of the vtable pointer the native object held before replacement; a
        /// non-null value makes SetupVTables return at once.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Twenty-two function pointers; thunk k is written into slot 7 + k of the managed table,
        /// so _Thunks[0] lands in slot 7 and _Thunks[21] in slot 28.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        /// <summary>
        /// Set to true by the two constructors that allocate their own native block; it stays false
        /// for wrappers created around an existing pointer.
        /// </summary>
        private protected bool __ownsNativeInstance;
        #endregion
        #region Constructors
        /// <summary>
        /// Wraps an existing native pointer without allocating, so the new object does not own that
        /// memory.
        /// </summary>
        internal static IBarcodeParams __CreateInstance(System.IntPtr native, bool skipVTables = false)
        {
            return new FREngine.IBarcodeParamsInternal((void*) native, skipVTables);
        }
        /// <summary>
        /// Same as the pointer overload, but takes the native layout struct by value.
        /// </summary>
        internal static IBarcodeParams __CreateInstance(IBarcodeParams.__Internal native, bool skipVTables = false)
        {
            return new FREngine.IBarcodeParamsInternal(native, skipVTables);
        }
        /// <summary>
        /// Wrapping constructor: it records the object's current vtable pointer in
        /// __OriginalVTables, so a later SetupVTables call returns early and the wrapped object's
        /// table is left in place.
        /// </summary>
        private protected IBarcodeParams(void* native, bool skipVTables = false)
        {
            // A null pointer leaves __Instance zero and __OriginalVTables null; the allocating
            // constructors depend on this so they can set up their own block afterwards.
            if ((IntPtr)native == IntPtr.Zero)
                return;
            __Instance = new IntPtr(native);
            {
                // Offset 0 matches the vfptr_IUnknown field at FieldOffset(0) in __Internal, so
                // the first pointer-sized word is read as the vtable pointer.
                var ptr = ((IntPtr)native + 0).ToPointer();
                __OriginalVTables = new void*[] { ((void**)ptr)[0] };
            }
        }
        /// <summary>
        /// Allocating constructor: it chains to the null case so nothing is recorded, then
        /// allocates sizeof(__Internal), which is 8 bytes and fits the vtable pointer.
        /// </summary>
        private protected IBarcodeParams() : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IBarcodeParams.__Internal));
            __ownsNativeInstance = true;
            // Registration happens before SetupVTables, so the object can already be found by its
            // native address when its table is swapped.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IBarcodeParams. Because this class is abstract, a concrete subclass has a
            // different name, so the full managed table is installed.
            SetupVTables(GetType().FullName == "FREngine.IBarcodeParams");
        }
        
        /// <summary>
        /// Copy constructor: it throws ArgumentNullException when the source is null, then
        /// allocates and registers its own block the same way the parameterless constructor
        /// does.
        /// </summary>
        private protected IBarcodeParams(IBarcodeParams _0) : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IBarcodeParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IBarcodeParams.__Internal*) __Instance) = *((IBarcodeParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IBarcodeParams");
        }
        #endregion
        /// <summary>
        /// Passes control to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing : true);
        }

        public virtual void Dispose(bool disposing) { }
        #region Properties
        
        /// <summary>
        /// Read-only; every read calls the subclass's GetApplication, and nothing is cached here.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }
        
        /// <summary>
        /// Like the other settings properties, this one has no backing field, so each get and set
        /// reaches the subclass again. The getter is named getType because an int GetType() would
        /// hide object.GetType, which the constructors call to read the type's full name.
        /// </summary>
        public int Type
        {
            get
            {
                var __ret = getType();
                return __ret;
            }
            set
            {
                PutType(value);
            }
        }
        
        public int Orientation
        {
            get
            {
                var __ret = GetOrientation();
                return __ret;
            }
            set
            {
                PutOrientation(value);
            }
        }
        
        public bool HasChecksum
        {
            get
            {
                var __ret = GetHasChecksum();
                return __ret;
            }
            set
            {
                PutHasChecksum(value);
            }
        }
        
        public bool IsCode39WithoutAsterisk
        {
            get
            {
                var __ret = GetIsCode39WithoutAsterisk();
                return __ret;
            }
            set
            {
                PutIsCode39WithoutAsterisk(value);
            }
        }
        
        /// <summary>
        /// Unlike the other settings, which use int or bool, this one is typed as CodePageEnum.
        /// </summary>
        public FREngine.CodePageEnum CodePage
        {
            get
            {
                var __ret = GetCodePage();
                return __ret;
            }
            set
            {
                PutCodePage(value);
            }
        }
        
        public int SupplementType
        {
            get
            {
                var __ret = GetSupplementType();
                return __ret;
            }
            set
            {
                PutSupplementType(value);
            }
        }
        
        public bool ContainsBinaryData
        {
            get
            {
                var __ret = GetContainsBinaryData();
                return __ret;
            }
            set
            {
                PutContainsBinaryData(value);
            }
        }
        
        public bool EnableBarcodesCheck
        {
            get
            {
                var __ret = GetEnableBarcodesCheck();
                return __ret;
            }
            set
            {
                PutEnableBarcodesCheck(value);
            }
        }
        #endregion
        #region Virtual function hooks
        #region GetApplication
        public abstract FREngine.IEngine GetApplication();
        /// <summary>
        /// Native-shaped hook: the first argument is the object's native address and the int return
        /// is a status code. Its function pointer becomes _Thunks[0], which goes into managed table
        /// slot 7.
        /// </summary>
        private static int _GetApplicationDelegateHook(
            System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region getType
        public abstract int getType();
        /// <summary>
        /// Getter hooks take a pointer to write the result through; this one is _Thunks[1], in slot
        /// 8.
        /// </summary>
        private static int _GetTypeDelegateHook(
            System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region PutType
        /// <summary>
        /// Setter hooks receive the new value directly; PutType is _Thunks[2], in slot 9.
        /// </summary>
        public abstract void PutType(int Value);
        private static int _PutTypeDelegateHook(
            System.IntPtr __instance, int Value)
        {
            return 0;
        }
        #endregion
        #region GetOrientation
        public abstract int GetOrientation();
        private static int _GetOrientationDelegateHook(
            System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region PutOrientation
        public abstract void PutOrientation(int Value);
        private static int _PutOrientationDelegateHook(
            System.IntPtr __instance, int Value)
        {
            return 0;
        }
        #endregion
        #region CopyFrom
        /// <summary>
        /// The argument is typed as BarcodeParams rather than IBarcodeParams; its hook receives the
        /// source as a raw pointer and maps to slot 12.
        /// </summary>
        public abstract void CopyFrom(FREngine.BarcodeParams From);
        private static int _CopyFromDelegateHook(
            System.IntPtr __instance, System.IntPtr From)
        {
            return 0;
        }
        #endregion
        #region SaveToFile
        /// <summary>
        /// The hook for this method receives the path as a managed string, and its thunk sits in
        /// slot 13; LoadFromFile follows in slot 14.
        /// </summary>
        public abstract void SaveToFile(string Path);
        private static int _SaveToFileDelegateHook(
            System.IntPtr __instance, string Path)
        {
            return 0;
        }
        #endregion
        #region LoadFromFile
        public abstract void LoadFromFile(string Path);
        private static int _LoadFromFileDelegateHook(
            System.IntPtr __instance, string Path)
        {
            return 0;
        }
        #endregion
        #region SaveToMemory
        /// <summary>
        /// Returns an IHandle to the saved data; the matching hook receives a raw result pointer
        /// and maps to slot 15.
        /// </summary>
        public abstract FREngine.IHandle SaveToMemory();
        private static int _SaveToMemoryDelegateHook(
            System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region LoadFromMemory
        /// <summary>
        /// Takes the memory handle as a 64-bit long; its hook maps to slot 16.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);
        private static int _LoadFromMemoryDelegateHook(
            System.IntPtr __instance, long HGlobal)
        {
            return 0;
        }
        #endregion
        #region GetHasChecksum
        public abstract bool GetHasChecksum();
        /// <summary>
        /// Bool getter hooks take the result by ref instead of by typed pointer; this one is
        /// _Thunks[10], in slot 17.
        /// </summary>
        private static int _GetHasChecksumDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        #endregion
        #region PutHasChecksum
        public abstract void PutHasChecksum(bool Value);
        private static int _PutHasChecksumDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        #endregion
        #region GetIsCode39WithoutAsterisk
        public abstract bool GetIsCode39WithoutAsterisk();
        private static int _GetIsCode39WithoutAsteriskDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        #endregion
        #region PutIsCode39WithoutAsterisk
        public abstract void PutIsCode39WithoutAsterisk(bool Value);
        private static int _PutIsCode39WithoutAsteriskDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        #endregion
        #region GetCodePage
        public abstract FREngine.CodePageEnum GetCodePage();
        /// <summary>
        /// The CodePage getter hook writes through a CodePageEnum pointer and maps to slot 21; the
        /// setter is in slot 22.
        /// </summary>
        private static int _GetCodePageDelegateHook(
            System.IntPtr __instance, CodePageEnum* Result)
        {
            return 0;
        }
        #endregion
        #region PutCodePage
        public abstract void PutCodePage(FREngine.CodePageEnum Value);
        private static int _PutCodePageDelegateHook(
            System.IntPtr __instance, CodePageEnum Value)
        {
            return 0;
        }
        #endregion
        #region GetSupplementType
        public abstract int GetSupplementType();
        private static int _GetSupplementTypeDelegateHook(
            System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region PutSupplementType
        public abstract void PutSupplementType(int Value);
        private static int _PutSupplementTypeDelegateHook(
            System.IntPtr __instance, int Value)
        {
            return 0;
        }
        #endregion
        #region GetContainsBinaryData
        public abstract bool GetContainsBinaryData();
        private static int _GetContainsBinaryDataDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        #endregion
        #region PutContainsBinaryData
        public abstract void PutContainsBinaryData(bool Value);
        private static int _PutContainsBinaryDataDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        #endregion
        #region GetEnableBarcodesCheck
        public abstract bool GetEnableBarcodesCheck();
        private static int _GetEnableBarcodesCheckDelegateHook(
            System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        #endregion
        #region PutEnableBarcodesCheck
        public abstract void PutEnableBarcodesCheck(bool Value);
        /// <summary>
        /// The last hook: _Thunks[21], written into slot 28, the final entry of the 29-slot table.
        /// </summary>
        private static int _PutEnableBarcodesCheckDelegateHook(
            System.IntPtr __instance, bool Value)
        {
            return 0;
        }
        #endregion
        #endregion
        /// <summary>
        /// Installs the managed table on this instance. The order matters: record the original
        /// table, stop there if only the destructor is wanted, build the shared thunks and table
        /// once, then overwrite the instance's vtable pointer.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            unsafe
            {
                // A second call, or a call on a wrapped object, returns here, so the recorded
                // original is not replaced by the managed table's address.
                if (__OriginalVTables != null)
                    return;
                {
                    // The original pointer is captured before the final write replaces it.
                    var ptr = ((IntPtr)__Instance + 0).ToPointer();
                    __OriginalVTables = new void*[] { ((void**)ptr)[0] };
                }
                // With destructorOnly set, the native table stays in place and no thunks are
                // built.
                if (destructorOnly)
                    return;
                // Built once for the whole process. Using += on a null delegate field creates the
                // delegate from the hook method group, and that delegate's function pointer is
                // stored at the matching index.
                lock (__VTablesLock)
                {
                if (_Thunks == null)
                {
                    _Thunks = new void*[22];
                    _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                    _GetTypeDelegateInstance += _GetTypeDelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTypeDelegateInstance).ToPointer();
                    _PutTypeDelegateInstance += _PutTypeDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutTypeDelegateInstance).ToPointer();
                    _GetOrientationDelegateInstance += _GetOrientationDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetOrientationDelegateInstance).ToPointer();
                    _PutOrientationDelegateInstance += _PutOrientationDelegateHook;
                    _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutOrientationDelegateInstance).ToPointer();
                    _CopyFromDelegateInstance += _CopyFromDelegateHook;
                    // Index 5 (CopyFrom) is later placed in slot 7 + 5 = 12, which is byte offset
                    // 12 × 8 = 96 of the managed table.
                    _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                    _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                    _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                    _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                    _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                    _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                    _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                    _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                    _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                    _GetHasChecksumDelegateInstance += _GetHasChecksumDelegateHook;
                    _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetHasChecksumDelegateInstance).ToPointer();
                    _PutHasChecksumDelegateInstance += _PutHasChecksumDelegateHook;
                    _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutHasChecksumDelegateInstance).ToPointer();
                    _GetIsCode39WithoutAsteriskDelegateInstance += _GetIsCode39WithoutAsteriskDelegateHook;
                    _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetIsCode39WithoutAsteriskDelegateInstance).ToPointer();
                    _PutIsCode39WithoutAsteriskDelegateInstance += _PutIsCode39WithoutAsteriskDelegateHook;
                    _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutIsCode39WithoutAsteriskDelegateInstance).ToPointer();
                    _GetCodePageDelegateInstance += _GetCodePageDelegateHook;
                    _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetCodePageDelegateInstance).ToPointer();
                    _PutCodePageDelegateInstance += _PutCodePageDelegateHook;
                    _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_PutCodePageDelegateInstance).ToPointer();
                    _GetSupplementTypeDelegateInstance += _GetSupplementTypeDelegateHook;
                    _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetSupplementTypeDelegateInstance).ToPointer();
                    _PutSupplementTypeDelegateInstance += _PutSupplementTypeDelegateHook;
                    _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_PutSupplementTypeDelegateInstance).ToPointer();
                    _GetContainsBinaryDataDelegateInstance += _GetContainsBinaryDataDelegateHook;
                    _Thunks[18] = Marshal.GetFunctionPointerForDelegate(_GetContainsBinaryDataDelegateInstance).ToPointer();
                    _PutContainsBinaryDataDelegateInstance += _PutContainsBinaryDataDelegateHook;
                    _Thunks[19] = Marshal.GetFunctionPointerForDelegate(_PutContainsBinaryDataDelegateInstance).ToPointer();
                    _GetEnableBarcodesCheckDelegateInstance += _GetEnableBarcodesCheckDelegateHook;
                    _Thunks[20] = Marshal.GetFunctionPointerForDelegate(_GetEnableBarcodesCheckDelegateInstance).ToPointer();
                    _PutEnableBarcodesCheckDelegateInstance += _PutEnableBarcodesCheckDelegateHook;
                    _Thunks[21] = Marshal.GetFunctionPointerForDelegate(_PutEnableBarcodesCheckDelegateInstance).ToPointer();
                }
                // Built once and shared. The 232-byte block is 29 slots of 8 bytes each (offsets 0
                // through 28 × 8), so it assumes 8-byte pointers. After this block, the instance's
                // first word is pointed at the table.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                    
                    // Managed VTable entries
                    IntPtr native = Marshal.AllocHGlobal(232);
                    // The block stays referenced from __ManagedVTables[0], which every instance
                    // writes into its own first word.
                    __ManagedVTables[0] = native.ToPointer();
                    // Slots 0 to 6 are copied from the table of whichever instance builds the
                    // shared block first, and later instances reuse those seven entries.
                    IntPtr vfptr0 = *(IntPtr*)__Instance;
                    *(void**)(native + 0 * 8) = *(void**)(vfptr0 + 0 + 0 * 8);
                    *(void**)(native + 1 * 8) = *(void**)(vfptr0 + 0 + 1 * 8);
                    *(void**)(native + 2 * 8) = *(void**)(vfptr0 + 0 + 2 * 8);
                    *(void**)(native + 3 * 8) = *(void**)(vfptr0 + 0 + 3 * 8);
                    *(void**)(native + 4 * 8) = *(void**)(vfptr0 + 0 + 4 * 8);
                    *(void**)(native + 5 * 8) = *(void**)(vfptr0 + 0 + 5 * 8);
                    *(void**)(native + 6 * 8) = *(void**)(vfptr0 + 0 + 6 * 8);
                    *(void**)(native + 7 * 8) = _Thunks[0];
                    *(void**)(native + 8 * 8) = _Thunks[1];
                    *(void**)(native + 9 * 8) = _Thunks[2];
                    *(void**)(native + 10 * 8) = _Thunks[3];
                    *(void**)(native + 11 * 8) = _Thunks[4];
                    *(void**)(native + 12 * 8) = _Thunks[5];
                    *(void**)(native + 13 * 8) = _Thunks[6];
                    *(void**)(native + 14 * 8) = _Thunks[7];
                    *(void**)(native + 15 * 8) = _Thunks[8];
                    *(void**)(native + 16 * 8) = _Thunks[9];
                    *(void**)(native + 17 * 8) = _Thunks[10];
                    *(void**)(native + 18 * 8) = _Thunks[11];
                    *(void**)(native + 19 * 8) = _Thunks[12];
                    *(void**)(native + 20 * 8) = _Thunks[13];
                    *(void**)(native + 21 * 8) = _Thunks[14];
                    *(void**)(native + 22 * 8) = _Thunks[15];
                    *(void**)(native + 23 * 8) = _Thunks[16];
                    *(void**)(native + 24 * 8) = _Thunks[17];
                    *(void**)(native + 25 * 8) = _Thunks[18];
                    *(void**)(native + 26 * 8) = _Thunks[19];
                    *(void**)(native + 27 * 8) = _Thunks[20];
                    *(void**)(native + 28 * 8) = _Thunks[21];
                }
                *(void**)(__Instance + 0) = __ManagedVTables[0];
                }
            }
        }
        /// <summary>
        /// Compares native addresses, so two different wrappers of the same native pointer count as
        /// equal. Two nulls are equal; exactly one null is not.
        /// </summary>
        public static bool operator==(IBarcodeParams obj1, IBarcodeParams obj2)
        {
            if (ReferenceEquals(obj1, null) && (ReferenceEquals(obj2, null)))
            {
                return true;
            }
            else if ((ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }
        /// <summary>
        /// Defined as the negation of ==, so the null handling matches.
        /// </summary>
        public static bool operator!=(IBarcodeParams obj1, IBarcodeParams obj2)
        {
            return !(obj1 == obj2);
        }
        /// <summary>
        /// Returns false for null or for objects that are not IBarcodeParams, and otherwise uses
        /// the address comparison in ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var __obj = obj as IBarcodeParams;
            if (ReferenceEquals(__obj, null))
            {
                return false;
            }
            return __obj == this;
        }

        /// <summary>
        /// Hashes the native address, which agrees with Equals, so wrappers of one native object
        /// fall into the same hash bucket.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked {
                return __Instance.GetHashCode();
            }
        }
        #region Native methods
        
        /// <summary>
        /// Native layout of the object: 8 bytes holding one pointer at offset 0. The allocating
        /// constructors use its size, and offset 0 is where the vtable pointer is read and written.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// Entry point in the FREngine library with cdecl convention; it takes the instance
            /// memory and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBarcodeParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr instance);
            
            /// <summary>
            /// Two-pointer entry point in the same library: the destination instance first, then
            /// the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IBarcodeParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr instance, global::System.IntPtr _0);
        }
    
        #endregion
        #region Map between native and managed objects
        /// <summary>
        /// Maps native addresses to their managed wrappers. The allocating constructors add entries
        /// before installing tables, and the concurrent dictionary allows registration from several
        /// threads at once.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBarcodeParams>
            NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBarcodeParams>();
        #endregion
    }
}
