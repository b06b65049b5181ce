/*
 * Wraps a native dictionary-description COM object for a user dictionary file and calls each
 * method through the function table read from the object at construction. The file-name getter and
 * setter sit at offsets 120 and 128. The standard-dictionary wrapper uses those same offsets for
 * its language accessors, so each wrapper must be built only over a pointer to its own interface.
 * The shared weight, type, engine and conversion accessors sit at offsets 56 to 112. Failures
 * arrive as HRESULTs that are turned into exceptions, and Release, called from Dispose or the
 * finalizer, gives up this wrapper's hold on the native count.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    internal unsafe class IUserDictionaryDescriptionInternal : UserDictionaryDescription, IDisposable
    {
        /// <summary>
        /// Places a copy of the struct in unmanaged memory from AllocHGlobal, so the address given
        /// to the wrapper does not move.
        /// </summary>
        private static void* __CopyValue(IUserDictionaryDescription.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IUserDictionaryDescription.__Internal));
            *(global::FREngine.IUserDictionaryDescription.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Only this constructor sets __ownsNativeInstance and adds the wrapper to
        /// NativeToManagedMap. Wrapping a raw pointer through the other constructor does neither.
        /// </summary>
        internal IUserDictionaryDescriptionInternal(global::FREngine.IUserDictionaryDescription.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IDictionaryDescription.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// __OriginalVTables[0] is the word stored at offset 0 of the native object. Reading it
        /// dereferences native immediately, so a null pointer fails here, before any method call.
        /// </summary>
        internal IUserDictionaryDescriptionInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) ((long) __Instance + 0) };
        }

        public override string GetFileName()
        {
            // The name starts as string.Empty and the native call overwrites it through the
            // reference. It is returned only after the HRESULT check passes.
            var __pString__fileName = string.Empty;
            // With 8-byte pointers, offset 120 is slot 15 (120 / 8), and offset 128 is slot 16 for
            // the setter.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 120);
            var __ret = ((Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))((IntPtr) __Instance + __PointerAdjustment, ref __pString__fileName);
            Marshal.ThrowExceptionForHR(__ret);
            return __pString__fileName;
        }

        public override void PutFileName(string NewValue)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 128);
            // Nothing here checks that the file exists. Any native rejection appears as a failing
            // HRESULT, thrown on the next line.
            var __ret = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))((IntPtr) __Instance + __PointerAdjustment, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override IEngine GetApplication()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 56);
            // The shared accessors pass __Instance without __PointerAdjustment. Because the
            // constructor sets that adjustment to 0, the address matches the one the file-name
            // accessors use.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.IEngine __result0;
            // A zero pointer returned with a success code becomes null instead of a wrapper.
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
            // Type, weight getter and weight setter are slots 8, 9 and 10 (offsets 64, 72 and 80).
            // Each one reads or writes a single value and then checks the HRESULT.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void PutWeight(int NewValue)
        {
            var __slot = *(void**) ((long) __OriginalVTables[0] + 80);
            var __ret = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int)))(__Instance, NewValue);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override StandardDictionaryDescription GetAsStandardDictionaryDescription()
        {
            var __ret = new IntPtr();
            var __slot = *(void**) ((long) __OriginalVTables[0] + 88);
            // Conversions use slots 11 to 14 (offsets 88 to 112). The native call writes an
            // interface pointer through the address of __ret.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&__ret));
            Marshal.ThrowExceptionForHR(___ret);
            global::FREngine.StandardDictionaryDescription __result0;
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
            // A non-zero pointer is wrapped and cast to the managed base type. An unrelated
            // wrapper type would make the cast throw InvalidCastException.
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
            // After the explicit Dispose, finalization is suppressed so the finalizer cannot call
            // Release again.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release is called for both disposing values, lowering the native count once per
            // wrapper before the base cleanup runs.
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
            // AddRef sits at slot 1 (offset 8) and returns the new count, not an HRESULT.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 8);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Release sits at slot 2 (offset 16). The count it returns is not inspected.
            var __slot = *(void**) ((long) __OriginalVTables[0] + 16);
            var __ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        ~IUserDictionaryDescriptionInternal()
        {
            // Passing false still reaches Release through Dispose(bool).
            Dispose(disposing: false);
        }
    }
}
