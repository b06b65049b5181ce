/*
 * Wraps a native text object that holds paragraphs, an inversion flag and an orientation, calling
 * its methods by slot in the function table captured at construction. Object results (engine,
 * paragraphs, orientation, sub-range) come back as native addresses written into a local. They are
 * then wrapped with the matching __CreateInstance, or returned as null when zero. The range
 * methods pass paragraph and position pairs straight to the native side, and every HRESULT is
 * turned into an exception on failure. Disposal or finalization calls Release once.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class ITextInternal : IText, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory sized to IText.__Internal and copies the struct into it, so
        /// the wrapper owns a stable copy.
        /// </summary>
        private static void* __CopyValue(IText.__Internal native)
        {
            var ptr = Marshal.AllocHGlobal(sizeof(IText.__Internal));
            *(IText.__Internal*) ptr = native;
            return ptr.ToPointer();
        }

        /// <summary>
        /// Marks the copy as owned and maps its address to this wrapper in NativeToManagedMap.
        /// </summary>
        internal ITextInternal(IText.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        internal ITextInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // Reads the table pointer from the object's first field once; all slot lookups depend
            // on this cached value.
            __OriginalVTables = new void*[] { *(void**) (__Instance + 0) };
        }

        public override IEngine GetApplication()
        {
            IEngine __ret = default;
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 7 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            __ret = __arg0 == IntPtr.Zero ? null : IEngine.__CreateInstance(__arg0);
            return __ret;
        }

        public override IParagraphs GetParagraphs()
        {
            IParagraphs __ret = default;
            // Slot 8 is 64 bytes into the table. The native code stores the paragraphs address
            // into __arg0 via __ptr0, since __arg0 starts at zero.
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 8 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero address becomes null; otherwise a new IParagraphs wrapper is created around
            // it.
            __ret = __arg0 == IntPtr.Zero ? null : IParagraphs.__CreateInstance(__arg0);
            return __ret;
        }

        public override bool GetIsInverted()
        {
            bool __ret = default;
            var __slot = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 9 * 8), typeof(Delegates.Func_int_IntPtr_boolPtr)));
            // The flag is written into __ret by reference, and a failure HRESULT throws before any
            // value is returned.
            var __ret0 = __slot(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }

        public override void PutIsInverted(bool Value)
        {
            var __slot = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 10 * 8), typeof(Delegates.Func_int_IntPtr_bool)));
            var __ret = __slot(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override ITextOrientation GetTextOrientation()
        {
            ITextOrientation __ret = default;
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 11 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // The orientation comes back wrapped through ITextOrientation.__CreateInstance, so
            // callers receive the same kind of object accepted by PutTextOrientation.
            __ret = __arg0 == IntPtr.Zero ? null : ITextOrientation.__CreateInstance(__arg0);
            return __ret;
        }

        public override void PutTextOrientation(ITextOrientation Value)
        {
            var __slot = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 12 * 8), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // A null Value is sent to slot 12 as a zero address.
            var __arg0 = ReferenceEquals(Value, null) ? IntPtr.Zero : Value.__Instance;
            var __ret = __slot(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void AppendEmptyParagraph()
        {
            var __slot = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 13 * 8), typeof(Delegates.Func_int_IntPtr)));
            // Slot 13 takes only the object pointer, with no arguments or output.
            var __ret = __slot(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override void Remove(int FromParagraph, int FromPos, int ToParagraph, int ToPos)
        {
            var __slot = ((Delegates.Func_int_IntPtr_int_int_int_int) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 14 * 8), typeof(Delegates.Func_int_IntPtr_int_int_int_int)));
            // The four indices are forwarded as given, with no check in managed code.
            var __ret = __slot(__Instance + __PointerAdjustment, FromParagraph, FromPos, ToParagraph, ToPos);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public override IText GetRange(int FromParagraph, int FromPos, int ToParagraph, int ToPos)
        {
            IText __ret = default;
            // Slots follow the native table order, not the order of methods in this class.
            // GetRange uses slot 16, at 16 * 8 = 128 bytes, one past RemoveAll at 15.
            var __slot = ((Delegates.Func_int_IntPtr_int_int_int_int_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 16 * 8), typeof(Delegates.Func_int_IntPtr_int_int_int_int_IntPtr)));
            var __arg0 = ReferenceEquals(__ret, null) ? IntPtr.Zero : __ret.__Instance;
            var __ptr0 = new IntPtr(&__arg0);
            var __ret0 = __slot(__Instance + __PointerAdjustment, FromParagraph, FromPos, ToParagraph, ToPos, __ptr0);
            Marshal.ThrowExceptionForHR(__ret0);
            // The sub-range comes back as a new IText wrapper, or as null when the native call
            // leaves zero.
            __ret = __arg0 == IntPtr.Zero ? null : IText.__CreateInstance(__arg0);
            return __ret;
        }

        public virtual uint AddRef()
        {
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 1 * 8), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __slot(__Instance);
            return __ret;
        }

        public override void RemoveAll()
        {
            // RemoveAll is slot 15, between Remove at 14 and GetRange at 16.
            var __slot = ((Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 15 * 8), typeof(Delegates.Func_int_IntPtr)));
            var __ret = __slot(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__ret);
        }

        public virtual uint Release()
        {
            var __slot = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(*(IntPtr*) (new IntPtr(__OriginalVTables[0]) + 2 * 8), typeof(Delegates.Func_uint_IntPtr)));
            // Release is called on the raw __Instance, and its count is returned without HRESULT
            // checking.
            var __ret = __slot(__Instance);
            return __ret;
        }

        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            {
                // Release runs here whether disposing is true or false, before the base class
                // cleanup.
                if (!__released)
                {
                    __released = true;
                    Release();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Reached only when Dispose was skipped, because Dispose suppresses finalization.
        /// </summary>
        ~ITextInternal()
        {
            Dispose(disposing: false);
        }
    }
}
