/*
 * Wraps a native list of office-converter type values so that managed code can read, edit, count,
 * search and enumerate it through the native object's function table. Construction either copies a
 * native struct into new unmanaged memory and owns that copy, or wraps a pointer that already
 * exists. In both cases the first table pointer is captured once, and every later call indexes
 * into it by slot. Each method turns the function pointer at its slot into a delegate and calls it
 * with the instance pointer. A failing HRESULT becomes an exception before any output is read, and
 * disposal and finalization both end in one Release of the native reference.
 */
namespace FREngine
{
    using static global::System.Runtime.InteropServices.Marshal;
    using global::System;

    #pragma warning disable CS0108
    internal unsafe class IOfficeConvertersInternal : IOfficeConverters, IDisposable
    {
        #pragma warning restore CS0108
        /// <summary>
        /// Copies the struct passed by value into unmanaged memory, then chains to the pointer
        /// constructor. The wrapper is marked as owning that copy and is stored in the map kept by
        /// IEnumerable under its address, so a later lookup of the same pointer gives back this
        /// object.
        /// </summary>
        internal IOfficeConvertersInternal(FREngine.IOfficeConverters.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            FREngine.IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Keeps the raw pointer and reads its first pointer-sized word as the function table. That
        /// table goes into __OriginalVTables[0] and serves every call below, so the pointer must
        /// refer to a live object whose first field is its table. skipVTables has no effect on this
        /// path.
        /// </summary>
        internal IOfficeConvertersInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With an adjustment of 0, the instance pointer reaches native code unchanged.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
        }

        /// <summary>
        /// Allocates exactly sizeof(__Internal) bytes with AllocHGlobal and copies the struct into
        /// them bitwise. The memory lies outside the managed heap, so it does not move while native
        /// code holds its address.
        /// </summary>
        private static void* __CopyValue(FREngine.IOfficeConverters.__Internal native)
        {
            var ret = AllocHGlobal(sizeof(FREngine.IOfficeConverters.__Internal));
            *(FREngine.IOfficeConverters.__Internal*) ret = native;
            return ret.ToPointer();
        }

