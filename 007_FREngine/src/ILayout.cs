/*
 * Wraps a native page-layout object in the same way as the checkmark wrapper, but with eighteen
 * hooked operations covering blocks, separators, regions, name, text, size, cleaning and saving to
 * files, memory and streams. Allocating constructors reserve an 8-byte table-pointer block,
 * register it in NativeToManagedMap and call SetupVTables. On first use, SetupVTables builds one
 * shared 28-slot table in which hook pointers fill two runs of slots, while slots 0 to 6, 14, 15
 * and 27 keep entries copied from the instance. Properties are thin pass-throughs to the abstract
 * getters and setter. Equality and hashing go by native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    public unsafe abstract partial class ILayout : global::System.IDisposable
    {
        /// <summary>
        /// A single 8-byte table pointer at offset 0 is the whole native layout, so
        /// sizeof(__Internal) is 8.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            
            /// <summary>
            /// A native entry that takes the address to construct in place and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILayout@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// A native entry that takes the destination address and a source object's address.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ILayout@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        /// <summary>
        /// The table pointer recorded before patching. Once it is set, SetupVTables returns
        /// immediately for this instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        
        /// <summary>
        /// Set only by the allocating constructors, whose native block came from AllocHGlobal;
        /// adopted addresses leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
        
        /// <summary>
        /// Maps native addresses to the wrappers that allocated them. Only the allocating
        /// constructors write to it, and a repeated address overwrites the earlier entry.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, ILayout> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<System.IntPtr, ILayout>();
        
        /// <summary>
        /// These static fields keep the hook delegates alive for the process lifetime, which keeps
        /// the function pointers taken from them in SetupVTables valid.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetBlocksDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetBlackSeparatorsDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetVisualBlocksDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _GetPageRegionDelegateInstance;
        
        /// <summary>
        /// The name and text hooks return their result through a string by reference, width and
        /// height through an int pointer, and the sorted-blocks hook takes a parameters pointer
        /// before its result pointer.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtr _SaveToFileDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtr _LoadFromFileDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToMemoryDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTextAsStringDelegateInstance;
        
        /// <summary>
        /// Clean's hook has only the instance argument. In the thunk order it sits at index 13,
        /// between the text and width hooks, although Clean is declared last among the abstract
        /// methods.
        /// </summary>
        private static Delegates.Func_int_IntPtr _CleanDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_intPtr _GetWidthDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_intPtr _GetHeightDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _GetSortedBlocksDelegateInstance;
        
        private static Delegates.Func_int_IntPtr_IntPtr _SaveToStreamDelegateInstance;
        
        /// <summary>
        /// A single table shared by all instances, built by whichever instance first runs
        /// SetupVTables in full.
        /// </summary>
        private static void*[] __ManagedVTables;
        
        /// <summary>
        /// Eighteen hook pointers, indexed 0 to 17 in the order the table assignment uses them.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        
        internal global::System.IntPtr __Instance { get; private protected set; }
        
        /// <summary>
        /// Each call creates a fresh wrapper and does not consult NativeToManagedMap. Two wrappers
        /// for one address are distinct objects that still compare == equal.
        /// </summary>
        internal static global::FREngine.ILayout __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.ILayoutInternal((void*) native, skipVTables);
        }
        
        internal static global::FREngine.ILayout __CreateInstance(global::FREngine.ILayout.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.ILayoutInternal(native, skipVTables);
        }
        
        /// <summary>
        /// A null address leaves __Instance as IntPtr.Zero. Otherwise, saving the current table
        /// pointer means SetupVTables would return early, so an adopted native object keeps its own
        /// table.
        /// </summary>
        private protected ILayout(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)};
        }
        
        private protected ILayout()
        {
            // Reserves exactly 8 bytes, which is sizeof(__Internal), to hold the table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ILayout.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // Passes true only when the runtime type's full name equals FREngine.ILayout, which
            // stops after recording the table. Any other type name gets the full patch.
            SetupVTables(GetType().FullName == "FREngine.ILayout");
        }
        
        /// <summary>
        /// Allocates and registers a new block exactly as the parameterless constructor does. It
        /// requires a non-null source and throws ArgumentNullException otherwise.
        /// </summary>
        private protected ILayout(global::FREngine.ILayout _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.ILayout.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ILayout.__Internal*) __Instance) = *((ILayout.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ILayout");
        }
        
        public abstract IEngine GetApplication();
        
        public abstract ILayoutBlocks GetBlocks();
        
        public abstract ILayoutBlocks GetBlackSeparators();
        
        public abstract ILayoutBlocks GetVisualBlocks();
        
        public abstract IRegion GetPageRegion();
        
        public abstract string GetName();
        
        public abstract void PutName(string Value);
        
        public abstract void CopyFrom(ILayout From);
        
        public abstract void SaveToFile(string Path);
        
        public abstract void LoadFromFile(string Path);
        
        public abstract IHandle SaveToMemory();
        
        public abstract void LoadFromMemory(long HGlobal);
        
        public abstract string GetTextAsString();
        
        public abstract int GetWidth();
        
        public abstract int GetHeight();
        
        /// <summary>
        /// SortingBlocksParams defaults to null, so callers may omit it; the Blocks property does
        /// not call this method.
        /// </summary>
        public abstract ILayoutBlocks get_SortedBlocks(SortingBlocksParams SortingBlocksParams = null);
        
        public abstract void SaveToStream(IWriteStream WriteStream);
        
        public abstract void Clean();
        
        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        
        /// <summary>
        /// Every property getter here calls its abstract method on each read; no value is cached,
        /// so two reads may return different objects.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }
        
        public global::FREngine.ILayoutBlocks Blocks
        {
            get
            {
                return GetBlocks();
            }
        }
        
        public global::FREngine.ILayoutBlocks BlackSeparators
        {
            get
            {
                return GetBlackSeparators();
            }
        }
        
        public global::FREngine.ILayoutBlocks VisualBlocks
        {
            get
            {
                return GetVisualBlocks();
            }
        }
        
        public global::FREngine.IRegion PageRegion
        {
            get
            {
                return GetPageRegion();
            }
        }
        
        /// <summary>
        /// The getter routes to GetName and the setter to PutName, so the two halves of the
        /// property can be overridden separately.
        /// </summary>
        public string Name
        {
            get
            {
                return GetName();
            }
            set
            {
                PutName(value);
            }
        }
        
        /// <summary>
        /// Calls GetTextAsString on every read; repeated reads repeat the native work.
        /// </summary>
        public string TextAsString
        {
            get
            {
                return GetTextAsString();
            }
        }
        
        /// <summary>
        /// Width and Height each go through their own abstract getter on every read.
        /// </summary>
        public int Width
        {
            get
            {
                return GetWidth();
            }
        }
        
        public int Height
        {
            get
            {
                return GetHeight();
            }
        }
        
        /// <summary>
        /// This entry fills table slot 7 through _Thunks[0]. Like every hook in this class, it
        /// returns default(int), which is 0, to the native caller.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _GetBlocksDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _GetBlackSeparatorsDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _GetVisualBlocksDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _GetPageRegionDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        /// <summary>
        /// Fills slot 12 through _Thunks[5]; its result parameter is a string passed by reference.
        /// </summary>
        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }
        
        private static int _PutNameDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return default;
        }
        
        private static int _CopyFromDelegateHook(global::System.IntPtr __instance, global::System.IntPtr From)
        {
            return default;
        }
        
        private static int _SaveToFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }
        
        private static int _LoadFromFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return default;
        }
        
        private static int _SaveToMemoryDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default;
        }
        
        private static int _LoadFromMemoryDelegateHook(global::System.IntPtr __instance, long HGlobal)
        {
            return default;
        }
        
        private static int _GetTextAsStringDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return default;
        }
        
        /// <summary>
        /// Fills slot 20 through _Thunks[13], since slot = index + 7 for thunks 0 to 6 and slot =
        /// index + 9 for thunks 7 to 17.
        /// </summary>
        private static int _CleanDelegateHook(global::System.IntPtr __instance)
        {
            return default;
        }
        
        /// <summary>
        /// Fills slot 21 through _Thunks[14]; the result is written through an int pointer.
        /// </summary>
        private static int _GetWidthDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }
        
        private static int _GetHeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default;
        }
        
        /// <summary>
        /// Fills slot 23 through _Thunks[16] and takes the sorting parameters pointer before the
        /// result pointer.
        /// </summary>
        private static int _GetSortedBlocksDelegateHook(global::System.IntPtr __instance, global::System.IntPtr SortingBlocksParams, global::System.IntPtr Result)
        {
            return default;
        }
        
        /// <summary>
        /// Fills slot 26, the last hooked slot, through _Thunks[17].
        /// </summary>
        private static int _SaveToStreamDelegateHook(global::System.IntPtr __instance, global::System.IntPtr WriteStream)
        {
            return default;
        }
        
        /// <summary>
        /// Runs at most once per instance. It records the original table pointer and, unless
        /// destructorOnly is set, builds the shared thunks and table if they are missing. It then
        /// overwrites the instance's first word with the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) (this.__Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Built only once for the whole class; later instances reuse these eighteen pointers.
            if (_Thunks == null)
            {
                _Thunks = new void*[18];
                // Adding a delegate to a null field yields that delegate alone, so each field
                // holds exactly one hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetBlocksDelegateInstance += _GetBlocksDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetBlocksDelegateInstance).ToPointer();
                _GetBlackSeparatorsDelegateInstance += _GetBlackSeparatorsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetBlackSeparatorsDelegateInstance).ToPointer();
                _GetVisualBlocksDelegateInstance += _GetVisualBlocksDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetVisualBlocksDelegateInstance).ToPointer();
                _GetPageRegionDelegateInstance += _GetPageRegionDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetPageRegionDelegateInstance).ToPointer();
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutNameDelegateInstance).ToPointer();
                _CopyFromDelegateInstance += _CopyFromDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_CopyFromDelegateInstance).ToPointer();
                _SaveToFileDelegateInstance += _SaveToFileDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_SaveToFileDelegateInstance).ToPointer();
                _LoadFromFileDelegateInstance += _LoadFromFileDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_LoadFromFileDelegateInstance).ToPointer();
                _SaveToMemoryDelegateInstance += _SaveToMemoryDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SaveToMemoryDelegateInstance).ToPointer();
                _LoadFromMemoryDelegateInstance += _LoadFromMemoryDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_LoadFromMemoryDelegateInstance).ToPointer();
                _GetTextAsStringDelegateInstance += _GetTextAsStringDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetTextAsStringDelegateInstance).ToPointer();
                _CleanDelegateInstance += _CleanDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_CleanDelegateInstance).ToPointer();
                _GetWidthDelegateInstance += _GetWidthDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetWidthDelegateInstance).ToPointer();
                _GetHeightDelegateInstance += _GetHeightDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetHeightDelegateInstance).ToPointer();
                _GetSortedBlocksDelegateInstance += _GetSortedBlocksDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetSortedBlocksDelegateInstance).ToPointer();
                _SaveToStreamDelegateInstance += _SaveToStreamDelegateHook;
                _Thunks[17] = Marshal.GetFunctionPointerForDelegate(_SaveToStreamDelegateInstance).ToPointer();
            }
            // The table is built once from the first instance's current entries. Every later
            // instance is repointed to this same table, so its copied slots reflect that first
            // instance.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 224 bytes is 28 slots of 8 bytes. Slots 0 to 6 (offsets 0 to 48) are copied,
                // slots 7 to 13 (offsets 56 to 104) take _Thunks[0] to _Thunks[6], slots 14 and 15
                // (offsets 112 and 120) are copied, slots 16 to 26 (offsets 128 to 208) take
                // _Thunks[7] to _Thunks[17], and slot 27 (offset 216) is copied. For example,
                // offset 176 is 176/8 = slot 22, which takes _Thunks[13], the Clean hook.
                __ManagedVTables[0] = Marshal.AllocHGlobal(224).ToPointer();
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 0).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 0);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 8).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 8);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 16).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 16);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 24).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 24);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 32).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 32);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 40).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 40);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 48).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 48);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 56).ToPointer() = _Thunks[0];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 64).ToPointer() = _Thunks[1];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 72).ToPointer() = _Thunks[2];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 80).ToPointer() = _Thunks[3];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 88).ToPointer() = _Thunks[4];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 96).ToPointer() = _Thunks[5];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 104).ToPointer() = _Thunks[6];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 112).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 112);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 120).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 120);
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 128).ToPointer() = _Thunks[7];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 136).ToPointer() = _Thunks[8];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 144).ToPointer() = _Thunks[9];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 152).ToPointer() = _Thunks[10];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 160).ToPointer() = _Thunks[11];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 168).ToPointer() = _Thunks[12];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 176).ToPointer() = _Thunks[13];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 184).ToPointer() = _Thunks[14];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 192).ToPointer() = _Thunks[15];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 200).ToPointer() = _Thunks[16];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 208).ToPointer() = _Thunks[17];
                *(void**) ((global::System.IntPtr) __ManagedVTables[0] + 216).ToPointer() = *(void**) (new global::System.IntPtr(*(void**) this.__Instance) + 216);
            }
            *(void**) this.__Instance = __ManagedVTables[0];
            }
        }
        
        /// <summary>
        /// Two nulls are equal and one null is not. Otherwise the result compares native addresses,
        /// not managed object identity.
        /// </summary>
        public static bool operator==(global::FREngine.ILayout obj1, global::FREngine.ILayout obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            else
            {
                return obj1.__Instance == obj2.__Instance;
            }
        }
        
        public static bool operator!=(global::FREngine.ILayout obj1, global::FREngine.ILayout obj2)
        {
            return !(obj1 == obj2);
        }
        
        /// <summary>
        /// Returns false for null or for an object that is not an ILayout; otherwise defers to ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            global::FREngine.ILayout obj_ = obj as global::FREngine.ILayout;
            if (ReferenceEquals(obj_, null))
            {
                return false;
            }
            return obj_ == this;
        }
        
        /// <summary>
        /// Hashes the native address, which keeps the hash consistent with == and Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
