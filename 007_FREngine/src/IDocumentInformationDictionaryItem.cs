/*
 * Wraps a native metadata entry (a name/value pair) in a managed object. Its Name and Value
 * properties forward to abstract getter and setter methods that a subclass implements. A wrapper
 * comes either from __CreateInstance, which adopts an existing native address without owning it,
 * or from the protected constructors, which allocate an 8-byte native block, register it in
 * NativeToManagedMap and then call SetupVTables. SetupVTables builds one static 12-slot table that
 * keeps the first seven native slots and routes the last five to delegate thunks, then points the
 * instance at that table. Equality and hashing use the native address, so two wrappers of one
 * native object compare equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    public abstract unsafe partial class IDocumentInformationDictionaryItem : IDisposable
    {
        /// <summary>
        /// Native layout is a single pointer at offset 0, the object's virtual-function table
        /// pointer. Its 8-byte size is what the allocating constructors request from AllocHGlobal.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Exported native entry points that run on an instance address; cctor also takes a
            /// second instance address as its source.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentInformationDictionaryItem@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IDocumentInformationDictionaryItem@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the table pointer the native object had before any replacement; a non-null value
        /// also tells SetupVTables that setup has already happened for this instance.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// True only for wrappers that allocated their own native block, never for ones that adopt
        /// an address through __CreateInstance.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Maps a native address to the wrapper that allocated it and is shared across threads; the
        /// allocating constructors add entries, and assigning an address already present replaces
        /// the older wrapper.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentInformationDictionaryItem> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IDocumentInformationDictionaryItem>();
        
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Adopts an existing native object by wrapping its address in the concrete
        /// IDocumentInformationDictionaryItemInternal type; this base constructor neither takes
        /// ownership nor adds a map entry.
        /// </summary>
        internal static IDocumentInformationDictionaryItem __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IDocumentInformationDictionaryItemInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Same as the overload above, but it starts from a copy of the native struct passed by
        /// value.
        /// </summary>
        internal static IDocumentInformationDictionaryItem __CreateInstance(IDocumentInformationDictionaryItem.__Internal native, bool skipVTables = false)
        {
            return new IDocumentInformationDictionaryItemInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance at zero and __OriginalVTables null. Otherwise the
        /// current table pointer is recorded, which makes any later SetupVTables call return at
        /// once, so an adopted object's native table stays untouched.
        /// </summary>
        private protected IDocumentInformationDictionaryItem(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        /// <summary>
        /// Allocates, owns and registers the block before SetupVTables runs, because SetupVTables
        /// reads and writes the table pointer through __Instance.
        /// </summary>
        private protected IDocumentInformationDictionaryItem()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentInformationDictionaryItem.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IDocumentInformationDictionaryItem");
        }

        private protected IDocumentInformationDictionaryItem(IDocumentInformationDictionaryItem _0)
        {
            // The argument models a C++ reference, so null is rejected with ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IDocumentInformationDictionaryItem.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IDocumentInformationDictionaryItem.__Internal*) __Instance) = *((IDocumentInformationDictionaryItem.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IDocumentInformationDictionaryItem");
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        /// <summary>
        /// Name and Value forward straight to the abstract accessors, so any validation or native
        /// call lives in the subclass.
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

        public string Value
        {
            get
            {
                return GetValue();
                
            }

            set
            {
                PutValue(value);
            }
        }

        /// <summary>
        /// Static delegate fields keep each delegate reachable for as long as native code may call
        /// the function pointer made from it; a collected delegate would leave its table slot
        /// pointing at freed code.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        
        private static int _GetNameDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _PutNameDelegateInstance;
        
        private static int _PutNameDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetValueDelegateInstance;
        
        private static int _GetValueDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtr _PutValueDelegateInstance;
        
        private static int _PutValueDelegateHook(global::System.IntPtr __instance, string Value)
        {
            return 0;
        }
        
        public abstract IEngine GetApplication();
        
        public abstract string GetName();
        
        public abstract void PutName(string Value);
        
        public abstract string GetValue();
        
        public abstract void PutValue(string Value);


        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Installs the managed table on this instance. It returns early when a table pointer is
        /// already recorded, so it runs at most once per instance and never for adopted objects.
        /// The thunk array and table are static, so the first instance that gets past the checks
        /// builds them and every later instance reuses them.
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
            // The _Thunks order is GetApplication, GetName, PutName, GetValue, PutValue, and it
            // must match the order in which the thunks are written into the table below.
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
            
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
            
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
            
                _PutNameDelegateInstance += _PutNameDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutNameDelegateInstance).ToPointer();
            
                _GetValueDelegateInstance += _GetValueDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetValueDelegateInstance).ToPointer();
            
                _PutValueDelegateInstance += _PutValueDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutValueDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                // The 96 bytes hold 12 eight-byte slots. Slots 0 to 6 (offsets 0 to 48) are copied
                // from the table the instance currently points to, and slots 7 to 11 (offsets 56
                // to 88) take the five thunks; for example, PutName lands at 56 + 2 × 8 = 72.
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(96);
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
            }

            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two references are equal when both are null or both wrap the same native address; a
        /// single null gives false before __Instance is ever read.
        /// </summary>
        public static bool operator ==(IDocumentInformationDictionaryItem obj1, IDocumentInformationDictionaryItem obj2)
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
        
        public static bool operator !=(IDocumentInformationDictionaryItem obj1, IDocumentInformationDictionaryItem obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and objects of another type give false; otherwise it defers to operator ==, which
        /// compares native addresses.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            var item = obj as IDocumentInformationDictionaryItem;

            return item != null && item == this;
        }

        /// <summary>
        /// Hashes the native address so it agrees with ==, which means wrappers of one native
        /// object share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
