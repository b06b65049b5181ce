/*
 * Gives managed access to one native business card through its vtable. It counts and fetches the
 * card's fields by position or by field type, exports the card to a vCard file, and returns the
 * card's region. Each call reads a function pointer from slots 7 to 13 of the vtable snapshot
 * taken at construction. It passes the native instance and an out location, and it throws when the
 * HRESULT signals failure. Fields come back as IBusinessCardField wrappers, whose own accessors
 * lead on to components. Disposal drops one native reference.
 */
using System;
using System.Runtime.InteropServices;

using System.Security;

namespace FREngine
{
    /// <unmanaged>IBusinessCard</unmanaged>
    internal unsafe class IBusinessCardInternal : IBusinessCard, System.IDisposable
    {
        private static unsafe void* __CopyValue(__Internal native)
        {
            // Copies the struct into freshly allocated unmanaged memory sized to
            // sizeof(__Internal), so the wrapper has a native address it can pass to vtable calls.
            var ret = Marshal.AllocHGlobal(sizeof(__Internal));
            *((__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal IBusinessCardInternal(FREngine.IBusinessCard.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks the memory as allocated by this wrapper, and registers the address so the same
            // native pointer maps back to this object.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IBusinessCardInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Captures the vtable pointer from the first word of the native object. Every method
            // indexes this snapshot, so the object must be valid before construction.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <unmanaged>Application</unmanaged>
        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[7];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            // retVal is still null, so __base always starts as IntPtr.Zero and receives the engine
            // pointer only from the native call.
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IEngineInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>get_FieldsCount</unmanaged>
        public override unsafe int GetFieldsCount()
        {
            var ___retVal = default(int);
            var ___ptr = ((void**) __OriginalVTables[0])[8];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(___ptr));
            int* __ptr_FREngine_FieldsCount1 = &___retVal;
            var ___value = (int*) __ptr_FREngine_FieldsCount1;
            // The field count is written into the local through its address. Any failure code
            // throws on the next line instead of returning the default 0.
            var __ret = ___delegate((__Instance + __PointerAdjustment), ___value);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>get_FieldsCountByType</unmanaged>
        public override unsafe int get_FieldsCountByType(FREngine.BusinessCardFieldTypeEnum Type)
        {
            var ___retVal = default(int);
            var ___ptr = ((void**) __OriginalVTables[0])[9];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum_intPtr>(new IntPtr(___ptr));
            int* __ptr_FREngine_FieldsCountByType1 = &___retVal;
            var ___value = (int*) __ptr_FREngine_FieldsCountByType1;
            // Type is passed by value together with the address of the result local. The count is
            // returned only after the HRESULT check succeeds.
            var __ret = ___delegate((__Instance + __PointerAdjustment), Type, ___value);
            Marshal.ThrowExceptionForHR(__ret);
            return ___retVal;
        }

        /// <unmanaged>get_Field</unmanaged>
        public override unsafe FREngine.IBusinessCardField get_Field(int Index = 0)
        {
            FREngine.IBusinessCardField retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[10];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardFieldInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // Index defaults to 0 and is forwarded unchecked. An index the native side rejects
            // surfaces as an exception from the next line.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Index, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            // A success code with a zero pointer produces null, not a wrapper.
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCardField.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>get_FieldByType</unmanaged>
        public override unsafe FREngine.IBusinessCardField get_FieldByType(FREngine.BusinessCardFieldTypeEnum Type, int Index = 0)
        {
            FREngine.IBusinessCardField retVal = null;
            var ___ptr = ((void**) __OriginalVTables[0])[11];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_BusinessCardFieldTypeEnum_int_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IBusinessCardFieldInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            // The arguments go to the native call in the order Type, then Index. This order must
            // match the slot 11 signature, or the two values are read swapped.
            var __slRet = ___delegate((__Instance + __PointerAdjustment), Type, Index, __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            retVal = __base == IntPtr.Zero ? null : FREngine.IBusinessCardField.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>ExportToVCard</unmanaged>
        public override unsafe void ExportToVCard(string fileName)
        {
            {
                // fileName is passed as given. How it is converted to a native string is fixed by
                // the delegate type, and null is not checked here.
                var __arg0 = fileName;
                var ___ptr = ((void**) __OriginalVTables[0])[12];
                var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_charPtr>(new IntPtr(___ptr));
                var __ret = ___delegate((__Instance + __PointerAdjustment), __arg0);
                // A failing export raises an exception instead of returning quietly, so callers
                // learn of a failure only through that exception.
                Marshal.ThrowExceptionForHR(__ret);
            }
        }

        /// <unmanaged>GetRegion</unmanaged>
        public override unsafe FREngine.IRegion GetRegion()
        {
            FREngine.IRegion retVal = null;
            // Slot 13 is read on a 64-bit process from byte offset 13 × 8 = 104 of the vtable.
            var ___ptr = ((void**) __OriginalVTables[0])[13];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(___ptr));
            var __base = retVal == null ? IntPtr.Zero : ((FREngine.IRegionInternal) retVal).__Instance;
            var __ptr_ = new IntPtr(&__base);
            var __slRet = ___delegate((__Instance + __PointerAdjustment), __ptr_);
            Marshal.ThrowExceptionForHR(__slRet);
            // The region wrapper is created only for a non-zero pointer, otherwise the caller
            // receives null.
            retVal = __base == IntPtr.Zero ? null : FREngine.IRegion.__CreateInstance(__base);
            return retVal;
        }

        /// <unmanaged>AddRef</unmanaged>
        public virtual unsafe uint AddRef()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[1];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Returns the reference count reported by the native object. There is no HRESULT here,
            // so nothing is thrown on failure.
            var __ret = ___delegate(__Instance);
            return __ret;
        }

        /// <unmanaged>Release</unmanaged>
        public virtual unsafe uint Release()
        {
            var ___ptr = ((void**) __OriginalVTables[0])[2];
            var ___delegate = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(___ptr));
            // Each call removes one native reference. Balance it against AddRef and against the
            // Release made during disposal.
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
            // Release runs before the base class disposes, while __Instance is still set.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IBusinessCardInternal()
        {
            // This path runs only when Dispose() was skipped, because Dispose() suppresses
            // finalization.
            Dispose(false);
        }
    }
}
