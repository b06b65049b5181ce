/*
 * Wraps a native dictionary of name/value entries. Each method reads a function pointer at a fixed
 * byte offset from the table captured in the constructor, calls it with the native object pointer,
 * and throws when the result code signals failure. A value can be read or written by name in one
 * call. Entries can also be reached by index, added, deleted singly or all at once, and
 * enumerated. Entries come back wrapped as IDocumentInformationDictionaryItem, whose own setters
 * change the name and the value. Dispose drops the native reference once.
 */
namespace FREngine
{
    #pragma warning disable CS0109

    using System;
    using System.Runtime;
    using System.Collections;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using Std = global::System;

    /// <unmanaged>DocumentInformationDictionary</unmanaged>
    /// <unmanaged-short>DocumentInformationDictionary</unmanaged-short>
    internal unsafe class IDocumentInformationDictionaryInternal : global::FREngine.IDocumentInformationDictionary, IDisposable
    {
        #nullable disable

        /// <summary>
        /// Allocates unmanaged memory sized to the struct and copies the struct into it, giving the
        /// wrapper an address that outlives the argument.
        /// </summary>
        [SecuritySafeCritical]
        private static void*  __CopyValue(IDocumentInformationDictionary.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentInformationDictionary.__Internal));
            *(global::FREngine.IDocumentInformationDictionary.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps that copy, marks it as owned by this wrapper, and maps its address to this object
        /// in NativeToManagedMap.
        /// </summary>
        [SecuritySafeCritical]
        internal IDocumentInformationDictionaryInternal(global::FREngine.IDocumentInformationDictionary.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        { 
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Adopts the native pointer without copying and reads its first pointer-sized word as the
        /// function table. The offsets below count 8-byte entries, so 64 is entry 8 and 120 is
        /// entry 15.
        /// </summary>
        [SecuritySafeCritical]
        internal IDocumentInformationDictionaryInternal(void* native, bool skipVTables = false)
            : base(null, skipVTables: false)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0 ) };
        }

        #region Properties


        #endregion

        #region Methods

