/*
 * Wraps the native collection of predefined languages, giving access by count, by index, by name
 * and through an enumerator. Each accessor calls a fixed slot in the saved function table. The
 * count comes back through an int pointer. Elements and name lookups come back as interface
 * pointers wrapped in IPredefinedLanguage objects, or as null when native code writes zero. The
 * enumerator is marked with the element type before it is returned. Dispose or the finalizer gives
 * up the collection's native reference through Release.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal unsafe class IPredefinedLanguagesInternal : IPredefinedLanguages, IDisposable
    {
        /// <summary>
        /// Copies the struct value into unmanaged memory sized to one __Internal struct; the memory
        /// is not freed here.
        /// </summary>
        private static void* __CopyValue(IPredefinedLanguages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(IPredefinedLanguages.__Internal));
            *(IPredefinedLanguages.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// The wrapper owns the copied struct. Its address is entered in the map declared on
        /// IEnumerable, not in one declared on IPredefinedLanguages.
        /// </summary>
        internal IPredefinedLanguagesInternal(IPredefinedLanguages.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            IEnumerable.NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Saves the first word at the native address as the table pointer; all slot indexes below
        /// read from it.
        /// </summary>
        internal IPredefinedLanguagesInternal(void* native, bool skipVTables = false)
            : base(null, false)
        {
            __PointerAdjustment = 0;
            __Instance = new IntPtr(native);
            __OriginalVTables = new void*[] { *(void**) __Instance.ToPointer() };
        }

        /// <summary>
        /// Index is passed by value ahead of the out pointer, and this wrapper does not check it;
        /// any check is left to native code, whose failing status then throws.
        /// </summary>
        public override IPredefinedLanguage GetElement(int Index)
        {
            global::FREngine.IPredefinedLanguage __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[8];
            var __f = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, Index, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IPredefinedLanguage.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// Slot 9 returns the owning engine; a zero pointer gives null.
        /// </summary>
        public override IEngine GetApplication()
        {
            global::FREngine.IEngine __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[9];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// pVal starts at 0, and its address is passed so native code writes the count into it. For
        /// example, a collection of 3 languages leaves 3 in pVal, which is then returned.
        /// </summary>
        public override int GetCount()
        {
            var pVal = default(int);
            var __slot = ((void **) __OriginalVTables[0])[10];
            var __f = ((Delegates.Func_int_IntPtr_intPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_intPtr)));
            int* ____pVal0 = &pVal;
            var __ptr0 = ____pVal0;
            var __ret = __f(__Instance + __PointerAdjustment, __ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            var __value = pVal;
            return __value;
        }

        /// <summary>
        /// Item uses slot 11 with the same delegate signature as GetElement, which uses slot 8, and
        /// follows the same steps and null handling.
        /// </summary>
        public override IPredefinedLanguage Item(int Index)
        {
            global::FREngine.IPredefinedLanguage __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[11];
            var __f = ((Delegates.Func_int_IntPtr_int_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, Index, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IPredefinedLanguage.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// The name is matched by native code. A zero pointer written back becomes null, while a
        /// failing status throws, so callers must handle both outcomes.
        /// </summary>
        public override IPredefinedLanguage Find(string InternalName)
        {
            var __InternalName = InternalName; global::FREngine.IPredefinedLanguage __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[12];
            var __f = ((Delegates.Func_int_IntPtr_charPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_charPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance + __PointerAdjustment, __InternalName, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IPredefinedLanguage.__CreateInstance(__ptr0, false);
            return __result0;
        }

        /// <summary>
        /// Slot 7 is called on __Instance without __PointerAdjustment; the constructor always sets
        /// that adjustment to 0, so the address is the same as in the other calls.
        /// </summary>
        public override IEnumerator GetEnumerator()
        {
            global::FREngine.IEnumerator __result0 = null;
            var __slot = ((void **) __OriginalVTables[0])[7];
            var __f = ((Delegates.Func_int_IntPtr_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr)));
            var __ptr0 = __result0 == null ? global::System.IntPtr.Zero : __result0.__Instance;
            var ____ptr0 = new IntPtr(&__ptr0);
            var __ret = __f(__Instance, ____ptr0);
            Marshal.ThrowExceptionForHR(__ret);
            // After wrapping, the enumerator is given IPredefinedLanguage as its element type, so
            // the items it yields are treated as predefined languages.
            __result0 = __ptr0 == IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(__ptr0, false);
            ((IEnumeratorInternal)(object)__result0).CollectionElementType = typeof(IPredefinedLanguage);
            ((IEnumeratorInternal)(object)__result0).UnknownOffset = 0;
            return __result0;
        }

        /// <summary>
        /// Index 1 in the table; it returns the reference count with no status check.
        /// </summary>
        public virtual uint AddRef()
        {
            var __slot = ((void **) __OriginalVTables[0])[1];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// Index 2 in the table; Dispose(bool) calls it to give up the collection's reference.
        /// </summary>
        public virtual uint Release()
        {
            var __slot = ((void **) __OriginalVTables[0])[2];
            var __f = ((Delegates.Func_uint_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_uint_IntPtr)));
            var __ret = __f(__Instance);
            return __ret;
        }

        /// <summary>
        /// SuppressFinalize keeps the finalizer from calling Release a second time.
        /// </summary>
        public override void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        /// <summary>
        /// Releases while the saved table is still in place, then hands off to the base Dispose.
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
        /// Runs only when Dispose was skipped, releasing with disposing set to false.
        /// </summary>
        ~IPredefinedLanguagesInternal()
        {
            Dispose(false);
        }
    }
}
