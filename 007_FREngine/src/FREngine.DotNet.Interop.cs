/*
 * Wraps the engine's COM connection-point interfaces by calling their vtable slots directly and
 * uses them to route document events to managed handlers. The event provider holds a
 * connection-point container wrapper and looks up the document-events connection point when the
 * first handler is added. It then advises one new sink helper per added handler and keeps the
 * returned cookie. When the engine raises an event, InvokeMethod unpacks the dispatch arguments,
 * wraps the document and calls the stored delegate, copying any cancel flag back. Removing the
 * last handler, Dispose or the finalizer unadvises the sinks and releases the connection point.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

#pragma warning disable CS0108, CS0114

namespace FREngine
{
    /// <summary>
    /// Owns one reference to a native IConnectionPoint; every call goes through the vtable cached
    /// at construction, so an instance must not be used after Dispose releases that reference.
    /// </summary>
    internal unsafe class ConnectionPointWrapper : IDisposable
    {
        internal IntPtr __Instance { get; private protected set; }

        private protected void*[] __OriginalVTables;

        private bool isDisposed;

        internal static ConnectionPointWrapper __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ConnectionPointWrapper(native.ToPointer(), skipVTables);
        }

        private protected ConnectionPointWrapper(void* native, bool skipVTables = false)
        {
            if (native == null)
                throw new global::System.ArgumentNullException();
            __Instance = new global::System.IntPtr(native);
            // Slot 0 of a COM object holds its vtable pointer; caching it lets Advise and Unadvise
            // index the method table directly.
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
        }

        public void Advise(IntPtr pUnkSink, out int dwCookie)
        {
            // Slot 5 of IConnectionPoint is Advise, after the three IUnknown methods,
            // GetConnectionInterface and GetConnectionPointContainer.
            var __slot = ((void**) __OriginalVTables[0])[5];
            var __func = (Delegates.Func_int_IntPtr_IntPtr_intPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_IntPtr_intPtr));
            int ___dwCookie_NativeBuffer1;
            var __ret = __func(__Instance, pUnkSink, &___dwCookie_NativeBuffer1);
            // A failing HRESULT throws here, before dwCookie is assigned, so a failed subscription
            // never hands back a cookie.
            Marshal.ThrowExceptionForHR(__ret);
            dwCookie = ___dwCookie_NativeBuffer1;
        }

        public void Unadvise(int dwCookie)
        {
            // Slot 6 is Unadvise; the cookie must be one that Advise returned on this same
            // connection point.
            var __slot = ((void**) __OriginalVTables[0])[6];
            var __func = (Delegates.Func_int_IntPtr_int) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_int));
            var __ret = __func(__Instance, dwCookie);
            Marshal.ThrowExceptionForHR(__ret);
        }

        /// <summary>
        /// Releases the single reference taken over at construction; the flag and the zeroed
        /// pointer make a second call do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (__Instance != IntPtr.Zero)
                {
                    Marshal.Release(__Instance);
                    __Instance = IntPtr.Zero;
                }

                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Same ownership and vtable pattern as ConnectionPointWrapper, applied to a native
    /// IConnectionPointContainer.
    /// </summary>
    internal unsafe class ConnectionPointContainerWrapper : IDisposable
    {
        internal IntPtr __Instance { get; private protected set; }

        private protected void*[] __OriginalVTables;

        private bool isDisposed;

        internal static ConnectionPointContainerWrapper __CreateInstance(IntPtr native, bool skipVTables = false)
        {
            return new ConnectionPointContainerWrapper(native.ToPointer(), skipVTables);
        }

        private protected ConnectionPointContainerWrapper(void* native, bool skipVTables = false)
        {
            if (native == null)
                throw new global::System.ArgumentNullException();
            __Instance = new global::System.IntPtr(native);
            __OriginalVTables = new void*[] { ((void**)__Instance)[0] };
        }

        public void FindConnectionPoint(ref Guid riid, out ConnectionPointWrapper ppCP)
        {
            // Slot 4 of IConnectionPointContainer is FindConnectionPoint, after the IUnknown
            // methods and EnumConnectionPoints.
            var __slot = ((void**) __OriginalVTables[0])[4];
            var __func = (Delegates.Func_int_IntPtr_Guid_IntPtr) Marshal.GetDelegateForFunctionPointer(new IntPtr(__slot), typeof(Delegates.Func_int_IntPtr_Guid_IntPtr));
            IntPtr ___ppCP_NativeBuffer1 = IntPtr.Zero;
            var __ret = __func(__Instance, riid, new IntPtr(&___ppCP_NativeBuffer1));
            Marshal.ThrowExceptionForHR(__ret);
            // The returned interface pointer passes to a new wrapper that releases it on Dispose;
            // a zero pointer with a success HRESULT yields null.
            ppCP = ___ppCP_NativeBuffer1 == global::System.IntPtr.Zero ? null : FREngine.ConnectionPointWrapper.__CreateInstance(___ppCP_NativeBuffer1);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (__Instance != IntPtr.Zero)
                {
                    Marshal.Release(__Instance);
                    __Instance = IntPtr.Zero;
                }

                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Receives engine document events through the IDispatchImpl plumbing and forwards each to
    /// whichever of its three delegates is set; the event provider gives each helper a single
    /// handler, so at most one delegate is non-null.
    /// </summary>
    internal sealed unsafe class DIFRDocumentEvents_SinkHelper : FREngine.IDispatchImpl, FREngine.DIFRDocumentEvents
    {
        public FREngine.DIFRDocumentEvents_OnProgressEventHandler m_OnProgressDelegate;
        public FREngine.DIFRDocumentEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate;
        public FREngine.DIFRDocumentEvents_OnWarningEventHandler m_OnWarningDelegate;
        /// <summary>
        /// Cookie returned by Advise, needed to Unadvise exactly this helper later.
        /// </summary>
        public int m_dwCookie;

        internal DIFRDocumentEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnWarningDelegate = null;
            m_OnPageProcessedDelegate = null;
        }

        internal override void InvokeMethod(int dispId, ref object[] paramsArray)
        {
            // Dispatch arguments arrive in reverse order, so the document is the last element and
            // a trailing cancel flag sits at element 0; the document pointer, shifted by
            // StandardUnknownOffset, is wrapped once for every case.
            IntPtr itf = Marshal.GetIUnknownForObject(paramsArray[paramsArray.Length - 1]);
            System.IntPtr vtblPtr = (System.IntPtr) (itf.ToPointer()) - StandardUnknownOffset;
            FREngine.FRDocument newParam = (FRDocument)FREngine.IFRDocument.__CreateInstance(vtblPtr);
            switch((int) dispId)
            {
                case (int) 1:
                {
                    // cancel is copied out, passed by ref to the handler and written back into
                    // paramsArray[0], so a handler that sets it reaches the caller of
                    // InvokeMethod.
                    bool cancel = (bool) paramsArray[0];
                    OnProgress(newParam, (int) paramsArray[1], ref cancel);
                    paramsArray[0] = cancel;
                    break;
                }
                case (int) 2:
                {
                    bool cancel = (bool) paramsArray[0];
                    // For OnWarning(document, pageIndex, warning, cancel) the reversed array holds
                    // cancel at 0, warning at 1 and pageIndex at 2.
                    OnWarning(newParam, (int) paramsArray[2], (string) paramsArray[1], ref cancel);
                    paramsArray[0] = cancel;
                    break;
                }
                case (int) 3:
                {
                    // OnPageProcessed(document, index, stage) has stage at 0 and index at 1, and
                    // there is no cancel flag to copy back.
                    OnPageProcessed(newParam, (int) paramsArray[1], (FREngine.PageProcessingStageEnum) paramsArray[0]);
                    break;
                }
                default:
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal override bool NeedPatchInvokeParams(int dispId)
        {
            // True exactly for progress and warning, the two events whose cases write a cancel
            // value back into the argument array.
            return (dispId == 1
                || dispId == 2);
        }

        public void OnPageProcessed([MarshalAs(UnmanagedType.Interface), In] FREngine.FRDocument fRDocument, [In] int index, [MarshalAs(UnmanagedType.I4), In] FREngine.PageProcessingStageEnum stage)
        {
            if (m_OnPageProcessedDelegate != null)
            {
                m_OnPageProcessedDelegate( fRDocument,  index,  stage);
            }
        }

        public void OnProgress([MarshalAs(UnmanagedType.Interface), In] FREngine.FRDocument fRDocument, [In] int percentage, ref bool cancel)
        {
            if (m_OnProgressDelegate != null)
            {
                m_OnProgressDelegate( fRDocument,  percentage, ref cancel);
            }
        }

        public void OnWarning([MarshalAs(UnmanagedType.Interface), In] FREngine.FRDocument fRDocument, [In] int pageIndex, [MarshalAs(UnmanagedType.BStr), In] string warning, ref bool cancel)
        {
            if (m_OnWarningDelegate != null)
            {
                m_OnWarningDelegate( fRDocument,  pageIndex,  warning, ref cancel);
            }
        }

    }

    /// <summary>
    /// Implements the managed event interface by turning each add into a separate native
    /// subscription. Adds, removes and the finalizer all lock this instance, so the helper list and
    /// the connection point change together.
    /// </summary>
    internal sealed unsafe class DIFRDocumentEvents_EventProvider : FREngine.DIFRDocumentEvents_Event, IDisposable
    {
        private ConnectionPointContainerWrapper m_ConnectionPointContainer;
        private ConnectionPointWrapper m_ConnectionPoint;
        private List<FREngine.DIFRDocumentEvents_SinkHelper> m_aEventSinkHelpers;
        private bool isDisposed;

        /// <summary>
        /// obj must be a ConnectionPointContainerWrapper, or the cast throws InvalidCastException.
        /// </summary>
        public DIFRDocumentEvents_EventProvider(object obj)
        {
            m_ConnectionPointContainer = (ConnectionPointContainerWrapper)obj;
        }

        #region DIFRDocumentEvents_Event Members

        event FREngine.DIFRDocumentEvents_OnProgressEventHandler DIFRDocumentEvents_Event.OnProgress
        {
            add
            {
                lock(this)
                { 
                    // Every add advises a new helper even when the same delegate was added before,
                    // so a handler added twice runs twice per event and needs two removes.
                    FREngine.DIFRDocumentEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnProgressDelegate = value;
                }
            }
            remove
            {
                lock(this)
                { 
                    if (m_aEventSinkHelpers != null)
                    {
                        // Only the first helper whose delegate equals value is removed; break ends
                        // the loop at once because DeleleSinkHelper changes the list being
                        // enumerated.
                        foreach (FREngine.DIFRDocumentEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            if (sinkHelper.m_OnProgressDelegate != null && sinkHelper.m_OnProgressDelegate.Equals(value))
                            {
                                DeleleSinkHelper(sinkHelper);                           
                                break;
                            }
                        }
                    }
                }
             }
        }

        event FREngine.DIFRDocumentEvents_OnPageProcessedEventHandler DIFRDocumentEvents_Event.OnPageProcessed
        {
            add
            {
                lock(this)
                { 
                    FREngine.DIFRDocumentEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnPageProcessedDelegate = value;
                }
            }
            remove
            {
                lock(this)
                { 
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (FREngine.DIFRDocumentEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            if (sinkHelper.m_OnPageProcessedDelegate != null && sinkHelper.m_OnPageProcessedDelegate.Equals(value))
                            {
                                DeleleSinkHelper(sinkHelper);                           
                                break;
                            }
                        }
                    }
                }
             }
        }

        event FREngine.DIFRDocumentEvents_OnWarningEventHandler DIFRDocumentEvents_Event.OnWarning
        {
            add
            {
                lock(this)
                { 
                    FREngine.DIFRDocumentEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnWarningDelegate = value;
                }
            }
            remove
            {
                lock(this)
                { 
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (FREngine.DIFRDocumentEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            if (sinkHelper.m_OnWarningDelegate != null && sinkHelper.m_OnWarningDelegate.Equals(value))
                            {
                                DeleleSinkHelper(sinkHelper);                           
                                break;
                            }
                        }
                    }
                }
             }
        }
        #endregion

        /// <summary>
        /// Finds the connection point for the document-events interface by its GUID and starts an
        /// empty helper list; this runs again after the last helper has been removed.
        /// </summary>
        private void Init()
        {
            System.Guid g = typeof(FREngine.DIFRDocumentEvents).GUID;

            m_ConnectionPointContainer.FindConnectionPoint(ref g, out m_ConnectionPoint);
            m_aEventSinkHelpers = new List<FREngine.DIFRDocumentEvents_SinkHelper>();
        }

        private FREngine.DIFRDocumentEvents_SinkHelper AddNewSinkHelper()
        {
            // m_ConnectionPoint is null both before the first add and after the last remove, so
            // this is the only place the connection point is obtained.
            if (m_ConnectionPoint == null)
            {
                Init();
            }
            FREngine.DIFRDocumentEvents_SinkHelper sinkHelper = new FREngine.DIFRDocumentEvents_SinkHelper();
            int cookie = 0;
            // The helper joins the list only after Advise succeeds, so a throwing Advise leaves no
            // entry behind.
            m_ConnectionPoint.Advise(sinkHelper.__Instance, out cookie);
            sinkHelper.m_dwCookie = cookie;
            m_aEventSinkHelpers.Add(sinkHelper);

            return sinkHelper;
        }

        private void DeleleSinkHelper(FREngine.DIFRDocumentEvents_SinkHelper sinkHelper)
        {
            m_aEventSinkHelpers.Remove(sinkHelper);      
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            sinkHelper.Dispose();
            
            // When the last subscription goes, the connection point is released and both fields
            // reset, so the next add calls Init again.
            if (m_aEventSinkHelpers.Count == 0)
            {
                m_ConnectionPoint.Dispose();
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }

        #region IDisposable Members
        private void Dispose(bool disposing)
        {
            if (!isDisposed)
            {
                if (disposing)
                {
                    if (m_ConnectionPoint != null)
                    {
                        // Walks backwards because each call removes the current element and the
                        // last removal sets the list to null; going from the end makes index 0 the
                        // final element read.
                        for (int i = m_aEventSinkHelpers.Count - 1; i >= 0; --i)
                        {
                            DeleleSinkHelper(m_aEventSinkHelpers[i]);
                        }
                    }
                }
                isDisposed = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 
        
        ~DIFRDocumentEvents_EventProvider()
        {
            lock(this)
            { 
                // Repeats the disposing cleanup under the lock; it finds nothing to do once
                // removals have already cleared m_ConnectionPoint.
                if (m_ConnectionPoint != null)
                {
                    for (int i = m_aEventSinkHelpers.Count - 1; i >= 0; --i)
                    {
                        DeleleSinkHelper(m_aEventSinkHelpers[i]);
                    }
                }
            }
        }
        #endregion
    }


}
