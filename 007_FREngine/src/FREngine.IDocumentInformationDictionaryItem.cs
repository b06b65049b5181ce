/*
 * Wraps one native name/value entry: it reads and writes the name and the value, and returns the
 * owning engine. Each call reads a function pointer at a fixed byte offset from the table captured
 * at construction and turns a failing result code into an exception. Strings pass through delegate
 * signatures that take them either directly or by reference. Dispose drops the native reference
 * held by this wrapper, and the finalizer covers wrappers that were never disposed.
 */
namespace FREngine
{
    #pragma warning disable CS0109

    using System;
    using System.Runtime;
    using System.Runtime.InteropServices;
    using System.Security;
    using Std = global::System;

    /// <unmanaged>DocumentInformationDictionaryItem</unmanaged>
    /// <unmanaged-short>DocumentInformationDictionaryItem</unmanaged-short>
    internal unsafe class IDocumentInformationDictionaryItemInternal : global::FREngine.IDocumentInformationDictionaryItem, IDisposable
    {
        #nullable disable

        /// <summary>
        /// Allocates unmanaged memory sized to the struct and copies the by-value struct into it,
        /// so the wrapper keeps an address that outlives the argument.
        /// </summary>
        [SecuritySafeCritical]
        private static void*  __CopyValue(IDocumentInformationDictionaryItem.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IDocumentInformationDictionaryItem.__Internal));
            *(global::FREngine.IDocumentInformationDictionaryItem.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Wraps that copy, flags it as owned by this wrapper, and registers it in
        /// NativeToManagedMap under its address.
        /// </summary>
        [SecuritySafeCritical]
        internal IDocumentInformationDictionaryItemInternal(global::FREngine.IDocumentInformationDictionaryItem.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        { 
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Takes the native pointer as is and reads the first pointer-sized word at that address as
        /// the function table. The offsets below count 8-byte entries, so 64 is entry 8. Unlike the
        /// page collection, no second interface is queried and no events are wired up.
        /// </summary>
        [SecuritySafeCritical]
        internal IDocumentInformationDictionaryItemInternal(void* native, bool skipVTables = false)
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
        /// <para>"GetApplication@4" </para>
        /// <para> </para>
        /// <para>int GetApplication(class FREngine::IEngine & *) </para>
        /// <para>unsigned: 56, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.7 GetApplication </para>
        /// </summary>
        /// <returns>IEngine*</returns>
        /// <unmanaged>GetApplication(class FREngine::IEngine &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // The out slot starts at zero because __ret is still null. After a successful call, a
            // zero pointer becomes null and any other pointer is wrapped through
            // IEngine.__CreateInstance.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 56));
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
        /// <para>"GetName@4" </para>
        /// <para> </para>
        /// <para>int GetName(char & *) </para>
        /// <para>unsigned: 64, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.8 GetName </para>
        /// </summary>
        /// <returns>Pointer to a Byte.</returns>
        /// <unmanaged>GetName(char &)</unmanaged>
        [SecuritySafeCritical]
        public override string GetName()
        {
            // The string starts empty and is passed by reference; the engine's result replaces it,
            // and a failing result code throws before anything is returned.
            var __ret = "";
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 64));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr));
            var ___arg0 = __ret;
            var __result0 = ___del(__Instance + __PointerAdjustment, ref ___arg0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0;
            return __ret;
        }

        /// <summary>
        /// <para>"PutName@4" </para>
        /// <para> </para>
        /// <para>int PutName(char *) </para>
        /// <para>unsigned: 72, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.9 PutName </para>
        /// </summary>
        /// <param name="Value">Pointer to a Byte.</param>
        /// <unmanaged>PutName(char *)</unmanaged>
        [SecuritySafeCritical]
        public override void PutName(string Value)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 72));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            // Value is handed to the engine as is, with no managed null or length check; a
            // rejection comes back only as a result code.
            var __result0 = ___del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"GetValue@4" </para>
        /// <para> </para>
        /// <para>int GetValue(char & *) </para>
        /// <para>unsigned: 80, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.10 GetValue </para>
        /// </summary>
        /// <returns>Pointer to a Byte.</returns>
        /// <unmanaged>GetValue(char &)</unmanaged>
        [SecuritySafeCritical]
        public override string GetValue()
        {
            // Same pattern as GetName, but through the entry at offset 80, so it reads the value
            // half of the pair.
            var __ret = "";
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 80));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtrPtr));
            var ___arg0 = __ret;
            var __result0 = ___del(__Instance + __PointerAdjustment, ref ___arg0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0;
            return __ret;
        }

        /// <summary>
        /// <para>"PutValue@4" </para>
        /// <para> </para>
        /// <para>int PutValue(char *) </para>
        /// <para>unsigned: 88, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.12 PutValue </para>
        /// </summary>
        /// <param name="Value">Pointer to a Byte.</param>
        /// <unmanaged>PutValue(char *)</unmanaged>
        [SecuritySafeCritical]
        public override void PutValue(string Value)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 88));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_charPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_charPtr));
            // Writes the value half through the entry at offset 88; it pairs with GetValue as
            // PutName pairs with GetName.
            var __result0 = ___del(__Instance + __PointerAdjustment, Value);
            Marshal.ThrowExceptionForHR(__result0);
        }

        #endregion
                
        #region IUnknown
        
        /// <unmanaged>ULONG AddRef()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint AddRef()
        {
            // The entries at offsets 8 and 16 adjust the engine's reference count and return the
            // new count without any check.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 8));
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <unmanaged>ULONG Release()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint Release()
        {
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
            // Finalization is suppressed so the finalizer cannot call Release a second time after
            // an explicit Dispose.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        [SecuritySafeCritical]
        public override void Dispose(bool disposing)
        {
            // Release runs whatever the disposing flag is, so the finalizer path also drops the
            // native reference; base cleanup comes after it.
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
        ~IDocumentInformationDictionaryItemInternal()
        {
            Dispose(false);
        }
        #nullable enable
    }
}
