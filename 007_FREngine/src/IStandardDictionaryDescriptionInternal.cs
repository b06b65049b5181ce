/*
 * Wraps a native dictionary-description COM object for a built-in language dictionary and routes
 * every property call through its function table. Each accessor reads a function pointer from the
 * table captured at construction and turns it into a delegate. It calls that delegate with the
 * native instance address and turns a failing HRESULT into an exception. The language and trigram
 * accessors use offsets 120 to 144, while the weight, type, engine and conversion accessors use
 * offsets 56 to 112, the same as the user-dictionary wrapper. Both Dispose and the finalizer end
 * in Release, which lowers the native reference count.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class IStandardDictionaryDescriptionInternal : StandardDictionaryDescription, IDisposable
    {
        /// <summary>
        /// Copies the struct into a block from Marshal.AllocHGlobal, sized to the struct. The
        /// garbage collector never moves that block, so its address can serve as __Instance in the
        /// pointer constructor.
        /// </summary>
        private static void* __CopyValue(IStandardDictionaryDescription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IStandardDictionaryDescription.__Internal));
            *(global::FREngine.IStandardDictionaryDescription.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Chains to the pointer constructor with the copied block. It then marks the instance as
        /// owned and registers this wrapper in NativeToManagedMap under that same address.
        /// </summary>
        internal IStandardDictionaryDescriptionInternal(global::FREngine.IStandardDictionaryDescription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IDictionaryDescription.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Reads the first pointer-sized word at the native address, which is the object's
        /// function-table pointer, and keeps it as the only entry of __OriginalVTables. Every call
        /// below indexes from that table, so native must point at a live object.
        /// </summary>
        internal IStandardDictionaryDescriptionInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) ((long) __Instance + 0) };
        }

        public override LanguageIdEnum GetLanguageId()
        {
            var __ret = new global::FREngine.LanguageIdEnum();
            // Slots are 8 bytes apart with 8-byte pointers, so offset 120 is slot 15 (120 / 8).
            // Slots 15 and 16 hold the language getter and setter, and slots 17 and 18 hold the
            // trigram pair.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 120);
            // The native getter writes the enum through the address of the stack local, which
            // stays fixed for the duration of the call.
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr)))((IntPtr) __Instance + __PointerAdjustment, &__ret);
            // ThrowExceptionForHR throws only for a failure HRESULT (a negative value). A success
            // code returns normally, so the value written by the native call is returned.
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutLanguageId(LanguageIdEnum NewValue)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 128);
            // The type-specific accessors add __PointerAdjustment to the instance address, while
            // the shared ones below pass __Instance alone. The constructor sets the adjustment to
            // 0, so both forms reach the same address.
            var __ret = ((Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum)))((IntPtr) __Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool GetCanUseTrigrams()
        {
            var __ret = new bool();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 136);
            // __ret starts as false. On a failing HRESULT the exception is thrown before the
            // return, so callers never see that default as a result.
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutCanUseTrigrams(bool NewValue)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 144);
            var __ret = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))((IntPtr) __Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override IEngine GetApplication()
        {
            var __ret = new IntPtr();
            // Offset 56 is slot 7 (56 / 8), the first of the shared settings slots. Offsets 8 and
            // 16 are AddRef and Release, and slots 3 to 6 are not called from this class.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IEngine __result0;
            // A null pointer from a successful call is returned as null rather than wrapped, so
            // callers must handle a missing engine.
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IEngine.__CreateInstance(__ret, false);
            return __result0;
        }

        public override DictionaryTypeEnum getType()
        {
            var __ret = new global::FREngine.DictionaryTypeEnum();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 64);
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_DictionaryTypeEnumPtr)))(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override int GetWeight()
        {
            var __ret = new int();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 72);
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutWeight(int NewValue)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 80);
            // The weight is passed unchanged. Any range the native setter enforces shows up only
            // as a failing HRESULT, thrown on the next line.
            var __ret = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override StandardDictionaryDescription GetAsStandardDictionaryDescription()
        {
            var __ret = new IntPtr();
            // The four conversions use consecutive slots 11 to 14 (offsets 88 to 112). Each
            // follows the same steps: the native call writes an interface pointer, zero becomes
            // null, and anything else is wrapped by the matching __CreateInstance.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 88);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.StandardDictionaryDescription __result0;
            // The wrapper is cast to the managed base type. If __CreateInstance returned an
            // unrelated type, this cast would throw InvalidCastException.
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = (global::FREngine.StandardDictionaryDescription) global::FREngine.IStandardDictionaryDescription.__CreateInstance(__ret, false);
            return __result0;
        }

        public override UserDictionaryDescription GetAsUserDictionaryDescription()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 96);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.UserDictionaryDescription __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = (global::FREngine.UserDictionaryDescription) global::FREngine.IUserDictionaryDescription.__CreateInstance(__ret, false);
            return __result0;
        }

        public override RegExpDictionaryDescription GetAsRegExpDictionaryDescription()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 104);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.RegExpDictionaryDescription __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = (global::FREngine.RegExpDictionaryDescription) global::FREngine.IRegExpDictionaryDescription.__CreateInstance(__ret, false);
            return __result0;
        }

        public override IExternalDictionaryDescription GetAsExternalDictionaryDescription()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 112);
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IExternalDictionaryDescription __result0;
            if (__ret == IntPtr.Zero) __result0 = null;
            else __result0 = global::FREngine.IExternalDictionaryDescription.__CreateInstance(__ret, false);
            return __result0;
        }

        // Dispose is called to cleanup native resources. Dispose(false) is called when the object is being finalized.
        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after the explicit call stops the finalizer from calling
            // Release a second time for this wrapper.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs whether disposing is true or false, so the native count drops by one
            // through either an explicit Dispose or finalization.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        //IUnknown methods
        public virtual uint AddRef()
        {
            // Slot 1 (offset 8) is AddRef in the IUnknown layout. It returns the new reference
            // count rather than an HRESULT, so nothing is checked.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Slot 2 (offset 16) is Release. Its result is the remaining count, which
            // Dispose(bool) discards.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        ~IStandardDictionaryDescriptionInternal()
        {
            // The finalizer passes false, but Dispose(bool) still calls Release, so an undisposed
            // wrapper gives up its reference when collected.
            Dispose(disposing: false);
        }
    }
}
