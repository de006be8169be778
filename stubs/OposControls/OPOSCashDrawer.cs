// Stand-in for the OPOS cash drawer control object (OposCashDrawerLib's OPOSCashDrawer and its
// coclass). The drawer opens on OpenDrawer and closes again by itself after OPOS_DRAWER_OPEN_MS
// milliseconds (1000 when the variable is unset), as if someone pushed it shut.
using System;
using System.Runtime.InteropServices;
using System.Threading;
using OposControls;

namespace OposCashDrawerLib
{
    /// <summary>
    /// The CoClass attribute lets the drivers write new OPOSCashDrawer(). The Guid is made up here:
    /// the real one is not in the repository.
    /// </summary>
    [ComImport]
    [Guid("6E0B1C52-3F27-4C58-9A61-0D2B4F7E9C13")]
    [CoClass(typeof(OPOSCashDrawerClass))]
    public interface OPOSCashDrawer
    {
        int Open(string DeviceName);
        int ClaimDevice(int Timeout);
        bool DeviceEnabled { get; set; }
        bool DrawerOpened { get; }
        int OpenDrawer();
        int WaitForDrawerClose(int BeepTimeout, int BeepFrequency, int BeepDuration, int BeepDelay);
        int ReleaseDevice();
        int Close();
        int ResultCode { get; }
        int ResultCodeExtended { get; }
    }

    public class OPOSCashDrawerClass : OposControl, OPOSCashDrawer
    {
        private DateTime _closesAt = DateTime.MinValue;

        public bool DrawerOpened
        {
            get { return DateTime.Now < _closesAt; }
        }

        public int OpenDrawer()
        {
            if (!Ready())
            {
                return ResultCode;
            }
            int openMs;
            if (!int.TryParse(Environment.GetEnvironmentVariable("OPOS_DRAWER_OPEN_MS"), out openMs))
            {
                openMs = 1000;
            }
            _closesAt = DateTime.Now.AddMilliseconds(openMs);
            return Result(OPOS_SUCCESS);
        }

        /// <summary>Blocks until the drawer is closed; the beep arguments only shape the beeping.</summary>
        public int WaitForDrawerClose(int BeepTimeout, int BeepFrequency, int BeepDuration, int BeepDelay)
        {
            if (!Ready())
            {
                return ResultCode;
            }
            while (DrawerOpened)
            {
                Thread.Sleep(10);
            }
            return Result(OPOS_SUCCESS);
        }
    }
}
