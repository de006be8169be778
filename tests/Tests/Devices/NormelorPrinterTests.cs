/*
 * Exercises NormelorPrinter, the OPOS printer that DevicesControler returns for printer 1 when no
 * SNBC file is on disk, by reading what it writes to the file that Stand puts in
 * OPOS_PRINTER_FILE. The constructor gives every test a freshly initialized printer with empty
 * output, and Dispose closes it after the test. The tests cover plain text, a buffered receipt,
 * images, cutting and setup calls, and price labels drawn from an XML layout file.
 */
using System;
using System.IO;
using TalriFen;
using TalriFen.NORMELOR;
using TalriFen.Printers;
using Xunit;

namespace Tests.Devices
{
    [Collection("Devices")]
    public class NormelorPrinterTests : IDisposable
    {
        private readonly NormelorPrinter _printer;

        public NormelorPrinterTests()
        {
            Stand.ClearPrinted();
            // The cast fails if a flag left on disk made DevicesControler pick another driver.
            _printer = (NormelorPrinter)DevicesControler.GetPrinter(1);
            Assert.Equal(0, _printer.Initialize());
        }

        public void Dispose()
        {
            // The result is not asserted, so a test that has already closed the printer still
            // tears down without an assertion failing.
            _printer.Close();
        }

        private static string Printed
        {
            get { return Stand.Printed(Stand.OposPrinted); }
        }

        [Fact]
        public void PrintsALineOfTextAndNothingWhenClosed()
        {
            Assert.Equal(0, _printer.PrintText("Hello", 40, 0, 0));
            Assert.Equal("Hello\n", Printed);
            Assert.Equal(0, _printer.Close());
            Assert.NotEqual(0, _printer.PrintText("closed", 40, 0, 0));
            // A print refused on a closed printer adds nothing to the output.
            Assert.Equal("Hello\n", Printed);
        }

        [Fact]
        public void PrintsTheBufferedReceiptAndEmptiesTheBuffer()
        {
            _printer.PrePrintText("Line 1", 40);
            _printer.PrePrintText("Line 2", 40);
            Assert.Equal(0, _printer.BeginPrint());
            // PrePrintText only buffers. BeginPrint prints both lines and then one empty line, and
            // leaves the buffer empty.
            Assert.Equal("Line 1\nLine 2\n\n", Printed);
            Assert.Equal("", _printer.GetPrePrinterBuffer());
        }

        [Fact]
        public void PrintsAnImageFromAFile()
        {
            string image = Path.Combine(Stand.Dir, "logo.bmp");
            // Only the file's existence and name matter, because the output line shows the file
            // name and alignment but no image content.
            File.WriteAllBytes(image, new byte[] { 0x42, 0x4D });
            Assert.Equal(0, _printer.PrintImage(image));
            Assert.Equal("[bitmap logo.bmp right]\n", Printed);
            // A missing file gives a nonzero code rather than an exception.
            Assert.NotEqual(0, _printer.PrintImage(Path.Combine(Stand.Dir, "missing.bmp")));
        }

        [Fact]
        public void CutsFeedsAndSetsThePrinterUp()
        {
            Assert.Equal(0, _printer.CutPaper(0, 90));
            Assert.Equal(0, _printer.FeedLine());
            // CutPaper writes the cut mark and FeedLine writes one empty line.
            Assert.Equal("-- cut --\n\n", Printed);
            Assert.Equal(0, _printer.SetPrinterMode(2));
            // GetPrinterType reports the mode last set through SetPrinterMode.
            Assert.Equal(2, _printer.GetPrinterType());
            Assert.Equal(0, _printer.SetPrinterMode(1));
            Assert.Equal(1, _printer.GetPrinterType());
            Assert.Equal(0, _printer.SetPaperType((int)NormelorPrinter.PaperType.LABEL));
            Assert.Equal(0, _printer.SetPaperWidth(58));
            // A width of 58 is accepted and a width of 100 is refused.
            Assert.NotEqual(0, _printer.SetPaperWidth(100));
            Assert.Equal(0, _printer.SetLabelOffset(3));
            Assert.Equal(0, _printer.CheckHealth());
        }

        /// <summary>
        /// Writes a layout with eight field ids. Its expected output follows the layout's order,
        /// field 5 prints nothing for this product, and field 31 prints two barcodes.
        /// </summary>
        private string Layout()
        {
            string layout = Path.Combine(Stand.Dir, "price.xml");
            File.WriteAllText(layout, "<label><field id=\"73\"/><field id=\"1\"/><field id=\"5\"/><field id=\"7\"/>"
                + "<field id=\"21\"/><field id=\"11\"/><field id=\"31\"/><field id=\"61\"/></label>");
            return layout;
        }

        [Fact]
        public void PrintsAPriceLabelFromABldLayout()
        {
            Assert.NotEqual(0, _printer.SetLabelLayout(Path.Combine(Stand.Dir, "missing.xml")));
            Assert.Equal(0, _printer.SetLabelLayout(Layout()));
            // A weight of 0.5 at a unit price of 2.5 per 100 g gives field 7 as 0.5 kg = 500 g, 5
            // × 2.5 = 12.5.
            Product product = new Product("4711", "Apples", "2001234567890", "", -10, -10, -10, 0.5, -10, -10,
                new UnitPriceUnit(100, "g", 2.5, true));
            // The first text field's content is printed as field 61.
            product.TxtFields[0].Content = "Fresh";
            _printer.PrintLabel(product);
            // The expected numbers are formatted with N3 and N2 in the current culture, matching
            // the printer's own formatting, so the test does not depend on the decimal separator.
            Assert.Equal("field 73: Apples\nfield 1: " + 0.5.ToString("N3") + "\nfield 7: " + 12.5.ToString("N2")
                + "\nfield 21: " + 2.5.ToString("N2") + "/100g\nfield 11: 4711\nfield 31: [barcode Welcome to XYZ]\n"
                + "field 31: [barcode 2001234567890]\nfield 61: Fresh\n-- end of page --\n", Printed);
        }

        [Fact]
        public void LabelLeavesAnUnsetPriceOutAndPrintsAUnitPriceSetLater()
        {
            Assert.Equal(0, _printer.SetLabelLayout(Layout()));
            // A default Product has no price set, so fields 7 and 21 are left out of the label.
            Product product = new Product();
            _printer.PrintLabel(product);
            Assert.DoesNotContain("field 7:", Printed);
            Assert.DoesNotContain("field 21:", Printed);

            // The output is cleared so the checks below see only the second label.
            Stand.ClearPrinted();
            product.UnitPriceUnit.UnitPrice = 2.5;
            product.Weight = 0.5;
            _printer.PrintLabel(product);
            Assert.Contains("field 7: " + 12.5.ToString("N2") + "\n", Printed);
            // The default unit is shown as "/100g", so 2.5 per 100 g at 0.5 kg again gives 12.5.
            Assert.Contains("field 21: " + 2.5.ToString("N2") + "/100g\n", Printed);
        }
    }
}
