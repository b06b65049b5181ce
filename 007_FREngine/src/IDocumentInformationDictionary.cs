/*
 * Wraps a native metadata dictionary through abstract methods that a subclass implements: entries
 * can be counted, fetched by position, read or written by name, deleted singly or all at once, and
 * added. Count and Application forward to GetCount and GetApplication. Construction has two paths:
 * __CreateInstance adopts an existing address, while the allocating constructors own a fresh
 * 8-byte block, register it in NativeToManagedMap and call SetupVTables. SetupVTables builds one
 * shared 16-slot table that keeps seven native slots and points nine at delegate thunks. Equality
 * and hashing use the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe class IDocumentInformationDictionary : IEnumerable, IDisposable
    {
        /// <summary>
        /// Native layout is one pointer at offset 0, the virtual-function table pointer; its 8-byte
        /// size sets how much the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentInformationDictionary@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentInformationDictionary@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Each delegate is stored in a static field so it stays reachable while native code holds
        /// the function pointer made from it.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtrPtr _GetValueDelegateInstance;
        
        private static int _GetValueDelegateHook(global::System.IntPtr __instance, string Name, ref string Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr _PutValueDelegateInstance;
        
        private static int _PutValueDelegateHook(global::System.IntPtr __instance, string Name, string Value)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        
        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        
        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        
        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _AddNewDelegateInstance;
        
        private static int _AddNewDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        /// <summary>
        /// Looks an entry up by its name; set_Value writes under a name, the counterpart of Item,
        /// which goes by position.
        /// </summary>
        public abstract string get_Value(string Name);
        
        public abstract void set_Value(string Name, string Value);
        
        public abstract IEngine GetApplication();
        
        public abstract int GetCount();
        
        /// <summary>
        /// Positional access; together with GetCount it lets a caller walk every entry.
        /// </summary>
        public abstract IDocumentInformationDictionaryItem Item(int Index);
        
        public abstract void DeleteAt(int Index);
        
        public abstract void DeleteAll();
        
        /// <summary>
        /// Creates an entry and returns its wrapper, so the caller can then set the entry's Name
        /// and Value.
        /// </summary>
        public abstract IDocumentInformationDictionaryItem AddNew();


        /// <summary>
        /// Adopts an existing native dictionary through the concrete
        /// IDocumentInformationDictionaryInternal type, without taking ownership of its memory.
        /// </summary>
        internal static IDocumentInformationDictionary __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDocumentInformationDictionaryInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the overload above, but it starts from a copy of the native struct passed by
        /// value.
        /// </summary>
        internal static IDocumentInformationDictionary __CreateInstance(IDocumentInformationDictionary.__Internal native, bool skipVTables = false)
        {
            return new IDocumentInformationDictionaryInternal(native, skipVTables);
        }

        /// <summary>
        /// Clears the pointer adjustment first. A null native pointer then stops here with no
        /// instance; otherwise the current table pointer is recorded, so SetupVTables leaves the
        /// adopted table alone.
        /// </summary>
        private protected IDocumentInformationDictionary(void* native, bool skipVTables = false) : base((void*)0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Chains to the adopting constructor with null, which only resets state, then allocates
        /// and owns its own block and registers it before the managed table is installed.
        /// </summary>
        private protected IDocumentInformationDictionary() : this((void*)0)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentInformationDictionary.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDocumentInformationDictionary");
        }

        private protected IDocumentInformationDictionary(IDocumentInformationDictionary _0) : this((void*)0)
        {
            // The argument models a C++ reference, so null is rejected with ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentInformationDictionary.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDocumentInformationDictionary.__Internal*) __Instance) = *((IDocumentInformationDictionary.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentInformationDictionary");
        }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Calls GetCount on every read, so the value is never cached and reflects deletions and
        /// additions made in between.
        /// </summary>
        public int Count
        {
            get
            {
                return GetCount();
            }
        }


        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Runs at most once per instance: a recorded table pointer, including one set when
        /// adopting a native object, makes it return at once. The static thunks and table are built
        /// by the first instance to get this far and are shared by all later ones.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunk order is GetEnumerator, get value, put value, GetApplication, GetCount,
            // Item, DeleteAt, DeleteAll, AddNew, and the table below relies on it.
            if (_Thunks == null)
            {
                _Thunks = new void*[9];
            
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();
            
                _GetValueDelegateInstance += _GetValueDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetValueDelegateInstance).ToPointer();
            
                _PutValueDelegateInstance += _PutValueDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutValueDelegateInstance).ToPointer();
            
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
            
                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();
            
                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();
            
                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();
            
                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();
            
                _AddNewDelegateInstance += _AddNewDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_AddNewDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                // The 128 bytes hold 16 eight-byte slots: seven copied from the current table at
                // offsets 0 to 48, then nine thunks at 56 to 120. For example, Item is the sixth
                // thunk and sits at 56 + 5 × 8 = 96.
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(128);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(*(void**)__Instance) + 0 + 48);
                *(void**)(vfptr0 + 56) = _Thunks[0];
                *(void**)(vfptr0 + 64) = _Thunks[1];
                *(void**)(vfptr0 + 72) = _Thunks[2];
                *(void**)(vfptr0 + 80) = _Thunks[3];
                *(void**)(vfptr0 + 88) = _Thunks[4];
                *(void**)(vfptr0 + 96) = _Thunks[5];
                *(void**)(vfptr0 + 104) = _Thunks[6];
                *(void**)(vfptr0 + 112) = _Thunks[7];
                *(void**)(vfptr0 + 120) = _Thunks[8];
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two references are equal when both are null or both wrap the same native address; a
        /// single null gives false before __Instance is read.
        /// </summary>
        public static bool operator ==(IDocumentInformationDictionary obj1, IDocumentInformationDictionary obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            if ((ReferenceEquals(obj1, null) && !ReferenceEquals(obj2, null)) || (!ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }
        
        public static bool operator !=(IDocumentInformationDictionary obj1, IDocumentInformationDictionary obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of another type give false; otherwise it defers to operator ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            var item = obj as IDocumentInformationDictionary;

            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the native address, matching ==, so wrappers of one native dictionary share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
