/*
 * Gives managed access to one native field-component object by calling straight through its
 * vtable. Each accessor takes a function pointer from a fixed slot of the vtable captured at
 * construction, turns it into a delegate, and passes the native instance plus an out location. A
 * failing HRESULT becomes an exception. Returned native pointers are wrapped in new managed
 * objects, or become null when the native side hands back zero. The slot numbers must match the
 * native method order exactly, because a shifted slot calls the wrong function with mismatched
 * arguments.
 */
using System;
using System.Runtime.InteropServices;

using System.Security;

namespace FREngine
{
    /// <unmanaged>IBusinessCardFieldComponent</unmanaged>
    internal unsafe class IBusinessCardFieldComponentInternal : IBusinessCardFieldComponent, System.IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into new unmanaged memory of exactly sizeof(__Internal)
        /// bytes, so the wrapper gets a fixed native address. AllocHGlobal throws
        /// OutOfMemoryException rather than returning zero.
        /// </summary>
        private static unsafe void* __CopyValue(__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal IBusinessCardFieldComponentInternal(FREngine.IBusinessCardFieldComponent.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Records that this wrapper allocated the native memory, and registers the address so
            // later lookups of the same pointer find this object.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IBusinessCardFieldComponentInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the vtable pointer from the first word of the native object only once, and
            // every later call uses this snapshot. The pointer passed in must therefore already
            // refer to a live, initialised object.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <unmanaged>Application</unmanaged>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine retVal = null;
            // On a 64-bit process, slot 7 is read from byte offset 7 × 8 = 56 of the vtable.
            var ___ptr = ((void**) __OriginalVTables[0])[7];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            // retVal is still null here, so __base always starts as IntPtr.Zero and only the
            // native call fills it.
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IEngineInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            // A success code with a zero pointer gives null rather than a wrapper, so callers must
            // check for null as well as handle exceptions.
            retVal = __base == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>Value</unmanaged>
        public override unsafe string GetValue()
        {
            var ___retVal = "";
            var ___ptr = ((void**) __OriginalVTables[0])[8];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(___ptr));
            // The native string comes back through the ref parameter, and the delegate type's
            // marshalling converts it into ___retVal.
            var __ret = ___delegate((__Instance + __PointerAdjustment), ref ___retVal);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>get_Type</unmanaged>
        public override unsafe FREngine.BusinessCardFieldComponentTypeEnum getType()
        {
            var ___ret = default(FREngine.BusinessCardFieldComponentTypeEnum);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var __delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldComponentTypeEnumPtr>(new IntPtr(__slot));
            var ___ptr1 = &___ret;
            // The native side writes the enum straight into the stack local through its address. A
            // failing HRESULT throws before the unset default can be returned.
            var ___ptr = __delegate((__Instance + __PointerAdjustment), ___ptr1);
            
            Marshal.ThrowExceptionForHR(___ptr);
            return ___ret;
        }

        /// <unmanaged>GetCharParams</unmanaged>
        public override unsafe FREngine.ICharParams GetCharParams(int Position)
        {
            FREngine.ICharParams retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[10];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.ICharParamsInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // Position is forwarded unchecked. An out-of-range value is caught only if the native
            // call returns a failure code, which the next line throws.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Position, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.ICharParams.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>NormalizedValue</unmanaged>
        public override unsafe string GetNormalizedValue()
        {
            var ___retVal = "";
            var ___ptr = ((void**) __OriginalVTables[0])[11];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtrPtr>(new IntPtr(___ptr));
            var __ret = ___delegate((__Instance + __PointerAdjustment), ref ___retVal);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>AddRef</unmanaged>
        public virtual unsafe uint AddRef()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[1];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Slots 1 and 2 are the IUnknown AddRef and Release entries. They return the reference
            // count the native object reports, and there is no HRESULT to check.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        public virtual unsafe uint Release()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[2];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs first, while __Instance and the vtable snapshot are still set, and only
            // then does the base class dispose.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IBusinessCardFieldComponentInternal()
        {
            // This finalizer runs only when Dispose() was not called, because Dispose() suppresses
            // finalization.
            Dispose(false);
        }
    }
}
