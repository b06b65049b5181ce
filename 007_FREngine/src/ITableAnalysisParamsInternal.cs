/*
 * Wraps a native table-analysis settings object that follows the COM calling pattern. Each
 * accessor reads a function pointer at a fixed byte offset in the object's first vtable, turns it
 * into a delegate, calls it with the native object pointer, and turns a failing HRESULT into an
 * exception. All calls rely on the vtable snapshot and the instance pointer that the pointer
 * constructor stores. Objects returned by the engine, such as the engine itself or a memory
 * handle, come back as raw pointers and are wrapped on the way out. Dispose and the finalizer both
 * end in Release, which drops one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class ITableAnalysisParamsInternal : global::FREngine.TableAnalysisParams, global::System.IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory of exactly the struct's size with AllocHGlobal and copies the
        /// value into it, so the wrapper gets a stable native address to point at.
        /// </summary>
        private static unsafe void* __CopyValue(ITableAnalysisParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(ITableAnalysisParams.__Internal));
            *(ITableAnalysisParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when only a struct value is at hand: the heap copy becomes the instance, the
        /// wrapper marks itself as owning it, and it is registered in NativeToManagedMap under that
        /// new address so later lookups of the pointer find this object.
        /// </summary>
        internal unsafe ITableAnalysisParamsInternal(ITableAnalysisParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            ITableAnalysisParams.NativeToManagedMap[__Instance] = (ITableAnalysisParams) this;
        }

        /// <summary>
        /// Takes the pointer as given without claiming ownership. The first pointer-sized word at
        /// the object's address is read as its vtable, and every method below indexes into this
        /// snapshot. A zero adjustment means calls pass the address unchanged.
        /// </summary>
        internal unsafe ITableAnalysisParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {*(void**) (__Instance + 0)};
        }

        /// <summary>
        /// With 8-byte pointers, offset 56 is vtable entry 7. The engine is returned through an out
        /// pointer: __arg0 starts at zero because __ret is null, its address is passed, and the
        /// native call writes the engine pointer into it.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrArg0 = new IntPtr((void*) &__arg0);
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptrArg0);
            // ThrowExceptionForHR throws only for negative HRESULTs, so __arg0 is read only after
            // a successful call.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero result maps to null; otherwise the pointer is wrapped with __CreateInstance,
            // passing false.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// Getters pass the managed bool by ref so the native side writes straight into __ret. Each
        /// getter's setter sits in the next slot, 8 bytes later, here 64 and 72.
        /// </summary>
        public override bool GetSingleLinePerCell()
        {
            bool __ret = default;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        /// <summary>
        /// The value goes out as a plain bool argument, and any failure HRESULT is raised as an
        /// exception before the method returns.
        /// </summary>
        public override void PutSingleLinePerCell(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same get pattern, using slot offset 80. The matching setter uses 88.
        /// </summary>
        public override bool GetSplitOnlyBySeparators()
        {
            bool __ret = default;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutSplitOnlyBySeparators(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Passes the source's native instance pointer from the base type without any pointer
        /// adjustment. A null From becomes a zero pointer, and whatever HRESULT the engine returns
        /// for it is raised here.
        /// </summary>
        public override void CopyFrom(global::FREngine.TableAnalysisParams From)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = From is null ? IntPtr.Zero : ((global::FREngine.TableAnalysisParams) From).__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The path is marshalled according to the delegate's char-pointer signature, and native
        /// failures come back only as HRESULTs that are turned into exceptions.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Mirrors SaveToFile at the next slot (112), using the same string marshalling and error
        /// handling.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Uses the same out-pointer pattern as GetApplication. A zero pointer yields null, and
        /// anything else is wrapped as an IHandle.
        /// </summary>
        public override IHandle SaveToMemory()
        {
            IHandle __ret = null;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret is null ? IntPtr.Zero : __ret.__Instance;
            var __ptrArg0 = new IntPtr((void*) &__arg0);
            var __ret0 = __call(__Instance + __PointerAdjustment, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// The 64-bit value is handed to the native call unchanged. This wrapper does no validation
        /// of it.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_long));
            var __ret = __call(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Orientation and inversion follow the same get/put pairing at offsets 136/144 and
        /// 152/160.
        /// </summary>
        public override bool GetDetectCellsOrientation()
        {
            bool __ret = default;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutDetectCellsOrientation(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Inversion getter at offset 152. Its setter follows at 160.
        /// </summary>
        public override bool GetDetectCellsInversion()
        {
            bool __ret = default;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr));
            var __ret0 = __call(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutDetectCellsInversion(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>IUnknown member</summary>
        public virtual uint AddRef()
        {
            // Offset 8 is the second IUnknown entry. The new count is returned directly, with no
            // HRESULT check, and the call uses __Instance without the pointer adjustment.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>IUnknown member</summary>
        public virtual uint Release()
        {
            // Offset 16 is the third IUnknown entry. Each call drops one native reference and
            // returns the remaining count.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __call = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Suppressing finalization after the explicit dispose keeps the finalizer from calling
            // Release a second time for this wrapper.
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base dispose on both the explicit path and the finalizer
            // path, so the first disposal drops exactly one reference.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ITableAnalysisParamsInternal()
        {
            // Reached only when Dispose was never called, because Dispose suppresses finalization.
            Dispose(disposing: false);
        }
    }
}
