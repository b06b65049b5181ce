/*
 * Wraps a native COM-layout picture-block object so managed callers can read and change it through
 * ordinary virtual methods. Each method reads a function pointer from the object's vtable at a
 * fixed slot index times 8 bytes. It turns that pointer into a delegate with
 * Marshal.GetDelegateForFunctionPointer, calls it with the native instance pointer, and turns a
 * failing HRESULT into an exception. Object results come back through an out pointer and are
 * wrapped by the target type's __CreateInstance, or become null when the pointer is zero. A
 * constructor must run first, because every call depends on the vtable it captures, and both
 * disposal and finalization end in Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Every override here calls straight into native code and keeps no managed copy of the block's
    /// state, so each getter reflects the native object at the moment of the call.
    /// </summary>
    internal unsafe class IRasterPictureBlockInternal : global::FREngine.IRasterPictureBlock, global::System.IDisposable
    {
        // Allocates unmanaged memory and copies the struct there.
        private static void* __CopyValue(global::FREngine.IRasterPictureBlock.__Internal native)
        {
            // The allocation is sized to the __Internal struct and filled by a plain pointer
            // store; the returned pointer is the address the void* constructor then wraps.
            var __mem = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.IRasterPictureBlock.__Internal));
            *((global::FREngine.IRasterPictureBlock.__Internal*) __mem) = native;
            return __mem.ToPointer();
        }

        /// <summary>
        /// Used when the caller holds a struct value instead of a native pointer: the value is
        /// copied into newly allocated unmanaged memory, the wrapper is marked as owning it, and it
        /// is registered in NativeToManagedMap so that address maps back to this object.
        /// </summary>
        internal IRasterPictureBlockInternal(global::FREngine.IRasterPictureBlock.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IRasterPictureBlockInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With the adjustment fixed at zero, __Instance + __PointerAdjustment and plain
            // __Instance are the same address, so methods that pass either form reach the same
            // native object.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a COM-layout object is its vtable pointer; storing
            // it in __OriginalVTables[0] is what lets every method below find its function by slot
            // index.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.ImageColorTypeEnum GetColorType()
        {
            // The enum lives on the stack and its address is handed to the native call, which
            // writes the colour type into it; the value is returned only after the HRESULT check
            // passes.
            var __ptrValue = default(global::FREngine.ImageColorTypeEnum);
            var __ptr = (global::FREngine.ImageColorTypeEnum*)&__ptrValue;
            // Slot 30 sits 30 * 8 = 240 bytes into the vtable, 8 being the size of a function
            // pointer in a 64-bit process; this wrapper's own methods use slots 30 to 33, after
            // the shared block methods at slots 7 to 29.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 30 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnumPtr)))(__Instance + __PointerAdjustment, __ptr);
            // ThrowExceptionForHR does nothing for success codes and throws the matching exception
            // for failure codes, so a failed call never returns the stack default.
            Marshal.ThrowExceptionForHR(___retval);
            return __ptrValue;
        }

        public override void PutColorType(global::FREngine.ImageColorTypeEnum Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 31 * 8);
            // The enum goes by value as the second argument; if the native side rejects it, the
            // rejection surfaces as an exception from the HRESULT check.
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_ImageColorTypeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override void CopyFrom(global::FREngine.IRasterPictureBlock @From)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 32 * 8);
            // A null source is sent as a zero pointer instead of being dereferenced, leaving it to
            // the native method to decide how to treat it.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, @From is null ? global::System.IntPtr.Zero : @From.__Instance);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override void SetBlockLayerType(global::FREngine.BlockLayerTypeEnum Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 33 * 8);
            // Writing the layer type uses slot 33, while reading it back goes through slot 18 in
            // GetBlockLayerType, so the two are not adjacent in the vtable.
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 7 * 8);
            // __ret is always null here, so __retIntPtr starts as IntPtr.Zero, and the result
            // stays null if the native call writes nothing into it.
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine) __ret).__Instance;
            // The address of the local pointer is the out parameter; slot 7 lies 7 * 8 = 56 bytes
            // into the vtable.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            // A non-zero pointer is wrapped through IEngine.__CreateInstance, and a zero pointer
            // gives null.
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.BlockTypeEnum getType()
        {
            var __ptrValue = default(global::FREngine.BlockTypeEnum);
            var __ptr = &__ptrValue;
            // This follows the same out-pointer pattern as GetColorType, at slot 8 (offset 64),
            // with the block kind written into the local enum.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr)))(__Instance, __ptr);
            Marshal.ThrowExceptionForHR(___retval);
            return __ptrValue;
        }

        public override global::FREngine.IRegion GetRegion()
        {
            var __ret = default(global::FREngine.IRegion);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 9 * 8);
            // This is the same null-to-zero start and out-pointer pattern as GetApplication, at
            // slot 9, with IRegion.__CreateInstance wrapping a non-zero result.
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IRegion) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override void PutRegion(global::FREngine.IRegion Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 10 * 8);
            // A null region is passed as a zero pointer; slot 10 follows the getter at slot 9.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, Value is null ? global::System.IntPtr.Zero : Value.__Instance);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override int GetBackgroundColor()
        {
            var __ret = default(int);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 13 * 8);
            // The int is written in place through its address and returned as is, without being
            // split into colour channels.
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override string GetName()
        {
            var __ret = "";
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 14 * 8);
            // __ret is passed by ref so that the delegate's marshalling can replace it with the
            // string the native method writes out.
            var ___retval = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override void PutName(string Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 15 * 8);
            // The managed string goes straight to the delegate, and that delegate's signature
            // decides how it is marshalled to a native character pointer.
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance, Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override string GetDescription()
        {
            var __ret = "";
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 16 * 8);
            // This is the same by-ref string pattern as GetName, at slot 16, and PutDescription
            // writes through slot 17.
            var ___retval = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance, ref __ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override void PutDescription(string Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 17 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance, Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            var __ptrValue = default(global::FREngine.BlockLayerTypeEnum);
            var __ptr = &__ptrValue;
            // Slot 18 holds the layer-type reader, which is paired with the writer at slot 33 in
            // SetBlockLayerType.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 18 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr)))(__Instance, __ptr);
            Marshal.ThrowExceptionForHR(___retval);
            return __ptrValue;
        }

        public override void Move(int DeltaX, int DeltaY)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 19 * 8);
            // Both offsets go to slot 19 unchanged; for example Move(10, -5) passes 10 and -5,
            // with no range check on the managed side.
            var ___retval = ((Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int)))(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override global::FREngine.ITextBlock GetAsTextBlock()
        {
            var __ret = default(global::FREngine.ITextBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 20 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ITextBlock) __ret).__Instance;
            // Each GetAs method from slot 20 to slot 29 follows one pattern: the native call
            // writes an interface pointer for the requested block kind into __retIntPtr, and a
            // zero pointer becomes null instead of a wrapper.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ITextBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            var __ret = default(global::FREngine.IBarcodeBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 21 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IBarcodeBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IBarcodeBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            var __ret = default(global::FREngine.IRasterPictureBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 22 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IRasterPictureBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            // The result is whatever __CreateInstance builds for the written pointer, so it need
            // not be this same managed object even though the type matches.
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IRasterPictureBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.ITableBlock GetAsTableBlock()
        {
            var __ret = default(global::FREngine.ITableBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 23 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ITableBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ITableBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            var __ret = default(global::FREngine.ICheckmarkBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 24 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ICheckmarkBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ICheckmarkBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            var __ret = default(global::FREngine.ICheckmarkGroup);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 25 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ICheckmarkGroup) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ICheckmarkGroup.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            var __ret = default(global::FREngine.ISeparatorBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 26 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ISeparatorBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ISeparatorBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            var __ret = default(global::FREngine.ISeparatorGroup);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 27 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.ISeparatorGroup) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.ISeparatorGroup.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            var __ret = default(global::FREngine.IVectorPictureBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 28 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IVectorPictureBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IVectorPictureBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            var __ret = default(global::FREngine.IAutoAnalysisBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 29 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IAutoAnalysisBlock) __ret).__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IAutoAnalysisBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public virtual uint AddRef()
        {
            // AddRef and Release are the IUnknown slots 1 and 2, at 8 and 16 bytes into the
            // vtable; they return the new reference count as a uint rather than an HRESULT, so no
            // exception check follows.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 1);
            var ___retval = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }

        public virtual uint Release()
        {
            // Each call drops one native reference; once the count reaches zero the native object
            // may free itself, and after that __Instance must not be used.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 2);
            var ___retval = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after the explicit path keeps the finalizer from calling
            // Release a second time for the same reference.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release goes first, while this wrapper still holds the instance pointer it calls
            // through, and base.Dispose then does its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IRasterPictureBlockInternal()
        {
            // The finalizer passes disposing: false but still calls Release, so a wrapper that was
            // never disposed gives up its native reference when it is collected.
            Dispose(disposing: false);
        }
    }
}
