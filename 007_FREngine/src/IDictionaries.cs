/*
 * Wraps five native COM-style interfaces in managed classes: a regular-expression dictionary
 * description, a fuzzy string, a collection of fuzzy strings, a word-check result callback and an
 * external dictionary. Every method reads a function pointer from the vtable saved at
 * construction, turns it into a delegate and calls it with the native instance pointer. The
 * returned HRESULT goes to Marshal.ThrowExceptionForHR before any out value is read. Returned
 * interface pointers are wrapped by the matching __CreateInstance, and a zero pointer becomes
 * null. Each wrapper gives up its native reference through Release when it is disposed or
 * finalized, and CheckWords passes an IFuzzyStrings request and an IExternalDictionaryCallback
 * together to the native dictionary.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    #region ../Interop/FREngine/IDictionaries.h

    /// <summary>Represents the IRegExpDictionaryDescription COM interface.</summary>
    internal unsafe class IRegExpDictionaryDescriptionInternal : global::FREngine.RegExpDictionaryDescription, IDisposable
    {
        /// <summary>
        /// Copies the native struct by value into a new block from Marshal.AllocHGlobal, sized to
        /// the struct, so the wrapper points at memory that outlives the caller's copy; the block
        /// is not freed in this method.
        /// </summary>
        private static void* __CopyValue(IRegExpDictionaryDescription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IRegExpDictionaryDescription.__Internal));
            *(global::FREngine.IRegExpDictionaryDescription.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper around its own copy of the struct: it chains to the pointer constructor
        /// with the copied address, then marks the instance as owned and records it in
        /// NativeToManagedMap keyed by that address.
        /// </summary>
        internal IRegExpDictionaryDescriptionInternal(global::FREngine.IRegExpDictionaryDescription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it, registering it or taking ownership;
        /// native must not be null, because its first word is read at once.
        /// </summary>
        internal IRegExpDictionaryDescriptionInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With a zero adjustment, __Instance + __PointerAdjustment and __Instance are the same
            // address, so methods that add the adjustment and methods that leave it out pass
            // identical pointers.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a COM object is its vtable pointer, so every later
            // call resolves its slots against the table that was seen here at construction.
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        // Public methods

        public override void SetText(string /*const*/ NewValue)
        {
            // Slot n is n * 8 bytes into the table, one 8-byte pointer per entry in a 64-bit
            // process; for example, slot 15 is read at table base + 120.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 15 * 8);
            // Turns the raw slot into a callable delegate whose type fixes the marshalled
            // signature: the instance pointer and a string go in, and an HRESULT comes out.
            var ___delegate = (Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));

            var __hr = ___delegate(__Instance + __PointerAdjustment, NewValue);
            // ThrowExceptionForHR throws only for failure codes, which are negative HRESULTs;
            // success codes return normally, so a successful SetText gives no result.
            Marshal.ThrowExceptionForHR(__hr);
        }

        /// <summary>
        /// The engine pointer comes back through an out slot: the address of a local IntPtr is
        /// passed at slot 7, the native side writes its interface pointer there, and a zero result
        /// is returned as null instead of being wrapped.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // ___ret still holds its default null here, so this local always starts as IntPtr.Zero
            // before the native call fills it.
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // Wrapping happens only after the HRESULT check, so a failed call never creates a
            // wrapper around a pointer that was not set.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : IEngine.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        /// <summary>
        /// Slot 8 writes the dictionary type into a stack local through the address it is given,
        /// and the local is returned only after a successful HRESULT.
        /// </summary>
        public override DictionaryTypeEnum getType()
        {
            DictionaryTypeEnum __value = default;

            var _ptr___value = new DictionaryTypeEnum();
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr));
            var __value_ptr = &_ptr___value;

            var __hr = ___delegate(__Instance, __value_ptr);
            Marshal.ThrowExceptionForHR(__hr);

            __value = _ptr___value;
            return __value;
        }
        /// <summary>
        /// Uses the same out-parameter pattern as getType, with an int: slot 9 fills the local
        /// through its pointer, and the value is read back only after the HRESULT passes.
        /// </summary>
        public override int GetWeight()
        {
            int __value = default;

            var _ptr___value = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __value_ptr = &_ptr___value;

            var __hr = ___delegate(__Instance, __value_ptr);
            Marshal.ThrowExceptionForHR(__hr);

            __value = *__value_ptr;
            return __value;
        }
        /// <summary>
        /// The setter is at slot 10, right after the getter at slot 9; the value is passed as it
        /// is, with no range check on the managed side, so a value the native side rejects arrives
        /// as an exception from its HRESULT.
        /// </summary>
        public override void PutWeight(int NewValue)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));

            var __hr = ___delegate(__Instance, NewValue);
            Marshal.ThrowExceptionForHR(__hr);
        }
        /// <summary>
        /// Slots 11 to 14 each ask the native object for one kind of description, and each returns
        /// null when the native side writes a zero pointer.
        /// </summary>
        public override StandardDictionaryDescription GetAsStandardDictionaryDescription()
        {
            StandardDictionaryDescription ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // A cast through object is checked only at run time, so if the wrapper from
            // __CreateInstance is not a StandardDictionaryDescription, an InvalidCastException is
            // thrown here rather than the code failing to compile.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : (StandardDictionaryDescription)(object)IStandardDictionaryDescription.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        public override UserDictionaryDescription GetAsUserDictionaryDescription()
        {
            UserDictionaryDescription ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 12 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // Uses the same runtime-checked cast as the standard case, here to
            // UserDictionaryDescription.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : (UserDictionaryDescription)(object)IUserDictionaryDescription.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        public override RegExpDictionaryDescription GetAsRegExpDictionaryDescription()
        {
            RegExpDictionaryDescription ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // Even when it asks for its own kind, this method builds a new wrapper around the
            // returned pointer rather than returning this object.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : (RegExpDictionaryDescription)(object)IRegExpDictionaryDescription.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        public override IExternalDictionaryDescription GetAsExternalDictionaryDescription()
        {
            IExternalDictionaryDescription ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 14 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // No cast is needed, because the result of __CreateInstance is assigned directly to an
            // IExternalDictionaryDescription variable.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : IExternalDictionaryDescription.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        /// <summary>
        /// Slots 1 and 2 hold IUnknown's AddRef and Release in every COM vtable; both return the
        /// reference count the native object reports, and neither goes through an HRESULT check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }

        /// <summary>
        /// Suppressing finalization after disposal stops the finalizer from calling Release a
        /// second time for this wrapper.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Release runs whether disposing is true or false, so both explicit disposal and
        /// finalization give up the native reference before the base class does its own cleanup.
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

        private bool __released;

        /// <summary>
        /// The finalizer reaches Release only through Dispose(false), and this path runs only for
        /// wrappers that were never disposed explicitly.
        /// </summary>
        ~IRegExpDictionaryDescriptionInternal()
        {
            Dispose(disposing: false);
        }
    }

    #endregion

    #region ../Interop/FREngine/IDictionaries.h

    /// <summary>Represents the IFuzzyString COM interface.</summary>
    internal unsafe class IFuzzyStringInternal : global::FREngine.IFuzzyString, IDisposable
    {
        /// <summary>
        /// Uses the same allocate-and-copy step as the other wrappers, sized to
        /// IFuzzyString.__Internal.
        /// </summary>
        private static void* __CopyValue(IFuzzyString.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFuzzyString.__Internal));
            *(global::FREngine.IFuzzyString.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Makes an owned wrapper over a copied struct and registers it under its new address; the
        /// pointer constructor below sets up the vtable.
        /// </summary>
        internal IFuzzyStringInternal(global::FREngine.IFuzzyString.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Stores the native pointer as it is given and saves its vtable, the same as the
        /// regular-expression wrapper, but the base constructor here gets a second argument, false.
        /// </summary>
        internal IFuzzyStringInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        // Public methods

        public override int GetLength()
        {
            // Slot 7 writes the length into a stack local through its address, and the value is
            // used only after ThrowExceptionForHR has let the call through.
            int __value = default;

            var _ptr___value = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __value_ptr = &_ptr___value;

            var __hr = ___delegate(__Instance + __PointerAdjustment, __value_ptr);
            Marshal.ThrowExceptionForHR(__hr);

            __value = *__value_ptr;
            return __value;
        }
        public override string get_CharacterVariants(int Position)
        {
            // Slot 8 takes Position by value and returns a string through a ref argument whose
            // marshalling is set by the delegate type; no bounds check is made here, so an
            // out-of-range Position is left to the native HRESULT.
            string CharacterVariants = default;

            var _ptr_CharacterVariants = "";
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_int_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_charPtrPtr));

            var __hr = ___delegate(__Instance + __PointerAdjustment, Position, ref _ptr_CharacterVariants);
            Marshal.ThrowExceptionForHR(__hr);

            // The string is handed back only after the HRESULT check, so a failing call never
            // returns a partly set value.
            CharacterVariants = _ptr_CharacterVariants;
            return CharacterVariants;
        }

        /// <summary>
        /// Calls slot 1, the IUnknown AddRef, and returns the native count without an HRESULT
        /// check, the same as every wrapper in this file.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        private bool __released;

        ~IFuzzyStringInternal()
        {
            Dispose(disposing: false);
        }
    }

    #endregion

    #region ../Interop/FREngine/IDictionaries.h

    /// <summary>Represents the IFuzzyStrings COM interface.</summary>
    internal unsafe class IFuzzyStringsInternal : global::FREngine.IFuzzyStrings, IDisposable
    {
        /// <summary>
        /// Uses the same copy step as the other wrappers, sized to IFuzzyStrings.__Internal; the
        /// copied block is owned by the wrapper that the struct constructor builds.
        /// </summary>
        private static void* __CopyValue(IFuzzyStrings.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFuzzyStrings.__Internal));
            *(global::FREngine.IFuzzyStrings.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IFuzzyStringsInternal(global::FREngine.IFuzzyStrings.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IFuzzyStringsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        // Public methods

        public override IFuzzyString GetElement(int Index)
        {
            // GetElement at slot 8 and Item at slot 11 have one signature: an index goes in and an
            // interface pointer comes out, which is wrapped as an IFuzzyString or returned as null
            // when it is zero.
            IFuzzyString ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance + __PointerAdjustment, Index, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            ___ret = ____ptr___ret == IntPtr.Zero ? null : IFuzzyString.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        /// <summary>
        /// Uses the same engine lookup as the dictionary description, but from slot 9 in this
        /// interface's table.
        /// </summary>
        public override IEngine GetApplication()
        {
            IEngine ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            ___ret = ____ptr___ret == IntPtr.Zero ? null : IEngine.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        /// <summary>
        /// Slot 10 writes the element count into a stack local; together with GetElement or Item it
        /// allows indexed loops over the collection.
        /// </summary>
        public override int GetCount()
        {
            int __value = default;

            var _ptr___value = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __value_ptr = &_ptr___value;

            var __hr = ___delegate(__Instance + __PointerAdjustment, __value_ptr);
            Marshal.ThrowExceptionForHR(__hr);

            __value = *__value_ptr;
            return __value;
        }
        /// <summary>
        /// Has the same shape as GetElement but reads slot 11; the index is passed without any
        /// managed bounds check, so an index the native side rejects surfaces as an exception.
        /// </summary>
        public override IFuzzyString Item(int Index)
        {
            IFuzzyString ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance + __PointerAdjustment, Index, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            ___ret = ____ptr___ret == IntPtr.Zero ? null : IFuzzyString.__CreateInstance(____ptr___ret, false);
            return ___ret;
        }
        /// <summary>
        /// The enumerator comes from slot 7, which is lower than the slots of GetElement and Item,
        /// so slot order here does not follow the order in which the methods are declared.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            IEnumerator ___ret = default;

            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr___ret = ___ret == null ? IntPtr.Zero : ___ret.__Instance;
            var ____ptr = new IntPtr(&____ptr___ret);

            var __hr = ___delegate(__Instance, ____ptr);
            Marshal.ThrowExceptionForHR(__hr);

            // After it is wrapped, the result is treated as IEnumeratorInternal and is given
            // IFuzzyString as CollectionElementType and zero as UnknownOffset, values it then
            // carries for its own use.
            ___ret = ____ptr___ret == IntPtr.Zero ? null : IEnumerator.__CreateInstance(____ptr___ret, false);
            ((global::FREngine.IEnumeratorInternal)(object)___ret).CollectionElementType = typeof(FREngine.IFuzzyString);
            ((global::FREngine.IEnumeratorInternal)(object)___ret).UnknownOffset = 0;

            return ___ret;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }

        /// <summary>
        /// Disposal releases the collection's own native reference; element wrappers returned
        /// earlier hold separate wrappers and are disposed on their own.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        private bool __released;

        ~IFuzzyStringsInternal()
        {
            Dispose(disposing: false);
        }
    }

    #endregion

    #region ../Interop/FREngine/IDictionaries.h

    /// <summary>Represents the IExternalDictionaryCallback COM interface.</summary>
    internal unsafe class IExternalDictionaryCallbackInternal : global::FREngine.IExternalDictionaryCallback, IDisposable
    {
        /// <summary>
        /// Uses the same copy step as the other wrappers, sized to
        /// IExternalDictionaryCallback.__Internal.
        /// </summary>
        private static void* __CopyValue(IExternalDictionaryCallback.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IExternalDictionaryCallback.__Internal));
            *(global::FREngine.IExternalDictionaryCallback.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IExternalDictionaryCallbackInternal(global::FREngine.IExternalDictionaryCallback.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a native callback object by pointer; the saved vtable is used for
        /// ExternalDictionaryResult as well as for AddRef and Release.
        /// </summary>
        internal IExternalDictionaryCallbackInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        // Public methods

        public override void ExternalDictionaryResult(string /*const*/ Word, int Confidence, int RequestIndex)
        {
            // Forwards one result to the native callback object at slot 7; Word, Confidence and
            // RequestIndex are passed by value, and a failing HRESULT throws here in the caller.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 7 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_charPtr_int_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_int_int));

            var __hr = ___delegate(__Instance + __PointerAdjustment, Word, Confidence, RequestIndex);
            Marshal.ThrowExceptionForHR(__hr);
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        private bool __released;

        ~IExternalDictionaryCallbackInternal()
        {
            Dispose(disposing: false);
        }
    }

    #endregion

    #region ../Interop/FREngine/IDictionaries.h

    /// <summary>Represents the IExternalDictionary COM interface.</summary>
    internal unsafe class IExternalDictionaryInternal : global::FREngine.IExternalDictionary, IDisposable
    {
        /// <summary>
        /// Uses the same copy step as the other wrappers, sized to IExternalDictionary.__Internal.
        /// </summary>
        private static void* __CopyValue(IExternalDictionary.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IExternalDictionary.__Internal));
            *(global::FREngine.IExternalDictionary.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IExternalDictionaryInternal(global::FREngine.IExternalDictionary.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IExternalDictionaryInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance };
        }

        // Public methods

        public override void CheckWords(IFuzzyStrings Request, IExternalDictionaryCallback Callback)
        {
            // CheckWords is at slot 3, directly after IUnknown's three entries, and CheckPrefix is
            // at slot 4, so this interface's methods start earlier than those of the other four
            // wrappers.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 3 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_IntPtr));
            // Each argument crosses as its wrapper's __Instance; a null Request or Callback
            // becomes a null pointer handed to native code, and no AddRef is made for either one
            // on the managed side.
            var ____ptr_Request = (void*) (((global::FREngine.IFuzzyStrings)Request) == null ? new global::System.IntPtr(null) : ((global::FREngine.IFuzzyStrings)Request).__Instance);
            var ____ptr_Callback = (void*) (((global::FREngine.IExternalDictionaryCallback)Callback) == null ? new global::System.IntPtr(null) : ((global::FREngine.IExternalDictionaryCallback)Callback).__Instance);

            // The method itself returns nothing; the callback pointer is the only channel the
            // native side is given for answers, and only the HRESULT is checked here.
            var __hr = ___delegate(__Instance + __PointerAdjustment, new IntPtr(____ptr_Request), new IntPtr(____ptr_Callback));
            Marshal.ThrowExceptionForHR(__hr);
        }
        /// <summary>
        /// Asks the native dictionary about a single IFuzzyString prefix at slot 4 and returns its
        /// yes-or-no answer.
        /// </summary>
        public override bool CheckPrefix(IFuzzyString Prefix)
        {
            bool ___ret = default;

            // The answer comes back through a ref bool that starts as false and is marshalled as
            // the delegate type declares; it is returned only after a successful HRESULT.
            var __value = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 4 * 8);
            var ___delegate = (Delegates.Func_int_IntPtr_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_boolPtr));
            // A null Prefix becomes a null pointer for the native call, the same as the arguments
            // of CheckWords.
            var ____ptr_Prefix = (void*) (((global::FREngine.IFuzzyString)Prefix) == null ? new global::System.IntPtr(null) : ((global::FREngine.IFuzzyString)Prefix).__Instance);

            var __hr = ___delegate(__Instance + __PointerAdjustment, new IntPtr(____ptr_Prefix), ref __value);
            Marshal.ThrowExceptionForHR(__hr);

            ___ret = __value;
            return ___ret;
        }

        public virtual uint AddRef()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 1 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }
        public virtual uint Release()
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 2 * 8);
            var ___delegate = (Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));

            return ___delegate(__Instance);
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gives up the external dictionary's native reference first, then lets the base class
        /// dispose, the same order as every wrapper in this file.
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

        private bool __released;

        ~IExternalDictionaryInternal()
        {
            Dispose(disposing: false);
        }
    }

    #endregion
}
