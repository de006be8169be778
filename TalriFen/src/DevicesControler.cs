/*
 * Picks the concrete scale, printer and cash-drawer implementations by probing the file system,
 * then hands out their names, counts and instances through static methods. Printers and cash
 * drawers follow one probe: if either SNBC driver file exists, the SNBC classes are used,
 * otherwise the Normelor ones. Scales follow GetScaleType, which checks for the vendor install
 * folders and then for a DLL. Each probe runs again on every call and nothing is cached here, so
 * results change if those files appear or vanish. The device objects themselves come from the
 * vendor classes' own factory methods.
 */
using System.Collections.Generic;
using System.IO;
using TalriFen.Scales;
using TalriFen.Printers;
using TalriFen.CashDrawers;

namespace TalriFen
{
    public class DevicesControler
    {
        const string NORMELOR_DIR1 = @"C:\Program Files\Bizerba";
        const string NORMELOR_DIR2 = @"C:\Program Files (x86)\Bizerba";
        const string SNBC_PRINTER_FLAG_64 = @"C:\Windows\System32\spool\drivers\x64\3\BTPS80.GPD";
        const string SNBC_PRINTER_FLAG_32 = @"C:\Windows\System32\spool\drivers\w32x86\3\BTPS80XP.GPD";
        const string ONE_PLUS_ONE_DLL = @"ScalesSDK.dll";

        private enum ScaleType
        {
            NORMELOR,
            ONE_PLUS_ONE,
            TSCALE
        };

        /// <summary>
        /// A vendor install folder selects NORMELOR. Otherwise ScalesSDK.dll in the working
        /// directory selects ONE_PLUS_ONE, and anything else falls back to TSCALE.
        /// </summary>
        private static ScaleType GetScaleType()
        {
            // The NORMELOR default survives only when a vendor folder exists; otherwise the next
            // line replaces it.
            ScaleType type = ScaleType.NORMELOR;
            
            bool directoryHasNORMELORFlag = Directory.Exists(NORMELOR_DIR1) || Directory.Exists(NORMELOR_DIR2);
            type = !directoryHasNORMELORFlag ? (File.Exists(ONE_PLUS_ONE_DLL)?ScaleType.ONE_PLUS_ONE:ScaleType.TSCALE) : type;

            return type;
        }

        private static bool IsSNBCPrinter()
        {
            // Either the 64-bit or the 32-bit spooler driver file is enough, and only file
            // existence is checked.
            bool hasSNBCFlag = File.Exists(SNBC_PRINTER_FLAG_64) || File.Exists(SNBC_PRINTER_FLAG_32);       
            return hasSNBCFlag;
        }

        public static Printer GetPrinter(int printerNo)
        {
            Printer output = null;
            // Only numbers 1 and 2 are accepted; anything else, including 0 or negatives, returns
            // null before any probing.
            if(printerNo>0 && printerNo<3)
            {
                Printer printer = !IsSNBCPrinter()?NormelorPrinter.GetPrinter(printerNo):SNBCPrinter.GetPrinter(printerNo);
                output = printer;
            }
            return output;
        }

        public static Printer GetScalePrinter(int printerNo)
        {
            return GetPrinter(printerNo);
        }

        /// <summary>
        /// Counts the names from GetPrinters, so the total reflects the probed vendor's list, not
        /// any opened device.
        /// </summary>
        public static int GetScalePrintersTotal()
        {
            return GetPrinters().Count;
        }

        public static List<string> GetPrinters()
        {
            List<string> printers = new List<string>();
            return !IsSNBCPrinter()? NormelorPrinter.GetPrinters(): SNBCPrinter.GetPrinters();
        }

        public static List<string> GetPrinterModes()
        {
            List<string> printers = new List<string>();
            // When the SNBC files are present this returns null rather than an empty list, so
            // callers must check for null.
            return !IsSNBCPrinter() ? NormelorPrinter.GetPrinterModes() : null;
        }

        public static int GetCashDrawersTotal()
        {
            return GetAllCashDrawers().Count;
        }

        public static List<string> GetAllCashDrawers()
        {
            List<string> drawers = new List<string>();
            return !IsSNBCPrinter()?NormelorCashDrawer.GetAllCashDrawers():SNBCCashDrawer.GetAllCashDrawers();
        }

        public static CashDrawer GetCashDrawer(int devNo)
        {
            CashDrawer cashDrawer = null;
            // Uses the same 1-to-2 range rule as GetPrinter, with the drawer vendor chosen by the
            // printer-driver probe.
            if (devNo>0 && devNo<3)
            {
                CashDrawer drawer = !IsSNBCPrinter()?NormelorCashDrawer.GetCashDrawer(devNo):SNBCCashDrawer.GetCashdarwer(devNo);
                cashDrawer = drawer;
            }
            return cashDrawer;
        }

        public static int GetScalesTotal()
        {
            return GetAllScales().Count;
        }

        public static List<string> GetAllScales()
        {
            List<string> scales = new List<string>();
            ScaleType type = GetScaleType();
            switch (type)
            {
                case ScaleType.NORMELOR:
                    scales = Scales.NormelorScale.GetAllScales();
                    break;
                case ScaleType.ONE_PLUS_ONE:
                    scales = Scales.OnePlus1Scale.GetAllScales();
                    break;
                case ScaleType.TSCALE:
                    scales = Scales.TScale.GetAllScales();
                    break;
                default:
                    break;
            }
            return scales;
        }

        /// <summary>
        /// There is no range check here: devNo goes straight to the vendor factory, and
        /// NormelorScale.GetScale ignores it and returns its single instance.
        /// </summary>
        public static Scale GetScale(int devNo)
        {
            Scale scale = null;
            ScaleType type = GetScaleType();
            switch (type)
            {
                case ScaleType.NORMELOR:
                    scale = Scales.NormelorScale.GetScale(devNo);
                    break;
                case ScaleType.ONE_PLUS_ONE:
                    scale = Scales.OnePlus1Scale.GetScale(devNo);
                    break;
                case ScaleType.TSCALE:
                    scale = Scales.TScale.GetScale(devNo);
                    break;
                default:
                    break;
            }        
            return scale;
        }
        public DevicesControler()
        {
        }
    }
}
