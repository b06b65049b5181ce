/*
 * Lets managed code read and write the quality setting of a native JPEG output settings object. It
 * can also copy the settings from another such object and save or load them through a file or a
 * memory handle. Every method looks up a native function in the method table saved by the
 * constructor, calls it on the wrapped object and raises an exception for a failing HRESULT.
 * Dispose and the finalizer each call Release once to drop the wrapper's native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine;
internal unsafe class IJpegExtendedParamsInternal : JpegExtendedParams, IDisposable
{
    /// <summary>
    /// Allocates unmanaged memory sized to the struct and copies the value into it, which gives the
    /// wrapper an address of its own.
    /// </summary>
    private static unsafe void* __CopyValue(IJpegExtendedParams.__Internal native)
    {
        var ptr = Marshal.AllocHGlobal(sizeof(IJpegExtendedParams.__Internal));
        *((IJpegExtendedParams.__Internal*) ptr) = native;
        return ptr.ToPointer();
    }

    internal unsafe IJpegExtendedParamsInternal(global::FREngine.IJpegExtendedParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        __ownsNativeInstance = true;
        // Registering under __Instance makes later lookups of this native address return this
        // wrapper, which owns the copied memory.
        IJpegExtendedParams.NativeToManagedMap[__Instance] = (IJpegExtendedParams) this;
    }

    internal unsafe IJpegExtendedParamsInternal(void* native, bool skipVTables = false) : base(null)
    {
        __PointerAdjustment = 0;
        __Instance = new global::System.IntPtr(native);
        // The object's first word is its method table pointer; the methods below depend on this
        // being set before they are called.
        __OriginalVTables = new void*[] { (void*) *(void**) (__Instance) };
    }

    public override unsafe global::FREngine.IEngine GetApplication()
    {
        global::FREngine.IEngine __ret = default(global::FREngine.IEngine);
        // The offsets rise by 8 per method, one pointer-sized entry each, and must match the order
        // of the native interface.
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 56);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe void CopyFrom(global::FREngine.JpegExtendedParams From)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 64);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr, int>) new global::System.IntPtr(__slot);
        // Null is passed as a zero pointer; otherwise the source wrapper's __Instance is passed
        // without its own pointer adjustment.
        var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
        var __ret = __fn(__Instance + __PointerAdjustment, __arg0);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void SaveToFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 72);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, char*, int>) new global::System.IntPtr(__slot);
        // The string stays pinned only for the duration of the native call, so the native side
        // must not keep the pointer.
        fixed (char* __path = Path)
        {
            var __ret = __fn(__Instance + __PointerAdjustment, __path);
            Marshal.ThrowExceptionForHR(__ret);
        }
    }

    public override unsafe void LoadFromFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 80);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, char*, int>) new global::System.IntPtr(__slot);
        fixed (char* __path = Path)
        {
            var __ret = __fn(__Instance + __PointerAdjustment, __path);
            Marshal.ThrowExceptionForHR(__ret);
        }
    }

    public override unsafe global::FREngine.IHandle SaveToMemory()
    {
        global::FREngine.IHandle __ret = default(global::FREngine.IHandle);
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 88);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        // A zero handle pointer is returned as null rather than wrapped.
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe void LoadFromMemory(long HGlobal)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 96);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, long, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, HGlobal);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe int GetQuality()
    {
        int __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 104);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int*, int>) new global::System.IntPtr(__slot);
        // The value is returned exactly as the native object reports it; this wrapper checks no
        // range.
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        return __ret;
    }

    public override unsafe void PutQuality(int Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 112);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public virtual unsafe uint AddRef()
    {
        // AddRef and Release return the native count rather than an HRESULT, so neither one
        // throws.
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 8);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, uint>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance);
        return __ret;
    }

    public virtual unsafe uint Release()
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 16);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, uint>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance);
        return __ret;
    }

    public override void Dispose()
    {
        Dispose(disposing: true);
        // Suppressing finalization keeps the finalizer from releasing the same reference a second
        // time.
        GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
        // Release is called before the base disposal so the saved method table is still usable.
        if (!__released)
        {
            __released = true;
            Release();
        }
        base.Dispose(disposing);
    }

    ~IJpegExtendedParamsInternal()
    {
        // A wrapper that is never disposed still releases its reference here.
        Dispose(disposing: false);
    }
}
