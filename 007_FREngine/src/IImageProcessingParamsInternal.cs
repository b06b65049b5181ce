/*
 * Lets managed code read and change a native image-preprocessing settings object: mirroring,
 * inversion, a three-state inversion mode and rotation. It can also copy these settings from
 * another object and save or load them through a file or memory. Each call takes a function
 * pointer from the native object's method table at a fixed byte offset, calls it on the object and
 * turns a failing HRESULT into an exception. The table pointer is saved once by the constructor,
 * and disposal or finalization gives up one native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine;
internal unsafe class IImageProcessingParamsInternal : ImageProcessingParams, IDisposable
{
    /// <summary>
    /// Copies the struct by value into newly allocated unmanaged memory of exactly its size and
    /// returns that address, so the wrapper points at its own copy and not at the caller's value.
    /// </summary>
    private static unsafe void* __CopyValue(IImageProcessingParams.__Internal native)
    {
        var ptr = Marshal.AllocHGlobal(sizeof(IImageProcessingParams.__Internal));
        *((IImageProcessingParams.__Internal*) ptr) = native;
        return ptr.ToPointer();
    }

    internal unsafe IImageProcessingParamsInternal(global::FREngine.IImageProcessingParams.__Internal native, bool skipVTables = false)
        : this(__CopyValue(native), skipVTables)
    {
        // The memory came from __CopyValue, so this wrapper owns it; the map entry keyed by
        // __Instance lets a later lookup of the same native address return this wrapper.
        __ownsNativeInstance = true;
        IImageProcessingParams.NativeToManagedMap[__Instance] = (IImageProcessingParams) this;
    }

    /// <summary>
    /// Wraps an existing native object without copying it or taking ownership; the pointer must
    /// address a live object whose first pointer-sized word is its method table.
    /// </summary>
    internal unsafe IImageProcessingParamsInternal(void* native, bool skipVTables = false) : base(null)
    {
        __PointerAdjustment = 0;
        __Instance = new global::System.IntPtr(native);
        // The table is read only here, and every later call indexes this saved copy.
        __OriginalVTables = new void*[] { (void*) *(void**) (__Instance) };
    }

    public override unsafe global::FREngine.IEngine GetApplication()
    {
        global::FREngine.IEngine __ret = default(global::FREngine.IEngine);
        // Table entries are pointer-sized and 8 bytes apart, so each offset selects one native
        // method by position and must match the native interface's method order.
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 56);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        // The native method writes through the out pointer and returns an HRESULT;
        // ThrowExceptionForHR throws only for a failure code, so __ptrRet is used only after
        // success.
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        // A zero pointer comes back as null; any other pointer is wrapped by
        // IEngine.__CreateInstance.
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe bool GetMirrorImage()
    {
        int __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 64);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        // The native side fills an int and any nonzero value maps to true, so 1 and -1 both read
        // as true.
        return __ret != 0;
    }

    public override unsafe void PutMirrorImage(bool Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 72);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, bool, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe bool GetInvertImage()
    {
        int __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 80);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, int*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        return __ret != 0;
    }

    public override unsafe void PutInvertImage(bool Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 88);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, bool, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe global::FREngine.RotationTypeEnum GetRotationType()
    {
        global::FREngine.RotationTypeEnum __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 96);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::FREngine.RotationTypeEnum*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        return __ret;
    }

    public override unsafe void PutRotationType(global::FREngine.RotationTypeEnum Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 104);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::FREngine.RotationTypeEnum, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void CopyFrom(global::FREngine.ImageProcessingParams From)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 112);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr, int>) new global::System.IntPtr(__slot);
        // A null From is sent as a zero pointer, which leaves the native method to handle it.
        var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
        var __ret = __fn(__Instance + __PointerAdjustment, __arg0);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe void SaveToFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 120);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, char*, int>) new global::System.IntPtr(__slot);
        // Pinning stops the garbage collector from moving the string during the call and passes a
        // pointer to its zero-terminated UTF-16 characters; a null Path gives a null pointer.
        fixed (char* __path = Path)
        {
            var __ret = __fn(__Instance + __PointerAdjustment, __path);
            Marshal.ThrowExceptionForHR(__ret);
        }
    }

    public override unsafe void LoadFromFile(string Path)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 128);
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
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 136);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::System.IntPtr*, int>) new global::System.IntPtr(__slot);
        global::System.IntPtr __ptrRet = global::System.IntPtr.Zero;
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ptrRet);
        Marshal.ThrowExceptionForHR(__ret0);
        __ret = __ptrRet == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__ptrRet, false);
        return __ret;
    }

    public override unsafe void LoadFromMemory(long HGlobal)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 144);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, long, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, HGlobal);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public override unsafe global::FREngine.ThreeStatePropertyValueEnum GetInvertImageMode()
    {
        global::FREngine.ThreeStatePropertyValueEnum __ret = default;
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 152);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::FREngine.ThreeStatePropertyValueEnum*, int>) new global::System.IntPtr(__slot);
        var __ret0 = __fn(__Instance + __PointerAdjustment, &__ret);
        Marshal.ThrowExceptionForHR(__ret0);
        return __ret;
    }

    public override unsafe void PutInvertImageMode(global::FREngine.ThreeStatePropertyValueEnum Value)
    {
        var __slot = *(void**) ((nint) __OriginalVTables[0] + 160);
        var __fn = (delegate* unmanaged[Thiscall]<global::System.IntPtr, global::FREngine.ThreeStatePropertyValueEnum, int>) new global::System.IntPtr(__slot);
        var __ret = __fn(__Instance + __PointerAdjustment, Value);
        Marshal.ThrowExceptionForHR(__ret);
    }

    public virtual unsafe uint AddRef()
    {
        // Offsets 8 and 16 are the second and third table entries, which COM uses for AddRef and
        // Release; these calls skip the pointer adjustment and return the new count instead of an
        // HRESULT.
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
        // Without this, the finalizer would call Release a second time after an explicit Dispose.
        GC.SuppressFinalize(this);
    }

    private bool __released;

    public override void Dispose(bool disposing)
    {
        // Release runs before the base cleanup, while __Instance and the saved table are still in
        // place.
        if (!__released)
        {
            __released = true;
            Release();
        }
        base.Dispose(disposing);
    }

    ~IImageProcessingParamsInternal()
    {
        // The finalizer still calls Release, so a wrapper that is never disposed gives up its
        // native reference when it is collected.
        Dispose(disposing: false);
    }
}
