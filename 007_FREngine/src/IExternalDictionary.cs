/*
 * Lets managed code supply a spell-check dictionary that the native engine calls into. A derived
 * class implements CheckWords and CheckPrefix. Its constructor allocates a one-pointer native
 * object and registers it in NativeToManagedMap. SetupVTables then points that object at a shared
 * table of function pointers built from static delegates. When the engine calls a slot, the
 * matching static hook finds the managed object by its native address, wraps the pointer arguments
 * (reusing registered wrappers) and calls the abstract method, so registration must come before
 * any native call or the hooks throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
  #region Dependencies

  using System.Collections.Concurrent;

  #endregion

  public abstract unsafe partial class IExternalDictionary : IDisposable
  {
    #region Base class CheckWords

    /// <summary>
    /// Kept in a static field so the delegate stays reachable while native code may still call the
    /// function pointer taken from it in SetupVTables; a collected delegate would leave that
    /// pointer dangling.
    /// </summary>
    private static Delegates.Func_int_IntPtr_IntPtr_IntPtr _CheckWordsDelegateInstance;

    private static int _CheckWordsDelegateHook(IntPtr __instance, IntPtr Request, IntPtr Callback)
    {
      // A native pointer that no constructor has registered in NativeToManagedMap ends here with
      // an exception rather than being wrapped.
      if (!NativeToManagedMap.ContainsKey(__instance))
        throw new global::System.Exception("No managed instance was found");

      var __target = (IExternalDictionary) NativeToManagedMap[__instance];
      if (__target.__ownsNativeInstance)
        __target.SetupVTables();

      var __marshal_Request = default(IFuzzyStrings);
      // A zero pointer becomes null; a pointer already registered in
      // IEnumerable.NativeToManagedMap reuses that wrapper, cast to IFuzzyStrings; any other
      // pointer gets a new wrapper from IFuzzyStrings.__CreateInstance.
      if (Request == IntPtr.Zero)
        __marshal_Request = null;
      else if (IEnumerable.NativeToManagedMap.ContainsKey(Request))
        __marshal_Request = (IFuzzyStrings) IEnumerable.NativeToManagedMap[Request];
      else
        __marshal_Request = IFuzzyStrings.__CreateInstance(Request);

      var __marshal_Callback = default(IExternalDictionaryCallback);
      // Same three-way choice for the callback, using the callback type's own map, so CheckWords
      // may receive null.
      if (Callback == IntPtr.Zero)
        __marshal_Callback = null;
      else if (IExternalDictionaryCallback.NativeToManagedMap.ContainsKey(Callback))
        __marshal_Callback = (IExternalDictionaryCallback) IExternalDictionaryCallback.NativeToManagedMap[Callback];
      else
        __marshal_Callback = IExternalDictionaryCallback.__CreateInstance(Callback);

      // CheckWords returns nothing, so any results reach the engine through Callback; the hook
      // reports 0 as its status.
      __target.CheckWords(__marshal_Request, __marshal_Callback);

      return 0;
    }

    #endregion

    #region Base class CheckPrefix

    private static Delegates.Func_int_IntPtr_IntPtr_boolPtr _CheckPrefixDelegateInstance;

    /// <summary>
    /// Native code passes the location of its result flag, and the ref parameter lets the answer
    /// from CheckPrefix be written straight into it.
    /// </summary>
    private static int _CheckPrefixDelegateHook(IntPtr __instance, IntPtr Prefix, ref bool Result)
    {
      if (!NativeToManagedMap.ContainsKey(__instance))
        throw new global::System.Exception("No managed instance was found");

      var __target = (IExternalDictionary) NativeToManagedMap[__instance];
      if (__target.__ownsNativeInstance)
        __target.SetupVTables();

      // A zero Prefix pointer reaches CheckPrefix as null, so implementations must handle a null
      // argument.
      var __marshal_Prefix = default(IFuzzyString);
      if (Prefix == IntPtr.Zero)
        __marshal_Prefix = null;
      else if (IFuzzyString.NativeToManagedMap.ContainsKey(Prefix))
        __marshal_Prefix = (IFuzzyString) IFuzzyString.NativeToManagedMap[Prefix];
      else
        __marshal_Prefix = IFuzzyString.__CreateInstance(Prefix);

      Result = __target.CheckPrefix(__marshal_Prefix);

      return 0;
    }

    #endregion

    #region Managed Protected Members

    /// <summary>
    /// One managed vtable shared by every instance of every derived class, built on the first
    /// SetupVTables call and reused afterwards.
    /// </summary>
    private static void*[] __ManagedVTables;
    /// <summary>
    /// Function pointers for the five hooks, stored in the order they are created, which differs
    /// from their slot order in the table.
    /// </summary>
    private static void*[] _Thunks;

    private static readonly object __VTablesLock = new object();

    /// <summary>Returns true if the given prefix leads to words in the dictionary.</summary>
    /// <param name="Prefix">The prefix to check.</param>
    /// <returns>Whether the given prefix leads to words in the dictionary.</returns>
    public abstract bool CheckPrefix(IFuzzyString Prefix);

    /// <summary>
    /// Passes the words matching and nearest the given input strings. Return results through the callback
    /// interface.
    /// </summary>
    /// <param name="Request">The list of words that the engine requests to be checked.</param>
    /// <param name="Callback">The callback to be invoked for results.</param>
    public abstract void CheckWords(IFuzzyStrings Request, IExternalDictionaryCallback Callback);

    /// <summary>
    /// AddRef and Release keep no count: both always return 1 and change no state.
    /// </summary>
    static uint _AddRefDelegateHook(IntPtr __instance)
    {
      return 1;
    }

    static uint _ReleaseDelegateHook(IntPtr __instance)
    {
      return 1;
    }

    private static Delegates.Func_uint_IntPtr _AddRefDelegateInstance;
    private static Delegates.Func_uint_IntPtr _ReleaseDelegateInstance;

    private static Delegates.Func_int_IntPtr_Guid_IntPtr _QueryInterfaceDelegateInstance;

    private static int _QueryInterfaceDelegateHook(IntPtr __instance, [MarshalAs(UnmanagedType.LPStruct)] Guid riid, IntPtr obj)
    {
      *(void**) obj = (void*) __instance;
      return 0;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Address of the native object this wrapper stands for; it stays zero when the wrapping
    /// constructor is given a null pointer.
    /// </summary>
    internal IntPtr __Instance { get; private protected set; }

    #endregion

    /// <summary>
    /// Holds a global dictionary of managed instances. This avoids creating two
    /// identical instances when marshalling a native instance to managed code. 
    ///
    /// The key of the dictionary is the native instance pointer.
    /// </summary>
    internal static readonly System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IExternalDictionary> NativeToManagedMap = new System.Collections.Concurrent.ConcurrentDictionary<IntPtr, IExternalDictionary>();

    internal static IExternalDictionary __CreateInstance(IntPtr native, bool skipVTables = false)
    {
      return new IExternalDictionaryInternal((void*) native, skipVTables);
    }

    internal static IExternalDictionary __CreateInstance(__Internal native, bool skipVTables = false)
    {
      return new IExternalDictionaryInternal(native, skipVTables);
    }

    /// <summary>
    /// Native layout: a single 8-byte vtable pointer at offset 0, which is all the owning
    /// constructors allocate and all SetupVTables reads or replaces.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 8)]
    internal struct __Internal
    {
      [FieldOffset(0)]
      internal global::System.IntPtr vfptr_IUnknown;

      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IExternalDictionary@@QEAA@XZ")]
      internal static extern global::System.IntPtr ctor(global::System.IntPtr __instance);

      [SuppressUnmanagedCodeSecurity]
      [DllImport("FREngine", CallingConvention = global::System.Runtime.InteropServices.CallingConvention.Cdecl,
        EntryPoint="??0IExternalDictionary@@QEAA@AEBU0@@Z")]
      internal static extern global::System.IntPtr cctor(global::System.IntPtr __instance, global::System.IntPtr _0);
    }

    /// <summary>
    /// Wraps memory owned elsewhere. Saving the current vtable pointer here makes any later
    /// SetupVTables return at once, so the native object keeps its own table. This constructor
    /// neither registers the wrapper nor marks it as owner.
    /// </summary>
    private protected unsafe IExternalDictionary(void* native, bool skipVTables = false)
    {
      if (native == null)
        return;
      __Instance = new global::System.IntPtr(native);
      __OriginalVTables = new void*[1] { *(void**)((long)__Instance + 0) };
    }

    /// <summary>
    /// Equality is by native address, not by reference: two wrappers over the same pointer, say
    /// both at 0x1000, compare equal, and two nulls are equal.
    /// </summary>
    public static bool operator ==(IExternalDictionary obj1, IExternalDictionary obj2)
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

    public static bool operator !=(IExternalDictionary obj1, IExternalDictionary obj2)
    {
      return !(obj1 == obj2);
    }

    public override bool Equals(object obj)
    {
      if (ReferenceEquals(obj, null))
        return false;
      var dyn = obj as IExternalDictionary;
      return !ReferenceEquals(dyn, null) && dyn == this;
    }

    public override int GetHashCode()
    {
      return __Instance.GetHashCode();
    }

    private protected int __PointerAdjustment;
    private protected void*[] __OriginalVTables;
    private protected bool __ownsNativeInstance;

    /// <summary>
    /// Registration in NativeToManagedMap comes before SetupVTables so the hooks can find this
    /// object as soon as the managed table is installed; destructorOnly is true only when the
    /// runtime type is named exactly FREngine.IExternalDictionary.
    /// </summary>
    protected IExternalDictionary()
    {
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      SetupVTables(GetType().FullName == "FREngine.IExternalDictionary");
    }

    private protected IExternalDictionary(IExternalDictionary _0)
    {
      // _0 stands for a C++ reference, so null is not accepted.
      if (ReferenceEquals(_0, null))
        throw new global::System.ArgumentNullException("_0", "Cannot be null because it is a C++ reference (&).");
      __Instance = Marshal.AllocHGlobal(sizeof(__Internal));
      __ownsNativeInstance = true;
      NativeToManagedMap[__Instance] = this;
      var ___0 = _0.__Instance;
      *((IExternalDictionary.__Internal*) __Instance) = *((IExternalDictionary.__Internal*) ___0);
      SetupVTables(GetType().FullName == "FREngine.IExternalDictionary");
    }

    /// <summary>Sets up the vtables.</summary>
    /// <remarks>
    /// Saves the original vftbl pointer of the instance and replaces it with a managed vftbl whose entries
    /// call the managed implementations.
    /// </remarks>
    /// <param name="destructorOnly">Specifies whether only the original vftbl should be saved, without changing the vftbl.</param>
    private void SetupVTables(bool destructorOnly = false)
    {
      // Once __OriginalVTables is set, by an earlier call or by the wrapping constructor, calls
      // return here and never rebuild or reinstall the table.
      if (__OriginalVTables != null)
        return;

      // The pointer currently at offset 0 is saved before the end of this method overwrites it.
      __OriginalVTables = new void*[] { *(void**)((long)__Instance + 0) };

      if (destructorOnly)
        return;

      // Thunks are built once for the whole class; += on a null delegate field simply stores the
      // hook.
      lock (__VTablesLock)
      {
        if (_Thunks == null)
        {
          _Thunks = new void*[5];

          _CheckWordsDelegateInstance += _CheckWordsDelegateHook;
          _Thunks[0] = Marshal.GetFunctionPointerForDelegate(_CheckWordsDelegateInstance).ToPointer();
          _CheckPrefixDelegateInstance += _CheckPrefixDelegateHook;
          _Thunks[1] = Marshal.GetFunctionPointerForDelegate(_CheckPrefixDelegateInstance).ToPointer();
          _QueryInterfaceDelegateInstance += _QueryInterfaceDelegateHook;
          _Thunks[2] = Marshal.GetFunctionPointerForDelegate(_QueryInterfaceDelegateInstance).ToPointer();
          _AddRefDelegateInstance += _AddRefDelegateHook;
          _Thunks[3] = Marshal.GetFunctionPointerForDelegate(_AddRefDelegateInstance).ToPointer();
          _ReleaseDelegateInstance += _ReleaseDelegateHook;
          _Thunks[4] = Marshal.GetFunctionPointerForDelegate(_ReleaseDelegateInstance).ToPointer();
        }

        if (__ManagedVTables == null)
        {
          __ManagedVTables = new void*[1];

          // Five slots: 0 to 2 hold QueryInterface, AddRef and Release in IUnknown order, and 3 and
          // 4 hold CheckWords and CheckPrefix; swapping entries would route native calls to the
          // wrong hook.
          var vfptr0 = Marshal.AllocHGlobal(5 * sizeof(IntPtr));

          ((void**) vfptr0)[0] = _Thunks[2];
          ((void**) vfptr0)[1] = _Thunks[3];
          ((void**) vfptr0)[2] = _Thunks[4];
          ((void**) vfptr0)[3] = _Thunks[0];
          ((void**) vfptr0)[4] = _Thunks[1];

          // After this, the instance's offset 0 is set to the shared table, so every native virtual
          // call on it lands in the hooks above.
          __ManagedVTables[0] = vfptr0.ToPointer();
        }
      }

      *(void**)((long)__Instance + 0) = __ManagedVTables[0];
    }

    public virtual void Dispose()
    {
      Dispose(true);
    }

    public virtual void Dispose(bool disposing) { }
  }
}
