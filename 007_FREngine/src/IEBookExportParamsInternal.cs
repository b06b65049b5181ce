/*
 * Wraps a native COM-style object that holds e-book export settings, so managed code can call it
 * through its virtual function table. A wrapper is built around an existing native pointer, or
 * around a struct value that is first copied into newly allocated unmanaged memory. Either way,
 * the constructor captures the object's vtable once. Every later call looks up a fixed slot in
 * that table, turns the function pointer into a delegate, passes the object pointer first, and
 * converts a failing HRESULT into an exception. Interface results come back through an out pointer
 * and become new managed wrappers, or null when left zero. Dispose and the finalizer both end by
 * dropping one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Contains properties for exporting in EBook format.
    /// </summary>
  internal unsafe class IEBookExportParamsInternal : FREngine.EBookExportParams, IDisposable
  {
    /// <summary>
    /// Copies the struct into a block allocated with AllocHGlobal. Unmanaged memory does not move
    /// during garbage collection, so the returned pointer stays valid as the wrapper's native
    /// address for as long as that block exists.
    /// </summary>
    private static void* __CopyValue(IEBookExportParams.__Internal native)
    {
      // The block is exactly sizeof the native struct, and the assignment below is a plain bitwise
      // copy of that many bytes.
      var ret = Marshal.AllocHGlobal(sizeof(IEBookExportParams.__Internal));
      *(IEBookExportParams.__Internal*) ret = native;
      return ret.ToPointer();
    }

    /// <summary>
    /// Chains to the pointer constructor using the heap copy made above, so the vtable is read from
    /// the copy and not from the caller's struct. It then marks the native memory as owned by this
    /// wrapper and records the wrapper in the shared native-to-managed map under its instance
    /// pointer, so a lookup by that address finds this object.
    /// </summary>
    internal IEBookExportParamsInternal(IEBookExportParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
      __ownsNativeInstance = true;
      FREngine.IEBookExportParams.NativeToManagedMap[__Instance] = this;
    }

    /// <summary>
    /// Builds a wrapper around a native pointer that must already point at a live object, because
    /// the constructor dereferences it at once.
    /// </summary>
    internal IEBookExportParamsInternal(void* native, bool skipVTables = false)
        : base(null)
    {
      __PointerAdjustment = 0;
      // Reads the first pointer-sized word at the object's address, which for a COM-style object
      // is the address of its vtable. With the adjustment at zero, native plus 0 is the object's
      // own start. A null or dangling native pointer faults here.
      var vfptr0 = (void**) (*(void**) ((IntPtr) native + __PointerAdjustment));
      __Instance = new IntPtr(native);
      // The table is captured once, and every method below indexes this saved copy of the pointer
      // rather than rereading the object.
      __OriginalVTables = new void*[]{ vfptr0 };
    }

    /// <summary>
    /// Returns the Engine object.
    /// </summary>
    /// <fn>public: IEngine GetApplication ()</fn>
    public override FREngine.IEngine GetApplication()
    {
      FREngine.IEngine ret = null;
      // Indexing the captured table with [7] reads its eighth function pointer. The index is set
      // by the native interface's declaration order, not by the order of methods in this class, so
      // changing it silently calls a different native function.
      var __slot = (void*) (((void**) __OriginalVTables[0])[7]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // ret is always null at this point, so __arg1 always starts as IntPtr.Zero. Its address is
      // what native code receives, and the engine's interface pointer is written into it.
      var __arg1 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg1 = new IntPtr(&__arg1);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg1);
      // Throws the exception mapped from the HRESULT when the code signals failure and returns
      // normally on success, so __arg1 is read only after a successful call.
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.IEngine __result0;
      // A pointer still zero after success gives null; any other value gets a new managed wrapper
      // built around it.
      if (__arg1 == IntPtr.Zero) __result0 = null;
      else __result0 = FREngine.IEngine.__CreateInstance(__arg1, false);
      return __result0;
    }

    /// <summary>
    /// Copies the settings from another EBook parameters object.
    /// </summary>
    /// <fn>public: void CopyFrom (EBookExportParams* From)</fn>
    /// <param name="From">EBookExportParams source object.</param>
    public override void CopyFrom(FREngine.EBookExportParams From)
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[8]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // A null source is passed as a zero pointer; otherwise the source wrapper's native instance
      // pointer is handed over, so the settings are copied entirely on the native side.
      var __arg0 = ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance;
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __arg0);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Loads export settings from a file.
    /// </summary>
    /// <remarks>
    /// Call this method to retrieve export settings for the current document from a
    /// previously saved configuration.
    /// </remarks>
    /// <fn>public: void LoadFromFile (Char* Path)</fn>
    /// <param name="Path">Full path to the file with the EBook configuration.</param>
    public override void LoadFromFile(string Path)
    {
      // LoadFromFile uses slot 10, while SaveToFile, declared after it, uses slot 9. Each method's
      // index must match its native position, whatever order the methods appear in here.
      var __slot = (void*) (((void**) __OriginalVTables[0])[10]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      // The delegate's signature marshals the managed string to a native character pointer. The
      // path is passed as given, with no check in this method.
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Saves the current export settings in a file.
    /// </summary>
    /// <fn>public: void SaveToFile (Char* Path)</fn>
    /// <param name="Path">Full path to a file to save to.</param>
    public override void SaveToFile(string Path)
    {
      // Slot 9 belongs to SaveToFile even though LoadFromFile, one slot higher, comes first in
      // this class.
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
      // Same out-pointer pattern as GetApplication: the slot starts at zero, native code writes a
      // handle interface pointer, and a zero result becomes null.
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
      // HGlobal is passed through unchanged as a 64-bit integer. Nothing here checks that it
      // refers to memory produced by SaveToMemory.
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, HGlobal);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Gets the font formatting mode for export. A document can be exported
    /// using the exact fonts, similar fonts, or without formatting - only font
    /// style elements (those will be bold, italic, underline, and strikethrough
    /// features) will be exported in this case.
    /// Allows you to specify whether to export with exact fonts, similar fonts or
    /// without fonts at all.
    /// </summary>
    /// <remarks>
    /// Exporting without fonts means to export just the document text, without its font
    /// and paragraph parameters. Exporting with the actual fonts means to keep font,
    /// paragraph and all other document attributes from the source document. To export with
    /// similar fonts means to replace all fonts with other fonts similar to them, so that
    /// the resulting document has the same appearance as the source one.
    /// 
    /// If you are distributing your eBook for use with digital readers that require Adobe
    /// Digital Editions, you need to export the documents using FF_WITHOUT_FORMATTING. Otherwise,
    /// the exported eBook is likely to be unreadable on your Adobe Digital Edition enabled
    /// eBook reader.
    /// </remarks>
    /// <fn>public: FontFormattingModeEnum GetFontFormattingMode ()</fn>
    public override FREngine.FontFormattingModeEnum GetFontFormattingMode()
    {
      // A default enum value is created, and its address is passed for native code to fill. If the
      // call fails, the exception fires before that default could be returned.
      var __ret = new FREngine.FontFormattingModeEnum();
      var __ptrRet = (FREngine.FontFormattingModeEnum*) new IntPtr(&__ret);
      // Slots 13 and 14 form the get/put pair for the font formatting mode.
      var __slot = (void*) (((void**) __OriginalVTables[0])[13]);
      FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr _Call = (FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnumPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrRet);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Sets the font formatting mode for export. A document can be exported
    /// using the exact fonts, similar fonts, or without formatting - only font
    /// style elements (those will be bold, italic, underline, and strikethrough
    /// features) will be exported in this case.
    /// Allows you to specify whether to export with exact fonts, similar fonts or
    /// without fonts at all.
    /// </summary>
    /// <remarks>
    /// Exporting without fonts means to export just the document text, without its font
    /// and paragraph parameters. Exporting with the actual fonts means to keep font,
    /// paragraph and all other document attributes from the source document. To export with
    /// similar fonts means to replace all fonts with other fonts similar to them, so that
    /// the resulting document has the same appearance as the source one.
    /// 
    /// If you are distributing your eBook for use with digital readers that require Adobe
    /// Digital Editions, you need to export the documents using FF_WITHOUT_FORMATTING. Otherwise,
    /// the exported eBook is likely to be unreadable on your Adobe Digital Edition enabled
    /// eBook reader.
    /// </remarks>
    /// <fn>public: void PutFontFormattingMode (FontFormattingModeEnum Value)</fn>
    public override void PutFontFormattingMode(FREngine.FontFormattingModeEnum Value)
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[14]);
      FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum _Call = (FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_FREngine_FontFormattingModeEnum));
      // The enum is passed without any range check here, so an undefined numeric value reaches
      // native code, and any rejection can only come back as a failing HRESULT.
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Value);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Get the flag that determines whether the first page is treated as a cover.
    /// </summary>
    /// <fn>public: bool GetTreatFirstPageAsCover ()</fn>
    public override bool GetTreatFirstPageAsCover()
    {
      // Unlike the enum getters, the bool result is passed by ref, and the delegate's marshaling
      // gives native code a location to write to. The initial false is returned only if a
      // successful call leaves it unchanged.
      var __ret = new bool();
      var __slot = (void*) (((void**) __OriginalVTables[0])[15]);
      FREngine.Delegates.Func_int_IntPtr_boolPtr _Call = (FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_boolPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, ref __ret);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Set the flag that determines whether the first page is treated as a cover.
    /// </summary>
    /// <fn>public: void PutTreatFirstPageAsCover (bool Value)</fn>
    public override void PutTreatFirstPageAsCover(bool Value)
    {
      // Slot 16 pairs with slot 15 used by the getter above. Both go through the same bool-based
      // delegate types, so native code sees the delegates' marshaled bool form.
      var __slot = (void*) (((void**) __OriginalVTables[0])[16]);
      FREngine.Delegates.Func_int_IntPtr_bool _Call = (FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_bool));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Value);
      Marshal.ThrowExceptionForHR(__ret);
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
      var __slot = (void*) (((void**) __OriginalVTables[0])[17]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // ret is always null, so the out slot starts at zero, and native code writes the metadata
      // parameters' interface pointer into it.
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.DocumentContentInfoWritingParams __result0;
      // The new wrapper is cast through object, so the type check happens at run time. If the
      // created object does not derive from DocumentContentInfoWritingParams, the result is an
      // InvalidCastException rather than a compile error.
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = (FREngine.DocumentContentInfoWritingParams) (object) FREngine.IDocumentContentInfoWritingParams.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Gets the parameters for exporting pictures.
    /// </summary>
    /// <fn>public: PictureExportParams* GetPictureExportParams ()</fn>
    public override FREngine.PictureExportParams GetPictureExportParams()
    {
      FREngine.PictureExportParams ret = null;
      var __slot = (void*) (((void**) __OriginalVTables[0])[18]);
      FREngine.Delegates.Func_int_IntPtr_IntPtr _Call = (FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_IntPtr));
      // Slot 18 fills this out pointer with the picture settings object's interface pointer.
      var __arg0 = ReferenceEquals(ret, null) ? IntPtr.Zero : ret.__Instance;
      var __ptrArg0 = new IntPtr(&__arg0);
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, __ptrArg0);
      Marshal.ThrowExceptionForHR(__ret);
      FREngine.PictureExportParams __result0;
      // Zero gives null; otherwise the IPictureExportParams wrapper passes through the same
      // runtime cast through object as the metadata getter.
      if (__arg0 == IntPtr.Zero) __result0 = null;
      else __result0 = (FREngine.PictureExportParams) (object) FREngine.IPictureExportParams.__CreateInstance(__arg0, false);
      return __result0;
    }

    /// <summary>
    /// Gets the flag that determines whether to save pictures.
    /// </summary>
    /// <fn>public: bool GetWritePictures ()</fn>
    public override bool GetWritePictures()
    {
      var __ret = new bool();
      var __slot = (void*) (((void**) __OriginalVTables[0])[19]);
      FREngine.Delegates.Func_int_IntPtr_boolPtr _Call = (FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_boolPtr));
      var __ret0 = _Call((IntPtr) __Instance + __PointerAdjustment, ref __ret);
      Marshal.ThrowExceptionForHR(__ret0);
      return __ret;
    }

    /// <summary>
    /// Sets the flag that determines whether to save pictures.
    /// </summary>
    /// <fn>public: void PutWritePictures (bool Value)</fn>
    public override void PutWritePictures(bool Value)
    {
      // Slot 20 is the setter for the flag read from slot 19 by GetWritePictures.
      var __slot = (void*) (((void**) __OriginalVTables[0])[20]);
      FREngine.Delegates.Func_int_IntPtr_bool _Call = (FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_bool));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Value);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Saves the current configuration to an XML file.
    /// </summary>
    /// <fn>public: void SaveToXML (Char* Path)</fn>
    /// <param name="Path">Full path to a file to save the configuration to.</param>
    public override void SaveToXML(string Path)
    {
      // SaveToXML and LoadFromXML sit at slots 21 and 22 here but at 18 and 19 in the XPS wrapper.
      // Indexes belong to each interface and cannot be copied between wrapper classes.
      var __slot = (void*) (((void**) __OriginalVTables[0])[21]);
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
      var __slot = (void*) (((void**) __OriginalVTables[0])[22]);
      FREngine.Delegates.Func_int_IntPtr_charPtr _Call = (FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_int_IntPtr_charPtr));
      var __ret = _Call((IntPtr) __Instance + __PointerAdjustment, Path);
      Marshal.ThrowExceptionForHR(__ret);
    }

    /// <summary>
    /// Slots 1 and 2 are AddRef and Release in the standard IUnknown layout. Both return the
    /// reference count that native code reports.
    /// </summary>
    public virtual uint AddRef()
    {
      var __slot = (void*) (((void**) __OriginalVTables[0])[1]);
      FREngine.Delegates.Func_uint_IntPtr _Call = (FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(FREngine.Delegates.Func_uint_IntPtr));
      // The raw instance pointer is passed without adding __PointerAdjustment; because the
      // adjustment is always zero here, this is the same address the other methods use.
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
    /// Runs the disposing path, which releases the native reference, and then suppresses
    /// finalization so the finalizer does not call Release a second time for this wrapper.
    /// </summary>
    public override void Dispose()
    {
      Dispose(disposing: true);
      GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
      // Release runs before base cleanup on both the Dispose path and the finalizer path, so the
      // native reference is dropped even when disposing is false.
      if (!__released)
      {
        __released = true;
        Release();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Runs only when Dispose was never called, since Dispose suppresses finalization. It still
    /// calls Release through Dispose(false).
    /// </summary>
    ~IEBookExportParamsInternal()
    {
      Dispose(false);
    }
  }
}
