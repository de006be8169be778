using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using CalculateWeightScale;

// Runs the scale jobs through weightCalculateFactory on the pos_ad_dll stand-in: each load is
// written into the stand-in's load file, and what the scale printed is shown from its print file.
class Program
{
    const string Scale = "ToledoISmartEvo";
    static readonly string[] ComParams = { "9600", "8", "COM1", "1", "0", "0" };
    static string loadFile;

    static void Main()
    {
        string dir = Path.Combine(Path.GetTempPath(), "ScaleExample");
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir; // the driver's Log folder goes here
        loadFile = Setting("POS_AD_LOAD_FILE", Path.Combine(dir, "load.txt"));
        string printFile = Setting("POS_AD_PRINT_FILE", Path.Combine(dir, "print.txt"));
        File.Delete(printFile);

        foreach (DataRow row in weightCalculateFactory.GetWeightSacleTypeList().Rows)
        {
            Console.WriteLine("scale type " + row["ScaleType"] + ": " + row["ScaleName"]);
        }
        weightCalculateFactory.ScaleInit(Scale, ComParams);
        weightCalculateFactory.Open(Scale);

        decimal weight, tare;
        string message;
        Load("0.120");
        weightCalculateFactory.SendZero(Scale);
        Show("zeroed with 0.120 kg on the scale");
        Load("0.620");
        weightCalculateFactory.SetTareBykey(Scale, ComParams, null, out weight, out message);
        Console.WriteLine("tare by key: " + weight + " " + message);
        Load("1.870");
        weightCalculateFactory.GetWeightFromScale(Scale, ComParams, null, out weight, out tare, out message);
        Console.WriteLine("1.250 kg in the crate: weight " + weight + ", tare " + tare + " " + message);
        Load("1.870 moving");
        Show("still moving");
        Load("20");
        Show("20 kg");
        Load("0.120");
        weightCalculateFactory.ClearTare(Scale, ComParams, null, out weight, out message);
        weightCalculateFactory.SendPreTare(Scale, ComParams, new[] { "0.300" }, out weight, out message);
        Show("tare cleared, 0.300 kg preset");

        weightCalculateFactory.ScalePrintInfo(Scale, ComParams, null, "称重示例\r\n净重 1.250 kg", new[] { "24", "52", "" }, out message);
        string bmp = Path.Combine(dir, "logo.bmp");
        using (Bitmap logo = new Bitmap(48, 16))
            logo.Save(bmp, System.Drawing.Imaging.ImageFormat.Bmp);
        weightCalculateFactory.ScalePrintPic(Scale, ComParams, null, bmp, null, out message);
        string xml = Path.Combine(dir, "PrintXml.xml");
        File.WriteAllText(xml, "<root><ele font=\"8\">机构:[001]一号店</ele><ele font=\"8\" row=\"br\"></ele><ele font=\"8\">分拣:1.25KG</ele></root>");
        weightCalculateFactory.Print(Scale, new Dictionary<string, string> {
            { "charWidth", "32" }, { "panelWidth", "58" }, { "PrintXmlName", xml }, { "BarcodePath", dir + "/" } }, "0");
        weightCalculateFactory.Close(Scale);
        Console.WriteLine("--- printed (" + printFile + "):");
        Console.Write(File.ReadAllText(printFile));
    }

    static string Setting(string name, string fallback)
    {
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(name)))
        {
            Environment.SetEnvironmentVariable(name, fallback);
        }
        return Environment.GetEnvironmentVariable(name);
    }

    static void Load(string kg)
    {
        File.WriteAllText(loadFile, kg);
    }

    static void Show(string what)
    {
        Dictionary<string, string> d;
        weightCalculateFactory.GetScaleReturnParams(Scale, out d);
        Console.WriteLine(what + ": weight " + d["Weight"] + ", tare " + d["TareWeight"] + ", stable " + d["IsStable"]
            + ", zero " + d["IsZero"] + ", overload " + d["IsOverLoad"] + ", underload " + d["IsBelowLoad"]);
    }
}
