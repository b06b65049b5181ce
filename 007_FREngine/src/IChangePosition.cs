/*
 * Wraps two native change-tracking objects, a position and a location, as abstract managed classes
 * whose instances are identified by their native address. Each owning constructor allocates an
 * 8-byte native block, registers the wrapper in a per-class concurrent map and calls SetupVTables.
 * SetupVTables builds one native table per class: the first seven entries are copied from the
 * instance's existing table, and function pointers for static managed delegates follow them. The
 * instance's first word is then pointed at that shared table, so native callers reach the managed
 * stubs through the extra slots. Wrappers made from an existing native pointer record its table
 * but do not replace it, own it or register it. Equality and hashing use only the native address.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
namespace FREngine
{
    public unsafe abstract partial class IChangePosition : IDisposable
    {
        /// <summary>
        /// Maps native addresses to the wrapper that owns them, so a native pointer can be traced
        /// back to its managed object. Both owning constructors add themselves here right after
        /// allocating. A concurrent dictionary lets wrappers be created on several threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IChangePosition> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IChangePosition>();
        
        /// <summary>
        /// Mirrors the native layout as 8 bytes holding only the virtual-table pointer at offset 0.
        /// SetupVTables reads and overwrites that same word.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            /// <summary>
            /// Imported from the FREngine library with the Cdecl convention under the exact
            /// entry-point name given. It takes the address of the instance memory and returns a
            /// pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChangePosition@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Same import style as ctor, with a second pointer argument for the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChangePosition@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        // Pointer to adjust for multiple base classes
        private protected int __PointerAdjustment;
        // The various VTables in the class hierarchy
        #region Virtual table interrogation
        
        private protected void *[] __OriginalVTables;
        /// <summary>
        /// Set only by the two constructors that allocate the native block themselves; the
        /// native-pointer constructor leaves it false.
        /// </summary>
        private protected bool __ownsNativeInstance;
                /// <summary>
                /// Runs at most once per instance, because a non-null __OriginalVTables means the
                /// table was already captured. The thunk array and the managed table are static, so
                /// the first instance to reach each block builds it. Every later instance only gets
                /// its first word pointed at the shared table.
                /// </summary>
                private void SetupVTables(bool destructorOnly = false)
                {
                    if (__OriginalVTables != null)
                        return;
        
                    // Saves the table pointer currently stored in the instance's first word. The
                    // copies below read their first seven entries from it.
                    __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };

                    // When destructorOnly is true, the original table is recorded but the instance
                    // keeps pointing at it, and no thunks or managed table are built.
                    if (destructorOnly)
                        return;
                    
                // Setup the delegate thunks
                            
                lock (NativeToManagedMap)
                {
                if (_Thunks == null)
                {    
                    // Five thunks, one for each managed getter, which follow the seven copied
                    // slots.
                    _Thunks = new void*[5];
                    // The delegates are kept in static fields so they stay reachable. A pointer
                    // from GetFunctionPointerForDelegate can only be called while its delegate is
                    // alive; without these references, native callers would jump into collected
                    // code.
                    _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                    _GetPageIndexDelegateInstance += _GetPageIndexDelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetPageIndexDelegateInstance).ToPointer();
                    _GetBlockNumberDelegateInstance += _GetBlockNumberDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetBlockNumberDelegateInstance).ToPointer();
                    _GetParagraphIndexDelegateInstance += _GetParagraphIndexDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetParagraphIndexDelegateInstance).ToPointer();
                    _GetSymbolIndexDelegateInstance += _GetSymbolIndexDelegateHook;
                    _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetSymbolIndexDelegateInstance).ToPointer();
                }
                        
                // The table has twelve 8-byte slots: slots 0 to 6 are copied from the original
                // table and slots 7 to 11 hold the thunks. For example, _Thunks[2] lands at byte
                // offset 56 + 2 * 8 = 72, which is slot 9.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                                                        
                    // Takes 12 * 8 = 96 bytes of unmanaged memory, so the garbage collector never
                    // moves the table while native code holds its address.
                    var vfptr0 = Marshal.AllocHGlobal(12 * 8);
                              
                    __ManagedVTables[0] = vfptr0.ToPointer();    

                    *(void**)(vfptr0 + 0) = ((void**)__OriginalVTables[0])[0 + 0];

                    *(void**)(vfptr0 + 8) = ((void**)__OriginalVTables[0])[0 + 1];

                    *(void**)(vfptr0 + 16) = ((void**)__OriginalVTables[0])[0 + 2];

                    *(void**)(vfptr0 + 24) = ((void**)__OriginalVTables[0])[0 + 3];

                    *(void**)(vfptr0 + 32) = ((void**)__OriginalVTables[0])[0 + 4];

                    *(void**)(vfptr0 + 40) = ((void**)__OriginalVTables[0])[0 + 5];

                    *(void**)(vfptr0 + 48) = ((void**)__OriginalVTables[0])[0 + 6];
                                        
                    *(void**)(vfptr0 + 56) = (void*) _Thunks[0];

                    *(void**)(vfptr0 + 64) = (void*) _Thunks[1];

                    *(void**)(vfptr0 + 72) = (void*) _Thunks[2];

                    *(void**)(vfptr0 + 80) = (void*) _Thunks[3];

                    *(void**)(vfptr0 + 88) = (void*) _Thunks[4];
                 }
                }
             
                ((void**)__Instance)[0] = __ManagedVTables[0];
                }
        #endregion
                
                /// <summary>
                /// Native address of the wrapped object; it stays zero when the native-pointer
                /// constructor was given null. The equality operators and GetHashCode depend only
                /// on this value.
                /// </summary>
                internal global::System.IntPtr __Instance { get; private protected set; }

                /// <summary>
                /// Wraps an existing native object and returns an IChangePositionInternal built
                /// from the raw pointer.
                /// </summary>
                internal static IChangePosition __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
                {
                    return new IChangePositionInternal(native.ToPointer(), skipVTables);
                }

                /// <summary>
                /// Overload that takes the native struct by value rather than its address and
                /// passes it straight to IChangePositionInternal.
                /// </summary>
                internal static IChangePosition __CreateInstance(global::FREngine.IChangePosition.__Internal native, bool skipVTables = false)
                {
                    return new IChangePositionInternal(native, skipVTables);
                }

                /// <summary>
                /// Used when the native object already exists: it stores the address and records
                /// the current table but leaves the table in place. It does not take ownership and
                /// does not register in NativeToManagedMap. A null pointer returns early and leaves
                /// __Instance at zero.
                /// </summary>
                private protected IChangePosition(void* native, bool skipVTables = false)
                {
                    if (native == null)
                        return;
                    __Instance = new IntPtr(native);
                    __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
                }

                private protected IChangePosition()
                {
                    // Allocates 8 bytes, exactly the size of __Internal, so the block holds only
                    // the table pointer that SetupVTables reads and replaces.
                    __Instance = Marshal.AllocHGlobal(8);
                    __ownsNativeInstance = true;
                    NativeToManagedMap[__Instance] = this;
                    // The argument is true only when the runtime type's full name is exactly the
                    // base class name. For any derived type it is false, so the managed table is
                    // built and installed.
                    SetupVTables(GetType().FullName == "FREngine.IChangePosition");
                }

                /// <summary>
                /// Requires a non-null source wrapper. It allocates and registers its own block
                /// just like the parameterless constructor, so the new wrapper's address differs
                /// from the source's and the two compare unequal.
                /// </summary>
                private protected IChangePosition(global::FREngine.IChangePosition _0)
                {
                    if ((object)_0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                    __Instance = Marshal.AllocHGlobal(8);
                    __ownsNativeInstance = true;
                    NativeToManagedMap[__Instance] = this;
                    var __arg0 = _0.__Instance;
                    *((IChangePosition.__Internal*) __Instance) = *((IChangePosition.__Internal*) __arg0);
                    SetupVTables(GetType().FullName == "FREngine.IChangePosition");
                }

                public virtual void Dispose()
                {
                    Dispose(disposing: true);
                }

                public virtual void Dispose(bool disposing) { }

                /// <summary>
                /// Each abstract getter has a read-only property that calls it on every read, so
                /// nothing is cached and the derived class alone decides each result.
                /// </summary>
                public abstract IEngine GetApplication();
                
                public IEngine Application
                {
                    get
                    {
                        return GetApplication();
                    }
                }

                /// <summary>
                /// Page index of the position. Block number, paragraph index and symbol index below
                /// follow the same getter-plus-property pattern.
                /// </summary>
                public abstract int GetPageIndex();
                
                public int PageIndex
                {
                    get
                    {
                        return GetPageIndex();
                    }
                }

                public abstract int GetBlockNumber();
                
                public int BlockNumber
                {
                    get
                    {
                        return GetBlockNumber();
                    }
                }

                public abstract int GetParagraphIndex();
                
                public int ParagraphIndex
                {
                    get
                    {
                        return GetParagraphIndex();
                    }
                }

                public abstract int GetSymbolIndex();
                
                public int SymbolIndex
                {
                    get
                    {
                        return GetSymbolIndex();
                    }
                }

                #region Virtual tables and thunks

                private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
                {
                    return 0;
                }


                private static int _GetPageIndexDelegateHook(IntPtr __instance, int* Result)
                {
                    return 0;
                }


                private static int _GetBlockNumberDelegateHook(IntPtr __instance, int* Result)
                {
                    return 0;
                }


                private static int _GetParagraphIndexDelegateHook(IntPtr __instance, int* Result)
                {
                    return 0;
                }


                private static int _GetSymbolIndexDelegateHook(IntPtr __instance, int* Result)
                {
                    return 0;
                }


                /// <summary>
                /// Shared by every instance of the class. Both arrays are built on the first
                /// SetupVTables call that needs them and reused afterwards, so all wrapped
                /// instances point at one table.
                /// </summary>
                private static void*[] __ManagedVTables;
                private static void*[] _Thunks;
                /// <summary>
                /// Has the signature int(IntPtr, IntPtr). The page, block, paragraph and symbol
                /// delegates below instead take an int pointer as their second argument, matching
                /// their hooks.
                /// </summary>
                private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

                private static Delegates.Func_int_IntPtr_intPtr _GetPageIndexDelegateInstance;

                private static Delegates.Func_int_IntPtr_intPtr _GetBlockNumberDelegateInstance;

                private static Delegates.Func_int_IntPtr_intPtr _GetParagraphIndexDelegateInstance;

                private static Delegates.Func_int_IntPtr_intPtr _GetSymbolIndexDelegateInstance;

                #endregion

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address,
        /// regardless of managed identity. One null and one non-null gives false.
        /// </summary>
        public static bool operator==(IChangePosition obj1, IChangePosition obj2)
        {
            if (obj1 is null && obj2 is null)
            {
                return true;
            }
            
            if ((obj1 is null) != (obj2 is null))
            {
                return false;
            }
            
                        // Compares addresses only, so a wrapper made by __CreateInstance around an
                        // owned block's address equals the owning wrapper.
                        return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IChangePosition obj1, IChangePosition obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// An object of another type becomes null through the as cast and gives false. Otherwise it
        /// defers to operator==, so Equals and == always agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            var result = obj as IChangePosition;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native address, which matches equality: wrappers that are equal share an
        /// address and therefore a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }

    public unsafe abstract partial class IChangeLocation : IDisposable
    {
        /// <summary>
        /// Plays the same role as the position map but is a separate static dictionary. A location
        /// and a position at the same address are therefore tracked independently.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IChangeLocation> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IChangeLocation>();
        
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChangeLocation@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IChangeLocation@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
        // Pointer to adjust for multiple base classes
        private protected int __PointerAdjustment;
        // The various VTables in the class hierarchy
        #region Virtual table interrogation
        
        private protected void *[] __OriginalVTables;
        private protected bool __ownsNativeInstance;
                /// <summary>
                /// Uses the same once-per-instance capture and the same shared static table as
                /// IChangePosition, with four thunks instead of five.
                /// </summary>
                private void SetupVTables(bool destructorOnly = false)
                {
                    if (__OriginalVTables != null)
                        return;
        
                    __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };

                    if (destructorOnly)
                        return;
                    
                // Setup the delegate thunks
                            
                lock (NativeToManagedMap)
                {
                if (_Thunks == null)
                {    
                    // Four thunks, for the application, start position, end position and
                    // region-for-page getters in that order.
                    _Thunks = new void*[4];
                    _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                    _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                    _GetStartPositionDelegateInstance += _GetStartPositionDelegateHook;
                    _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetStartPositionDelegateInstance).ToPointer();
                    _GetEndPositionDelegateInstance += _GetEndPositionDelegateHook;
                    _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetEndPositionDelegateInstance).ToPointer();
                    _GetRegionForPageDelegateInstance += _GetRegionForPageDelegateHook;
                    _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetRegionForPageDelegateInstance).ToPointer();
                }
                        
                // The table has eleven 8-byte slots: slots 0 to 6 are copied from the original
                // table and slots 7 to 10 hold the thunks. For example, _Thunks[3] sits at byte
                // offset 56 + 3 * 8 = 80, the last slot.
                if (__ManagedVTables == null)
                {
                    __ManagedVTables = new void*[1];
                                                        
                    // Takes 11 * 8 = 88 bytes of unmanaged memory, one slot fewer than the
                    // position table.
                    var vfptr0 = Marshal.AllocHGlobal(11 * 8);
                              
                    __ManagedVTables[0] = vfptr0.ToPointer();    

                    *(void**)(vfptr0 + 0) = ((void**)__OriginalVTables[0])[0 + 0];

                    *(void**)(vfptr0 + 8) = ((void**)__OriginalVTables[0])[0 + 1];

                    *(void**)(vfptr0 + 16) = ((void**)__OriginalVTables[0])[0 + 2];

                    *(void**)(vfptr0 + 24) = ((void**)__OriginalVTables[0])[0 + 3];

                    *(void**)(vfptr0 + 32) = ((void**)__OriginalVTables[0])[0 + 4];

                    *(void**)(vfptr0 + 40) = ((void**)__OriginalVTables[0])[0 + 5];
                                
                    *(void**)(vfptr0 + 48) = ((void**)__OriginalVTables[0])[0 + 6];
                        
                    *(void**)(vfptr0 + 56) = (void*) _Thunks[0];

                    *(void**)(vfptr0 + 64) = (void*) _Thunks[1];

                    *(void**)(vfptr0 + 72) = (void*) _Thunks[2];

                    *(void**)(vfptr0 + 80) = (void*) _Thunks[3];
                 }
                }
             
                ((void**)__Instance)[0] = __ManagedVTables[0];
                }
        #endregion
                
                /// <summary>
                /// Native address of the wrapped location; equality and hashing use only this
                /// value.
                /// </summary>
                internal global::System.IntPtr __Instance { get; private protected set; }

                /// <summary>
                /// Wraps an existing native location and returns an IChangeLocationInternal built
                /// from the raw pointer.
                /// </summary>
                internal static IChangeLocation __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
                {
                    return new IChangeLocationInternal(native.ToPointer(), skipVTables);
                }

                internal static IChangeLocation __CreateInstance(global::FREngine.IChangeLocation.__Internal native, bool skipVTables = false)
                {
                    return new IChangeLocationInternal(native, skipVTables);
                }

                /// <summary>
                /// Wraps an existing object without owning it, replacing its table or registering
                /// it in the map. A null pointer leaves __Instance at zero.
                /// </summary>
                private protected IChangeLocation(void* native, bool skipVTables = false)
                {
                    if (native == null)
                        return;
                    __Instance = new IntPtr(native);
                    __OriginalVTables = new void*[]{ ((void**)__Instance)[0] };
                }

                private protected IChangeLocation()
                {
                    // Allocates the same 8-byte block as IChangePosition; the wrapper owns it and
                    // is registered before the table is installed.
                    __Instance = Marshal.AllocHGlobal(8);
                    __ownsNativeInstance = true;
                    NativeToManagedMap[__Instance] = this;
                    SetupVTables(GetType().FullName == "FREngine.IChangeLocation");
                }

                /// <summary>
                /// Requires a non-null source wrapper. It gets its own newly allocated address, so
                /// it never compares equal to the source.
                /// </summary>
                private protected IChangeLocation(global::FREngine.IChangeLocation _0)
                {
                    if ((object)_0 == null) throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
                    __Instance = Marshal.AllocHGlobal(8);
                    __ownsNativeInstance = true;
                    NativeToManagedMap[__Instance] = this;
                    var __arg0 = _0.__Instance;
                    *((IChangeLocation.__Internal*) __Instance) = *((IChangeLocation.__Internal*) __arg0);
                    SetupVTables(GetType().FullName == "FREngine.IChangeLocation");
                }

                public virtual void Dispose()
                {
                    Dispose(disposing: true);
                }

                public virtual void Dispose(bool disposing) { }

                public abstract IEngine GetApplication();
                
                public IEngine Application
                {
                    get
                    {
                        return GetApplication();
                    }
                }

                /// <summary>
                /// Start and end positions are returned as IChangePosition wrappers, so comparing
                /// them uses that class's address equality.
                /// </summary>
                public abstract IChangePosition GetStartPosition();
                
                public IChangePosition StartPosition
                {
                    get
                    {
                        return GetStartPosition();
                    }
                }

                public abstract IChangePosition GetEndPosition();
                
                public IChangePosition EndPosition
                {
                    get
                    {
                        return GetEndPosition();
                    }
                }

                /// <summary>
                /// Unlike the other getters, this one takes a page index and has no property
                /// wrapper. Its hook receives the page index as an int between the instance and
                /// result pointers.
                /// </summary>
                public abstract IRegion get_RegionForPage(int PageIndex);
                #region Virtual tables and thunks

                private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
                {
                    return 0;
                }


                private static int _GetStartPositionDelegateHook(IntPtr __instance, IntPtr Result)
                {
                    return 0;
                }


                private static int _GetEndPositionDelegateHook(IntPtr __instance, IntPtr Result)
                {
                    return 0;
                }


                private static int _GetRegionForPageDelegateHook(IntPtr __instance, int PageIndex, IntPtr Result)
                {
                    return 0;
                }


                /// <summary>
                /// Shared static arrays, built once by the first SetupVTables call and separate
                /// from IChangePosition's.
                /// </summary>
                private static void*[] __ManagedVTables;
                private static void*[] _Thunks;
                private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

                private static Delegates.Func_int_IntPtr_IntPtr _GetStartPositionDelegateInstance;

                private static Delegates.Func_int_IntPtr_IntPtr _GetEndPositionDelegateInstance;

                /// <summary>
                /// The only delegate with three arguments, int(IntPtr, int, IntPtr), which carries
                /// get_RegionForPage's extra page index.
                /// </summary>
                private static Delegates.Func_int_IntPtr_int_IntPtr _GetRegionForPageDelegateInstance;

                #endregion

        /// <summary>
        /// Same rule as for positions: both null, or both wrap the same native address.
        /// </summary>
        public static bool operator==(IChangeLocation obj1, IChangeLocation obj2)
        {
            if (obj1 is null && obj2 is null)
            {
                return true;
            }
            
            if ((obj1 is null) != (obj2 is null))
            {
                return false;
            }
            
                        return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IChangeLocation obj1, IChangeLocation obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Objects of another type give false; otherwise it defers to operator==, so Equals and ==
        /// agree.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            var result = obj as IChangeLocation;
            return result != null && result == this;
        }

        /// <summary>
        /// Hashes the native address, which keeps hashing consistent with the address-based
        /// equality.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }

    }
}
