/*
 * Wraps a native picture-export-settings object whose only field is a vtable pointer, and exposes
 * its settings as properties that forward to abstract Get/Put methods implemented by subclasses.
 * Instances either wrap an existing native pointer, keeping its vtable, or allocate their own
 * 8-byte native block and redirect its vtable to a shared managed table. That table keeps the
 * first seven original slots and fills the next thirteen with function pointers to static hook
 * delegates. NativeToManagedMap lets a native address be matched to its wrapper, and equality and
 * hashing compare native addresses, not wrapper references.
 */
using System;
using System.Runtime.InteropServices;
namespace FREngine
{
    #region Dependencies

    using FREngine;
    using System.Security;

    #endregion

    public unsafe abstract partial class IPictureExportParams : IDisposable
    {
        /// <summary>
        /// Mirrors the native layout: 8 bytes holding one vtable pointer at offset 0, so
        /// sizeof(__Internal) is the size each managed-allocated instance reserves.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Native constructor entry point, called with the address of the block to construct
            /// and returning a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureExportParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Native copy-constructor entry point, taking the destination block and the source
            /// instance.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IPictureExportParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Address of the native object; equality, hashing and the vtable swap all work on this
        /// value.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Concurrent so lookups and registrations from several threads don't corrupt the map; the
        /// managed-allocating constructors register themselves here under their new native address.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPictureExportParams> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPictureExportParams>();
        /// <summary>
        /// Holds the vtable pointer the instance had before any swap; once non-null, SetupVTables
        /// returns at once, so it also marks the instance as already set up.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for instances whose native block was allocated here with Marshal.AllocHGlobal,
        /// as opposed to wrapped from an existing pointer.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer through the IPictureExportParamsInternal subclass
        /// without adding it to NativeToManagedMap.
        /// </summary>
        internal static IPictureExportParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IPictureExportParamsInternal(native.ToPointer(), skipVTables);
        }

        internal static IPictureExportParams __CreateInstance(IPictureExportParams.__Internal native, bool skipVTables = false)
        {
            return new IPictureExportParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves __Instance as IntPtr.Zero and __OriginalVTables null, giving an
        /// empty wrapper.
        /// </summary>
        private protected IPictureExportParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[1];
            // Reads the first pointer-sized word of the native object, its vtable pointer; because
            // __OriginalVTables is now set, SetupVTables would leave this object's vtable
            // untouched.
            __OriginalVTables[0] = *(void**)(__Instance + 0);
        }

