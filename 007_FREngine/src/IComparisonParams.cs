/*
 * Wraps a native comparison-settings object behind an abstract managed class whose six boolean
 * options and Application property each forward to an abstract Get or Put method that a subclass
 * supplies. A wrapper either adopts an existing native address through __CreateInstance, or
 * allocates its own unmanaged block, registers it in NativeToManagedMap and calls SetupVTables.
 * SetupVTables builds one table, shared by all instances, that keeps the first seven entries of
 * the object's recorded table and points the next thirteen at managed hooks. It then writes that
 * table into the object's first word. Equality and hashing go by the native address, not by the
 * managed reference.
 */
namespace FREngine
{
    #region Dependencies

    using __CallingConvention = global::System.Runtime.InteropServices.CallingConvention;
    using __IntPtr = global::System.IntPtr;

    using global::System;
    using global::System.Runtime.InteropServices;
    using global::System.Security;

    #endregion
    
    /// <summary>
    /// IComparisonParams interface
    /// </summary>
    /// <remarks>
    /// <para>The <b>IComparisonParams</b> interface is used to specify parameters that control the comparison process.</para>
    /// </remarks>
    public unsafe abstract partial class IComparisonParams : global::System.IDisposable
    {
        /// <summary>
        /// Mirrors the native object as managed code sees it: 8 bytes whose only content is the
        /// table pointer at offset 0, and sizeof(__Internal) is the size the allocating
        /// constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            /// <summary>
            /// SetupVTables and the pointer-taking constructor read this word as the object's
            /// original table, and SetupVTables later overwrites it with the shared managed table.
            /// </summary>
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Entry point imported from the FREngine library with the Cdecl convention; it takes
            /// the object address as its argument and returns a pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                           EntryPoint="??0IComparisonParams@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Second import from the same library with the same convention; besides the target
            /// address it takes a second pointer, _0.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = __CallingConvention.Cdecl,
                           EntryPoint="??0IComparisonParams@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds one entry per table pointer. A non-null value means the table is already recorded
        /// and makes SetupVTables return at once, so it must still be null when the allocating
        /// constructors call SetupVTables.
        /// </summary>
        private protected void*[] __OriginalVTables;
        /// <summary>
        /// Static and shared by all wrappers of this type, keyed by native address, so code that
        /// holds only the pointer can find the managed object. Only the allocating constructors add
        /// entries here; the pointer-taking constructor does not.
        /// </summary>
        internal static readonly global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IComparisonParams> NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<global::System.IntPtr, IComparisonParams>();
        /// <summary>
        /// Set only by the constructors that call AllocHGlobal themselves; wrappers made from an
        /// existing pointer leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Address of the native object; it stays zero when the pointer-taking constructor is given
        /// null.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// Wraps an existing native address without allocating or registering anything; the
        /// returned object is an IComparisonParamsInternal, and skipVTables is passed on unchanged.
        /// </summary>
        internal static IComparisonParams __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new IComparisonParamsInternal((void*) native, skipVTables);
        }

        /// <summary>
        /// Overload that takes the struct by value instead of an address; it also yields an
        /// IComparisonParamsInternal.
        /// </summary>
        internal static IComparisonParams __CreateInstance(__Internal native, bool skipVTables = false)
        {
            return new IComparisonParamsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopts a native object: it records the table pointer found at offset 0, but it neither
        /// registers the wrapper nor installs the managed table. A null argument leaves __Instance
        /// at zero with no table recorded.
        /// </summary>
        private protected IComparisonParams(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            // Because __OriginalVTables is set here, any later SetupVTables call on this object
            // returns immediately and the native table stays in place.
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
        }

        /// <summary>
        /// Allocates sizeof(__Internal), which is 8 bytes, of unmanaged memory, takes ownership of
        /// it and registers it before installing the table. The check passes true only when the
        /// runtime type is exactly FREngine.IComparisonParams, so a subclass gets the full managed
        /// table.
        /// </summary>
        private protected IComparisonParams()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IComparisonParams");
        }

