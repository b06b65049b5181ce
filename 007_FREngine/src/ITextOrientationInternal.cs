/*
 * Wraps a native text-orientation object whose methods are reached through its function table.
 * Every call reads the table pointer cached at construction, takes the entry at a fixed slot,
 * turns it into a delegate and calls it with the object's address. Getters pass the address of a
 * local for native code to fill, while setters pass the value itself. Each returned HRESULT goes
 * through Marshal.ThrowExceptionForHR, so a failure code becomes an exception. Object arguments go
 * across as their native addresses, with null sent as zero, and disposing or finalizing releases
 * one native reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ITextOrientationInternal : ITextOrientation, IDisposable
    {
        /// <summary>
        /// Copies the value-form struct into newly allocated unmanaged memory of exactly its size,
        /// giving the wrapper a stable address to point at.
        /// </summary>
        private static void* __CopyValue(ITextOrientation.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(ITextOrientation.__Internal));
            *(ITextOrientation.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Wraps the fresh copy and marks it as owned. It then records the wrapper in
        /// NativeToManagedMap under the copy's address, so later lookups of that address return
        /// this object.
        /// </summary>
        internal ITextOrientationInternal(ITextOrientation.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ITextOrientationInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Caches the function table pointer held in the object's first pointer-sized field.
            // Every method below indexes this cached table rather than rereading it.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override IEngine GetApplication()
        {
            IEngine __ret = default;
            // Slot 7 lies 7 * 8 = 56 bytes into the table, one 8-byte entry per slot. By the COM
            // layout, slots 1 and 2 are AddRef and Release.
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 7 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // __ret is still null here, so __arg0 always starts as zero; the native call
            // overwrites it through __ptr0.
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // If the call succeeds but leaves zero, the result is null rather than a wrapper.
            __ret = __arg0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override RotationTypeEnum GetRotationType()
        {
            RotationTypeEnum __ret;
            // The native method writes the enum straight into __ret through this pointer.
            var __arg0 = &__ret;
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 8 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_RotationTypeEnumPtr)));
            var __ret0 = __slot(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutRotationType(RotationTypeEnum Value)
        {
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 9 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_RotationTypeEnum)));
            var __ret = __slot(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override bool IsEqualTo(ITextOrientation Orientation)
        {
            bool __ret = default;
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 10 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr_boolPtr)));
            // A null Orientation is sent as a zero address.
            var __arg0 = ReferenceEquals(Orientation, null) ? IntPtr.Zero : Orientation.__Instance;
            // The comparison result is written into __ret by reference, and it is returned only if
            // the HRESULT is a success.
            var __ret0 = __slot(__Instance + __PointerAdjustment, __arg0, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override ReadingTypeEnum GetReadingType()
        {
            ReadingTypeEnum __ret;
            var __arg0 = &__ret;
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnumPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 11 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnumPtr)));
            var __ret0 = __slot(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutReadingType(ReadingTypeEnum Value)
        {
            var __slot = ((Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnum) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 12 * 8), typeof(Delegates.Func_int_IntPtr_FREngine_ReadingTypeEnum)));
            var __ret = __slot(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void CopyFrom(ITextOrientation From)
        {
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 13 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __arg0 = ReferenceEquals(From, null) ? IntPtr.Zero : From.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public virtual uint AddRef()
        {
            // AddRef and Release use the raw __Instance without __PointerAdjustment. Their
            // returned count is passed back unchecked, with no HRESULT handling.
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 1 * 8), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __slot(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 2 * 8), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __slot(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization after an explicit dispose keeps the finalizer from calling
            // Release a second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Both the explicit path and the finalizer path reach this method, and each calls Release
        /// once before the base class disposes.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            {
                if (!__released)
                {
                    __released = true;
                    Release();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose was never called, so the reference is then released on the
        /// finalizer thread.
        /// </summary>
        ~ITextOrientationInternal()
        {
            Dispose(disposing: false);
        }
    }
}
