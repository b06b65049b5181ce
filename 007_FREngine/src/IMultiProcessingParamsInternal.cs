/*
 * Forwards calls to native COM-style objects: each method reads a function pointer from the vtable
 * saved at construction and calls it through a marshalled delegate. A method reads slot n at byte
 * offset n * 8. It passes __Instance plus __PointerAdjustment with either a value or the address
 * of a local for the result, then turns a failing HRESULT into an exception. The multiprocessing
 * wrapper gets and puts engine settings; the enumerator wrapper steps through a native collection
 * and rewraps COM elements as CollectionElementType. Both release their native reference on
 * Dispose or, if that never ran, on finalization.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    /// <summary>
    /// Wrapper over a native multiprocessing-params object. Slot 7 returns the application; from
    /// slot 8 to 21 the slots come in pairs, with Get at the even slot and Put at the odd one after
    /// it.
    /// </summary>
    internal unsafe class IMultiProcessingParamsInternal : IMultiProcessingParams
    {
        /// <summary>
        /// Copying constructor: the struct is copied into a fresh unmanaged block, which this
        /// wrapper then owns and registers in NativeToManagedMap under its address.
        /// </summary>
        internal IMultiProcessingParamsInternal(IMultiProcessingParams.__Internal native, bool skipVTables = false) :
            this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Non-owning constructor. With __PointerAdjustment at 0, native calls get the pointer
        /// unchanged, and the first pointer-sized field at native is saved as the vtable that every
        /// forwarding method reads.
        /// </summary>
        internal IMultiProcessingParamsInternal(void* native, bool skipVTables = false) : base((void*)null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (*(void**)(__Instance + 0)) };
        }

        /// <summary>
        /// Allocates exactly sizeof(__Internal) bytes and bitwise-copies the struct into them; the
        /// caller owns the returned block.
        /// </summary>
        private static void* __CopyValue(IMultiProcessingParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IMultiProcessingParams.__Internal));
            *((IMultiProcessingParams.__Internal*)ret) = native;
            return ret.ToPointer();
        }

        public override FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            // Slot 7 sits 7 * 8 = 56 bytes into the saved vtable, one 8-byte pointer per slot.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 7 * 8);
            // __ret is still null here, so __retPtr always starts as IntPtr.Zero, and the native
            // call fills it through its address.
            var __retPtr = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            // A new delegate is built from the slot's function pointer on every call; no method
            // here caches one.
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr)))(
                __Instance + __PointerAdjustment, new IntPtr(&__retPtr));
            // A negative HRESULT throws the mapped exception before __retPtr is read; zero or
            // positive codes fall through.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer comes back as null; any other value gets a new IEngine wrapper over
            // the returned pointer.
            __ret = (__retPtr == IntPtr.Zero) ? null : FREngine.IEngine.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override global::FREngine.MultiProcessingModeEnum GetMultiProcessingMode()
        {
            global::FREngine.MultiProcessingModeEnum Value;
            // For slot 8 the offset is 8 * 8 = 64 bytes, and the enum result is written straight
            // into the local through its address.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnumPtr)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnumPtr)))(
                __Instance + __PointerAdjustment, &Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutMultiProcessingMode(global::FREngine.MultiProcessingModeEnum Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 9 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnum)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_FREngine_MultiProcessingModeEnum)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override int GetRecognitionProcessesCount()
        {
            // Starts at 0, so if a call succeeds without writing, the result is 0.
            int Value = default;
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 10 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_intPtr)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr)))(
                __Instance + __PointerAdjustment, &Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutRecognitionProcessesCount(int Value)
        {
            // Slot 11 at byte offset 88; the count is passed by value, and success leaves nothing
            // to return.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 11 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_int)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_int)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override long GetSharedCPUCoresMask()
        {
            // The 64-bit mask comes from slot 12 at byte offset 96, written through the local's
            // address.
            long Value = default;
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 12 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_longPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_longPtr)))(
                __Instance + __PointerAdjustment, &Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutSharedCPUCoresMask(long Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 13 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_long)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_long)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override bool GetUseOnlyPhysicalCPUCores()
        {
            bool Value = default;
            // Slot 14 at byte offset 112; the flag is passed by ref, so the value the delegate
            // writes back is returned.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 14 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)))(
                __Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutUseOnlyPhysicalCPUCores(bool Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 15 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override bool GetProcessPdfInOneThread()
        {
            bool Value = default;
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 16 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)))(
                __Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutProcessPdfInOneThread(bool Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 17 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override string GetCustomTmpfsRootPath()
        {
            string Value = "";
            // Slot 18 at byte offset 144; Value is passed by ref, so after the call it holds
            // whatever string the delegate marshals back.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 18 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr)))(
                __Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutCustomTmpfsRootPath(string Value)
        {
            // Slot 19 at byte offset 152; the managed string is handed straight to the delegate
            // for marshalling.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 19 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_charPtr)
                Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot),
                    typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override bool GetUseCustomTmpfsRootPath()
        {
            bool Value = default;
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 20 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)))(
                __Instance + __PointerAdjustment, ref Value);
            Marshal.ThrowExceptionForHR(___ret);
            return Value;
        }

        public override void PutUseCustomTmpfsRootPath(bool Value)
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 21 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_bool)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_bool)))(
                __Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Slot 1 of the saved table. Unlike the property calls, it passes __Instance without
        /// __PointerAdjustment and returns the count the native call reports.
        /// </summary>
        public virtual global::System.UInt32 AddRef()
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 1 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Slot 2 of the saved table; Dispose(bool) calls it and discards the returned count.
        /// </summary>
        public virtual global::System.UInt32 Release()
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 2 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization after disposing stops the finalizer from running
        /// Dispose(false), which would call Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before the base disposal, on both the explicit and the finalizer path.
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
        /// Runs only for wrappers that were never disposed explicitly, and it still releases the
        /// native reference.
        /// </summary>
        ~IMultiProcessingParamsInternal()
        {
            this.Dispose(disposing: false);
        }
    }

    /// <summary>
    /// Wrapper over a native collection enumerator: slot 7 reads the current item, slot 8 advances,
    /// and slot 9 resets.
    /// </summary>
    internal unsafe class IEnumeratorInternal : IEnumerator
    {
        /// <summary>
        /// Byte distance subtracted from an element's IUnknown pointer to get the pointer that is
        /// handed to the element type's factory.
        /// </summary>
        internal int UnknownOffset { get; set; }

        /// <summary>
        /// Type whose static, non-public __CreateInstance(IntPtr, bool) builds the wrapper for each
        /// COM element.
        /// </summary>
        internal System.Type CollectionElementType { get; set; }

        /// <summary>
        /// Same ownership rule as the multiprocessing wrapper: the copied block belongs to this
        /// instance and is registered under its address.
        /// </summary>
        internal IEnumeratorInternal(IEnumerator.__Internal native, bool skipVTables = false) : this(__CopyValue(native),
            skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IEnumeratorInternal(void* native, bool skipVTables = false) : base((void*)null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { (*(void**)(__Instance + 0)) };
        }

        private static void* __CopyValue(IEnumerator.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IEnumerator.__Internal));
            *((IEnumerator.__Internal*)ret) = native;
            return ret.ToPointer();
        }

        public override global::System.Object GetCurrent()
        {
            // Placeholder that the native call replaces through ref; a result that is not a COM
            // object is returned as the delegate marshalled it.
            object __out0 = new object();
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 7 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_StructPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_StructPtr)))(
                __Instance + __PointerAdjustment, ref __out0);
            Marshal.ThrowExceptionForHR(___ret);
            // Only COM objects are rewrapped; any other value is returned unchanged.
            if (Marshal.IsComObject(__out0))
            {
                // GetIUnknownForObject adds a reference, and the Release right after it removes
                // that reference and returns the remaining count.
                var __unknown = Marshal.GetIUnknownForObject(__out0);
                var __refCount = Marshal.Release(__unknown);
                // If that count is above 1, a second GetIUnknownForObject takes a reference again
                // and keeps it. For example, a count of 2 leaves one extra reference held, while a
                // count of 1 adds none.
                if (__refCount > 1)
                    Marshal.GetIUnknownForObject(__out0);
                // With UnknownOffset 0 the IUnknown address is used as is; with 8, the pointer
                // passed on is 8 bytes lower.
                var __native = __unknown - UnknownOffset;
                // FlattenHierarchy lets a factory declared on a base class be found. A null
                // CollectionElementType makes this lookup throw NullReferenceException, and a
                // missing method makes the Invoke below throw it.
                var __createInstance = CollectionElementType.GetMethod("__CreateInstance",
                    BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null,
                    new System.Type[] { typeof(IntPtr), typeof(bool) }, null);
                // Called with skipVTables false, matching the (IntPtr, bool) signature searched
                // for above.
                __out0 = __createInstance.Invoke(null, new object[] { __native, false });
            }
            return __out0;
        }

        public override bool MoveNext()
        {
            // Starts as false, and slot 8 writes the answer through ref; a failing HRESULT throws
            // before it is returned.
            bool __ret = default;
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 8 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr_boolPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr_boolPtr)))(
                __Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override void Reset()
        {
            // Slot 9 takes only the instance pointer and reports through its HRESULT alone.
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 9 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_int_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_int_IntPtr)))(
                __Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Same slot-1 call as in the multiprocessing wrapper, without the pointer adjustment.
        /// </summary>
        public virtual global::System.UInt32 AddRef()
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 1 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        public virtual global::System.UInt32 Release()
        {
            var __slot = *(void**)((IntPtr)__OriginalVTables[0] + 2 * 8);
            var ___ret = ((global::FREngine.Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(
                new IntPtr(__slot), typeof(global::FREngine.Delegates.Func_uint_IntPtr)))(__Instance);
            return ___ret;
        }

        /// <summary>
        /// Suppressing finalization keeps the finalizer from releasing the enumerator's reference a
        /// second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases the native enumerator before the base disposal, whether called directly or from
        /// the finalizer.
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
        /// Releases the enumerator's reference when the wrapper is collected without an explicit
        /// Dispose.
        /// </summary>
        ~IEnumeratorInternal()
        {
            this.Dispose(disposing: false);
        }
    }
}
