/*
 * Lets managed handlers subscribe to four printer event kinds on a COM object through its
 * connection point. The first add calls Init, which looks up the connection point. Each add then
 * creates its own sink helper, advises the connection point with it, and records the helper and
 * its cookie in a shared list. Each remove finds the first helper holding an equal delegate of
 * that kind, unadvises it, and releases the connection point once the last helper is gone, so a
 * later add runs Init again. Dispose unadvises every remaining helper. All of these lock on the
 * instance, so the list and the connection point always change together.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace OposPOSPrinterLib
{


    // Helper class containing Add and Remove event methods for 
    // _IOPOSPOSPrinterEvents_Event

    internal sealed partial class _IOPOSPOSPrinterEvents_EventProvider : IDisposable
	{

        // Init method finds the connection point in the container
        private void Init()
        {
            IConnectionPoint pCP = null;
            // FindConnectionPoint reports failure by throwing, so m_ConnectionPoint stays null and
            // the next add tries Init again.
            Guid gInterfaceId = new Guid(0xd8e27c1c, 0xfe46, 0x4a66, 0x97, 0x43, 0x4b, 0x64, 0xee, 0xb9, 0x1d, 0xd4);
            m_ConnectionPointContainer.FindConnectionPoint(
                ref gInterfaceId, out pCP);
            m_ConnectionPoint = (IConnectionPoint)pCP;
            // A new list is paired with each new connection point, and both are set to null
            // together in remove and Dispose.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_DirectIOEvent(_IOPOSPOSPrinterEvents_DirectIOEventEventHandler d)
        {
            // Serializes this add with the removes and Dispose, which read and reset the same
            // connection point and list.
            lock (this)
            {
                // A null connection point means there was never a subscription or the last one was
                // removed, so the lookup is done again here.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
				int cookie = 0;
				_IOPOSPOSPrinterEvents_SinkHelper Helper = new _IOPOSPOSPrinterEvents_SinkHelper();
                // Each handler gets its own helper and its own Advise, so three added handlers
                // mean three sinks, three cookies and three list entries.
                m_ConnectionPoint.Advise(Helper, out cookie);
                // The cookie is the only handle Unadvise accepts, so it is kept on the helper for
                // remove and Dispose.
                Helper.m_dwCookie = cookie;
				Helper.m_DirectIOEventDelegate += d;
                // Adding the same handler twice creates two helpers, and undoing that takes two
                // removes.
                m_aEventSinkHelpers.Add(Helper);

            }
        }

        public void remove_DirectIOEvent(_IOPOSPOSPrinterEvents_DirectIOEventEventHandler d)
        {
            lock (this)
            {
                // A null list means nothing is subscribed, so removing any handler is a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // cnt is taken before any removal; the break after RemoveAt keeps the loop
                    // from indexing past the shortened list.
                    for (int i = 0, cnt = m_aEventSinkHelpers.Count; i < cnt; i++)
                    {
                        _IOPOSPOSPrinterEvents_SinkHelper Helper = (_IOPOSPOSPrinterEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Helpers made for other event kinds have no delegate of this kind and are
                        // skipped.
                        if (Helper.m_DirectIOEventDelegate != null)
                        {
                            // Delegate equality compares method and target, and only the first
                            // matching helper is removed; with no match nothing changes.
                            if (Helper.m_DirectIOEventDelegate.Equals(d))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(Helper.m_dwCookie);
                                // cnt is the count before removal, so 1 means the list is now
                                // empty. With two helpers, the first remove keeps the connection
                                // point and the second releases it.
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                        m_ConnectionPoint);
                                    // Clearing both fields makes the next add call Init and advise
                                    // a new connection point.
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same steps as add_DirectIOEvent, storing the handler in the helper's error delegate.
        /// </summary>
        public void add_ErrorEvent(_IOPOSPOSPrinterEvents_ErrorEventEventHandler d)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
				int cookie = 0;
				_IOPOSPOSPrinterEvents_SinkHelper Helper = new _IOPOSPOSPrinterEvents_SinkHelper();
                m_ConnectionPoint.Advise(Helper, out cookie);
                Helper.m_dwCookie = cookie;
				Helper.m_ErrorEventDelegate += d;
                m_aEventSinkHelpers.Add(Helper);

            }
        }

        /// <summary>
        /// Same search as remove_DirectIOEvent, matching only helpers whose error delegate is set.
        /// </summary>
        public void remove_ErrorEvent(_IOPOSPOSPrinterEvents_ErrorEventEventHandler d)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    for (int i = 0, cnt = m_aEventSinkHelpers.Count; i < cnt; i++)
                    {
                        _IOPOSPOSPrinterEvents_SinkHelper Helper = (_IOPOSPOSPrinterEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (Helper.m_ErrorEventDelegate != null)
                        {
                            if (Helper.m_ErrorEventDelegate.Equals(d))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(Helper.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                        m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same steps as add_DirectIOEvent, storing the handler in the helper's output-complete
        /// delegate.
        /// </summary>
        public void add_OutputCompleteEvent(_IOPOSPOSPrinterEvents_OutputCompleteEventEventHandler d)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
				int cookie = 0;
				_IOPOSPOSPrinterEvents_SinkHelper Helper = new _IOPOSPOSPrinterEvents_SinkHelper();
                m_ConnectionPoint.Advise(Helper, out cookie);
                Helper.m_dwCookie = cookie;
				Helper.m_OutputCompleteEventDelegate += d;
                m_aEventSinkHelpers.Add(Helper);

            }
        }

        /// <summary>
        /// Same search as remove_DirectIOEvent, matching on the output-complete delegate.
        /// </summary>
        public void remove_OutputCompleteEvent(_IOPOSPOSPrinterEvents_OutputCompleteEventEventHandler d)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    for (int i = 0, cnt = m_aEventSinkHelpers.Count; i < cnt; i++)
                    {
                        _IOPOSPOSPrinterEvents_SinkHelper Helper = (_IOPOSPOSPrinterEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (Helper.m_OutputCompleteEventDelegate != null)
                        {
                            if (Helper.m_OutputCompleteEventDelegate.Equals(d))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(Helper.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                        m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same steps as add_DirectIOEvent, storing the handler in the helper's status-update
        /// delegate.
        /// </summary>
        public void add_StatusUpdateEvent(_IOPOSPOSPrinterEvents_StatusUpdateEventEventHandler d)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }
				int cookie = 0;
				_IOPOSPOSPrinterEvents_SinkHelper Helper = new _IOPOSPOSPrinterEvents_SinkHelper();
                m_ConnectionPoint.Advise(Helper, out cookie);
                Helper.m_dwCookie = cookie;
				Helper.m_StatusUpdateEventDelegate += d;
                m_aEventSinkHelpers.Add(Helper);

            }
        }

        /// <summary>
        /// Same search as remove_DirectIOEvent, matching on the status-update delegate.
        /// </summary>
        public void remove_StatusUpdateEvent(_IOPOSPOSPrinterEvents_StatusUpdateEventEventHandler d)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    for (int i = 0, cnt = m_aEventSinkHelpers.Count; i < cnt; i++)
                    {
                        _IOPOSPOSPrinterEvents_SinkHelper Helper = (_IOPOSPOSPrinterEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (Helper.m_StatusUpdateEventDelegate != null)
                        {
                            if (Helper.m_StatusUpdateEventDelegate.Equals(d))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(Helper.m_dwCookie);
                                if (cnt == 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                                        m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
            }
        }


        public _IOPOSPOSPrinterEvents_EventProvider(Object ConnectionPointContainer)
        {
            // The cast throws InvalidCastException if the object is not a connection point
            // container. No lookup happens until the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)ConnectionPointContainer;
        }

        public void Dispose()
        {
            lock (this)
            {
                // A null connection point means nothing is advised, so Dispose has nothing to
                // release.
                if (m_ConnectionPoint != null)
                {
                    // The list is non-null here because Init and the cleanup paths set or clear it
                    // together with m_ConnectionPoint.
                    foreach (_IOPOSPOSPrinterEvents_SinkHelper Helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(Helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(
                        m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs even when nothing was advised.
            GC.SuppressFinalize(this);
        }

	}
}
