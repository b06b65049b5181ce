/*
 * Wraps a native object by calling functions straight out of its virtual table. The constructor
 * saves the object's table pointer, and each member reads a function pointer at a fixed byte
 * offset in that table, turns it into a delegate and passes the instance pointer plus arguments.
 * Calls that return status codes go through Marshal.ThrowExceptionForHR, so native failures
 * surface as .NET exceptions. Dispose and the finalizer each call Release once, tying one native
 * reference to this wrapper's lifetime.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using __IntPtr = global::System.IntPtr;
namespace FREngine
{
    #pragma warning disable CS0108 // Member hides inherited member; missing new keyword

    // <summary>
    // <para>Interface for the business card synthesis parameters.</para>
    // </summary>
    internal unsafe class IBusinessCardSynthesisParamsInternal : BusinessCardSynthesisParams, IDisposable
    {
        static void* __CopyValue(IBusinessCardSynthesisParams.__Internal native)
        {
            // Copies the struct by value into a block from AllocHGlobal, and the wrapper then
            // points at that copy rather than at the caller's data.
            var ret = Marshal.AllocHGlobal(sizeof(IBusinessCardSynthesisParams.__Internal));
            *(IBusinessCardSynthesisParams.__Internal*) ret = native;
            return ret.ToPointer();
        }

        internal IBusinessCardSynthesisParamsInternal(IBusinessCardSynthesisParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // Registers this wrapper under its instance pointer, so later lookups of the same
            // native pointer return this object.
            __ownsNativeInstance = true;
            IBusinessCardSynthesisParams.NativeToManagedMap[__Instance] = (IBusinessCardSynthesisParams) this;
        }

        internal IBusinessCardSynthesisParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            // The object's first pointer-sized field is its vtable pointer; every later slot
            // lookup indexes this saved table.
            __OriginalVTables = new void*[]{*((void**) __Instance)};
        }

        // <summary>
        // <para>Pointer to the root interface.</para>
        // </summary>
        public override unsafe IEngine GetApplication()
        {
            IEngine __ret = null;
            // With 8-byte pointers, offset 56 is slot 7 (56 / 8); the language accessors below use
            // 64 and 72, slots 8 and 9.
            var __slot = *(void**)((long) __OriginalVTables[0] + 56);
            var __call = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __ret is always null at this point, so __arg1 starts as IntPtr.Zero and the native
            // call writes the engine pointer into it through __pArg1.
            var __arg1 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            IntPtr* __pArg1 = &__arg1;
            var ____ptr1 = new IntPtr(__pArg1);
            var __ptr = __call((__Instance + __PointerAdjustment), ____ptr1);
            Marshal.ThrowExceptionForHR(__ptr);
            // A zero pointer from the native side yields null instead of a wrapper.
            var __marshal__ret = __arg1 == IntPtr.Zero ? null : IEngine.__CreateInstance(__arg1, false);
            return __marshal__ret;
        }

        // <summary>
        // <para>List of languages for recognition.</para>
        // </summary>
        public override unsafe string GetLanguages()
        {
            var __ret = "";
            var __slot = *(void**)((long) __OriginalVTables[0] + 64);
            var __call = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            // The native function fills __ret through the reference; on a failing status the next
            // line throws before the empty default can be returned.
            var __ptr = __call((__Instance + __PointerAdjustment), ref __ret);
            Marshal.ThrowExceptionForHR(__ptr);
            return __ret;
        }

        // <summary>
        // <para>List of languages for recognition.</para>
        // </summary>
        public override unsafe void PutLanguages(string Value)
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 72);
            var __call = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __ptr = __call((__Instance + __PointerAdjustment), Value);
            Marshal.ThrowExceptionForHR(__ptr);
        }

        public virtual unsafe uint AddRef()
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 8);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Returns the reference count reported by the native object after incrementing.
            var __ret = __call(__Instance);
            return __ret;
        }

        public virtual unsafe uint Release()
        {
            var __slot = *(void**)((long) __OriginalVTables[0] + 16);
            var __call = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __call(__Instance);
            return __ret;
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
            // Runs on both the Dispose and the finalizer paths, so each path gives back exactly
            // one native reference before base cleanup.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        ~IBusinessCardSynthesisParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
