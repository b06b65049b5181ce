/*
 * Wraps a native plain-text object from the FREngine library as an abstract managed class. Its
 * members expose the recognized text, the symbol count, and each character's page, bounding box,
 * confidence, suspicion and error probability, and they can save the text to a text or XML file.
 * An instance either wraps an existing native pointer through __CreateInstance, or allocates its
 * own native block, registers it in NativeToManagedMap and gets a shared vtable from SetupVTables.
 * That vtable keeps some native slots and points the rest at static delegate thunks, so native
 * callers reach the managed hooks. Equality and hashing go by the native address, not by the
 * managed object.
 */
using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;
namespace FREngine
{
    public unsafe abstract partial class IPlainText : IDisposable
    {
        /// <summary>
        /// Mirrors the native object's layout: 8 bytes that hold only the vtable pointer at offset
        /// 0, so the native memory for a wrapper is exactly one pointer.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Both imports come from the FREngine library with the Cdecl convention and take the
            /// instance pointer; cctor also takes a second instance pointer.
            /// </summary>
            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                   EntryPoint="??0IPlainText@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                   EntryPoint="??0IPlainText@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }

        /// <summary>
        /// Maps a native instance pointer to its managed wrapper; only the two allocating
        /// constructors add entries, so a wrapper built over an existing pointer is not found here.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPlainText> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IPlainText>();

