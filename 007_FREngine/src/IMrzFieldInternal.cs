/*
 * Exposes a native MRZ field object through the managed IMrzField contract by calling its
 * functions directly through the object's virtual table. Each member reads the table pointer
 * captured at construction and picks a slot by index. It turns that function pointer into a typed
 * delegate, calls it with the instance pointer, and converts a failing HRESULT into an exception.
 * Object results come back as raw pointers, which are wrapped in new managed instances; a zero
 * pointer becomes null. Text edits go through Insert and Remove, and disposal releases one native
 * reference before the base cleanup runs.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Every call relies on __Instance, __PointerAdjustment and __OriginalVTables, so a constructor
    /// must set all three before any other member is used.
    /// </summary>
    internal unsafe class IMrzFieldInternal : FREngine.IMrzField, IDisposable
    {
        #region Marshalling structures

        /// <summary>
        /// Allocates unmanaged memory the size of the struct and copies the value into it,
        /// returning the raw address. AllocHGlobal memory is not moved by the garbage collector and
        /// stays allocated until it is freed explicitly.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IMrzField.__Internal native)
        {
            var __ret = (IntPtr) Marshal.AllocHGlobal(sizeof(FREngine.IMrzField.__Internal));
            *(FREngine.IMrzField.__Internal*) __ret = native;
            return __ret.ToPointer();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Builds a wrapper over a fresh unmanaged copy of the struct. Because that copy was made
        /// here, the wrapper marks itself as owner and registers under its pointer in
        /// NativeToManagedMap, so a later lookup of that address finds this same object.
        /// </summary>
        internal IMrzFieldInternal(FREngine.IMrzField.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it or taking ownership; skipVTables is
        /// not read here.
        /// </summary>
        internal IMrzFieldInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // A zero adjustment means every call passes __Instance itself as the object pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a native object holds its virtual table address; it
            // is read once here, so all later calls dispatch through this snapshot.
            __OriginalVTables = new void*[] { (void*) *(((IntPtr*) __Instance) + 0) };
        }

        #endregion

        #region Virtual table invocations

        public override FREngine.IEngine GetApplication()
        {
            // @Value starts as null, so the address given to the native call points at a zero
            // pointer, which the callee overwrites with its result.
            FREngine.IEngine @Value = null;
            // Slots are 8 bytes wide, matching 64-bit pointers: slot 7 starts 7 * 8 = 56 bytes
            // past the start of the table.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 7 * 8);
            var __valuePtr = @Value == null ? global::System.IntPtr.Zero : @Value.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new global::System.IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(___retval);
            // A zero pointer from the engine yields null rather than a wrapper around nothing.
            @Value = __valuePtr == global::System.IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__valuePtr, false);
            return @Value;
        }

        public override string GetText()
        {
            // The empty string is only a starting value passed by reference; the native call
            // writes the field text into it.
            string @Value = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref @Value);
            // ThrowExceptionForHR throws only for failure codes, so a nonzero success code falls
            // through and the text is returned.
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override FREngine.IRegion GetRegion()
        {
            FREngine.IRegion @Value = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 9 * 8);
            var __valuePtr = @Value == null ? global::System.IntPtr.Zero : @Value.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new global::System.IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(___retval);
            @Value = __valuePtr == global::System.IntPtr.Zero ? null : FREngine.IRegion.__CreateInstance(__valuePtr, false);
            return @Value;
        }

        public override FREngine.MrzFieldTypeEnum getType()
        {
            // The enum lives in a local, and its address is passed directly so the native side
            // writes the field type in place.
            global::FREngine.MrzFieldTypeEnum @Type = default(global::FREngine.MrzFieldTypeEnum);
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnumPtr)))(__Instance + __PointerAdjustment, &@Type);
            Marshal.ThrowExceptionForHR(___retval);
            return @Type;
        }

        public override string GetChecksum()
        {
            string @Value = "";
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override void PutChecksum(string @Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 12 * 8);
            // The new checksum string goes to slot 12, right after its getter in slot 11.
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, @Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override bool GetIsChecksumVerified()
        {
            bool @Value = false;
            // Slot 13 reports whether the checksum was verified, and GetHasChecksum uses slot 14;
            // these indexes must match the native table order exactly.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override bool GetHasChecksum()
        {
            bool @Value = false;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 14 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        /// <summary>
        /// Position is forwarded without any managed range check, so an invalid value only surfaces
        /// as an exception built from the native HRESULT.
        /// </summary>
        public override FREngine.ICharParams GetCharParams(int Position)
        {
            FREngine.ICharParams @CharParams = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 15 * 8);
            var __charParamsPtr = @CharParams == null ? global::System.IntPtr.Zero : @CharParams.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Position, new global::System.IntPtr(&__charParamsPtr));
            Marshal.ThrowExceptionForHR(___retval);
            @CharParams = __charParamsPtr == global::System.IntPtr.Zero ? null : FREngine.ICharParams.__CreateInstance(__charParamsPtr, false);
            return @CharParams;
        }

        public override void Insert(int Pos, string Text, FREngine.ICharParams CharParams)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 * 8);
            // A null CharParams is sent as a zero pointer; otherwise its native __Instance pointer
            // is passed.
            var ___retval = ((Delegates.Func_int_IntPtr_int_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_charPtr_IntPtr)))(__Instance + __PointerAdjustment, Pos, Text, CharParams == null ? global::System.IntPtr.Zero : CharParams.__Instance);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override void Remove(int FromPos, int ToPos)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 17 * 8);
            // FromPos and ToPos are forwarded as given, with no managed check on their order or
            // range.
            var ___retval = ((Delegates.Func_int_IntPtr_int_int)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_int)))(__Instance + __PointerAdjustment, FromPos, ToPos);
            Marshal.ThrowExceptionForHR(___retval);
        }

        /// <summary>
        /// Slots 1 and 2 are the COM reference-counting entries. Unlike the other calls, they pass
        /// __Instance without the adjustment and return the new count instead of an HRESULT.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }
        #endregion

        #region IDisposable

        /// <summary>
        /// Suppressing finalization after the explicit path keeps the finalizer from calling
        /// Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// One native reference is dropped before the base type runs its own cleanup, whether or
        /// not disposing is true.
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

        ~IMrzFieldInternal()
        {
            // Reached only if Dispose was never called; the native reference is then released on
            // the finalizer thread.
            Dispose(disposing: false);
        }
        #endregion
    }
}
