/*
 * Wraps one native recognition reading of a word. Through abstract getters, .NET code can read its
 * text, model type, confidence, stroke width and dictionary flag, and can have per-character
 * parameters written into an ICharParams it supplies. Unlike the collection wrappers, this class
 * declares its own bookkeeping: the native-to-managed map, the instance address, the saved table
 * pointer and the ownership flag. A wrapper either adopts an existing native pointer and leaves
 * its table alone, or allocates 8 bytes, registers itself and runs SetupVTables. Once per class,
 * SetupVTables builds a 14-slot table of seven copied native slots and seven hook slots. Equality
 * and hashing use the native address.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>Result of one variant of character sequence recognition.</para>
    /// <para>Allows receiving one variant of character sequence recognition.Contains the information about recognized string, recognition model type and string and its each character confidence.
    /// The user cannot create IWordRecognitionVariant object - it is created automatically by a recognition method in IEngine. Recognition results can be received through IWordRecognitionResults object.</para>
    /// </summary>
    public abstract unsafe partial class IWordRecognitionVariant : IDisposable
    {
        #region VTable

        /// <summary>
        /// Each static delegate field keeps its hook alive for as long as the class is loaded. The
        /// pointer that SetupVTables places in the table stays valid only while the delegate behind
        /// it is reachable.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Holds the text hook, whose result arrives as ref string rather than as a raw pointer;
        /// its pointer becomes _Thunks[1] in slot 8.
        /// </summary>
        private static Delegates.Func_int_IntPtr_charPtrPtr _GetTextDelegateInstance;

        /// <summary>
        /// Holds the per-character hook, which takes a position and a native pointer for the
        /// parameters object.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetCharParamsDelegateInstance;

        private static Delegates.Func_int_IntPtr_FREngine_WordModelTypeEnumPtr _GetModelTypeDelegateInstance;

        private static Delegates.Func_int_IntPtr_intPtr _GetWordConfidenceDelegateInstance;

        /// <summary>
        /// Holds the stroke-width hook, whose result is written through a pointer to double.
        /// </summary>
        private static Delegates.Func_int_IntPtr_doublePtr _GetMeanStrokeWidthDelegateInstance;

        /// <summary>
        /// Holds the dictionary-flag hook, the seventh and last, placed in slot 13.
        /// </summary>
        private static Delegates.Func_int_IntPtr_boolPtr _GetIsWordFromDictionaryDelegateInstance;

        #pragma warning disable CS0169
        /// <summary>
        /// One table for the whole class, shared by every instance patched after the first full
        /// SetupVTables run.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Seven function pointers, one per hook, in the order of the delegate fields above.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        #pragma warning restore CS0169

        #endregion

        /// <summary>
        /// <para>Returns the Engine interface.</para>
        /// </summary>
        /// <returns>
        /// <para>The Engine interface object.</para>
        /// </returns>
        public abstract IEngine GetApplication();

        /// <summary>
        /// <para>Returns the recognized string.</para>
        /// </summary>
        /// <returns>
        /// <para>The recognized string.</para>
        /// </returns>
        public abstract string GetText();

        /// <summary>
        /// <para>Returns recognized character parameters.</para>
        /// <para>Determines parameters of a recognized character: alternative confidences and "suspicions", character size.Positions of the characters in WordRecognitionResults.Position object are reckoned
        /// from.beginning of a string.In certain cases character positions in a string may differ from character indices in WordRecognitionResults.Text. For example, this
        /// happens when a character is recognized as a ligature occupying two positions:at the output of operation the number of characters in a WordRecognitionResults.Text string is
        /// smaller than the number of characters in an image.</para>
        /// </summary>
        /// <param name="Position">
        /// <para>The position of a character in variant.</para>
        /// </param>
        /// <param name="Result">
        /// <para>The CharParams object with presented recognized character parameters.</para>
        /// </param>
        public abstract void GetCharParams(int Position, ICharParams Result);

        /// <summary>
        /// <para>Returns the recognition model type.: Printed, Handprint, Cursive, PrintedLight, HandprintLight, PrintedLaser, FormPrinted, MachineReadable.</para>
        /// </summary>
        /// <returns>
        /// <para>The recognition model type.</para>
        /// </returns>
        public abstract WordModelTypeEnum GetModelType();

        /// <summary>
        /// <para>Returns recognized string confidence.</para>
        /// <para>Gives natural string confidence – average confidence of string's characters.</para>
        /// </summary>
        /// <returns>
        /// <para>The string recognition confidence.</para>
        /// </returns>
        public abstract int GetWordConfidence();

        /// <summary>
        /// <para>Returns recognized string mean stroke width in pixels.</para>
        /// <para>Returns average mean_stroke_width of string's characters.Returns 0, if character's mean_stroke_width is not defined.
        /// For example, for text not containing numbers.</para>
        /// </summary>
        /// <returns>
        /// <para>The string mean stroke width.</para>
        /// </returns>
        public abstract double GetMeanStrokeWidth();

        /// <summary>
        /// <para>Return whether the string is in the dictionary.</para>
        /// </summary>
        /// <returns>
        /// <para>Whether the string is in the dictionary.</para>
        /// </returns>
        public abstract bool GetIsWordFromDictionary();

        /// <summary>
        /// A concurrent dictionary, so lookups and registrations from several threads need no
        /// outside lock. Keys are native addresses and values the wrappers registered for them.
        /// Only the two allocating constructors add entries, and a second registration for the same
        /// address replaces the first.
        /// </summary>
        internal readonly static global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IWordRecognitionVariant>
            NativeToManagedMap = new global::System.Collections.Concurrent.ConcurrentDictionary<IntPtr, global::FREngine.IWordRecognitionVariant>();

        /// <summary>
        /// Offset of the table pointer within the native object. No constructor here assigns it, so
        /// it stays 0, matching the single table at offset 0.
        /// </summary>
        private protected int __PointerAdjustment;

        /// <summary>
        /// Address of the wrapped native object; equality, hashing and the map all key on it. It
        /// stays IntPtr.Zero when the adopting constructor receives null.
        /// </summary>
        internal IntPtr __Instance { get; private protected set; }

        /// <summary>
        /// The table pointer found in the object before any patching, set by the adopting
        /// constructor or by SetupVTables. Once it is non-null, SetupVTables never patches this
        /// instance again.
        /// </summary>
        private protected void*[] __OriginalVTables;

        /// <summary>
        /// True only for objects allocated by the parameterless and copying constructors; adopted
        /// objects leave it false.
        /// </summary>
        private protected bool __ownsNativeInstance;

        /// <summary>
        /// Wraps an existing native object at the given address in the concrete
        /// IWordRecognitionVariantInternal subclass.
        /// </summary>
        internal static global::FREngine.IWordRecognitionVariant __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IWordRecognitionVariantInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Builds the wrapper from the native layout passed by value instead of from an address.
        /// </summary>
        internal static global::FREngine.IWordRecognitionVariant __CreateInstance(global::FREngine.IWordRecognitionVariant.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IWordRecognitionVariantInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: storing the current table pointer here makes later SetupVTables
        /// calls return at once, so the native object keeps its own table. A null pointer leaves
        /// every field at its default.
        /// </summary>
        private protected IWordRecognitionVariant(void* native, bool skipVTables = false)
        {
            if (native == null)
                return ;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };
        }

        private protected IWordRecognitionVariant()
        {
            // Allocates 8 bytes, the size declared for __Internal, to hold only the table pointer.
            // No constructor chaining runs here, so __OriginalVTables starts null and SetupVTables
            // goes on to patch.
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            // Registers the new address so code holding only the native pointer can find this
            // wrapper.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IWordRecognitionVariant. A derived type receives the full table with hook
            // slots.
            SetupVTables(GetType().FullName == "FREngine.IWordRecognitionVariant");
        }

        private protected IWordRecognitionVariant(IWordRecognitionVariant _0)
        {
            // Throws ArgumentNullException for a null source, since the parameter stands for a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(8);
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr_0 = (_0 as global::FREngine.IWordRecognitionVariant)?.__Instance ?? global::System.IntPtr.Zero;
            *((IWordRecognitionVariant.__Internal*) __Instance) = *((IWordRecognitionVariant.__Internal*) __ptr_0);
            SetupVTables(GetType().FullName == "FREngine.IWordRecognitionVariant");
        }

        /// <summary>
        /// Forwards to the Dispose(bool) overload with disposing set to true. It is virtual, so a
        /// derived class can extend it.
        /// </summary>
        public virtual void Dispose()
        {
            Dispose(disposing: true);
        }

        public virtual void Dispose(bool disposing) { }

        /// <summary>
        /// <para>Returns the Engine interface.</para>
        /// </summary>
        /// <returns>
        /// <para>The Engine interface object.</para>
        /// </returns>
        public IEngine Application
        {
            get
            {
                // Forwards to GetApplication on each read.
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Returns the recognized string.</para>
        /// </summary>
        /// <returns>
        /// <para>The recognized string.</para>
        /// </returns>
        public string Text
        {
            get
            {
                // Each read goes back to the implementation through GetText; nothing is stored
                // here, so keep the string in a local when using it repeatedly.
                return GetText();
            }
        }

        /// <summary>
        /// <para>Returns the recognition model type.: Printed, Handprint, Cursive, PrintedLight, HandprintLight, PrintedLaser, FormPrinted, MachineReadable.</para>
        /// </summary>
        /// <returns>
        /// <para>The recognition model type.</para>
        /// </returns>
        public WordModelTypeEnum ModelType
        {
            get
            {
                // Returns the WordModelTypeEnum value from GetModelType unchanged.
                return GetModelType();
            }
        }

        /// <summary>
        /// <para>Returns recognized string confidence.</para>
        /// <para>Gives natural string confidence – average confidence of string's characters.</para>
        /// </summary>
        /// <returns>
        /// <para>The string recognition confidence.</para>
        /// </returns>
        public int WordConfidence
        {
            get
            {
                // Passes on GetWordConfidence's integer as is; this property applies no scaling or
                // range check.
                return GetWordConfidence();
            }
        }

        /// <summary>
        /// <para>Returns recognized string mean stroke width in pixels.</para>
        /// <para>Returns average mean_stroke_width of string's characters.Returns 0, if character's mean_stroke_width is not defined.
        /// For example, for text not containing numbers.</para>
        /// </summary>
        /// <returns>
        /// <para>The string mean stroke width.</para>
        /// </returns>
        public double MeanStrokeWidth
        {
            get
            {
                // Each read calls GetMeanStrokeWidth again.
                return GetMeanStrokeWidth();
            }
        }

        /// <summary>
        /// <para>Return whether the string is in the dictionary.</para>
        /// </summary>
        /// <returns>
        /// <para>Whether the string is in the dictionary.</para>
        /// </returns>
        public bool IsWordFromDictionary
        {
            get
            {
                // Reads the flag through GetIsWordFromDictionary on every access.
                return GetIsWordFromDictionary();
            }
        }

        #region VTable


        #region Function0
        /// <summary>
        /// Each hook's parameters follow its native slot: the instance pointer first, then any
        /// input, then the place where a result is handed back, with an int status returned.
        /// </summary>
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function1
        /// <summary>
        /// The result parameter is a ref string, so the runtime marshals that slot as a string
        /// rather than as a raw address.
        /// </summary>
        private static int _GetTextDelegateHook(IntPtr __instance, ref string Result)
        {
            return 0;
        }
        #endregion
        #region Function2
        /// <summary>
        /// Takes the character position and a native pointer for the ICharParams object the caller
        /// supplied.
        /// </summary>
        private static int _GetCharParamsDelegateHook(IntPtr __instance, int Position, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function3
        /// <summary>
        /// The model type travels as a pointer to WordModelTypeEnum.
        /// </summary>
        private static int _GetModelTypeDelegateHook(IntPtr __instance, global::FREngine.WordModelTypeEnum* Result)
        {
            return 0;
        }
        #endregion
        #region Function4
        private static int _GetWordConfidenceDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region Function5
        /// <summary>
        /// The stroke width travels as a pointer to double.
        /// </summary>
        private static int _GetMeanStrokeWidthDelegateHook(IntPtr __instance, double* Result)
        {
            return 0;
        }
        #endregion
        #region Function6
        /// <summary>
        /// The flag travels as ref bool, so the runtime marshals that slot as a boolean.
        /// </summary>
        private static int _GetIsWordFromDictionaryDelegateHook(IntPtr __instance, ref bool Result)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Points the native object's first word at the class-wide managed table. It needs
        /// __Instance to hold writable memory first, and it acts at most once per instance, because
        /// it records the table pointer in __OriginalVTables before anything else.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // Adopted objects already have this set, so their tables are left as they are.
            if (__OriginalVTables is not null)
                return;

            // Saves the pre-patch table pointer.
            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };

            // The base-type case ends here without writing a table.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are created once for the class and reused by every later instance.
            if (_Thunks is null)
            {
                // Seven entries: application, text, character parameters, model type, confidence,
                // stroke width, dictionary flag.
                _Thunks = new void*[7];

                // += on a still-null field gives a delegate that holds only the hook.
                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetTextDelegateInstance += _GetTextDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetTextDelegateInstance).ToPointer();

                _GetCharParamsDelegateInstance += _GetCharParamsDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetCharParamsDelegateInstance).ToPointer();

                _GetModelTypeDelegateInstance += _GetModelTypeDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetModelTypeDelegateInstance).ToPointer();

                _GetWordConfidenceDelegateInstance += _GetWordConfidenceDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetWordConfidenceDelegateInstance).ToPointer();

                _GetMeanStrokeWidthDelegateInstance += _GetMeanStrokeWidthDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetMeanStrokeWidthDelegateInstance).ToPointer();

                _GetIsWordFromDictionaryDelegateInstance += _GetIsWordFromDictionaryDelegateHook;
                _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetIsWordFromDictionaryDelegateInstance).ToPointer();

            }

            // Built on the first full run only, from that instance's native table; later instances
            // share the result.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                
                // Allocates 14 slots of 8 bytes, 112 bytes. Slots 0 to 6 copy the native table and
                // slots 7 to 13 take _Thunks[0] to _Thunks[6]. For example, the dictionary-flag
                // thunk, _Thunks[6], goes to offset 13 * 8 = 104, the final slot.
                var vfptr0 = Marshal.AllocHGlobal(14 * 8);
                __ManagedVTables[0] = vfptr0.ToPointer();
                *(void**)(vfptr0 + 0) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 0);
                *(void**)(vfptr0 + 1 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 1 * 8);
                *(void**)(vfptr0 + 2 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 2 * 8);
                *(void**)(vfptr0 + 3 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 3 * 8);
                *(void**)(vfptr0 + 4 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 4 * 8);
                *(void**)(vfptr0 + 5 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 5 * 8);
                *(void**)(vfptr0 + 6 * 8) = *(void**)(new IntPtr(*(void**) __Instance) + 0 + 6 * 8);
                *(void**)(vfptr0 + 7 * 8) = (_Thunks[0]);
                *(void**)(vfptr0 + 8 * 8) = (_Thunks[1]);
                *(void**)(vfptr0 + 9 * 8) = (_Thunks[2]);
                *(void**)(vfptr0 + 10 * 8) = (_Thunks[3]);
                *(void**)(vfptr0 + 11 * 8) = (_Thunks[4]);
                *(void**)(vfptr0 + 12 * 8) = (_Thunks[5]);
                *(void**)(vfptr0 + 13 * 8) = (_Thunks[6]);

            }
            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Both null means equal, and exactly one null means unequal. Otherwise the result compares
        /// native addresses, so separate wrappers of one native object are equal.
        /// </summary>
        public static bool operator ==(IWordRecognitionVariant obj1, IWordRecognitionVariant obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
              return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
              return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IWordRecognitionVariant obj1, IWordRecognitionVariant obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Through ==; as yields null for an object of another type, which then compares unequal to
        /// this wrapper.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            return (obj as global::FREngine.IWordRecognitionVariant) == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, consistent with Equals.
            return ((IntPtr) __Instance).GetHashCode();
        }

        /// <summary>
        /// The native object's layout: 8 bytes with the table pointer at offset 0.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size=8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl entry point taking the instance address and returning a pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWordRecognitionVariant@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Cdecl entry point taking the instance address and a second instance's address.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IWordRecognitionVariant@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
