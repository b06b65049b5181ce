/*
 * Exposes a native page-layout object to managed code: its block collections, page region, owning
 * engine, name, text and size, its sorted blocks, and saving or loading through files, memory
 * handles, another layout or a write stream. Each method fetches a function pointer by fixed slot
 * index from the vtable captured at construction and calls it with the instance pointer.
 * Marshal.ThrowExceptionForHR throws when that call fails. Methods that return objects pass the
 * address of a local pointer for the native side to fill; a non-zero result is wrapped with the
 * target type's __CreateInstance, and zero becomes null. Lifetime follows the COM reference count,
 * which is released on disposal or finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.CompilerServices;

namespace FREngine
{
    /* This class abstracts the native code and is responsible for forwarding calls from the interface through the vptr.  */
    /// <unmanaged>interface ILayout</unmanaged>
    internal unsafe class ILayoutInternal : ILayout, IDisposable
    {
        private static unsafe void*__CopyValue(ILayout.__Internal native)
        {
            // Copies the by-value struct into AllocHGlobal memory so the wrapper has a fixed
            // address; the calling constructor sets ownership.
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ILayout.__Internal));
            *(global::FREngine.ILayout.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal unsafe ILayoutInternal(global::FREngine.ILayout.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Maps the native address to this wrapper so later conversions of the same pointer can
            // find it.
            NativeToManagedMap[__Instance] = this;
        }

        internal unsafe ILayoutInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Takes a snapshot of the vtable pointer; every method below indexes into it, so each
            // slot number must match the native method's position, not the order of methods in
            // this file.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override unsafe IEngine GetApplication()
        {
            IEngine __ret = default(IEngine);
            // Slot 7 returns the engine object through an out pointer.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is still null, so __arg0 starts at IntPtr.Zero, and only the native call sets
            // it.
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            // If the native call leaves the pointer at zero, the method returns null, so callers
            // need to check the result before using it.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IEngine) IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe ILayoutBlocks GetBlocks()
        {
            ILayoutBlocks __ret = default(ILayoutBlocks);
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            // Follows the same out-pointer pattern as GetApplication: a zero result gives null,
            // and any other value is wrapped as ILayoutBlocks.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ILayoutBlocks) ILayoutBlocks.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe ILayoutBlocks GetBlackSeparators()
        {
            ILayoutBlocks __ret = default(ILayoutBlocks);
            // Differs from GetBlocks only in reading slot 9, so swapping slot numbers would
            // quietly return the wrong collection.
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ILayoutBlocks) ILayoutBlocks.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe ILayoutBlocks GetVisualBlocks()
        {
            ILayoutBlocks __ret = default(ILayoutBlocks);
            // Uses slot 10 and has the same shape as the other block getters.
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.ILayoutBlocks) ILayoutBlocks.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe IRegion GetPageRegion()
        {
            IRegion __ret = default(IRegion);
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            // The returned pointer is wrapped as IRegion, and a zero pointer gives null.
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IRegion) IRegion.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe string GetName()
        {
            var __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___fn = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // __ret is passed by reference so the native call can replace it; the delegate's
            // declaration decides how the string is converted.
            var __ret0 = ___fn(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe void PutName(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___fn = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The string goes to the delegate unchanged, and a null Value is not checked here.
            var __arg0 = Value;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void CopyFrom(ILayout From)
        {
            // Slot 16 follows PutName's slot 13, so slot numbers in this file are not contiguous,
            // and each one must be checked against the native table whenever it is edited.
            var __slot = ((void**) __OriginalVTables[0])[16];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null From becomes a zero pointer, and the native side decides the outcome through
            // its HRESULT.
            var __arg0 = ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[17];
            var ___fn = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            // Path is passed as given, so a missing file or a bad path shows up only as an
            // exception from the native HRESULT.
            var __arg0 = Path;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[18];
            var ___fn = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg0 = Path;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe IHandle SaveToMemory()
        {
            IHandle __ret = default(IHandle);
            var __slot = ((void**) __OriginalVTables[0])[19];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The native call writes a new handle pointer into __arg0, and the result is wrapped
            // as IHandle, or null when the pointer is zero.
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : (global::FREngine.IHandle) IHandle.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var ___fn = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            // The value is passed as a raw 64-bit number with no managed validation.
            var __arg0 = HGlobal;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override unsafe string GetTextAsString()
        {
            var __ret = "";
            var __slot = ((void**) __OriginalVTables[0])[21];
            var ___fn = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // Uses the same by-reference string pattern as GetName, at slot 21.
            var __ret0 = ___fn(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe int GetWidth()
        {
            var __ret = 0;
            var __slot = ((void**) __OriginalVTables[0])[23];
            var ___fn = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native method fills __ret through this pointer: a stored 2480 with S_OK returns
            // 2480, while a failing HRESULT throws first.
            var __ptr = &__ret;
            var __arg0_ptr = (int*) __ptr;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, __arg0_ptr);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe int GetHeight()
        {
            var __ret = 0;
            var __slot = ((void**) __OriginalVTables[0])[24];
            var ___fn = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // Works the same way as GetWidth, but reads slot 24.
            var __ptr = &__ret;
            var __arg0_ptr = (int*) __ptr;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, __arg0_ptr);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override unsafe ILayoutBlocks get_SortedBlocks(SortingBlocksParams SortingBlocksParams = null)
        {
            ILayoutBlocks __ret = default(ILayoutBlocks);
            var __slot = ((void**) __OriginalVTables[0])[25];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // A null SortingBlocksParams is sent as IntPtr.Zero instead of being rejected; a
            // non-null one passes its native pointer.
            var __arg0 = ReferenceEquals(SortingBlocksParams, null) ? IntPtr.Zero : SortingBlocksParams.__Instance;
            // The output pointer starts at zero, and the native call fills it through its address.
            var __arg1 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ret0 = ___fn(__Instance + __PointerAdjustment, __arg0, new IntPtr(&__arg1));
            Marshal.ThrowExceptionForHR(__ret0);
            // The sorted collection comes back like the other block getters: zero gives null, and
            // any other pointer gets a new ILayoutBlocks wrapper.
            __ret = __arg1 == IntPtr.Zero ? null : (global::FREngine.ILayoutBlocks) ILayoutBlocks.__CreateInstance(__arg1);
            return __ret;
        }

        public override unsafe void SaveToStream(IWriteStream WriteStream)
        {
            var __slot = ((void**) __OriginalVTables[0])[26];
            var ___fn = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Only the stream's native pointer crosses the boundary, and the native side writes
            // into that stream object.
            var __arg0 = ReferenceEquals(WriteStream, null) ? IntPtr.Zero : WriteStream.__Instance;
            var __ret = ___fn(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <unmanaged>AddRef</unmanaged>
        /// <unmanaged-short>AddRef</unmanaged-short>
        public virtual unsafe uint AddRef()
        {
            // AddRef calls slot 1 without __PointerAdjustment; because the constructor sets that
            // adjustment to zero, the call targets the same address as the other methods.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
            return __ret;
        }

        public override unsafe void Clean()
        {
            // Clean sits at slot 22, between GetTextAsString and GetWidth in the native table,
            // even though it appears after AddRef in this file.
            var __slot = ((void**) __OriginalVTables[0])[22];
            var ___fn = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var __ret = ___fn(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <unmanaged>Release</unmanaged>
        /// <unmanaged-short>Release</unmanaged-short>
        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___fn = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___fn(((__Instance)));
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
            // Release runs for both disposal and finalization, dropping the wrapper's native
            // reference before the base cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ILayoutInternal()
        {
            // This is reached only when Dispose was not called, because Dispose suppresses
            // finalization.
            Dispose(disposing: false);
        }
    }
}
