/*
 * Gives managed access to recognized plain text held by a native object. It returns the whole text
 * and the symbol count, and for each symbol its page number, bounding box, confidence, suspicion
 * flag and error probability, each read by index from its own vtable slot. Two export methods have
 * the native side write the text to a file. Every call reads a function address from a vtable
 * snapshot taken in the constructor, invokes it with the object's address, and throws when the
 * HRESULT reports failure. Release, reached through Dispose or the finalizer, gives up the native
 * reference.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>Pointer version of the class.</summary>
    internal unsafe class IPlainTextInternal : IPlainText, global::System.IDisposable
    {
        /// <summary>
        /// Puts a heap copy of a by-value struct into unmanaged memory sized exactly to the struct,
        /// so the wrapper never points at a caller's stack value.
        /// </summary>
        unsafe static private void* __CopyValue(IPlainText.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPlainText.__Internal));
            *(IPlainText.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// After the pointer constructor wraps the copy, marks the copy as owned and maps its
        /// address back to this wrapper in NativeToManagedMap.
        /// </summary>
        internal IPlainTextInternal(IPlainText.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps a native pointer in place. It takes no ownership, does not register in
        /// NativeToManagedMap, and never reads skipVTables.
        /// </summary>
        internal IPlainTextInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Reads the vtable pointer from the object's first word once, and all later calls
            // index this snapshot. Changing the snapshot would redirect every method below.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Uses the out-pointer pattern: slot 7, at byte offset 56, writes an engine pointer into
        /// __ptr0. __ptr0 starts at zero because __ret is null, so a successful call that writes
        /// zero gives null.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            {
                var __ret = default(global::FREngine.IEngine);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 7 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_IntPtr));
                var __ptr0 = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
                var ____ptr0 = new IntPtr(&__ptr0);
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ____ptr0);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                __ret = __ptr0 == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0, false);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the full text from slot 8. __ret begins as string.Empty and is filled through
        /// the ref parameter by the delegate's marshalling.
        /// </summary>
        public override unsafe string GetText()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 8 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Reads the symbol count from slot 9. The address of the local __ret is handed over and
        /// the native side writes the count into it. A stack local does not move, so no pinning is
        /// needed.
        /// </summary>
        public override unsafe int GetSymbolsCount()
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 9 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_intPtr));
                var __value1 = &__ret;
                var ____value1 = __value1;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ____value1);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// The per-symbol getters from slot 10 onward share one shape. Index goes in by value with
        /// no check here, and the int result comes back through a pointer to __ret. Any range check
        /// belongs to the native side and surfaces as an exception on a failing HRESULT. Slot 10
        /// gives the symbol's page number.
        /// </summary>
        public override unsafe int get_PageNumber(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 10 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Left edge of the symbol's rectangle, from slot 11. Together with Top, Right and Bottom
        /// in slots 12 to 14 it forms the bounding box, in units the native side defines.
        /// </summary>
        public override unsafe int get_Left(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 11 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Top edge from slot 12, read with the same pointer-to-local pattern as Left.
        /// </summary>
        public override unsafe int get_Top(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 12 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Right edge from slot 13; with Left it gives the box width as Right minus Left.
        /// </summary>
        public override unsafe int get_Right(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 13 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Bottom edge from slot 14, the last of the four box slots. A wrong offset in any of these
        /// would quietly return a neighbouring coordinate.
        /// </summary>
        public override unsafe int get_Bottom(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 14 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Confidence for the symbol at Index, from slot 15. The scale belongs to the native side
        /// and nothing here clamps it.
        /// </summary>
        public override unsafe int get_CharConfidence(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 15 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Suspicion flag from slot 16. Unlike the int getters, it passes __ret by reference and
        /// depends on the delegate's bool marshalling. __ret starts false, so false is the result
        /// unless the native side writes true.
        /// </summary>
        public override unsafe bool get_IsSuspicious(int Index)
        {
            {
                var __ret = false;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 16 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_boolPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Asks the native side to write the text to Path through slot 18. The encoding and code
        /// page enums pass through unchanged, and any failure reported as an HRESULT throws here.
        /// </summary>
        public override unsafe void SaveToTextFile(string Path, global::FREngine.TextEncodingTypeEnum EncodingType, global::FREngine.CodePageEnum CodePageEnum)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 18 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr_FREngine_TextEncodingTypeEnum_FREngine_CodePageEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr_FREngine_TextEncodingTypeEnum_FREngine_CodePageEnum));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Path, EncodingType, CodePageEnum);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Writes an XML export to Path through slot 19. Unlike SaveToTextFile, it takes no
        /// encoding or code page argument.
        /// </summary>
        public override unsafe void SaveToAsciiXMLFile(string Path)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 19 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Path);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Error probability for the symbol at Index, from slot 20, read like the other per-symbol
        /// ints. It sits after the two export slots rather than beside the other per-symbol slots.
        /// </summary>
        public override unsafe int get_ErrorProbability(int Index)
        {
            {
                var __ret = default(int);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 20 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_int_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_int_intPtr));
                var __value2 = &__ret;
                var ____value2 = __value2;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Index, ____value2);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Adds a native reference through slot 1 and returns the reported count, with no HRESULT
        /// check because the result is a count.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 1 * 8);
                var ___fnptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_uint_IntPtr));
                var __ret = ___fnptr(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Drops a native reference through slot 2. Calling any method after the last reference is
        /// gone would read a freed vtable.
        /// </summary>
        public virtual unsafe uint Release()
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 2 * 8);
                var ___fnptr = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_uint_IntPtr));
                var __ret = ___fnptr(__Instance);
                return __ret;
            }
        }

        /// <summary>
        /// Releases now and suppresses finalization, so the finalizer does not release a second
        /// time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs before base cleanup, while __Instance and the vtable snapshot are still
        /// usable.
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
        /// Reached only if Dispose was never called, and still releases the native reference.
        /// </summary>
        ~IPlainTextInternal()
        {
            Dispose(disposing: false);
        }

    }
}
