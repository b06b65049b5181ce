/*
 * Wraps a native scanner-capability object so managed code can query what a scanner supports.
 * Every query reads a function pointer from the object's saved virtual table, turns it into a
 * delegate, and calls it with the instance pointer and an out slot. A failing HRESULT becomes an
 * exception; otherwise the method returns the slot's value. The table pointer is captured once in
 * the pointer constructor, so every later call depends on that constructor having run on a live
 * native object. AddRef and Release change the native reference count, and both disposal and
 * finalization give up one reference.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    /// <summary>
    /// <para>The IScanSourceCapabilities interface represents a scan source capabilities, i.e. list of supported
    ///  resolutions, color modes, etc. This interface is obtained by get_ScanSourceCapabilities method of the
    ///  IDocProperties objects.</para>
    /// </summary>
    internal unsafe class IScanSourceCapabilitiesInternal: IScanSourceCapabilities, IDisposable
    {
        /// <summary>
        /// Copies a struct value into unmanaged heap memory so the wrapper can point at a stable
        /// address; the block is sized by the struct and filled by a plain bitwise assignment.
        /// </summary>
        private static void * __CopyValue(IScanSourceCapabilities.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IScanSourceCapabilities.__Internal));
            *(IScanSourceCapabilities.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps a copy of a struct value in memory allocated here, so the wrapper is marked as
        /// owning its instance and is registered in NativeToManagedMap under the copied pointer.
        /// </summary>
        internal IScanSourceCapabilitiesInternal(IScanSourceCapabilities.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            // The chained constructor has already set __Instance when this runs, so the map key is
            // the address of the copied block, not of the caller's value.
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native pointer without copying it; skipVTables is accepted but never
        /// read in this body.
        /// </summary>
        internal IScanSourceCapabilitiesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With a zero adjustment, every query passes the instance pointer unchanged.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the object's first pointer-sized word, its virtual table pointer, and keeps
            // it; all later calls index into this saved table, so a null or freed pointer faults
            // here or on the first call.
            __OriginalVTables = new void*[]{*(void**)__Instance};
        }

        /// <summary>
        /// <para>Returns the Engine object that created this object.</para>
        /// </summary>
         public override IEngine GetApplication()
        {
            // Slot 7 of the saved table; the native method writes an interface pointer into
            // __native_result and returns an HRESULT.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(((void**) __OriginalVTables[0])[7]));
            var __native_result = new global::System.IntPtr();
            var __result0 = __ret(__Instance + __PointerAdjustment, new IntPtr(&__native_result));
            // Throws for any failing HRESULT before the out value is read, so a failed call never
            // yields a partly filled result.
            Marshal.ThrowExceptionForHR(__result0);
            IEngine __result1 = null;
            // A zero pointer becomes null; otherwise the engine is wrapped with false passed to
            // __CreateInstance, so this wrapper does not claim ownership of the returned object.
            __result1 = __native_result == IntPtr.Zero ? null : IEngine.__CreateInstance(__native_result, false);
            return __result1;
        }

        /// <summary>
        /// <para>Returns the list of supported resolutions. The ints collection will contain ints objects whose values are
        ///  double, and represent the resolutions.</para>
        /// </summary>
         public override IIntsCollection GetResolutions()
        {
            // Same pattern as GetApplication through slot 8, with the result wrapped as an ints
            // collection.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(((void**) __OriginalVTables[0])[8]));
            var __native_result = new global::System.IntPtr();
            var __result0 = __ret(__Instance + __PointerAdjustment, new IntPtr(&__native_result));
            Marshal.ThrowExceptionForHR(__result0);
            IIntsCollection __result1 = null;
            __result1 = __native_result == IntPtr.Zero ? null : IIntsCollection.__CreateInstance(__native_result, false);
            return __result1;
        }

        /// <summary>
        /// <para>Returns the list of supported color modes. The value must be 0 (bitonal), 1(indexed), 2 (grays) or 3(RGB).
        ///  The bitwise operator <see cref="FREngine.OperatorsHelper.And(Int64, Int64)"/> should be used to determine which ConvertColorToGrayParamsB/W
        ///  modes are supported.</para>
        /// </summary>
         public override int GetColorModes()
        {
            // Slot 9 writes a plain int through a raw pointer to a stack local, so nothing is
            // allocated or wrapped; the value is returned unchanged as the flag set the summary
            // describes.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[9]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the list of brightness controls supported.</para>
        /// </summary>
         public override int GetBrightnessControls()
        {
            // Slot 10, using the same int-through-pointer pattern as GetColorModes.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[10]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the list of paper sizes supported. The ints collection will contains ints objects whose values are
        ///  FREScanSourcePaperSizeEnum.  The dimensions in inches are: default (as set on the scanner) 0, Letter 8.5 x
        ///  11 , legal 8.5 x 14 , A4 8.27 x 11.69 , B5 6.93 x 9.84 , Max 8.5 x 14 , Manual 8.5 x 14</para>
        /// </summary>
         public override IIntsCollection GetPaperSizes()
        {
            // Slot 11, using the collection pattern; a zero pointer from the native side yields
            // null rather than an empty collection.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_IntPtr>(new IntPtr(((void**) __OriginalVTables[0])[11]));
            var __native_result = new global::System.IntPtr();
            var __result0 = __ret(__Instance + __PointerAdjustment, new IntPtr(&__native_result));
            Marshal.ThrowExceptionForHR(__result0);
            IIntsCollection __result1 = null;
            __result1 = __native_result == IntPtr.Zero ? null : IIntsCollection.__CreateInstance(__native_result, false);
            return __result1;
        }

        /// <summary>
        /// <para>Returns the list of paper feed modes supported.</para>
        /// </summary>
         public override int GetPaperFeedModes()
        {
            // Slot 12 returns the feed modes as one int, with no collection wrapper.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[12]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns True if the scanner supports duplex mode, false otherwise.</para>
        /// </summary>
         public override bool GetHasDuplexMode()
        {
            // Boolean results go to a delegate that takes the local by ref; the local starts
            // false, so it stays false unless the native side writes to it.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(((void**) __OriginalVTables[0])[13]));
            var __native_result = new bool();
            var __result0 = __ret(__Instance + __PointerAdjustment, ref __native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the maximal paper width supported. If the width is not fixed, it returns zero.</para>
        /// </summary>
         public override int GetMaxPaperWidth()
        {
            // Slot 14; zero means the width is not fixed rather than an error, so callers must not
            // treat 0 as a size limit.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[14]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the maximal paper height supported. If the height is not fixed, it returns zero.</para>
        /// </summary>
         public override int GetMaxPaperHeight()
        {
            // Slot 15, where zero again means the height is not fixed.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[15]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns True if the scanner supports rotation.</para>
        /// </summary>
         public override bool GetRotationEnabled()
        {
            // Slot 16, following the same by-ref boolean pattern as GetHasDuplexMode.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(((void**) __OriginalVTables[0])[16]));
            var __native_result = new bool();
            var __result0 = __ret(__Instance + __PointerAdjustment, ref __native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the list of rotation angles supported.</para>
        /// </summary>
         public override int GetRotationAngles()
        {
            // Slot 17 returns the angles packed in a single int.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[17]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns the list compression supported for the color mode given as argument.</para>
        /// </summary>
        /// <param name="ColorMode">
        /// <para>Color mode of which is requested the compression.</para>
        /// </param>
         public override int get_Compressions(ScanColorModeEnum ColorMode)
        {
            // Slot 18 takes the colour mode by value between the instance pointer and the out
            // pointer, so each colour mode needs its own call.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_FREngine_ScanColorModeEnum_intPtr>(new IntPtr(((void**) __OriginalVTables[0])[18]));
            var __native_result = new int();
            var __result0 = __ret(__Instance + __PointerAdjustment, ColorMode, &__native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns True if discard blank pages is supported by that scanner capability, False otherwise.</para>
        /// </summary>
         public override bool GetDiscardBlankPagesSupported()
        {
            // Slot 19, following the by-ref boolean pattern.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(((void**) __OriginalVTables[0])[19]));
            var __native_result = new bool();
            var __result0 = __ret(__Instance + __PointerAdjustment, ref __native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        /// <summary>
        /// <para>Returns True if correct skew is supported by that scanner capability, False otherwise.</para>
        /// </summary>
         public override bool GetCorrectSkewSupported()
        {
            // Slot 20 is the highest slot this wrapper reads.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_int_IntPtr_boolPtr>(new IntPtr(((void**) __OriginalVTables[0])[20]));
            var __native_result = new bool();
            var __result0 = __ret(__Instance + __PointerAdjustment, ref __native_result);
            Marshal.ThrowExceptionForHR(__result0);
            return __native_result;
        }

        public virtual uint AddRef()
        {
            // Slot 1 increments the native reference count and returns the count the native side
            // reports; it passes __Instance without __PointerAdjustment, which is the same pointer
            // here because the adjustment is zero.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(((void**) __OriginalVTables[0])[1]));
            var __result0 = __ret(__Instance);
            return __result0;
        }

        public virtual uint Release()
        {
            // Slot 2 decrements the native reference count; once the object is released, the saved
            // table and instance pointer must not be used again.
            var __ret = Marshal.GetDelegateForFunctionPointer<Delegates.Func_uint_IntPtr>(new IntPtr(((void**) __OriginalVTables[0])[2]));
            var __result0 = __ret(__Instance);
            return __result0;
        }

        public override void Dispose()
        {
            // Runs the shared release path with disposing set to true.
            Dispose(disposing: true);
            // Suppressing finalization stops the finalizer from calling Release a second time for
            // the same reference.
            GC.SuppressFinalize(this);
        }

        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Releases before the base class disposes; only the first call gives up the reference,
            // so a second Dispose releases nothing.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IScanSourceCapabilitiesInternal()
        {
            // Runs only when Dispose was never called and still gives up the reference, on the
            // finalizer thread.
            Dispose(disposing: false);
        }
    }
}