        /// <summary>
        /// Takes an existing wrapper, which must not be null. The new object gets its own 8-byte
        /// block, ownership and map entry, just as with the parameterless constructor.
        /// </summary>
        private protected IComparisonParams(IComparisonParams _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr__0 = (__IntPtr) _0.__Instance;
            *((IComparisonParams.__Internal*) __Instance) = *((IComparisonParams.__Internal*) __ptr__0);
            SetupVTables(GetType().FullName == "FREngine.IComparisonParams");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true; because it is
        /// virtual, a subclass can replace it entirely.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }
        /// <summary>
        /// Read-only; the value is whatever the subclass returns from GetApplication.
        /// </summary>
        public IEngine Application
        {
            get
            {
                var __ret = GetApplication();
                return __ret;
            }
        }

        /// <summary>
        /// This property and the four boolean properties after it are thin pairs: the getter
        /// returns the subclass's Get method and the setter calls its Put method. Nothing is
        /// cached, so every read reaches the implementation again.
        /// </summary>
        public bool CompareTablesSeparatelyFromText
        {
            get
            {
                var __ret = GetCompareTablesSeparatelyFromText();
                return __ret;
            }

            set
            {
                PutCompareTablesSeparatelyFromText(value);
            }
        }

        public bool CorrectOcrErrors
        {
            get
            {
                var __ret = GetCorrectOcrErrors();
                return __ret;
            }

            set
            {
                PutCorrectOcrErrors(value);
            }
        }

        public bool DetectWhiteSpaceChanges
        {
            get
            {
                var __ret = GetDetectWhiteSpaceChanges();
                return __ret;
            }

            set
            {
                PutDetectWhiteSpaceChanges(value);
            }
        }

        public bool DetectOneLetterNonDigitChanges
        {
            get
            {
                var __ret = GetDetectOneLetterNonDigitChanges();
                return __ret;
            }

            set
            {
                PutDetectOneLetterNonDigitChanges(value);
            }
        }

        public bool DetectPunctuatorChanges
        {
            get
            {
                var __ret = GetDetectPunctuatorChanges();
                return __ret;
            }

            set
            {
                PutDetectPunctuatorChanges(value);
            }
        }

        public bool DetectRunningTitleChanges
        {
            get
            {
                var __ret = GetDetectRunningTitleChanges();
                return __ret;
            }

            set
            {
                PutDetectRunningTitleChanges(value);
            }
        }

        /// <param name="Result">
        /// <para>[_Out_] IEngine*</para>
        /// </param>
        public unsafe abstract IEngine GetApplication();

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetCompareTablesSeparatelyFromText();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutCompareTablesSeparatelyFromText(bool Value);

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetCorrectOcrErrors();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutCorrectOcrErrors(bool Value);

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetDetectWhiteSpaceChanges();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutDetectWhiteSpaceChanges(bool Value);

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetDetectOneLetterNonDigitChanges();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutDetectOneLetterNonDigitChanges(bool Value);

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetDetectPunctuatorChanges();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutDetectPunctuatorChanges(bool Value);

        /// <param name="Result">
        /// <para>[_Out_] VARIANT_BOOL*</para>
        /// </param>
        public unsafe abstract bool GetDetectRunningTitleChanges();

        /// <param name="Value">
        /// <para>[_In_] VARIANT_BOOL</para>
        /// </param>
        public unsafe abstract void PutDetectRunningTitleChanges(bool Value);

        #region Delegates
        /// <summary>
        /// The delegate fields are static so that each delegate stays reachable while the function
        /// pointer made from it in SetupVTables sits in the shared table.
        /// Marshal.GetFunctionPointerForDelegate needs the delegate kept alive for that pointer to
        /// stay callable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Every hook takes the native object address first. Get hooks receive the result location
        /// as a pointer or ref bool, and Put hooks receive the new value directly.
        /// </summary>
        private static int _GetApplicationDelegateHook(__IntPtr __instance, __IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCompareTablesSeparatelyFromTextDelegateInstance;

        private static int _GetCompareTablesSeparatelyFromTextDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutCompareTablesSeparatelyFromTextDelegateInstance;

        private static int _PutCompareTablesSeparatelyFromTextDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetCorrectOcrErrorsDelegateInstance;

        private static int _GetCorrectOcrErrorsDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutCorrectOcrErrorsDelegateInstance;

        private static int _PutCorrectOcrErrorsDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectWhiteSpaceChangesDelegateInstance;

        private static int _GetDetectWhiteSpaceChangesDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectWhiteSpaceChangesDelegateInstance;

        private static int _PutDetectWhiteSpaceChangesDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectOneLetterNonDigitChangesDelegateInstance;

        private static int _GetDetectOneLetterNonDigitChangesDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectOneLetterNonDigitChangesDelegateInstance;

        private static int _PutDetectOneLetterNonDigitChangesDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectPunctuatorChangesDelegateInstance;

        private static int _GetDetectPunctuatorChangesDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectPunctuatorChangesDelegateInstance;

        private static int _PutDetectPunctuatorChangesDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_boolPtr _GetDetectRunningTitleChangesDelegateInstance;

        private static int _GetDetectRunningTitleChangesDelegateHook(__IntPtr __instance, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_bool _PutDetectRunningTitleChangesDelegateInstance;

        private static int _PutDetectRunningTitleChangesDelegateHook(__IntPtr __instance, bool Value)
        {
            return 0;
        }

        /// <summary>
        /// Shared by every instance. It is built on the first SetupVTables call that gets past the
        /// early returns and reused afterwards, so all such objects point at the same 160-byte
        /// table.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Function pointers for the thirteen hooks, in the order SetupVTables writes them into
        /// slots 7 to 19; reordering this array moves a hook into a different slot.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        #endregion

        /// <summary>
        /// Called only from the allocating constructors, after __Instance is set. It returns at
        /// once if a table was already recorded; otherwise it records the current table pointer.
        /// With destructorOnly true it stops there and leaves the object's table unchanged.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**)(__Instance + 0)};
            if (destructorOnly)
                return;
            // The first time through, += on a null static field yields the hook delegate itself.
            // The resulting pointers are cached statically, so later instances reuse them.
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                _Thunks = new void*[]{
                    Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance += _GetApplicationDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetCompareTablesSeparatelyFromTextDelegateInstance += _GetCompareTablesSeparatelyFromTextDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutCompareTablesSeparatelyFromTextDelegateInstance += _PutCompareTablesSeparatelyFromTextDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetCorrectOcrErrorsDelegateInstance += _GetCorrectOcrErrorsDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutCorrectOcrErrorsDelegateInstance += _PutCorrectOcrErrorsDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetDetectWhiteSpaceChangesDelegateInstance += _GetDetectWhiteSpaceChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutDetectWhiteSpaceChangesDelegateInstance += _PutDetectWhiteSpaceChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetDetectOneLetterNonDigitChangesDelegateInstance += _GetDetectOneLetterNonDigitChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutDetectOneLetterNonDigitChangesDelegateInstance += _PutDetectOneLetterNonDigitChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetDetectPunctuatorChangesDelegateInstance += _GetDetectPunctuatorChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutDetectPunctuatorChangesDelegateInstance += _PutDetectPunctuatorChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_GetDetectRunningTitleChangesDelegateInstance += _GetDetectRunningTitleChangesDelegateHook).ToPointer(),
                    Marshal.GetFunctionPointerForDelegate(_PutDetectRunningTitleChangesDelegateInstance += _PutDetectRunningTitleChangesDelegateHook).ToPointer()
                };
            }
            // 160 bytes is 20 pointers of 8 bytes. Slots 0 to 6 (offsets 0 to 48) copy the
            // recorded table, and slots 7 to 19 (offsets 56 to 152) hold _Thunks[0] to
            // _Thunks[12]. For example, _Thunks[12] lands at 56 + 12 × 8 = 152. Adding a hook
            // means growing both the array and this size. The step after this block runs for every
            // call that gets this far and points the object's first word at the shared table.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                var vfptr0 = Marshal.AllocHGlobal(160);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)((__IntPtr) __OriginalVTables[0] + 0);
                *(void**)(vfptr0 + 8) = *(void**)((__IntPtr) __OriginalVTables[0] + 8);
                *(void**)(vfptr0 + 16) = *(void**)((__IntPtr) __OriginalVTables[0] + 16);
                *(void**)(vfptr0 + 24) = *(void**)((__IntPtr) __OriginalVTables[0] + 24);
                *(void**)(vfptr0 + 32) = *(void**)((__IntPtr) __OriginalVTables[0] + 32);
                *(void**)(vfptr0 + 40) = *(void**)((__IntPtr) __OriginalVTables[0] + 40);
                *(void**)(vfptr0 + 48) = *(void**)((__IntPtr) __OriginalVTables[0] + 48);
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
            *(void**)(__Instance + 0) = __ManagedVTables[0];
            }
        }

        /// <summary>
        /// Compares native addresses, so two different wrappers around the same native object are
        /// equal. Two nulls are equal, and a null against a non-null is not.
        /// </summary>
        public static bool operator ==(IComparisonParams obj1, IComparisonParams obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null))
                return true;
            if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null))
                return false;
            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IComparisonParams obj1, IComparisonParams obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Null and anything that is not an IComparisonParams give false; otherwise the result is
        /// the address comparison done by ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null )
                return false;
            var __object = obj as IComparisonParams;
            return __object != null && __object == this;
        }

        /// <summary>
        /// Hashes the native address, matching ==, so wrappers that compare equal also share a
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
