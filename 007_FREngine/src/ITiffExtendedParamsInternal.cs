/*
 * Lets managed code read and change a native TIFF output settings object: whether to write a
 * single strip and the JPEG quality used inside TIFF. It can also copy settings from another
 * object and save or restore them through a file or a memory handle. Every method takes a native
 * function from the method table saved by the constructor at a fixed byte offset, calls it on the
 * object and throws on a failing HRESULT. Dispose and the finalizer share one path that calls
 * Release and then the base cleanup.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine;
internal unsafe class ITiffExtendedParamsInternal : TiffExtendedParams, IDisposable
{
    /// <summary>
    /// Gives the wrapper its own unmanaged copy of the struct, sized with sizeof, so the caller's
    /// value can go out of scope.
    /// </summary>
    private static unsafe void* __CopyValue(ITiffExtendedParams.__Internal native)
    {
        var ptr = Marshal.AllocHGlobal(sizeof(ITiffExtendedParams.__Internal));
        *((ITiffExtendedParams.__Internal*) ptr) = native;
        return ptr.ToPointer();
    }

    internal unsafe ITiffExtendedParamsInternal(global::FREngine.ITiffExtendedParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        // Marks the copied memory as owned by this wrapper and maps its address back to the
        // wrapper for later lookups.
        __ownsNativeInstance = true;
        ITiffExtendedParams.NativeToManagedMap[__Instance] = (ITiffExtendedParams) this;
    }

    internal unsafe ITiffExtendedParamsInternal(void* native, bool skipVTables = false) : base(null)
    {
        __PointerAdjustment = 0;
        __Instance = new global::System.IntPtr(native);
        // Saves the method table pointer from the object's first word; every call below indexes
        // this saved pointer.
        __OriginalVTables = new void*[] { (void*) *(void**) (__Instance) };
    }

    public override unsafe global::FREngine.IEngine GetApplication()
    {
        global::FREngine.IEngine __ret = default(global::FREngine.IEngine);
        // Each native method sits at a fixed position, 8 bytes per entry, so these offsets must
        // follow the native interface's method order.
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 56);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe bool GetWriteSingleStrip()
    {
        int __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 64);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        // Any nonzero int reads as true, so a native 1 or -1 both give true.
        return __ret != 0;
    }

    public override unsafe void PutWriteSingleStrip(bool Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 72);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, bool, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe int GetJpegQuality()
    {
        int __ret = default;
        // The native method writes the quality into __ret, which is returned only after
        // ThrowExceptionForHR has found no failure code.
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 80);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        return __ret;
    }

    public override unsafe void PutJpegQuality(int Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 88);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void CopyFrom(global::FREngine.TiffExtendedParams From)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 96);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr, int>) new global::System.IntPtr(__slot);
        // A null source is passed as a zero pointer and handled by the native method.
        var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
        var __ret = __fn(__Instance + __PointerAdjustment, __arg0);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void SaveToFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 104);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, char*, int>) new global::System.IntPtr(__slot);
        fixed (char* __path = Path)
        {
            var __ret = __fn(__Instance + __PointerAdjustment, __path);
            Marshal.ThrowExceptionForHR(__ret);
        }
    }

    public override unsafe void LoadFromFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 112);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, char*, int>) new global::System.IntPtr(__slot);
        // Fixing the string pins it and passes its zero-terminated UTF-16 characters; a null Path
        // becomes a null pointer.
        fixed (char* __path = Path)
        {
            var __ret = __fn(__Instance + __PointerAdjustment, __path);
            Marshal.ThrowExceptionForHR(__ret);
        }
    }

    public override unsafe global::FREngine.IHandle SaveToMemory()
    {
        global::FREngine.IHandle __ret = default(global::FREngine.IHandle);
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 120);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        // A zero result becomes null; any other pointer is wrapped through
        // IHandle.__CreateInstance.
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe void LoadFromMemory(long HGlobal)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 128);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, long, int>) new global::System.IntPtr(__slot);
        // The handle value is passed on unchanged as a 64-bit integer.
        var __ret = __fn(__Instance + __PointerAdjustment, HGlobal);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public virtual unsafe uint AddRef()
    {
        // AddRef and Release use the second and third table entries, skip the pointer adjustment
        // and return the new reference count.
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
        // Finalization is suppressed so that Release is not called again from the finalizer.
        GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
        // The native Release comes first, before base cleanup runs.
        if (!__released)
        {
            __released = true;
            Release();
        }
        base.Dispose(disposing);
    }

    ~ITiffExtendedParamsInternal()
    {
        // Finalization also releases the native reference when Dispose was never called.
        Dispose(disposing: false);
    }
}
