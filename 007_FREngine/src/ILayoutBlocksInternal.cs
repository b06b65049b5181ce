/*
 * Forwards collection operations on a native list of blocks to fixed slots of its method table,
 * following the block wrapper's conventions: a captured table, HRESULT-to-exception conversion and
 * out-pointers. Counting, indexing, deleting, adding and searching each make one native call.
 * Block results are built by IBlock.__CreateInstance, or become null when the native pointer is
 * zero. GetEnumerator tags the enumerator it returns with IBlock as its element type. Disposal
 * releases one native reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Slot numbering differs from IBlockInternal's: here slot 7 is GetEnumerator and slot 9 is
    /// GetApplication.
    /// </summary>
    internal unsafe class ILayoutBlocksInternal : ILayoutBlocks, IDisposable
    {
        /// <summary>
        /// Same heap copy as IBlockInternal.__CopyValue, sized for the collection struct.
        /// </summary>
        private static unsafe void* __CopyValue(ILayoutBlocks.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ILayoutBlocks.__Internal));
            *(ILayoutBlocks.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ILayoutBlocksInternal(ILayoutBlocks.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registers in the map declared on FREngine.IEnumerable, so lookups through that type
            // find this wrapper by its native address.
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
        }
        
        internal unsafe ILayoutBlocksInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the method table from the object's first field once; every call below
            // indexes into this snapshot.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        /// <summary>
        /// GetElement (slot 8) and Item (slot 11) take the same arguments and wrap their results
        /// the same way, but they reach different native slots.
        /// </summary>
        public override unsafe global::FREngine.IBlock GetElement(int Index)
        {
            var __ret = default(global::FREngine.IBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 8);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            // Index is passed unchanged and is not range-checked here; an out-of-range value shows
            // up only if native code returns a failing HRESULT.
            var ____result = __call(__Instance + __PointerAdjustment, Index, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IBlock.__CreateInstance(__arg1);
            return __ret;
        }

        public override unsafe global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 9);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Native code writes the count directly into __ret through __out_pCount.
        /// </summary>
        public override unsafe int GetCount()
        {
            var __ret = default(int);
            var __out_pCount = &__ret;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 10);
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var ____result = __call(__Instance + __PointerAdjustment, __out_pCount);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override unsafe global::FREngine.IBlock Item(int Index)
        {
            var __ret = default(global::FREngine.IBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 11);
            var __call = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg1 = new IntPtr(&__arg1);
            var ____result = __call(__Instance + __PointerAdjustment, Index, ____arg1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IBlock.__CreateInstance(__arg1);
            return __ret;
        }

        /// <summary>
        /// Index goes to native code unchecked; any failure appears as an exception from
        /// ThrowExceptionForHR.
        /// </summary>
        public override unsafe void DeleteAt(int Index)
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 12);
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var ____result = __call(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// Takes no arguments besides the object pointer and returns only a status.
        /// </summary>
        public override unsafe void DeleteAll()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 13);
            var __call = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var ____result = __call(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(____result);
        }

        /// <summary>
        /// BlockRegion defaults to null, sent as a zero pointer, and Position defaults to -1, sent
        /// unchanged; for example, AddNew(type) passes (type, IntPtr.Zero, -1). The new block comes
        /// back through __arg3 and becomes a wrapper, or null if the pointer stays zero.
        /// </summary>
        public override unsafe global::FREngine.IBlock AddNew(global::FREngine.BlockTypeEnum BlockType, global::FREngine.IRegion BlockRegion = null, int Position = -1)
        {
            var __ret = default(global::FREngine.IBlock);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 14);
            var __call = (Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BlockTypeEnum_IntPtr_int_IntPtr));
            var __arg1 = ReferenceEquals(BlockRegion, null) ? global::System.IntPtr.Zero : BlockRegion.__Instance;
            var __arg3 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg3 = new IntPtr(&__arg3);
            var ____result = __call(__Instance + __PointerAdjustment, BlockType, __arg1, Position, ____arg3);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg3 == IntPtr.Zero ? null : global::FREngine.IBlock.__CreateInstance(__arg3);
            return __ret;
        }

        /// <summary>
        /// A null Block is sent as a zero pointer. The result is whatever native code writes
        /// through __out_pIndex, and failures are thrown rather than returned.
        /// </summary>
        public override unsafe int IndexOf(global::FREngine.IBlock Block)
        {
            var __ret = default(int);
            var __out_pIndex = &__ret;
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 15);
            var __call = (Delegates.Func_int_IntPtr_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_intPtr));
            var __arg0 = ReferenceEquals(Block, null) ? global::System.IntPtr.Zero : Block.__Instance;
            var ____result = __call(__Instance + __PointerAdjustment, __arg0, __out_pIndex);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// Calls slot 7 with __Instance without adding __PointerAdjustment; this is the same
        /// pointer, because both constructors set the adjustment to zero.
        /// </summary>
        public override unsafe global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(global::FREngine.IEnumerator);
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 7);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____arg0 = new IntPtr(&__arg0);
            var ____result = __call(__Instance, ____arg0);
            Marshal.ThrowExceptionForHR(____result);
            // The result is cast to IEnumeratorInternal and tagged with IBlock as its element type
            // and an UnknownOffset of zero. The cast throws InvalidCastException if
            // __CreateInstance yields another type.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.IBlock);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }

        /// <summary>
        /// Same slot 1 AddRef call as in IBlockInternal, returning the new count without an HRESULT
        /// check.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 1);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Slot 2 Release; Dispose(bool) relies on it to drop this wrapper's native reference.
        /// </summary>
        public virtual unsafe uint Release()
        {
            var __slot = *(void**) (((void**) __OriginalVTables[0]) + 2);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Disposes explicitly, then suppresses the finalizer so it cannot issue a second Release.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }
        
        private bool __released;

        /// <summary>
        /// Issues one Release per wrapper, then the base class finishes disposal.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Releases the native reference when Dispose was never called.
        /// </summary>
        ~ILayoutBlocksInternal()
        {
            Dispose(disposing: false);
        }
        
    }
}
