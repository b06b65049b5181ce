namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// As in the other wrappers, the vtable snapshot is kept in __OriginalVTables and every member
    /// calls through it.
    /// </summary>
    internal unsafe class IParagraphLineInternal : IParagraphLine
    {
        private static void* __CopyValue(IParagraphLine.__Internal native)
        {
            // Allocates unmanaged memory sized to the struct and copies the value there, so the
            // wrapper has a fixed native address.
            var ret = Marshal.AllocHGlobal(sizeof(IParagraphLine.__Internal));
            *(IParagraphLine.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IParagraphLineInternal(IParagraphLine.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Marks that allocation as owned and maps the native address back to this wrapper in
            // NativeToManagedMap.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal IParagraphLineInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Captures the vtable pointer from the object's first word; the getters below index
            // into this array, so it must be set before any of them runs.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine @__ret = default;
            // Slot 7 returns the owning engine through an out-pointer that starts at zero; a zero
            // result becomes null.
            var __slot = ((void**) __OriginalVTables[0])[7];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(__slot));
            var __arg0 = ReferenceEquals(@__ret, null) ? IntPtr.Zero : (@__ret).__Instance;
            var __ptr10 = new IntPtr(&__arg0);
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __ptr10);
            Marshal.ThrowExceptionForHR(__ret10);
            @__ret = __arg0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__arg0);
            return @__ret;
        }

        public override int GetLeft()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[8];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            // __ret lives on the stack, so its address needs no pinning; the native getter writes
            // the coordinate there.
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            // A failing HRESULT throws, so the default 0 in __ret is never returned as if it were
            // a real value.
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetTop()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[9];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetRight()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetBottom()
        {
            var __ret = default(int);
            // GetBottom uses slot 11; with GetLeft at 8, GetTop at 9 and GetRight at 10, the four
            // edges occupy consecutive slots.
            var __slot = ((void**) __OriginalVTables[0])[11];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetBaseLine()
        {
            var __ret = default(int);
            // The baseline is fetched the same way from slot 12 and returned without any
            // conversion.
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetFirstCharIndex()
        {
            var __ret = default(int);
            // GetFirstCharIndex (slot 13) and GetCharactersCount (slot 14) are separate native
            // calls; this class neither combines nor checks the two values.
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public override int GetCharactersCount()
        {
            var __ret = default(int);
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(__slot));
            var __arg0 = &__ret;
            var __ret10 = ___i10(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret10);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var ___i10 = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(__slot));
            // AddRef passes __Instance without __PointerAdjustment and returns the reference count
            // directly, so it never throws.
            var __ret10 = ___i10(__Instance);
            return __ret10;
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
            // Suppressing finalization keeps the finalizer from running Dispose(false) and
            // releasing a second time.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases the native reference first, then lets the base type finish its cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParagraphLineInternal()
        {
            // Runs only when Dispose() was skipped, and still ends in a native Release.
            Dispose(disposing: false);
        }
    }
}