        /// <summary>
        /// <para>"get_Value@8" </para>
        /// <para> </para>
        /// <para>int get_Value(char * , char & *) </para>
        /// <para>unsigned: 64 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, SpecialName, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0 get_Value </para>
        /// </summary>
        /// <param name="Name">char*.</param>
        /// <returns>Pointer to a Byte.</returns>
        /// <unmanaged>get_Value(char *, char &)</unmanaged>
        [SecuritySafeCritical]
        public override string get_Value(string Name)
        {
            // Looks a value up by name in one call. Name goes in unchanged, and the value comes
            // back through a string that starts empty and is passed by reference. Nothing is
            // checked on the managed side; how the engine treats an unknown name shows only in the
            // result code or the returned string.
            var __ret = "";
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 64));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtrPtr));
            var ___arg1 = __ret;
            var __result0 = ___del(__Instance + __PointerAdjustment, Name, ref ___arg1);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg1;
            return __ret;
        }

        /// <summary>
        /// <para>"set_Value@8" </para>
        /// <para> </para>
        /// <para>int set_Value(char * , char *) </para>
        /// <para>unsigned: 72 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, SpecialName, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.1 set_Value </para>
        /// </summary>
        /// <param name="Name">char*.</param>
        /// <param name="Value">Pointer to a Byte.</param>
        /// <unmanaged>set_Value(char *, char *)</unmanaged>
        [SecuritySafeCritical]
        public override void set_Value(string Name, string Value)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 72));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr_charPtr));
            // Both strings go to the engine unchanged in one call; any failure is reported only
            // through the result code.
            var __result0 = ___del(__Instance + __PointerAdjustment, Name, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"GetApplication@4" </para>
        /// <para> </para>
        /// <para>int GetApplication(class FREngine::IEngine & *) </para>
        /// <para>unsigned: 80, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.10 GetApplication </para>
        /// </summary>
        /// <returns>IEngine*</returns>
        /// <unmanaged>GetApplication(class FREngine::IEngine &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // The entry at offset 80 writes an engine pointer into a slot that starts at zero,
            // because __ret is still null; a zero pointer becomes null.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 80));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.IEngine.__CreateInstance(___arg0);
            return __ret;
        }

        /// <summary>
        /// <para>"GetCount@4" </para>
        /// <para> </para>
        /// <para>int GetCount(int *) </para>
        /// <para>unsigned: 88, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.11 GetCount </para>
        /// </summary>
        /// <returns>Long*</returns>
        /// <unmanaged>GetCount(int *)</unmanaged>
        [SecuritySafeCritical]
        public override int GetCount()
        {
            var __ret = default(int);
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 88));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            // The count is written straight into the local through this pointer; the local starts
            // at 0.
            var ___ptr = &__ret;
            var ___pRet0 = ___ptr;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>"Item@8" </para>
        /// <para> </para>
        /// <para>int Item(int, class FREngine::IDocumentInformationDictionaryItem & *) </para>
        /// <para>unsigned: 96, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.13 Item </para>
        /// </summary>
        /// <param name="Index">UINT32.</param>
        /// <returns>IDocumentInformationDictionaryItem*</returns>
        /// <unmanaged>Item(int, class FREngine::IDocumentInformationDictionaryItem &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IDocumentInformationDictionaryItem Item(int Index)
        {
            var __ret = default(global::FREngine.IDocumentInformationDictionaryItem);
            // Entry at offset 96. The index is passed through unchecked, and the returned pointer
            // is wrapped unless it is zero, in which case the method returns null.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 96));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr));
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.IDocumentInformationDictionaryItem.__CreateInstance(___arg0);
            return __ret;
        }

        /// <summary>
        /// <para>"DeleteAt@4" </para>
        /// <para> </para>
        /// <para>int DeleteAt(int) </para>
        /// <para>unsigned: 104, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.15 DeleteAt </para>
        /// </summary>
        /// <param name="Index">UINT32.</param>
        /// <unmanaged>DeleteAt(int)</unmanaged>
        [SecuritySafeCritical]
        public override void DeleteAt(int Index)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 104));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            // Only a result code comes back; an index the engine rejects surfaces as the exception
            // on the next line.
            var __result0 = ___del(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"DeleteAll@4" </para>
        /// <para> </para>
        /// <para>int DeleteAll() </para>
        /// <para>unsigned: 112, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, NewSlot, CompilerControlled </para>
        /// <para>0.17 DeleteAll </para>
        /// </summary>
        /// <unmanaged>DeleteAll()</unmanaged>
        [SecuritySafeCritical]
        public override void DeleteAll()
        {
            // The entry at offset 112 takes only the instance pointer and has no out value, so
            // success is known only from the result code.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 112));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr));
            var __result0 = ___del(__Instance + __PointerAdjustment);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"AddNew@4" </para>
        /// <para> </para>
        /// <para>int AddNew(class FREngine::IDocumentInformationDictionaryItem & *) </para>
        /// <para>unsigned: 120, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.19 AddNew </para>
        /// </summary>
        /// <returns>IDocumentInformationDictionaryItem*</returns>
        /// <unmanaged>AddNew(class FREngine::IDocumentInformationDictionaryItem &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IDocumentInformationDictionaryItem AddNew()
        {
            // AddNew takes no arguments, so the new entry's name and value are set afterwards
            // through the returned item's PutName and PutValue.
            var __ret = default(global::FREngine.IDocumentInformationDictionaryItem);
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 120));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.IDocumentInformationDictionaryItem.__CreateInstance(___arg0);
            return __ret;
        }

        /// <summary>
        /// <para>"GetEnumerator@4" </para>
        /// <para> </para>
        /// <para>int GetEnumerator(class FREngine::IEnumerator & *) </para>
        /// <para>unsigned: 56, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, NewSlot, CompilerControlled </para>
        /// <para>0.7 GetEnumerator </para>
        /// </summary>
        /// <returns>IEnumerator*</returns>
        /// <unmanaged>GetEnumerator(class FREngine::IEnumerator &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IEnumerator GetEnumerator()
        {
            var __ret = default(global::FREngine.IEnumerator);
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 56));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            // Passes __Instance without __PointerAdjustment; the two are equal because the
            // constructor sets the adjustment to 0.
            var __result0 = ___del(__Instance, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            // After wrapping, the element type is set to the item type and the offset is set to 0.
            // The page collection's enumerator uses IntPtr.Size * 4 instead, which is 32 bytes on
            // 64-bit.
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(___arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.IDocumentInformationDictionaryItem);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = 0;
            return __ret;
        }

        #endregion
                
        #region IUnknown
        
        /// <unmanaged>ULONG AddRef()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint AddRef()
        {
            // The entries at offsets 8 and 16 return the engine's reference count without checking
            // it.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 8));
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <unmanaged>ULONG Release()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint Release()
        {
            // Dispose(bool) calls this only on the first call to Dispose, however many times the
            // wrapper is disposed.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 16));
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        #endregion

        /// <unmanaged>~CAutomationBase()</unmanaged>
        /// <unmanaged-name>CAutomationBase::~CAutomationBase</unmanaged-name>
        [SecuritySafeCritical]
        public override void Dispose()
        {
            // Suppressing finalization stops the finalizer from releasing the native reference
            // again after an explicit Dispose.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        [SecuritySafeCritical]
        public override void Dispose(bool disposing)
        {
            // Release runs once whatever the disposing flag is, so the finalizer path also drops
            // the reference; base cleanup follows it.
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for wrappers that were never disposed explicitly.
        /// </summary>
        [SecuritySafeCritical]
        ~IDocumentInformationDictionaryInternal()
        {
            Dispose(false);
        }
        #nullable enable
    }
}
