/*
 * Wraps a native barcode symbol object so managed callers can read one recognized character, its
 * bounding box edges, its confidence and three flags. Every getter follows the same path: it reads
 * a function pointer from a fixed slot of the vtable captured at construction and turns it into a
 * delegate. It calls that delegate with the native instance and an output location, converts a
 * failing HRESULT into an exception and returns the output. Disposal, explicit or by finalizer,
 * ends in a Release call before the base class cleans up.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

// ReSharper disable once CheckNamespace
namespace FREngine {
  /// <summary>Internal implementation class of IBarcodeSymbol.</summary>
  internal class IBarcodeSymbolInternal : IBarcodeSymbol, IDisposable {
    /// <summary>
    /// Copies the native struct into newly allocated unmanaged memory of the same size and returns
    /// that address, so the pointer constructor wraps a copy rather than the caller's stack value.
    /// </summary>
    private static unsafe void* __CopyValue(__Internal native) {
      var ret = Marshal.AllocHGlobal(sizeof(__Internal));
      *((__Internal*) ret) = native;
      return ret.ToPointer();
    }

    /// <summary>
    /// Builds the wrapper over that unmanaged copy, marks the instance as owned and registers it in
    /// the native-to-managed map under the copy's address, so later lookups of that address return
    /// this object.
    /// </summary>
    internal unsafe IBarcodeSymbolInternal(__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables) {
      __ownsNativeInstance = true;
      IBarcodeSymbol.NativeToManagedMap[__Instance] = this;
    }

    /// <summary>
    /// Wraps an existing native object without copying it; the first pointer-sized word at that
    /// address is read as its vtable pointer and kept, and every method below indexes into this
    /// saved table.
    /// </summary>
    internal unsafe IBarcodeSymbolInternal(void* native, bool skipVTables = false)
        : base(null, false) {
      __PointerAdjustment = 0;
      __Instance = new IntPtr(native);
      __OriginalVTables = new void*[] {*(void**) ((IntPtr) native)};
    }

    public override unsafe IEngine GetApplication() {
      IEngine __ret = null;
      // Slot offsets count 8-byte entries, so slot 7 lies 56 bytes into the vtable; the output
      // pointer starts as zero because __ret is still null, and a zero pointer after the call
      // yields null instead of a wrapper.
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7*8);
      var __d = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_IntPtr));
      var __ptr0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
      var __ptrptr0 = new IntPtr(&__ptr0);
      var __result0 = __d(__Instance + __PointerAdjustment, __ptrptr0);
      Marshal.ThrowExceptionForHR(__result0);
      __ret = __ptr0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr0);
      return __ret;
    }

    public override unsafe string GetCharacter() {
      var character = "";
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8*8);
      var __d = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_charPtrPtr));
      var __result0 = __d(__Instance + __PointerAdjustment, ref character);
      Marshal.ThrowExceptionForHR(__result0);
      return character;
    }

    public override unsafe int GetLeft() {
      var left = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      // The native method gets the local's address and writes the coordinate there; a failing
      // HRESULT throws before the zero initial value could be returned.
      int* __ptr0 = &left;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return left;
    }

    public override unsafe int GetTop() {
      var top = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      int* __ptr0 = &top;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return top;
    }

    public override unsafe int GetRight() {
      var right = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      int* __ptr0 = &right;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return right;
    }

    public override unsafe int GetBottom() {
      var bottom = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      int* __ptr0 = &bottom;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return bottom;
    }

    public override unsafe int GetCharConfidence() {
      var charConfidence = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      int* __ptr0 = &charConfidence;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return charConfidence;
    }

    public override unsafe bool GetIsBinaryData() {
      // The three flag getters at slots 14, 15 and 16 differ only in slot; each local starts false
      // and receives what the native call writes through the reference.
      var isBinaryData = false;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 14*8);
      var __d = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_boolPtr));
      var __result0 = __d(__Instance + __PointerAdjustment, ref isBinaryData);
      Marshal.ThrowExceptionForHR(__result0);
      return isBinaryData;
    }

    public override unsafe bool GetIsStartStopSymbol() {
      var isStartStopSymbol = false;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 15*8);
      var __d = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_boolPtr));
      var __result0 = __d(__Instance + __PointerAdjustment, ref isStartStopSymbol);
      Marshal.ThrowExceptionForHR(__result0);
      return isStartStopSymbol;
    }

    public override unsafe bool GetIsBinaryZero() {
      var isBinaryZero = false;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16*8);
      var __d = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_boolPtr));
      var __result0 = __d(__Instance + __PointerAdjustment, ref isBinaryZero);
      Marshal.ThrowExceptionForHR(__result0);
      return isBinaryZero;
    }

    /// <summary>
    /// Slots 1 and 2 hold the reference-count methods; their returned count comes straight from
    /// native code and is never passed to ThrowExceptionForHR.
    /// </summary>
    public virtual unsafe uint AddRef() {
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1*8);
      var __d = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_uint_IntPtr));
      var __ret = __d(__Instance);
      return __ret;
    }

    public virtual unsafe uint Release() {
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2*8);
      var __d = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_uint_IntPtr));
      var __ret = __d(__Instance);
      return __ret;
    }

    public override void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private bool __released;

    /// <summary>
    /// Releases one native reference the first time it runs, then lets the base class finish; Dispose
    /// suppresses finalization so an explicitly disposed wrapper is not released again by the
    /// finalizer.
    /// </summary>
    public override void Dispose(bool disposing) {
      if (__released) return;
      __released = true;
      Release();
      base.Dispose(disposing);
    }

    ~IBarcodeSymbolInternal() {
      Dispose(false);
    }
  }
}
