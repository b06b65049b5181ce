/*
 * Wraps a native table-cell object so managed code can read the cell's bounding edges, fetch the
 * block it holds and change that block's type. Each method loads a function pointer from a fixed
 * vtable slot, calls it with the instance pointer plus __PointerAdjustment, and throws on a
 * failing HRESULT. Edges come back as ints through out pointers, and the block comes back as an
 * IBlock wrapper or null. A constructor must capture the vtable before any call, and either
 * Dispose or the finalizer releases the native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    internal unsafe class ITableCellInternal : global::FREngine.ITableCell, global::System.IDisposable
    {
        // Allocates unmanaged memory and copies the struct there.
        private static void* __CopyValue(global::FREngine.ITableCell.__Internal native)
        {
            var __mem = global::System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(global::FREngine.ITableCell.__Internal));
            *((global::FREngine.ITableCell.__Internal*) __mem) = native;
            return __mem.ToPointer();
        }

        /// <summary>
        /// The struct value is copied into owned unmanaged memory, and the wrapper is registered in
        /// NativeToManagedMap under that new address.
        /// </summary>
        internal ITableCellInternal(global::FREngine.ITableCell.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ITableCellInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The vtable pointer is the first word of the native object, and every slot lookup
            // below reads from this saved copy.
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 7 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IEngine) __ret).__Instance;
            // Slot 7 (offset 56) writes an engine pointer into the local, and a zero result is
            // returned as null.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override int GetLeft()
        {
            var __ret = default(int);
            // The four edge getters use slots 8 to 11, at 64 to 88 bytes into the vtable, and each
            // writes one int through its address; GetRight, for instance, reads slot 10 at offset
            // 80.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override int GetTop()
        {
            var __ret = default(int);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 9 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override int GetRight()
        {
            var __ret = default(int);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 10 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override int GetBottom()
        {
            var __ret = default(int);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 11 * 8);
            // Each edge is read in its own native call, so the four values come from four separate
            // calls and are not one snapshot.
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___retval);
            return __ret;
        }

        public override global::FREngine.IBlock GetBlock()
        {
            var __ret = default(global::FREngine.IBlock);
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 12 * 8);
            var __retIntPtr = __ret is null ? global::System.IntPtr.Zero : ((global::FREngine.IBlock) __ret).__Instance;
            // A zero pointer from the native call gives null; otherwise IBlock.__CreateInstance
            // wraps the written pointer.
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__retIntPtr));
            Marshal.ThrowExceptionForHR(___retval);
            __ret = __retIntPtr == global::System.IntPtr.Zero ? null : global::FREngine.IBlock.__CreateInstance(__retIntPtr);
            return __ret;
        }

        public override void ChangeBlockType(global::FREngine.BlockTypeEnum Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 13 * 8);
            // The new type goes to slot 13 by value, and nothing is cached here, because GetBlock
            // queries the native object again on every call.
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public virtual uint AddRef()
        {
            // This is IUnknown slot 1, which returns the new reference count directly, so there is
            // no HRESULT to check.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 1);
            var ___retval = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }

        public virtual uint Release()
        {
            // This is IUnknown slot 2; once the count reaches zero the native cell may free itself
            // and __Instance must not be used.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 2);
            var ___retval = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return ___retval;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization stops the finalizer from releasing the same reference a
            // second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs while the wrapper still holds its instance pointer, before base.Dispose
            // does its own cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITableCellInternal()
        {
            // Even on the finalizer path, Release is still called, so an undisposed cell gives up
            // its native reference when it is collected.
            Dispose(disposing: false);
        }
    }
}
