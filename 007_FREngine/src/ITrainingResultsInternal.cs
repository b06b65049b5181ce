/*
 * Wraps a native collection of training results behind the managed ITrainingResults API, calling
 * each operation through the object's COM virtual table instead of through the runtime's built-in
 * COM interop. Both constructors end by caching the vtable pointer read from the native object's
 * first word. Every method then reads a function pointer from a fixed slot, turns it into a
 * delegate, passes the native instance, and raises a failing HRESULT as an exception. Returned
 * interface pointers are wrapped as new managed objects, or become null when the native side
 * returns none. Disposal and finalization each release one native reference.
 */
using System;
using System.Runtime.InteropServices;
using TYPEATTR=System.Runtime.InteropServices.ComTypes.TYPEATTR;
using FUNCDESC=System.Runtime.InteropServices.ComTypes.FUNCDESC;
using ELEMDESC=System.Runtime.InteropServices.ComTypes.ELEMDESC;
using VARDESC=System.Runtime.InteropServices.ComTypes.VARDESC;
using VarEnum=System.Runtime.InteropServices.VarEnum;
using System.Security;

namespace FREngine
{
    internal unsafe class ITrainingResultsInternal : ITrainingResults, System.IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the __Internal struct and copies the struct into
        /// it, so the wrapper gets a native address of its own.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.ITrainingResults.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(FREngine.ITrainingResults.__Internal));
            *(FREngine.ITrainingResults.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Used when only a struct value is at hand. The copy gets its own address, the wrapper is
        /// marked as owning it, and it is registered in the native-to-managed map under that
        /// address.
        /// </summary>
        internal ITrainingResultsInternal(FREngine.ITrainingResults.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            global::FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it. The first pointer-sized word of a
        /// COM object is its vtable pointer, which is read once here and reused by every later
        /// call.
        /// </summary>
        internal ITrainingResultsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // A zero adjustment means calls target the native pointer exactly as given.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override unsafe FREngine.ITrainingResult GetElement(System.Int32 Index)
        {
            var __ret = default(FREngine.ITrainingResult);
            // Uses slot 8 of the vtable. Each entry is 8 bytes, so the function pointer is read at
            // byte offset 64, which assumes 64-bit pointers. Slots 0 to 2 hold the standard
            // IUnknown methods.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr));
            // __ret is still null here, so the out slot always starts as a null pointer for the
            // native call to fill.
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, Index, __ptr0);
        // Throws only for a failing (negative) HRESULT; success codes fall through and the out
        // value is used.
        Marshal.ThrowExceptionForHR(__result0);
            // A null pointer written back yields null instead of a wrapper.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.ITrainingResult.__CreateInstance(__arg0);
            return __ret;
        }

        /// <summary>
        /// Same signature and conversion as GetElement, but goes through slot 9 at byte offset 72.
        /// </summary>
        public override unsafe FREngine.ITrainingResult Item(System.Int32 Index)
        {
            var __ret = default(FREngine.ITrainingResult);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __result0 = __call(__Instance + __PointerAdjustment, Index, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.ITrainingResult.__CreateInstance(__arg0);
            return __ret;
        }

        public override unsafe int GetCount()
        {
            var __ret = default(System.Int32);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            // The native call writes the count straight into the local that is returned.
            var __ptr0 = &__ret;
            var __result0 = __call(__Instance + __PointerAdjustment, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe IEnumerator GetEnumerator()
        {
            var __ret = default(FREngine.IEnumerator);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __call = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            // The instance is passed without __PointerAdjustment. The constructor sets that to
            // zero, so the address is the same as in the other calls.
            var __result0 = __call(__Instance, __ptr0);
        Marshal.ThrowExceptionForHR(__result0);
            // Before returning, the enumerator wrapper is given ITrainingResult as its element
            // type and a zero UnknownOffset.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.ITrainingResult);
            ((global::FREngine.IEnumeratorInternal)__ret).UnknownOffset = 0;
            return __ret;
        }


        /// <summary>
        /// Slot 1 is IUnknown AddRef; it returns the reference count reported by the native object.
        /// </summary>
        public virtual unsafe new uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 is IUnknown Release; each call drops one native reference, and the returned count
        /// comes straight from native code.
        /// </summary>
        public virtual unsafe new uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __delegate = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after the explicit dispose keeps the finalizer from releasing
        /// the same reference again.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native reference before the base class runs its own cleanup, on both the
        /// explicit path and the finalizer path.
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
        /// Runs only if Dispose was never called, so an abandoned wrapper still gives back its
        /// reference.
        /// </summary>
        ~ITrainingResultsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
