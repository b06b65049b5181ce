/*
 * Wraps a native collection of PDF picture objects, reading its function table once at
 * construction and calling each operation through a fixed slot. Slot 7 creates an enumerator and
 * slots 8 and 11 fetch an element by zero-based index. Slot 9 returns the engine and slot 10 the
 * count. Slots 12, 13 and 14 delete one element, delete all elements and add a new element. Every
 * element fetch and every added picture comes back as a new IPDFPicture wrapper built from the
 * returned native address. A loop over GetCount and Item therefore visits indexes 0, 1 and 2 when
 * the count is 3, and each wrapper releases its own reference when disposed. Failing status codes
 * become exceptions, and disposal releases one native reference.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    ///  Represents a collection of objects of the type <c>IPDFPicture</c>.
    /// </summary>
    internal unsafe class IPDFPicturesInternal : IPDFPictures
    {
        /// <summary>
        /// The struct value is copied into an unmanaged block of its own size, so the wrapper gets
        /// a native address that outlasts the argument.
        /// </summary>
        private static void* __CopyValue(IPDFPictures.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPDFPictures.__Internal));
            *(IPDFPictures.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IPDFPicturesInternal(IPDFPictures.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Only this constructor marks the copied block as owned by the wrapper.
            __ownsNativeInstance = true;
            // The map is reached through IEnumerable, and this wrapper is registered under its
            // native address.
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        internal IPDFPicturesInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            // A zero adjustment means every slot call gets __Instance as the object address.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the function-table pointer from the object's first word once, for reuse by
            // every method.
            __OriginalVTables = new void*[] { ((void**) __Instance)[0] };
        }

        /// <summary>
        /// Provides information about the object at a specified index within the collection through an interface that belongs to that object. This method can also be used to enumerate all objects in the collection.
        /// </summary>
        /// <param name="Index">Specifies the zero-based index of the collection item whose information is requested.</param>
        /// <returns>Points to an interface that belongs to the object at the specified position within the array. This interface can then be used to obtain specific information about the object at the specified position.</returns>
        public override IPDFPicture GetElement(int Index)
        {
            IPDFPicture __ret = null;
            // Slot 8 takes an index and writes an element address back, with the same signature as
            // Item's slot 11.
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = Index;
            // __ret is always null here, so the out argument starts at zero before the native call
            // fills it.
            var __arg2 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg2 = new IntPtr(&__arg2);
            // An index outside 0 to count minus 1 shows up here only as the native failure code,
            // thrown as an exception.
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1, __ptrarg2);
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer becomes null; any other pointer is wrapped anew by
            // IPDFPicture.__CreateInstance.
            var ____ret = __arg2 == global::System.IntPtr.Zero ? null : IPDFPicture.__CreateInstance(__arg2);
            return ____ret;
        }

        /// <summary>
        /// Retrieves a reference to <c>IEngine</c> interface.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine __ret = null;
            // Slot 9 returns the engine through an out pointer, using the same zero-start pattern.
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer becomes null; any other pointer is wrapped by
            // IEngine.__CreateInstance.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : IEngine.__CreateInstance(__arg1);
            return ____ret;
        }

        /// <summary>
        /// read-only property. The number of pictures stored in a collection.
        /// </summary>
        public override int GetCount()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The count is written by the native call straight into the local __ret through this
            // pointer.
            var __arg1 = &__ret;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            // A failing code throws before any count is returned; on success the written value is
            // returned, for example 3 for three pictures.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        /// <summary>
        /// Provides an interface to an object of type <c>IPDFPicture</c> by its zero-based index position within the collection.
        /// </summary>
        /// <param name="Index">Specifies the zero-based index of the collection item that is requested.</param>
        /// <returns>Points to the interface on an object that supports the <c>IPDFPicture</c> interface that belongs to the object at the specified position within the collection. This interface can then be used to obtain specific information about the picture at the specified position within the collection.</returns>
        public override IPDFPicture Item(int Index)
        {
            IPDFPicture __ret = null;
            // Slot 11 is the indexed accessor, separate from slot 8 but with the same argument
            // order: object, index, out pointer.
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___delegate = (Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var __arg1 = Index;
            var __arg2 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg2 = new IntPtr(&__arg2);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1, __ptrarg2);
            Marshal.ThrowExceptionForHR(___ret);
            // Each call builds a new wrapper, so two calls with the same index give two managed
            // objects.
            var ____ret = __arg2 == global::System.IntPtr.Zero ? null : IPDFPicture.__CreateInstance(__arg2);
            return ____ret;
        }

        /// <summary>
        /// Deletes the object at the specified index from the collection.
        /// </summary>
        /// <param name="Index">Specifies the zero-based index position in the collection that identifies the picture to be deleted.</param>
        public override void DeleteAt(int Index)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___delegate = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            // The index is passed unchanged; any range check is left to the native method, whose
            // failure code throws on the next line.
            var __arg1 = Index;
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __arg1);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Deletes all the objects in the collection.
        /// </summary>
        public override void DeleteAll()
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            // Slot 13 takes only the object address, so its delegate type has no further
            // arguments.
            var ___delegate = (Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr));
            var ___ret = ___delegate((__Instance + __PointerAdjustment));
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Adds a new picture to the collection.
        /// </summary>
        /// <returns>Points to an interface that belongs to the new <c>IPDFPicture</c> object.</returns>
        public override IPDFPicture AddNew()
        {
            IPDFPicture __ret = null;
            // Slot 14 creates the element natively and returns its address through the out
            // pointer, which starts at zero.
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            var ___ret = ___delegate((__Instance + __PointerAdjustment), __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // The new picture is returned as a new IPDFPicture wrapper, or null if the native call
            // wrote a zero pointer.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : IPDFPicture.__CreateInstance(__arg1);
            return ____ret;
        }

        /// <summary>
        /// Creates an enumerator object for the collection, usually for use in a For Each loop.
        /// </summary>
        /// <returns>Returns an interface pointer to the enumerator object.</returns>
        public override IEnumerator GetEnumerator()
        {
            IEnumerator __ret = null;
            // The enumerator comes from slot 7, which sits ahead of the element-access slots in
            // the table.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var __ptrarg1 = new IntPtr(&__arg1);
            // Passes __Instance without adding __PointerAdjustment; the constructor fixes the
            // adjustment at zero, so this is the same address the other calls use.
            var ___ret = ___delegate(__Instance, __ptrarg1);
            Marshal.ThrowExceptionForHR(___ret);
            // The enumerator wrapper is then tagged with IPDFPicture as its element type and an
            // offset of zero.
            var ____ret = __arg1 == global::System.IntPtr.Zero ? null : IEnumerator.__CreateInstance(__arg1);
            ((IEnumeratorInternal) ____ret).CollectionElementType = typeof(IPDFPicture);
            ((IEnumeratorInternal) ____ret).UnknownOffset = 0;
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
            // Reference-count calls skip the status check and return the native count unchanged.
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

        ~IPDFPicturesInternal()
        {
            // The finalizer passes false, but Dispose(bool) still calls Release.
            Dispose(false);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Keeps the finalizer from calling Release a second time after an explicit Dispose.
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is dropped first, then base.Dispose runs with the same flag.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }
    }
}
