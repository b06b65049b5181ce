/*
 * Wraps a native image-modification object behind a COM-style interface pointer. Through it,
 * managed code can set a stretch ratio, and add or clear clip, invert, paint and black- or
 * white-pixel replacement regions. It can also copy settings from another modification and save or
 * load them through a file or memory. Each call takes a function pointer from a fixed slot in the
 * function table cached at construction, turns it into a delegate and calls it with the instance
 * pointer. A nonzero result goes to Marshal.ThrowExceptionForHR. Disposal or finalization gives up
 * one native reference through Release.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>The Image Modification object describes modifications to be made to an image after importing it.
    /// It can be used to change the image resolution (stretch ratio), clip or invert regions, paint regions of color on the image,
    /// or replace black or white pixels in regions of the image. The same modification can be reused to modify any number of
    /// images without the need to provide the same parameters multiple times.</summary>
    internal unsafe class IImageModificationInternal : FREngine.IImageModification, IDisposable
    {
        /// <summary>
        /// Copies the by-value native struct into a block from Marshal.AllocHGlobal, sized with
        /// sizeof of that struct, so the wrapper gets a stable unmanaged address to point at
        /// instead of a stack value that disappears when the caller returns.
        /// </summary>
        private static void *__CopyValue(IImageModification.__Internal native)
        {
            var ret = (IImageModification.__Internal *) Marshal.AllocHGlobal(sizeof(IImageModification.__Internal));
            *ret = native;
            return ret;
        }
        
        /// <summary>
        /// Chains to the pointer constructor with the freshly copied address, then marks that
        /// memory as owned by this wrapper and registers it in NativeToManagedMap, so later lookups
        /// of the same native address find this object.
        /// </summary>
        internal IImageModificationInternal(IImageModification.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing native pointer without taking ownership of its memory. The first
        /// pointer-sized word at the instance is the function table pointer. It is read once here,
        /// and every method indexes into this snapshot, so the native object must stay alive for as
        /// long as the wrapper is used.
        /// </summary>
        internal IImageModificationInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[]{*((void **) (__Instance + 0))};
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            // Slot numbers, not the order of methods in this class, decide which native function
            // runs. Slots 1 and 2 are AddRef and Release further down, and this wrapper's own
            // functions start at slot 7.
            var __ptr = ((void **)__OriginalVTables[0])[7];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The address of the local __ret serves as the out parameter. It starts as zero, so a
            // successful call that writes nothing yields null below.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // ThrowExceptionForHR throws only for failure codes, which are negative. A positive
            // success code such as 1 passes this check without an exception.
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            // A nonzero interface pointer is wrapped through IEngine.__CreateInstance, so the
            // caller gets a managed engine object or null.
            return __ret == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe double GetStretchRatio()
        {
            var __ret = new double();
            // The getter and setter for the ratio use adjacent slots 8 and 9.
            var __ptr = ((void **)__OriginalVTables[0])[8];
            var ___ptr = (Delegates.Func_int_IntPtr_doublePtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_doublePtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, &__ret);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            return __ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void PutStretchRatio(double Value)
        {
            var __ptr = ((void **)__OriginalVTables[0])[9];
            var ___ptr = (Delegates.Func_int_IntPtr_double) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_double));
            // No range check is made here. Any double, including zero or a negative value, reaches
            // the native function, and only a failure code from it raises an exception.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, Value);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void AddClipRegion(FREngine.IRegion Region)
        {
            // Each region list has a Clear at an even slot and its Add at the next odd slot: clip
            // 10/11, invert 12/13, paint 14/15, black pixels 16/17, white pixels 18/19.
            var __ptr = ((void **)__OriginalVTables[0])[11];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null Region is not rejected in managed code. It is sent as a zero pointer, and
            // whether that is accepted is decided by the native function's result code.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Region, null) ? IntPtr.Zero : Region.__Instance);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void AddInvertRegion(FREngine.IRegion Region)
        {
            var __ptr = ((void **)__OriginalVTables[0])[13];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Region, null) ? IntPtr.Zero : Region.__Instance);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void AddPaintRegion(FREngine.IRegion Region, int Color)
        {
            var __ptr = ((void **)__OriginalVTables[0])[15];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_int));
            // Color goes across as a plain int with no conversion or validation, alongside the
            // region pointer.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Region, null) ? IntPtr.Zero : Region.__Instance, Color);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void AddReplaceBlackPixelsRegion(FREngine.IRegion Region, int Color, int StrokesExpansion = default(int))
        {
            var __ptr = ((void **)__OriginalVTables[0])[17];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_int_int));
            // When StrokesExpansion is omitted, default(int) sends 0 to the native function.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Region, null) ? IntPtr.Zero : Region.__Instance, Color, StrokesExpansion);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void AddReplaceWhitePixelsRegion(FREngine.IRegion Region, int Color, int StrokesExpansion = default(int))
        {
            var __ptr = ((void **)__OriginalVTables[0])[19];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr_int_int));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(Region, null) ? IntPtr.Zero : Region.__Instance, Color, StrokesExpansion);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void CopyFrom(FREngine.IImageModification From)
        {
            var __ptr = ((void **)__OriginalVTables[0])[20];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Only From's instance pointer is passed. A null From becomes a zero pointer rather
            // than a managed exception.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void SaveToFile(string Path)
        {
            var __ptr = ((void **)__OriginalVTables[0])[21];
            var ___ptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Path is handed to the delegate as a managed string. Its conversion to a native
            // character buffer is done by the marshaller according to the delegate's declaration.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, Path);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void LoadFromFile(string Path)
        {
            var __ptr = ((void **)__OriginalVTables[0])[22];
            var ___ptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, Path);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe FREngine.IHandle SaveToMemory()
        {
            var __ret = IntPtr.Zero;
            var __ptr = ((void **)__OriginalVTables[0])[23];
            var ___ptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
            // Returns null when the native side leaves the handle pointer at zero; otherwise the
            // pointer is wrapped with IHandle.__CreateInstance.
            return __ret == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __ptr = ((void **)__OriginalVTables[0])[24];
            var ___ptr = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr_long));
            // HGlobal is a 64-bit integer passed through unchanged, so a memory handle from a
            // 64-bit process fits without truncation.
            var ____ret = ___ptr(__Instance + __PointerAdjustment, HGlobal);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public virtual unsafe uint AddRef()
        {
            var __ptr = ((void **)__OriginalVTables[0])[1];
            var ___ptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr));
            // The result of AddRef is the new reference count, not a status code, so it is
            // returned as is instead of going through ThrowExceptionForHR. __PointerAdjustment is
            // left out here, but the constructor sets it to 0, so the address is the same.
            var ____ret = ___ptr(__Instance);
            return ____ret;
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ClearClipRegions()
        {
            var __ptr = ((void **)__OriginalVTables[0])[10];
            var ___ptr = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr));
            // Takes only the instance pointer. The Clear methods for the other region lists follow
            // the same pattern at their own slots.
            var ____ret = ___ptr(__Instance + __PointerAdjustment);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ClearInvertRegions()
        {
            var __ptr = ((void **)__OriginalVTables[0])[12];
            var ___ptr = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ClearPaintRegions()
        {
            var __ptr = ((void **)__OriginalVTables[0])[14];
            var ___ptr = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ClearReplaceBlackPixelsRegions()
        {
            var __ptr = ((void **)__OriginalVTables[0])[16];
            var ___ptr = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public override unsafe void ClearReplaceWhitePixelsRegions()
        {
            var __ptr = ((void **)__OriginalVTables[0])[18];
            var ___ptr = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_int_IntPtr));
            var ____ret = ___ptr(__Instance + __PointerAdjustment);
            if (____ret != 0) Marshal.ThrowExceptionForHR(____ret);
        }
        
        [SuppressUnmanagedCodeSecurity]
        public virtual unsafe uint Release()
        {
            var __ptr = ((void **)__OriginalVTables[0])[2];
            var ___ptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ptr), typeof(Delegates.Func_uint_IntPtr));
            var ____ret = ___ptr(__Instance);
            return ____ret;
        }
        
        public override void Dispose()
        {
            // GC.SuppressFinalize after disposing stops the finalizer, so the Release inside
            // Dispose(false) does not run again after an explicit Dispose.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        private bool __released;
        
        public override void Dispose(bool disposing)
        {
            // Release runs on both the explicit and the finalizer path, so each disposed wrapper
            // gives up one native reference before the base class does its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        ~IImageModificationInternal()
        {
            // Reached only when Dispose was never called, and it still releases the native
            // reference.
            Dispose(disposing: false);
        }
    }
}
