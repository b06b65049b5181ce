/*
 * Wraps a native paragraph collection so .NET code can index it, count it and reach its engine
 * through abstract getters that a derived class implements. An instance either adopts an existing
 * native pointer and leaves that object's virtual table alone, or allocates an 8-byte native
 * object of its own. In the second case it registers the object in NativeToManagedMap and lets
 * SetupVTables point the object's first word at a managed table. SetupVTables builds that table
 * once for the class: the first seven slots are copied from the current native table and the next
 * six point at static hook functions. Equality and hashing go by the native address, not by the
 * wrapper object.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// <para>Paragraphs (lines of text with same parameters of paragraph).</para>
    /// <para>IParagraphs object is a collection of paragraphs with zero-based index.Index property returns paragraph
    /// by its index. The last accessible index is Count – 1.The document paragraph
    /// collection may be obtained by DocumentData.Paragraphs or by Document.GetParagraphs methods.
    /// Modification of the parameters of the paragraph collection object does not
    /// change the document.Use IParagraphs property for parameters change.To
    /// create a new paragraph collection use Engine.CreateParagraphs.
    /// Progress bar and Stop button events cannot be used in the methods of IParagraphs object.</para>
    /// </summary>
    public abstract unsafe class IParagraphs : IEnumerable, IDisposable
    {
        #region VTable

        /// <summary>
        /// Each static delegate field keeps its hook reachable for the life of the process. The
        /// function pointer that SetupVTables takes from the delegate needs this, or the garbage
        /// collector could reclaim the delegate behind a pointer still sitting in the table.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

        /// <summary>
        /// Holds _GetElementDelegateHook; its pointer becomes _Thunks[1] and lands in table slot 8.
        /// </summary>
        private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

        private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

        /// <summary>
        /// Holds _GetCountDelegateHook; its pointer becomes _Thunks[3] and lands in table slot 10.
        /// </summary>
        private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

        private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

        /// <summary>
        /// Holds _IndexOfDelegateHook; its pointer becomes _Thunks[5], the last of the six, in
        /// table slot 12.
        /// </summary>
        private static Delegates.Func_int_IntPtr_IntPtr_intPtr _IndexOfDelegateInstance;

        #pragma warning disable CS0169
        /// <summary>
        /// One table per class, shared by every instance patched after the first full SetupVTables
        /// run. Index 0 holds the 13-slot block allocated there, and nothing replaces it once it is
        /// set.
        /// </summary>
        private static void*[] __ManagedVTables;
        /// <summary>
        /// Native-callable pointers for the six hooks, in the order GetEnumerator, GetElement,
        /// GetApplication, GetCount, Item, IndexOf. They are filled on the first full SetupVTables
        /// run.
        /// </summary>
        private static void*[] _Thunks;
        private static readonly object __VTablesLock = new object();
        #pragma warning restore CS0169

        #endregion

        /// <summary>
        /// <para>Returns a paragraph by index.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Paragraph index.</para>
        /// </param>
        /// <returns>
        /// <para>The paragraph object.</para>
        /// </returns>
        public abstract IParagraph GetElement(int Index);

        /// <summary>
        /// <para>Returns the Engine interface.</para>
        /// </summary>
        /// <returns>
        /// <para>The Engine interface object.</para>
        /// </returns>
        public abstract IEngine GetApplication();

        /// <summary>
        /// <para>Returns the number of paragraphs in the collection.</para>
        /// </summary>
        /// <returns>
        /// <para>The number of paragraphs.</para>
        /// </returns>
        public abstract int GetCount();

        /// <summary>
        /// <para>Paragraph selected by index.Returns a paragraph by index.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Paragraph index.</para>
        /// </param>
        /// <returns>
        /// <para>The paragraph object.</para>
        /// </returns>
        public abstract IParagraph Item(int Index);

        /// <summary>
        /// <para>Returns index of the paragraph in a paragraph collection.</para>
        /// <para>Returns the index of the specified paragraph in the paragraph collection, -1 if not found.</para>
        /// </summary>
        /// <param name="Paragraph">
        /// <para>Paragraph.</para>
        /// </param>
        /// <returns>
        /// <para>Index of the paragraph in a paragraph collection.</para>
        /// </returns>
        public abstract int IndexOf(IParagraph Paragraph);

        /// <summary>
        /// Wraps an existing native object at the given address in an IParagraphsInternal, the
        /// concrete subclass, through its pointer constructor.
        /// </summary>
        internal static IParagraphs __CreateInstance(global::System.IntPtr native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphsInternal(native.ToPointer(), skipVTables);
        }

        /// <summary>
        /// Takes the native layout by value instead of an address, so the wrapper is built from the
        /// struct's contents.
        /// </summary>
        internal static IParagraphs __CreateInstance(global::FREngine.IParagraphs.__Internal native, bool skipVTables = false)
        {
            return new global::FREngine.IParagraphsInternal(native, skipVTables);
        }

        /// <summary>
        /// Adopting constructor: the wrapper points at memory it does not own. Recording the
        /// current table pointer here makes any later SetupVTables call return at once, so an
        /// adopted object's table is never replaced. A null pointer leaves __Instance and
        /// __OriginalVTables unset, which the allocating constructors rely on before filling them
        /// in themselves.
        /// </summary>
        private protected IParagraphs(void* native, bool skipVTables = false)
            : base((void*) 0, false)
        {
            __PointerAdjustment = 0;
            if (native == null)
                return ;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };
        }

        private protected IParagraphs()
            : this((void*) null)
        {
            // Allocates sizeof(__Internal), which is 8 bytes: room for the table pointer only. The
            // chained call passed null, so __OriginalVTables is still null and SetupVTables will
            // go on to patch.
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphs.__Internal));
            // Marks the block as owned by this wrapper; adopted pointers leave this false.
            __ownsNativeInstance = true;
            // Registering under the new address lets code that holds only the native pointer find
            // this wrapper. An existing entry for the same address is overwritten.
            NativeToManagedMap[__Instance] = this;
            // destructorOnly is true only when the runtime type's full name is exactly
            // FREngine.IParagraphs. A derived type gets the full patch with the hook slots.
            SetupVTables(GetType().FullName == "FREngine.IParagraphs");
        }

        private protected IParagraphs(IParagraphs _0)
            : this((void*) null)
        {
            // Throws ArgumentNullException for a null source, since the parameter stands for a C++
            // reference.
            if (ReferenceEquals(_0, null))
                throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
            __Instance = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphs.__Internal));
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
            var __ptr_0 = (_0 as global::FREngine.IParagraphs)?.__Instance ?? global::System.IntPtr.Zero;
            *((IParagraphs.__Internal*) __Instance) = *((IParagraphs.__Internal*) __ptr_0);
            SetupVTables(GetType().FullName == "FREngine.IParagraphs");
        }

        /// <summary>
        /// <para>Paragraph selected by index.Returns a paragraph by index.</para>
        /// </summary>
        /// <param name="Index">
        /// <para>Paragraph index.</para>
        /// </param>
        /// <returns>
        /// <para>The paragraph object.</para>
        /// </returns>
        [System.Runtime.CompilerServices.IndexerName("Element")]
        public IParagraph this[int Index]
        {
            get
            {
                // The indexer, seen from other .NET languages as Element, goes through GetElement
                // rather than Item. Both take a zero-based index.
                return GetElement(Index);
            }
        }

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
                // Forwards to the abstract getter on every read; nothing is cached.
                return GetApplication();
            }
        }

        /// <summary>
        /// <para>Returns the number of paragraphs in the collection.</para>
        /// </summary>
        /// <returns>
        /// <para>The number of paragraphs.</para>
        /// </returns>
        public int Count
        {
            get
            {
                // Each read asks the implementation again, so the count reflects the collection at
                // the time of the call.
                return GetCount();
            }
        }

        #region VTable


        #region Function0
        /// <summary>
        /// Each hook's parameters follow its native slot: the instance pointer first, then any
        /// inputs, then a pointer through which a result is passed back, with an int status as the
        /// return value.
        /// </summary>
        private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function1
        private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function2
        private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function3
        private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
        {
            return 0;
        }
        #endregion
        #region Function4
        private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
        {
            return 0;
        }
        #endregion
        #region Function5
        /// <summary>
        /// Takes the paragraph as a raw native pointer and its result as a pointer to int.
        /// </summary>
        private static int _IndexOfDelegateHook(IntPtr __instance, IntPtr Paragraph, int* Result)
        {
            return 0;
        }
        #endregion

        /// <summary>
        /// Points the native object's first word at the class-wide managed table. It must run after
        /// __Instance holds writable memory. It acts at most once per instance, because its first
        /// step records the table pointer and every later call then finds __OriginalVTables set.
        /// </summary>
        private void SetupVTables(bool destructorOnly = false)
        {
            // An adopted instance set this in its constructor, so its native table stays in place.
            if (__OriginalVTables is not null)
                return;

            // Keeps the pointer that was in the first word before patching.
            __OriginalVTables = new void*[] { (*(void**) (__Instance + 0)) };

            // The base-type case stops here: the original pointer is recorded and no table is
            // written.
            if (destructorOnly)
                return;

            lock (__VTablesLock)
            {
            // Thunks are made once per class; later instances reuse them.
            if (_Thunks is null)
            {
                // Six entries, one per hook, in the order of the delegate fields.
                _Thunks = new void*[6];

                // += on a null delegate field yields a delegate holding just the hook.
                _GetEnumeratorDelegateInstance += _GetEnumeratorDelegateHook;
                _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetEnumeratorDelegateInstance).ToPointer();

                _GetElementDelegateInstance += _GetElementDelegateHook;
                _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetElementDelegateInstance).ToPointer();

                _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
                _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();

                _GetCountDelegateInstance += _GetCountDelegateHook;
                _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetCountDelegateInstance).ToPointer();

                _ItemDelegateInstance += _ItemDelegateHook;
                _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ItemDelegateInstance).ToPointer();

                _IndexOfDelegateInstance += _IndexOfDelegateHook;
                _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_IndexOfDelegateInstance).ToPointer();

            }

            // Built only on the first full run. Instances set up later get this same table, copied
            // from the first instance's native table even if their own differ.
            if (__ManagedVTables is null)
            {
                __ManagedVTables = new void*[1];
                
                // Allocates 13 slots of 8 bytes, 104 bytes in all. Slots 0 to 6 copy the current
                // native table and slots 7 to 12 hold _Thunks[0] to _Thunks[5]. For example,
                // IndexOf's thunk, _Thunks[5], sits at byte offset 12 * 8 = 96.
                var vfptr0 = Marshal.AllocHGlobal(13 * 8);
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

            }
            *(void**)__Instance = __ManagedVTables[0];
            }
        }

        #endregion

        /// <summary>
        /// Two null references are equal, and a null compared with a non-null is unequal. Otherwise
        /// equality means the same native address, so two wrappers around one native object compare
        /// equal.
        /// </summary>
        public static bool operator ==(IParagraphs obj1, IParagraphs obj2)
        {
            if (ReferenceEquals(obj1, null) && ReferenceEquals(obj2, null)) {
              return true;
            } else if (ReferenceEquals(obj1, null) != ReferenceEquals(obj2, null)) {
              return false;
            }

            return obj1.__Instance == obj2.__Instance;
        }

        public static bool operator !=(IParagraphs obj1, IParagraphs obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// Goes through ==, so an object of another type, which as turns into null, compares
        /// unequal to this non-null wrapper.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(obj, null))
                return false;
            return (obj as global::FREngine.IParagraphs) == this;
        }

        public override int GetHashCode()
        {
            // Hashes the native address, keeping hash codes in line with Equals.
            return ((IntPtr) __Instance).GetHashCode();
        }

        /// <summary>
        /// Mirrors the native object: 8 bytes with the table pointer at offset 0, which
        /// SetupVTables reads and then overwrites.
        /// </summary>
        [global::System.Runtime.InteropServices.StructLayout(global::System.Runtime.InteropServices.LayoutKind.Explicit, Size=8)]
        internal struct __Internal
        {
            [global::System.Runtime.InteropServices.FieldOffset(0)]
            internal global::System.IntPtr vfptr_IUnknown;

            /// <summary>
            /// Cdecl entry point in the FREngine library that takes the instance address and
            /// returns a pointer.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphs@@QEAA@XZ")]
            internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

            /// <summary>
            /// Cdecl entry point that takes the instance address and the address of a second
            /// instance.
            /// </summary>
            [global::System.Security.SuppressUnmanagedCodeSecurity]
            [global::System.Runtime.InteropServices.DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
                EntryPoint="??0IParagraphs@@QEAA@AEBU0@@Z")]
            internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
        }
    }
}
