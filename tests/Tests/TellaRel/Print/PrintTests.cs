/*
 * Drives the point-of-sale print paths end to end and checks what each printer receives. Each test
 * rewrites print settings through Set, writes or builds a print XML, then calls a PosPrint from
 * FactoryPrint inside Run. Run dismisses any modal message box and returns its texts, so an empty
 * list means the print reported no error. The output is then read back: raw ESC/POS bytes from
 * port files in Dir through Port, the scale printer's text file, or a PDF from the PDF print queue
 * through Pdf. The constructor gives each test a fresh Dir and default settings, and Dispose
 * removes the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CybeLix;
using PelmeRa_DAO;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.UpgradeService;
using VELTELIX.print;
using Xunit;
using ZXing;

namespace Tests.TellaRel.Print
{
    // Alone, after the parallel collections: the scale printer's stand-in and BufferList are shared.
    [CollectionDefinition("Printing", DisableParallelization = true)]
    public class PrintingCollection
    {
    }

    /// <summary>
    /// The screens' print calls (PickControl, DeliveryList, Sheet_SupplierDeliveryReceivingInfo) on
    /// the printer the settings choose: the raw printer's port file (stubs/kernel32port), the scale's
    /// printer (stubs/pos_ad_dll) and the driver printer (the CUPS queue PDF, see stubs/cups-pdf).
    /// </summary>
    [Collection("Printing")]
    public class PrintTests : IDisposable
    {
        /// <summary>
        /// A new GUID per run keeps the directory apart from other runs. The constructor deletes
        /// and recreates it, so every test starts with no port files and can assert that a port was
        /// never written.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "print-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string ScalePrinted = Path.Combine(Dir, "scale.txt");
        /// <summary>
        /// Pdf looks here for the file the PDF queue produces; Path.Combine throws if HOME is
        /// unset.
        /// </summary>
        static readonly string PdfDir = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");
        /// <summary>
        /// ValuationFlag "1" marks a weighed item, so PickQty 1.25 prints as "1.25KG", or as 2.5斤
        /// once Pick_Shijin is on; Eggs (flag "2") prints a count with its unit instead.
        /// </summary>
        static readonly PickBranchItem Tomato = new PickBranchItem { BranchId = "002", BranchName = "东湖店", ItemId = "100001", ItemName = "西红柿", Memo = "散装", ValuationFlag = "1", DeliveryFactor = 1, ItemUnitName = "公斤", PickQty = 1.25 };
        static readonly PickBranchItem Eggs = new PickBranchItem { BranchId = "003", BranchName = "西城店", ItemId = "200001", ItemName = "鲜鸡蛋30枚", Memo = "30枚", ValuationFlag = "2", DeliveryFactor = 1, ItemUnitName = "盒" };
        static readonly DeliveryWayItem East = new DeliveryWayItem { ID = "L1", Name = "东线" };
        readonly Terminal terminal;

        public PrintTests()
        {
            if (Directory.Exists(Dir))
            {
                Directory.Delete(Dir, true);
            }
            Directory.CreateDirectory(Dir);
            // These are set before Terminal.Start and before any print, so port output lands as
            // files in Dir named after the port, and scale output lands in scale.txt.
            Environment.SetEnvironmentVariable("PRINTER_PORT_DIR", Dir);
            Environment.SetEnvironmentVariable("POS_AD_PRINT_FILE", ScalePrinted);
            terminal = Terminal.Start();
            // Defaults: raw command printing of type 1 on LPT1 at 58 mm with the cut on, scale
            // type "0", and driver printers named PDF. Each test overrides only what it needs.
            Set("PrintType", "1", "Retail_WeighScale_Type", "0", "Retail_IsUsingCmdPrint", "1", "Retail_CmdPrint_Type", "1",
                "Retail_CmdPrint_Port", "LPT1", "Retail_CmdPrint_PrintWidth", "58", "Print_Cut", "1", "retailPrinter", "PDF", "SheetPrinter", "PDF");
            new AppStartUtil().LoadPosInfo();
        }

        public void Dispose()
        {
            terminal.Dispose();
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// Takes id/value pairs; an odd count throws IndexOutOfRangeException at i + 1.
        /// </summary>
        static void Set(params string[] idsAndValues)
        {
            for (int i = 0; i < idsAndValues.Length; i += 2)
            {
                BufferList.UpdateSessting(idsAndValues[i], idsAndValues[i + 1], true, "", "", "");
            }
        }

        /// <summary>Runs a print, closing the message boxes it shows; returns their texts.</summary>
        static List<string> Run(Action print)
        {
            var texts = new List<string>();
            // A Forms timer ticks only while messages are pumped, which happens inside the modal
            // loop of a box that print() blocks on.
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // Takes the newest modal form, records its first Label's text, and closes it
                    // with OK so print() can go on. A print that shows no box leaves the list
                    // empty.
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    if (box == null)
                    {
                        return;
                    }
                    texts.Add(box.Controls.OfType<Label>().First().Text);
                    box.DialogResult = DialogResult.OK;
                };
                timer.Start();
                print();
            }
            return texts;
        }

        /// <summary>
        /// The ESC/POS bytes sent to a port, one entry a printed line; a raster image as
        /// "[image WxH]" (into images), the cut as "[cut]", the time line without its time.
        /// </summary>
        static List<string> Port(string port, List<Bitmap> images = null)
        {
            // The port file keeps everything written during the test, so callers skip earlier
            // prints by line count.
            byte[] b = File.ReadAllBytes(Path.Combine(Dir, port));
            var lines = new List<string>();
            var text = new List<byte>();
            for (int i = 0; i < b.Length;)
            {
                // ESC 3 (line spacing) opens an image block: 3 bytes, then bands of ESC * m nL nH,
                // 3·w column bytes and one more byte, a stride of 6 + 3·w.
                if (b[i] == 0x1B && b[i + 1] == 0x33)
                {
                    // The width comes from nL/nH of the first band at i+6 and i+7; every band is
                    // read with that width.
                    int w = b[i + 6] | b[i + 7] << 8, bands = 0;
                    // Counts consecutive ESC * bands to get the image height.
                    for (int j = i + 3; j < b.Length && b[j] == 0x1B && b[j + 1] == 0x2A; j += 6 + 3 * w)
                    {
                        bands++;
                    }
                    var image = new Bitmap(w, bands * 24);
                    for (int band = 0; band < bands; band++)
                    {
                        for (int x = 0; x < w; x++)
                        {
                            for (int k = 0; k < 24; k++)
                            {
                                // Each column is 3 bytes, or 24 dots top to bottom with bit 7
                                // first, and data starts at i+8 after the headers. Example: a
                                // 64x32 picture needs two bands, giving 64x48 with rows 32–47
                                // white.
                                image.SetPixel(x, band * 24 + k, (b[i + 8 + band * (6 + 3 * w) + 3 * x + k / 8] & 128 >> k % 8) != 0 ? Color.Black : Color.White);
                            }
                        }
                    }
                    images?.Add(image);
                    lines.Add("[image " + w + "x" + image.Height + "]");
                    i += 3 + bands * (6 + 3 * w);
                }
                else if (b[i] == 0x1D && b[i + 1] == 0x56)
                {
                    lines.Add("[cut]");
                    // A cut is GS V plus two more bytes, so four bytes are skipped.
                    i += 4;
                }
                else if (b[i] == '\n')
                {
                    // The time line is cut down to "时间:" so the expected lists don't depend on the
                    // clock. Bytes after the last newline never become a line.
                    lines.Add(Regex.Replace(Encoding.UTF8.GetString(text.ToArray()), "^时间:.*", "时间:"));
                    text.Clear();
                    i++;
                }
                else
                {
                    // Dropping CR makes CRLF and LF end a line the same way.
                    if (b[i] != '\r')
                    {
                        text.Add(b[i]);
                    }
                    i++;
                }
            }
            return lines;
        }

        static string Shell(string command)
        {
            // The command goes inside double quotes for sh -c, so callers quote paths with single
            // quotes. Only stdout is captured.
            var p = Process.Start(new ProcessStartInfo("sh", "-c \"" + command + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return output;
        }

        /// <summary>The text of the PDF that the driver printer made of the print, and its pictures.</summary>
        static string Pdf(Action print, List<Bitmap> images)
        {
            Directory.CreateDirectory(PdfDir);
            // This snapshot lets the new PDF be told apart from files already there.
            string[] before = Directory.GetFiles(PdfDir);
            Assert.Empty(Run(print));
            string pdf = null;
            // Polls every 100 ms, up to 300 times (about 30 s), until a new PDF exists and `lpstat
            // -o PDF` lists no pending jobs, so the file is complete. If none appears,
            // Assert.NotNull fails.
            for (int i = 0; i < 300 && (pdf == null || Shell("lpstat -o PDF") != ""); i++, Thread.Sleep(100))
            {
                pdf = Directory.GetFiles(PdfDir, "*.pdf").Except(before).FirstOrDefault();
            }
            Assert.NotNull(pdf);
            string prefix = Path.Combine(Dir, Path.GetFileNameWithoutExtension(pdf));
            // pdfimages writes prefix-NNN.png files into Dir; ordering them by name keeps the
            // order they were extracted in.
            Shell("pdfimages -png '" + pdf + "' '" + prefix + "'");
            foreach (string png in Directory.GetFiles(Dir, Path.GetFileName(prefix) + "-*.png").OrderBy(f => f))
            {
                images.Add(new Bitmap(png));
            }
            // -layout keeps the columns on one line, and "-" sends the text to stdout.
            string text = Shell("pdftotext -layout '" + pdf + "' -");
            File.Delete(pdf);
            return text;
        }

        static string Barcode(Bitmap image)
        {
            // TryHarder searches harder; the result is null when nothing decodes, so callers can
            // filter images that aren't barcodes.
            return new BarcodeReader { Options = { TryHarder = true } }.Decode(image)?.Text;
        }

        /// <summary>
        /// The same BMP bytes serve both as the base64 image row and as the template picture blob.
        /// </summary>
        static byte[] Bmp(Bitmap picture)
        {
            var stream = new MemoryStream();
            picture.Save(stream, ImageFormat.Bmp);
            return stream.ToArray();
        }

        /// <summary>PrintXml.xml with a text line, a blank line, a barcode, a 64x32 black picture and a last line.</summary>
        static Bitmap WriteEveryRow()
        {
            var picture = new Bitmap(64, 32);
            using (Graphics g = Graphics.FromImage(picture))
                g.Clear(Color.Black);
            var p = new PosPrint();
            // The row attribute picks the kind: none for text, "br", "barcode", or "image" with
            // base64 BMP content.
            new XElement("root", p.CreatNewNode("第一行", "8"), p.CreatNewNode("", "8", new XAttribute("row", "br")),
                p.CreatNewNode("PS0020001", "8", new XAttribute("row", "barcode")),
                p.CreatNewNode(Convert.ToBase64String(Bmp(picture)), "8", new XAttribute("row", "image")), p.CreatNewNode("末行", "8")).Save(p.PrintXmlName);
            return picture;
        }

        [Fact]
        public void AConfirmedPickPrintsItsLabelAndTheMultiPartAndOuterBoxLabelsPrint()
        {
            Assert.Empty(Run(() =>
            {
                // Each label is written and printed separately, so each one ends with its own cut.
                new PosPrint().WriteItemToXml(Tomato, Tomato.PickQty, East);
                FactoryPrint.GetPrintObj("").ExecPrint();
                new PosPrint().WriteItemToXml(Eggs, 3, 2, East);
                FactoryPrint.GetPrintObj("").ExecPrint();
                new PosPrint().WriteOuterBoxTextToXml(Tomato, "01", East);
                FactoryPrint.GetPrintObj("").ExecPrint();
            }));
            Assert.Equal(new[] {
                "机构:[002]东湖店", "路线:[L1]东线", "商品:[100001]西红柿(散装)", "分拣:1.25KG", "分拣员:[1001]张伟", "时间:", "[cut]",
                "机构:[003]西城店", "序号: 2", "路线:[L1]东线", "商品:[200001]鲜鸡蛋30枚(30枚)", "分拣:3盒", "分拣员:[1001]张伟", "时间:", "[cut]",
                "箱码:01", "机构:[002]东湖店", "路线:[L1]东线", "商品:[100001]西红柿(散装)", "分拣员:[1001]张伟", "时间:", "[cut]" },
                Port("LPT1"));

            // 市斤 doubles the weight of a weighed item only; a name wider than the label goes on two lines.
            Set("Pick_Shijin", "1");
            var longName = new PickBranchItem { BranchId = "005", BranchName = "北郊农贸市场生鲜水果加盟店", ItemId = "100001", ItemName = "西红柿", Memo = "", ValuationFlag = "1", DeliveryFactor = 1 };
            Assert.Empty(Run(() =>
            {
                new PosPrint().WriteItemToXml(longName, 1.25, new DeliveryWayItem());
                FactoryPrint.GetPrintObj("").ExecPrint();
                new PosPrint().WriteItemToXml(Eggs, 3, 1, East);
                FactoryPrint.GetPrintObj("").ExecPrint();
            }));
            // The first three labels left 7 + 8 + 7 = 22 lines in the file.
            List<string> printed = Port("LPT1").Skip(22).ToList();
            // At 58 mm the branch line breaks after nine characters of the name; an empty route
            // prints "---", an empty memo "()", and 1.25 kg doubles to 2.5斤.
            Assert.Equal(new[] { "机构:[005]北郊农贸市场生鲜水", "果加盟店", "路线: ---", "商品:[100001]西红柿()", "分拣:2.5斤" }, printed.Take(5));
            Assert.Contains("分拣:3盒", printed);
        }

        [Fact]
        public void ADeliverySheetPrintsOnTheSheetPrinterLaidOutForTheSheetPaper()
        {
            Set("Sheet_Print_Type", "1", "Sheet_CmdPrint_Type", "1", "Sheet_CmdPrint_Port", "COM3", "Sheet_CmdPrint_PrintWidth", "80");
            // Single asserts that branch 002 has exactly one delivery today.
            DeliveryEntity sheet = new SheetClient().GetDeliveryList(global::TellaRel.User.posStorageId, "002", DateTime.Today.ToString("yyyy-MM-dd"), "", "").Single();
            PosPrint printer = null;
            Assert.Empty(Run(() =>
            {
                new PosPrint() { IsSheetPrint = true }.WriteDeliveryToXml(sheet);
                printer = FactoryPrint.GetPrintObj("SheetPrint");
                printer.ExecSheetPrint();
            }));
            List<string> lines = Port("COM3");
            // The third line carries the print time, so only its date prefix is checked before it
            // is removed.
            Assert.StartsWith("打印时间：" + DateTime.Today.ToString("yyyy-MM-dd"), lines[2]);
            lines.RemoveAt(2);
            // Lines are 48 characters wide, and each item takes a name line and a
            // quantity/price/amount line. Totals: 12.5 + 8 + 20 = 40.5 and 52.5 + 68 + 390 =
            // 510.5.
            Assert.Equal(new[] {
                "                     配送单                     ", "收货机构：[002]东湖店", "    商品        数量        价格        金额    ",
                "1 西红柿                                        ", "                12.5        4.2         52.5    ",
                "2 红富士苹果                                    ", "                8.0         8.5         68.0    ",
                "3 鲜鸡蛋30枚                                    ", "                20.0        19.5       390.0    ",
                "总数量：40.5            总金额：510.5           ", "[cut]" }, lines);
            // Every sheet printer follows the sheet paper (80 mm: 48 characters), not the labels' 58 mm.
            foreach (string type in new[] { "1", "2", "3" })
            {
                Set("Sheet_Print_Type", type);
                Assert.Equal(48, FactoryPrint.GetPrintObj("SheetPrint").charWidth);
            }
        }

        [Fact]
        public void TheSupplierReceivingSheetPrintsOnTheDriverPrinter()
        {
            // With command printing off, the print goes to the driver printer, retailPrinter
            // "PDF".
            Set("Retail_IsUsingCmdPrint", "0");
            var lines = new List<SheetDetail> {
                new SheetDetail { ItemId = "100001", Barcode = "100001", ItemName = "西红柿", ItemQty = 12.5, ActualPrice = 4.2 },
                new SheetDetail { ItemId = "200001", Barcode = "6901234500011", ItemName = "鲜鸡蛋30枚", ItemQty = 20, ActualPrice = 19.5 } };
            string text = Pdf(() =>
            {
                PosPrint ppt = new PosPrint();
                ppt.WriteCommonSheet("采购收货单", "SQ0010001", "", "", lines);
                PosPrint pb = FactoryPrint.GetPrintObj("");
                pb.ExecPrint();
            }, new List<Bitmap>());
            // 12.5 + 20 = 32.5, and 12.5 × 4.2 + 20 × 19.5 = 52.5 + 390 = 442.50.
            foreach (string line in new[] { "采购收货单", "总部配送中心", "单据编号:SQ0010001", "操 作 人:张伟", "[100001]西红柿", "[6901234500011]鲜鸡蛋30枚", "合计数量: 32.5", "合计金额: 442.50" })
            {
                Assert.Contains(line, text);
            }
        }

        [Fact]
        public void TheRawPrinterPrintsEveryRowAndCutsWhenPrintCutSaysSo()
        {
            Bitmap picture = WriteEveryRow();
            var images = new List<Bitmap>();
            Assert.Empty(Run(() => FactoryPrint.GetPrintObj("").ExecPrint()));
            // The br row gives " " and ""; the barcode is a 400-dot raster of 7 bands (168 dots)
            // with its text centred in 32 characters; the 64x32 picture is padded to 64x48.
            Assert.Equal(new[] { "第一行", " ", "", "[image 400x168]", "           PS0020001            ", "[image 64x48]", "末行", "[cut]" }, Port("LPT1", images));
            Assert.Equal("PS0020001", Barcode(images[0]));
            // Row 31 is the picture's last row; row 32 is band padding.
            Assert.Equal(Color.Black.ToArgb(), images[1].GetPixel(63, 31).ToArgb());
            Assert.Equal(Color.White.ToArgb(), images[1].GetPixel(63, 32).ToArgb());

            // No cut without Print_Cut; the ticket template's top picture comes first.
            Set("Print_Cut", "0");
            // Adds a "Top" picture declared 96x24 for template T1; it prints as 96x48, two bands.
            SQLiteHelper.ExecuteNonQuery("insert into POSTemplatePic values ('T1', 'Top', '96', '24', @pic)", "@pic", Bmp(picture));
            // PosTemplates is static, so it is reset in finally to keep the template out of later
            // prints.
            BufferList.PosTemplates = new POSTemplate { Id = "T1" };
            try
            {
                Assert.Empty(Run(() => FactoryPrint.GetPrintObj("").ExecPrint()));
            }
            finally
            {
                BufferList.PosTemplates = null;
            }
            // Skip(8) drops the first print's eight lines.
            List<string> second = Port("LPT1").Skip(8).ToList();
            Assert.Equal("[image 96x48]", second[0]);
            Assert.Equal("末行", second.Last());

            // A port that cannot be opened prints nothing and says so.
            Set("Retail_CmdPrint_Port", "none/LPT2");
            // Dir has no "none" subdirectory, so the port can't be opened; Single asserts exactly
            // one box appears.
            Assert.Equal("指令打印错误([Print, none/LPT2])端口打不开，打印失败！", Run(() => FactoryPrint.GetPrintObj("").ExecPrint()).Single());

            // With a kitchen port beside it, a ticket goes to the receipt port only and a kitchen
            // ticket to the kitchen port only.
            Set("Retail_CmdPrint_Port", "LPT1", "Retail_CmdPrint_Port2", "LPT2");
            // isCookPrint is static and is reset in finally.
            PosPrint.isCookPrint = true;
            try
            {
                Assert.Empty(Run(() => FactoryPrint.GetPrintObj("").ExecPrint()));
                Assert.False(File.Exists(Path.Combine(Dir, "LPT2")));
                var p = new PosPrint();
                // The cook XML is named after the ids that ExecCookPrint("100001", "690")
                // receives, which is how it finds this file.
                new XElement("root", p.CreatNewNode("厨房单", "8")).Save(p.PrintXmlNameCook.Replace("CookPrintXml.xml", "CookPrintXml(100001#690).xml"));
                // Counted first so the test can show the kitchen print adds nothing to LPT1.
                int printed = Port("LPT1").Count;
                Assert.Empty(Run(() => FactoryPrint.GetPrintObj("").ExecCookPrint("100001", "690")));
                Assert.Contains("厨房单", Port("LPT2"));
                Assert.Equal(printed, Port("LPT1").Count);
            }
            finally
            {
                PosPrint.isCookPrint = false;
            }
        }

        [Fact]
        public void TheScalePrinterPrintsEveryRow()
        {
            Set("Retail_WeighScale_Type", "ToledoISmartEvo");
            WriteEveryRow();
            Assert.Empty(Run(() => FactoryPrint.GetPrintObj("").ExecPrint()));
            // The scale printer writes one line per row.
            string[] printed = File.ReadAllLines(ScalePrinted);
            Assert.Equal(new[] { "第一行", " ", "PS0020001" }, printed.Take(3));
            // StartsWith, because the bitmap line goes on past this header.
            Assert.StartsWith("[bitmap 64x32 angle 0]", printed[3]);
            Assert.Equal("末行", printed[4]);
        }

        [Fact]
        public void TheDriverPrinterPrintsEveryRow()
        {
            Set("Retail_IsUsingCmdPrint", "0");
            WriteEveryRow();
            var images = new List<Bitmap>();
            string text = Pdf(() => FactoryPrint.GetPrintObj("").ExecPrint(), images);
            // \s+ allows for the spacing pdftotext puts between rows, including the blank one.
            Assert.Matches("第一行\\s+PS0020001\\s+末行", text);
            // The picture is among the images too, so the first image that decodes is taken.
            Assert.Equal("PS0020001", images.Select(Barcode).First(t => t != null));
            Assert.Contains(images, i => i.Width == 64 && i.Height == 32);
        }

        [Fact]
        public void AnEmptyPrintTypePrintsNothing()
        {
            // A scale type is set so the test shows an empty PrintType prints nothing even with a
            // scale configured.
            Set("PrintType", "", "Retail_WeighScale_Type", "ToledoISmartEvo");
            WriteEveryRow();
            foreach (string type in new[] { "", "SheetPrint" })
            {
                PosPrint printer = FactoryPrint.GetPrintObj(type);
                // Both ExecPrint and ExecSheetPrint are called on each printer kind, and no box
                // may appear.
                Assert.Empty(Run(() => { printer.ExecPrint(); printer.ExecSheetPrint(); }));
            }
            Assert.False(File.Exists(Path.Combine(Dir, "LPT1")));
            Assert.False(File.Exists(ScalePrinted));
        }
    }
}
