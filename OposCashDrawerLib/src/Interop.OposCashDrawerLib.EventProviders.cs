/*
 * Subscribes .NET delegates to the cash drawer COM object's events through the standard COM
 * connection-point mechanism. The constructor only stores the event source as an
 * IConnectionPointContainer. The first add call runs Init, which finds the connection point for
 * one event interface. Each add then advises a new sink helper and records its cookie and delegate
 * in a shared list. The matching remove unadvises that sink, and removing the last sink releases
 * the connection point so the next add starts again from Init.
 */
using System;

namespace OposCashDrawerLib
{
    internal sealed partial class _IBPOSCashDrawerSOEvents_EventProvider
        : _IBPOSCashDrawerSOEvents_Event, IDisposable
    {
        #region _IBPOSCashDrawerSOEvents_EventProvider

        /// <summary>
        /// Set once by the constructor; Init queries it each time the connection point has to be
        /// found again.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink helper per subscription, each holding its own cookie and a single delegate; it
        /// is created by Init and set back to null when the last subscription is removed.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null until the first add, and again after the last remove; the add methods test it to
        /// decide whether Init must run.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The GUID built from these bytes identifies the event interface asked for from the
            // container.
            System.Guid tmpGuid = new Guid(new byte[] { 0x1b, 0x7, 0x7e, 0x12, 0x40, 0xdd, 0x6f, 0x4d, 0xbc, 0x25, 0xba, 0xf4, 0xca, 0x95, 0xfa, 0x69 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            // Each Init creates a fresh list, so a provider reconnected after its last removal
            // starts with no sinks.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        public _IBPOSCashDrawerSOEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if the object is not a connection-point
            // container; no connection is made until an event handler is added.
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }


        public void Dispose()
        {
            // Runs the cleanup once here, and SuppressFinalize keeps the garbage collector from
            // running the finalizer again later.
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

    internal sealed partial class _IOPOSCashDrawerEvents_EventProvider
        : _IOPOSCashDrawerEvents_Event, IDisposable
    {
        #region _IOPOSCashDrawerEvents_EventProvider

        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        System.Collections.ArrayList m_aEventSinkHelpers;

        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint = null;

        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            System.Guid tmpGuid = new Guid(new byte[] { 0x61, 0x63, 0x70, 0xa, 0xce, 0xd1, 0xda, 0x4e, 0x99, 0x62, 0x25, 0xa4, 0xae, 0x58, 0x52, 0x2 });
            m_ConnectionPointContainer.FindConnectionPoint(ref tmpGuid, out tempConnectionPoint);
            m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tempConnectionPoint));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Each call advises a new sink, so adding the same handler twice creates two sinks with
        /// two cookies, and one remove later detaches only one of them.
        /// </summary>
        public void add_DirectIOEvent(_IOPOSCashDrawerEvents_DirectIOEventEventHandler eventHandler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _IOPOSCashDrawerEvents_SinkHelper eventSinkHelper = new _IOPOSCashDrawerEvents_SinkHelper();
                int eventCookie = 0;
                // The cookie returned by Advise is stored on the sink because Unadvise needs it to
                // detach exactly this subscription.
                m_ConnectionPoint.Advise(eventSinkHelper, out eventCookie);
                eventSinkHelper.m_dwCookie = eventCookie;
                eventSinkHelper.m_DirectIOEventDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        /// <summary>
        /// Searches the list in order for the first sink whose delegate equals the handler; an
        /// unknown handler, or no subscriptions at all, leaves everything unchanged.
        /// </summary>
        public void remove_DirectIOEvent(_IOPOSCashDrawerEvents_DirectIOEventEventHandler eventHandler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numEventSinkHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numEventSinkHelpers; i++)
                    {
                        _IOPOSCashDrawerEvents_SinkHelper eventSinkHelper = ((_IOPOSCashDrawerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if ((eventSinkHelper.m_DirectIOEventDelegate != null) && eventSinkHelper.m_DirectIOEventDelegate.Equals(eventHandler))
                        {
                            // The loop breaks right after RemoveAt, so the count read before the
                            // loop is never used against the shortened list.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            // The count was taken before the removal, so 1 means the list is now
                            // empty. For example, after two adds the first remove sees 2 and keeps
                            // the connection; the second sees 1 and releases it.
                            if (numEventSinkHelpers == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shares the connection point and list with DirectIOEvent, so removing the last handler of
        /// either kind releases the connection point for both.
        /// </summary>
        public void add_StatusUpdateEvent(_IOPOSCashDrawerEvents_StatusUpdateEventEventHandler eventHandler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                    Init();
                _IOPOSCashDrawerEvents_SinkHelper eventSinkHelper = new _IOPOSCashDrawerEvents_SinkHelper();
                int eventCookie = 0;
                m_ConnectionPoint.Advise(eventSinkHelper, out eventCookie);
                eventSinkHelper.m_dwCookie = eventCookie;
                eventSinkHelper.m_StatusUpdateEventDelegate = eventHandler;
                m_aEventSinkHelpers.Add(eventSinkHelper);
            }
        }

        public void remove_StatusUpdateEvent(_IOPOSCashDrawerEvents_StatusUpdateEventEventHandler eventHandler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int numEventSinkHelpers = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < numEventSinkHelpers; i++)
                    {
                        _IOPOSCashDrawerEvents_SinkHelper eventSinkHelper = ((_IOPOSCashDrawerEvents_SinkHelper)(m_aEventSinkHelpers[i]));
                        if ((eventSinkHelper.m_StatusUpdateEventDelegate != null) && eventSinkHelper.m_StatusUpdateEventDelegate.Equals(eventHandler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
                            if (numEventSinkHelpers == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only casts and stores the container; FindConnectionPoint is not called until the first
        /// add.
        /// </summary>
        public _IOPOSCashDrawerEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }


        public void Dispose()
        {
            Finalize();
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }
}
