/*
 * Wraps a native dictionary object so managed code can read and set its name, add and delete
 * single words or whole string collections, count the words, enumerate them and reach the owning
 * engine. Every call follows one path. It takes a function pointer from the vtable captured at
 * construction, turns it into a delegate, and passes the native instance pointer plus the
 * adjustment. A failing HRESULT then becomes an exception. Methods that return objects receive an
 * interface pointer through an out-slot and wrap it, yielding null when the native side writes
 * nothing. Both disposal and finalization end in a native Release call.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Each override maps to one fixed vtable slot, so the slot numbers must match the native
    /// interface layout exactly; a wrong index would call a different native method with the wrong
    /// arguments.
    /// </summary>
    internal unsafe class IDictionaryInternal : IDictionary
    {
        /// <summary>
        /// Copies a by-value native struct into newly allocated unmanaged memory of exactly its
        /// size, so the wrapper points at a fixed address instead of at a managed copy that could
        /// move.
        /// </summary>
        private static void* __CopyValue(IDictionary.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IDictionary.__Internal));
            *(IDictionary.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IDictionaryInternal(IDictionary.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Because the memory came from __CopyValue, this instance is flagged as owning it and
            // is registered in NativeToManagedMap, so the same native address maps back to this
            // wrapper.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Adopts an existing native pointer without copying; the skipVTables argument is not
        /// forwarded, and ownership is not set here.
        /// </summary>
        internal IDictionaryInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The first pointer-sized word of a COM object is its vtable pointer; it is read once
            // here and every method below indexes into it, so this must run before any call.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine @__ret = default;
            // Slots 0 to 2 are the standard IUnknown entries; the engine-specific calls here start
            // at 7, for example slot 8 for GetName and slot 17 for EnumWords.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            // @__ret is still null, so __arg0 starts as IntPtr.Zero; its address is the
            // out-parameter that the native method fills with an interface pointer.
            var __arg0 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg0);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __ptr10);
            // Throws for a failing HRESULT and returns quietly for success codes, so __arg0 is
            // read only after the native call has reported success.
            Marshal.ThrowExceptionForHR(__ret10);
            // A zero pointer left untouched by the native side becomes null rather than a wrapper
            // around address zero.
            @__ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return @__ret;
        }

        public override string GetName()
        {
            var __ret = string.Empty;
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(__slot));
            // The native string comes back through the ref parameter, replacing the string.Empty
            // starting value before the HRESULT is checked.
            var __ret10 = ___i10(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override void PutName(string Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        /// <summary>
        /// If Weight is omitted, 100 is sent to the native side; no value is range-checked here.
        /// </summary>
        public override void AddWord(string Word, int Weight = 100)
        {
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr_int>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance + __PointerAdjustment, Word, Weight);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override void AddWords(global::FREngine.IStringsCollection Words, global::FREngine.IIntsCollection Weights = default)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = ReferenceEquals(Words, null) ? IntPtr.Zero : (Words).__Instance;
            // Weights is optional: a null collection becomes a zero pointer, so AddWords(words)
            // sends the word list pointer and zero for the weights.
            var __arg1 = ReferenceEquals(Weights, null) ? IntPtr.Zero : (Weights).__Instance;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override void DeleteWord(string Word)
        {
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance + __PointerAdjustment, Word);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override void DeleteWords(global::FREngine.IStringsCollection Words)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = ReferenceEquals(Words, null) ? IntPtr.Zero : (Words).__Instance;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override void DeleteAllWords()
        {
            var __slot = ((void**) __OriginalVTables[0])[15];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public override int GetWordsCount()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[16];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            // __ret is a stack local, so its address stays fixed for the call without pinning; the
            // native side writes the count there.
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override global::FREngine.IEnumDictionaryWords EnumWords()
        {
            global::FREngine.IEnumDictionaryWords @__ret = default;
            var __slot = ((void**) __OriginalVTables[0])[17];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (IntPtr) (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg0);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEnumDictionaryWords.__CreateInstance(__arg0);
            return @__ret;
        }

        public virtual uint AddRef()
        {
            // AddRef and Release use __Instance without __PointerAdjustment and return the raw
            // reference count instead of an HRESULT, so they never throw.
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance);
            return __ret10;
        }

        /// <summary>
        /// Edit uses slot 10, between PutName (9) and AddWord (11), even though it appears later in
        /// the class; the slot, not the source order, decides which native method runs.
        /// </summary>
        public override void Edit()
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret10);
        }

        public virtual uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            var __ret10 = ___i10(__Instance);
            return __ret10;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization stops the finalizer from calling Release a second time on
            // an object already released here.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Drops this wrapper's native reference before handing the rest of the cleanup to the
            // base type.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IDictionaryInternal()
        {
            // Runs only when Dispose() was never called, and still releases the native reference.
            Dispose(disposing: false);
        }
    }
}
