/*
 * Wraps a native COM-style settings object for XML export and calls its methods by reading the
 * object's vtable once, when the wrapper is built. Every getter, setter and save or load method
 * works the same way: it fetches a function pointer from a fixed slot and turns it into a
 * delegate. It then passes the instance pointer with any arguments and turns a failing HRESULT
 * into an exception. A wrapper is made either from a struct value, which is copied into unmanaged
 * memory, owned and registered, or from an existing pointer. Dispose and the finalizer both
 * release the native reference before the base disposal runs.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IXMLExportParamsInternal : FREngine.XMLExportParams, IDisposable
    {
        /// <summary>
        /// Allocates unmanaged memory the size of the native struct and copies the value into it
        /// bit for bit, so the wrapper points at its own copy and not at the caller's value.
        /// </summary>
        private static unsafe void* __CopyValue(IXMLExportParams.__Internal native)
        {
            var ret = System.Runtime.InteropServices.Marshal.AllocHGlobal(sizeof(IXMLExportParams.__Internal));
            *((IXMLExportParams.__Internal*) ret) = native;
            return ret.ToPointer();
        }
        /// <summary>
        /// The chained constructor runs first and sets __Instance, so the pointer exists by the
        /// time it is used as the map key. After the copy, the wrapper is marked as owning the
        /// memory, and lookups of that pointer in NativeToManagedMap return this object.
        /// </summary>
        internal IXMLExportParamsInternal(IXMLExportParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
        __ownsNativeInstance = true;
        IXMLExportParams.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// The native pointer is dereferenced at once to read its first word, the vtable pointer,
        /// so it must point at a live object. Every later call indexes this captured table, and
        /// __PointerAdjustment of 0 means calls pass the pointer unchanged.
        /// </summary>
        internal IXMLExportParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
        __PointerAdjustment = 0;
        __Instance = new global::System.IntPtr(native);
        __OriginalVTables = new void*[]{(void*)*(void**) __Instance};
        }

        public override unsafe FREngine.IEngine GetApplication()
        {
            FREngine.IEngine __ret = null;
            // Slot numbers must match the native interface layout exactly; a wrong index calls an
            // unrelated function with the wrong signature.
            var __slot = ((void**) __OriginalVTables[0])[7];
            // __ret is always null at this point, so __retPtr starts as IntPtr.Zero; the native
            // method writes the result pointer into it through &__retPtr.
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__retPtr));
            // A failing HRESULT throws here, before any managed wrapper is created for the
            // returned pointer.
            Marshal.ThrowExceptionForHR(___ret);
            // A zero pointer yields null; any other pointer is wrapped in a new IEngine object.
            __ret = __retPtr == IntPtr.Zero ? null : IEngine.__CreateInstance(__retPtr, false);
            return __ret;
        }

        public override unsafe void CopyFrom(FREngine.XMLExportParams From)
        {
            var __slot = ((void**) __OriginalVTables[0])[8];
            // From.__Instance is passed without its own pointer adjustment, and a null From is
            // sent to the native side as IntPtr.Zero.
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, From == null ? IntPtr.Zero : From.__Instance);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void SaveToFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[9];
            // The string is marshalled as the delegate's signature declares; the native side
            // reports failure only through the HRESULT.
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void LoadFromFile(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[10];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Uses the same out-pointer pattern as GetApplication, but wraps the result as an IHandle.
        /// </summary>
        public override unsafe FREngine.IHandle SaveToMemory()
        {
            FREngine.IHandle __ret = null;
            var __slot = ((void**) __OriginalVTables[0])[11];
            IntPtr __retPtr = __ret == null ? IntPtr.Zero : __ret.__Instance;
            var ___ret = ((Delegates.Func_int_IntPtr_IntPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)))(__Instance + __PointerAdjustment, new IntPtr(&__retPtr));
            Marshal.ThrowExceptionForHR(___ret);
            __ret = __retPtr == IntPtr.Zero ? null : IHandle.__CreateInstance(__retPtr, false);
            return __ret;
        }

        /// <summary>
        /// HGlobal goes to the native method unchanged as a 64-bit integer; this wrapper does not
        /// check or convert it.
        /// </summary>
        public override unsafe void LoadFromMemory(long HGlobal)
        {
            var __slot = ((void**) __OriginalVTables[0])[12];
            var ___ret = ((Delegates.Func_int_IntPtr_long) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long)))(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe FREngine.XMLCharAttributesEnum GetWriteCharAttributes()
        {
            // __ret is left unassigned because the native call writes the value through &__ret. If
            // the call fails, the exception stops the method before the value is returned.
            FREngine.XMLCharAttributesEnum __ret;
            var __slot = ((void**) __OriginalVTables[0])[13];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnumPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnumPtr)))(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteCharAttributes(FREngine.XMLCharAttributesEnum Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[14];
            var ___ret = ((Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnum) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_XMLCharAttributesEnum)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteNondeskewedCoordinates()
        {
            // The boolean getters pass the local by ref so the native method can write the flag;
            // the default false is returned only if the call succeeds without writing it.
            bool __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[15];
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteNondeskewedCoordinates(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[16];
            // Each setting takes two adjacent slots, with the getter at an odd index and the
            // setter at the next even one. For example, slot 15 reads nondeskewed coordinates and
            // slot 16 writes them, while slots 17 and 18 do the same for character formatting.
            var ___ret = ((Delegates.Func_int_IntPtr_bool) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteCharFormatting()
        {
            bool __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[17];
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteCharFormatting(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[18];
            var ___ret = ((Delegates.Func_int_IntPtr_bool) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteWordRecognitionVariants()
        {
            bool __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[19];
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteWordRecognitionVariants(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[20];
            var ___ret = ((Delegates.Func_int_IntPtr_bool) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteCharacterRecognitionVariants()
        {
            bool __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[21];
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteCharacterRecognitionVariants(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[22];
            var ___ret = ((Delegates.Func_int_IntPtr_bool) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe bool GetWriteParagraphStyles()
        {
            bool __ret = default(bool);
            var __slot = ((void**) __OriginalVTables[0])[23];
            var ___ret = ((Delegates.Func_int_IntPtr_boolPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr)))(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(___ret);
            return __ret;
        }

        public override unsafe void PutWriteParagraphStyles(bool Value)
        {
            var __slot = ((void**) __OriginalVTables[0])[24];
            var ___ret = ((Delegates.Func_int_IntPtr_bool) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool)))(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// SaveToXML and LoadFromXML use slots 25 and 26. They are separate from SaveToFile and
        /// LoadFromFile in slots 9 and 10, though all four take a single path string.
        /// </summary>
        public override unsafe void SaveToXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[25];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        public override unsafe void LoadFromXML(string Path)
        {
            var __slot = ((void**) __OriginalVTables[0])[26];
            var ___ret = ((Delegates.Func_int_IntPtr_charPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr)))(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(___ret);
        }

        /// <summary>
        /// Slots 1 and 2 hold the reference-count methods. They receive __Instance without
        /// __PointerAdjustment, which gives the same pointer because the adjustment is always 0
        /// here. The count is returned as the native side reports it, with no HRESULT check.
        /// </summary>
        public virtual unsafe uint AddRef()
        {
            var __slot = ((void**) __OriginalVTables[0])[1];
            var __ret = ((Delegates.Func_uint_IntPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = ((void**) __OriginalVTables[0])[2];
            var __ret = ((Delegates.Func_uint_IntPtr) System.Runtime.InteropServices.Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)))(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize runs after disposal, so the finalizer does not call Release again for
        /// an object that was already disposed explicitly.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Release runs whether disposing is true or false, so both the explicit and the finalizer
        /// paths drop this wrapper's native reference. The base disposal runs only after that.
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
        /// Reached only if Dispose was never called; it passes disposing false so the base skips
        /// work limited to explicit disposal while the native reference is still released.
        /// </summary>
        ~IXMLExportParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