        private protected IPictureExportParams()
        {
            // Allocates 8 bytes, enough for the single vtable pointer described by __Internal.
            __Instance = Marshal.AllocHGlobal(sizeof(IPictureExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            // The flag is true only when the runtime type's full name is exactly
            // FREngine.IPictureExportParams; then only the original vtable pointer is recorded and
            // no swap happens, otherwise the managed table is installed.
            SetupVTables((GetType().FullName == "FREngine.IPictureExportParams"));
        }

        /// <summary>
        /// Checks the source for null, then allocates and registers its own native block in the
        /// same way as the parameterless constructor.
        /// </summary>
        private protected IPictureExportParams(IPictureExportParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IPictureExportParams.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPictureExportParams.__Internal*) __Instance) = *((IPictureExportParams.__Internal*) __arg0);
            SetupVTables((GetType().FullName == "FREngine.IPictureExportParams"));
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Each abstract Get/Put pair below backs one public property further down; subclasses
        /// supply the actual behaviour.
        /// </summary>
        public abstract IEngine GetApplication();

        public abstract int GetJpegQuality();

        public abstract void PutJpegQuality(int Value);

        public abstract int GetColorPictureFormats();

        public abstract void PutColorPictureFormats(int Value);

        public abstract int GetGrayPictureFormats();

        public abstract void PutGrayPictureFormats(int Value);

        public abstract int GetResolution();

        public abstract void PutResolution(int Value);

        public abstract PictureColorityModeEnum GetColority();

        public abstract void PutColority(PictureColorityModeEnum Value);

        public abstract bool GetCorrectColorDepth();

        public abstract void PutCorrectColorDepth(bool Value);

        public FREngine.IEngine Application
        {
            get
            {
                var __ret = this.GetApplication();
                return __ret;
            }
        }

        /// <summary>
        /// Like the other properties, a plain pass-through to the abstract pair: no validation,
        /// range checks or caching happen here, so accepted values depend entirely on the subclass.
        /// </summary>
        public int JpegQuality
        {
            get
            {
                var __ret = this.GetJpegQuality();
                return __ret;
                }
            set
            {
                this.PutJpegQuality(value);
            }
        }

        public int ColorPictureFormats
        {
            get
            {
                var __ret = this.GetColorPictureFormats();
                return __ret;
                }
            set
            {
                this.PutColorPictureFormats(value);
            }
        }

        public int GrayPictureFormats
        {
            get
            {
                var __ret = this.GetGrayPictureFormats();
                return __ret;
                }
            set
            {
                this.PutGrayPictureFormats(value);
            }
        }

        public int Resolution
        {
            get
            {
                var __ret = this.GetResolution();
                return __ret;
                }
            set
            {
                this.PutResolution(value);
            }
        }

        /// <summary>
        /// Reads and writes the colour mode as PictureColorityModeEnum through GetColority and
        /// PutColority.
        /// </summary>
        public FREngine.PictureColorityModeEnum Colority
        {
            get
            {
                var __ret = this.GetColority();
                return __ret;
                }
            set
            {
                this.PutColority(value);
            }
        }

        public bool CorrectColorDepth
        {
            get
            {
                var __ret = this.GetCorrectColorDepth();
                return __ret;
                }
            set
            {
                this.PutCorrectColorDepth(value);
            }
        }

        #region Abstract virtual methods

        /// <summary>
        /// The delegate instances are held in static fields so they stay reachable for as long as
        /// native code may call the function pointers made from them; a collected delegate would
        /// leave its pointer dangling.
        /// </summary>
        private static global::FREngine.Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook has the native shape: the object address first, then either the value to store
        /// or a pointer to receive one, with an int result. As written it returns 0 and neither
        /// reads nor writes Result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetJpegQualityDelegateInstance;

        private static int _GetJpegQualityDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutJpegQualityDelegateInstance;

        private static int _PutJpegQualityDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetColorPictureFormatsDelegateInstance;

        private static int _GetColorPictureFormatsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutColorPictureFormatsDelegateInstance;

        private static int _PutColorPictureFormatsDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetGrayPictureFormatsDelegateInstance;

        private static int _GetGrayPictureFormatsDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutGrayPictureFormatsDelegateInstance;

        private static int _PutGrayPictureFormatsDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetResolutionDelegateInstance;

        private static int _GetResolutionDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_int _PutResolutionDelegateInstance;

        private static int _PutResolutionDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnumPtr _GetColorityDelegateInstance;

        private static int _GetColorityDelegateHook(global::System.IntPtr __instance, global::FREngine.PictureColorityModeEnum* Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_FREngine_PictureColorityModeEnum _PutColorityDelegateInstance;

        private static int _PutColorityDelegateHook(global::System.IntPtr __instance, global::FREngine.PictureColorityModeEnum Value)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCorrectColorDepthDelegateInstance;

        /// <summary>
        /// Unlike the pointer-based getters, this hook receives its result slot as ref bool.
        /// </summary>
        private static int _GetCorrectColorDepthDelegateHook(global::System.IntPtr __instance, ref bool Result)
        {
            return default(int);
        }

        private static Delegates.Func_int_IntPtr_bool _PutCorrectColorDepthDelegateInstance;

        private static int _PutCorrectColorDepthDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return default(int);
        }

        /// <summary>
        /// One managed vtable shared by every swapped instance, built once by the first instance
        /// that reaches the build step.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Thirteen native-callable pointers, one per hook, in the order of the abstract Get/Put
        /// methods; index i ends up in vtable slot 7 + i.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Order matters: the original pointer is saved first, then thunks and the shared table are
        /// built if absent, and only then is the instance's vtable pointer overwritten.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;

            // Saves the current vtable pointer before it is replaced, so the original table stays
            // reachable from this instance.
            __OriginalVTables = new [] { *(void**)(__Instance + 0), };

            if (destructorOnly) return;

            lock (__VTablesLock)
            {
            // Built once per process; later instances reuse the same thunks.
            if (_Thunks == null)
            {
                _Thunks = new void*[13];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetJpegQualityDelegateInstance += _GetJpegQualityDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetJpegQualityDelegateInstance).ToPointer();
                _PutJpegQualityDelegateInstance += _PutJpegQualityDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_PutJpegQualityDelegateInstance).ToPointer();
                _GetColorPictureFormatsDelegateInstance += _GetColorPictureFormatsDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetColorPictureFormatsDelegateInstance).ToPointer();
                _PutColorPictureFormatsDelegateInstance += _PutColorPictureFormatsDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_PutColorPictureFormatsDelegateInstance).ToPointer();
                _GetGrayPictureFormatsDelegateInstance += _GetGrayPictureFormatsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetGrayPictureFormatsDelegateInstance).ToPointer();
                _PutGrayPictureFormatsDelegateInstance += _PutGrayPictureFormatsDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_PutGrayPictureFormatsDelegateInstance).ToPointer();
                _GetResolutionDelegateInstance += _GetResolutionDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetResolutionDelegateInstance).ToPointer();
                _PutResolutionDelegateInstance += _PutResolutionDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_PutResolutionDelegateInstance).ToPointer();
                _GetColorityDelegateInstance += _GetColorityDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetColorityDelegateInstance).ToPointer();
                _PutColorityDelegateInstance += _PutColorityDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_PutColorityDelegateInstance).ToPointer();
                _GetCorrectColorDepthDelegateInstance += _GetCorrectColorDepthDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_GetCorrectColorDepthDelegateInstance).ToPointer();
                _PutCorrectColorDepthDelegateInstance += _PutCorrectColorDepthDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_PutCorrectColorDepthDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];

                // Reserves 20 slots of 8 bytes (160 bytes). Slots 0 to 6 (offsets 0 to 48) are
                // copied from the table the instance points at, and slots 7 to 19 (offsets 56 to
                // 152) receive _Thunks[0] to _Thunks[12]. Example: PutResolution is _Thunks[8],
                // stored at offset 120, slot 15. Since this runs once, slots 0 to 6 come from the
                // first instance set up.
                var vfptr0 = Marshal.AllocHGlobal(8 * 20);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 8);
                *(void**)(vfptr0 + 16) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 16);
                *(void**)(vfptr0 + 24) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 24);
                *(void**)(vfptr0 + 32) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 32);
                *(void**)(vfptr0 + 40) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 40);
                *(void**)(vfptr0 + 48) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 48);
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
            }

            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Two nulls are equal, exactly one null is unequal, and otherwise the wrappers are equal
        /// when they share a native address, so two distinct wrapper objects around the same
        /// pointer compare equal.
        /// </summary>
        public static bool operator ==(IPictureExportParams obj1, IPictureExportParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IPictureExportParams obj1, IPictureExportParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Any object that is not an IPictureExportParams gives false; otherwise the result follows
        /// the == operator above.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            var other = obj as IPictureExportParams;
            // Casting null to object makes this a plain reference check rather than a call to the
            // overloaded operator.
            return other != (object) null && other == this;
        }

        /// <summary>
        /// Hashes the native address, consistent with ==, so equal wrappers always share a hash
        /// code.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
