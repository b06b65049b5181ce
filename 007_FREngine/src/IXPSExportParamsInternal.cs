/*
 * Wraps a native COM-style object that holds XPS export settings, using the same vtable-slot
 * calling scheme as the e-book wrapper. The constructor captures the object's vtable pointer. Each
 * method fetches a fixed slot, builds a delegate, calls it with the instance pointer, and throws
 * on a failing HRESULT. Interface getters return fresh wrappers, or null for a zero pointer.
 * Release is called from both Dispose and the finalizer. Slot numbers past 13 differ from the
 * e-book interface even where method names match.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Contains properties for exporting to XPS format.
    /// </summary>
  internal unsafe class IXPSExportParamsInternal : FREngine.XPSExportParams, IDisposable
  {
    /// <summary>
    /// Copies the struct bitwise into an AllocHGlobal block sized to the native struct, giving the
    /// wrapper an address that garbage collection never moves.
    /// </summary>
    private static void* __CopyValue(IXPSExportParams.__Internal native)
    {
      var ret = Marshal.AllocHGlobal(sizeof(IXPSExportParams.__Internal));
      *(IXPSExportParams.__Internal*) ret = native;
      return ret.ToPointer();
    }

    /// <summary>
    /// Builds the wrapper on the heap copy, marks it as owning that memory, and registers it in the
    /// shared map under its instance pointer, so lookups by that address return this wrapper.
    /// </summary>
    internal IXPSExportParamsInternal(IXPSExportParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
      __ownsNativeInstance = true;
      FREngine.IXPSExportParams.NativeToManagedMap[__Instance] = this;
    }

    internal IXPSExportParamsInternal(void* native, bool skipVTables = false)
        : base(null)
    {
      __PointerAdjustment = 0;
      // The first pointer-sized word at the object's address is its vtable pointer. The native
      // argument must point at a live object, or this read faults.
      var vfptr0 = (void**) (*(void**) ((IntPtr) native + __PointerAdjustment));
      __Instance = new IntPtr(native);
      // Every call below indexes this single captured table rather than rereading the object.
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
      // ret is always null, so the out value starts as IntPtr.Zero, and only native code can
      // change it.
      var __arg1 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg1 = new IntPtr(&__arg1);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg1);
      // Throws on a failing HRESULT, so the pointer below is read only after success.
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.IEngine __result0;
      // A zero pointer after success gives null; anything else is wrapped in a new managed object.
      if (__arg1 == IntPtr.Zero) __result0 = null;
      else __result0 = FREngine.IEngine.__CreateInstance(__arg1, false);
      return __result0;
    }

    /// <summary>
    /// Copies the settings from another XPS parameters object.
    /// </summary>
    /// <fn>public: void CopyFrom (XPSExportParams* From)</fn>
    /// <param name="From">XPSExportParams source object.</param>
    public override void CopyFrom(FREngine.XPSExportParams From)
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[8]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // A null source is passed as a zero pointer; otherwise the source's native instance is used,
      // and the copy happens on the native side.
      var __arg0 = ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance;
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __arg0);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Loads export settings from a file.
    /// 
    /// Discussion:
    /// Use this method to use the settings previously saved to file.
    /// </summary>
    /// <fn>public: void LoadFromFile (Char* Path)</fn>
    /// <param name="Path">Full path to the file with the XPS configuration.</param>
    public override void LoadFromFile(string Path)
    {
      // Slot 10 loads from a file while slot 9 saves, the reverse of the order in which they are
      // declared here.
      var __slot = (void*) (((void**) __OriginalVTables[0])[10]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Saves the current export settings in a file.
    /// 
    /// Discussion:
    /// Call this method to save the export settings for the current document to a file.
    /// </summary>
    /// <fn>public: void SaveToFile (Char* Path)</fn>
    /// <param name="Path">Full path to a file to save to.</param>
    public override void SaveToFile(string Path)
    {
      // Slot 9 belongs to SaveToFile, one below LoadFromFile's slot 10.
      var __slot = (void*) (((void**) __OriginalVTables[0])[9]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Saves the export settings to a Handle object in memory.
    /// </summary>
    /// <fn>public: IHandle* SaveToMemory ()</fn>
    public override FREngine.IHandle SaveToMemory()
    {
      FREngine.IHandle ret = null;
      var __slot = (void*) (((void**) __OriginalVTables[0])[11]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // Same out-pointer pattern: zero on entry, filled by native code, and null if still zero.
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.IHandle __result0;
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = FREngine.IHandle.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Loads the export settings from a Handle object in memory.
    /// </summary>
    /// <fn>public: void LoadFromMemory (HGLOBAL HGlobal)</fn>
    public override void LoadFromMemory(long HGlobal)
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[12]);
      FREngine.Delegates.Func_int_IntPtr_long _Call = (FREngine.Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_long));
      // The 64-bit HGlobal value is forwarded as is, without validation in this method.
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, HGlobal);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Returns the mode of text export - as pictures or just text.
    /// </summary>
    /// <fn>public: XPSExportModeEnum GetTextExportMode ()</fn>
    public override FREngine.XPSExportModeEnum GetTextExportMode()
    {
      // A default enum value's address is passed for native code to fill. A failing call throws
      // before that default is returned.
      var __ret = new FREngine.XPSExportModeEnum();
      var __ptrRet = (FREngine.XPSExportModeEnum*) new IntPtr(&__ret);
      var __slot = (void*) (((void**) __OriginalVTables[0])[13]);
      FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnumPtr _Call = (FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnumPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrRet);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Sets the mode of text export - as pictures or just text.
    /// 
    /// Parameter Value
    /// Value specifying how to export text. See XPSExportModeEnum.
    /// </summary>
    /// <fn>public: void PutTextExportMode (XPSExportModeEnum Value)</fn>
    public override void PutTextExportMode(FREngine.XPSExportModeEnum Value)
    {
      // Slots 13 and 14 are the get/put pair for the text export mode. The value is forwarded
      // without a range check, so only a failing HRESULT can signal a rejected value.
      var __slot = (void*) (((void**) __OriginalVTables[0])[14]);
      FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnum _Call = (FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_XPSExportModeEnum));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Value);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Gets the parameters for exporting pictures.
    /// 
    /// Discussion:
    /// Returns a reference to the
    /// export settings which are used when a document
    /// contains pictures.
    /// </summary>
    /// <fn>public: PictureExportParams* GetPictureExportParams ()</fn>
    public override FREngine.PictureExportParams GetPictureExportParams()
    {
      FREngine.PictureExportParams ret = null;
      // From slot 15 onward this interface's layout diverges from the e-book one, which uses slot
      // 15 for a bool flag.
      var __slot = (void*) (((void**) __OriginalVTables[0])[15]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.PictureExportParams __result0;
      // The wrapper is cast through object, so the type check happens at run time and fails with
      // an InvalidCastException if the created object is not a PictureExportParams.
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = (FREngine.PictureExportParams) (object) FREngine.IPictureExportParams.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Gets the paper size parameters.
    /// Returns a reference to the settings that define paper size in XPS
    /// export.
    /// </summary>
    /// <fn>public: PaperSizeParams* GetPaperSizeParams ()</fn>
    public override FREngine.PaperSizeParams GetPaperSizeParams()
    {
      FREngine.PaperSizeParams ret = null;
      // Slot 16 fills the out pointer with the paper size settings object's interface pointer.
      var __slot = (void*) (((void**) __OriginalVTables[0])[16]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.PaperSizeParams __result0;
      // Zero gives null; otherwise the new wrapper is converted with the same runtime cast through
      // object.
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = (FREngine.PaperSizeParams) (object) FREngine.IPaperSizeParams.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Gets the parameters for exporting document metadata.
    /// Use this method when you need to export document metadata.
    /// If the document has none, no metadata will be exported.
    /// </summary>
    /// <fn>public: DocumentContentInfoWritingParams* GetMetaDataWritingParams ()</fn>
    public override FREngine.DocumentContentInfoWritingParams GetMetaDataWritingParams()
    {
      FREngine.DocumentContentInfoWritingParams ret = null;
      // Slot 17 matches the e-book wrapper's metadata slot; the later slots do not match.
      var __slot = (void*) (((void**) __OriginalVTables[0])[17]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.DocumentContentInfoWritingParams __result0;
      // The runtime cast through object throws an InvalidCastException if the wrapper does not
      // derive from DocumentContentInfoWritingParams.
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = (FREngine.DocumentContentInfoWritingParams) (object) FREngine.IDocumentContentInfoWritingParams.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Saves the current configuration to an XML file.
    /// </summary>
    /// <fn>public: void SaveToXML (Char* Path)</fn>
    /// <param name="Path">Full path to a file to save the configuration to.</param>
    public override void SaveToXML(string Path)
    {
      // Slot 18 here is SaveToXML, while the e-book interface uses slot 18 for picture parameters.
      var __slot = (void*) (((void**) __OriginalVTables[0])[18]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Loads a configuration from an XML file.
    /// </summary>
    /// <fn>public: void LoadFromXML (Char* Path)</fn>
    /// <param name="Path">Full path to the configuration file.</param>
    public override void LoadFromXML(string Path)
    {
      // LoadFromXML is slot 19, immediately after SaveToXML.
      var __slot = (void*) (((void**) __OriginalVTables[0])[19]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// AddRef and Release use slots 1 and 2 of the IUnknown layout and pass the instance pointer
    /// unadjusted, which is the same address because the adjustment is zero.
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
    /// Releases through the disposing path, then stops the finalizer from releasing a second time.
    /// </summary>
    public override void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    private bool __released;

    /// <summary>
    /// Release happens before base cleanup regardless of the disposing flag.
    /// </summary>
    public override void Dispose(bool disposing)
    {
      if (!__released)
      {
        __released = true;
        Release();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Reached only when Dispose was skipped, and it still drops the native reference.
    /// </summary>
    ~IXPSExportParamsInternal()
    {
      Dispose(false);
    }
  }
}
