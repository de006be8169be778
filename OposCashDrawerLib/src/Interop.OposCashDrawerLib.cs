/*
 * Wraps a COM component for .NET callers. Two sink classes receive COM events and pass each one to
 * a delegate field. The third class is a COM-imported type whose extern methods the runtime
 * forwards to the underlying COM object. Sinks start with a zero cookie and null delegates, so
 * incoming events are dropped until handlers are assigned.
 */
namespace OposCashDrawerLib {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///_IBPOSCashDrawerSOEvents_SinkHelper
    ///</summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IBPOSCashDrawerSOEvents_SinkHelper : _IBPOSCashDrawerSOEvents {
        /// <summary>
        /// Set to zero by the constructor and public, so other code can store and read it; nothing
        /// in this class reads it.
        /// </summary>
        public int m_dwCookie;
        internal _IBPOSCashDrawerSOEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
    
    /// <summary>
    ///_IOPOSCashDrawerEvents_SinkHelper
    ///</summary>
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    public sealed class _IOPOSCashDrawerEvents_SinkHelper : _IOPOSCashDrawerEvents {
        /// <summary>
        /// A null field means that event is not handled; the forwarding methods below check for
        /// this before each call.
        /// </summary>
        public _IOPOSCashDrawerEvents_DirectIOEventEventHandler m_DirectIOEventDelegate;
        public _IOPOSCashDrawerEvents_StatusUpdateEventEventHandler m_StatusUpdateEventDelegate;
        public int m_dwCookie;
        /// <summary>
        /// Because b and c are passed by reference, any change the handler makes to them flows back
        /// to the caller of this sink method.
        /// </summary>
        public void DirectIOEvent(int a, ref int b, ref string c) {
            // Without this check, an event arriving with no handler attached would throw a
            // NullReferenceException instead of being ignored.
            if ((this.m_DirectIOEventDelegate != null)) {
                this.m_DirectIOEventDelegate(a, ref b, ref c);
            }
        }
        /// <summary>
        /// Forwards the single integer argument to the handler unchanged, or does nothing when no
        /// handler is set.
        /// </summary>
        public void StatusUpdateEvent(int a) {
            if ((this.m_StatusUpdateEventDelegate != null)) {
                this.m_StatusUpdateEventDelegate(a);
            }
        }
        /// <summary>
        /// The constructor is internal, so only this assembly can create sinks; clearing both
        /// delegates makes every event a no-op until a handler is assigned.
        /// </summary>
        internal _IOPOSCashDrawerEvents_SinkHelper() {
            m_dwCookie = 0;
            m_DirectIOEventDelegate = null;
            m_StatusUpdateEventDelegate = null;
        }
    }
    
    /// <summary>
    ///TELLADEXCashDrawerSOClass
    ///</summary>
    [ComImportAttribute()]
    [GuidAttribute("BF6888AE-BA7E-4FD3-B454-C85ABBFDCAC8")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [TypeLibTypeAttribute(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfacesAttribute("OposCashDrawerLib._IBPOSCashDrawerSOEvents\0\0")]
    public class TELLADEXCashDrawerSOClass : IBPOSCashDrawerSO, TELLADEXCashDrawerSO, _IBPOSCashDrawerSOEvents_Event, IBIZ_ServiceUtilityFunctions {
        /// <summary>
        /// These methods have no managed body; the runtime forwards each call to the COM object.
        /// The DispId gives each member's dispatch identifier for late-bound callers. Most methods
        /// return an int produced by the COM side, which this code passes back without checking.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(1)]
        public virtual extern int COFreezeEvents([In()] bool Freeze);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(2)]
        public virtual extern int GetPropertyNumber([In()] int PropIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(3)]
        public virtual extern void SetPropertyNumber([In()] int PropIndex, [In()] int Number);
        /// <summary>
        /// The returned BSTR is marshalled into a managed string.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(4)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetPropertyString([In()] int PropIndex);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(5)]
        public virtual extern void SetPropertyString([In()] int PropIndex, [In()] [MarshalAs(UnmanagedType.BStr)] string @string);
        /// <summary>
        /// pDispatch is marshalled as an IDispatch pointer, so the object passed must be usable
        /// through late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(6)]
        public virtual extern int OpenService([In()] [MarshalAs(UnmanagedType.BStr)] string DeviceClass, [In()] [MarshalAs(UnmanagedType.BStr)] string DeviceName, [In()] [MarshalAs(UnmanagedType.IDispatch)] object pDispatch);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(7)]
        public virtual extern int CheckHealth([In()] int Level);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(8)]
        public virtual extern int ClaimDevice([In()] int Timeout);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(9)]
        public virtual extern int CloseService();
        /// <summary>
        /// pData and pString are in/out, so values set by the COM side replace the caller's
        /// variables when the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(10)]
        public virtual extern int DirectIO([In()] int Command, [In()] [Out()] ref int pData, [In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string pString);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(11)]
        public virtual extern int ReleaseDevice();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(12)]
        public virtual extern int OpenDrawer();
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(13)]
        public virtual extern void WaitForDrawerClose([In()] int BeepTimeout, [In()] int BeepFrequency, [In()] int BeepDuration, [In()] int BeepDelay);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(19)]
        public virtual extern int ResetStatistics([In()] [MarshalAs(UnmanagedType.BStr)] string StatisticsBuffer);
        /// <summary>
        /// The buffer is sent in and replaced on return with whatever the COM side writes into it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(20)]
        public virtual extern int RetrieveStatistics([In()] [Out()] [MarshalAs(UnmanagedType.BStr)] ref string pStatisticsBuffer);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(21)]
        public virtual extern int UpdateStatistics([In()] [MarshalAs(UnmanagedType.BStr)] string StatisticsBuffer);
        /// <summary>
        /// pResult is out-only, so its prior value is not sent; it receives the comparison result
        /// the COM side sets.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(22)]
        public virtual extern int CompareFirmwareVersion([In()] [MarshalAs(UnmanagedType.BStr)] string FirmwareFileName, out int pResult);
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispIdAttribute(23)]
        public virtual extern int UpdateFirmware([In()] [MarshalAs(UnmanagedType.BStr)] string FirmwareFileName);
    }
}
