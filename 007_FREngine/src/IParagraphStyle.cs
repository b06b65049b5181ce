/*
 * Wraps a native paragraph style object for .NET and lets managed subclasses answer its five
 * getter calls (engine, base font, paragraph role, heading level, name). A wrapper either adopts
 * an existing native pointer, keeping its vtable, or allocates its own native block, registers it
 * in a shared pointer-to-wrapper map and swaps in a managed vtable. That vtable copies the first
 * seven native slots and points the last five at static delegate thunks. The thunks and the vtable
 * are built once and shared by every instance. Equality and hashing follow the native address, not
 * the managed reference.
 */
namespace FREngine
{
    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __FieldOffsetAttribute = global::System.Runtime.InteropServices.FieldOffsetAttribute;
    using __IntPtr = global::System.IntPtr;
    using __TypeAttributes = global::System.Reflection.TypeAttributes;
    using __Unmanaged = global::System.Runtime.InteropServices.UnmanagedType;
    
    public unsafe abstract partial class IParagraphStyle : global::System.IDisposable
    {
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The native layout is only the vtable pointer at offset 0, so the whole struct is 8
            /// bytes, one 64-bit pointer.
            /// </summary>
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds the native default constructor, which builds an object in place at the given
            /// address and returns a pointer.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphStyle@@QEAA@XZ")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Binds the native copy constructor, which takes the target address and the source
            /// object's address.
            /// </summary>
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphStyle@@QEAA@AEBU0@@Z")]
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        
        /// <summary>
        /// Maps a native address to its managed wrapper. The allocating constructors add themselves
        /// here, and a concurrent dictionary lets several threads register at once.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IParagraphStyle>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IParagraphStyle>();

        /// <summary>
        /// Address of the native object. It stays zero when a wrapper is built from a null pointer.
        /// </summary>
        internal System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Wraps an existing native pointer in the concrete IParagraphStyleInternal type. Unlike
        /// the allocating constructors, this path neither registers in NativeToManagedMap nor takes
        /// ownership.
        /// </summary>
        internal static IParagraphStyle __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IParagraphStyleInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but starts from a struct value instead of an address.
        /// </summary>
        internal static IParagraphStyle __CreateInstance(IParagraphStyle.__Internal native, bool skipVTables = false)
        {
            return new IParagraphStyleInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object it does not own. It records the current vtable so SetupVTables
        /// will return early for this instance, and the native vtable stays in place.
        /// </summary>
        private protected IParagraphStyle(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{ (*(void***) __Instance)[+0] };
        }

        /// <summary>
        /// Allocates an unmanaged block the size of __Internal, marks it owned and registers it
        /// before the vtable is set. Since this class is abstract, the runtime type is a subclass
        /// and its name differs from FREngine.IParagraphStyle, so subclasses pass false and get the
        /// full managed vtable.
        /// </summary>
        private protected IParagraphStyle()
        {
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IParagraphStyle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IParagraphStyle");

        }

        
        
        /// <summary>
        /// Allocates and registers like the default constructor. The null check runs before
        /// allocation, so a null argument throws before any block is added to
        /// NativeToManagedMap.
        /// </summary>
        private protected unsafe IParagraphStyle(IParagraphStyle _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IParagraphStyle.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IParagraphStyle.__Internal*) __Instance) = *((IParagraphStyle.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IParagraphStyle");

        }
        
        // <summary>
        // <para>Retrieves the root engine object.</para>
        // </summary>
        public abstract IEngine GetApplication();
        
        // <summary>
        // <para>Retrieves the base font.</para>
        // </summary>
        public abstract IFontStyle GetBaseFont();
        
        // <summary>
        // <para>Retrieves the paragraph role.</para>
        // </summary>
        public abstract ParagraphRoleEnum GetParagraphRole();
        
        // <summary>
        // <para>Retrieves the heading level.</para>
        // </summary>
        public abstract int GetHeadingLevel();
        
        // <summary>
        // <para>Retrieves the paragraph style name.</para>
        // </summary>
        public abstract string GetName();
        

        /// <summary>
        /// Forwards to the Dispose overload with true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }
            
        
        // <summary>
        // <para>Retrieves the root engine object.</para>
        // </summary>
        public IEngine Application
        {
            // Each property simply calls its abstract getter, so the subclass supplies every
            // value.
            get
            {
                return this.GetApplication();
            }
        }
        
        // <summary>
        // <para>Retrieves the base font.</para>
        // </summary>
        public IFontStyle BaseFont
        {
            get
            {
                return this.GetBaseFont();
            }
        }
        
        // <summary>
        // <para>Retrieves the paragraph role.</para>
        // </summary>
        public FREngine.ParagraphRoleEnum ParagraphRole
        {
            get
            {
                return this.GetParagraphRole();
            }
        }
        
        // <summary>
        // <para>Retrieves the heading level.</para>
        // </summary>
        public int HeadingLevel
        {
            get
            {
                return this.GetHeadingLevel();
            }
        }
        
        // <summary>
        // <para>Retrieves the paragraph style name.</para>
        // </summary>
        public string Name
        {
            get
            {
                return this.GetName();
            }
        }

        

        /// <summary>
        /// The static field holds the delegate so the garbage collector cannot free it while native
        /// code still holds its function pointer in _Thunks.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        
        /// <summary>
        /// Native entry for the application getter: it receives the native instance and a result
        /// pointer, returns 0 and leaves Result untouched.
        /// </summary>
        private static int _GetApplicationDelegateHook(
            global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetBaseFontDelegateInstance;
        
        private static int _GetBaseFontDelegateHook(
            global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_FREngine_ParagraphRoleEnumPtr _GetParagraphRoleDelegateInstance;
        
        /// <summary>
        /// The role is passed back through a typed enum pointer rather than an IntPtr.
        /// </summary>
        private static int _GetParagraphRoleDelegateHook(
            global::System.IntPtr __instance, 
            global::FREngine.ParagraphRoleEnum* Result)
        {
            return 0;
        }
        
        private static global::FREngine.Delegates.Func_int_IntPtr_intPtr _GetHeadingLevelDelegateInstance;
        
        /// <summary>
        /// The heading level is passed back through an int pointer.
        /// </summary>
        private static int _GetHeadingLevelDelegateHook(
            global::System.IntPtr __instance, 
            int* Result)
        {
            return 0;
        }
                
        private static global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr _GetNameDelegateInstance;
        
        /// <summary>
        /// Unlike the others, the name result is a by-ref managed string, marshalled through the
        /// delegate type named for a char pointer-to-pointer.
        /// </summary>
        private static int _GetNameDelegateHook(
            global::System.IntPtr __instance, 
            ref string Result)
        {
            return 0;
        }


        /// <summary>
        /// Per instance. It holds the vtable found on the native object before any swap, and a
        /// non-null value means setup is already done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers whose constructor allocated __Instance with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// A single managed vtable shared by all instances, built from the first instance that
        /// reaches setup.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the five hooks, in vtable order: application, base font, role,
        /// heading level, name.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the original vtable, then, unless destructorOnly, builds the thunks and the
        /// shared vtable and points the native object at it.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Setup runs at most once per instance.
            if (__OriginalVTables != null)
                return;
            
            __OriginalVTables = new void*[]{ (*(void***) __Instance)[+0] };
            // With destructorOnly the object keeps its native vtable and no hooks are installed.
            if (destructorOnly)
                return;

            // The thunks are created on the first call in the process and reused afterwards.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[5];
                
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetBaseFontDelegateInstance += _GetBaseFontDelegateHook;
                _Thunks[1] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetBaseFontDelegateInstance).ToPointer();
                _GetParagraphRoleDelegateInstance += _GetParagraphRoleDelegateHook;
                _Thunks[2] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetParagraphRoleDelegateInstance).ToPointer();
                _GetHeadingLevelDelegateInstance += _GetHeadingLevelDelegateHook;
                _Thunks[3] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetHeadingLevelDelegateInstance).ToPointer();
                _GetNameDelegateInstance += _GetNameDelegateHook;
                _Thunks[4] = global::System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(_GetNameDelegateInstance).ToPointer();
            }

