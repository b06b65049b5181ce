/*
 * Wraps a native COM-style paragraph collection and forwards each member call through the native
 * object's function table. Each call reads a slot from the captured table, builds a delegate for
 * it, and passes the instance pointer, any arguments and a pointer to an output variable. The
 * returned HRESULT is turned into an exception, and any non-zero output pointer is wrapped in its
 * managed counterpart. AddRef and Release adjust the native reference count, and disposal or
 * finalization releases this wrapper's reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IParagraphsInternal : global::FREngine.IParagraphs, IDisposable
    {
        /// <summary>
        /// Copies the by-value struct into unmanaged memory from AllocHGlobal, because the pointer
        /// constructor needs a stable native address.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IParagraphs.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IParagraphs.__Internal));
            *(global::FREngine.IParagraphs.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IParagraphsInternal(global::FREngine.IParagraphs.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // This wrapper owns that memory, and it is registered in NativeToManagedMap under its
            // instance pointer so later lookups find this object.
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        internal IParagraphsInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
                __Instance = new global::System.IntPtr(native);
                // The first pointer-sized word of a COM object is its function-table pointer;
                // capturing it here fixes every later slot lookup.
                __OriginalVTables = new void*[] { (void*) *(IntPtr*) (this.__Instance + 0) };
        }

        public override IParagraph GetElement(int Index)
        {
            IParagraph __ret_unmarshalling = null;
            // Slots are read at byte offsets into the table, so with 8-byte pointers offset 64 is
            // slot 8, 72 is slot 9, and so on.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            // The local always starts as IntPtr.Zero because the wrapper above is null; native
            // code writes the result pointer into it.
            IntPtr ret_unmarshalling = __ret_unmarshalling == null ? IntPtr.Zero : __ret_unmarshalling.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&ret_unmarshalling));
            // A failure HRESULT throws here, before any wrapping, while success codes fall
            // through.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer yields null rather than a wrapper; the false flag is passed unchanged
            // to __CreateInstance.
            __ret_unmarshalling = ret_unmarshalling == IntPtr.Zero ? null : IParagraph.__CreateInstance(ret_unmarshalling, false);
            
            return __ret_unmarshalling;
        }

        public override IEngine GetApplication()
        {
            IEngine __ret_unmarshalling = null;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            IntPtr ret_unmarshalling = __ret_unmarshalling == null ? IntPtr.Zero : __ret_unmarshalling.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&ret_unmarshalling));
            Marshal.ThrowExceptionForHR(___ret);
            __ret_unmarshalling = ret_unmarshalling == IntPtr.Zero ? null : IEngine.__CreateInstance(ret_unmarshalling, false);
            
            return __ret_unmarshalling;
        }

        public override int GetCount()
        {
            int ret = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            // The count is written straight into the local through its address, and it stays 0
            // only if native code leaves it untouched.
            var ___ret = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)))(__Instance + __PointerAdjustment, &ret);
            Marshal.ThrowExceptionForHR(___ret);
            
            return ret;
        }

        public override IParagraph Item(int Index)
        {
            IParagraph __ret_unmarshalling = null;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            IntPtr ret_unmarshalling = __ret_unmarshalling == null ? IntPtr.Zero : __ret_unmarshalling.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)))(__Instance + __PointerAdjustment, Index, new IntPtr(&ret_unmarshalling));
            Marshal.ThrowExceptionForHR(___ret);
            // Item uses the same call shape as GetElement but a different slot, offset 88 rather
            // than 64.
            __ret_unmarshalling = ret_unmarshalling == IntPtr.Zero ? null : IParagraph.__CreateInstance(ret_unmarshalling, false);
            
            return __ret_unmarshalling;
        }

        public override int IndexOf(IParagraph Paragraph)
        {
            int ret = 0;
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            // A null paragraph is sent as a zero pointer, and the native side decides the
            // resulting index or HRESULT.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_intPtr)))(__Instance + __PointerAdjustment, Paragraph == null ? IntPtr.Zero : Paragraph.__Instance, &ret);
            Marshal.ThrowExceptionForHR(___ret);
            
            return ret;
        }

        public override global::FREngine.IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __ret_unmarshalling = null;
            // Offset 56 comes before the other collection slots, at slot 7.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            IntPtr ret_unmarshalling = __ret_unmarshalling == null ? IntPtr.Zero : __ret_unmarshalling.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance, new IntPtr(&ret_unmarshalling));
            Marshal.ThrowExceptionForHR(___ret);
            // The enumerator wrapper is then tagged with IParagraph as its element type and offset
            // 0, so enumeration yields paragraph wrappers.
            __ret_unmarshalling = ret_unmarshalling == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(ret_unmarshalling, false);
            ((IEnumeratorInternal) __ret_unmarshalling).CollectionElementType = typeof(global::FREngine.IParagraph);
            ((IEnumeratorInternal) __ret_unmarshalling).UnknownOffset = 0;
            return __ret_unmarshalling;
        }

        public virtual uint AddRef()
        {
            // Offsets 8 and 16 are IUnknown's AddRef and Release slots; each returns the new
            // reference count.
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            
            return ___ret;
        }

        public virtual uint Release()
        {
            void* __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var ___ret = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            
            return ___ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            // Suppressing finalization stops the finalizer from calling Release a second time
            // after an explicit Dispose.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs whether disposing or finalizing, so each path drops this wrapper's
            // native reference exactly once.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParagraphsInternal()
        {
            // The finalizer passes disposing false and reaches the same Release as an explicit
            // Dispose.
            Dispose(disposing: false);
        }
    }
}
