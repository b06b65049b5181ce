/*
 * Wraps a native document-properties object that is reached only through a pointer. Every public
 * method reads one function address from the object's vtable and turns it into a delegate. It then
 * calls that delegate with the object's address and one in or out argument, and a failing HRESULT
 * becomes an exception. Getters and setters sit in adjacent slots, from 8 and 9 for the
 * information dictionary up to 25 and 26 for the modification date, and the authors list sits
 * alone in slot 22. The constructors capture the vtable that every call reads, and Dispose or the
 * finalizer gives up the native reference through Release.
 */
namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;
    using System.Security;
    
    /// <summary>Pointer version of the class.</summary>
    internal unsafe class IDocumentContentInfoInternal : IDocumentContentInfo, global::System.IDisposable
    {
        /// <summary>
        /// Copies a by-value native struct into newly allocated unmanaged memory sized exactly to
        /// that struct, so the wrapper points at a heap copy rather than at a value on the caller's
        /// stack.
        /// </summary>
        unsafe static private void* __CopyValue(IDocumentContentInfo.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IDocumentContentInfo.__Internal));
            *(IDocumentContentInfo.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper around a copy of the given struct. The pointer constructor runs first
        /// on the heap copy. This body then marks the copy as owned and records it in
        /// NativeToManagedMap, so that address maps back to this wrapper.
        /// </summary>
        internal IDocumentContentInfoInternal(IDocumentContentInfo.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Wraps an existing native object in place. Nothing is copied, ownership is left unset,
        /// NativeToManagedMap is not touched, and skipVTables is accepted but not read.
        /// </summary>
        internal IDocumentContentInfoInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            // With no adjustment, every call passes the object's own address as the this pointer.
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // Snapshots the vtable pointer, which is the first pointer-sized word at the object's
            // address. Every method below indexes this snapshot instead of rereading the object,
            // so native must point at a live object when this runs.
            __OriginalVTables = new void*[] { *(void**)__Instance };
        }

        /// <summary>
        /// Fetches the owning engine through slot 7, the first slot this class calls after the
        /// reference-counting ones. The native method writes an interface pointer into __ptr0
        /// through its address, and that pointer is then wrapped by IEngine.__CreateInstance.
        /// </summary>
        public override unsafe global::FREngine.IEngine GetApplication()
        {
            {
                var __ret = default(global::FREngine.IEngine);
                var __slot = __OriginalVTables[0];
                // Vtable entries are 8 bytes wide, so slot 7 is at byte offset 7 * 8 = 56. The
                // offsets throughout this class depend on 64-bit pointers.
                var __fn = *(void **) ((IntPtr) __slot + 7 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_IntPtr));
                // Because __ret is still null here, __ptr0 always starts at zero. If the native
                // call succeeds without writing to it, the method returns null.
                var __ptr0 = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
                var ____ptr0 = new IntPtr(&__ptr0);
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ____ptr0);
                // A failing HRESULT throws before __ptr0 is examined, so a failed call never gets
                // wrapped.
                Marshal.ThrowExceptionForHR((int) __ptr1);
                __ret = __ptr0 == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0, false);
                return __ret;
            }
        }

        /// <summary>
        /// Returns the information dictionary from slot 8 with the same out-pointer pattern as
        /// GetApplication, and pairs with the setter in slot 9.
        /// </summary>
        public override unsafe global::FREngine.IDocumentInformationDictionary GetDocumentInformationDictionary()
        {
            {
                var __ret = default(global::FREngine.IDocumentInformationDictionary);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 8 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_IntPtr));
                var __ptr0 = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
                var ____ptr0 = new IntPtr(&__ptr0);
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ____ptr0);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                // A zero pointer after a successful call means there is no dictionary, and it is
                // returned as null.
                __ret = __ptr0 == global::System.IntPtr.Zero ? null : global::FREngine.IDocumentInformationDictionary.__CreateInstance(__ptr0, false);
                return __ret;
            }
        }

        /// <summary>
        /// Hands the dictionary's native address to slot 9. A null Value is sent as a zero pointer,
        /// and the native side decides what that means.
        /// </summary>
        public override unsafe void PutDocumentInformationDictionary(global::FREngine.IDocumentInformationDictionary Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 9 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_IntPtr));
                var __ptr0 = (Value) == null ? global::System.IntPtr.Zero : Value.__Instance;
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, __ptr0);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Reads the author string from slot 10. __ret starts as string.Empty and is passed by
        /// reference, so the delegate's marshalling carries back whatever the native side writes. A
        /// failing HRESULT throws instead of returning.
        /// </summary>
        public override unsafe string GetAuthor()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 10 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Writes the author through slot 11, right after its getter. The delegate performs the
        /// string marshalling of Value.
        /// </summary>
        public override unsafe void PutAuthor(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 11 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Keywords come back from slot 12 as one string, and nothing here splits them.
        /// </summary>
        public override unsafe string GetKeywords()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 12 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Replaces the keywords through slot 13 with the single string given.
        /// </summary>
        public override unsafe void PutKeywords(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 13 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Subject uses slots 14 and 15 in the same string pattern as author, and only the offset
        /// differs. A wrong slot number here would silently reach a different property instead of
        /// failing.
        /// </summary>
        public override unsafe string GetSubject()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 14 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Setter for subject at slot 15, the odd slot that follows its getter.
        /// </summary>
        public override unsafe void PutSubject(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 15 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Title occupies slots 16 and 17; this getter reads slot 16.
        /// </summary>
        public override unsafe string GetTitle()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 16 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Writes the title through slot 17, passing Value unchanged to the delegate.
        /// </summary>
        public override unsafe void PutTitle(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 17 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Creator occupies slots 18 and 19; this getter reads slot 18.
        /// </summary>
        public override unsafe string GetCreator()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 18 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Sets the creator through slot 19.
        /// </summary>
        public override unsafe void PutCreator(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 19 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Producer occupies slots 20 and 21, the last plain string pair before the authors list.
        /// </summary>
        public override unsafe string GetProducer()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 20 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Sets the producer through slot 21.
        /// </summary>
        public override unsafe void PutProducer(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 21 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Returns the authors list from slot 22 as a wrapped object rather than a string. It has
        /// no paired setter in this class, and a zero pointer after a successful call gives null.
        /// </summary>
        public override unsafe global::FREngine.IAuthorsList GetAuthorsList()
        {
            {
                var __ret = default(global::FREngine.IAuthorsList);
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 22 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_IntPtr));
                var __ptr0 = (__ret) == null ? global::System.IntPtr.Zero : __ret.__Instance;
                var ____ptr0 = new IntPtr(&__ptr0);
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ____ptr0);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                __ret = __ptr0 == global::System.IntPtr.Zero ? null : global::FREngine.IAuthorsList.__CreateInstance(__ptr0, false);
                return __ret;
            }
        }

        /// <summary>
        /// The creation date travels through slot 23 as a string, not a DateTime. Its format is
        /// whatever the native side produces, and nothing here parses it.
        /// </summary>
        public override unsafe string GetCreationDate()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 23 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Passes the creation date string to slot 24 without checking or converting it.
        /// </summary>
        public override unsafe void PutCreationDate(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 24 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// The modification date uses slots 25 and 26, the highest slots this class calls, in the
        /// same string form as the creation date.
        /// </summary>
        public override unsafe string GetModificationDate()
        {
            {
                var __ret = string.Empty;
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 25 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, ref __ret);
                Marshal.ThrowExceptionForHR((int) __ptr1);
                return __ret;
            }
        }

        /// <summary>
        /// Passes the modification date string to slot 26 without checking or converting it.
        /// </summary>
        public override unsafe void PutModificationDate(string Value)
        {
            {
                var __slot = __OriginalVTables[0];
                var __fn = *(void **) ((IntPtr) __slot + 26 * 8);
                var ___fnptr = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__fn), typeof(Delegates.Func_int_IntPtr_charPtr));
                var __ptr1 = ___fnptr(__Instance + __PointerAdjustment, Value);
                Marshal.ThrowExceptionForHR((int) __ptr1);
            }
        }

        /// <summary>
        /// Calls slot 1 to add a native reference and returns the count the native side reports.
        /// Unlike the property methods, it passes __Instance without __PointerAdjustment and checks
        /// no HRESULT, because the result is a count and not a status.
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
        /// Drops one native reference through slot 2. Once the native count reaches zero the object
        /// may be freed, and no method here may then be called.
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
        /// Releases the native reference now and suppresses finalization, so the finalizer cannot
        /// run its own Release later for this object.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Both the explicit path and the finalizer path arrive here. Release runs first, while
        /// __Instance and the vtable snapshot are still set, and then the base class finishes its
        /// cleanup with the disposing flag.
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

        private bool __released;

        /// <summary>
        /// Runs only when Dispose was never called, and releases the native reference with
        /// disposing set to false.
        /// </summary>
        ~IDocumentContentInfoInternal()
        {
            Dispose(disposing: false);
        }

    }
}
