/*
 * Wraps a native COM barcode-settings object so managed code can call it. Each method reads a
 * function pointer from a fixed byte offset in the object's vtable, turns it into a delegate, and
 * calls it with the interface pointer plus any argument. A failing HRESULT becomes an exception.
 * The vtable pointer is recorded once at construction and every later call reads its slot from
 * that stored copy. Dispose and the finalizer both go through Dispose(bool), which releases one
 * native reference before the base class does its own cleanup.
 */
namespace FREngine
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Overrides every BarcodeParams member with a direct vtable call. It also exposes AddRef and
    /// Release so the managed wrapper can take part in the native reference count.
    /// </summary>
    internal unsafe class IBarcodeParamsInternal : FREngine.BarcodeParams, IDisposable
    {
        /// <summary>
        /// Copies the struct by value into unmanaged memory taken from AllocHGlobal and returns the
        /// raw address. That address becomes the instance pointer, so the wrapper refers to this
        /// copy and not to the caller's struct.
        /// </summary>
        static void* __CopyValue(IBarcodeParams.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IBarcodeParams.__Internal));
            *(IBarcodeParams.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// The chained pointer constructor runs first, so __Instance already holds the copied
        /// address when the body registers it.
        /// </summary>
        internal IBarcodeParamsInternal(IBarcodeParams.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            // The unmanaged copy was allocated here and not handed in by a caller, so this wrapper
            // is marked as its owner.
            __ownsNativeInstance = true;
            // Keys the map by the native address, so a later lookup of the same pointer finds this
            // wrapper. A second registration of the same address would overwrite the entry.
            IBarcodeParams.NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Wraps an existing interface pointer without copying or adding a reference. The caller
        /// must keep the pointer valid for as long as the wrapper is used.
        /// </summary>
        internal IBarcodeParamsInternal(void* native, bool skipVTables = false)
            : base(null)
        {
            // With a zero adjustment, every call passes the interface pointer unchanged as the
            // native "this".
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            // The first pointer-sized word of a COM object is its vtable pointer. It is captured
            // once here, so all calls use this table even if the object's first word changes
            // later.
            __OriginalVTables = new void*[]{((void**) __Instance)[0]};
        }
        
        public override IEngine GetApplication()
        {
            IEngine __result0 = null;
            // The slot is the vtable entry at byte offset 56, which is entry 7 when each entry
            // takes 8 bytes. The other offsets in this class follow the same rule, for example 72
            // / 8 = entry 9 for PutType.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 56);
            var __func = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // __result0 is always null at this point, so __ret starts as IntPtr.Zero. Its address
            // is passed as an out parameter that the native method fills with an interface
            // pointer.
            var __ret = __result0 is null ? IntPtr.Zero : __result0.__Instance;
            var __ptr = new IntPtr(&__ret);
            var __ret0 = __func(__Instance + __PointerAdjustment, __ptr);
            // Throws for a failing HRESULT before __ret is read. A partly written output is
            // therefore never wrapped.
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer after a successful call gives null instead of a wrapper around
            // address zero.
            __result0 = __ret == IntPtr.Zero ? null : IEngine.__CreateInstance(__ret, false);
            return __result0;
        }
        
        public override int getType()
        {
            // The native getter writes the value through the pointer to this local. The 0 is
            // returned only if a successful call leaves it untouched.
            var __ret = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 64);
            var __func = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutType(int Value)
        {
            // Setters pass the value itself instead of an address. The getter and setter for one
            // property sit in adjacent entries 8 bytes apart, here 64 and 72.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 72);
            var __func = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override int GetOrientation()
        {
            var __ret = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 80);
            var __func = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutOrientation(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 88);
            var __func = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override void CopyFrom(BarcodeParams From)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 96);
            var __func = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            // A null From is passed as a zero pointer. The outcome is whatever HRESULT the native
            // method returns, and a failing one is thrown.
            var __arg1 = From is null ? global::System.IntPtr.Zero : From.__Instance;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 104);
            var __func = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            // The string goes to the delegate unchanged, so its conversion to native characters
            // follows the marshaling declared on Func_int_IntPtr_charPtr.
            var __arg1 = Path;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 112);
            var __func = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Path;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override IHandle SaveToMemory()
        {
            IHandle __result0 = null;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 120);
            var __func = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            // Uses the same out-pointer pattern as GetApplication. __ret starts at zero and
            // receives the native handle pointer.
            var __ret = __result0 is null ? IntPtr.Zero : __result0.__Instance;
            var __ptr = new IntPtr(&__ret);
            var __ret0 = __func(__Instance + __PointerAdjustment, __ptr);
            Marshal.ThrowExceptionForHR(__ret0);
            // A zero pointer after success is returned as null rather than as an IHandle wrapper.
            __result0 = __ret == IntPtr.Zero ? null : IHandle.__CreateInstance(__ret, false);
            return __result0;
        }
        
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 128);
            var __func = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            var __arg0 = __Instance + __PointerAdjustment;
            // HGlobal is passed on as a plain 64-bit integer, with no conversion or validation on
            // the managed side.
            var __arg1 = HGlobal;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override bool GetHasChecksum()
        {
            var __ret = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 136);
            var __func = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            // Unlike the int getters, the bool getters pass the local by ref. The delegate type
            // decides how the native boolean is converted back into __ret.
            var __ret0 = __func(__arg0, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutHasChecksum(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 144);
            var __func = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override bool GetIsCode39WithoutAsterisk()
        {
            var __ret = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 152);
            var __func = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutIsCode39WithoutAsterisk(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 160);
            var __func = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override CodePageEnum GetCodePage()
        {
            // Starts as the enum's default, the zero value, and is overwritten by the native call
            // through its address.
            var __ret = default(CodePageEnum);
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 168);
            var __func = (Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_CodePageEnumPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutCodePage(CodePageEnum Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 176);
            var __func = (Delegates.Func_int_IntPtr_FREngine_CodePageEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_CodePageEnum));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override int GetSupplementType()
        {
            var __ret = 0;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 184);
            var __func = (Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, &__ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutSupplementType(int Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 192);
            var __func = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override bool GetContainsBinaryData()
        {
            var __ret = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 200);
            var __func = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutContainsBinaryData(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 208);
            var __func = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public override bool GetEnableBarcodesCheck()
        {
            var __ret = false;
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 216);
            var __func = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var __arg0 = __Instance + __PointerAdjustment;
            var __ret0 = __func(__arg0, ref __ret);
            Marshal.ThrowExceptionForHR(__ret0);
            return __ret;
        }
        
        public override void PutEnableBarcodesCheck(bool Value)
        {
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 224);
            var __func = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var __arg0 = __Instance + __PointerAdjustment;
            var __arg1 = Value;
            var __ret = __func(__arg0, __arg1);
            Marshal.ThrowExceptionForHR(__ret);
        }
        
        public virtual uint AddRef()
        {
            // Entry 1 (offset 8) of the table is called directly. It returns the new reference
            // count instead of an HRESULT, so nothing is checked or thrown.
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 8);
            var __func = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            // Passes __Instance without __PointerAdjustment. Because the adjustment is always set
            // to 0, this is the same pointer the other calls use.
            var __ret = __func(__Instance);
            return __ret;
        }
        
        public virtual uint Release()
        {
            // Entry 2 (offset 16) drops one native reference and returns the remaining count,
            // which is discarded by Dispose(bool).
            var __slot = *(void**) ((IntPtr) __OriginalVTables[0] + 16);
            var __func = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __func(__Instance);
            return __ret;
        }
        
        public override void Dispose()
        {
            Dispose(disposing: true);
            // Stops the finalizer from running Dispose(false) again once explicit disposal has
            // finished.
            GC.SuppressFinalize(this);
        }
        
        private bool __released;

        public override void Dispose(bool disposing)
        {
            // Gives up this wrapper's native reference before the base class cleanup runs. The
            // order means the base sees the object after its count has already been reduced.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only when Dispose() was never called, because an explicit Dispose suppresses
        /// finalization. It goes through the same Release path with disposing set to false.
        /// </summary>
        ~IBarcodeParamsInternal()
        {
            Dispose(disposing: false);
        }
    }
}
