// The other half of the OposPOSPrinterLib interop: the printer's event interface, its delegates and
// sink helper, and the providers' fields.
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace OposPOSPrinterLib
{
    /// <summary>
    /// Dispatch-only event interface: the control calls each method through IDispatch by DispId, so
    /// the numbers 2 to 5, not the method names, must match its events.
    /// </summary>
    [ComImport]
    [Guid("D8E27C1C-FE46-4A66-9743-4B64EEB91DD4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IOPOSPOSPrinterEvents
    {
        /// <summary>
        /// pData and pString are passed by reference, so a value a handler writes is returned to
        /// the control.
        /// </summary>
        [DispId(2)]
        void DirectIOEvent(int EventNumber, ref int pData, [MarshalAs(UnmanagedType.BStr)] ref string pString);
        /// <summary>
        /// pErrorResponse is by reference; whatever the handler leaves in it is what the control
        /// receives back.
        /// </summary>
        [DispId(3)]
        void ErrorEvent(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse);
        [DispId(4)]
        void OutputCompleteEvent(int OutputID);
        [DispId(5)]
        void StatusUpdateEvent(int Data);
    }

    /// <summary>
    /// Each delegate repeats its interface method's parameters, ref ones included, so the sink
    /// forwards arguments unchanged; ComVisible(false) keeps the delegates out of COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IOPOSPOSPrinterEvents_DirectIOEventEventHandler(int EventNumber, ref int pData, ref string pString);

    [ComVisible(false)]
    public delegate void _IOPOSPOSPrinterEvents_ErrorEventEventHandler(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse);

    [ComVisible(false)]
    public delegate void _IOPOSPOSPrinterEvents_OutputCompleteEventEventHandler(int OutputID);

    [ComVisible(false)]
    public delegate void _IOPOSPOSPrinterEvents_StatusUpdateEventEventHandler(int Data);

    /// <summary>
    /// One sink per subscription: the provider sets one delegate, and the control's events reach it
    /// through this object. An event whose delegate is null is dropped.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IOPOSPOSPrinterEvents_SinkHelper : _IOPOSPOSPrinterEvents
    {
        /// <summary>
        /// Set to 0 in the constructor; nothing in this class reads or changes it afterwards.
        /// </summary>
        public int m_dwCookie;
        public _IOPOSPOSPrinterEvents_DirectIOEventEventHandler m_DirectIOEventDelegate;
        public _IOPOSPOSPrinterEvents_ErrorEventEventHandler m_ErrorEventDelegate;
        public _IOPOSPOSPrinterEvents_OutputCompleteEventEventHandler m_OutputCompleteEventDelegate;
        public _IOPOSPOSPrinterEvents_StatusUpdateEventEventHandler m_StatusUpdateEventDelegate;

        /// <summary>
        /// Only the cookie is set; all four delegates start null, so every event is dropped until
        /// one is assigned.
        /// </summary>
        public _IOPOSPOSPrinterEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }

        public void DirectIOEvent(int EventNumber, ref int pData, ref string pString)
        {
            if (m_DirectIOEventDelegate != null)
            {
                m_DirectIOEventDelegate(EventNumber, ref pData, ref pString);
            }
        }

        public void ErrorEvent(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse)
        {
            if (m_ErrorEventDelegate != null)
            {
                m_ErrorEventDelegate(ResultCode, ResultCodeExtended, ErrorLocus, ref pErrorResponse);
            }
        }

        public void OutputCompleteEvent(int OutputID)
        {
            if (m_OutputCompleteEventDelegate != null)
            {
                m_OutputCompleteEventDelegate(OutputID);
            }
        }

        public void StatusUpdateEvent(int Data)
        {
            if (m_StatusUpdateEventDelegate != null)
            {
                m_StatusUpdateEventDelegate(Data);
            }
        }
    }

    internal sealed partial class _IOPOSPOSPrinterEvents_EventProvider
    {
        /// <summary>
        /// Standard COM connection-point types: a container hands out the point for an event
        /// interface, and the point's Advise and Unadvise add and remove sinks.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Untyped list, so items read from it need a cast.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
    }

    internal sealed partial class _IBPOSPrinterSOEvents_EventProvider
    {
        /// <summary>
        /// Same three fields as the provider above, declared for the _IBPOSPrinterSOEvents
        /// provider.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        private IConnectionPoint m_ConnectionPoint;
        private ArrayList m_aEventSinkHelpers;
    }
}