            // The shared vtable is built once, using the vtable of the instance being set up at
            // that moment. The final step then writes it over the native object's vtable pointer.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                
                // 12 slots of 8 bytes each, 96 bytes. The block is kept for the life of the
                // process because every instance points at it.
                var vfptrs0 = (void**)global::System.Runtime.InteropServices.Marshal.AllocHGlobal(12 * 8);
                __ManagedVTables[0] = vfptrs0;
                // Slots 0 to 6 are copied unchanged from the native vtable, so those calls still
                // reach native code.
                vfptrs0[0 + 0] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 0];
                vfptrs0[0 + 1] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 1];
                vfptrs0[0 + 2] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 2];
                vfptrs0[0 + 3] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 3];
                vfptrs0[0 + 4] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 4];
                vfptrs0[0 + 5] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 5];
                vfptrs0[0 + 6] = (*(void***) (new global::System.IntPtr((*(void**)__Instance))))[0 + 6];
                // Slots 7 to 11 route the five getters to the managed hooks, in the same order as
                // the _Thunks array.
                vfptrs0[0 + 7] = _Thunks[0];
                vfptrs0[0 + 8] = _Thunks[1];
                vfptrs0[0 + 9] = _Thunks[2];
                vfptrs0[0 + 10] = _Thunks[3];
                vfptrs0[0 + 11] = _Thunks[4];
            }
            }
            
            *(void**) __Instance = __ManagedVTables[0];
        }

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise the wrappers are equal
        /// when they share a native address. For example, two wrappers created from the same
        /// pointer compare equal.
        /// </summary>
        public static bool operator==(IParagraphStyle obj1, IParagraphStyle obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) { return true; }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) { return false; }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IParagraphStyle obj1, IParagraphStyle obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects that are not IParagraphStyle, then defers to the
        /// address comparison.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            var inst = obj as IParagraphStyle;
            return inst != (IParagraphStyle)null && this == inst;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with the equality operator.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
