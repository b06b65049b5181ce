/*
 * Wraps one native language object behind the IBaseLanguage members. Every getter, setter and
 * method looks up a function pointer in the object's virtual table, calls it with the native this
 * pointer, and turns a failing HRESULT into an exception through Marshal.ThrowExceptionForHR. The
 * table pointer is read once at construction, and every later call indexes into that saved copy,
 * so each slot number must match the native layout exactly. Methods that return another object
 * receive a raw pointer and wrap it through __CreateInstance, returning null for a zero pointer.
 * Lifetime follows the native reference count: the first Dispose, or the finalizer, calls Release.
 */
#pragma warning disable CS0108 // hides inherited member
#pragma warning disable CS0169 // The private field '...' is never used
#pragma warning disable CS0649 // Field '...' is never assigned to, and will always have its default value
#pragma warning disable CS1591 // Compensate for missing documentation

namespace FREngine
{
    using System;
    using System.Runtime.InteropServices;

    internal unsafe class IBaseLanguageInternal : FREngine.IBaseLanguage, IDisposable
    {
        /// <summary>
        /// Copies a native struct passed by value into unmanaged memory of exactly its size, taken
        /// from Marshal.AllocHGlobal, so the wrapper points at storage that outlives the caller's
        /// copy. This method never frees that memory.
        /// </summary>
        private static void* __CopyValue(global::FREngine.IBaseLanguage.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IBaseLanguage.__Internal));
            *(global::FREngine.IBaseLanguage.__Internal*) ret = native;
            return ret.ToPointer();
        }
        
        /// <summary>
        /// Used when only a struct value is at hand. After the pointer constructor runs on the
        /// fresh copy, the wrapper marks itself as owner of that memory and registers itself in
        /// NativeToManagedMap under the new address.
        /// </summary>
        internal IBaseLanguageInternal(global::FREngine.IBaseLanguage.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }
        
        /// <summary>
        /// Takes an existing native object without copying it. The first pointer-sized field of a
        /// COM-style object is its virtual table pointer, and it is saved in __OriginalVTables[0].
        /// A __PointerAdjustment of 0 means native code receives the object address itself as its
        /// this pointer.
        /// </summary>
        internal IBaseLanguageInternal(void* native, bool skipVTables = false)
            : base((void*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[]{*(void**)__Instance};
        }
        
        
        /// <summary>
        /// Passes the address of a local pointer that starts at zero, and the native call at slot 7
        /// writes the engine's interface pointer into it. A zero result comes back as null, and any
        /// other value is wrapped in an IEngine.
        /// </summary>
        public override global::FREngine.IEngine GetApplication()
        {
            global::FREngine.IEngine __ret = null;
            // A slot address is the table base plus index times pointer size. For example, slot 7
            // lies 56 bytes in on a 64-bit process and 28 bytes in on a 32-bit one, and the value
            // read there is the function pointer.
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 7);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            // ThrowExceptionForHR throws only for failure HRESULTs, which are negative values.
            // Success codes, including positive ones, return normally, and the written pointer is
            // then used.
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// The flag comes back through the ref parameter. It starts false and is returned only
        /// after the HRESULT check passes.
        /// </summary>
        public override bool GetIsNaturalLanguage()
        {
            var __ret = false;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 8);
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        /// <summary>
        /// Each setter sits in the slot just after its getter (8/9, 10/11, 12/13, 14/15, 16/17).
        /// Shifting one index would call the neighbouring native function with the wrong argument
        /// shape.
        /// </summary>
        public override void PutIsNaturalLanguage(bool Value)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 9);
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        public override bool GetAllowWordsFromDictionaryOnly()
        {
            var __ret = false;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 10);
            var __slotDelegate = (Delegates.Func_int_IntPtr_boolPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_boolPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        public override void PutAllowWordsFromDictionaryOnly(bool Value)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 11);
            var __slotDelegate = (Delegates.Func_int_IntPtr_bool) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_bool));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// The name is filled through the ref string. A failing HRESULT throws before the return,
        /// so the caller never receives a half-set value.
        /// </summary>
        public override string GetInternalName()
        {
            var __ret = String.Empty;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 12);
            var __slotDelegate = (Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtrPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        public override void PutInternalName(string Value)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 13);
            var __slotDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// The enum value is passed straight to native code beside the this pointer, so each
        /// BaseLanguageLetterSetEnum member selects its own letter string. No managed check of the
        /// enum value happens here.
        /// </summary>
        public override string get_LetterSet(global::FREngine.BaseLanguageLetterSetEnum Type)
        {
            var __ret = String.Empty;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 14);
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtrPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Type, ref __ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        /// <summary>
        /// Writes the letter string for the chosen kind. Type and Value pass unchanged, and any
        /// rejection arrives only as a failing HRESULT.
        /// </summary>
        public override void set_LetterSet(global::FREngine.BaseLanguageLetterSetEnum Type, string Value)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 15);
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_BaseLanguageLetterSetEnum_charPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Type, Value);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        public override global::FREngine.LanguageIdEnum GetLanguageId()
        {
            // This local is left unassigned because the native call must write it through its
            // address. Taking &__ret is allowed because it is a stack local in an unsafe method.
            global::FREngine.LanguageIdEnum __ret;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 16);
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageIdEnumPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, &__ret);
            Marshal.ThrowExceptionForHR(____result);
            return __ret;
        }
        
        public override void PutLanguageId(global::FREngine.LanguageIdEnum Value)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 17);
            var __slotDelegate = (Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_FREngine_LanguageIdEnum));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// A null From is passed as a zero pointer instead of being rejected, so the native call
        /// decides the outcome, and a failure HRESULT becomes an exception. Slots 18 and 19 are not
        /// called from this class.
        /// </summary>
        public override void CopyFrom(global::FREngine.IBaseLanguage From)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 20);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr = From is null ? global::System.IntPtr.Zero : From.__Instance;
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// The path goes to native code as given. File errors reach the caller only as exceptions
        /// built from failing HRESULTs.
        /// </summary>
        public override void SaveToFile(string Path)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 21);
            var __slotDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// Loading uses the slot just after SaveToFile and the same string-in, HRESULT-out shape.
        /// </summary>
        public override void LoadFromFile(string Path)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 22);
            var __slotDelegate = (Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, Path);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// Uses the same out-pointer pattern as GetApplication. The written handle pointer is
        /// wrapped as an IHandle, or null when it is zero.
        /// </summary>
        public override global::FREngine.IHandle SaveToMemory()
        {
            global::FREngine.IHandle __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 23);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IHandle.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// Works in the opposite direction from SaveToMemory, taking the raw HGlobal as a 64-bit
        /// integer, which can hold a pointer value on both 32- and 64-bit processes.
        /// </summary>
        public override void LoadFromMemory(long HGlobal)
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 24);
            var __slotDelegate = (Delegates.Func_int_IntPtr_long) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_long));
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, HGlobal);
            Marshal.ThrowExceptionForHR(____result);
        }
        
        /// <summary>
        /// Slot 25 writes a dictionary-descriptions pointer through the local's address, and that
        /// pointer is wrapped, or null when it is zero.
        /// </summary>
        public override global::FREngine.IDictionaryDescriptions GetDictionaryDescriptions()
        {
            global::FREngine.IDictionaryDescriptions __ret = null;
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 25);
            var __slotDelegate = (Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr));
            var ____ptr_ = __ret is null ? global::System.IntPtr.Zero : __ret.__Instance;
            var ____ptr = new global::System.IntPtr(&____ptr_);
            var ____result = __slotDelegate(__Instance + __PointerAdjustment, ____ptr);
            Marshal.ThrowExceptionForHR(____result);
            __ret = ____ptr_ == global::System.IntPtr.Zero ? null : global::FREngine.IDictionaryDescriptions.__CreateInstance(____ptr_);
            return __ret;
        }
        
        /// <summary>
        /// Slots 1 and 2 follow the COM IUnknown order. AddRef and Release pass __Instance without
        /// __PointerAdjustment and return the count reported by native code rather than an HRESULT,
        /// so nothing here is checked or thrown.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 1);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }
        
        public virtual uint Release()
        {
            var __slot = *(void**)((IntPtr*) __OriginalVTables[0] + 2);
            var __slotDelegate = (Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr));
            var __ret = __slotDelegate(__Instance);
            return __ret;
        }
        
        /// <summary>
        /// Explicit disposal releases the native reference and suppresses the finalizer, so the
        /// finalizer does not run Release again for that disposal.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
        
        /// <summary>
        /// Release runs whether disposing is true or false, so the native reference is dropped on
        /// the finalizer path too. Base cleanup follows after it.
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
        /// Runs only when Dispose was not called, and it takes the disposing-false path.
        /// </summary>
        ~IBaseLanguageInternal()
        {
            Dispose(false);
        }
    }
}
