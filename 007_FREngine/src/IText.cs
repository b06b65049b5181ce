/*
 * Wraps the native whole-text object in an abstract managed class whose members stand for the
 * owning engine, the paragraph collection, the inversion flag and the text orientation. Other
 * members append an empty paragraph, remove or copy a span given by start and end paragraph and
 * position, and clear the text. Instances either wrap a native pointer or allocate one pointer of
 * native memory, own it and register in NativeToManagedMap. SetupVTables then gives allocated
 * instances a shared managed function table whose last ten slots call static hooks. Equality and
 * hashing use the native address.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// <para>Defines the whole text object.</para>
    /// </summary>
    public abstract unsafe partial class IText : System.IDisposable
    {
        /// <summary>
        /// Managed view of the native object: a single 8-byte function-table pointer at offset 0,
        /// which also sets the size the allocating constructors request.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
        [SuppressMessage("Microsoft.StyleCop.CSharp.MaintainabilityRules", "SA1401", Justification = "For performance reasons.")]
        internal struct __Internal
        {
            [FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IText@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            [SuppressUnmanagedCodeSecurity]
            [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IText@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, 
                global::System.IntPtr _0);
        }

        /// <summary>
        /// The native address this wrapper stands for. It stays zero when the object was built from
        /// a null pointer.
        /// </summary>
        internal global::System.IntPtr __Instance { get; private protected set; }

        private protected int __PointerAdjustment;
        /// <summary>
        /// Maps a native address to its managed wrapper. Only the allocating constructors add
        /// entries, and the concurrent dictionary tolerates registration from several threads.
        /// </summary>
        internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IText> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IText>();
        /// <summary>
        /// Holds the table pointer found on the instance before any replacement; SetupVTables
        /// treats a non-null value as done.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// This is true only for instances whose native memory was allocated by this class.
        /// </summary>
        private protected bool __ownsNativeInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetParagraphsDelegateInstance;
        /// <summary>
        /// The inversion getter returns its flag through a by-ref bool marshalled as a 4-byte Win32
        /// BOOL, not as a one-byte value.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsInvertedDelegateInstance;
        private static Delegates.Func_int_IntPtr_bool _PutIsInvertedDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _GetTextOrientationDelegateInstance;
        private static Delegates.Func_int_IntPtr_IntPtr _PutTextOrientationDelegateInstance;
        private static Delegates.Func_int_IntPtr _AppendEmptyParagraphDelegateInstance;
        /// <summary>
        /// Remove and GetRange take the same four ints, in the order start paragraph, start
        /// position, end paragraph, end position; GetRange adds an out pointer for the resulting
        /// text.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_int_int_int _RemoveDelegateInstance;
        private static Delegates.Func_int_IntPtr _RemoveAllDelegateInstance;
        private static Delegates.Func_int_IntPtr_int_int_int_int_IntPtr _GetRangeDelegateInstance;
        private static void*[] __ManagedVTables;
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();

        /// <summary>
        /// Abstract members that the Application, Paragraphs, IsInverted and TextOrientation
        /// properties forward to. Remove, GetRange, AppendEmptyParagraph and RemoveAll are called
        /// directly.
        /// </summary>
        public abstract FREngine.IEngine GetApplication();
        public abstract IParagraphs GetParagraphs();
        public abstract bool GetIsInverted();
        public abstract void PutIsInverted(bool Value);
        public abstract ITextOrientation GetTextOrientation();
        public abstract void PutTextOrientation(ITextOrientation Value);
        public abstract void AppendEmptyParagraph();
        public abstract void Remove(int FromParagraph, int FromPos, int ToParagraph, int ToPos);
        public abstract IText GetRange(int FromParagraph, int FromPos, int ToParagraph, int ToPos);
        public abstract void RemoveAll();

        /// <summary>
        /// Wraps an existing native pointer in ITextInternal, passing skipVTables through.
        /// </summary>
        internal static IText __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new ITextInternal((void*) native, skipVTables);
        }

        internal static IText __CreateInstance(IText.__Internal native, bool skipVTables = false)
        {
            return new ITextInternal(native, skipVTables);
        }

        /// <summary>
        /// A null pointer leaves the wrapper empty. Otherwise the existing table pointer is
        /// recorded, so SetupVTables leaves this native object's table in place.
        /// </summary>
        private protected IText(void* native, bool skipVTables = false)
        {
            if (native == null)
                return;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[1] { *(void**) __Instance };
        }

        /// <summary>
        /// __OriginalVTables starts null here because no other constructor runs first. This lets
        /// SetupVTables install the managed table after the fresh pointer-sized block is owned and
        /// registered.
        /// </summary>
        private protected IText()
        {
            __Instance = Marshal.AllocHGlobal(sizeof(IText.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            SetupVTables(GetType().FullName == "FREngine.IText");
            
        }

        /// <summary>
        /// Copying takes the same allocation and registration steps, and a null source throws
        /// ArgumentNullException before the table is set up.
        /// </summary>
        private protected IText(FREngine.IText _0)
        {
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(IText.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __arg0 = _0.__Instance;
            *((IText.__Internal*) __Instance) = *((IText.__Internal*) __arg0);
            SetupVTables(GetType().FullName == "FREngine.IText");
        }

        public FREngine.IEngine Application
        {
            get
            {
                return GetApplication();
            }
        }

        public IParagraphs Paragraphs
        {
            get
            {
                return GetParagraphs();
            }
        }

        /// <summary>
        /// Getting and setting go through GetIsInverted and PutIsInverted.
        /// </summary>
        public bool IsInverted
        {
            get
            {
                return GetIsInverted();
            }

            set
            {
                PutIsInverted(value);
            }
        }

        public ITextOrientation TextOrientation
        {
            get
            {
                return GetTextOrientation();
            }

            set
            {
                PutTextOrientation(value);
            }
        }

        /// <summary>
        /// Every hook returns 0 to the native caller and neither reads its arguments nor writes a
        /// result.
        /// </summary>
        private static int _GetApplicationDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _GetParagraphsDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Result is left unchanged, so the caller's flag keeps its prior value.
        /// </summary>
        private static int _GetIsInvertedDelegateHook(global::System.IntPtr __instance, 
            ref bool Result)
        {
            return 0;
        }

        private static int _PutIsInvertedDelegateHook(global::System.IntPtr __instance, bool Value)
        {
            return 0;
        }

        private static int _GetTextOrientationDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        private static int _PutTextOrientationDelegateHook(global::System.IntPtr __instance, 
            global::System.IntPtr Value)
        {
            return 0;
        }

        private static int _AppendEmptyParagraphDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        private static int _RemoveDelegateHook(global::System.IntPtr __instance, int FromParagraph, 
            int FromPos, int ToParagraph, int ToPos)
        {
            return 0;
        }

        private static int _RemoveAllDelegateHook(global::System.IntPtr __instance)
        {
            return 0;
        }

        /// <summary>
        /// For example, a call with (0, 5, 2, 0) reaches this hook through slot 16 and returns 0;
        /// nothing is written through Result.
        /// </summary>
        private static int _GetRangeDelegateHook(global::System.IntPtr __instance, 
            int FromParagraph, int FromPos, int ToParagraph, int ToPos, 
            global::System.IntPtr Result)
        {
            return 0;
        }

        /// <summary>
        /// Swaps the instance's function-table pointer to the shared managed table once, unless a
        /// table is already recorded or the runtime type's full name is exactly FREngine.IText.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            if (__OriginalVTables != null)
                return;
            __OriginalVTables = new void*[1] { *(void**) __Instance };
            if (destructorOnly)
                return;
            lock (__VTablesLock)
            {
            // Thunk order sets slot order: slots 7 to 16 hold application, paragraphs, get and put
            // inversion, get and put orientation, append, remove, remove-all and range. RemoveAll
            // therefore comes before GetRange here, although the abstract members list them the
            // other way round.
            if (_Thunks == null)
            {
                _Thunks = new void*[10];

                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetParagraphsDelegateInstance += _GetParagraphsDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetParagraphsDelegateInstance).ToPointer();

                _GetIsInvertedDelegateInstance += _GetIsInvertedDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetIsInvertedDelegateInstance).ToPointer();

                _PutIsInvertedDelegateInstance += _PutIsInvertedDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_PutIsInvertedDelegateInstance).ToPointer();

                _GetTextOrientationDelegateInstance += _GetTextOrientationDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetTextOrientationDelegateInstance).ToPointer();

                _PutTextOrientationDelegateInstance += _PutTextOrientationDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_PutTextOrientationDelegateInstance).ToPointer();

                _AppendEmptyParagraphDelegateInstance += _AppendEmptyParagraphDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_AppendEmptyParagraphDelegateInstance).ToPointer();

                _RemoveDelegateInstance += _RemoveDelegateHook;
                _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_RemoveDelegateInstance).ToPointer();

                _RemoveAllDelegateInstance += _RemoveAllDelegateHook;
                _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_RemoveAllDelegateInstance).ToPointer();

                _GetRangeDelegateInstance += _GetRangeDelegateHook;
                _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetRangeDelegateInstance).ToPointer();

            }

            // Built once from the first rewired instance and then shared. Slots 0 to 6 are copied
            // from the table that instance pointed to.
            if (__ManagedVTables == null)
            {
                __ManagedVTables = new void*[1];
                // 17 pointers of 8 bytes: 7 copied plus 10 thunks. GetRange's thunk sits in slot
                // 16, 128 bytes in.
                var vfptr0 = (void**) Marshal.AllocHGlobal(17 * 8);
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
        /// Forwards to the Dispose(bool) overload with disposing set to true.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// Null on both sides is equal and null on one side is unequal; otherwise native addresses
        /// are compared, so separate wrappers around one native object are equal.
        /// </summary>
        public static bool operator ==(IText obj1, IText obj2)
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

        public static bool operator !=(IText obj1, IText obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This returns false for null or non-IText objects; otherwise it defers to the overloaded
        /// operator, so it agrees with ==.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            IText comparingObj = obj as IText;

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
        /// The hash is taken from the native address to match Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return this.__Instance.GetHashCode();
        }
    }
}
