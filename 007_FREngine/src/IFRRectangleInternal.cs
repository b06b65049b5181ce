/*
 * Wraps a native rectangle object so managed code can read and set its left, top, width and
 * height, and read its right and bottom. It can also set all four sides at once in either
 * width/height or right/bottom form, copy another rectangle and reach the owning engine.
 * Construction captures the object's function table once. Each accessor calls one fixed slot
 * through a delegate and turns a failing status into an exception with
 * Marshal.ThrowExceptionForHR. Disposal or finalization drops one native reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IFRRectangleInternal : global::FREngine.IFRRectangle, IDisposable
    {
        /// <summary>
        /// Places a copy of the struct in memory from AllocHGlobal and returns its address for the
        /// pointer constructor to adopt.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IFRRectangle.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRRectangle.__Internal));
            *(global::FREngine.IFRRectangle.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// After the chained constructor sets up the pointer, this one marks the copied block as
        /// owned and records the wrapper in NativeToManagedMap under its address, so later lookups
        /// of that pointer reuse it.
        /// </summary>
        internal IFRRectangleInternal(global::FREngine.IFRRectangle.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native rectangle without copying it. The base receives a null pointer
        /// and false, and the instance pointer and table are set here.
        /// </summary>
        internal IFRRectangleInternal(void* native, bool skipVTables = false)
            : base((void*) null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first word of the object is its function table pointer; it is captured once and
            // used by every call below.
            __OriginalVTables = new void*[]{ (void*) *(IntPtr*)((long) __Instance + __PointerAdjustment) };
        }

        /// <summary>
        /// Left, top, width and height use slot pairs 7–8, 9–10, 11–12 and 13–14, getter before
        /// setter. Each getter has the native side write into __ret through a pointer and returns
        /// it only after a success status.
        /// </summary>
        public override int GetLeft()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[7];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutLeft(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // The value goes across unchanged; whether negative or zero sizes are accepted is
            // decided natively, and a failure code throws.
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetTop()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutTop(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetWidth()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[11];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutWidth(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override int GetHeight()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[13];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void PutHeight(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var __call = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        /// <summary>
        /// SetRectangle and SetRectangleFromLTRB use the same four-int delegate type at slots 15
        /// and 20, so only the slot decides whether the last two numbers mean width and height or
        /// right and bottom. Passing a width where a right is expected compiles and runs without a
        /// managed error.
        /// </summary>
        public override void SetRectangle(int Left, int Top, int Width, int Height)
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var __call = (Delegates.Func_int_IntPtr_int_int_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_int_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Left, Top, Width, Height);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override void CopyFrom(global::FREngine.IFRRectangle From)
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null From is sent as a zero pointer; the outcome is whatever status the native
            // call returns, and a failure throws.
            var __arg0 = From is null ? IntPtr.Zero : From.__Instance;
            var __copy0 = __call((__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[17];
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret0 starts at zero because __ret is null. The native call fills it, and a zero
            // result maps back to null rather than to a wrapper.
            var __ret0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ____ptr1 = new IntPtr(&__ret0);
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            __ret = __ret0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ret0, false);
            return __ret;
        }

        /// <summary>
        /// Right and bottom are read only from the native object, at slots 18 and 19. No managed
        /// arithmetic derives them from left, top, width and height.
        /// </summary>
        public override int GetRight()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[18];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override int GetBottom()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[19];
            var __call = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            int* __ret0 = &__ret;
            var ____ptr1 = __ret0;
            var __copy0 = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__copy0);
            return __ret;
        }

        public override void SetRectangleFromLTRB(int Left, int Top, int Right, int Bottom)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var __call = (Delegates.Func_int_IntPtr_int_int_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int_int_int));
            var __copy0 = __call((__Instance + __PointerAdjustment), Left, Top, Right, Bottom);
            Marshal.ThrowExceptionForHR(__copy0);
        }

        public virtual uint AddRef()
        {
            // Slot 1 adds one native reference and returns the count, with no status check.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance + __PointerAdjustment));
            return __ret;
        }

        public virtual uint Release()
        {
            // Slot 2 drops one native reference; Dispose(bool) calls it on both the explicit path
            // and the finalizer path.
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call((__Instance + __PointerAdjustment));
            return __ret;
        }

        public override void Dispose()
        {
            // Suppresses finalization after the release, so Release is not called a second time
            // for the same wrapper.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release is called first, while __Instance and the captured table still lead to the
            // native object.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A wrapper that is collected without ever being disposed releases its native reference
        /// here.
        /// </summary>
        ~IFRRectangleInternal() { Dispose(disposing: false); }
    }

}
