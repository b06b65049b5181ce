/*
 * Wraps a native COM-style object that describes one alternative reading of a recognized
 * character, and exposes its character, confidence, serif probability, and subscript and
 * superscript flags. The wrapper captures the object's vtable once. Each getter then calls a fixed
 * slot, from 7 to 12, passing a pointer to a local result. A failing HRESULT is thrown before the
 * local is returned. Dispose and the finalizer release one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Represents a variant character in a text item.
    /// </summary>
  internal unsafe class ICharacterRecognitionVariantInternal : FREngine.ICharacterRecognitionVariant, IDisposable
  {
    /// <summary>
    /// Copies the struct bitwise into an AllocHGlobal block of its native size, which gives the
    /// wrapper an address that does not move.
    /// </summary>
    private static void* __CopyValue(__Internal native)
    {
      var ret = Marshal.AllocHGlobal(sizeof(__Internal));
      *(__Internal*) ret = native;
      return ret.ToPointer();
    }

    /// <summary>
    /// Builds on the heap copy, marks the memory as owned by this wrapper, and registers the
    /// wrapper in the shared map under its instance pointer.
    /// </summary>
    internal ICharacterRecognitionVariantInternal(ICharacterRecognitionVariant.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
      __ownsNativeInstance = true;
      FREngine.ICharacterRecognitionVariant.NativeToManagedMap[__Instance] = this;
    }

    internal ICharacterRecognitionVariantInternal(void* native, bool skipVTables = false)
        : base(null, false)
    {
      __PointerAdjustment = 0;
      // Reads the vtable pointer from the first word at the object's address. A non-object pointer
      // faults here or on the first call.
      var vfptr0 = (void**) (*(void**) ((IntPtr) native + __PointerAdjustment));
      __Instance = new IntPtr(native);
      __OriginalVTables = new void*[]{ vfptr0 };
    }

    /// <summary>
    /// Returns the Engine object.
    /// </summary>
    /// <fn>public: IEngine GetApplication ()</fn>
    public override FREngine.IEngine GetApplication()
    {
      FREngine.IEngine ret = null;
      var __slot = (void*) (((void**) __OriginalVTables[0])[7]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // ret is always null, so native code receives the address of a zero pointer and writes the
      // engine's interface pointer into it. A value still zero afterwards gives null.
      var __arg1 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg1 = new IntPtr(&__arg1);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg1);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.IEngine __result0;
      if (__arg1 == IntPtr.Zero) __result0 = null;
      else __result0 = FREngine.IEngine.__CreateInstance(__arg1, false);
      return __result0;
    }

    /// <summary>
    /// A variant value of the character in the text element.
    /// </summary>
    /// <fn>public: Char* GetCharacter ()</fn>
    public override string GetCharacter()
    {
      // The empty string is only a starting value. Passed by ref through a char pointer-to-pointer
      // delegate, it is replaced by the string that native code writes, and a failure throws
      // before the empty value is returned.
      var __ret = "";
      var __slot = (void*) (((void**) __OriginalVTables[0])[8]);
      FREngine.Delegates.Func_int_IntPtr_charPtrPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtrPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, ref __ret);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Confidence of this character variant.
    /// </summary>
    /// <fn>public: int GetCharConfidence ()</fn>
    public override int GetCharConfidence()
    {
      var __ret = new int();
      // The address of a local int is handed to native code to fill. The value is returned as
      // written, without any range check here.
      var __ptrRet = (int*) new IntPtr(&__ret);
      var __slot = (void*) (((void**) __OriginalVTables[0])[9]);
      FREngine.Delegates.Func_int_IntPtr_intPtr _Call = (FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_intPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrRet);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Probability of the character being serif.
    /// </summary>
    /// <fn>public: int GetSerifProbability ()</fn>
    public override int GetSerifProbability()
    {
      var __ret = new int();
      var __ptrRet = (int*) new IntPtr(&__ret);
      // Same pattern as GetCharConfidence, using slot 10.
      var __slot = (void*) (((void**) __OriginalVTables[0])[10]);
      FREngine.Delegates.Func_int_IntPtr_intPtr _Call = (FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_intPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrRet);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Indicates whether the character is subscript.
    /// </summary>
    /// <fn>public: bool GetIsSubscript ()</fn>
    public override bool GetIsSubscript()
    {
      var __ret = new bool();
      // Slots 11 and 12 return the subscript and superscript flags through by-ref bools. The
      // initial false is returned only if a successful call writes nothing.
      var __slot = (void*) (((void**) __OriginalVTables[0])[11]);
      FREngine.Delegates.Func_int_IntPtr_boolPtr _Call = (FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_boolPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, ref __ret);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Indicates whether the character is superscript.
    /// </summary>
    /// <fn>public: bool GetIsSuperscript ()</fn>
    public override bool GetIsSuperscript()
    {
      var __ret = new bool();
      var __slot = (void*) (((void**) __OriginalVTables[0])[12]);
      FREngine.Delegates.Func_int_IntPtr_boolPtr _Call = (FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_boolPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, ref __ret);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Slots 1 and 2 are AddRef and Release, each returning the count that native code reports.
    /// </summary>
    public virtual uint AddRef()
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[1]);
      FREngine.Delegates.Func_uint_IntPtr _Call = (FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_uint_IntPtr));
      var __ret = _Call(__Instance);
      return __ret;
    }

    public virtual uint Release()
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[2]);
      FREngine.Delegates.Func_uint_IntPtr _Call = (FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_uint_IntPtr));
      var __ret = _Call(__Instance);
      return __ret;
    }

    /// <summary>
    /// Dispose releases the native reference once and suppresses finalization, so the finalizer
    /// does not release it again.
    /// </summary>
    public override void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
      // Release runs on both the disposing and the finalizer paths, before base cleanup.
      if (!__released)
      {
        __released = true;
        Release();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Reached only when Dispose was never called, and it still releases the native reference.
    /// </summary>
    ~ICharacterRecognitionVariantInternal()
    {
      Dispose(false);
    }
  }
}
