/*
 * Wraps the native office-conversion settings object. It hands out the engine and the converter
 * list, and it reads and writes the custom-user flag, the user name and the password. It follows
 * the same scheme as the converter-list wrapper: the table pointer captured at construction is
 * indexed by slot, each function pointer becomes a delegate, and a failing HRESULT is thrown
 * before any output is returned. The slots used run from 7 to 14, and disposal ends in one
 * Release.
 */
namespace FREngine
{
    using static global::System.Runtime.InteropServices.Marshal;
    using global::System;

    #pragma warning disable CS0108
    internal unsafe class IOfficeConversionSettingsInternal : OfficeConversionSettings, IDisposable
    {
        #pragma warning restore CS0108
        /// <summary>
        /// Copies the struct into owned unmanaged memory through the pointer constructor. The
        /// wrapper is then recorded in IOfficeConversionSettings.NativeToManagedMap under that
        /// address.
        /// </summary>
        internal IOfficeConversionSettingsInternal(FREngine.IOfficeConversionSettings.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            FREngine.IOfficeConversionSettings.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Captures the pointer and its first word as the function table. The base constructor
        /// receives null, and every later call uses the table saved here.
        /// </summary>
        internal IOfficeConversionSettingsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{((void**)__Instance)[0]};
        }

        /// <summary>
        /// Allocates sizeof(__Internal) bytes with AllocHGlobal and copies the struct into them
        /// bitwise.
        /// </summary>
        private static void* __CopyValue(FREngine.IOfficeConversionSettings.__Internal native)
        {
            var ret = AllocHGlobal(sizeof(FREngine.IOfficeConversionSettings.__Internal));
            *(FREngine.IOfficeConversionSettings.__Internal*) ret = native;
            return ret.ToPointer();
        }

        #pragma warning disable CS0109
        public override global::FREngine.IEngine GetApplication()
        {
            // Slot 7 is read at byte offset 7 * 8 = 56 of the table.
            var __slot = 7;
            global::FREngine.IEngine __out_App = default(global::FREngine.IEngine);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __pOut_App = __out_App == null ? global::System.IntPtr.Zero : __out_App.__Instance;
            var _out_App = new IntPtr(&__pOut_App);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_App);
            ThrowExceptionForHR(__ret);
            __out_App = __pOut_App == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__pOut_App);
            return __out_App;
        }

        #pragma warning disable CS0109
        public override global::FREngine.IOfficeConverters GetOfficeConverters()
        {
            var __slot = 8;
            global::FREngine.IOfficeConverters __out_OfficeConverters = default(global::FREngine.IOfficeConverters);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // The out-pointer slot starts at zero because __out_OfficeConverters is still null.
            var __pOut_OfficeConverters = __out_OfficeConverters == null ? global::System.IntPtr.Zero : __out_OfficeConverters.__Instance;
            var _out_OfficeConverters = new IntPtr(&__pOut_OfficeConverters);
            var __ret = __delegate(__Instance + __PointerAdjustment, _out_OfficeConverters);
            ThrowExceptionForHR(__ret);
            // A returned zero pointer gives null. Otherwise the pointer is wrapped through
            // IOfficeConverters.__CreateInstance, which makes it the list that
            // IOfficeConvertersInternal methods operate on.
            __out_OfficeConverters = __pOut_OfficeConverters == IntPtr.Zero ? null : global::FREngine.IOfficeConverters.__CreateInstance(__pOut_OfficeConverters);
            return __out_OfficeConverters;
        }

        #pragma warning disable CS0109
        public override void PutUseMsOfficeCustomUser(bool Value)
        {
            // In this interface each setter comes before its getter: the custom-user flag at slots
            // 9 and 10, the user name at 11 and 12, and the password at 13 and 14.
            var __slot = 9;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_bool)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_bool));
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override bool GetUseMsOfficeCustomUser()
        {
            var __slot = 10;
            bool __out_Value = default(bool);

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_boolPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_boolPtr));
            // The flag is passed by ref, so the native call writes directly into __out_Value.
            var __ret = __delegate(__Instance + __PointerAdjustment, ref __out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        #pragma warning disable CS0109
        public override void PutMsOfficeUserName(string Value)
        {
            var __slot = 11;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The string is handed to the delegate, whose declared marshaling converts it for the
            // native call.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override string GetMsOfficeUserName()
        {
            var __slot = 12;
            string __out_Value = "";

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // __out_Value is passed by ref, and after a successful call it holds whatever the
            // native side wrote back through the delegate's string marshaling.
            var __ret = __delegate(__Instance + __PointerAdjustment, ref __out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        #pragma warning disable CS0109
        public override void PutMsOfficePassword(string Value)
        {
            var __slot = 13;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            // The password goes through the same string-marshaling delegate as the user name, only
            // at slot 13.
            var __ret = __delegate(__Instance + __PointerAdjustment, Value);
            ThrowExceptionForHR(__ret);
        }

        #pragma warning disable CS0109
        public override string GetMsOfficePassword()
        {
            var __slot = 14;
            string __out_Value = "";

            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_int_IntPtr_charPtrPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var __ret = __delegate(__Instance + __PointerAdjustment, ref __out_Value);
            ThrowExceptionForHR(__ret);
            return __out_Value;
        }

        /// <summary>
        /// IUnknown AddRef at slot 1 returns the new reference count with no HRESULT check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = 1;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        /// <summary>
        /// IUnknown Release at slot 2 is reached from Dispose(bool) on both the explicit and
        /// finalizer paths.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = 2;
            var __ptr = (void*)__OriginalVTables[0];
            var __fptr = *(void**)((IntPtr)__ptr + 8 * __slot);
            var __delegate = (Delegates.Func_uint_IntPtr)GetDelegateForFunctionPointer(new IntPtr(__fptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __delegate(__Instance);

            return __ret;
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        public override void Dispose()
        {
            // Suppressing finalization after the disposing call keeps the finalizer from calling
            // Release again.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        #pragma warning restore CS0108
        #pragma warning disable CS0108
        private bool __released;

        public override void Dispose(bool disposing)
        {
            // One native reference is dropped before the base class's disposal runs.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IOfficeConversionSettingsInternal()
        {
            // The finalizer takes the non-disposing path, which still calls Release once.
            Dispose(false);
        }
    }
}
