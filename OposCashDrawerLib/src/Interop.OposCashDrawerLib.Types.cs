// The other half of the OposCashDrawerLib interop: the event interfaces and delegates that the sinks
// and providers beside it use, the service object's interfaces, the providers' Finalize, and the
// result-code enum the drivers compare with.
namespace OposCashDrawerLib
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// OPOS result codes; OPOS_SUCCESS is what every control call reports when it worked.
    /// </summary>
    public enum OposEvent
    {
        OPOS_SUCCESS = 0
    }

    [ComImport]
    [Guid("127E071B-DD40-4D6F-BC25-BAF4CA95FA69")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IBPOSCashDrawerSOEvents
    {
    }

    [ComVisible(false)]
    public interface _IBPOSCashDrawerSOEvents_Event
    {
    }

    [ComImport]
    [Guid("0A706361-D1CE-4EDA-9962-25A4AE585202")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable)]
    public interface _IOPOSCashDrawerEvents
    {
        [DispId(2)]
        void DirectIOEvent(int EventNumber, ref int pData, [MarshalAs(UnmanagedType.BStr)] ref string pString);
        [DispId(5)]
        void StatusUpdateEvent(int Data);
    }

    [ComVisible(false)]
    public delegate void _IOPOSCashDrawerEvents_DirectIOEventEventHandler(int EventNumber, ref int pData, ref string pString);

    [ComVisible(false)]
    public delegate void _IOPOSCashDrawerEvents_StatusUpdateEventEventHandler(int Data);

    /// <summary>
    /// The add and remove methods are plain methods, as the provider implements them.
    /// </summary>
    [ComVisible(false)]
    public interface _IOPOSCashDrawerEvents_Event
    {
        void add_DirectIOEvent(_IOPOSCashDrawerEvents_DirectIOEventEventHandler eventHandler);
        void remove_DirectIOEvent(_IOPOSCashDrawerEvents_DirectIOEventEventHandler eventHandler);
        void add_StatusUpdateEvent(_IOPOSCashDrawerEvents_StatusUpdateEventEventHandler eventHandler);
        void remove_StatusUpdateEvent(_IOPOSCashDrawerEvents_StatusUpdateEventEventHandler eventHandler);
    }

    /// <summary>
    /// The drawer service object's methods, as TELLADEXCashDrawerSOClass implements them.
    /// </summary>
    public interface IBPOSCashDrawerSO
    {
        int COFreezeEvents(bool Freeze);
        int GetPropertyNumber(int PropIndex);
        void SetPropertyNumber(int PropIndex, int Number);
        string GetPropertyString(int PropIndex);
        void SetPropertyString(int PropIndex, string @string);
        int OpenService(string DeviceClass, string DeviceName, object pDispatch);
        int CheckHealth(int Level);
        int ClaimDevice(int Timeout);
        int CloseService();
        int DirectIO(int Command, ref int pData, ref string pString);
        int ReleaseDevice();
        int OpenDrawer();
        void WaitForDrawerClose(int BeepTimeout, int BeepFrequency, int BeepDuration, int BeepDelay);
        int ResetStatistics(string StatisticsBuffer);
        int RetrieveStatistics(ref string pStatisticsBuffer);
        int UpdateStatistics(string StatisticsBuffer);
        int CompareFirmwareVersion(string FirmwareFileName, out int pResult);
        int UpdateFirmware(string FirmwareFileName);
    }

    /// <summary>
    /// The interface of the service object's coclass, TELLADEXCashDrawerSOClass.
    /// </summary>
    public interface TELLADEXCashDrawerSO : IBPOSCashDrawerSO, _IBPOSCashDrawerSOEvents_Event
    {
    }

    public interface IBIZ_ServiceUtilityFunctions
    {
    }

    internal sealed partial class _IBPOSCashDrawerSOEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point. Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_IBPOSCashDrawerSOEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }

    internal sealed partial class _IOPOSCashDrawerEvents_EventProvider
    {
        /// <summary>
        /// Unadvises every sink still connected and releases the connection point. Dispose calls it.
        /// </summary>
        public void Finalize()
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    return;
                }
                foreach (_IOPOSCashDrawerEvents_SinkHelper sink in m_aEventSinkHelpers)
                {
                    m_ConnectionPoint.Unadvise(sink.m_dwCookie);
                }
                Marshal.ReleaseComObject(m_ConnectionPoint);
                m_ConnectionPoint = null;
                m_aEventSinkHelpers = null;
            }
        }
    }
}