        #pragma warning disable CS0109
        public override FREngine.OfficeConverterTypeEnum GetElement(int Index)
        {
            // Each table entry is read as an 8-byte function pointer, so slot 8 sits at byte 8 * 8
            // = 64. The same stride holds in every method here.
            var __slot = 8;
            FREngine.OfficeConverterTypeEnum __out_Value;
            FREngine.OfficeConverterTypeEnum* _out_Value = &__out_Value;

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr));
            // The native call writes the element at Index into the local through its address.
            // ThrowExceptionForHR throws on a failure code, so a value that was never written is
            // not returned.
            var __ret = __delegate(__Instance + __PointerAdjustment, Index, _out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        #pragma warning disable CS0109
        public override void PutElement(int Index, FREngine.OfficeConverterTypeEnum Value)
        {
            // Writes Value at Index through slot 9. The delegate type fixes the argument order as
            // Index, then Value.
            var __slot = 9;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnum)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnum));
            var __ret = __delegate(__Instance + __PointerAdjustment, Index, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override global::FREngine.IEngine GetApplication()
        {
            var __slot = 10;
            global::FREngine.IEngine __out_App = default(global::FREngine.IEngine);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __out_App is still null at this point, so the native side gets the address of a
            // zeroed pointer slot to fill in.
            var __pOut_App = __out_App == null ? global::System.IntPtr.Zero : __out_App.__Instance;
            var _out_App = new IntPtr(&__pOut_App);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_App);
            ThrowExceptionForHR(__ret);
            // A zero pointer after a successful call becomes null. Any other pointer is wrapped
            // with IEngine.__CreateInstance.
            __out_App = __pOut_App == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__pOut_App);
            return __out_App;
        }

        #pragma warning disable CS0109
        public override int GetCount()
        {
            var __slot = 11;
            int __out_Count = default(int);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_intPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_intPtr));
            // The count is written into the local through this address, and an exception on
            // failure prevents the return.
            var _out_Count = &__out_Count;
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_Count);
            ThrowExceptionForHR(__ret);
            return __out_Count;
        }

        #pragma warning disable CS0109
        public override FREngine.OfficeConverterTypeEnum Item(int Index)
        {
            // Reads an element by Index through slot 12, using the same delegate signature as
            // GetElement at slot 8.
            var __slot = 12;
            FREngine.OfficeConverterTypeEnum __out_Value;
            FREngine.OfficeConverterTypeEnum* _out_Value = &__out_Value;

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_int_FREngine_OfficeConverterTypeEnumPtr));
            var __ret = __delegate(__Instance + __PointerAdjustment, Index, _out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        #pragma warning disable CS0109
        public override void InsertAt(FREngine.OfficeConverterTypeEnum Value, int Index)
        {
            var __slot = 13;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_int)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_int));
            // InsertAt passes Value before Index, the reverse of PutElement. The delegate type
            // dictates this order, so swapping the arguments would no longer match the native
            // signature.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value, Index);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override void Add(FREngine.OfficeConverterTypeEnum Value)
        {
            var __slot = 14;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum));
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override void DeleteAt(int Index)
        {
            var __slot = 15;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            // DeleteAt removes by Index through slot 15. DeleteAll at slot 16 takes only the
            // instance pointer.
            var __delegate = (Delegates.Func_int_IntPtr_int)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = __delegate(__Instance + __PointerAdjustment, Index);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override void DeleteAll()
        {
            var __slot = 16;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr));
            var __ret = __delegate(__Instance + __PointerAdjustment);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override int Find(FREngine.OfficeConverterTypeEnum Value)
        {
            var __slot = 17;
            int __out_Index = default(int);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_intPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_FREngine_OfficeConverterTypeEnum_intPtr));
            var _out_Index = &__out_Index;
            // Slot 17 writes the position found for Value into __out_Index. That position is
            // returned only after the HRESULT check has passed.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value, _out_Index);
            ThrowExceptionForHR(__ret);
            return __out_Index;
        }

        #pragma warning disable CS0109
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            // In this table the enumerator comes from slot 7, just before the list methods that
            // start at slot 8.
            var __slot = 7;
            global::FREngine.IEnumerator __out_Enumerator = default(global::FREngine.IEnumerator);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __pOut_Enumerator = __out_Enumerator == null ? global::System.IntPtr.Zero : __out_Enumerator.__Instance;
            var _out_Enumerator = new IntPtr(&__pOut_Enumerator);
            var __ret = __delegate(__Instance, _out_Enumerator);
            ThrowExceptionForHR(__ret);
            // A nonzero pointer is wrapped with IEnumerator.__CreateInstance. The next line then
            // casts the wrapper to IEnumeratorInternal and sets OfficeConverterTypeEnum as its
            // element type and 0 as its offset.
            __out_Enumerator = __pOut_Enumerator == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__pOut_Enumerator);
            ((global::FREngine.IEnumeratorInternal) __out_Enumerator).CollectionElementType = typeof(OfficeConverterTypeEnum); ((global::FREngine.IEnumeratorInternal) __out_Enumerator).UnknownOffset = 0;
            return __out_Enumerator;
        }

        /// <summary>
        /// AddRef and Release are IUnknown slots 1 and 2. They return the new reference count
        /// rather than an HRESULT, which is why no exception check follows.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = 1;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        /// <summary>
        /// Returns the count left after dropping one reference, and Dispose(bool) calls it.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = 2;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        /// <summary>
        /// Runs the disposing path, then suppresses finalization so that the finalizer does not
        /// issue a second Release for the same wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        private bool __released;

        /// <summary>
        /// The first call drops the native reference before the base class's disposal runs. Both
        /// Dispose() and the finalizer reach this method.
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

        ~IOfficeConvertersInternal()
        {
            // The finalizer path passes false but still calls Release through Dispose(bool).
            Dispose(false);
        }
    }
}
