/*
 * Wraps native checkmark training data so it can be saved to or loaded from a file path or a
 * memory handle, copied from another instance, and traced back to its engine. Construction, vtable
 * caching, HRESULT-to-exception conversion and release on disposal follow the same pattern as the
 * table block wrapper. Calls dispatch through byte offsets 56 to 96 of the cached table.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>Internal instantiation of [<see cref="ICheckmarkTrainingData"/>].<para>Used behind the scenes.</para></summary>
    internal unsafe class ICheckmarkTrainingDataInternal : global::FREngine.ICheckmarkTrainingData
    {
        /// <summary>
        /// Places a copy of the struct in unmanaged memory so the wrapper has a fixed native
        /// address; the struct-taking constructor then marks that block as owned.
        /// </summary>
        private static unsafe void* __CopyValue(global::FREngine.ICheckmarkTrainingData.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.ICheckmarkTrainingData.__Internal));
            *((global::FREngine.ICheckmarkTrainingData.__Internal*) ret) = native;
            return ret.ToPointer();
        }

        internal ICheckmarkTrainingDataInternal(global::FREngine.ICheckmarkTrainingData.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // Registers the wrapper under the address of the copy, so lookups by that native
            // pointer return this instance.
            NativeToManagedMap[__Instance] = this;
        }

        internal ICheckmarkTrainingDataInternal(void* native, bool skipVTables = false)
            : base((global::FREngine.ICheckmarkTrainingData.__Internal*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the vtable pointer once and caches it; every method below dispatches through
            // this cached copy.
            __OriginalVTables = new void*[] { (void*) Marshal.ReadIntPtr(__Instance + 0) };
        }
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 56);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____Value = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrValue = new global::System.IntPtr(&____Value);
            var __ret1 = ___del((__Instance + __PointerAdjustment), ___ptrValue);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____Value == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____Value, false);
            return __ret;
        }

        /// <summary>
        /// The path string goes directly to the native call without any managed-side check. Any
        /// failure reaches managed code only as a failure code turned into an exception.
        /// </summary>
        public override void SaveToFile(global::System.String Path)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 64);
            var ___del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = ___del((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Mirror of SaveToFile at the next slot. The path is not validated before the call.
        /// </summary>
        public override void LoadFromFile(global::System.String Path)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 72);
            var ___del = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ret = ___del((__Instance + __PointerAdjustment), Path);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// Native code writes a handle object pointer into a stack local that starts at zero. A
        /// zero result becomes null; anything else is wrapped as IHandle.
        /// </summary>
        public override global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 80);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____HGlobal = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___ptrHGlobal = new global::System.IntPtr(&____HGlobal);
            var __ret1 = ___del((__Instance + __PointerAdjustment), ___ptrHGlobal);
            Marshal.ThrowExceptionForHR(__ret1);
            __ret = ____HGlobal == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(____HGlobal, false);
            return __ret;
        }

        /// <summary>
        /// Takes the handle as a raw Int64 passed by value, unlike SaveToMemory, which returns an
        /// IHandle wrapper.
        /// </summary>
        public override void LoadFromMemory(global::System.Int64 HGlobal)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 88);
            var ___del = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_long));
            var __ret = ___del((__Instance + __PointerAdjustment), HGlobal);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// A null source is passed as a zero pointer. Passing this same instance sends the same
        /// pointer as both arguments, and any refusal comes back as an exception.
        /// </summary>
        public override void CopyFrom(global::FREngine.ICheckmarkTrainingData From)
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 96);
            var ___del = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __From_arg0 = ReferenceEquals(From, null) ? global::System.IntPtr.Zero : From.__Instance;
            var __ret = ___del((__Instance + __PointerAdjustment), __From_arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }
        /// <summary>
        /// The reference-count calls at slots 8 and 16 return counts rather than HRESULTs, so
        /// neither is checked.
        /// </summary>
        public virtual uint AddRef()
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 8);
            var ___del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        public virtual uint Release()
        {
            var ___ptr = (void*) Marshal.ReadIntPtr((IntPtr) __OriginalVTables[0] + 16);
            var ___del = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new global::System.IntPtr(___ptr), typeof(Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from releasing again after explicit disposal.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs first, and only once, and then disposal continues in the base type with the same flag.
        /// </summary>
        public override void Dispose(bool disposing)
        {
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing: disposing);
        }

        /// <summary>
        /// Runs only when Dispose() was skipped, and releases the native reference from the
        /// finalizer thread.
        /// </summary>
        ~ICheckmarkTrainingDataInternal() {
            Dispose(disposing: false);
        }
    }
}
