/*
 * Exposes one decoded barcode to managed code: its characters, bounding box, confidence and three
 * flags, each read through an abstract getter that a derived class implements and through a
 * matching read-only property. A subclass built through the protected constructors gets an 8-byte
 * native object. SetupVTables replaces that object's vtable pointer with a shared 17-slot table:
 * the first seven slots are copied from the table the object pointed to, and the remaining ten
 * call static hooks. NativeToManagedMap records these objects by native address, and equality and
 * hashing use that address too.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
  #region Dependencies

  using System.Collections.Concurrent;

  #endregion

  /// <summary>Interface IBarcodeSymbol represents a single decoded barcode.</summary>
  public abstract unsafe partial class IBarcodeSymbol : IDisposable
  {
    #region Base class GetApplication

    /// <summary>
    /// Static so the delegate stays reachable while native code can call the pointer taken from it;
    /// its thunk is _Thunks[0], placed in slot 7 of the managed table.
    /// </summary>
    private static Delegates.Func_int_IntPtr_IntPtr _GetApplicationDelegateInstance;

    /// <summary>
    /// Each hook takes the native object's address and a place for the result, and returns an int
    /// status.
    /// </summary>
    private static int _GetApplicationDelegateHook(IntPtr __instance, IntPtr Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetCharacter

    /// <summary>
    /// Thunk _Thunks[1], table slot 8; the delegate type carries the result as a char
    /// pointer-to-pointer while the hook sees it as ref string.
    /// </summary>
    private static Delegates.Func_int_IntPtr_charPtrPtr _GetCharacterDelegateInstance;

    private static int _GetCharacterDelegateHook(IntPtr __instance, ref string Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetLeft

    /// <summary>
    /// Thunk _Thunks[2], table slot 9.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetLeftDelegateInstance;

    private static int _GetLeftDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetTop

    /// <summary>
    /// Thunk _Thunks[3], table slot 10.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetTopDelegateInstance;

    private static int _GetTopDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetRight

    /// <summary>
    /// Thunk _Thunks[4], table slot 11.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetRightDelegateInstance;

    private static int _GetRightDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetBottom

    /// <summary>
    /// Thunk _Thunks[5], table slot 12.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetBottomDelegateInstance;

    private static int _GetBottomDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetCharConfidence

    /// <summary>
    /// Thunk _Thunks[6], table slot 13.
    /// </summary>
    private static Delegates.Func_int_IntPtr_intPtr _GetCharConfidenceDelegateInstance;

    private static int _GetCharConfidenceDelegateHook(IntPtr __instance, int* Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetIsBinaryData

    /// <summary>
    /// Thunk _Thunks[7], table slot 14; the boolPtr delegate type is matched by a ref bool
    /// parameter in the hook.
    /// </summary>
    private static Delegates.Func_int_IntPtr_boolPtr _GetIsBinaryDataDelegateInstance;

    private static int _GetIsBinaryDataDelegateHook(IntPtr __instance, ref bool Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetIsStartStopSymbol

    /// <summary>
    /// Thunk _Thunks[8], table slot 15.
    /// </summary>
    private static Delegates.Func_int_IntPtr_boolPtr _GetIsStartStopSymbolDelegateInstance;

    private static int _GetIsStartStopSymbolDelegateHook(IntPtr __instance, ref bool Result)
    {
      return 0;
    }

    #endregion

    #region Base class GetIsBinaryZero

    /// <summary>
    /// Thunk _Thunks[9], slot 16, the last entry of the table.
    /// </summary>
    private static Delegates.Func_int_IntPtr_boolPtr _GetIsBinaryZeroDelegateInstance;

    private static int _GetIsBinaryZeroDelegateHook(IntPtr __instance, ref bool Result)
    {
      return 0;
    }

    #endregion

    #region Managed Protected Members

    /// <summary>
    /// A single managed table shared by all IBarcodeSymbol subclasses and filled on the first
    /// SetupVTables call, so its seven copied slots come from whichever instance triggered that
    /// call.
    /// </summary>
    private static void*[] __ManagedVTables;
    /// <summary>
    /// Ten hook pointers indexed in declaration order, 0 for GetApplication through 9 for
    /// GetIsBinaryZero.
    /// </summary>
    private static void*[] _Thunks;
    private static readonly object __VTablesLock = new object();

    /// <summary>Gets the IEngine object for this barcode symbol.</summary>
    public abstract IEngine GetApplication();

    /// <summary>Gets the character data of the barcode symbol.</summary>
    public abstract string GetCharacter();

    /// <summary>Gets the left coordinate.</summary>
    public abstract int GetLeft();

    /// <summary>Gets the top coordinate.</summary>
    public abstract int GetTop();

    /// <summary>Gets the right coordinate.</summary>
    public abstract int GetRight();

    /// <summary>Gets the bottom coordinate.</summary>
    public abstract int GetBottom();

    /// <summary>Gets the character confidence value.</summary>
    public abstract int GetCharConfidence();

    /// <summary>Gets whether the barcode symbol is binary data.</summary>
    public abstract bool GetIsBinaryData();

    /// <summary>Gets whether the barcode symbol is a start/stop character.</summary>
    public abstract bool GetIsStartStopSymbol();

    /// <summary>Gets whether the barcode symbol is zero-valued binary.</summary>
    public abstract bool GetIsBinaryZero();

    #endregion

    #region Properties

    /// <summary>
    /// Native object address; it is zero when the wrapping constructor receives a null pointer, and
    /// equality then treats all such wrappers as the same.
    /// </summary>
    internal IntPtr __Instance { get; private protected set; }

    #endregion

    /// <summary>
    /// Holds a global dictionary of managed instances. This avoids creating two
    /// identical instances when marshalling a native instance to managed code. 
    ///
    /// The key of the dictionary is the native instance pointer.
    /// </summary>
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBarcodeSymbol> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IBarcodeSymbol>();

    /// <summary>
    /// Builds an IBarcodeSymbolInternal over an existing native pointer; the second overload takes
    /// the native struct by value.
    /// </summary>
    internal static IBarcodeSymbol __CreateInstance(IntPtr native, bool skipVTables = false)
    {
      return new IBarcodeSymbolInternal((void*) native, skipVTables);
    }

    internal static IBarcodeSymbol __CreateInstance(__Internal native, bool skipVTables = false)
    {
      return new IBarcodeSymbolInternal(native, skipVTables);
    }

    /// <summary>The application.</summary>
    /// <value>The application.</value>
    public IEngine Application => GetApplication();

    /// <summary>The character.</summary>
    /// <value>The character.</value>
    public string Character => GetCharacter();

    /// <summary>The left.</summary>
    /// <value>The left.</value>
    public int Left => GetLeft();

    /// <summary>The top.</summary>
    /// <value>The top.</value>
    public int Top => GetTop();

    /// <summary>The right.</summary>
    /// <value>The right.</value>
    public int Right => GetRight();

    /// <summary>The bottom.</summary>
    /// <value>The bottom.</value>
    public int Bottom => GetBottom();

    /// <summary>The char confidence.</summary>
    /// <value>The char confidence.</value>
    public int CharConfidence => GetCharConfidence();

    /// <summary>The is binary data.</summary>
    /// <value>The is binary data.</value>
    public bool IsBinaryData => GetIsBinaryData();

    /// <summary>The is start stop symbol.</summary>
    /// <value>The is start stop symbol.</value>
    public bool IsStartStopSymbol => GetIsStartStopSymbol();

    /// <summary>The is binary zero.</summary>
    /// <value>The is binary zero.</value>
    public bool IsBinaryZero => GetIsBinaryZero();

        /// <summary>
        /// Mirrors the native object with just one 8-byte vtable pointer at offset 0, which is why
        /// the owning constructors allocate sizeof(__Internal) bytes and SetupVTables reads slots
        /// at 8-byte steps.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal struct __Internal
    {
      [FieldOffset(0)]
      internal global::System.IntPtr vfptr_IUnknown;

      /// <summary>
      /// Cdecl imports from the FREngine library; each EntryPoint must match the exported symbol
      /// exactly, or the first call throws EntryPointNotFoundException.
      /// </summary>
      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IBarcodeSymbol@@QEAA@XZ")]
      internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IBarcodeSymbol@@QEAA@AEBU0@@Z")]
      internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
    }

    /// <summary>
    /// Wraps a native object owned elsewhere. Saving its current vtable pointer makes SetupVTables
    /// a no-op for this wrapper, so the native object keeps its own table. The wrapper is not
    /// registered and does not own the memory.
    /// </summary>
    private protected unsafe IBarcodeSymbol(void* native, bool skipVTables = false)
    {
      if (native == null)
        return;
      __Instance = new global::System.IntPtr(native);
      __OriginalVTables = new void*[1] { *(void**)((long)__Instance + 0) };
    }

    /// <summary>
    /// Compares native addresses: wrappers at the same address are equal, two nulls are equal, and
    /// one null never equals a live wrapper.
    /// </summary>
    public static bool operator ==(IBarcodeSymbol obj1, IBarcodeSymbol obj2)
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

    public static bool operator !=(IBarcodeSymbol obj1, IBarcodeSymbol obj2)
    {
      return !(obj1 == obj2);
    }

    /// <summary>
    /// Objects that are not IBarcodeSymbol fail the as-cast and return false; otherwise the address
    /// comparison decides.
    /// </summary>
    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, null))
        return false;
      var dyn = obj as IBarcodeSymbol;
      return !ReferenceEquals(dyn, null) && dyn == this;
    }

    /// <summary>
    /// Uses the native address so that equal wrappers hash alike.
    /// </summary>
    public override int GetHashCode()
    {
      return __Instance.GetHashCode();
    }

    private protected int __PointerAdjustment;
    private protected void*[] __OriginalVTables;
    private protected bool __ownsNativeInstance;

    /// <summary>
    /// Allocates sizeof(__Internal) bytes of unmanaged memory as the native object, marks this
    /// wrapper as its owner and registers it by address. SetupVTables then installs the managed
    /// table unless the runtime type is named exactly FREngine.IBarcodeSymbol.
    /// </summary>
    private protected IBarcodeSymbol()
    {
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      SetupVTables(GetType().FullName == "FREngine.IBarcodeSymbol");
    }

    private protected IBarcodeSymbol(IBarcodeSymbol _0)
    {
      // _0 maps a C++ reference, so null is rejected.
      if (ReferenceEquals(_0, null))
        throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      var ___0 = _0.__Instance;
      *((IBarcodeSymbol.__Internal*) __Instance) = *((IBarcodeSymbol.__Internal*) ___0);
      SetupVTables(GetType().FullName == "FREngine.IBarcodeSymbol");
    }

    /// <summary>
    /// Virtual so subclasses can extend disposal; the base version forwards to Dispose(true).
    /// </summary>
    public virtual void Dispose()
    {
      Dispose(true);
    }

    public virtual void Dispose(bool disposing) { }

    /// <summary>Sets up the vtables.</summary>
    /// <remarks>
    /// Saves the original vftbl pointer of the instance and replaces it with a managed vftbl whose entries
    /// call the managed implementations.
    /// </remarks>
    /// <param name="destructorOnly">Specifies whether only the original vftbl should be saved, without changing the vftbl.</param>
    private void SetupVTables(bool destructorOnly = false)
    {
      // Returns at once whenever __OriginalVTables is already set, whether by an earlier call or
      // by the wrapping constructor.
      if (__OriginalVTables != null)
        return;

      // Saves the current pointer at offset 0 before the end of this method overwrites it.
      __OriginalVTables = new void*[] { *(void**)((long)__Instance + 0) };

      if (destructorOnly)
        return;

      lock (__VTablesLock)
      {
      // Hook pointers are created once per class and shared by every later instance.
      if (_Thunks == null)
      {
        _Thunks = new void*[10];

        _GetApplicationDelegateInstance += _GetApplicationDelegateHook;
        _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_GetApplicationDelegateInstance).ToPointer();
        _GetCharacterDelegateInstance += _GetCharacterDelegateHook;
        _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_GetCharacterDelegateInstance).ToPointer();
        _GetLeftDelegateInstance += _GetLeftDelegateHook;
        _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_GetLeftDelegateInstance).ToPointer();
        _GetTopDelegateInstance += _GetTopDelegateHook;
        _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_GetTopDelegateInstance).ToPointer();
        _GetRightDelegateInstance += _GetRightDelegateHook;
        _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_GetRightDelegateInstance).ToPointer();
        _GetBottomDelegateInstance += _GetBottomDelegateHook;
        _Thunks[5] = Marshal.GetFunctionPointerForDelegate(_GetBottomDelegateInstance).ToPointer();
        _GetCharConfidenceDelegateInstance += _GetCharConfidenceDelegateHook;
        _Thunks[6] = Marshal.GetFunctionPointerForDelegate(_GetCharConfidenceDelegateInstance).ToPointer();
        _GetIsBinaryDataDelegateInstance += _GetIsBinaryDataDelegateHook;
        _Thunks[7] = Marshal.GetFunctionPointerForDelegate(_GetIsBinaryDataDelegateInstance).ToPointer();
        _GetIsStartStopSymbolDelegateInstance += _GetIsStartStopSymbolDelegateHook;
        _Thunks[8] = Marshal.GetFunctionPointerForDelegate(_GetIsStartStopSymbolDelegateInstance).ToPointer();
        _GetIsBinaryZeroDelegateInstance += _GetIsBinaryZeroDelegateHook;
        _Thunks[9] = Marshal.GetFunctionPointerForDelegate(_GetIsBinaryZeroDelegateInstance).ToPointer();
      }

      if (__ManagedVTables == null)
      {
        __ManagedVTables = new void*[1];

        // 17 slots = 7 copied + 10 thunks. Copied entry n reads the old table at byte offset 8·n,
        // so slot 3 comes from offset 24, and thunk k goes to slot 7 + k.
        var vfptr0 = Marshal.AllocHGlobal(17 * sizeof(IntPtr));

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
        ((void**) vfptr0)[12] = _Thunks[5];
        ((void**) vfptr0)[13] = _Thunks[6];
        ((void**) vfptr0)[14] = _Thunks[7];
        ((void**) vfptr0)[15] = _Thunks[8];
        ((void**) vfptr0)[16] = _Thunks[9];
        // Publishing the table here lets later instances skip the build; each instance is then
        // switched to it by writing its offset 0.
        __ManagedVTables[0] = vfptr0.ToPointer();
      }
      }

      *(void**)((long)__Instance + 0) = __ManagedVTables[0];
    }
  }
}
