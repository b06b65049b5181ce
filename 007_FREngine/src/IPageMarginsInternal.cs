/*
 * Wraps a native page-margins object, exposing left, right, top and bottom as int getters and
 * setters, plus the owning engine. Calls go through function pointers read from the vtable cached
 * at construction, at 8-byte offsets from 56 onward. Failing HRESULTs become exceptions. The
 * native reference is released on Dispose or finalization.
 */
namespace FREngine
{
    /// <summary>
    /// Margin definitions.
    /// </summary>
    internal unsafe class IPageMarginsInternal : IPageMargins, IDisposable
    {
        /// <summary>
        /// Copies the struct into unmanaged memory allocated here, giving the pointer constructor
        /// an address to wrap.
        /// </summary>
        private static void* __CopyValue(IPageMargins.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPageMargins.__Internal));
            *(IPageMargins.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Marked as owning the copy since it was allocated above, and registered in the
        /// native-to-managed map so the same address resolves to this wrapper.
        /// </summary>
        internal IPageMarginsInternal(IPageMargins.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IPageMargins.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying. It reads the vtable pointer from the
        /// object's first word and caches it, so every call below uses that one table.
        /// </summary>
        internal IPageMarginsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        /// <summary>
        /// Slot 7 (56 / 8) returns the owning engine. A null native pointer gives null instead of a
        /// wrapper.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            var __ret = IntPtr.Zero;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 56);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __result0 = ___delegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(__result0);
            var __retObject = __ret == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __retObject;
        }

        /// <summary>
        /// The margins occupy offsets 64 (left), 80 (right), 96 (top) and 112 (bottom), each getter
        /// followed by its setter 8 bytes later. The native method writes into __ret, which is
        /// returned only if the HRESULT shows success.
        /// </summary>
        public override unsafe int GetLeft()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 64);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// The value goes through unchanged, with no managed check on sign or size, so any
        /// rejection comes back as an exception from ThrowExceptionForHR.
        /// </summary>
        public override unsafe void PutLeft(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 72);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetRight()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 80);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutRight(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 88);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetTop()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 96);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutTop(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 104);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        public override unsafe int GetBottom()
        {
            var __ret = new int();
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 112);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = &__ret;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        public override unsafe void PutBottom(int Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 120);
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = Value;
            var __result0 = ___delegate(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// AddRef at offset 8 (slot 1) returns the count the native object reports. It is not
        /// called within this class, so a caller that invokes it must pair it with an extra
        /// Release.
        /// </summary>
        public unsafe virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8);
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Release at offset 16 (slot 2) drops this wrapper's reference. It uses __Instance without
        /// __PointerAdjustment, which gives the same address because the adjustment is always 0
        /// here.
        /// </summary>
        public unsafe virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16);
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after disposing keeps the finalizer from releasing the
        /// reference a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases before base cleanup on both the Dispose and finalizer paths.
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
        /// Releases the reference for wrappers that were never disposed.
        /// </summary>
        ~IPageMarginsInternal() => Dispose(false);
    }
}
