/*
 * Wraps native COM-style objects for detected languages, split regions and PDF attachments so that
 * managed callers can use them through the abstract FREngine types. Each wrapper caches the
 * object's vtable pointer when it is built. Every method then takes a function pointer from a
 * fixed slot and calls it with the object pointer and an out-argument. A failing HRESULT becomes
 * an exception, and any returned object pointer is wrapped with the matching __CreateInstance.
 * Collection wrappers hand out element wrappers and enumerators tagged with the element type.
 * Lifetime runs through AddRef and Release on slots 1 and 2, and both Dispose and the finalizer
 * end in Release before the base disposal runs.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// Wraps one detected language: the engine accessor is on slot 7, the internal name string on
    /// slot 8 and the word count on slot 9.
    /// </summary>
    internal unsafe class IDetectedLanguageInternal : global::FREngine.IDetectedLanguage
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the __Internal struct and copies the struct into
        /// it by value, so the wrapper points at its own block and not at the caller's copy; the
        /// by-value constructor then owns that block.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IDetectedLanguage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IDetectedLanguage.__Internal));
            *(global::FREngine.IDetectedLanguage.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// By-value constructor: it chains to the pointer constructor with the fresh copy, then
        /// sets __ownsNativeInstance and records the wrapper in NativeToManagedMap under its
        /// pointer, so a lookup of that address finds this object.
        /// </summary>
        internal IDetectedLanguageInternal(global::FREngine.IDetectedLanguage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Pointer constructor: it takes no ownership and adds no map entry. It reads the first
        /// pointer-sized word of the native object, which in COM layout is the vtable address, and
        /// keeps it in __OriginalVTables[0]. Every call below indexes that cached table, so the
        /// native object must stay alive while this wrapper is used.
        /// </summary>
        internal IDetectedLanguageInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With zero adjustment, the this-pointer passed to native methods is __Instance
            // unchanged.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // Slot 7 of the cached vtable, read as a pointer-sized entry, sits 56 bytes into the
            // table in a 64-bit process and 28 bytes in a 32-bit one. Its signature is the object
            // pointer plus an out-pointer, and it returns an HRESULT.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[7]);
            // Because __ret is still null here, the out slot starts as IntPtr.Zero; the native
            // method writes the engine pointer into it through __ptr0.
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            // Throws the exception mapped from a negative HRESULT; success codes, including
            // S_FALSE, pass through without throwing.
            Marshal.ThrowExceptionForHR(____result);
            // A zero pointer left in the slot becomes a null engine rather than a wrapper around
            // address zero.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override string GetInternalName()
        {
            var __ret = default(string);
            // Slot 8 returns a char pointer through the out-argument instead of filling a caller
            // buffer.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint*, int>) ((void**) __OriginalVTables[0])[8]);
            var __ret0 = default(global::System.IntPtr);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), &__ret0);
            Marshal.ThrowExceptionForHR(____result);
            // Reads the native string as ANSI up to its terminating zero byte; a zero pointer
            // yields null, not an empty string.
            __ret = Marshal.PtrToStringAnsi(__ret0);
            return __ret;
        }

        public override int GetWordsCount()
        {
            var __ret = default(int);
            // Slot 9 writes the count straight into the storage of __ret, so no separate
            // marshaling step is needed.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int*, int>) ((void**) __OriginalVTables[0])[9]);
            var __arg0 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            // On failure this throws, so the value returned below is always one the native side
            // wrote during a successful call.
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        /// <summary>
        /// Slot 1 is AddRef in the IUnknown layout: it increments the native reference count and
        /// returns the new count. It passes __Instance directly, which equals the adjusted pointer
        /// while __PointerAdjustment is zero.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[1]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        /// <summary>
        /// Slot 2 is Release: it decrements the native count and returns what remains. Once the
        /// count reaches zero, the native object may free itself, and after that neither __Instance
        /// nor the cached vtable may be used.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[2]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        /// <summary>
        /// Public disposal runs the shared path with disposing set to true, then suppresses
        /// finalization so the finalizer does not call Release again for this wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs first, while __Instance still points at the native object, and only then
        /// does the base class finish its own disposal.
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
        /// Finalizer path for wrappers that were never disposed: it calls Dispose(false), so
        /// Release still runs once when the collector finalizes the object.
        /// </summary>
        ~IDetectedLanguageInternal()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Wraps a collection of detected languages, with the enumerator on slot 7, GetElement on slot
    /// 8, the engine on slot 9, the count on slot 10 and Item on slot 11.
    /// </summary>
    internal unsafe class IDetectedLanguagesInternal : global::FREngine.IDetectedLanguages
    {
        /// <summary>
        /// Same copy step as for a single language, sized for this collection's own __Internal
        /// struct.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IDetectedLanguages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IDetectedLanguages.__Internal));
            *(global::FREngine.IDetectedLanguages.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IDetectedLanguagesInternal(global::FREngine.IDetectedLanguages.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Caches the vtable for later slot lookups and takes no ownership of the native
        /// collection.
        /// </summary>
        internal IDetectedLanguagesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override global::FREngine.IDetectedLanguage GetElement(int Index)
        {
            var __ret = default(global::FREngine.IDetectedLanguage);
            // Slot 8 takes the index as a plain int followed by the out slot. No range check is
            // done here: any bound check is left to the native method, whose HRESULT is checked
            // two lines below.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int, nint, int>) ((void**) __OriginalVTables[0])[8]);
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), Index, __ptr1);
            Marshal.ThrowExceptionForHR(____result);
            // Each successful call wraps the written pointer through
            // IDetectedLanguage.__CreateInstance, and the result is null when nothing was written.
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IDetectedLanguage.__CreateInstance(__arg1);
            return __ret;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[9]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override int GetCount()
        {
            var __ret = default(int);
            // The count comes from slot 10 through the same int out-pointer pattern used for the
            // word count.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int*, int>) ((void**) __OriginalVTables[0])[10]);
            var __arg0 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override global::FREngine.IDetectedLanguage Item(int Index)
        {
            var __ret = default(global::FREngine.IDetectedLanguage);
            // Item uses slot 11 with the same signature and the same wrapping as GetElement on
            // slot 8, so callers can use either accessor.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int, nint, int>) ((void**) __OriginalVTables[0])[11]);
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), Index, __ptr1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.IDetectedLanguage.__CreateInstance(__arg1);
            return __ret;
        }

        public override global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(global::FREngine.IEnumerator);
            // Slot 7 returns a native enumerator. This call passes __Instance without
            // __PointerAdjustment, which is the same address while the adjustment stays zero.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[7]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) __Instance, __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            // Wraps the enumerator, then on its IEnumeratorInternal view sets
            // CollectionElementType to IDetectedLanguage and UnknownOffset to zero, so the items
            // it yields are wrapped as detected languages; the cast requires __CreateInstance to
            // return that internal type.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.IDetectedLanguage);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[1]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[2]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Same release-then-base order as the single-language wrapper, here dropping this
            // wrapper's reference on the whole collection.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IDetectedLanguagesInternal()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Wraps one region split across pages, with the source page index on slot 7, the current page
    /// index on slot 8, the source region on slot 9 and the engine on slot 10.
    /// </summary>
    internal unsafe class ISplitRegionInternal : global::FREngine.ISplitRegion
    {
        private static void* __CopyValue(global::FREngine.ISplitRegion.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ISplitRegion.__Internal));
            *(global::FREngine.ISplitRegion.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning constructor: it copies the struct into unmanaged memory, marks the wrapper as
        /// owner and registers it in NativeToManagedMap.
        /// </summary>
        internal ISplitRegionInternal(global::FREngine.ISplitRegion.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ISplitRegionInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override int GetSourcePageIndex()
        {
            var __ret = default(int);
            // The page index is returned exactly as the native side writes it; no shift between
            // zero-based and one-based numbering happens here.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int*, int>) ((void**) __OriginalVTables[0])[7]);
            var __arg0 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override int GetCurrentPageIndex()
        {
            var __ret = default(int);
            // Same int out-parameter pattern as GetSourcePageIndex, on the next slot, 8.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int*, int>) ((void**) __OriginalVTables[0])[8]);
            var __arg0 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override global::FREngine.IRegion GetSourceRegion()
        {
            var __ret = default(global::FREngine.IRegion);
            // Slot 9 writes a region pointer, which is wrapped as IRegion or returned as null when
            // nothing was written.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[9]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IRegion.__CreateInstance(__arg0);
            return __ret;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // The engine accessor sits on slot 10 here, not on slot 7 as for a detected language,
            // because this interface places three methods of its own first. Slot numbers belong to
            // each interface and cannot be copied between wrappers.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[10]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[1]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[2]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before the base disposal; the finalizer
            // reaches the same path with disposing set to false.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ISplitRegionInternal()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Wraps a collection of split regions: it adds GetSourcePageIndex(Index) on slot 12 to the
    /// same enumerator, element, engine, count and item slots as the language collection.
    /// </summary>
    internal unsafe class ISplitRegionsInternal : global::FREngine.ISplitRegions
    {
        private static void* __CopyValue(global::FREngine.ISplitRegions.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ISplitRegions.__Internal));
            *(global::FREngine.ISplitRegions.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal ISplitRegionsInternal(global::FREngine.ISplitRegions.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ISplitRegionsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override global::FREngine.ISplitRegion GetElement(int Index)
        {
            var __ret = default(global::FREngine.ISplitRegion);
            // Slot 8 takes the index and an out slot for the element pointer; any range check is
            // left to the native side and surfaces through the HRESULT check.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int, nint, int>) ((void**) __OriginalVTables[0])[8]);
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), Index, __ptr1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISplitRegion.__CreateInstance(__arg1);
            return __ret;
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[9]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override int GetCount()
        {
            var __ret = default(int);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int*, int>) ((void**) __OriginalVTables[0])[10]);
            var __arg0 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override global::FREngine.ISplitRegion Item(int Index)
        {
            var __ret = default(global::FREngine.ISplitRegion);
            // Item on slot 11 mirrors GetElement, including the null result when no pointer is
            // written.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int, nint, int>) ((void**) __OriginalVTables[0])[11]);
            var __arg1 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr1 = new IntPtr(&__arg1);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), Index, __ptr1);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg1 == IntPtr.Zero ? null : global::FREngine.ISplitRegion.__CreateInstance(__arg1);
            return __ret;
        }

        public override int GetSourcePageIndex(int Index)
        {
            var __ret = default(int);
            // Slot 12 takes the element index followed by an int out-pointer, so a caller can read
            // one entry's source page without wrapping the element itself.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, int, int*, int>) ((void**) __OriginalVTables[0])[12]);
            var __arg1 = &__ret;
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), Index, __arg1);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(global::FREngine.IEnumerator);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[7]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) __Instance, __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            // Tags the new enumerator with ISplitRegion as its element type and a zero
            // UnknownOffset, so items it yields are wrapped as split regions; as in the language
            // collection, this depends on the cast to IEnumeratorInternal.
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.ISplitRegion);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[1]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[2]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the collection's reference; element wrappers obtained earlier hold their
            // own references and are disposed separately.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~ISplitRegionsInternal()
        {
            Dispose(false);
        }
    }

    /// <summary>
    /// Wraps one file attached to a PDF document: the engine is on slot 7, the description on 8,
    /// the file name on 9, the binding on 10, save-to-file on 11, save-to-memory on 12 and the file
    /// format on 13.
    /// </summary>
    internal unsafe class IPDFAttachmentInternal : global::FREngine.IPDFAttachment
    {
        private static void* __CopyValue(global::FREngine.IPDFAttachment.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IPDFAttachment.__Internal));
            *(global::FREngine.IPDFAttachment.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Owning constructor, with the same copy-and-register steps as the other wrappers.
        /// </summary>
        internal IPDFAttachmentInternal(global::FREngine.IPDFAttachment.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IPDFAttachmentInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[7]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override string GetDescription()
        {
            var __ret = default(string);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint*, int>) ((void**) __OriginalVTables[0])[8]);
            var __ret0 = default(global::System.IntPtr);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), &__ret0);
            Marshal.ThrowExceptionForHR(____result);
            // The description is read as ANSI; a zero pointer from native gives null.
            __ret = Marshal.PtrToStringAnsi(__ret0);
            return __ret;
        }

        public override string GetFileName()
        {
            var __ret = default(string);
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint*, int>) ((void**) __OriginalVTables[0])[9]);
            var __ret0 = default(global::System.IntPtr);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), &__ret0);
            Marshal.ThrowExceptionForHR(____result);
            // The file name is read the same way, so characters outside the ANSI code page do not
            // come back exactly as stored natively.
            __ret = Marshal.PtrToStringAnsi(__ret0);
            return __ret;
        }

        public override global::FREngine.PDFAttachmentBindingEnum GetBinding()
        {
            // The enum local is left uninitialised and its address is handed to native to fill;
            // the HRESULT check ensures it is only returned after a successful call.
            global::FREngine.PDFAttachmentBindingEnum __ret;
            var __arg0 = &__ret;
            var __slot = ((delegate* unmanaged[Thiscall] <void*, global::FREngine.PDFAttachmentBindingEnum*, int>) ((void**) __OriginalVTables[0])[10]);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public override void SaveToFile(string Path)
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, sbyte*, int>) ((void**) __OriginalVTables[0])[11]);
            // Copies Path into unmanaged memory as zero-terminated ANSI, so "a.pdf", with 5
            // characters, takes 6 bytes; a null Path gives IntPtr.Zero. Characters outside the
            // current ANSI code page do not survive this conversion.
            var __arg0 = global::System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(Path);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), (sbyte*) __arg0.ToPointer());
            // The buffer is freed before the HRESULT is checked, so an exception from a failed
            // save does not leak it; the native side must not keep the path pointer after it
            // returns.
            Marshal.FreeHGlobal(__arg0);
            Marshal.ThrowExceptionForHR(____result);
        }

        public override global::FREngine.IHandle SaveToMemory()
        {
            var __ret = default(global::FREngine.IHandle);
            // Slot 12 writes a handle pointer for the saved attachment into the out slot; it is
            // wrapped as IHandle, or null is returned when nothing was written.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, nint, int>) ((void**) __OriginalVTables[0])[12]);
            var __arg0 = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __ptr0);
            Marshal.ThrowExceptionForHR(____result);
            __ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(__arg0);
            return __ret;
        }

        public override global::FREngine.ImageFileFormatEnum GetFileFormat()
        {
            global::FREngine.ImageFileFormatEnum __ret;
            var __arg0 = &__ret;
            // Slot 13 fills the file format through the same uninitialised-enum pattern as
            // GetBinding.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, global::FREngine.ImageFileFormatEnum*, int>) ((void**) __OriginalVTables[0])[13]);
            var ____result = __slot((void*) (__Instance + __PointerAdjustment), __arg0);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }

        public virtual uint AddRef()
        {
            // AddRef on slot 1 lets a caller keep the attachment alive beyond this wrapper; each
            // such call needs a matching Release.
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[1]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = ((delegate* unmanaged[Thiscall] <void*, uint>) ((void**) __OriginalVTables[0])[2]);
            var __ret = (uint) __slot((void*) __Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // As in every wrapper here, Release runs before base disposal, and a call through the
            // finalizer after Dispose is prevented by SuppressFinalize.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IPDFAttachmentInternal()
        {
            Dispose(false);
        }
    }
}
