/*
 * Wraps a native image preprocessing parameters object for managed callers, holding the address of
 * an 8-byte native object whose first field is a virtual table pointer. A wrapper either adopts an
 * existing native address or allocates its own block. An allocating wrapper registers that block
 * in NativeToManagedMap and calls SetupVTables, which swaps the object's table pointer for a
 * shared managed table whose upper fourteen slots point at static delegate thunks. Public
 * properties forward to abstract Get/Put methods that a subclass supplies. Equality is defined by
 * native address, so two wrappers over the same object compare equal.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Collections.Concurrent;

    public abstract unsafe partial class IImageProcessingParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// The only field is the object's virtual table pointer at offset 0, which is why both
            /// the struct and the blocks the constructors allocate are 8 bytes.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;


            /// <summary>
            /// Native default constructor, which takes the address of the object to initialise.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageProcessingParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy constructor; the second argument is the address of the source object.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IImageProcessingParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; equality and hashing both use it, and the adopting
        /// constructor leaves it at zero when given null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by all wrappers and keyed by native address; only the two allocating constructors
        /// add entries, so a wrapper built over an existing pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageProcessingParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IImageProcessingParams>();
        /// <summary>
        /// Holds the native table pointer captured before any swap; once it is set, SetupVTables
        /// returns at once, so it also marks that setup has run.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for wrappers that allocated their own native block with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing native object without allocating or registering it; a null pointer
        /// leaves __Instance at zero and __OriginalVTables null. Because the table pointer is
        /// recorded here, SetupVTables would return early for this wrapper, so its native table is
        /// not replaced.
        /// </summary>
        private protected IImageProcessingParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) native + 0) };
        }

        private protected IImageProcessingParams()
        {
            // The 8 bytes match the size of __Internal, and the block is registered in the map
            // before SetupVTables runs.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name equals the base class name
            // exactly; any derived type gets the thunk table installed.
            SetupVTables(GetType().FullName == "FREngine.IImageProcessingParams");
        }

        private protected IImageProcessingParams(global::FREngine.IImageProcessingParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IImageProcessingParams.__Internal*) __Instance) = *((IImageProcessingParams.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IImageProcessingParams");
        }

        /// <summary>
        /// Both factories return an IImageProcessingParamsInternal; this one passes the raw address
        /// as a pointer, and the next passes an __Internal value.
        /// </summary>
        internal static unsafe IImageProcessingParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IImageProcessingParamsInternal((void*) native.ToPointer(), skipVTables);
        }

        internal static unsafe IImageProcessingParams __CreateInstance(global::FREngine.IImageProcessingParams.__Internal native, bool skipVTables = false)
        {
            return new IImageProcessingParamsInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
    }

    public unsafe partial class IImageProcessingParams
    {
        /// <summary>
        /// Each hook is kept in a static delegate field because a function pointer taken with
        /// GetFunctionPointerForDelegate stays valid only while its delegate is reachable. This
        /// code never clears these fields, so all fourteen stay reachable.
        /// </summary>
        static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetMirrorImageDelegateInstance;

        static int _GetMirrorImageDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutMirrorImageDelegateInstance;

        static int _PutMirrorImageDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_boolPtr _GetInvertImageDelegateInstance;

        static int _GetInvertImageDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_bool _PutInvertImageDelegateInstance;

        static int _PutInvertImageDelegateHook(IntPtr __instance, bool Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr _GetRotationTypeDelegateInstance;

        static int _GetRotationTypeDelegateHook(IntPtr __instance, RotationTypeEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum _PutRotationTypeDelegateInstance;

        static int _PutRotationTypeDelegateHook(IntPtr __instance, RotationTypeEnum Value)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_IntPtr _CopyFromDelegateInstance;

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

        static int _SaveToMemoryDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_long _LoadFromMemoryDelegateInstance;

        static int _LoadFromMemoryDelegateHook(IntPtr __instance, long HGlobal)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetInvertImageModeDelegateInstance;

        static int _GetInvertImageModeDelegateHook(IntPtr __instance, ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutInvertImageModeDelegateInstance;

        static int _PutInvertImageModeDelegateHook(IntPtr __instance, ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// Both arrays are static, so the thunks and the managed table are built once, by the first
        /// wrapper that gets past the early returns in SetupVTables, and every later wrapper shares
        /// them.
        /// </summary>
        static void*[] __ManagedVTables;
        static void*[] _Thunks;
        static readonly object __VTablesLock = new object();
        /// <summary>
        /// Captures the native table pointer and, unless destructorOnly is set, builds the shared
        /// thunks and managed table on first use. It then writes that table's address into the
        /// object's first 8 bytes, so native calls through slots 7 to 20 reach the managed hooks.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Setup has already run, or the wrapper adopted a native pointer, so the object's
            // table is left as it is.
            if (__OriginalVTables != null)
                return;

            // The table pointer is saved here because the method's final write overwrites it in
            // the object.
            __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + 0) };
            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Index k holds the pointer for the k-th hook, in declaration order from
                // GetApplication to PutInvertImageMode.
                _Thunks = new void*[14];

                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetMirrorImageDelegateInstance += _GetMirrorImageDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetMirrorImageDelegateInstance).ToPointer();
                _PutMirrorImageDelegateInstance += _PutMirrorImageDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutMirrorImageDelegateInstance).ToPointer();
                _GetInvertImageDelegateInstance += _GetInvertImageDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetInvertImageDelegateInstance).ToPointer();
                _PutInvertImageDelegateInstance += _PutInvertImageDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutInvertImageDelegateInstance).ToPointer();
                _GetRotationTypeDelegateInstance += _GetRotationTypeDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetRotationTypeDelegateInstance).ToPointer();
                _PutRotationTypeDelegateInstance += _PutRotationTypeDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutRotationTypeDelegateInstance).ToPointer();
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
                _GetInvertImageModeDelegateInstance += _GetInvertImageModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetInvertImageModeDelegateInstance).ToPointer();
                _PutInvertImageModeDelegateInstance += _PutInvertImageModeDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutInvertImageModeDelegateInstance).ToPointer();
            }

            // Whether or not this call built the table, the statement after this block points the
            // object at the shared managed table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // 168 bytes is 21 slots of 8 bytes: seven are copied from the native table, then
                // fourteen hold thunks. Thunk k lands at byte 56 + 8k, so _Thunks[0] goes to 56
                // and _Thunks[13] goes to 56 + 104 = 160, the last slot.
                var vfptr0 = Marshal.AllocHGlobal(168);
                __ManagedVTables[0] = vfptr0.ToPointer();

                // Copies the first seven entries from whichever object triggers the build; later
                // objects reuse this copy rather than their own table.
                for (int i = 0; i < 7; i++)
                    *(void**)(vfptr0 + i * 8) = *(void**) ((IntPtr) (*(void**) __Instance) + i * 8);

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
            }
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }

        }
        /// <summary>
        /// Two nulls are equal and one null is not; otherwise wrappers are equal when they hold the
        /// same native address, even if they are distinct managed objects.
        /// </summary>
        public static bool operator==(IImageProcessingParams obj1, IImageProcessingParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(IImageProcessingParams obj1, IImageProcessingParams obj2)
        {
            return !(obj1 == obj2);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var result = obj as IImageProcessingParams;
            // The != here goes through the overloaded operator, which for a non-null result is
            // false; the == then compares native addresses.
            return result != null && result == this;
        }

        public override int GetHashCode()
        {
            // Hashing the native address keeps the hash consistent with ==, so equal wrappers
            // share a hash code.
            return __Instance.GetHashCode();
        }
    }

    public unsafe partial class IImageProcessingParams
    {
        /// <summary>
        /// A subclass implements each abstract accessor; the properties below only forward to these
        /// methods, so reading or writing a property runs whatever that subclass does.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract bool GetMirrorImage();

        public abstract void PutMirrorImage(bool Value);

        public abstract bool GetInvertImage();

        public abstract void PutInvertImage(bool Value);

        public abstract RotationTypeEnum GetRotationType();

        public abstract void PutRotationType(RotationTypeEnum Value);

        /// <summary>
        /// The parameter is typed as ImageProcessingParams, not as this wrapper type.
        /// </summary>
        public abstract void CopyFrom(ImageProcessingParams From);

        public abstract void SaveToFile(string Path);

        public abstract void LoadFromFile(string Path);

        public abstract IHandle SaveToMemory();

        /// <summary>
        /// The memory is passed as a long value rather than a pointer or handle object.
        /// </summary>
        public abstract void LoadFromMemory(long HGlobal);

        public abstract ThreeStatePropertyValueEnum GetInvertImageMode();

        public abstract void PutInvertImageMode(ThreeStatePropertyValueEnum Value);

        /// <summary>
        /// Application is read-only because there is no Put method for it.
        /// </summary>
        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public bool MirrorImage
        {
            get
            {
                return GetMirrorImage();
            }
            set
            {
                PutMirrorImage(value);
            }
        }

        public bool InvertImage
        {
            get
            {
                return GetInvertImage();
            }
            set
            {
                PutInvertImage(value);
            }
        }

        public FREngine.RotationTypeEnum RotationType
        {
            get
            {
                return GetRotationType();
            }
            set
            {
                PutRotationType(value);
            }
        }

        /// <summary>
        /// This three-state setting sits beside the boolean InvertImage; each is read and written
        /// through its own pair of methods, and nothing here ties one to the other.
        /// </summary>
        public FREngine.ThreeStatePropertyValueEnum InvertImageMode
        {
            get
            {
                return GetInvertImageMode();
            }
            set
            {
                PutInvertImageMode(value);
            }
        }
    }
}
