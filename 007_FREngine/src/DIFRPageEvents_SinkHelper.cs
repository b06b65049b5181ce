/*
 * Receives page-processing callbacks from the native engine through IDispatch and forwards each
 * one to a managed handler. InvokeMethod wraps the page object that arrives as the last argument,
 * chooses the event by its dispatch id and unpacks the remaining arguments. For events that carry
 * a by-reference flag, the handler's value is written back into the argument array. Handlers left
 * null are skipped. The event provider creates one helper per subscription and keeps its
 * connection cookie in m_dwCookie.
 */
using System;
using System.Runtime.InteropServices;

namespace FREngine
{
    internal sealed class DIFRPageEvents_SinkHelper : IDispatchImpl, DIFRPageEvents
    {
        /// <summary>
        /// The provider's add accessors set only one of these four handlers on each helper they
        /// create.
        /// </summary>
        public DIFRPageEvents_OnProgressEventHandler m_OnProgressDelegate;
        public DIFRPageEvents_OnWarningEventHandler m_OnWarningDelegate;
        public DIFRPageEvents_OnRegionProcessedEventHandler m_OnRegionProcessedDelegate;
        public DIFRPageEvents_OnPageProcessedEventHandler m_OnPageProcessedDelegate;
        /// <summary>
        /// Cookie returned by Advise; the provider needs it to Unadvise this helper.
        /// </summary>
        public Int32 m_dwCookie;


        internal DIFRPageEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_OnProgressDelegate = null;
            m_OnWarningDelegate = null;
            m_OnRegionProcessedDelegate = null;
            m_OnPageProcessedDelegate = null;
        }


        /// <summary>
        /// paramsArray holds the arguments in reverse order of the handler's parameters: the page
        /// is the last element and index 0 is the final parameter. For OnProgress, [0] is the flag,
        /// [1] is the number and the last element is the page.
        /// </summary>
        internal override void InvokeMethod(Int32 dispId, ref object[] paramsArray)
        {
            // Marshal the item
            //
            IntPtr ptr = Marshal.GetIUnknownForObject(paramsArray[paramsArray.Length - 1]);
            // The interface pointer is moved back by StandardUnknownOffset before IFRPage wraps
            // it, so the wrapper receives the address it expects instead of the IUnknown address.
            IntPtr pNewAddRef = (IntPtr)(ptr.ToInt64() - StandardUnknownOffset);
            var param1 = IFRPage.__CreateInstance(pNewAddRef);
            
                switch (dispId)
                {
                    case 1:    // OnProgress
                        {
                            if (true)
                            {
                                // The flag is copied into a local so it can be passed by ref.
                                // Writing it back into paramsArray[0] afterwards lets the native
                                // caller see any change the handler made.
                                Boolean Boolvar0019 = (Boolean)paramsArray[(Int32)0];
                                OnProgress((FRPage)param1, (Int32)paramsArray[(Int32)1], ref Boolvar0019);

                                paramsArray[(Int32)0] = Boolvar0019;
                            }
                            break;
                        }
                    case 2:    // OnWarning
                        {
                            if (true)
                            {
                                Boolean Boolvar0020 = (Boolean)paramsArray[(Int32)0];
                                OnWarning((FRPage)param1, (String)paramsArray[(Int32)1], ref Boolvar0020);

                                paramsArray[(Int32)0] = Boolvar0020;
                            }
                            break;
                        }
                    case 3:    // OnRegionProcessed
                        {
                            // The region argument is marshaled and wrapped only when a handler
                            // exists, so no extra work is done otherwise.
                            if (HasRegionProcessedDelegate())
                            {
                                Boolean Boolvar0021 = (Boolean)paramsArray[(Int32)0];
                                // Marshal the item
                                //
                                IntPtr ptr2 = Marshal.GetIUnknownForObject(paramsArray[1]);
                                // Unlike the page pointer, the region pointer is wrapped without
                                // an offset shift.
                                var param12 = IRegion.__CreateInstance(ptr2);
                                OnRegionProcessed((FRPage)param1, (Int32)paramsArray[(Int32)2], (IRegion)param12, ref Boolvar0021);

                                paramsArray[(Int32)0] = Boolvar0021;
                            }
                            break;
                        }
                    case 4:    // OnPageProcessed
                        {
                            if (true)
                            {
                                // This event has no by-reference argument, so nothing is written
                                // back, and dispId 4 is left out of NeedPatchInvokeParams.
                                OnPageProcessed((FRPage)param1, (PageProcessingStageEnum)paramsArray[(Int32)0]);
                            }
                            break;
                        }
                    default:
                        // Any dispatch id other than 1 to 4 throws.
                        throw new System.NotSupportedException();
                }
            
        }


        /// <summary>
        /// Returns true for ids 1 to 3, which are exactly the events whose handlers can change
        /// paramsArray[0].
        /// </summary>
        internal override Boolean NeedPatchInvokeParams(Int32 dispId)
        {
            switch(dispId)
            {
                case 1:
                    return true;
                case 2:
                    return true;
                case 3:
                    return true;
                default:
                    return false;
            }
        }


        //
        // The following methods are from the DIFRPageEvents interface
        //
        public void OnPageProcessed(FRPage fRPage, PageProcessingStageEnum pageProcessingStageEnum)
        {
            // A null handler makes the call a no-op; the other forwarders below follow the same
            // rule.
            if (m_OnPageProcessedDelegate == null)
            {
                return;
            }

            m_OnPageProcessedDelegate(fRPage, pageProcessingStageEnum);
        }

        public void OnProgress(FRPage fRPage, Int32 num, ref Boolean flagPointer)
        {
            if (m_OnProgressDelegate == null)
            {
                return;
            }

            m_OnProgressDelegate(fRPage, num, ref flagPointer);
        }

        public void OnRegionProcessed(FRPage fRPage, Int32 num, IRegion region, ref Boolean flagPointer)
        {
            if (!HasRegionProcessedDelegate())
            {
                return;
            }

            m_OnRegionProcessedDelegate(fRPage, num, region, ref flagPointer);
        }

        public void OnWarning(FRPage fRPage, String str, ref Boolean flagPointer)
        {
            if (m_OnWarningDelegate == null)
            {
                return;
            }

            m_OnWarningDelegate(fRPage, str, ref flagPointer);
        }


        /// <summary>
        /// Used both by InvokeMethod, to skip region marshaling, and by OnRegionProcessed.
        /// </summary>
        private Boolean HasRegionProcessedDelegate()
        {
            if (m_OnRegionProcessedDelegate == null)
                return false;

            return true;
        }
    }
}
