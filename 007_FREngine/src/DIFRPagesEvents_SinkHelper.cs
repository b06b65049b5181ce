/*
 * Receives page-collection callbacks through IDispatch and forwards them to the one managed
 * handler each helper holds: page removed, page added and pages renumbered. InvokeMethod wraps the
 * collection object that arrives as the last argument, chooses the event by dispatch id and
 * unpacks the other arguments in reverse order. None of these events carry a by-reference
 * argument, so nothing is written back.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal sealed class DIFRPagesEvents_SinkHelper : IDispatchImpl, DIFRPagesEvents
    {
        public DIFRPagesEvents_PageRemovedEventHandler m_PageRemovedDelegate;
        public DIFRPagesEvents_PageAddedEventHandler m_PageAddedDelegate;
        public DIFRPagesEvents_PagesRenumberedEventHandler m_PagesRenumberedDelegate;
        /// <summary>
        /// Cookie from Advise, needed to disconnect this helper from its connection point.
        /// </summary>
        public Int32 m_dwCookie;


        internal DIFRPagesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_PageRemovedDelegate = null;
            m_PageAddedDelegate = null;
            m_PagesRenumberedDelegate = null;
        }


        /// <summary>
        /// For PageRemoved, paramsArray[0] is the index and [1] is the page, with the collection as
        /// the last element.
        /// </summary>
        internal override void InvokeMethod(Int32 dispId, ref object[] paramsArray)
        {
            // Marshal the item
            //
            IntPtr ptr = Marshal.GetIUnknownForObject(paramsArray[paramsArray.Length - 1]);
            // The pointer is moved back by CollectionUnknownOffset before IFRPages wraps it; page
            // objects use StandardUnknownOffset instead.
            IntPtr pNewAddRef = (IntPtr)(ptr.ToInt64() - CollectionUnknownOffset);
            var param12 = IFRPages.__CreateInstance(pNewAddRef);
            
                switch (dispId)
                {
                    case 1:    // PageRemoved
                        {
                            // The removed page is marshaled and wrapped only when a handler
                            // exists.
                            if (HasPageRemovedDelegate())
                            {
                                // Marshal the item
                                //
                                IntPtr ptr2 = Marshal.GetIUnknownForObject(paramsArray[1]);
                                IntPtr pNewAddRef2 = (IntPtr)(ptr2.ToInt64() - StandardUnknownOffset);
                                var param1 = IFRPage.__CreateInstance(pNewAddRef2);
                                PageRemoved((FRPages)param12, (FRPage)param1, (Int32)paramsArray[(Int32)0]);
                            }
                            break;
                        }
                    case 2:    // PageAdded
                        {
                            if (true)
                            {
                                PageAdded((FRPages)param12, (Int32)paramsArray[(Int32)0]);
                            }
                            break;
                        }
                    case 3:    // PagesRenumbered
                        {
                            if (true)
                            {
                                PagesRenumbered((FRPages)param12);
                            }
                            break;
                        }
                    default:
                        // Dispatch ids other than 1 to 3 throw.
                        throw new System.NotSupportedException();
                }
            
        }


        /// <summary>
        /// Always false, because no handler here changes its arguments.
        /// </summary>
        internal override Boolean NeedPatchInvokeParams(Int32 dispId)
        {
            switch(dispId)
            {
                default:
                    return false;
            }
        }


        //
        // The following methods are from the DIFRPagesEvents interface
        //
        public void PageAdded(FRPages fRPages, Int32 num)
        {
            // A null handler makes the call a no-op; the other forwarders do the same.
            if (m_PageAddedDelegate == null)
            {
                return;
            }

            m_PageAddedDelegate(fRPages, num);
        }

        public void PageRemoved(FRPages fRPages, FRPage fRPage, Int32 num)
        {
            if (!HasPageRemovedDelegate())
            {
                return;
            }

            m_PageRemovedDelegate(fRPages, fRPage, num);
        }

        public void PagesRenumbered(FRPages fRPages)
        {
            if (m_PagesRenumberedDelegate == null)
            {
                return;
            }

            m_PagesRenumberedDelegate(fRPages);
        }


        private Boolean HasPageRemovedDelegate()
        {
            if (m_PageRemovedDelegate == null)
                return false;

            return true;
        }
    }
}
