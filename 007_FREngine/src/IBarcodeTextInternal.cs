/*
 * Wraps a native collection of barcode symbols, the characters of one recognized barcode, and
 * exposes a count, two indexed accessors, an enumerator and the owning engine. Each call reads a
 * function pointer from the vtable saved at construction and invokes it with the native instance
 * and an output location. It throws on a failing HRESULT and wraps any returned pointer in a
 * managed object. Returned symbols are built through IBarcodeSymbol.__CreateInstance, and
 * reference counting and disposal mirror the symbol wrapper, ending in Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

// ReSharper disable once CheckNamespace
namespace FREngine {
  /// <summary>Internal implementation class of IBarcodeText.</summary>
  internal class IBarcodeTextInternal : IBarcodeText, IDisposable {
    private static unsafe void* __CopyValue(__Internal native) {
      var ret = Marshal.AllocHGlobal(sizeof(__Internal));
      *((__Internal*) ret) = native;
      return ret.ToPointer();
    }

    internal unsafe IBarcodeTextInternal(__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables) {
      // Marks the unmanaged copy as owned and registers this wrapper in IEnumerable's
      // native-to-managed map under that copy's address.
      __ownsNativeInstance = true;
      IEnumerable.NativeToManagedMap[__Instance] = this;
    }

    internal unsafe IBarcodeTextInternal(void* native, bool skipVTables = false)
        : base(null, false) {
      __PointerAdjustment = 0;
      __Instance = new IntPtr(native);
      __OriginalVTables = new void*[] {*(void**) ((IntPtr) native)};
    }

    /// <summary>
    /// Index is passed through unchecked, so any range rule belongs to the native method and shows
    /// up as an exception when it returns a failing HRESULT; a zero pointer back becomes null.
    /// </summary>
    public override unsafe IBarcodeSymbol GetElement(int Index) {
      IBarcodeSymbol __ret = null;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8*8);
      var __d = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_int_IntPtr));
      var __ptr0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
      var __ptrptr0 = new IntPtr(&__ptr0);
      var __result0 = __d(__Instance + __PointerAdjustment, Index, __ptrptr0);
      Marshal.ThrowExceptionForHR(__result0);
      __ret = __ptr0 == IntPtr.Zero ? null : IBarcodeSymbol.__CreateInstance(__ptr0);
      return __ret;
    }

    public override unsafe IEngine GetApplication() {
      IEngine __ret = null;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9*8);
      var __d = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_IntPtr));
      var __ptr0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
      var __ptrptr0 = new IntPtr(&__ptr0);
      var __result0 = __d(__Instance + __PointerAdjustment, __ptrptr0);
      Marshal.ThrowExceptionForHR(__result0);
      __ret = __ptr0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__ptr0);
      return __ret;
    }

    public override unsafe int GetCount() {
      // The count comes back through the local's address, so a failed call throws before the zero
      // initial value could be returned.
      var count = 0;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10*8);
      var __d = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_intPtr));
      int* __ptr0 = &count;
      var __result0 = __d(__Instance + __PointerAdjustment, __ptr0);
      Marshal.ThrowExceptionForHR(__result0);
      return count;
    }

    /// <summary>
    /// Same shape as GetElement but at slot 11, so the two accessors are separate native entry
    /// points taking the same argument.
    /// </summary>
    public override unsafe IBarcodeSymbol Item(int Index) {
      IBarcodeSymbol __ret = null;
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11*8);
      var __d = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_int_IntPtr));
      var __ptr0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
      var __ptrptr0 = new IntPtr(&__ptr0);
      var __result0 = __d(__Instance + __PointerAdjustment, Index, __ptrptr0);
      Marshal.ThrowExceptionForHR(__result0);
      __ret = __ptr0 == IntPtr.Zero ? null : IBarcodeSymbol.__CreateInstance(__ptr0);
      return __ret;
    }

    public override unsafe IEnumerator GetEnumerator() {
      IEnumerator __ret = null;
      // The enumerator sits in slot 7, before the indexed accessors; unlike the other calls the
      // instance is passed without __PointerAdjustment, which the constructor sets to zero.
      var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7*8);
      var __d = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof (Delegates.Func_int_IntPtr_IntPtr));
      var __ptr0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
      var __ptrptr0 = new IntPtr(&__ptr0);
      var __result0 = __d(__Instance, __ptrptr0);
      Marshal.ThrowExceptionForHR(__result0);
      // After wrapping, the next lines tag the enumerator, through a cast to IEnumeratorInternal,
      // with IBarcodeSymbol as its element type and a zero UnknownOffset.
      __ret = __ptr0 == IntPtr.Zero ? null : IEnumerator.__CreateInstance(__ptr0);
      ((IEnumeratorInternal) __ret).CollectionElementType = typeof (IBarcodeSymbol);
      ((IEnumeratorInternal) __ret).UnknownOffset = 0;
      return __ret;
    }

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
    /// Drops one native reference and then runs the base cleanup; the finalizer reaches here with
    /// disposing false when Dispose was never called.
    /// </summary>
    public override void Dispose(bool disposing) {
      if (!__released) {
        __released = true;
        Release();
      }
      base.Dispose(disposing);
    }

    ~IBarcodeTextInternal() {
      Dispose(false);
    }
  }
}
