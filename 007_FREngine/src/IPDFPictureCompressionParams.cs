/*
 * Wraps a native picture-compression settings object in an abstract managed class. Its properties
 * forward to abstract accessors for JPEG quality, per-colour-class picture formats, a
 * sharpen-filter flag, a three-state interpolation mode, and child objects for MRC and the
 * black-and-white, gray and colour resolution settings. A wrapper either adopts an existing native
 * pointer and keeps its function table, or allocates a block, registers it in NativeToManagedMap
 * and calls SetupVTables. SetupVTables builds one process-wide 24-slot table: seven entries copied
 * from the object's current table, then seventeen managed hooks in accessor order. Equality and
 * hashing use the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// <para>Picture compression level parameters.</para>
    /// </summary>
    public unsafe abstract partial class IPDFPictureCompressionParams : IDisposable
    {
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal partial struct __Internal
        {
            /// <summary>
            /// Sole field of the 8-byte native block: the function-table pointer at offset 0 that
            /// SetupVTables saves and then replaces.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds a native constructor by its decorated entry point; it takes the block address
            /// and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFPictureCompressionParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPDFPictureCompressionParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Native object address, used as the NativeToManagedMap key and as the sole basis for ==,
        /// Equals and GetHashCode.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Shared by every wrapper of this type across threads; entries are added only by the two
        /// allocating constructors, keyed by the address each one allocated.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFPictureCompressionParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPDFPictureCompressionParams>();
        /// <summary>
        /// A non-null value means the table pointer has already been recorded, and SetupVTables
        /// then does nothing, so no instance is patched twice.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// Set only by the constructors that allocate the native block themselves.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Adopts an existing object: a null pointer leaves the wrapper with a zero address.
        /// Otherwise the current table pointer is saved, which keeps any later SetupVTables call
        /// from replacing this object's table.
        /// </summary>
        private protected IPDFPictureCompressionParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        private protected IPDFPictureCompressionParams()
        {
            // The block is sizeof(__Internal), 8 bytes, enough for the one table pointer.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFPictureCompressionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // GetType() on an instance of this abstract class always names a subclass, so the flag
            // is false and all 17 hooks are installed.
            SetupVTables(GetType().FullName == "FREngine.IPDFPictureCompressionParams");
        }

        private protected IPDFPictureCompressionParams(global::FREngine.IPDFPictureCompressionParams _0)
        {
            // A null source throws ArgumentNullException.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFPictureCompressionParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var ___0 = _0.__Instance;
            *((IPDFPictureCompressionParams.__Internal*) __Instance) = *((IPDFPictureCompressionParams.__Internal*) ___0);
            SetupVTables(GetType().FullName == "FREngine.IPDFPictureCompressionParams");
        }

        /// <summary>
        /// Wraps an existing native pointer in the concrete IPDFPictureCompressionParamsInternal
        /// type; skipVTables is passed through as given.
        /// </summary>
        internal static global::FREngine.IPDFPictureCompressionParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IPDFPictureCompressionParamsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Same as the pointer overload, but takes the native block by value.
        /// </summary>
        internal static global::FREngine.IPDFPictureCompressionParams __CreateInstance(global::FREngine.IPDFPictureCompressionParams.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IPDFPictureCompressionParamsInternal(native, skipVTables);
        }

        public virtual void Dispose()
        {
            Dispose(true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Each call returns the MRC settings object as the subclass supplies it; the MRCParams
        /// property adds no caching.
        /// </summary>
        public abstract global::FREngine.PDFMRCParams GetMRCParams();

        /// <summary>
        /// JPEG quality travels as a plain int; no range is checked on the managed side.
        /// </summary>
        public abstract int GetJpegQuality();

        public abstract void PutJpegQuality(int Value);

        /// <summary>
        /// Picture formats for each colour class are plain ints, passed through unchanged to the
        /// subclass.
        /// </summary>
        public abstract int GetColorPictureFormats();

        public abstract void PutColorPictureFormats(int Value);

        public abstract int GetGrayPictureFormats();

        public abstract void PutGrayPictureFormats(int Value);

        public abstract int GetBwPictureFormats();

        public abstract void PutBwPictureFormats(int Value);

        /// <summary>
        /// The sharpen filter is the only bool setting, and its native hook takes the result by ref
        /// rather than through a raw pointer.
        /// </summary>
        public abstract bool GetEnableSharpenFilter();

        public abstract void PutEnableSharpenFilter(bool Value);

        /// <summary>
        /// Interpolation takes one of the ThreeStatePropertyValueEnum values rather than a bool.
        /// </summary>
        public abstract global::FREngine.ThreeStatePropertyValueEnum GetEnableInterpolationMode();

        public abstract void PutEnableInterpolationMode(global::FREngine.ThreeStatePropertyValueEnum Value);

        /// <summary>
        /// The three resolution getters return a separate PictureResolutionParams object for
        /// black-and-white, gray and colour pictures; none of them has a setter.
        /// </summary>
        public abstract global::FREngine.PictureResolutionParams GetBwPictureResolutionParams();

        public abstract global::FREngine.PictureResolutionParams GetGrayPictureResolutionParams();

        public abstract global::FREngine.PictureResolutionParams GetColorPictureResolutionParams();

        /// <summary>
        /// Every property below is a thin pass-through: each read or write calls the matching
        /// abstract Get/Put method on every access, and the read-only ones have no Put counterpart.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public global::FREngine.PDFMRCParams MRCParams
        {
            get
            {
                return GetMRCParams();
            }
        }

        public int JpegQuality
        {
            get
            {
                return GetJpegQuality();
            }

            set
            {
                PutJpegQuality(value);
            }
        }

        public int ColorPictureFormats
        {
            get
            {
                return GetColorPictureFormats();
            }

            set
            {
                PutColorPictureFormats(value);
            }
        }

        public int GrayPictureFormats
        {
            get
            {
                return GetGrayPictureFormats();
            }

            set
            {
                PutGrayPictureFormats(value);
            }
        }

        public int BwPictureFormats
        {
            get
            {
                return GetBwPictureFormats();
            }

            set
            {
                PutBwPictureFormats(value);
            }
        }

        public bool EnableSharpenFilter
        {
            get
            {
                return GetEnableSharpenFilter();
            }

            set
            {
                PutEnableSharpenFilter(value);
            }
        }

        public global::FREngine.ThreeStatePropertyValueEnum EnableInterpolationMode
        {
            get
            {
                return GetEnableInterpolationMode();
            }

            set
            {
                PutEnableInterpolationMode(value);
            }
        }

        public global::FREngine.PictureResolutionParams BwPictureResolutionParams
        {
            get
            {
                return GetBwPictureResolutionParams();
            }
        }

        public global::FREngine.PictureResolutionParams GrayPictureResolutionParams
        {
            get
            {
                return GetGrayPictureResolutionParams();
            }
        }

        public global::FREngine.PictureResolutionParams ColorPictureResolutionParams
        {
            get
            {
                return GetColorPictureResolutionParams();
            }
        }

        /// <summary>
        /// Each hook delegate is held in a static field so the function pointer given to native
        /// code stays valid for as long as the shared table points at it.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Native-callable hook for slot 7: it takes the object address first and then the result
        /// location, and returns an int.
        /// </summary>
        private static int _GetApplicationDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetMRCParamsDelegateInstance;

        private static int _GetMRCParamsDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Getter hooks for int values take an int* where the result is to be written; the matching
        /// Put hooks take the int itself.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetJpegQualityDelegateInstance;

        private static int _GetJpegQualityDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutJpegQualityDelegateInstance;

        private static int _PutJpegQualityDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetColorPictureFormatsDelegateInstance;

        private static int _GetColorPictureFormatsDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutColorPictureFormatsDelegateInstance;

        private static int _PutColorPictureFormatsDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetGrayPictureFormatsDelegateInstance;

        private static int _GetGrayPictureFormatsDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutGrayPictureFormatsDelegateInstance;

        private static int _PutGrayPictureFormatsDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetBwPictureFormatsDelegateInstance;

        private static int _GetBwPictureFormatsDelegateHook(System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int _PutBwPictureFormatsDelegateInstance;

        private static int _PutBwPictureFormatsDelegateHook(System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetEnableSharpenFilterDelegateInstance;

        /// <summary>
        /// Receives the flag by ref, matching the bool-pointer delegate type declared above it.
        /// </summary>
        private static int _GetEnableSharpenFilterDelegateHook(System.IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutEnableSharpenFilterDelegateInstance;

        private static int _PutEnableSharpenFilterDelegateHook(System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// The interpolation getter writes through a pointer to the enum, and its setter takes the
        /// enum by value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnumPtr _GetEnableInterpolationModeDelegateInstance;

        private static int _GetEnableInterpolationModeDelegateHook(System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_FREngine_ThreeStatePropertyValueEnum _PutEnableInterpolationModeDelegateInstance;

        private static int _PutEnableInterpolationModeDelegateHook(System.IntPtr __instance, FREngine.ThreeStatePropertyValueEnum Value)
        {
            return 0;
        }

        /// <summary>
        /// The three resolution getters share the IntPtr result signature used by GetApplication
        /// and GetMRCParams.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetBwPictureResolutionParamsDelegateInstance;

        private static int _GetBwPictureResolutionParamsDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetGrayPictureResolutionParamsDelegateInstance;

        private static int _GetGrayPictureResolutionParamsDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_IntPtr _GetColorPictureResolutionParamsDelegateInstance;

        private static int _GetColorPictureResolutionParamsDelegateHook(System.IntPtr __instance, System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Static and built once: the first instance that reaches SetupVTables fills the thunks and
        /// the table, and later instances reuse both, so the seven copied entries come from that
        /// first object.
        /// </summary>
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// The steps run in this order: the current table pointer is saved, then the shared thunks
        /// and table are built if they don't exist yet, and only then is the object's first word
        /// switched to the shared table.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };

            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Seventeen thunks, one per abstract accessor; thunk i goes into table slot 7 + i.
                _Thunks = new void*[17];
                // Order must match the native slot order. For example, PutJpegQuality is thunk 3
                // and lands in slot 10, GetEnableSharpenFilter is thunk 10 in slot 17, and
                // GetColorPictureResolutionParams is thunk 16 in slot 23.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetMRCParamsDelegateInstance += _GetMRCParamsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetMRCParamsDelegateInstance).ToPointer();
                _GetJpegQualityDelegateInstance += _GetJpegQualityDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetJpegQualityDelegateInstance).ToPointer();
                _PutJpegQualityDelegateInstance += _PutJpegQualityDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutJpegQualityDelegateInstance).ToPointer();
                _GetColorPictureFormatsDelegateInstance += _GetColorPictureFormatsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetColorPictureFormatsDelegateInstance).ToPointer();
                _PutColorPictureFormatsDelegateInstance += _PutColorPictureFormatsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutColorPictureFormatsDelegateInstance).ToPointer();
                _GetGrayPictureFormatsDelegateInstance += _GetGrayPictureFormatsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetGrayPictureFormatsDelegateInstance).ToPointer();
                _PutGrayPictureFormatsDelegateInstance += _PutGrayPictureFormatsDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_PutGrayPictureFormatsDelegateInstance).ToPointer();
                _GetBwPictureFormatsDelegateInstance += _GetBwPictureFormatsDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetBwPictureFormatsDelegateInstance).ToPointer();
                _PutBwPictureFormatsDelegateInstance += _PutBwPictureFormatsDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_PutBwPictureFormatsDelegateInstance).ToPointer();
                _GetEnableSharpenFilterDelegateInstance += _GetEnableSharpenFilterDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_GetEnableSharpenFilterDelegateInstance).ToPointer();
                _PutEnableSharpenFilterDelegateInstance += _PutEnableSharpenFilterDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_PutEnableSharpenFilterDelegateInstance).ToPointer();
                _GetEnableInterpolationModeDelegateInstance += _GetEnableInterpolationModeDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetEnableInterpolationModeDelegateInstance).ToPointer();
                _PutEnableInterpolationModeDelegateInstance += _PutEnableInterpolationModeDelegateHook;
                _Thunks[13] = Marshal.GetFunctionPointerForDelegate(_PutEnableInterpolationModeDelegateInstance).ToPointer();
                _GetBwPictureResolutionParamsDelegateInstance += _GetBwPictureResolutionParamsDelegateHook;
                _Thunks[14] = Marshal.GetFunctionPointerForDelegate(_GetBwPictureResolutionParamsDelegateInstance).ToPointer();
                _GetGrayPictureResolutionParamsDelegateInstance += _GetGrayPictureResolutionParamsDelegateHook;
                _Thunks[15] = Marshal.GetFunctionPointerForDelegate(_GetGrayPictureResolutionParamsDelegateInstance).ToPointer();
                _GetColorPictureResolutionParamsDelegateInstance += _GetColorPictureResolutionParamsDelegateHook;
                _Thunks[16] = Marshal.GetFunctionPointerForDelegate(_GetColorPictureResolutionParamsDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 24 slots of 8 bytes give 192 bytes: seven copied entries followed by the
                // seventeen thunks.
                var vfptr0 = Marshal.AllocHGlobal(8 * 24);
                __ManagedVTables[0] = vfptr0.ToPointer();

                ((void**)vfptr0)[0] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 0];
                ((void**)vfptr0)[1] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 1];
                ((void**)vfptr0)[2] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 2];
                ((void**)vfptr0)[3] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 3];
                ((void**)vfptr0)[4] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 4];
                ((void**)vfptr0)[5] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 5];
                ((void**)vfptr0)[6] = ((void**)((IntPtr)((void**) __Instance)[0]))[0 + 6];
                ((void**)vfptr0)[7] = _Thunks[0];
                ((void**)vfptr0)[8] = _Thunks[1];
                ((void**)vfptr0)[9] = _Thunks[2];
                ((void**)vfptr0)[10] = _Thunks[3];
                ((void**)vfptr0)[11] = _Thunks[4];
                ((void**)vfptr0)[12] = _Thunks[5];
                ((void**)vfptr0)[13] = _Thunks[6];
                ((void**)vfptr0)[14] = _Thunks[7];
                ((void**)vfptr0)[15] = _Thunks[8];
                ((void**)vfptr0)[16] = _Thunks[9];
                ((void**)vfptr0)[17] = _Thunks[10];
                ((void**)vfptr0)[18] = _Thunks[11];
                ((void**)vfptr0)[19] = _Thunks[12];
                ((void**)vfptr0)[20] = _Thunks[13];
                ((void**)vfptr0)[21] = _Thunks[14];
                ((void**)vfptr0)[22] = _Thunks[15];
                ((void**)vfptr0)[23] = _Thunks[16];
            }

            ((void**) __Instance)[0] = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and exactly one null is not; otherwise wrappers match when they
        /// share a native address, even if they are different managed objects.
        /// </summary>
        public static bool operator ==(IPDFPictureCompressionParams obj1, IPDFPictureCompressionParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPDFPictureCompressionParams obj1, IPDFPictureCompressionParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null and for objects of other types; matches of this type are decided
        /// by operator ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;

            var result = obj as global::FREngine.IPDFPictureCompressionParams;
            return !ReferenceEquals(result, null) && result == this;
        }

        /// <summary>
        /// Uses the native address, so it agrees with operator ==.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
