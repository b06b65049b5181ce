/*
 * Lets managed callers read and change a native object's layout-detection switches, and copy, save
 * and load the whole block of settings. Every method takes the same path: read a function pointer
 * at a fixed byte offset from the function table captured at construction, turn it into a
 * delegate, and call it with the native instance pointer plus any argument. A failing HRESULT then
 * becomes an exception through Marshal.ThrowExceptionForHR. Getters hand the native side a managed
 * bool by reference and return what it wrote, while setters pass the value straight through.
 * Lifetime rests on the native reference count: Dispose releases one reference, and the finalizer
 * does the same if Dispose was never called.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Instances are built either from a raw native pointer or from a struct value that is first
    /// copied to unmanaged memory. In both cases __Instance ends up pointing at an object whose
    /// first word is its function table.
    /// </summary>
    unsafe internal class IDocumentStructureDetectionParamsInternal : FREngine.DocumentStructureDetectionParams, IDisposable
    {
        /// <summary>
        /// Allocates an unmanaged block exactly the size of the struct and copies the value into
        /// it, so the object points at memory with a stable address instead of a managed copy that
        /// could move or go out of scope. The caller receives the raw pointer.
        /// </summary>
        private static unsafe void* __CopyValue(IDocumentStructureDetectionParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IDocumentStructureDetectionParams.__Internal));
            *(IDocumentStructureDetectionParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The chained constructor runs first, so __Instance is already set when it is used as the
        /// key below. Marking ownership tells the base class the block came from __CopyValue.
        /// Registering in NativeToManagedMap lets later lookups by the same native address return
        /// this object rather than build a new one.
        /// </summary>
        internal IDocumentStructureDetectionParamsInternal(IDocumentStructureDetectionParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IDocumentStructureDetectionParams.NativeToManagedMap[__Instance] = (IDocumentStructureDetectionParams) this;
        }

        /// <summary>
        /// Takes the pointer as given, without copying it or adding a reference. The base is
        /// constructed with null, and all native state is set here instead.
        /// </summary>
        internal IDocumentStructureDetectionParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // A zero adjustment means every call below passes __Instance itself as the native this
            // pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the first pointer-sized word at the native address, which is the function
            // table. It is captured once, and every method indexes into this saved table rather
            // than rereading the object.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }


        /// <summary>
        /// With 8-byte pointers, offset 56 selects entry 7 of the table. The native method writes
        /// an engine pointer into __arg0 through __ptrArg0; because __ret is still null at that
        /// point, __arg0 starts as zero.
        /// </summary>
        public override FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 56);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptrArg0);
            // ThrowExceptionForHR does nothing for zero or other success codes and throws for
            // negative ones, so __arg0 is read only after success.
            Marshal.ThrowExceptionForHR(__ret1);
            // A zero result yields null; otherwise __CreateInstance wraps the returned pointer,
            // with false as its second argument.
            __ret = __arg0 == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// Offset 64 is entry 8. A null From is sent as a zero pointer and left to the native side
        /// to accept or reject, and a rejection surfaces as an exception. Only From's native
        /// instance pointer is passed, so the native side reads the source object directly and
        /// nothing is copied on the managed side.
        /// </summary>
        public override void CopyFrom(FREngine.DocumentStructureDetectionParams From)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 64);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : ((global::FREngine.DocumentStructureDetectionParams)From).__Instance;
            var __ret = __call(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Path goes to a delegate whose signature takes a character pointer, so the string is
        /// marshaled by that delegate's rules. The file format and how an existing file is treated
        /// are decided natively, and any failure code throws.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 72);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Uses the entry right after SaveToFile, at offset 80, with the same string-passing and
        /// error rules.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 80);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = __call(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Same out-pointer pattern as GetApplication, at offset 88: the native side writes a
        /// handle pointer, and zero comes back as null rather than as an empty object.
        /// </summary>
        public override FREngine.IHandle SaveToMemory()
        {
            FREngine.IHandle __ret = null;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 88);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptrArg0 = new IntPtr(&__arg0);
            var __ret1 = __call(__Instance + __PointerAdjustment, __ptrArg0);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = __arg0 == IntPtr.Zero ? null : FREngine.IHandle.__CreateInstance(__arg0, false);
            return __ret;
        }

        /// <summary>
        /// HGlobal is passed as a raw 64-bit number, so the caller must supply an address the
        /// native side can read. The value is not checked on the managed side.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 96);
            var __call = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            var __ret = __call(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Each switch has its getter and setter in adjacent entries, getter first. Running titles
        /// use offsets 104 and 112, that is entries 13 and 14, and each later switch moves both
        /// offsets up by 16.
        /// </summary>
        public override bool GetDetectRunningTitles()
        {
            // Starts as false so the value is defined before the call; the native method
            // overwrites it through the ref argument.
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 104);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            // Throwing before the value is copied means a failed read never returns the initial
            // false as if it were a real setting.
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        /// <summary>
        /// The bool is passed by value. A failing code from the native side throws, so a normal
        /// return means the setting was accepted.
        /// </summary>
        public override void PutDetectRunningTitles(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 112);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 120 and 128, entries 15 and 16, with the same ref pattern as running titles.
        /// </summary>
        public override bool GetDetectFootnotes()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 120);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectFootnotes(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 128);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 136 and 144, entries 17 and 18.
        /// </summary>
        public override bool GetDetectCaptions()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 136);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectCaptions(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 144);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 152 and 160, entries 19 and 20.
        /// </summary>
        public override bool GetDetectColumns()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 152);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectColumns(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 160);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 168 and 176, entries 21 and 22.
        /// </summary>
        public override bool GetDetectTableOfContents()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 168);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectTableOfContents(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 176);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 184 and 192, entries 23 and 24.
        /// </summary>
        public override bool GetDetectOverflowingParagraphs()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 184);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectOverflowingParagraphs(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 192);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 200 and 208, entries 25 and 26.
        /// </summary>
        public override bool GetDetectLists()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 200);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectLists(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 208);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Offsets 216 and 224, entries 27 and 28.
        /// </summary>
        public override bool GetDetectHeadlines()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 216);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override void PutDetectHeadlines(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 224);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// The last pair, at offsets 232 and 240, entries 29 and 30.
        /// </summary>
        public override bool GetClassifySeparators()
        {
            var ___ret = false;
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 232);
            var __call = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __ret = __call(__Instance + __PointerAdjustment, ref ___ret);
            Marshal.ThrowExceptionForHR(__ret);
            bool __value0;
            __value0 = ___ret;
            return __value0;
        }

        public override unsafe void PutClassifySeparators(bool Value)
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 240);
            var __call = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __call(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Entries 1 and 2, at offsets 8 and 16, are the reference-count methods of the COM
        /// IUnknown layout. Unlike the methods above, these return the new count instead of an
        /// HRESULT, so nothing is thrown. They pass __Instance without the adjustment, which gives
        /// the same pointer here because the adjustment is zero.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Returns the count left after dropping one reference. Once the count reaches zero the
        /// native object may be freed, and no method here may be called on it again.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = * (void**) (((IntPtr) __OriginalVTables[0]) + 16);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new System.IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
        }

        /// <summary>
        /// Suppressing finalization after an explicit dispose keeps the finalizer from calling
        /// Dispose(false), and so Release, a second time for the same reference.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before the base cleanup for both values of disposing, so the finalizer path
        /// also drops the native reference.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (__released)
                return;
            __released = true;
            Release();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only if Dispose() was never called.
        /// </summary>
        ~IDocumentStructureDetectionParamsInternal()
        {
            Dispose(false);
        }
    }
}
