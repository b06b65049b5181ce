/*
 * Wraps a native vector picture block object held by pointer, reading its function table once at
 * construction and calling every operation through a fixed byte offset into that table. Each call
 * turns the slot address into a managed delegate, passes the native instance pointer as the first
 * argument, and hands the returned status code to Marshal.ThrowExceptionForHR so failures surface
 * as exceptions. Methods that return other blocks or objects receive a pointer through an out slot
 * and wrap it with the target type's __CreateInstance, or give null for zero. Disposal, explicit
 * or from the finalizer, calls the native Release before the base class cleanup.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using __Internal = FREngine.IVectorPictureBlock.__Internal;

namespace FREngine
{
    // Represents the COM interface (IVectorPictureBlock).
    internal unsafe class IVectorPictureBlockInternal : global::FREngine.IVectorPictureBlock, global::System.IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into memory from Marshal.AllocHGlobal, sized by
        /// sizeof(__Internal), so the wrapper can hold a stable pointer to it; the returned pointer
        /// is the only record of that allocation.
        /// </summary>
        private static void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *(__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a copy of the given struct: the chained constructor stores the
        /// copy's address and reads its function table, then this body marks the copy as owned and
        /// registers it.
        /// </summary>
        internal IVectorPictureBlockInternal(__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The copy was allocated by __CopyValue, so this instance sets __ownsNativeInstance;
            // the pointer constructor never sets it.
            __ownsNativeInstance = true;
            // Registers the wrapper under its native address in NativeToManagedMap; only wrappers
            // made from a struct are added here, and a later entry for the same address replaces
            // an earlier one.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer as it is, without copying the object it points to.
        /// </summary>
        internal IVectorPictureBlockInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            {
                // With the adjustment at zero, __Instance + __PointerAdjustment equals __Instance,
                // so SetBlockLayerType and the other methods pass the same pointer.
                __PointerAdjustment = 0;
            }
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word of the native object, its function table address,
            // once; every method below indexes this saved table, so the native object has to stay
            // alive and keep that table for the wrapper's lifetime.
            __OriginalVTables = new void*[] {(void*) (*(nint*) (__Instance + 0)) ,};
        }

        public override void SetBlockLayerType(global::FREngine.BlockLayerTypeEnum Value)
        {
            // Offsets count 8-byte pointers on x64, so 240 is slot 30 (240 / 8); this setter sits
            // after the GetAs methods in the table, not next to GetBlockLayerType at 144.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 240);
            // Passes the adjusted instance pointer and the enum value; a negative status code is
            // thrown by the next line, while zero or positive codes return normally.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override global::FREngine.IEngine GetApplication()
        {
            // Starts null, so ____result below always begins at IntPtr.Zero and stays zero unless
            // the native call writes an object pointer into it.
            global::FREngine.IEngine oObject = default;
            // Offset 56 is slot 7 (56 / 8).
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 56);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            // The address of the local ____result is passed as the out parameter; it is valid only
            // during this call, which is why the value is read back straight after.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            // Throws before any wrapper is built, so a failed call never yields a partly filled
            // result.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer maps to null; otherwise IEngine.__CreateInstance wraps the returned
            // pointer.
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.BlockTypeEnum getType()
        {
            var pRetVal = default(global::FREngine.BlockTypeEnum);
            // Offset 64 is slot 8; the native code writes the block kind directly into pRetVal on
            // the stack.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 64);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockTypeEnumPtr)))(__Instance, &pRetVal);
            Marshal.ThrowExceptionForHR(___ret);
            return pRetVal;
        }

        public override global::FREngine.IRegion GetRegion()
        {
            global::FREngine.IRegion oObject = default;
            // Offset 72 (slot 9) reads the region; PutRegion at 80 (slot 10) is its setter.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 72);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(____result, false);
            return oObject;
        }

        public override void PutRegion(global::FREngine.IRegion Value)
        {
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 80);
            // A null region is sent as a zero pointer rather than rejected here, leaving the
            // native side to accept it or return a failure code.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, (Value == null ? global::System.IntPtr.Zero : Value.__Instance));
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override int GetBackgroundColor()
        {
            var pRetVal = default(int);
            // Offset 104 is slot 13; the colour comes back as the raw int the native code stores,
            // with no conversion here.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 104);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr)))(__Instance, &pRetVal);
            Marshal.ThrowExceptionForHR(___ret);
            return pRetVal;
        }

        public override string GetName()
        {
            // Starts as an empty string and is passed by ref so the call can replace it; on
            // failure ThrowExceptionForHR throws before any value is returned.
            string bstrRetVal = "";
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 112);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance, ref bstrRetVal);
            Marshal.ThrowExceptionForHR(___ret);
            return bstrRetVal;
        }

        public override void PutName(string Value)
        {
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 120);
            // The managed string goes straight to the delegate, whose declared signature governs
            // how it is converted for the native side; null is not checked here.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override string GetDescription()
        {
            string bstrRetVal = "";
            // Offset 128 (slot 16) mirrors GetName at 112, and PutDescription follows at 136.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 128);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance, ref bstrRetVal);
            Marshal.ThrowExceptionForHR(___ret);
            return bstrRetVal;
        }

        public override void PutDescription(string Value)
        {
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 136);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr)))(__Instance, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override global::FREngine.BlockLayerTypeEnum GetBlockLayerType()
        {
            var pRetVal = default(global::FREngine.BlockLayerTypeEnum);
            // Offset 144 is slot 18, the getter paired with SetBlockLayerType at 240.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 144);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_BlockLayerTypeEnumPtr)))(__Instance, &pRetVal);
            Marshal.ThrowExceptionForHR(___ret);
            return pRetVal;
        }

        public override void Move(int DeltaX, int DeltaY)
        {
            // Passes both offsets unchanged to slot 19 (152 / 8); for example Move(10, -5) sends
            // 10 and -5, and any meaning of sign or unit is left to the native code.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 152);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int)))(__Instance, DeltaX, DeltaY);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The GetAs methods occupy consecutive slots 20 to 29 (offsets 160 to 232), one per block
        /// kind, and all follow the GetApplication pattern of an out pointer that is wrapped or
        /// mapped to null.
        /// </summary>
        public override global::FREngine.ITextBlock GetAsTextBlock()
        {
            global::FREngine.ITextBlock oObject = default;
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 160);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            // Zero becomes null, so callers need to check the result before using it.
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ITextBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.IBarcodeBlock GetAsBarcodeBlock()
        {
            global::FREngine.IBarcodeBlock oObject = default;
            // Offset 168 is slot 21.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 168);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IBarcodeBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.IRasterPictureBlock GetAsRasterPictureBlock()
        {
            global::FREngine.IRasterPictureBlock oObject = default;
            // Offset 176 is slot 22.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 176);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IRasterPictureBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.ITableBlock GetAsTableBlock()
        {
            global::FREngine.ITableBlock oObject = default;
            // Offset 184 is slot 23.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 184);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ITableBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.ICheckmarkBlock GetAsCheckmarkBlock()
        {
            global::FREngine.ICheckmarkBlock oObject = default;
            // Offset 192 is slot 24.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 192);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ICheckmarkBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.ICheckmarkGroup GetAsCheckmarkGroup()
        {
            global::FREngine.ICheckmarkGroup oObject = default;
            // Offset 200 is slot 25.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 200);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ICheckmarkGroup.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.ISeparatorBlock GetAsSeparatorBlock()
        {
            global::FREngine.ISeparatorBlock oObject = default;
            // Offset 208 is slot 26.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 208);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ISeparatorBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.ISeparatorGroup GetAsSeparatorGroup()
        {
            global::FREngine.ISeparatorGroup oObject = default;
            // Offset 216 is slot 27.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 216);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.ISeparatorGroup.__CreateInstance(____result, false);
            return oObject;
        }

        /// <summary>
        /// Wraps whatever pointer the native side returns through
        /// IVectorPictureBlock.__CreateInstance rather than returning this wrapper.
        /// </summary>
        public override global::FREngine.IVectorPictureBlock GetAsVectorPictureBlock()
        {
            global::FREngine.IVectorPictureBlock oObject = default;
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 224);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IVectorPictureBlock.__CreateInstance(____result, false);
            return oObject;
        }

        public override global::FREngine.IAutoAnalysisBlock GetAsAutoAnalysisBlock()
        {
            global::FREngine.IAutoAnalysisBlock oObject = default;
            // Offset 232, slot 29, is the highest slot the GetAs methods read; only the setter at
            // 240 lies beyond it.
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 232);
            nint ____result = oObject == null ? global::System.IntPtr.Zero : oObject.__Instance;
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&____result));
            Marshal.ThrowExceptionForHR(___ret);
            oObject = ____result == IntPtr.Zero ? null : global::FREngine.IAutoAnalysisBlock.__CreateInstance(____result, false);
            return oObject;
        }

        /// <summary>
        /// Offset 8 is slot 1, the COM IUnknown AddRef position; it returns the new count directly
        /// as uint and, unlike the other methods, has no status code to check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 8);
            var __ret = ((global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 (offset 16) decrements the native reference count; Dispose calls it so each
        /// wrapper gives back one reference.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = *(nint*) ((nint) __OriginalVTables[0] + 16);
            var __ret = ((global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// Runs the release path explicitly and suppresses the finalizer, so the finalizer does not
        /// call Release a second time for this instance.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release comes first, while the saved table and instance pointer are still intact,
            // and base.Dispose follows; both run whether disposing is true or false.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only if Dispose was not called; it still goes through Release, so that native call
        /// happens on the finalizer thread.
        /// </summary>
        ~IVectorPictureBlockInternal()
        {
            Dispose(disposing: false);
        }
    }
}
