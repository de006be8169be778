/*
 * Checks that DevicesControler picks its printer, cash drawer and scale drivers by which flag
 * files or folders Stand puts on disk, and that the OPOS drawer and the SNBC printer work through
 * the files their output goes to. With nothing on disk the defaults are two printers, an OPOS
 * printer and drawer, and a TScale scale. Each Stand.OnDisk flag is disposed at the end of its
 * using, so the next assertion sees the defaults again.
 */
using System.Diagnostics;
using System.Threading;
using TalriFen;
using TalriFen.CashDrawers;
using TalriFen.Printers;
using TalriFen.Scales;
using Xunit;

namespace Tests.Devices
{
    /// <summary>
    /// The "Devices" collection turns off parallel runs, because these tests share flag files,
    /// output files and environment variables with the other device tests.
    /// </summary>
    [Collection("Devices")]
    public class DevicesControlerTests
    {
        public DevicesControlerTests()
        {
            // xUnit builds a new instance for every test, so output left by an earlier test is
            // cleared before each one.
            Stand.ClearPrinted();
        }

        [Fact]
        public void DriversFollowTheFilesOnDisk()
        {
            Assert.Equal(new[] { "printer1", "printer2" }, DevicesControler.GetPrinters());
            Assert.Equal(2, DevicesControler.GetCashDrawersTotal());
            Assert.IsType<NormelorPrinter>(DevicesControler.GetPrinter(1));
            Assert.IsType<NormelorCashDrawer>(DevicesControler.GetCashDrawer(2));
            Assert.Null(DevicesControler.GetPrinter(3));
            // The scale type is compared by name, as TScale is not referenced here.
            Assert.Equal("TScale", DevicesControler.GetScale(1).GetType().Name);
            // With the Bizerba folder present the scale becomes NormelorScale, and only for this
            // one statement.
            using (Stand.OnDisk(Stand.Bizerba))
                Assert.IsType<NormelorScale>(DevicesControler.GetScale(1));
            using (Stand.OnDisk(Stand.ScalesSdk))
                Assert.Equal("OnePlus1Scale", DevicesControler.GetScale(1).GetType().Name);
            // The SNBC driver file switches printer 1 to SNBCPrinter and leaves a single cash
            // drawer.
            using (Stand.OnDisk(Stand.Snbc))
            {
                Assert.IsType<SNBCPrinter>(DevicesControler.GetPrinter(1));
                Assert.Equal(new[] { "Cashdrawer1" }, DevicesControler.GetAllCashDrawers());
            }
        }

        [Fact]
        public void OposDrawerOpensAndClosesAgain()
        {
            CashDrawer drawer = DevicesControler.GetCashDrawer(1);
            Assert.Equal(0, drawer.Initialize());
            try
            {
                // Stand sets OPOS_DRAWER_OPEN_MS to 300, so the drawer reads as open just after
                // OpenDrawer and as closed again after the 500 ms sleep.
                Assert.False(drawer.DrawerOpened);
                Assert.Equal(0, drawer.OpenDrawer());
                Assert.True(drawer.DrawerOpened);
                Thread.Sleep(500);
                Assert.False(drawer.DrawerOpened);

                Stopwatch watch = Stopwatch.StartNew();
                Assert.Equal(0, drawer.OpenDrawerAndWaitForClose(1000, 2000, 100, 500));
                // The call must have blocked while the drawer was open, which lasts about 300 ms
                // here.
                Assert.True(watch.ElapsedMilliseconds >= 250);
                Assert.False(drawer.DrawerOpened);
            }
            finally
            {
                // Closing sits in finally so a failed assertion does not leave the drawer open for
                // the next test.
                Assert.Equal(0, drawer.Close());
            }
            // Once closed, the drawer refuses to open and returns a nonzero code.
            Assert.NotEqual(0, drawer.OpenDrawer());
        }

        [Fact]
        public void SnbcPrinterAndDrawerWorkThroughPosdll()
        {
            using (Stand.OnDisk(Stand.Snbc))
            {
                Printer printer = DevicesControler.GetPrinter(1);
                Assert.Equal(0, printer.Initialize());
                try
                {
                    Assert.Equal(1, printer.GetPrinterType());
                    Assert.Equal(0, printer.SetPaperWidth(58));
                    Assert.Equal(0, printer.PrintText("Hello SNBC", 40, 0, 0));
                    Assert.Equal(0, printer.FeedLine());
                    Assert.Equal(0, printer.CutPaper(0, 40));
                    // The drawer is opened through posdll, so its line lands in the same file as
                    // the printer's output.
                    Assert.Equal(0, DevicesControler.GetCashDrawer(1).OpenDrawer());
                    // The printed text, then an empty line from FeedLine, then the cut mark, then
                    // the drawer line, all in call order.
                    Assert.Equal("Hello SNBC\n\n-- cut --\n[drawer 0 opened]\n", Stand.Printed(Stand.PosdllPrinted));
                    Assert.NotEqual(0, printer.PrintImage("missing.bmp"));
                }
                finally
                {
                    Assert.Equal(0, printer.Close());
                }
                Assert.NotEqual(0, printer.PrintText("closed", 40, 0, 0));
            }
        }
    }
}
