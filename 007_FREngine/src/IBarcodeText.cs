/*
 * Exposes a page's collection of decoded barcodes to managed code. A derived class implements
 * count, element lookup and the engine getter, and callers read them through Count, Application
 * and an indexer. The class builds on the IEnumerable wrapper, whose constructor, native address,
 * ownership flag and NativeToManagedMap it uses, so collection wrappers share that base's
 * registry. The owning constructors allocate an 8-byte native object, and SetupVTables points it
 * at a shared 12-slot table: seven slots copied from the object's previous table, then five hook
 * thunks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
  #region Dependencies

  using System.Collections.Concurrent;

  #endregion

  /// <summary>Interface IBarcodeText represents a collection of decoded barcodes.</summary>
  /// <remarks>Provides access to individual decoded barcodes in IBarcodeSymbol.</remarks>
  public abstract unsafe class IBarcodeText : IEnumerable, IDisposable
  {
    #region Base class GetEnumerator

    /// <summary>
    /// Static so the delegate stays reachable while native code may call its function pointer;
    /// thunk 0, table slot 7.
    /// </summary>
    private static Delegates.Func_int_IntPtr_IntPtr _GetEnumeratorDelegateInstance;

    private static int _GetEnumeratorDelegateHook(IntPtr __instance, IntPtr Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetElement

    /// <summary>
    /// Thunk 1, table slot 8.
    /// </summary>
    private static Delegates.Func_int_IntPtr_int_IntPtr _GetElementDelegateInstance;

    private static int _GetElementDelegateHook(IntPtr __instance, int Index, IntPtr Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetApplication

    /// <summary>
    /// Thunk 2, table slot 9.
    /// </summary>
    private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

    private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetCount

    /// <summary>
    /// Thunk 3, table slot 10; the hook receives the count location as an int pointer.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetCountDelegateInstance;

    private static int _GetCountDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class Item

    /// <summary>
    /// Thunk 4, slot 11, the table's last entry.
    /// </summary>
    private static Delegates.Func_int_IntPtr_int_IntPtr _ItemDelegateInstance;

    private static int _ItemDelegateHook(IntPtr __instance, int Index, IntPtr Result)
    {
      return 0;
    }

    #endregion

    #region Managed Protected Members

    /// <summary>
    /// One table for all IBarcodeText subclasses, separate from the tables of other wrapper
    /// classes; it is built once and then reused.
    /// </summary>
    private static void*[] __ManagedVTables;
    private static void*[] _Thunks;
    private static readonly object __VTablesLock = new object();

    /// <summary>Retrieves a barcode symbol.</summary>
    /// <param name="Index">The index of the object.</param>
    public abstract IBarcodeSymbol GetElement(int Index);

    /// <summary>Gets the IEngine object of the instance.</summary>
    public abstract IEngine GetApplication();

    /// <summary>Returns the number of barcode symbols in the collection.</summary>
    public abstract int GetCount();

    /// <summary>Returns the barcode symbol with the given index.</summary>
    /// <param name="Index">The symbol index.</param>
    public abstract IBarcodeSymbol Item(int Index);

    #endregion

    /// <summary>
    /// The indexer is emitted under the name Element because a method named Item already exists; C#
    /// would otherwise give the indexer the default name Item, and the two would clash.
    /// </summary>
    [IndexerName("Element")]
    public IBarcodeSymbol this[int Index]
    {
      get
      {
        // Goes through GetElement, not Item, so a subclass controls indexer results by overriding
        // GetElement.
        return GetElement(Index);
      }
    }

    /// <summary>The application.</summary>
    /// <value>The application.</value>
    public IEngine Application => GetApplication();

    /// <summary>The count.</summary>
    /// <value>The count.</value>
    public int Count => GetCount();

    /// <summary>
    /// Wraps an existing native collection pointer in an IBarcodeTextInternal; the overload after
    /// it takes the struct by value.
    /// </summary>
    internal static IBarcodeText __CreateInstance(IntPtr native, bool skipVTables = false)
    {
      return new IBarcodeTextInternal((void*) native, skipVTables);
    }

    internal static IBarcodeText __CreateInstance(__Internal native, bool skipVTables = false)
    {
      return new IBarcodeTextInternal(native, skipVTables);
    }

        /// <summary>
        /// The native layout is a single 8-byte vtable pointer at offset 0, which is what the
        /// owning constructors allocate.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal struct __Internal
    {
      [FieldOffset(0)]
      internal global::System.IntPtr vfptr_IUnknown;

      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IBarcodeText@@QEAA@XZ")]
      internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IBarcodeText@@QEAA@AEBU0@@Z")]
      internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
    }

    /// <summary>
    /// Hands the IEnumerable base a null pointer and sets __Instance itself; saving the original
    /// vtable here makes later SetupVTables calls return at once.
    /// </summary>
    private protected unsafe IBarcodeText(void* native, bool skipVTables = false) : base((void*) 0, false)
    {
      __PointerAdjustment = 0;
      if (native == null)
        return;
      __Instance = new global::System.IntPtr(native);
      __OriginalVTables = new void*[1] { *(void**)((long)__Instance + 0) };
    }

    /// <summary>
    /// Equality uses native addresses, so wrappers over one native collection are equal even when
    /// they are different objects.
    /// </summary>
    public static bool operator ==(IBarcodeText obj1, IBarcodeText obj2)
    {
      if (ReferenceEquals(obj1, null))
      {
        return ReferenceEquals(obj2, null);
      }
      else if (ReferenceEquals(obj2, null))
      {
        return ReferenceEquals(obj1, null);
      }
      return obj1.__Instance == obj2.__Instance;
    }

    public static bool operator !=(IBarcodeText obj1, IBarcodeText obj2)
    {
      return !(obj1 == obj2);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, null))
        return false;
      var dyn = obj as IBarcodeText;
      return !ReferenceEquals(dyn, null) && dyn == this;
    }

    public override int GetHashCode()
    {
      return __Instance.GetHashCode();
    }

    /// <summary>
    /// Chains to the wrapping constructor with null, which returns early, then allocates the native
    /// object and registers it in the inherited map before installing the table.
    /// </summary>
    private protected IBarcodeText() : this(null, false)
    {
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      SetupVTables(GetType().FullName == "FREngine.IBarcodeText");
    }

    private protected IBarcodeText(IBarcodeText _0) : this(null, false)
    {
      // Rejects null because _0 stands for a C++ reference.
      if (ReferenceEquals(_0, null))
        throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      var ___0 = _0.__Instance;
      *((IBarcodeText.__Internal*) __Instance) = *((IBarcodeText.__Internal*) ___0);
      SetupVTables(GetType().FullName == "FREngine.IBarcodeText");
    }

    /// <summary>Sets up the vtables.</summary>
    /// <remarks>
    /// Saves the original vftbl pointer of the instance and replaces it with a managed vftbl whose entries
    /// call the managed implementations.
    /// </remarks>
    /// <param name="destructorOnly">Specifies whether only the original vftbl should be saved, without changing the vftbl.</param>
    private void SetupVTables(bool destructorOnly = false)
    {
      // Already-saved vtables, from the wrapping constructor or an earlier call, end setup here.
      if (__OriginalVTables != null)
        return;

      __OriginalVTables = new void*[] { *(void**)((long)__Instance + 0) };

      if (destructorOnly)
        return;

      lock (__VTablesLock)
      {

      // Five hook pointers, made once per class in declaration order.
      if (_Thunks == null)
      {
        _Thunks = new void*[5];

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
      }

      if (__ManagedVTables == null)
      {
        __ManagedVTables = new void*[1];

        // 12 slots: 0–6 are copied from the current table at byte offsets 0 to 48, and 7–11 hold
        // the thunks, so thunk k lands at slot 7 + k; GetCount's thunk 3, for example, goes to
        // slot 10.
        var vfptr0 = Marshal.AllocHGlobal(12 * sizeof(IntPtr));

        ((void**) vfptr0)[0] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 0);
        ((void**) vfptr0)[1] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 8);
        ((void**) vfptr0)[2] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 16);
        ((void**) vfptr0)[3] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 24);
        ((void**) vfptr0)[4] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 32);
        ((void**) vfptr0)[5] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 40);
        ((void**) vfptr0)[6] = *(void**)(new global::System.IntPtr((void*) *(void**)__Instance) + 0 + 48);
        ((void**) vfptr0)[7] = _Thunks[0];
        ((void**) vfptr0)[8] = _Thunks[1];
        ((void**) vfptr0)[9] = _Thunks[2];
        ((void**) vfptr0)[10] = _Thunks[3];
        ((void**) vfptr0)[11] = _Thunks[4];
        // Saved for reuse; the following line then points this instance's offset 0 at the shared
        // table.
        __ManagedVTables[0] = vfptr0.ToPointer();
      }
      }

      *(void**)((long)__Instance + 0) = __ManagedVTables[0];
    }
  }
}
