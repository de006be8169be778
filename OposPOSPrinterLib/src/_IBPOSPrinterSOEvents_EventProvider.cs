/*
 * Keeps a COM object cast as a connection point container. Init asks that container for the
 * connection point of one event interface, named by a fixed GUID, and starts an empty list for
 * sink helpers. Dispose only suppresses finalization and releases nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;

namespace OposPOSPrinterLib
{

    internal sealed partial class _IBPOSPrinterSOEvents_EventProvider : IDisposable
	{

        // Init method finds the connection point in the container
        private void Init()
        {
            IConnectionPoint pCP = null;
            Guid gInterfaceId = new Guid(0xef807082, 0x17f6, 0x4bc2, 0xa0, 0xb7, 0xa8, 0x07, 0xf4, 0x69, 0xc7, 0xec);
            m_ConnectionPointContainer.FindConnectionPoint(
                ref gInterfaceId, out pCP);
            m_ConnectionPoint = (IConnectionPoint)pCP;
            m_aEventSinkHelpers = new ArrayList();
        }

        public _IBPOSPrinterSOEvents_EventProvider(Object ConnectionPointContainer)
        {
            // The cast throws InvalidCastException at construction if the object is not a
            // connection point container.
            m_ConnectionPointContainer = (IConnectionPointContainer)ConnectionPointContainer;
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

    }
}
