/*
 * Exposes a native MRZ data object through the managed IMrzData contract, dispatching each member
 * through the object's virtual table as the field wrapper does. GetFieldsCount and GetLinesCount
 * report how many items the object holds. GetField, GetFieldByType and GetLine return each item as
 * a new managed wrapper around the pointer the engine hands back, or null for a zero pointer. The
 * checksum members mirror those on a single field but sit in different slots. Two export calls
 * write the data to a file; the extended one also passes a parameter object, whose native pointer
 * it finds by reflection.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// All calls depend on __Instance, __PointerAdjustment and __OriginalVTables being set by a
    /// constructor first.
    /// </summary>
    internal unsafe class IMrzDataInternal : FREngine.IMrzData, IDisposable
    {
        #region Marshalling structures

        /// <summary>
        /// Copies the struct into newly allocated unmanaged memory of exactly its size and returns
        /// that address.
        /// </summary>
        private static unsafe void* __CopyValue(FREngine.IMrzData.__Internal native)
        {
            var __ret = (IntPtr) Marshal.AllocHGlobal(sizeof(FREngine.IMrzData.__Internal));
            *(FREngine.IMrzData.__Internal*) __ret = native;
            return __ret.ToPointer();
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Wraps a private unmanaged copy of the struct, marks the wrapper as its owner, and maps
        /// the new pointer back to this object in NativeToManagedMap.
        /// </summary>
        internal IMrzDataInternal(FREngine.IMrzData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer as is, without ownership; skipVTables is unused here.
        /// </summary>
        internal IMrzDataInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the virtual table address from the object's first word once; every later call
            // indexes into this captured table.
            __OriginalVTables = new void*[] { (void*) *(((IntPtr*) __Instance) + 0) };
        }

        #endregion

        #region Virtual table invocations

        /// <summary>
        /// ExportParams may be any object that has an __Instance property, public or not, holding
        /// an IntPtr. That value is read through reflection and passed as the native pointer, and
        /// null is sent as a zero pointer.
        /// </summary>
        public override int ExportToFileEx(string FileName, FREngine.MrzExportFormatEnum Format, object ExportParams)
        {
            // Slot 19 sits 19 * 8 = 152 bytes into the table, right after plain ExportToFile at
            // slot 18.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 19 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr_FREngine_MrzExportFormatEnum_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_MrzExportFormatEnum_IntPtr)))(__Instance + __PointerAdjustment, FileName, Format, ExportParams == null ? global::System.IntPtr.Zero : (global::System.IntPtr) ExportParams.GetType().GetProperty("__Instance", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).GetValue(ExportParams));
            Marshal.ThrowExceptionForHR(___retval);
            // Returns the raw HRESULT. After ThrowExceptionForHR it can only be zero or a positive
            // success code, for example 1 instead of 0.
            return ___retval;
        }

        public override FREngine.IEngine GetApplication()
        {
            FREngine.IEngine @Value = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 7 * 8);
            // The null start value only makes the native side receive the address of a zero
            // pointer, which it fills with the engine object.
            var __valuePtr = @Value == null ? global::System.IntPtr.Zero : @Value.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new global::System.IntPtr(&__valuePtr));
            Marshal.ThrowExceptionForHR(___retval);
            @Value = __valuePtr == global::System.IntPtr.Zero ? null : FREngine.IEngine.__CreateInstance(__valuePtr, false);
            return @Value;
        }

        public override int GetFieldsCount()
        {
            int @Value = default(int);
            // Slot 8 here returns the field count, while the same slot on a field returns its
            // text; slot numbers belong to each interface and cannot be copied across.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 8 * 8);
            // The count is written through the address of a stack int that starts at 0.
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &@Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override int GetLinesCount()
        {
            int @Value = default(int);
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 9 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &@Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override string GetChecksum()
        {
            string @Value = "";
            // The checksum members use slots 10 to 13 here, one lower than the matching members on
            // a single field (11 to 14).
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 10 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtrPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override void PutChecksum(string @Value)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 11 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, @Value);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public override bool GetIsChecksumVerified()
        {
            bool @Value = false;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 12 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override bool GetHasChecksum()
        {
            bool @Value = false;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 13 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref @Value);
            Marshal.ThrowExceptionForHR(___retval);
            return @Value;
        }

        public override FREngine.MrzFormatEnum GetFormat()
        {
            global::FREngine.MrzFormatEnum @Format = default(global::FREngine.MrzFormatEnum);
            // The format enum is written in place through the address of a local that starts at
            // its default value.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 14 * 8);
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_MrzFormatEnumPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MrzFormatEnumPtr)))(__Instance + __PointerAdjustment, &@Format);
            Marshal.ThrowExceptionForHR(___retval);
            return @Format;
        }

        /// <summary>
        /// Index defaults to 0, so a call without arguments asks for the first field; no managed
        /// range check is made.
        /// </summary>
        public override FREngine.IMrzField GetField(int Index = 0)
        {
            FREngine.IMrzField @Field = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 15 * 8);
            var __fieldPtr = @Field == null ? global::System.IntPtr.Zero : @Field.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new global::System.IntPtr(&__fieldPtr));
            Marshal.ThrowExceptionForHR(___retval);
            // A zero pointer yields null, otherwise a new wrapper is created around the returned
            // field pointer on every call.
            @Field = __fieldPtr == global::System.IntPtr.Zero ? null : FREngine.IMrzField.__CreateInstance(__fieldPtr, false);
            return @Field;
        }

        /// <summary>
        /// Looks a field up by its type instead of its position. If the engine returns a zero
        /// pointer, the result is null, so callers must handle a missing field.
        /// </summary>
        public override FREngine.IMrzField GetFieldByType(FREngine.MrzFieldTypeEnum Type)
        {
            FREngine.IMrzField @Field = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 16 * 8);
            var __fieldPtr = @Field == null ? global::System.IntPtr.Zero : @Field.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnum_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_MrzFieldTypeEnum_IntPtr)))(__Instance + __PointerAdjustment, Type, new global::System.IntPtr(&__fieldPtr));
            Marshal.ThrowExceptionForHR(___retval);
            @Field = __fieldPtr == global::System.IntPtr.Zero ? null : FREngine.IMrzField.__CreateInstance(__fieldPtr, false);
            return @Field;
        }

        /// <summary>
        /// Unlike GetField, Index has no default, and it is passed to the native side unchecked.
        /// </summary>
        public override FREngine.IMrzLine GetLine(int Index)
        {
            FREngine.IMrzLine @Line = null;
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 17 * 8);
            var __linePtr = @Line == null ? global::System.IntPtr.Zero : @Line.__Instance;
            var ___retval = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new global::System.IntPtr(&__linePtr));
            Marshal.ThrowExceptionForHR(___retval);
            @Line = __linePtr == global::System.IntPtr.Zero ? null : FREngine.IMrzLine.__CreateInstance(__linePtr, false);
            return @Line;
        }

        public override void ExportToFile(string FileName, FREngine.MrzExportFormatEnum Format)
        {
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 18 * 8);
            // Plain export with only a file name and format. A failing HRESULT throws and nothing
            // is returned, unlike ExportToFileEx.
            var ___retval = ((Delegates.Func_int_IntPtr_charPtr_FREngine_MrzExportFormatEnum)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_MrzExportFormatEnum)))(__Instance + __PointerAdjustment, FileName, Format);
            Marshal.ThrowExceptionForHR(___retval);
        }

        public virtual uint AddRef()
        {
            // Slot 1 is the COM reference-count increment, called on the unadjusted instance
            // pointer; it returns the new count rather than an HRESULT.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 1 * 8);
            var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            // Slot 2 drops one native reference and returns the remaining count.
            var __slot = *(void**)((IntPtr) __OriginalVTables[0] + 2 * 8);
            var __ret = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }
        #endregion

        #region IDisposable

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization here prevents the finalizer from releasing the same native
            // reference again.
            System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base cleanup on both the explicit and the finalizer path.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IMrzDataInternal()
        {
            // Runs only when Dispose was never called, and releases the native reference from the
            // finalizer thread.
            Dispose(disposing: false);
        }
        #endregion
    }
}
