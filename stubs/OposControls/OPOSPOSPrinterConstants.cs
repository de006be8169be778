// Stand-in for the OPOS constants' POS printer enum (namespace POS.Devices): the members the
// drivers use, with the values of the OPOS standard.
namespace POS.Devices
{
    public enum OPOSPOSPrinterConstants
    {
        PTR_PM_PAGE_MODE = 1,
        PTR_PM_PRINT_SAVE = 2,
        PTR_PM_CANCEL = 4,
        PTR_BM_ASIS = -11,
        PTR_BM_LEFT = -1,
        PTR_BM_CENTER = -2,
        PTR_BM_RIGHT = -3
    }
}
