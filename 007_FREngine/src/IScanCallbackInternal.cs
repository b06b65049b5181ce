/*
 * Wraps a native scanning-callback object for managed callers. Each method reads a function
 * pointer from the native function table captured at construction, turns it into a delegate and
 * calls it with the native instance pointer. The three notification calls raise failure codes as
 * exceptions, while AddRef and Release return the count they get back. Disposal, explicit or by
 * finalizer, calls Release before base disposal.
 */
using System;

namespace FREngine
{
internal class IScanCallbackInternal : IScanCallback, IDisposable
{
    /// <summary>
    /// Copies the struct by value into a fresh unmanaged block of exactly its size and returns that
    /// block's address, so the wrapper points at memory it allocated rather than at the caller's
    /// copy.
    /// </summary>
    private static unsafe void* __CopyValue(IScanCallback.__Internal native)
    {
    var ret = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IScanCallback.__Internal));
        *((global::FREngine.IScanCallback.__Internal*) ret) = native;
        return ret.ToPointer();
    }
    internal unsafe IScanCallbackInternal(IScanCallback.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        // Because the copy was allocated here, the instance is marked as owning it and is
        // registered in the shared native-to-managed map under its pointer.
        __ownsNativeInstance = true;
        IScanCallback.NativeToManagedMap[__Instance] = this;
    }

    internal unsafe IScanCallbackInternal(void* native, bool skipVTables = false) : base((void*) null, false)
    {
        __PointerAdjustment = 0;
        __Instance = new System.IntPtr(native);
        // The object's first pointer-sized word is its function table address; it is read once and
        // every call below indexes into it.
        __OriginalVTables = new void*[] { (void*)(*(System.IntPtr*) ((long) __Instance + 0x0)) };
    }
    public override unsafe void OnImageScanned(string SourceName, string path, ref bool Cancel)
    {
        // Byte offsets step by eight per entry (AddRef 8, Release 16, this 24, OnScanComplete 32,
        // OnError 40); Cancel is passed by reference so the native side can set it.
        var __ptr = (void*)(*(System.IntPtr*) ((long) __OriginalVTables[0] + 24));
        var __target = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_boolPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__ptr), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr_boolPtr));
        var __ret = __target(__Instance + __PointerAdjustment, SourceName, path, ref Cancel);
        // A negative code throws; zero or positive returns normally.
        global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void OnError(string SourceName, string Message)
    {
        var __ptr = (void*)(*(System.IntPtr*) ((long) __OriginalVTables[0] + 40));
        var __target = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__ptr), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr));
        var __ret = __target(__Instance + __PointerAdjustment, SourceName, Message);
        global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
    }

    public virtual unsafe uint AddRef()
    {
        var __ptr = (void*)(*(System.IntPtr*) ((long) __OriginalVTables[0] + 8));
        var __target = (global::FREngine.Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__ptr), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
        // Unlike the notification calls, AddRef and Release pass the instance without the pointer
        // adjustment.
        var __ret = __target(__Instance);
        return __ret;
    }

    public override unsafe void OnScanComplete()
    {
        var __ptr = (void*)(*(System.IntPtr*) ((long) __OriginalVTables[0] + 32));
        var __target = (global::FREngine.Delegates.Func_int_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__ptr), typeof(global::FREngine.Delegates.Func_int_IntPtr));
        var __ret = __target(__Instance + __PointerAdjustment);
        global::System.Runtime.InteropServices.Marshal.ThrowExceptionForHR(__ret);
    }

    public virtual unsafe uint Release()
    {
        var __ptr = (void*)(*(System.IntPtr*) ((long) __OriginalVTables[0] + 16));
        var __target = (global::FREngine.Delegates.Func_uint_IntPtr) global::System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__ptr), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
        var __ret = __target(__Instance);
        return __ret;
    }

    public override void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
        // Runs on both the explicit and finalizer paths, before the base class disposes.
        if (!__released)
        {
            __released = true;
            Release();
        }
        base.Dispose(disposing);
    }

    ~IScanCallbackInternal()
    {
        Dispose(disposing: false);
    }
}
}