        /// <summary>
        /// Address of the native object; it stays IntPtr.Zero when the wrapping constructor
        /// receives a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Holds the vtable pointer the instance had before SetupVTables replaced it; a non-null
        /// value also tells SetupVTables that the instance is already set up.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only when this wrapper allocated the native memory itself with AllocHGlobal.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native pointer in the concrete IPlainTextInternal subclass; it
        /// allocates nothing and adds nothing to NativeToManagedMap.
        /// </summary>
        internal static IPlainText __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IPlainTextInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Works like the pointer overload but receives the native layout by value.
        /// </summary>
        internal static global::FREngine.IPlainText __CreateInstance(IPlainText.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IPlainTextInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves the wrapper empty; otherwise the current vtable pointer is
        /// recorded, which makes any later SetupVTables call return at once.
        /// </summary>
        private protected IPlainText(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
        }

        /// <summary>
        /// Allocates an 8-byte native block for the vtable pointer, marks it as owned and registers
        /// it, then installs the managed vtable unless the runtime type's full name is exactly
        /// FREngine.IPlainText.
        /// </summary>
        private protected IPlainText()
        {
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IPlainText");
        }

        /// <summary>
        /// Allocates and registers like the default constructor; _0 must not be null, and its
        /// block is copied into the new one.
        /// </summary>
        private protected IPlainText(global::FREngine.IPlainText _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IPlainText.__Internal*) __Instance) = *((IPlainText.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IPlainText");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        public abstract global::FREngine.IEngine GetApplication();

        /// <summary>
        /// Each property here only calls its abstract getter, so the concrete subclass decides how
        /// the value is obtained.
        /// </summary>
        public global::FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public abstract string GetText();

        public string Text
        {
            get
            {
                return GetText();
            }
        }

        public abstract int GetSymbolsCount();

        public int SymbolsCount
        {
            get
            {
                return GetSymbolsCount();
            }
        }

        /// <summary>
        /// These per-character accessors take a symbol index; the code here does not check Index
        /// against SymbolsCount.
        /// </summary>
        public abstract int get_PageNumber(int Index);

        public abstract int get_Left(int Index);

        public abstract int get_Top(int Index);

        public abstract int get_Right(int Index);

        public abstract int get_Bottom(int Index);

        public abstract int get_CharConfidence(int Index);

        public abstract bool get_IsSuspicious(int Index);

        public abstract void SaveToTextFile(string Path, TextEncodingTypeEnum EncodingType, CodePageEnum CodePageEnum);

        public abstract void SaveToAsciiXMLFile(string Path);

        public abstract int get_ErrorProbability(int Index);

        #region Managed Callbacks

        /// <summary>
        /// Each delegate lives in a static field so it stays reachable while its function pointer
        /// sits in the shared vtable; if the delegate were collected, native callers would jump to
        /// freed code.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Each hook matches its native signature: the instance pointer comes first, then any index
        /// or path arguments, and the result is passed by pointer or by reference; every hook here
        /// returns 0.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, global::System.IntPtr Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;

        private static int _GetTextDelegateHook(global::System.IntPtr __instance, ref string Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_intPtr _GetSymbolsCountDelegateInstance;

        private static int _GetSymbolsCountDelegateHook(global::System.IntPtr __instance, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetPageNumberDelegateInstance;

        private static int _GetPageNumberDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetLeftDelegateInstance;

        private static int _GetLeftDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetTopDelegateInstance;

        private static int _GetTopDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetRightDelegateInstance;

        private static int _GetRightDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetBottomDelegateInstance;

        private static int _GetBottomDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetCharConfidenceDelegateInstance;

        private static int _GetCharConfidenceDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_boolPtr _GetIsSuspiciousDelegateInstance;

        private static int _GetIsSuspiciousDelegateHook(global::System.IntPtr __instance, int Index, ref bool Result)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr_FREngine_TextEncodingTypeEnum_FREngine_CodePageEnum _SaveToTextFileDelegateInstance;

        private static int _SaveToTextFileDelegateHook(global::System.IntPtr __instance, string Path, TextEncodingTypeEnum EncodingType, CodePageEnum CodePageEnum)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_charPtr _SaveToAsciiXMLFileDelegateInstance;

        private static int _SaveToAsciiXMLFileDelegateHook(global::System.IntPtr __instance, string Path)
        {
            return 0;
        }

        private static Delegates.Func_int_IntPtr_int_intPtr _GetErrorProbabilityDelegateInstance;

        private static int _GetErrorProbabilityDelegateHook(global::System.IntPtr __instance, int Index, int* Result)
        {
            return 0;
        }

        /// <summary>
        /// One managed vtable is shared by every instance that is set up; it is built once, from
        /// the first instance that reaches SetupVTables.
        /// </summary>
        private static void*[] __ManagedVTables;

        /// <summary>
        /// Holds native-callable pointers for the 13 hooks, at indices 0 to 12 in the order the
        /// hooks are declared.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Records the original vtable pointer. Unless destructorOnly is set, it then builds the
        /// thunks and the shared vtable, and points this instance at that vtable. Both static
        /// arrays are filled only while they are null, so later instances reuse them.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // A recorded original vtable means the instance is already set up or wraps a native
            // object, so nothing is replaced.
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[]{*(void**) (__Instance + 0)};
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            if (_Thunks == null)
            {
                // Wraps each hook in its delegate field and takes a native function pointer to
                // that delegate.
                _Thunks = new void*[13];
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();
                _GetSymbolsCountDelegateInstance += _GetSymbolsCountDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetSymbolsCountDelegateInstance).ToPointer();
                _GetPageNumberDelegateInstance += _GetPageNumberDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetPageNumberDelegateInstance).ToPointer();
                _GetLeftDelegateInstance += _GetLeftDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
                _GetTopDelegateInstance += _GetTopDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
                _GetRightDelegateInstance += _GetRightDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
                _GetBottomDelegateInstance += _GetBottomDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
                _GetCharConfidenceDelegateInstance += _GetCharConfidenceDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetCharConfidenceDelegateInstance).ToPointer();
                _GetIsSuspiciousDelegateInstance += _GetIsSuspiciousDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetIsSuspiciousDelegateInstance).ToPointer();
                _SaveToTextFileDelegateInstance += _SaveToTextFileDelegateHook;
                _Thunks[10] = Marshal.GetFunctionPointerForDelegate(_SaveToTextFileDelegateInstance).ToPointer();
                _SaveToAsciiXMLFileDelegateInstance += _SaveToAsciiXMLFileDelegateHook;
                _Thunks[11] = Marshal.GetFunctionPointerForDelegate(_SaveToAsciiXMLFileDelegateInstance).ToPointer();
                _GetErrorProbabilityDelegateInstance += _GetErrorProbabilityDelegateHook;
                _Thunks[12] = Marshal.GetFunctionPointerForDelegate(_GetErrorProbabilityDelegateInstance).ToPointer();
            }

            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // Allocates 21 slots of 8 bytes each, for indices 0 to 20 written below.
                var vfptr0 = Marshal.AllocHGlobal(21 * 8);
                // Slots 0 to 6 and slot 17 are copied from the table the instance currently points
                // to. Slots 7 to 16 take thunks 0 to 9, and slots 18 to 20 take thunks 10 to 12.
                // For example, thunk 9, the IsSuspicious hook, lands in slot 16, and thunk 10,
                // SaveToTextFile, lands in slot 18.
                __ManagedVTables[0] = vfptr0.ToPointer();
                ((void**) vfptr0)[0] = ((void**) new IntPtr((*(void**)__Instance)))[0+0];
                ((void**) vfptr0)[1] = ((void**) new IntPtr((*(void**)__Instance)))[0+1];
                ((void**) vfptr0)[2] = ((void**) new IntPtr((*(void**)__Instance)))[0+2];
                ((void**) vfptr0)[3] = ((void**) new IntPtr((*(void**)__Instance)))[0+3];
                ((void**) vfptr0)[4] = ((void**) new IntPtr((*(void**)__Instance)))[0+4];
                ((void**) vfptr0)[5] = ((void**) new IntPtr((*(void**)__Instance)))[0+5];
                ((void**) vfptr0)[6] = ((void**) new IntPtr((*(void**)__Instance)))[0+6];
                ((void**) vfptr0)[7] = _Thunks[0];
                ((void**) vfptr0)[8] = _Thunks[1];
                ((void**) vfptr0)[9] = _Thunks[2];
                ((void**) vfptr0)[10] = _Thunks[3];
                ((void**) vfptr0)[11] = _Thunks[4];
                ((void**) vfptr0)[12] = _Thunks[5];
                ((void**) vfptr0)[13] = _Thunks[6];
                ((void**) vfptr0)[14] = _Thunks[7];
                ((void**) vfptr0)[15] = _Thunks[8];
                ((void**) vfptr0)[16] = _Thunks[9];
                ((void**) vfptr0)[17] = ((void**) new IntPtr((*(void**)__Instance)))[0+17];
                ((void**) vfptr0)[18] = _Thunks[10];
                ((void**) vfptr0)[19] = _Thunks[11];
                ((void**) vfptr0)[20] = _Thunks[12];
            }

            *(void**) (__Instance + 0) = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Two wrappers are equal when both are null or both wrap the same native address, even if
        /// they are different managed objects.
        /// </summary>
        public static bool operator ==(global::FREngine.IPlainText obj1, global::FREngine.IPlainText obj2)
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

        public static bool operator !=(global::FREngine.IPlainText obj1, global::FREngine.IPlainText obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// A null or non-IPlainText object compares unequal; otherwise the native-address test in
        /// == decides.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            var comparedObj = obj as global::FREngine.IPlainText;
            return !ReferenceEquals(comparedObj, null) && comparedObj == this;
        }

        /// <summary>
        /// Hashes the native address, so wrappers that == calls equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return __Instance.GetHashCode();
        }
    }
}
