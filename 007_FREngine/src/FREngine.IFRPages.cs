/*
 * Wraps a native page collection through its raw function table. Each method reads a function
 * pointer at a fixed byte offset from the table captured in the constructor, turns it into a
 * delegate and calls it with the native object pointer. A failing result code becomes an
 * exception, and returned native pointers are wrapped in managed objects, or become null when the
 * engine hands back zero. The pointer-based constructor queries the object for a second interface,
 * wraps it, and builds the event provider from it; page add, remove and renumber subscriptions are
 * forwarded to that provider. Dispose tears down the provider and the container before dropping
 * the native reference.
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

    /// <unmanaged>FRPages</unmanaged>
    /// <unmanaged-short>FRPages</unmanaged-short>
    internal unsafe class IFRPagesInternal : global::FREngine.FRPages, IDisposable
    {
        #nullable disable

        /// <summary>
        /// Holds the PageRemoved, PageAdded and PagesRenumbered subscriptions. It is built from
        /// _connectionPointContainer, so it can only be created after InitConnectionPointContainer
        /// has stored that container.
        /// </summary>
        private global::FREngine.DIFRPagesEvents_EventProvider _eventProvider;
        /// <summary>
        /// Wraps the interface pointer obtained in InitConnectionPointContainer; it stays null when
        /// the query writes back a zero pointer.
        /// </summary>
        private global::FREngine.ConnectionPointContainerWrapper _connectionPointContainer;

        /// <summary>
        /// Allocates unmanaged memory of exactly the struct's size and copies the by-value struct
        /// into it, so the wrapper points at storage that outlives the argument.
        /// </summary>
        [SecuritySafeCritical]
        private static void*  __CopyValue(IFRPages.__Internal native)
        {
            var ret = Marshal.AllocHGlobal(sizeof(global::FREngine.IFRPages.__Internal));
            *(global::FREngine.IFRPages.__Internal*) ret = native;
            return ret.ToPointer();
        }

        /// <summary>
        /// Builds a wrapper over that fresh copy, marks the copy as owned by this wrapper, and
        /// records it in NativeToManagedMap under its address so the address maps back to this
        /// object.
        /// </summary>
        [SecuritySafeCritical]
        internal IFRPagesInternal(global::FREngine.IFRPages.__Internal native, bool skipVTables = false)
            : this(__CopyValue(native), skipVTables)
        {
            __ownsNativeInstance = true;
            NativeToManagedMap[__Instance] = this;
        }

        /// <summary>
        /// Adopts an existing native pointer without copying. The first pointer-sized word of the
        /// object is read as its function table and kept in __OriginalVTables[0], which every call
        /// below indexes. The offsets count 8 bytes per entry, so offset 64 reads entry 8 and
        /// offset 120 reads entry 15.
        /// </summary>
        [SecuritySafeCritical]
        internal IFRPagesInternal(void* native, bool skipVTables = false)
            : base((global::FREngine.IFRPages.__Internal*) null)
        {
            __PointerAdjustment = 0;
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { *(void**)(__Instance + 0 ) };
            // This must run before the next line, because the event provider is constructed from
            // the container that this call stores.
            InitConnectionPointContainer();
            _eventProvider = new global::FREngine.DIFRPagesEvents_EventProvider(_connectionPointContainer);
        }

        #region Properties


        #endregion

        #region Methods

        /// <summary>
        /// <para>"GetElement@4" </para>
        /// <para> </para>
        /// <para>int GetElement(int * Index, class FREngine::IFRPage & *) </para>
        /// <para>unsigned: 64, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.8 GetElement </para>
        /// </summary>
        /// <param name="Index">Long.</param>
        /// <returns>IFRPage*</returns>
        /// <unmanaged>GetElement(int, class FREngine::IFRPage &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.FRPage GetElement(int Index)
        {
            var __ret = default(global::FREngine.FRPage);
            // Byte offset 64 in the captured table; with 8-byte entries this is entry 8.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 64));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr));
            // __ret is still null here, so the out slot always starts at zero; if the engine
            // writes nothing, the method returns null instead of wrapping an arbitrary value.
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            // The engine receives the address of ___arg0 and writes the page pointer there; the
            // index goes through unchanged and is not range-checked on the managed side.
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, ___pRet0);
            // Throws for a failing result code before the out slot is read, so a pointer from a
            // failed call is never wrapped.
            Marshal.ThrowExceptionForHR(__result0);
            // A zero pointer maps to null; any other pointer is wrapped through
            // IFRPage.__CreateInstance and cast to FRPage.
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : (global::FREngine.FRPage) global::FREngine.IFRPage.__CreateInstance(___arg0);
            return __ret;
        }

        /// <summary>
        /// <para>"GetApplication@4" </para>
        /// <para> </para>
        /// <para>int GetApplication(class FREngine::IEngine & *) </para>
        /// <para>unsigned: 72, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.9 GetApplication </para>
        /// </summary>
        /// <returns>IEngine*</returns>
        /// <unmanaged>GetApplication(class FREngine::IEngine &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.IEngine GetApplication()
        {
            var __ret = default(global::FREngine.IEngine);
            // Same out-pointer pattern as GetElement, using the entry at offset 72 and no index
            // argument; a zero pointer from the engine yields null.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 72));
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
        /// <para>unsigned: 80, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.10 GetCount </para>
        /// </summary>
        /// <returns>Long*</returns>
        /// <unmanaged>GetCount(int *)</unmanaged>
        [SecuritySafeCritical]
        public override int GetCount()
        {
            var __ret = default(int);
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 80));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_intPtr));
            // The engine writes the count straight into the local through this pointer; the local
            // starts at 0, so 0 is what a successful call that writes nothing returns.
            var ___ptr = &__ret;
            var ___pRet0 = ___ptr;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            return __ret;
        }

        /// <summary>
        /// <para>"Item@8" </para>
        /// <para> </para>
        /// <para>int Item(int, class FREngine::IFRPage & *) </para>
        /// <para>unsigned: 88, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.12 Item </para>
        /// </summary>
        /// <param name="Index">UINT32.</param>
        /// <returns>IFRPage*</returns>
        /// <unmanaged>Item(int, class FREngine::IFRPage &)</unmanaged>
        [SecuritySafeCritical]
        public override global::FREngine.FRPage Item(int Index)
        {
            var __ret = default(global::FREngine.FRPage);
            // Same shape and delegate type as GetElement, but calls the entry at offset 88; an
            // out-of-range index shows up only as the exception raised from the result code.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 88));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_IntPtr));
            var ___arg0 = ReferenceEquals(__ret, null) ? global::System.IntPtr.Zero : __ret.__Instance;
            var ___pRet0 = new global::System.IntPtr(&___arg0)
            ;
            var __result0 = ___del(__Instance + __PointerAdjustment, Index, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : (global::FREngine.FRPage) global::FREngine.IFRPage.__CreateInstance(___arg0);
            return __ret;
        }

        /// <summary>
        /// <para>"DeleteAt@4" </para>
        /// <para> </para>
        /// <para>int DeleteAt(int) </para>
        /// <para>unsigned: 96, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.14 DeleteAt </para>
        /// </summary>
        /// <param name="Index">UINT32.</param>
        /// <unmanaged>DeleteAt(int)</unmanaged>
        [SecuritySafeCritical]
        public override void DeleteAt(int Index)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 96));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int));
            // Only a result code comes back, so an index the engine rejects surfaces solely as the
            // exception thrown on the next line.
            var __result0 = ___del(__Instance + __PointerAdjustment, Index);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"Renumber@4" </para>
        /// <para> </para>
        /// <para>int Renumber(class FREngine::IIntsCollection *) </para>
        /// <para>unsigned: 104, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.16 Renumber </para>
        /// </summary>
        /// <param name="NewOrder">IIntsCollection*.</param>
        /// <unmanaged>Renumber(class FREngine::IIntsCollection *)</unmanaged>
        [SecuritySafeCritical]
        public override void Renumber(global::FREngine.IIntsCollection NewOrder)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 104));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr));
            // A null NewOrder is passed to the engine as a zero pointer rather than being rejected
            // here.
            var ___arg0 = ReferenceEquals(NewOrder, null) ? global::System.IntPtr.Zero : NewOrder.__Instance;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___arg0);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"Swap@8" </para>
        /// <para> </para>
        /// <para>int Swap(int, int) </para>
        /// <para>unsigned: 112, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.18 Swap </para>
        /// </summary>
        /// <param name="FirstIndex">UINT32.</param>
        /// <param name="SecondIndex">UINT32.</param>
        /// <unmanaged>Swap(int, int)</unmanaged>
        [SecuritySafeCritical]
        public override void Swap(int FirstIndex, int SecondIndex)
        {
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 112));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_int_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_int_int));
            // Both indexes go to the engine exactly as given; no range or equality check happens
            // on the managed side.
            var __result0 = ___del(__Instance + __PointerAdjustment, FirstIndex, SecondIndex);
            Marshal.ThrowExceptionForHR(__result0);
        }

        /// <summary>
        /// <para>"IndexOf@8" </para>
        /// <para> </para>
        /// <para>int IndexOf(class FREngine::IFRPage *, int *) </para>
        /// <para>unsigned: 120, size: 8 </para>
        /// <para>Flags: ProtectedScope, Virtual, HideBySig, VtblGap, NewSlot, CompilerControlled </para>
        /// <para>0.20 IndexOf </para>
        /// </summary>
        /// <param name="Page">IFRPage*.</param>
        /// <returns>Pointer to a Long.</returns>
        /// <unmanaged>IndexOf(class FREngine::IFRPage *, int *)</unmanaged>
        [SecuritySafeCritical]
        public override int IndexOf(global::FREngine.FRPage Page)
        {
            var __ret = default(int);
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 120));
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_IntPtr_intPtr));
            // A null page becomes a zero pointer. The position is written into __ret through the
            // pointer below, and __ret starts at 0.
            var ___arg0 = ReferenceEquals(Page, null) ? global::System.IntPtr.Zero : Page.__Instance;
            var ___ptr = &__ret;
            var ___pRet0 = ___ptr;
            var __result0 = ___del(__Instance + __PointerAdjustment, ___arg0, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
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
            // This call passes __Instance without __PointerAdjustment; the two are equal because
            // the constructor sets the adjustment to 0.
            var __result0 = ___del(__Instance, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            // After wrapping, the enumerator is told its elements are FRPage and is given an
            // offset of IntPtr.Size * 4, which is 32 bytes in a 64-bit process; the dictionary's
            // enumerator uses 0 instead.
            __ret = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.IEnumerator.__CreateInstance(___arg0);
            ((global::FREngine.IEnumeratorInternal) __ret).CollectionElementType = typeof(global::FREngine.FRPage);
            ((global::FREngine.IEnumeratorInternal) __ret).UnknownOffset = global::System.IntPtr.Size * 4;
            return __ret;
        }

        #endregion
                
        #region IUnknown
        
        /// <unmanaged>ULONG AddRef()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint AddRef()
        {
            // Entry at offset 8. Like Release at offset 16, it takes only the raw instance pointer
            // and returns the engine's reference count unchecked.
            var ___retval = (void*) (*(nint*)((nint)__OriginalVTables[0] + 8));
            var ___del = (global::FREngine.Delegates.Func_uint_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_uint_IntPtr));
            var __ret = ___del(__Instance);
            return __ret;
        }

        /// <unmanaged>ULONG Release()</unmanaged>
        [SecuritySafeCritical]
        public virtual uint Release()
        {
            // Dispose(bool) calls this once per wrapper, however often it is disposed, and the call
            // lowers the engine's count.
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
            // Suppressing finalization here keeps the finalizer from calling Dispose(false)
            // afterwards and releasing the native reference a second time.
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private bool __released;

        [SecuritySafeCritical]
        public override void Dispose(bool disposing)
        {
            // Order matters: the provider and the container are disposed before Release drops this
            // wrapper's reference to the native collection, and base cleanup runs last. All of
            // these steps run whatever the disposing flag is.
            _eventProvider?.Dispose();
            _connectionPointContainer?.Dispose();
            if (!__released)
            {
                __released = true;
                Release();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs only for wrappers that were never disposed explicitly, and goes through the same
        /// teardown with disposing set to false.
        /// </summary>
        [SecuritySafeCritical]
        ~IFRPagesInternal()
        {
            Dispose(false);
        }
        #nullable enable

        /// <summary>
        /// Subscriptions are not stored in this class; add and remove forward to the event provider
        /// through its DIFRPagesEvents_Event view. PageAdded and PagesRenumbered below follow the
        /// same pattern.
        /// </summary>
        public override event global::FREngine.DIFRPagesEvents_PageRemovedEventHandler PageRemoved 
        {
            
            add
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PageRemoved += value;
            }
            
            remove
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PageRemoved -= value;
            }
        }
        public override event global::FREngine.DIFRPagesEvents_PageAddedEventHandler PageAdded 
        {
            
            add
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PageAdded += value;
            }
            
            remove
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PageAdded -= value;
            }
        }
        public override event global::FREngine.DIFRPagesEvents_PagesRenumberedEventHandler PagesRenumbered 
        {
            
            add
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PagesRenumbered += value;
            }
            
            remove
            {
                var _event = (global::FREngine.DIFRPagesEvents_Event)_eventProvider;
                _event.PagesRenumbered -= value;
            }
        }
        
        /// <summary>
        /// Calls entry 0 of the table, whose signature takes an interface identifier and writes
        /// back a pointer, passing the fixed identifier below. A failing result code throws out of
        /// the constructor.
        /// </summary>
        private void InitConnectionPointContainer()
        {
            var ___retval = (void*)*(nint*)__OriginalVTables[0];
            var ___del = (global::FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr)Marshal.GetDelegateForFunctionPointer(new IntPtr(___retval), typeof(global::FREngine.Delegates.Func_int_IntPtr_Guid_IntPtr));
            // Starts at zero, so a successful call that writes nothing leaves
            // _connectionPointContainer null.
            var ___arg0 = default(global::System.IntPtr);
            var ___pRet0 = new IntPtr(&___arg0);
            var ___arg1 = new global::System.Guid("B196B284-BAB4-101A-B69C-00AA00341D07");
            var __result0 = ___del(__Instance + __PointerAdjustment, ___arg1, ___pRet0);
            Marshal.ThrowExceptionForHR(__result0);
            _connectionPointContainer = ___arg0 == global::System.IntPtr.Zero ? null : global::FREngine.ConnectionPointContainerWrapper.__CreateInstance(___arg0);
        }
    }
}
