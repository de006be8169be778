/*
 * Tests weightCalculateFactory, which dispatches each call by a scale-type string to a driver,
 * mostly with ToledoISmartEvo. The static constructor points POS_AD_LOAD_FILE at the load file the
 * tests write and POS_AD_PRINT_FILE at the file where the scale's printing lands. The instance
 * constructor runs before every test and leaves the scale empty, zeroed, without tare, initialized
 * and with an empty print file. The tests then cover the driver list, net weight and tare, the
 * status flags, the "0" no-scale type, unknown types, text, bitmap and XML printing, the tare
 * answers and messages, frame change, and the log size limit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CalculateWeightScale;
using Xunit;

namespace Tests.Scale
{
    /// <summary>
    /// The scale jobs as the program runs them through weightCalculateFactory, on the pos_ad_dll
    /// stand-in: the load is what the test writes into its load file, and what the scale prints
    /// lands in its print file.
    /// </summary>
    public class ScaleFactoryTests
    {
        const string Toledo = "ToledoISmartEvo";
        /// <summary>
        /// The same port settings array is passed to every call that takes one.
        /// </summary>
        static readonly string[] Com = { "9600", "8", "COM1", "1", "0", "0" };
        /// <summary>
        /// A fixed folder under the temp path, so every run reuses the same load and print files.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "ScaleTests");
        static readonly string LoadFile = Path.Combine(Dir, "load.txt");
        static readonly string PrintFile = Path.Combine(Dir, "print.txt");

        static ScaleFactoryTests()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("POS_AD_LOAD_FILE", LoadFile);
            Environment.SetEnvironmentVariable("POS_AD_PRINT_FILE", PrintFile);
        }

        public ScaleFactoryTests()
        {
            // An empty scale, zeroed, with no tare (the stand-in keeps both while loaded).
            decimal w;
            string m;
            // The load is set to 0 before zeroing and clearing tare, because the test at the end
            // of the tare test shows ClearTare failing while something lies on the scale.
            Load("0");
            weightCalculateFactory.SendZero(Toledo);
            weightCalculateFactory.ClearTare(Toledo, Com, null, out w, out m);
            weightCalculateFactory.SendZero(Toledo);
            weightCalculateFactory.ScaleInit(Toledo, Com);
            // Flushes a job a previous test may have left queued, and deleting the file afterwards
            // leaves only this test's output.
            ToledoISmartEvo.BeginPrint(0); // what a job left queued
            File.Delete(PrintFile);
        }

        static void Load(string kg)
        {
            File.WriteAllText(LoadFile, kg);
        }

        /// <summary>
        /// Uses the overload that takes only the type, without port settings.
        /// </summary>
        static Dictionary<string, string> Status()
        {
            Dictionary<string, string> d;
            weightCalculateFactory.GetScaleReturnParams(Toledo, out d);
            return d;
        }

        /// <summary>
        /// An 8 by 4 bitmap, whose size the printer echoes as "[bitmap 8x4 angle 0]".
        /// </summary>
        static string Bitmap8x4(string path)
        {
            using (Bitmap b = new Bitmap(8, 4))
                b.Save(path, ImageFormat.Bmp);
            return path;
        }

        [Fact]
        public void ListsNoScaleFirstThenEveryDriver()
        {
            DataRowCollection rows = weightCalculateFactory.GetWeightSacleTypeList().Rows;
            // Row 0 is the no-scale entry with type "0".
            Assert.Equal("0 无", rows[0]["ScaleType"] + " " + rows[0]["ScaleName"]);
            // The rest are sorted ordinally, so the check does not depend on the order the factory
            // lists them.
            Assert.Equal(new[] { "AclasPBX", "Acs1SAB", "AcsAB", "MStar", "ToledoISmartEvo", "Viva4111Scale" },
                rows.Cast<DataRow>().Skip(1).Select(r => (string)r["ScaleType"]).OrderBy(t => t, StringComparer.Ordinal));
        }

        [Fact]
        public void ReadsNetWeightAndTare()
        {
            decimal weight, tare;
            string message;
            Load("0.500");
            weightCalculateFactory.SetTareBykey(Toledo, Com, null, out weight, out message);
            Load("1.750");
            weightCalculateFactory.GetWeightFromScale(Toledo, Com, null, out weight, out tare, out message);
            // A tare of 0.500, then a load of 1.750, gives a net weight of 1.25, a tare of 0.5 and
            // no message.
            Assert.Equal(new object[] { 1.25m, 0.5m, "" }, new object[] { weight, tare, message });

            Dictionary<string, string> d;
            weightCalculateFactory.GetScaleReturnParams(Toledo, Com, null, out d);
            // The status values are strings, and the weights are given with three decimals.
            Assert.Equal("True True False 1.250 0.500", string.Join(" ", d["IsStable"], d["IsSuttle"], d["IsZero"], d["Weight"], d["TareWeight"]));
        }

        [Theory]
        [InlineData("1.2 moving", "IsStable", "False", "1.200")]
        [InlineData("-0.5", "IsBelowLoad", "True", "0")]
        [InlineData("16", "IsOverLoad", "True", "0")]
        public void StatusShowsMovingUnderAndOverLoad(string load, string key, string value, string weight)
        {
            // A "moving" suffix clears IsStable but keeps the weight. A negative load or a load of
            // 16 sets IsBelowLoad or IsOverLoad, and the weight then reads "0", not "0.000".
            Load(load);
            Dictionary<string, string> d = Status();
            Assert.Equal(value + " " + weight, d[key] + " " + d["Weight"]);
        }

        [Fact]
        public void NoScaleCallsDoNotThrow()
        {
            // Type "0" is the list's no-scale entry. Its calls do nothing, and its status reports
            // IsNoData with weight "0".
            string type = "0";
            Dictionary<string, string> d;
            weightCalculateFactory.UIControl(type, new Dictionary<string, string>());
            weightCalculateFactory.SendZero(type);
            weightCalculateFactory.FrameChange(type);
            weightCalculateFactory.GetScaleReturnParams(type, out d);
            Assert.Equal("True False False 0", string.Join(" ", d["IsNoData"], d["IsOverLoad"], d["IsBelowLoad"], d["Weight"]));
            Assert.False(weightCalculateFactory.IsPCPrint(type));
        }

        [Fact]
        public void OnlyAScaleWithAPrinterPrints()
        {
            Assert.True(weightCalculateFactory.IsPCPrint(Toledo));
            // A type that is known but has no printer answers false.
            Assert.False(weightCalculateFactory.IsPCPrint("MStar"));
        }

        [Fact]
        public void AnUnknownTypeIsReportedNotThrown()
        {
            decimal weight, tare;
            string message;
            weightCalculateFactory.GetWeightFromScale("NoSuchScale", Com, null, out weight, out tare, out message);
            // An unknown type reports -1 and a message naming the type in upper case instead of
            // throwing.
            Assert.Equal(-1m, weight);
            Assert.Equal("没有找到类型为NOSUCHSCALE的称重实例。", message);
            Assert.False(weightCalculateFactory.IsPCPrint("NoSuchScale"));
            // Print is the exception: it throws, with the same message.
            Assert.Equal(message, Assert.Throws<Exception>(() => weightCalculateFactory.Print("NoSuchScale", null, "0")).Message);
        }

        [Fact]
        public void PrintsTextAndABitmap()
        {
            string message;
            weightCalculateFactory.ScalePrintInfo(Toledo, Com, null, "净重1.250kg 合格", new[] { "24", "52", "" }, out message);
            Assert.Equal("", message);
            // The text is followed by six lines of seven spaces each.
            Assert.Equal("净重1.250kg 合格" + string.Concat(Enumerable.Repeat("       \n", 6)), File.ReadAllText(PrintFile));

            string bmp = Bitmap8x4(Path.Combine(Dir, "pic.bmp"));
            weightCalculateFactory.ScalePrintPic(Toledo, Com, null, bmp, null, out message);
            Assert.Equal("", message);
            Assert.Contains("[bitmap 8x4 angle 0] " + bmp, File.ReadAllText(PrintFile));

            weightCalculateFactory.ScalePrintPic(Toledo, Com, null, Path.Combine(Dir, "none.bmp"), null, out message);
            // A missing bitmap gives a failure message rather than an exception.
            Assert.Equal("托利多PC电子秤打印位图失败", message);
        }

        [Fact]
        public void PrintsThePrintXmlInOrder()
        {
            // The driver appends file names straight to BarcodePath, so the trailing separator is
            // part of the string, and the expected path at the end is built the same way.
            string barcodePath = Path.Combine(Dir, "barcode") + "\\";
            Directory.CreateDirectory(Path.Combine(Dir, "barcode"));
            // The image element carries the bitmap as Base64. The driver saves it under
            // BarcodePath as image1.bmp and prints that file.
            string image = Convert.ToBase64String(File.ReadAllBytes(Bitmap8x4(Path.Combine(Dir, "box.bmp"))));
            XElement xml = new XElement("root",
                new XElement("ele", "机构:[001]一号店", new XAttribute("font", "8")),
                new XElement("ele", "", new XAttribute("font", "8"), new XAttribute("row", "br")),
                new XElement("ele", image, new XAttribute("font", "8"), new XAttribute("row", "image")),
                new XElement("ele", "分拣:1.25KG", new XAttribute("font", "8")));
            string xmlName = Path.Combine(Dir, "PrintXml.xml");
            xml.Save(xmlName);

            // The keys give the character width, panel width, layout file and the folder for
            // images.
            weightCalculateFactory.Print(Toledo, new Dictionary<string, string> {
                { "charWidth", "32" }, { "panelWidth", "58" }, { "PrintXmlName", xmlName }, { "BarcodePath", barcodePath } }, "1");
            string[] lines = File.ReadAllLines(PrintFile);
            // Elements print in document order, and the br row prints as a line holding a single
            // space.
            Assert.Equal(new[] { "机构:[001]一号店", " ", "[bitmap 8x4 angle 0] " + barcodePath + "image1.bmp" }, lines.Take(3));
            // The last element is only searched for after the image line, not pinned to one line.
            Assert.Contains("分拣:1.25KG", lines.Skip(3));
        }

        [Fact]
        public void TareCallsGiveTheDriversAnswersAndMessages()
        {
            decimal weight;
            string message;
            Load("0.200");
            weightCalculateFactory.SetTareBykey(Toledo, Com, null, out weight, out message);
            // Taring 0.200 by key returns that tare.
            Assert.Equal(0.2m, weight);
            weightCalculateFactory.SetTareBykey(Toledo, Com, null, out weight, out message);
            // A second key tare fails with -1 because a tare is already held.
            Assert.Equal("-1 按键去皮失败,称已经有皮重或称不稳定，请清皮或重试!", weight + " " + message);
            weightCalculateFactory.SendPreTare(Toledo, Com, new[] { "0.300" }, out weight, out message);
            Assert.StartsWith("预置去皮失败,称已经有皮重", message);
            weightCalculateFactory.ClearTare(Toledo, Com, null, out weight, out message);
            // Clearing the tare fails while 0.200 is still on the scale.
            Assert.Equal("清皮失败，称不稳定或请确认称上没有任何物品后重试!", message);

            Load("0");
            weightCalculateFactory.ClearTare(Toledo, Com, null, out weight, out message);
            // With an empty load, clearing gives 0.000 and an empty message.
            Assert.Equal("0.000 ", weight + " " + message);
            weightCalculateFactory.SendPreTare(Toledo, Com, new[] { "0.300" }, out weight, out message);
            // Once the tare is cleared, a preset tare of 0.300 is accepted and returned.
            Assert.Equal(0.3m, weight);
        }

        [Fact]
        public void FrameChangeTaresTheNewCrate()
        {
            Load("0.650");
            weightCalculateFactory.FrameChange(Toledo);
            // With 0.650 on the scale, FrameChange tares it: net 0.000 and tare 0.650.
            Assert.Equal("0.000 0.650", Status()["Weight"] + " " + Status()["TareWeight"]);
        }

        [Fact]
        public void TheLogDropsFilesOverOneMiB()
        {
            string big = Path.Combine(Environment.CurrentDirectory, "Log", "big.log");
            Directory.CreateDirectory(Path.GetDirectoryName(big));
            // 1536 × 1024 bytes, which is 1.5 MiB, over the 1 MiB that the test's name gives as
            // the limit.
            File.WriteAllBytes(big, new byte[1536 * 1024]);
            CalculateWeightScale.Log.WriteLog("Tests", "size check");
            // Writing any log line deletes the oversized file from Log under the current
            // directory.
            Assert.False(File.Exists(big));
        }
    }
}
