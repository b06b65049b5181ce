/*
 * Wraps a native document-metadata settings object and turns each property read or write into a
 * call through that object's function table. Each method reads a function pointer at a fixed byte
 * offset in the cached table and turns it into a delegate. It then passes the native address plus
 * __PointerAdjustment, together with the value or the address of a local that receives it, and
 * turns a failing status code into an exception. Both constructors fill __Instance and
 * __OriginalVTables, and every later call depends on them. Lifetime follows native reference
 * counting: disposal and finalization call Release before the base cleanup runs.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Overrides every accessor of DocumentContentInfoWritingParams so the managed object forwards
    /// each setting to the native instance at __Instance instead of holding the values itself.
    /// </summary>
    internal unsafe class IDocumentContentInfoWritingParamsInternal : DocumentContentInfoWritingParams, System.IDisposable
    {
        /// <summary>
        /// Copies the given native struct by value into a block from Marshal.AllocHGlobal, sized by
        /// sizeof of the struct, and returns that block's address.
        /// </summary>
        private static void* __CopyValue(IDocumentContentInfoWritingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IDocumentContentInfoWritingParams.__Internal));
            *(IDocumentContentInfoWritingParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over a new unmanaged copy of a struct that the caller holds by value,
        /// rather than over an existing native pointer.
        /// </summary>
        internal IDocumentContentInfoWritingParamsInternal(IDocumentContentInfoWritingParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The flag is set only on this path, because only here did the wrapper allocate the
            // native memory itself; the pointer constructor leaves it untouched.
            __ownsNativeInstance = true;
            // Records this wrapper in the shared map under its native address, which the chained
            // constructor has already set by this point.
            IDocumentContentInfoWritingParams.NativeToManagedMap[__Instance] = (IDocumentContentInfoWritingParams) this;
        }

        /// <summary>
        /// Wraps an existing native object at the given address; base(null) is passed because the
        /// address is assigned on the next lines.
        /// </summary>
        internal IDocumentContentInfoWritingParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // Zero adjustment means every call below passes the object's own address as the native
            // this pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            {
                // Reads the first pointer-sized field of the native object, its function-table
                // pointer, and caches it. Every method indexes this cached table, so the native
                // functions are resolved from the table captured here.
                __OriginalVTables = new void*[] { *(void**) ((IntPtr) __Instance + 0) };
            }
        }
        public override IEngine GetApplication()
        {
            // Table entries are eight bytes apart in this file: AddRef at 8, Release at 16, and
            // the accessors from 56 upward. The offsets therefore assume 8-byte pointers, and each
            // offset must match the native method order exactly.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            // A delegate is created from the raw pointer on every call; nothing is cached between
            // calls.
            var ___GetApplicationDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __ret = IntPtr.Zero;
            // The native side writes the engine's interface pointer into __ret through the address
            // passed here; __ret starts at zero, so it stays null if nothing is written.
            var __nativeResult = ___GetApplicationDelegate(__Instance + __PointerAdjustment, new IntPtr(&__ret));
            // Marshal.ThrowExceptionForHR throws only for a failing status, so a failed call never
            // reaches the wrapping below.
            Marshal.ThrowExceptionForHR(__nativeResult);
            IEngine __result0;
            // A null native result maps to a null IEngine instead of a wrapper around address
            // zero.
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = IEngine.__CreateInstance(__ret, false);
            var ____result0 = __result0;
            return ____result0;
        }

        public override bool GetWriteAuthor()
        {
            // Starts at false so the returned value is defined before the native call fills it
            // through the ref argument.
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var ___GetWriteAuthorDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteAuthorDelegate(__Instance + __PointerAdjustment, ref __value);
            // On a failing status the exception is thrown here, so the caller never sees the
            // default false as if it were a real setting.
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        /// <summary>
        /// Each Put method is the twin of its Get: the table offset is eight bytes higher, and the
        /// value is passed directly instead of by address.
        /// </summary>
        public override void PutWriteAuthor(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var ___PutWriteAuthorDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteAuthorDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override bool GetWriteCreator()
        {
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var ___GetWriteCreatorDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteCreatorDelegate(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteCreator(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var ___PutWriteCreatorDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteCreatorDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override bool GetWriteKeywords()
        {
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var ___GetWriteKeywordsDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteKeywordsDelegate(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteKeywords(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var ___PutWriteKeywordsDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteKeywordsDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override bool GetWriteProducer()
        {
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var ___GetWriteProducerDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteProducerDelegate(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteProducer(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            var ___PutWriteProducerDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteProducerDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override bool GetWriteSubject()
        {
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var ___GetWriteSubjectDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteSubjectDelegate(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteSubject(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var ___PutWriteSubjectDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteSubjectDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override bool GetWriteTitle()
        {
            var __value = (bool)default(bool);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var ___GetWriteTitleDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __nativeResult = ___GetWriteTitleDelegate(__Instance + __PointerAdjustment, ref __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteTitle(bool Value)
        {
            var __value = (bool) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var ___PutWriteTitleDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __nativeResult = ___PutWriteTitleDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        /// <summary>
        /// For the two date settings the order is reversed: the Put entry comes before the Get
        /// entry, at 160 then 168, and 176 then 184.
        /// </summary>
        public override void PutWriteCreationDate(WriteDateEnum Value)
        {
            // The enum is passed by value to the native setter; no range check is made here, so
            // any WriteDateEnum value, named or not, reaches the native side.
            var __value = (WriteDateEnum) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var ___PutWriteCreationDateDelegate = (Delegates.Func_int_IntPtr_FREngine_WriteDateEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_WriteDateEnum));
            var __nativeResult = ___PutWriteCreationDateDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override WriteDateEnum GetWriteCreationDate()
        {
            var __value = (WriteDateEnum)default(WriteDateEnum);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            var ___GetWriteCreationDateDelegate = (Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr));
            // Unlike the bool getters, the enum getters pass the address of the local directly,
            // using the unsafe context of the class.
            var __nativeResult = ___GetWriteCreationDateDelegate(__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        public override void PutWriteModificationDate(WriteDateEnum Value)
        {
            var __value = (WriteDateEnum) Value;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            var ___PutWriteModificationDateDelegate = (Delegates.Func_int_IntPtr_FREngine_WriteDateEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_WriteDateEnum));
            var __nativeResult = ___PutWriteModificationDateDelegate(__Instance + __PointerAdjustment, __value);
            Marshal.ThrowExceptionForHR(__nativeResult);
        }

        public override WriteDateEnum GetWriteModificationDate()
        {
            var __value = (WriteDateEnum)default(WriteDateEnum);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 184);
            var ___GetWriteModificationDateDelegate = (Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_WriteDateEnumPtr));
            var __nativeResult = ___GetWriteModificationDateDelegate(__Instance + __PointerAdjustment, &__value);
            Marshal.ThrowExceptionForHR(__nativeResult);
            return __value;
        }

        /// <summary>
        /// Entries at offsets 8 and 16 follow the standard COM IUnknown layout, AddRef then
        /// Release, and each returns the new reference count.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___AddRefDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Passes __Instance without __PointerAdjustment; since the constructor sets the
            // adjustment to zero, this is the same address the accessors use.
            var __ret = ___AddRefDelegate(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ReleaseDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___ReleaseDelegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            // Runs the release path with disposing set to true, then suppresses the finalizer so
            // the destructor does not run Release a second time for this object.
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // The native reference is released before base.Dispose runs, so the native object is
            // released while the managed base state still exists.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose() was never called; it releases the native reference with
        /// disposing set to false.
        /// </summary>
        ~IDocumentContentInfoWritingParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
