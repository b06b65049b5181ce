/*
 * Forwards sorting-parameter reads and writes, copying, and file or memory persistence calls to a
 * native object through its interface table. Each method reads a function pointer from the vtable
 * snapshot taken in the constructor and builds a delegate from it. It calls that delegate with the
 * native instance pointer, and Marshal.ThrowExceptionForHR turns a negative HRESULT into an
 * exception. Getters pass the native side the address of a local to fill, and they return that
 * local only after the HRESULT check passes. Both disposal and finalization end in Release on the
 * native reference count.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.CompilerServices;

namespace FREngine
{
    /* This class abstracts the native code and is responsible for forwarding calls from the interface through the vptr.  */
    /// <unmanaged>interface ISortingBlocksParams</unmanaged>
    internal unsafe class ISortingBlocksParamsInternal : SortingBlocksParams, IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into a new AllocHGlobal block so the wrapper has a fixed
        /// address to point at; the calling constructor then marks the wrapper as the owner of that
        /// block.
        /// </summary>
        private static unsafe void*__CopyValue(ISortingBlocksParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ISortingBlocksParams.__Internal));
            *(global::FREngine.ISortingBlocksParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block, then sets ownership and
        /// registers the pointer in NativeToManagedMap so later lookups of the same native address
        /// find this wrapper.
        /// </summary>
        internal unsafe ISortingBlocksParamsInternal(global::FREngine.ISortingBlocksParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            ISortingBlocksParams.NativeToManagedMap[__Instance] = (ISortingBlocksParams) this;
        }

        internal unsafe ISortingBlocksParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // This offset is added to __Instance on every interface call; it is zero here, so
            // calls target the start of the native object.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first machine word of the native object is its vtable pointer; it is read once
            // here, and every later call indexes into this snapshot, so each slot number below
            // must match the native method order exactly.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override unsafe int GetGap()
        {
            var __ret = 0;
            // Slot 7 is read from the vtable snapshot, and a new delegate is built from it on
            // every call rather than cached.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___fn = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native method writes its result through this pointer into __ret: if it stores 12
            // and returns S_OK, the method returns 12, while a negative HRESULT throws before the
            // return, so the initial 0 never reaches the caller.
            var __ptr = &__ret;
            var __arg0_ptr = (int*) __ptr;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, __arg0_ptr);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe void PutGap(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___fn = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe GapMeasurementUnitEnum GetGapMeasurementUnit()
        {
            // Uses the same out-parameter pattern as GetGap, with the enum's own storage as the
            // buffer the native side fills.
            var __ret = new FREngine.GapMeasurementUnitEnum();
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___fn = (Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnumPtr));
            var __ptr = &__ret;
            var __arg0_ptr = (FREngine.GapMeasurementUnitEnum*) __ptr;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, __arg0_ptr);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe void PutGapMeasurementUnit(GapMeasurementUnitEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___fn = (Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_GapMeasurementUnitEnum));
            var __arg0 = Value;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void CopyFrom(SortingBlocksParams From)
        {
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null From is sent as a zero pointer instead of throwing in managed code; any error
            // then comes back as the native HRESULT.
            var __arg0 = ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___fn = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The path string is marshaled according to the delegate's declared signature;
            // LoadFromFile uses the same pattern at slot 13.
            var __arg0 = Path;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___fn = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg0 = Path;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe IHandle SaveToMemory()
        {
            IHandle __ret = default(IHandle);
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null here, so __arg0 starts as IntPtr.Zero; its address is passed so
            // the native method can store the new handle pointer in it.
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer left by the native call becomes null; any other value is wrapped by
            // IHandle.__CreateInstance.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IHandle) IHandle.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var ___fn = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            // The 64-bit value is passed to the native method unchanged, with no managed check.
            var __arg0 = HGlobal;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <unmanaged>AddRef</unmanaged>
        /// <unmanaged-short>AddRef</unmanaged-short>
        public virtual unsafe uint AddRef()
        {
            // Slot 1 of a COM interface is AddRef; the new count is returned as is, and no shown
            // method stores it.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        /// <unmanaged-short>Release</unmanaged-short>
        public virtual unsafe uint Release()
        {
            // Slot 2 is Release; once the count reaches zero the native object may free itself,
            // and __Instance must not be used after that.
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
            return __ret;
        }

        public override void Dispose()
        {
            // Dispose(true) drops the native reference, and SuppressFinalize stops the finalizer
            // from running Dispose(false) later.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release is called whether disposing is true or false, so both explicit disposal and
            // finalization drop the native reference.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ISortingBlocksParamsInternal()
        {
            // This runs only if Dispose was never called, because Dispose suppresses finalization.
            Dispose(disposing: false);
        }
    }
}
