/*
 * Wraps a native paragraph-parameters COM object so that the abstract ParagraphParams members run
 * against it. Each override reads a function pointer from the object's saved vtable at a fixed
 * byte offset, turns it into a delegate, calls it with the native instance pointer, and converts a
 * failing HRESULT into an exception. Construction captures the vtable pointer once, and every
 * later call indexes into that copy. Interface pointers returned by the engine come back as fresh
 * managed wrappers, and Dispose or the finalizer gives up the COM reference through Release.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace FREngine
{
    [SuppressUnmanagedCodeSecurity]
    [StructLayout(LayoutKind.Sequential, Size = 1)]
    internal unsafe class IParagraphParamsInternal : FREngine.ParagraphParams, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into newly allocated unmanaged memory, so the wrapper points
        /// at a block of its own rather than at the caller's copy; AllocHGlobal throws
        /// OutOfMemoryException if it cannot allocate.
        /// </summary>
        private static void* __CopyValue(IParagraphParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IParagraphParams.__Internal));
            *(IParagraphParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds the wrapper over that private copy, marks the native memory as owned, and
        /// registers it in NativeToManagedMap keyed by the instance pointer. A later lookup of the
        /// same pointer then finds this object instead of creating a second wrapper, and a repeated
        /// pointer overwrites the earlier entry.
        /// </summary>
        internal IParagraphParamsInternal(IParagraphParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IParagraphParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object without copying it. The first pointer-sized word of a
        /// COM object is its vtable pointer, so every method below dispatches through the table as
        /// it stood at construction.
        /// </summary>
        internal IParagraphParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With a zero adjustment, every call passes the instance pointer unchanged as the
            // native this argument.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] {((void**) __Instance)[0]};
        }

        public override FREngine.IEngine GetApplication()
        {
            // Offsets are bytes into a vtable of 8-byte slots, so 56 is slot 7, and AddRef at 8
            // and Release at 16 are IUnknown slots 1 and 2. A wrong offset calls an unrelated
            // native function, so each offset must match the native interface order exactly.
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 56);
            // The delegate is rebuilt on every call. Its type fixes the native signature: an
            // HRESULT return, the instance pointer, and a pointer to the out slot.
            var GetApplication = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            FREngine.IEngine __result0 = null;
            // __result0 is always null at this point, so __arg0 always starts as zero; the native
            // call writes the engine's interface pointer into it through its address.
            var __arg0 = (__result0 is null) ? global::System.IntPtr.Zero : __result0.__Instance;
            var __ret0 = GetApplication(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            // ThrowExceptionForHR throws only for failure HRESULTs, which are negative values.
            // Success codes, including nonzero ones, fall through, and the out value is then used.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer comes back as null rather than as a wrapper around address zero.
            __result0 = ((__arg0 == IntPtr.Zero) ? null : IEngine.__CreateInstance(__arg0));
            return __result0;
        }

        public override bool GetIsRightToLeft()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 64);
            var GetIsRightToLeft = ((Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_boolPtr)));
            bool __result0 = false;
            // The bool is passed by reference, so the native getter writes straight into
            // __result0.
            var __ret0 = GetIsRightToLeft(__Instance + __PointerAdjustment, ref __result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutIsRightToLeft(bool Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 72);
            var PutIsRightToLeft = ((Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_bool)));
            // Setters forward the value as given and keep no managed copy. Any failure code the
            // engine returns becomes an exception on the next line.
            var __ret0 = PutIsRightToLeft(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override FREngine.ParagraphAlignmentEnum GetParagraphAlignment()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 80);
            var GetParagraphAlignment =
                ((Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnumPtr) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__ret), typeof(Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnumPtr)));
            // __result0 is not initialised because only its address is passed; the native getter
            // writes it before a successful return.
            ParagraphAlignmentEnum __result0;
            var __ret0 = GetParagraphAlignment(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutParagraphAlignment(FREngine.ParagraphAlignmentEnum Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 88);
            var PutParagraphAlignment =
                ((Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnum) Marshal.GetDelegateForFunctionPointer(
                    new IntPtr(__ret), typeof(Delegates.Func_int_IntPtr_FREngine_ParagraphAlignmentEnum)));
            var __ret0 = PutParagraphAlignment(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetLeftIndent()
        {
            // The indent, spacing and colour members use one pattern, with each getter immediately
            // followed by its setter. Every pair advances 16 bytes: LeftIndent uses 96 and 104,
            // RightIndent 112 and 120, and so on up to BackgroundColor at 192 and 200.
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 96);
            var GetLeftIndent = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            // The int starts at zero and its address goes to the native getter; the raw value is
            // returned with no unit conversion.
            int __result0 = 0;
            var __ret0 = GetLeftIndent(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutLeftIndent(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 104);
            var PutLeftIndent = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutLeftIndent(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetRightIndent()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 112);
            var GetRightIndent = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            var __ret0 = GetRightIndent(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutRightIndent(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 120);
            var PutRightIndent = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutRightIndent(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetSpaceBefore()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 128);
            var GetSpaceBefore = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            var __ret0 = GetSpaceBefore(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutSpaceBefore(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 136);
            var PutSpaceBefore = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutSpaceBefore(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetSpaceAfter()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 144);
            var GetSpaceAfter = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            var __ret0 = GetSpaceAfter(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutSpaceAfter(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 152);
            var PutSpaceAfter = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutSpaceAfter(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetFirstLineIndent()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 160);
            var GetFirstLineIndent = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            var __ret0 = GetFirstLineIndent(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutFirstLineIndent(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 168);
            var PutFirstLineIndent = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutFirstLineIndent(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetLineSpacing()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 176);
            var GetLineSpacing = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            // For example, LineSpacing's getter sits at offset 176, which is slot 22 (176 / 8).
            var __ret0 = GetLineSpacing(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutLineSpacing(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 184);
            var PutLineSpacing = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutLineSpacing(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override int GetBackgroundColor()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 192);
            var GetBackgroundColor = ((Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_intPtr)));
            int __result0 = 0;
            // The colour is an int passed through unchanged; this wrapper applies no encoding or
            // decoding.
            var __ret0 = GetBackgroundColor(__Instance + __PointerAdjustment, &__result0);
            Marshal.ThrowExceptionForHR(__ret0);
            return __result0;
        }

        public override void PutBackgroundColor(int Value)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 200);
            var PutBackgroundColor = ((Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_int)));
            var __ret0 = PutBackgroundColor(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void CopyFrom(FREngine.ParagraphParams From)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 208);
            var CopyFrom = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            // A null source is passed as a zero pointer, leaving the engine to decide the outcome.
            // Otherwise the source wrapper's native instance is passed, so From must still hold a
            // live native object.
            var __arg0 = (From is null) ? IntPtr.Zero : From.__Instance;
            var __ret0 = CopyFrom(__Instance + __PointerAdjustment, __arg0);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void SaveToFile(string Path)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 216);
            var SaveToFile = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_charPtr)));
            // The wrapper does no checking of its own, so an empty or invalid path is judged only
            // by the engine and reported through the HRESULT.
            var __ret0 = SaveToFile(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override void LoadFromFile(string Path)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 224);
            var LoadFromFile = ((Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_charPtr)));
            // Loading overwrites this object's settings in the engine; nothing is cached on the
            // managed side that would need refreshing.
            var __ret0 = LoadFromFile(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public override FREngine.IHandle SaveToMemory()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 232);
            var SaveToMemory = ((Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_IntPtr)));
            FREngine.IHandle __result0 = null;
            // This uses the same out-pointer pattern as GetApplication: __arg0 starts at zero, the
            // engine writes a handle pointer, and zero becomes null.
            var __arg0 = (__result0 is null) ? IntPtr.Zero : __result0.__Instance;
            var __ret0 = SaveToMemory(__Instance + __PointerAdjustment, new IntPtr(&__arg0));
            Marshal.ThrowExceptionForHR(__ret0);
            __result0 = ((__arg0 == IntPtr.Zero) ? null : IHandle.__CreateInstance(__arg0));
            return __result0;
        }

        public override void LoadFromMemory(long HGlobal)
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 240);
            var LoadFromMemory = ((Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_int_IntPtr_long)));
            // HGlobal is forwarded as a raw 64-bit value; the wrapper neither validates it nor
            // frees it.
            var __ret0 = LoadFromMemory(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(__ret0);
        }

        public virtual uint AddRef()
        {
            // AddRef and Release call the IUnknown slots directly and return the native count as
            // reported.
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 8);
            var AddRef = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_uint_IntPtr)));
            var __ret0 = AddRef(__Instance);
            return __ret0;
        }

        public virtual uint Release()
        {
            var __ret = *(void**) ((byte*) __OriginalVTables[0] + 16);
            var Release = ((Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__ret),
                typeof(Delegates.Func_uint_IntPtr)));
            var __ret0 = Release(__Instance);
            return __ret0;
        }

        public override void Dispose()
        {
            // SuppressFinalize after Dispose stops the finalizer from running Dispose(false),
            // which would call Release a second time for the same reference.
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Release runs before the base cleanup on both the Dispose path and the finalizer
            // path, and only the first call gives up the COM reference.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IParagraphParamsInternal()
        {
            // This runs only when Dispose was not called, and it still calls Release, so that
            // native call happens on the finalizer thread.
            Dispose(disposing: false);
        }
    }
}
