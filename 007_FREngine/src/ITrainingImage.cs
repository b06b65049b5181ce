/*
 * Wraps a native training-image object, which supplies character samples to the recogniser through
 * a small-character height, a baseline, raw bitmap bits or image data cut by a region. A wrapper
 * either adopts an existing native address, keeping that object's virtual table unchanged, or
 * allocates an 8-byte instance. An allocated instance is registered by address and, through
 * SetupVTables, pointed at a shared managed table: seven slots are copied from the native table
 * and seven call static hook delegates. Equality and hashing use the native address, so wrappers
 * of one object compare equal.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Collections.Concurrent;

namespace FREngine
{
    public unsafe abstract partial class ITrainingImage : IDisposable
    {
        /// <summary>
        /// Maps a native address back to its managed wrapper; entries are written only by the
        /// allocating constructors, and a reused address overwrites the earlier wrapper.
        /// </summary>
        internal static readonly ConcurrentDictionary<IntPtr, ITrainingImage> NativeToManagedMap = new ConcurrentDictionary<IntPtr, ITrainingImage>();

        /// <summary>
        /// One pointer at offset 0, the virtual-table address that SetupVTables reads and
        /// overwrites; its size of 8 bytes is what the allocating constructors reserve.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Binds an exported FREngine entry point with the Cdecl convention; the instance
            /// address is the first argument.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingImage@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0ITrainingImage@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;

        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Passes the raw pointer and skipVTables on to ITrainingImageInternal.
        /// </summary>
        internal static ITrainingImage __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ITrainingImageInternal(native.ToPointer(), skipVTables);
        }

        internal static ITrainingImage __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new ITrainingImageInternal(native, skipVTables);
        }

        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Becomes true only in the two constructors that allocate with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;
        /// <summary>
        /// Null leaves __Instance at IntPtr.Zero. A non-null address has its table pointer saved in
        /// __OriginalVTables, and because SetupVTables returns as soon as that field is set, the
        /// native table stays in place.
        /// </summary>
        private protected ITrainingImage(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
        }

        /// <summary>
        /// Allocates and registers the instance, then calls SetupVTables. The destructor-only path
        /// is taken only when the runtime type's full name is exactly FREngine.ITrainingImage.
        /// </summary>
        private protected ITrainingImage()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.ITrainingImage");
        }

        /// <summary>
        /// Allocates and registers as the parameterless constructor does; a null source throws
        /// ArgumentNullException before SetupVTables is reached.
        /// </summary>
        private protected ITrainingImage(global::FREngine.ITrainingImage _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((ITrainingImage.__Internal*) __Instance) = *((ITrainingImage.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.ITrainingImage");
        }

        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract void PutSmallCharsHeight(int Value);

        public abstract int GetSmallCharsHeight();

        /// <summary>
        /// Both accessors forward on every use to GetSmallCharsHeight and PutSmallCharsHeight; the
        /// wrapper stores no copy.
        /// </summary>
        public int SmallCharsHeight
        {
            get
            {
                return GetSmallCharsHeight();
            }

            set
            {
                PutSmallCharsHeight(value);
            }
        }

        public abstract void PutBaseLine(int Value);

        public abstract int GetBaseLine();

        /// <summary>
        /// Forwards to GetBaseLine and PutBaseLine, as SmallCharsHeight does for its pair.
        /// </summary>
        public int BaseLine
        {
            get
            {
                return GetBaseLine();
            }

            set
            {
                PutBaseLine(value);
            }
        }

        /// <summary>
        /// Height comes before Width, and the data location is passed as a 64-bit integer rather
        /// than a pointer type.
        /// </summary>
        public abstract void SetBitmapBits(int Height, int Width, long RawDataPointer);

        public abstract void SetImageData(global::FREngine.ImageDocument ImageDocument, global::FREngine.IRegion CutRegion);

        /// <summary>
        /// Each hook has the native calling shape: the instance address first, then values or a
        /// pointer that receives the result, and an int status back to native code; all seven
        /// return 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutSmallCharsHeightDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetSmallCharsHeightDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _PutBaseLineDelegateHook(global::System.IntPtr __instance, int Value)
        {
            return 0;
        }

        private static int _GetBaseLineDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static int _SetBitmapBitsDelegateHook(global::System.IntPtr __instance, int Height, int Width, long RawDataPointer)
        {
            return 0;
        }

        private static int _SetImageDataDelegateHook(global::System.IntPtr __instance, global::System.IntPtr ImageDocument, global::System.IntPtr CutRegion)
        {
            return 0;
        }

        /// <summary>
        /// The delegates are held in static fields so they stay reachable while native code calls
        /// through the pointers made from them.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        private static Delegates.Func_int_IntPtr_int _PutSmallCharsHeightDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetSmallCharsHeightDelegateInstance;

        private static Delegates.Func_int_IntPtr_int _PutBaseLineDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetBaseLineDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_int_long _SetBitmapBitsDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _SetImageDataDelegateInstance;

        /// <summary>
        /// Shared by all instances and filled once, from the first instance that passes the early
        /// returns in SetupVTables.
        /// </summary>
        private static unsafe void*[] __ManagedVTables;

        /// <summary>
        /// Function pointers for the seven hooks, indexed in the order they occupy the hook slots
        /// of the managed table.
        /// </summary>
        private static unsafe void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Does its work at most once per wrapper: it saves the current table pointer and stops if
        /// destructorOnly is set. Otherwise it builds the static thunks and table on first need,
        /// then makes the instance's first 8 bytes point at the shared table.
        /// </summary>
        private unsafe void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[] { (void*) *(IntPtr*) (__Instance + 0) };
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // The thunk array is created lazily and reused by later instances, so the delegates
            // are bound only once.
            if (_Thunks == null)
            {
                _Thunks = new void*[7];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _PutSmallCharsHeightDelegateInstance += _PutSmallCharsHeightDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_PutSmallCharsHeightDelegateInstance).ToPointer();
                _GetSmallCharsHeightDelegateInstance += _GetSmallCharsHeightDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetSmallCharsHeightDelegateInstance).ToPointer();
                _PutBaseLineDelegateInstance += _PutBaseLineDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutBaseLineDelegateInstance).ToPointer();
                _GetBaseLineDelegateInstance += _GetBaseLineDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetBaseLineDelegateInstance).ToPointer();
                _SetBitmapBitsDelegateInstance += _SetBitmapBitsDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_SetBitmapBitsDelegateInstance).ToPointer();
                _SetImageDataDelegateInstance += _SetImageDataDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_SetImageDataDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // The 112 bytes are 14 eight-byte slots. Offsets 0 to 48 copy slots 0–6 from the
                // instance's current table, and offsets 56 to 104 take _Thunks[0] to _Thunks[6].
                // Thunk k goes to 56 + 8k, so _Thunks[6] lands at 104, the final slot.
                var vfptr0 = Marshal.AllocHGlobal(112);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**) (vfptr0 + 0) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 0);
                *(void**) (vfptr0 + 8) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 8);
                *(void**) (vfptr0 + 16) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 16);
                *(void**) (vfptr0 + 24) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 24);
                *(void**) (vfptr0 + 32) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 32);
                *(void**) (vfptr0 + 40) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 40);
                *(void**) (vfptr0 + 48) = *(void**) (new IntPtr((void*) *(IntPtr*) __Instance) + 0 + 48);
                *(void**) (vfptr0 + 56) = _Thunks[0];
                *(void**) (vfptr0 + 64) = _Thunks[1];
                *(void**) (vfptr0 + 72) = _Thunks[2];
                *(void**) (vfptr0 + 80) = _Thunks[3];
                *(void**) (vfptr0 + 88) = _Thunks[4];
                *(void**) (vfptr0 + 96) = _Thunks[5];
                *(void**) (vfptr0 + 104) = _Thunks[6];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Two nulls are equal and a single null is unequal; otherwise the result depends only on
        /// whether both wrappers hold the same native address.
        /// </summary>
        public static bool operator==(ITrainingImage obj1, ITrainingImage obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
            {
                return true;
            }
            else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
            {
                return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator!=(ITrainingImage obj1, ITrainingImage obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Returns false for null or any object that is not an ITrainingImage, and otherwise uses
        /// operator==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }

            global::FREngine.ITrainingImage instance = obj as global::FREngine.ITrainingImage;
            return !ReferenceEquals(instance, null) && instance == this;
        }

        /// <summary>
        /// Uses the native address, so two wrappers that Equals reports as equal always hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
