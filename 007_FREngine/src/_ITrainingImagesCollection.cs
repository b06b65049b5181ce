/*
 * Wraps a native training-images collection in an abstract managed class whose members stand for
 * reading, replacing, inserting, adding and deleting images by index. The class also exposes the
 * owning engine and the count. Instances either wrap an existing native pointer, which keeps its
 * own function table, or allocate one pointer of native memory. In the second case the object is
 * registered in NativeToManagedMap, and SetupVTables points it at a shared managed table. In that
 * table, the first seven slots are copied from the instance and the last ten call static hooks.
 * Equality and hashing go by the native address, so two wrappers over one native object compare
 * equal.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    namespace Delegates
    {
        /// <summary>
        /// Thiscall callback shape for slots that take an index and return an object through an out
        /// pointer; GetElement and Item use it, and so does PutElement, which passes the image
        /// pointer in the same position.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.ThisCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        internal unsafe delegate int Func_int_IntPtr_int_IntPtr(global::System.IntPtr __instance, int @Index, 
            [System.Runtime.InteropServices.OutAttribute()] global::System.IntPtr @Result);


        /// <summary>
        /// Callback shape for insertion: the image pointer comes first and the target index second,
        /// the reverse of the GetElement shape above.
        /// </summary>
        [System.Runtime.InteropServices.UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.ThisCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        internal unsafe delegate int Func_int_IntPtr_IntPtr_int(global::System.IntPtr __instance, 
            [System.Runtime.InteropServices.InAttribute()] global::System.IntPtr @Value, int @Index);

    }

    /// <summary>
    /// <para>Defines one training images collection.</para>
    /// </summary>
    public abstract unsafe class ITrainingImagesCollection : IEnumerable, System.IDisposable
    {
        /// <summary>
        /// Layout of the native object as managed code sees it: one 8-byte function-table pointer
        /// at offset 0. sizeof of this struct sets how much the allocating constructors request, so
        /// each allocation holds exactly one pointer.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401", Justification = "For performance reasons.")]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl import from the FREngine library, bound by its exported symbol, that takes the
            /// instance address and returns an IntPtr.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingImagesCollection@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Companion import that also receives the source object's address as _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingImagesCollection@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, 
                global::System.IntPtr _0);
        }

        /// <summary>
        /// Static delegate fields hold every hook delegate for the life of the process. A function
        /// pointer from Marshal.GetFunctionPointerForDelegate stays callable only while its
        /// delegate is reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _PutElementDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr_int _InsertAtDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _AddDelegateInstance;
        private static Delegates.Func_int_IntPtr_int _DeleteAtDelegateInstance;
        private static Delegates.Func_int_IntPtr _DeleteAllDelegateInstance;
        /// <summary>
        /// One managed function table shared by every instance that SetupVTables rewires; it is
        /// built from the first such instance.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Ten hook function pointers; entry i is written into table slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Abstract operations that the Element indexer, Application and Count forward to; a
        /// concrete subclass supplies the behaviour.
        /// </summary>
        public abstract ITrainingImage GetElement(int Index);
        public abstract void PutElement(int Index, ITrainingImage Value);
        public abstract FREngine.IEngine GetApplication();
        public abstract int GetCount();
        public abstract ITrainingImage Item(int Index);
        public abstract void InsertAt(ITrainingImage Value, int Index);
        public abstract void Add(ITrainingImage Value);
        public abstract void DeleteAt(int Index);
        public abstract void DeleteAll();

        /// <summary>
        /// Wraps an existing native pointer in ITrainingImagesCollectionInternal, passing
        /// skipVTables through unchanged.
        /// </summary>
        internal static ITrainingImagesCollection __CreateInstance(global::System.IntPtr native, 
            bool skipVTables = false)
        {
            return new ITrainingImagesCollectionInternal((void*) native, skipVTables);
        }

        internal static ITrainingImagesCollection __CreateInstance(ITrainingImagesCollection.__Internal native, 
            bool skipVTables = false)
        {
            return new ITrainingImagesCollectionInternal(native, skipVTables);
        }

        /// <summary>
        /// The pointer-wrapping constructor. A null pointer leaves __Instance unset. Otherwise it
        /// records the current table pointer in __OriginalVTables, so any later SetupVTables call
        /// returns at once and the native object keeps its own table.
        /// </summary>
        private protected ITrainingImagesCollection(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[1] { *(void**) __Instance };
        }

        /// <summary>
        /// Chaining to the null-pointer constructor leaves __OriginalVTables null, which
        /// SetupVTables needs before it will install the managed table. The object is entered in
        /// NativeToManagedMap before its table is swapped.
        /// </summary>
        private protected ITrainingImagesCollection()
            : this((void*) null)
        {
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainingImagesCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITrainingImagesCollection");
            
        }

        /// <summary>
        /// Follows the same allocate, own and register steps as the parameterless constructor. A
        /// null _0 throws ArgumentNullException, and the table setup does not run in that case.
        /// </summary>
        private protected ITrainingImagesCollection(FREngine.ITrainingImagesCollection _0)
            : this((void*) null)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(ITrainingImagesCollection.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITrainingImagesCollection.__Internal*) __Instance) = *((ITrainingImagesCollection.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITrainingImagesCollection");
        }

        /// <summary>
        /// IndexerName makes the indexer appear to other .NET languages as a property called
        /// Element. Reads call GetElement and writes call PutElement with the same index.
        /// </summary>
        [global::System.Runtime.CompilerServices.IndexerName("Element")]
        public ITrainingImage this[int Index]
        {
            get
            {
                return GetElement(Index);
            }

            set
            {
                PutElement(Index, value);
            }
        }

        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public int Count
        {
            get
            {
                return GetCount();
            }
        }

        /// <summary>
        /// Each hook matches its delegate shape and returns 0 to the native caller without reading
        /// its arguments or writing through its result pointer.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetElementDelegateHook(global::System.IntPtr __instance, int Index, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutElementDelegateHook(global::System.IntPtr __instance, int Index, 
            global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Nothing is stored through Result, so the native caller's int keeps whatever it held
        /// before the call.
        /// </summary>
        private static int _GetCountDelegateHook(global::System.IntPtr __instance, 
            int* Result)
        {
            return 0;
        }

        private static int _ItemDelegateHook(global::System.IntPtr __instance, int Index, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _InsertAtDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Value, int Index)
        {
            return 0;
        }

        private static int _AddDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _DeleteAtDelegateHook(global::System.IntPtr __instance, int Index)
        {
            return 0;
        }

        private static int _DeleteAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// Replaces the instance's function-table pointer with the shared managed table, unless an
        /// original table is already recorded.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // This is true for wrapped native pointers and on any repeat call, so the table is
            // swapped at most once per instance.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[1] { *(void**) __Instance };
            // Constructors pass true only when the runtime type's full name is exactly
            // FREngine.ITrainingImagesCollection. In that case the original table is recorded and
            // nothing is replaced.
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // The thunks are built once per process and then reused by every later instance.
            if (_Thunks == null)
            {
                _Thunks = new void*[10];

                // The += on a null field just stores the hook delegate, so each field holds
                // exactly one target.
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();

                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();

                _PutElementDelegateInstance += _PutElementDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutElementDelegateInstance).ToPointer();

                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();

                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();

                _InsertAtDelegateInstance += _InsertAtDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_InsertAtDelegateInstance).ToPointer();

                _AddDelegateInstance += _AddDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_AddDelegateInstance).ToPointer();

                _DeleteAtDelegateInstance += _DeleteAtDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_DeleteAtDelegateInstance).ToPointer();

                _DeleteAllDelegateInstance += _DeleteAllDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_DeleteAllDelegateInstance).ToPointer();

            }

            // The table is built once from the table pointer of whichever instance reaches this
            // point first; later instances reuse it without copying again.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 17 slots of 8 bytes each: seven copied entries followed by ten thunks. For
                // example, the count hook sits in slot 11 (7 + 4), 88 bytes into the table.
                var vfptr0 = (void**) Marshal.AllocHGlobal(17 * 8);
                // This memory is allocated with AllocHGlobal, and no code here frees it.
                __ManagedVTables[0] = vfptr0;
                ((void**) vfptr0)[0] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 0];
                ((void**) vfptr0)[1] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 1];
                ((void**) vfptr0)[2] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 2];
                ((void**) vfptr0)[3] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 3];
                ((void**) vfptr0)[4] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 4];
                ((void**) vfptr0)[5] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 5];
                ((void**) vfptr0)[6] = ((void**) new global::System.IntPtr((void*) *(void**) __Instance))[0 + 6];
                ((void**) vfptr0)[7] = (void*) _Thunks[0];
                ((void**) vfptr0)[8] = (void*) _Thunks[1];
                ((void**) vfptr0)[9] = (void*) _Thunks[2];
                ((void**) vfptr0)[10] = (void*) _Thunks[3];
                ((void**) vfptr0)[11] = (void*) _Thunks[4];
                ((void**) vfptr0)[12] = (void*) _Thunks[5];
                ((void**) vfptr0)[13] = (void*) _Thunks[6];
                ((void**) vfptr0)[14] = (void*) _Thunks[7];
                ((void**) vfptr0)[15] = (void*) _Thunks[8];
                ((void**) vfptr0)[16] = (void*) _Thunks[9];
            }

            *(void**) __Instance = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; otherwise the result compares native
        /// addresses, not managed references.
        /// </summary>
        public static bool operator ==(ITrainingImagesCollection obj1, ITrainingImagesCollection obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }

            // This check is true when exactly one side is null.
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(ITrainingImagesCollection obj1, ITrainingImagesCollection obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A non-null object of another type gives false; an ITrainingImagesCollection is compared
        /// through the overloaded != operator, so this call means the same as ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            ITrainingImagesCollection comparingObj = obj as ITrainingImagesCollection;

            if (ReferenceEquals(comparingObj, null))
            {
                return false;
            }

            if (comparingObj != this)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The hash comes from the native address, so it agrees with Equals for wrappers over the
        /// same object.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
