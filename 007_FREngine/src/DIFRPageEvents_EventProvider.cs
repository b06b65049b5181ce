/*
 * Exposes the four page events as .NET events by subscribing managed sink objects to a native
 * connection point. Every add creates a new DIFRPageEvents_SinkHelper, advises it on the
 * connection point and stores the handler in it, so each subscription is a separate native
 * connection with its own cookie. Remove finds the first helper holding an equal handler and
 * unadvises it. The connection point is found on the first add and dropped when the last helper
 * goes, and Dispose removes any helpers still left.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

namespace FREngine
{
    internal sealed class DIFRPageEvents_EventProvider : DIFRPageEvents_Event, IDisposable
    {
        bool isDisposed = false;
        /// <summary>
        /// The source object given to the constructor, used only to look up the connection point.
        /// </summary>
        private ConnectionPointContainerWrapper m_ConnectionPointContainer;
        /// <summary>
        /// Null until the first add and again after the last helper is removed; AddNewSinkHelper
        /// checks it to decide whether to call Init.
        /// </summary>
        private ConnectionPointWrapper m_ConnectionPoint;
        /// <summary>
        /// Created together with the connection point and set to null together with it, so it is
        /// non-null exactly when m_ConnectionPoint is.
        /// </summary>
        private List<DIFRPageEvents_SinkHelper> m_aEventSinkHelpers;


        public DIFRPageEvents_EventProvider(System.Object obj)
        {
            // The cast throws InvalidCastException if obj is not a
            // ConnectionPointContainerWrapper; no connection is made until a handler is added.
            m_ConnectionPointContainer = (ConnectionPointContainerWrapper)obj;
        }


        event DIFRPageEvents_OnPageProcessedEventHandler DIFRPageEvents_Event.OnPageProcessed
        {
            add
            {
                // Locking the provider keeps two concurrent adds from both running Init or
                // changing the list at the same time.
                lock (this)
                {
                    // Adding the same handler twice creates two helpers, so it runs twice per
                    // event until it is removed twice.
                    DIFRPageEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnPageProcessedDelegate = value;
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means nothing is subscribed, so removing does nothing; a handler
                    // that was never added also leaves everything unchanged.
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (DIFRPageEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            // Only helpers that hold this event's handler are compared, so a
                            // helper for another event with an equal delegate is not removed.
                            if (sinkHelper.m_OnPageProcessedDelegate != null && sinkHelper.m_OnPageProcessedDelegate.Equals(value))
                            {
                                DeleleSinkHelper(sinkHelper);
                                // DeleleSinkHelper removes from the list being enumerated, so the
                                // loop must stop here; continuing would make the enumerator throw.
                                break;
                            }
                        }
                    }
                }
            }
        }

        event DIFRPageEvents_OnProgressEventHandler DIFRPageEvents_Event.OnProgress
        {
            add
            {
                lock (this)
                {
                    DIFRPageEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnProgressDelegate = value;
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (DIFRPageEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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

        event DIFRPageEvents_OnRegionProcessedEventHandler DIFRPageEvents_Event.OnRegionProcessed
        {
            add
            {
                lock (this)
                {
                    DIFRPageEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnRegionProcessedDelegate = value;
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (DIFRPageEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
                        {
                            if (sinkHelper.m_OnRegionProcessedDelegate != null && sinkHelper.m_OnRegionProcessedDelegate.Equals(value))
                            {
                                DeleleSinkHelper(sinkHelper);
                                break;
                            }
                        }
                    }
                }
            }
        }

        event DIFRPageEvents_OnWarningEventHandler DIFRPageEvents_Event.OnWarning
        {
            add
            {
                lock (this)
                {
                    DIFRPageEvents_SinkHelper sinkHelper = AddNewSinkHelper();
                    sinkHelper.m_OnWarningDelegate = value;
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        foreach (DIFRPageEvents_SinkHelper sinkHelper in m_aEventSinkHelpers)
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


        private void Init()
        {
            // The interface GUID of DIFRPageEvents selects the matching connection point from the
            // container.
            Guid guid = typeof(DIFRPageEvents).GUID;
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out m_ConnectionPoint);
            m_aEventSinkHelpers = new List<DIFRPageEvents_SinkHelper>();
        }


        private DIFRPageEvents_SinkHelper AddNewSinkHelper()
        {
            if (m_ConnectionPoint == null)
                Init();

            DIFRPageEvents_SinkHelper eventSink = new DIFRPageEvents_SinkHelper();
            Int32 nCookie = 0;
            // Advise receives the helper's native dispatch pointer and returns the cookie that
            // identifies this connection.
            m_ConnectionPoint.Advise(eventSink.__Instance, out nCookie);
            eventSink.m_dwCookie = nCookie;
            m_aEventSinkHelpers.Add(eventSink);

            return eventSink;
        }


        private void DeleleSinkHelper(DIFRPageEvents_SinkHelper sinkHelper)
        {
            // Unadvise then stops native calls to the helper, using the cookie saved when it was
            // advised.
            m_aEventSinkHelpers.Remove(sinkHelper);
            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
            sinkHelper.Dispose();
            // When the last helper goes, the connection point is disposed and both fields are
            // reset, so the next add runs Init again.
            if (m_aEventSinkHelpers.Count == 0)
            {
                m_ConnectionPoint.Dispose();
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }


        void Dispose(bool disposing)
        {
            // isDisposed makes any repeated Dispose call do nothing.
            if(!this.isDisposed)
            {
                if(disposing)
                {
                    // If no handler was ever added, or all have been removed, there is nothing to
                    // unadvise.
                    if (m_ConnectionPoint != null)
                    {
                        // Walking from the end keeps the indices valid while helpers are removed.
                        // The last removal sets the list to null, and the loop then ends without
                        // touching it. With 3 helpers, indices 2, 1 and 0 are removed, and the
                        // list is set to null after index 0.
                        for (Int32 i = m_aEventSinkHelpers.Count - 1; i >= 0; i--)
                        {
                            DeleleSinkHelper(m_aEventSinkHelpers[i]);
                        }
                    }
                }
            }
            this.isDisposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        ~DIFRPageEvents_EventProvider()
        {
            // Dispose(false) only marks the provider as disposed; connections are released only
            // through the public Dispose.
            lock(this)
            {
                Dispose(false);
            }
        }
    }
}
