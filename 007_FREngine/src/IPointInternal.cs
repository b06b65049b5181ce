/*
 * Wraps one native point object, reading its function table once when the wrapper is built. Each
 * method takes a fixed slot from that table, turns it into a delegate and calls it with the
 * object's address. A failing status code becomes an exception. Slots 1 and 2 count references,
 * and slots 7 to 13 hold the coordinate getters and setters, the combined setter, the copy and the
 * engine lookup. Both disposal paths end by releasing one native reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    ///  Represents                       a rectangular point. Property <c>X</c> denotes the horizonal component of the point, and property <c>Y</c> - the vertical component  of the point.
    /// </summary>
    internal unsafe class IPointInternal : IPoint
    {
        /// <summary>
        /// Copies the by-value struct into a freshly allocated unmanaged block of the same size, so
        /// the wrapper points at memory that outlives the argument.
        /// </summary>
        private static void* __CopyValue(IPoint.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPoint.__Internal));
            *(IPoint.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IPointInternal(IPoint.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this constructor sets the ownership flag; the pointer constructor alone leaves
            // the wrapper treating the memory as not its own.
            __ownsNativeInstance = true;
            // Registers this wrapper in NativeToManagedMap under its native address.
            NativeToManagedMap[__Instance] = this;
        }

        internal IPointInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // With the adjustment fixed at zero, every call below passes __Instance itself as the
            // object address.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first word of a native object is its function-table pointer, and it is captured
            // here once for reuse by every method below.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        public override int GetX()
        {
            var __ret = default(int);
            // Slot 7 is the X getter; of the entries before it, only slots 1 and 2 are used in
            // this class.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The native getter writes through this pointer straight into the local __ret, so no
            // unmanaged memory is needed for the result.
            var __arg1 = &__ret;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            // Negative status codes throw here, before any value is returned. For example, if the
            // call writes 42 and returns 0, then 42 is returned; a negative return raises an
            // exception instead.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Adjusts                       the horizonal position of the point by setting the property <c>X</c> to the specified value.
        /// </summary>
        /// <param name="Value">Sets the property <c>X</c> to this value.</param>
        public override void PutX(int Value)
        {
            // Slot 8 receives the new value directly, and nothing is read back.
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg1 = Value;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// The property <c>Y</c>  denotes the vertical component  of the point.
        /// </summary>
        public override int GetY()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg1 = &__ret;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Adjusts                       the vertical position of the point by setting the property <c>Y</c> to the specified value.
        /// </summary>
        /// <param name="Value">Sets the property <c>Y</c> to this value.</param>
        public override void PutY(int Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg1 = Value;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void SetPoint(int X, int Y)
        {
            // Slot 11 sets both coordinates in one native call, where slots 8 and 10 would take
            // two calls.
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___delegate = (Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int));
            var __arg1 = X;
            var __arg2 = Y;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1, __arg2);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override void CopyFrom(IPoint From)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // A null source is passed as a zero pointer; otherwise only the source's native
            // address is passed, not its coordinates.
            var __arg1 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Retrieves a reference to <c>IEngine</c> interface.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null at this point, so __arg1 starts as zero and is overwritten
            // through __ptrarg1 by the native call.
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer after a successful call becomes null; any other pointer is wrapped by
            // IEngine.__CreateInstance.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : IEngine.__CreateInstance(__arg1);
            return ____ret;
        }

        /// <summary>
        /// Increments the reference count for an interface on an object.
        /// </summary>
        /// <returns>The method returns the new reference count. This value is intended to be used only for test purposes.</returns>
        public virtual uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Reference-count calls return the count directly, with no status check and no pointer
            // adjustment.
            var ___ret = ___delegate(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Decrements the reference count for an interface on an object.
        /// </summary>
        /// <returns>The method returns the new reference count. This value is intended to be used only for test purposes.</returns>
        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___delegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var ___ret = ___delegate(__Instance);
            return ___ret;
        }

        ~IPointInternal()
        {
            // Dispose(bool) calls Release whatever the flag says, so the finalizer also drops a
            // native reference.
            Dispose(false);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // After an explicit Dispose, this stops the finalizer from running Dispose(false) and
            // calling Release a second time.
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is dropped before the base class runs its own disposal.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    }
}
