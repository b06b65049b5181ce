/*
 * Wraps a native object that holds plain-text export settings and forwards every call to it
 * through its function-pointer table. Each method reads a fixed slot from the table captured at
 * construction, turns that pointer into a typed delegate, and calls it with the instance pointer.
 * A failing HRESULT becomes a managed exception. A wrapper is built either around an existing
 * native pointer, or around an unmanaged copy of a native struct value; the copy is then marked as
 * owned and registered in NativeToManagedMap. Dispose and the finalizer both end in Release, which
 * drops one native reference before the base cleanup runs.
 */
namespace FREngine;

using System;
using System.Runtime.InteropServices;

using global::System;

/// <inheritdoc cref="ITextExportParams"/>
internal unsafe class ITextExportParamsInternal : TextExportParams, IDisposable
{
    /// <summary>
    /// Allocates an unmanaged block exactly sizeof(ITextExportParams.__Internal) bytes long and
    /// writes the struct into it bitwise. The returned pointer then serves as the wrapper's native
    /// instance, so the block must stay valid for as long as the wrapper is used.
    /// </summary>
    private static unsafe void* __CopyValue(ITextExportParams.__Internal native)
    {
        var ret = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(ITextExportParams.__Internal));
        *(ITextExportParams.__Internal*) ret = native;
        return ret.ToPointer();
    }

    /// <summary>
    /// Builds a wrapper from a struct value rather than a live pointer. It copies the value first,
    /// then chains to the pointer constructor so the copy's vtable pointer is captured the same
    /// way.
    /// </summary>
    internal ITextExportParamsInternal(ITextExportParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        // Only this path sets ownership. The pointer constructor leaves the flag alone, because
        // there the caller supplied the memory.
        __ownsNativeInstance = true;
        // Registers the wrapper under its native address, so a later lookup by that pointer finds
        // this object instead of creating a second wrapper. The pointer constructor does not
        // register.
        ITextExportParams.NativeToManagedMap[__Instance] = this;
    }

    /// <summary>
    /// Wraps an existing native pointer. The base is built with null, and the native identity is
    /// set up here afterwards.
    /// </summary>
    internal ITextExportParamsInternal(void* native, bool skipVTables = false)
        : base(null)
    {
        // Zero adjustment means every slot call below passes __Instance unchanged as the native
        // "this" pointer.
        __PointerAdjustment = 0;
        __Instance = new global::System.IntPtr(native);
        // Dereferences the first pointer-sized word at the object's address, which is its vtable
        // pointer, and keeps it in element 0. Every later call indexes this saved table, so a null
        // or dangling native pointer fails here or at the first call.
        __OriginalVTables = new void*[]{*(void**) ((nuint) __Instance.ToPointer() + 0)};
    }

    /// <summary>
    /// Returns the owning engine. Slot 7 writes an interface pointer into the local __retPtr, whose
    /// address is passed as the out-argument.
    /// </summary>
    public override IEngine GetApplication()
    {
        IEngine __ret_ = null;
        // Slot numbers follow the native interface order: 1 and 2 are AddRef and Release, and 7
        // onward are the methods listed here. Getters and setters sit in adjacent pairs, for
        // example 8 reads and 9 writes the empty-line option. A wrong index calls a different
        // native function with mismatched arguments.
        var __slot = ((void**) __OriginalVTables[0])[7]; // GetApplication
        var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
        var __retPtr = IntPtr.Zero;
        var ____result = __call(__Instance + __PointerAdjustment, new IntPtr(&__retPtr));
        // ThrowExceptionForHR does nothing for a non-negative HRESULT and throws a matching
        // exception for a negative one. The out-value is therefore only returned when the native
        // call succeeded.
        Marshal.ThrowExceptionForHR(____result);
        // A zero pointer from the native side yields null. Any other value is wrapped through
        // IEngine.__CreateInstance with false as the second argument.
        __ret_ = __retPtr == IntPtr.Zero ? null : IEngine.__CreateInstance(__retPtr, false);

        return __ret_;
    }

    /// <summary>
    /// Bool getters preset the result to false and pass it by reference. If the native side reports
    /// success without writing, false comes back.
    /// </summary>
    public override bool GetInsertEmptyLineBetweenParagraphs()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[8]; // GetInsertEmptyLineBetweenParagraphs
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    /// <summary>
    /// Setters pass the value straight to the paired slot; the only result is the HRESULT check.
    /// </summary>
    public override void PutInsertEmptyLineBetweenParagraphs(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[9]; // PutInsertEmptyLineBetweenParagraphs
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    public override bool GetExportParagraphsAsOneLine()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[10]; // GetExportParagraphsAsOneLine
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutExportParagraphsAsOneLine(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[11]; // PutExportParagraphsAsOneLine
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    public override bool GetUsePageBreaks()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[12]; // GetUsePageBreaks
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutUsePageBreaks(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[13]; // PutUsePageBreaks
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Slots 14 and 15 read and write the append flag, using the same bool get/put pattern as the
    /// slots above.
    /// </summary>
    public override bool GetAppendToEnd()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[14]; // GetAppendToEnd
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutAppendToEnd(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[15]; // PutAppendToEnd
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Enum getters pass the address of an uninitialized local. The value returned is whatever the
    /// native slot wrote there, with no range check against the enum's defined members.
    /// </summary>
    public override TXTExportFormatEnum GetExportFormat()
    {
        TXTExportFormatEnum __ret_;
        var __slot = ((void**) __OriginalVTables[0])[16]; // GetExportFormat
        var __call = (Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnumPtr));
        var ____result = __call(__Instance + __PointerAdjustment, &__ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    /// <summary>
    /// Enum setters send the raw enum value. Any integer cast to TXTExportFormatEnum is forwarded
    /// unchecked, and a rejected value surfaces as an exception from the HRESULT.
    /// </summary>
    public override void PutExportFormat(TXTExportFormatEnum Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[17]; // PutExportFormat
        var __call = (Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TXTExportFormatEnum));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    public override TextEncodingTypeEnum GetEncodingType()
    {
        TextEncodingTypeEnum __ret_;
        var __slot = ((void**) __OriginalVTables[0])[18]; // GetEncodingType
        var __call = (Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnumPtr));
        var ____result = __call(__Instance + __PointerAdjustment, &__ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutEncodingType(TextEncodingTypeEnum Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[19]; // PutEncodingType
        var __call = (Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextEncodingTypeEnum));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Code page uses slots 20 and 21, the same enum get/put shape as export format and encoding.
    /// </summary>
    public override CodePageEnum GetCodePage()
    {
        CodePageEnum __ret_;
        var __slot = ((void**) __OriginalVTables[0])[20]; // GetCodePage
        var __call = (Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr));
        var ____result = __call(__Instance + __PointerAdjustment, &__ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutCodePage(CodePageEnum Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[21]; // PutCodePage
        var __call = (Delegates.Func_int_IntPtr_FREngine_CodePageEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_CodePageEnum));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// The result starts as an empty string and is passed by reference. How the native string is
    /// converted and freed is fixed by the Func_int_IntPtr_charPtrPtr delegate's marshalling, not
    /// by this method.
    /// </summary>
    public override string GetTabSeparator()
    {
        var __ret_ = "";
        var __slot = ((void**) __OriginalVTables[0])[22]; // GetTabSeparator
        var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    /// <summary>
    /// A null Value is passed through to the native slot as the delegate marshals it. Rejection by
    /// the native side appears only as an HRESULT exception.
    /// </summary>
    public override void PutTabSeparator(string Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[23]; // PutTabSeparator
        var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    public override bool GetWriteRunningTitles()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[24]; // GetWriteRunningTitles
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutWriteRunningTitles(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[25]; // PutWriteRunningTitles
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Copies all settings from another wrapper into this native object. A null argument becomes
    /// IntPtr.Zero, so handling null is left to the native slot and its HRESULT.
    /// </summary>
    public override void CopyFrom(TextExportParams From)
    {
        var __slot = ((void**) __OriginalVTables[0])[26]; // CopyFrom
        var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
        // Passes From.__Instance as stored, without adding From's pointer adjustment.
        var ____result = __call(__Instance + __PointerAdjustment, From is null ? IntPtr.Zero : From.__Instance);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// The path string goes unchanged to slot 27. Failures such as an unwritable path arrive as
    /// exceptions through ThrowExceptionForHR.
    /// </summary>
    public override void SaveToFile(string Path)
    {
        var __slot = ((void**) __OriginalVTables[0])[27]; // SaveToFile
        var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
        var ____result = __call(__Instance + __PointerAdjustment, Path);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Loading replaces this object's settings from the file. On a failing HRESULT an exception is
    /// thrown, and the native object's state is whatever the slot left behind.
    /// </summary>
    public override void LoadFromFile(string Path)
    {
        var __slot = ((void**) __OriginalVTables[0])[28]; // LoadFromFile
        var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
        var ____result = __call(__Instance + __PointerAdjustment, Path);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Serializes the settings into a native memory handle, returned through an out-pointer like
    /// GetApplication. A zero pointer gives null rather than a wrapper.
    /// </summary>
    public override IHandle SaveToMemory()
    {
        IHandle __ret_ = null;
        var __slot = ((void**) __OriginalVTables[0])[29]; // SaveToMemory
        var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
        var __retPtr = IntPtr.Zero;
        var ____result = __call(__Instance + __PointerAdjustment, new IntPtr(&__retPtr));
        Marshal.ThrowExceptionForHR(____result);
        __ret_ = __retPtr == IntPtr.Zero ? null : IHandle.__CreateInstance(__retPtr, false);

        return __ret_;
    }

    /// <summary>
    /// The handle value is passed as a 64-bit integer exactly as given. No conversion to or from
    /// IHandle happens here.
    /// </summary>
    public override void LoadFromMemory(long HGlobal)
    {
        var __slot = ((void**) __OriginalVTables[0])[30]; // LoadFromMemory
        var __call = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
        var ____result = __call(__Instance + __PointerAdjustment, HGlobal);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Slots 31 and 32 come after the memory pair, so the bool accessors are not in one contiguous
    /// block. Keep the numbers tied to each method, not to its position in the file.
    /// </summary>
    public override bool GetRetainLayout()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[31]; // GetRetainLayout
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutRetainLayout(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[32]; // PutRetainLayout
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// XML save and load at slots 33 and 34 mirror the file pair at 27 and 28: one path argument
    /// and an HRESULT check.
    /// </summary>
    public override void SaveToXML(string Path)
    {
        var __slot = ((void**) __OriginalVTables[0])[33]; // SaveToXML
        var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
        var ____result = __call(__Instance + __PointerAdjustment, Path);
        Marshal.ThrowExceptionForHR(____result);
    }

    public override void LoadFromXML(string Path)
    {
        var __slot = ((void**) __OriginalVTables[0])[34]; // LoadFromXML
        var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
        var ____result = __call(__Instance + __PointerAdjustment, Path);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Byte-order-mark flag at slots 35 and 36, using the usual bool pattern with a false default.
    /// </summary>
    public override bool GetWriteBomCharacter()
    {
        var __ret_ = false;
        var __slot = ((void**) __OriginalVTables[0])[35]; // GetWriteBomCharacter
        var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
        var ____result = __call(__Instance + __PointerAdjustment, ref __ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    public override void PutWriteBomCharacter(bool Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[36]; // PutWriteBomCharacter
        var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Layout retention mode is read through the address of an uninitialized local at slot 37, the
    /// same as the other enum getters.
    /// </summary>
    public override TextLayoutRetentionModeEnum GetLayoutRetentionMode()
    {
        TextLayoutRetentionModeEnum __ret_;
        var __slot = ((void**) __OriginalVTables[0])[37]; // GetLayoutRetentionMode
        var __call = (Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnumPtr));
        var ____result = __call(__Instance + __PointerAdjustment, &__ret_);
        Marshal.ThrowExceptionForHR(____result);
        return __ret_;
    }

    /// <summary>
    /// Writes the mode at slot 38, the last method slot used by this wrapper.
    /// </summary>
    public override void PutLayoutRetentionMode(TextLayoutRetentionModeEnum Value)
    {
        var __slot = ((void**) __OriginalVTables[0])[38]; // PutLayoutRetentionMode
        var __call = (Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_TextLayoutRetentionModeEnum));
        var ____result = __call(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(____result);
    }

    /// <summary>
    /// Calls slot 1 with the bare __Instance, without __PointerAdjustment, and returns the native
    /// count as is. There is no HRESULT here, so nothing is checked or thrown.
    /// </summary>
    public virtual uint AddRef()
    {
        var __slot = ((void**) __OriginalVTables[0])[1]; // AddRef
        var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
        var ____result = __call(__Instance);
        return ____result;
    }

    /// <summary>
    /// Slot 2 drops one native reference and returns the count reported by the native side. Each
    /// call removes one reference, so the calls must balance the references this wrapper holds.
    /// </summary>
    public virtual uint Release()
    {
        var __slot = ((void**) __OriginalVTables[0])[2]; // Release
        var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
        var ____result = __call(__Instance);
        return ____result;
    }

    /// <summary>
    /// Disposes with disposing set to true, then suppresses finalization so the finalizer does not
    /// run Dispose(false) and issue another Release.
    /// </summary>
    public override void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private bool __released;

    /// <summary>
    /// Release runs before the base disposal and on both paths, whether the call comes from Dispose
    /// or from the finalizer.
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
    /// Runs only when Dispose was never called. It passes false so the base cleanup can tell it is
    /// on the finalizer thread, but Release is still issued.
    /// </summary>
    ~ITextExportParamsInternal()
    {
        Dispose(false);
    }
}
