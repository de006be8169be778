/*
 * Picks a printer object from system settings and writes the XML print files those printers read.
 * FactoryPrint.GetPrintObj reads settings through BufferList and returns either a PosPrint or one
 * of its subclasses. In the base PosPrint, ExecPrint, ExecSheetPrint and ExecCookPrint have empty
 * bodies. PCScalePrint passes the template path, the widths and a freshly emptied barcode folder
 * to weightCalculateFactory.Print. Each PosPrint Write* method builds a "root" element of "ele"
 * nodes, each carrying a font attribute, and saves it over PrintXml.xml in the startup folder, so
 * a caller writes the file and then calls ExecPrint or ExecSheetPrint. Line widths come from a
 * paper-width setting, chosen by IsSheetPrint, and mapped to a character count.
 */
using CalculateWeightScale;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Drawing.Imaging;
using System.IO;
using CybeLix;
using TellaRel;
using Quanerel.Core;
using TellaRel.App_Code;
using PelmeRa_Model;
using System.Windows.Forms;
using System.Xml.Linq;
using BarcodeLib;
using CalculateWeightScale;


namespace VELTELIX.print
{
    /// <summary>
    /// Static factory that chooses the printer for a request type: "CookPrint", "SheetPrint" or any
    /// other value for retail receipts.
    /// </summary>
    public class FactoryPrint
    {
        /// <summary>
        /// 获取打印工厂
        /// </summary>
        /// <returns></returns>
        public static PosPrint GetPrintObj(string type = "")
        {
            // All three settings used below are read on every call, before the request type is
            // checked, even though a cook request ignores them.
            bool useCmdPrint = BufferList.GetSysSettingById("Retail_IsUsingCmdPrint").Value == "1" ? true : false;

            string siPrintType = "";

            // IsPCPrint decides from the configured scale type whether the scale library does the
            // printing; for retail receipts this takes precedence over raw command printing.
            bool quanerelPrint = CalculateWeightScale.weightCalculateFactory.IsPCPrint
                (BufferList.GetSysSettingById("Retail_WeighScale_Type").Value);

            // Cook requests always get a QuDongPrint, whatever the other settings hold.
            if (type == "CookPrint")
            {
                siPrintType = BufferList.GetSysSettingById("CookPrintType").Value;
                return new QuDongPrint();

            }
            else
            {
                // A PrintType of empty or "4" returns the base PosPrint for both sheet and retail
                // requests, so the Exec methods run the base class's empty bodies.
                siPrintType = BufferList.GetSysSettingById("PrintType").Value;
                if (siPrintType == "" || siPrintType == "4")
                {
                    return new PosPrint();//bug 90923打印类型为空时台打

                }

                if (type == "SheetPrint")
                {
                    if (siPrintType == "" || siPrintType == "4")
                    {
                        return new PosPrint();//bug 90923打印类型为空时台打
                    }
                    // For sheets only the Sheet_Print_Type setting decides: "1" means raw command,
                    // "2" means scale printer, and anything else means the driver printer. They
                    // print on the sheet paper width.
                    string sheetPrintType = BufferList.GetSysSettingById("Sheet_Print_Type").Value;
                    // Each sheet printer is created with IsSheetPrint set, so its panelWidth,
                    // charWidth and PicWidth read Sheet_CmdPrint_PrintWidth instead of the retail
                    // width.
                    if (sheetPrintType == "1")
                    {
                        return new ZhiLingPrint() { IsSheetPrint = true };
                    }
                    else if (sheetPrintType == "2")
                    {
                        return new PCScalePrint() { IsSheetPrint = true };
                    }
                    else
                    {
                        return new QuDongPrint() { IsSheetPrint = true };
                    }

                }
                else
                {

                    // Order matters when both flags are set: with scale printing and command
                    // printing both on, this returns PCScalePrint and ZhiLingPrint is never
                    // reached.
                    if (quanerelPrint)
                    {
                        return new PCScalePrint();
                    }
                    else if (useCmdPrint)
                    {
                        return new ZhiLingPrint();
                    }
                    else
                    {
                        return new QuDongPrint();
                    }
                }


            }
        }


        /// <summary>
        /// Returns false on every call; nothing else is consulted.
        /// </summary>
        public static bool IsPrint()
        {
            return false;

        }
    }

    /// <summary>
    /// Printer that hands the whole job to the scale library: it passes the scale type, a parameter
    /// dictionary and the cut setting to weightCalculateFactory.Print. Retail and sheet paths
    /// differ only in the isPosPrint check.
    /// </summary>
    public class PCScalePrint : PosPrint
    {
        public override void ExecPrint()

        {
            try
            {
                // When the global isPosPrint flag is off, retail printing is skipped silently.
                // ExecSheetPrint has no such check, so sheets still print.
                if (!BufferList.isPosPrint)
                {
                    return;
                }
                // The dictionary keys are what weightCalculateFactory.Print receives. charWidth
                // and panelWidth already reflect IsSheetPrint, so the same code serves both paper
                // widths.
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("charWidth", charWidth.ToString());
                param.Add("panelWidth", panelWidth.ToString());
                param.Add("PrintXmlName", PrintXmlName);
                param.Add("BarcodePath", GetBarcodePath());
                // Print_Cut is passed through as the raw setting string; its meaning is left to
                // the scale library.
                string isOpenCut = BufferList.GetSysSettingById("Print_Cut").Value;

                weightCalculateFactory.Print(weightScaleType, param, isOpenCut);
            }
            catch (Exception ex)
            {
                // Any failure, including one from the folder reset in GetBarcodePath, is shown to
                // the user and swallowed, so callers cannot tell that printing failed.
                MessageHelper.ShowInfo(ex.Message, null);
            }
        }

        public override void ExecSheetPrint()
        {
            try
            {
                Dictionary<string, string> param = new Dictionary<string, string>();
                param.Add("charWidth", charWidth.ToString());
                param.Add("panelWidth", panelWidth.ToString());
                param.Add("PrintXmlName", PrintXmlName);
                param.Add("BarcodePath", GetBarcodePath());
                string isOpenCut = BufferList.GetSysSettingById("Print_Cut").Value;

                weightCalculateFactory.Print(weightScaleType, param, isOpenCut);
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo(ex.Message, null);
            }
        }

        /// <summary>
        ///  获取条码生成目录，没有则建立
        /// </summary>
        /// <returns></returns>
        private string GetBarcodePath()
        {
            // The barcode folder under the startup path is deleted with all its contents and then
            // recreated on each call. Images from an earlier job never carry over. A file locked
            // inside the folder makes Delete throw, which the Exec catch blocks report.
            string path = Application.StartupPath + "\\barcode\\";

            if (Directory.Exists(path))
            {
                Directory.Delete(path, true);
            }

            Directory.CreateDirectory(path);

            return path;
        }
    }

    /// <summary>
    /// Base printer. Its Write* methods produce the XML job file and its width properties drive
    /// layout. The Exec methods are virtual and empty here, so only subclasses that override them
    /// actually print.
    /// </summary>
    public class PosPrint
    {
        /// <summary>
        /// 打印模板
        /// </summary>
        public string PrintXmlName
        {
            // Fixed path shared by every Write* method. Writing a new job replaces the previous
            // one, so the write and the following Exec call must not interleave with another job.
            get { return Application.StartupPath + "\\PrintXml.xml"; }

        }

        public string PrintXmlNameCook
        {
            get { return Application.StartupPath + "\\CookPrintXml.xml"; }

        }

        /// <summary>
        /// Per-instance switch between sheet and retail paper width. isCookPrint is static, so
        /// setting it affects weightScaleType on every PosPrint instance at once.
        /// </summary>
        public bool IsSheetPrint = false;
        public static bool isCookPrint = false;
        /// <summary>
        /// 避免打印线程之间冲突，多个线程占用打印机
        /// </summary>
        public static string cookPrintItemId = "";

        /// <summary>
        /// 电子称类型
        /// </summary>
        public string weightScaleType
        {
            get
            {
                // While the static isCookPrint flag is set, this reads the
                // Retail_CookCmdPrint_PrintWidth setting instead of Retail_WeighScale_Type.
                return BufferList.GetSysSettingById(isCookPrint ? "Retail_CookCmdPrint_PrintWidth" : "Retail_WeighScale_Type").Value;
            }
        }
        /// <summary>
        /// 单据打印机宽度
        /// </summary>
        public int panelWidth
        {
            get
            {
                // Sheet and retail printers can have different paper widths. IsSheetPrint, set on
                // the sheet writer and on the printers GetPrintObj("SheetPrint") returns, decides
                // which width setting charWidth and PicWidth follow.
                if (IsSheetPrint)
                {
                    // The setting text is converted with BaseUtil.VarToInt. A width that matches
                    // none of the cases in charWidth or PicWidth falls back to those properties'
                    // defaults.
                    return BaseUtil.VarToInt(BufferList.GetSysSettingById("Sheet_CmdPrint_PrintWidth").Value);
                }
                else
                {
                    return BaseUtil.VarToInt(BufferList.GetSysSettingById("Retail_CmdPrint_PrintWidth").Value);
                }
            }
        }

        /// <summary>
        /// 一行打印的字符数
        /// </summary>
        public int charWidth
        {
            get
            {
                //80 --> 48
                //56 --> 28
                //76 --> 40
                //58 --> 32
                int width = 32;
                // A width missing from the cases, such as 0 or 70, keeps the default of 32
                // characters. For example, a panelWidth of 76 gives 40 characters per line.
                switch (panelWidth)
                {
                    case 56: width = 28; break;
                    case 58: width = 32; break;
                    case 76: width = 40; break;
                    case 80: width = 48; break;
                }
                return width;
            }
        }


        /// <summary>
        /// 写拣货数据到xml中
        /// </summary>
        public void WritepPickToXml(string branchId, string branchName, string lineNo, string userNo, string AutoNo)
        {
            // Pick label layout in order: an empty "br" row, a "barcode" row whose text is AutoNo,
            // then branch id, branch name and operator lines, each padded or cut to charWidth.
            XElement xml = new XElement("root");

            // System_Print_FontSize is passed to VarToStr together with "8" as its second
            // argument, and the result becomes every node's font attribute.
            string fontSize = BaseUtil.VarToStr(BufferList.GetSysSettingById("System_Print_FontSize").Value, "8");

            xml.Add(CreatNewNode("", fontSize, new XAttribute("row", "br")));
            xml.Add(CreatNewNode(AutoNo, fontSize, new XAttribute("row", "barcode")));
            // Isbr is false because each node already forms one printed line, so no CRLF is
            // appended. FormatStr only pads the text to charWidth or truncates it.
            xml.Add(CreatNewNode(FormatStr("机构编号:" + branchId, "left", charWidth, false), fontSize));
            xml.Add(CreatNewNode(FormatStr("机构名称:" + branchName, "left", charWidth, false), fontSize));
            xml.Add(CreatNewNode(FormatStr("分栋作业工号:" + userNo, "left", charWidth, false), fontSize));

            xml.Save(this.PrintXmlName);
        }


        /// <summary>
        /// 写分拣单的打印文件
        /// </summary>
        /// <param name="pick"></param>
        /// <param name="itemQty"></param>
        public void WriteItemToXml(PickBranchItem pick, double itemQty, DeliveryWayItem waydata)
        {
            // Item label for sorting. It wraps the branch and item lines to at most two lines and
            // shows the picked quantity in the unit chosen below.
            string fontSize = BaseUtil.VarToStr(BufferList.GetSysSettingById("System_Print_FontSize").Value, "8");
            string PrintType = BufferList.GetSysSettingById("SheetPrinter").Value;
            XElement xml = new XElement("root");

            // When the SheetPrinter setting names a Gprinter, two empty nodes that carry only x
            // and y offset attributes are placed ahead of the text.
            if (PrintType.Contains("Gprinter"))
            {
                // Every listed paper width is above 32, so "70" is used for all of them; only a
                // width setting of 32 or less gets "105".
                string offsetValue = panelWidth > 32 ? "70" : "105";
                xml.Add(CreatNewNode("", fontSize, new XAttribute("xOffsetValue", offsetValue)));
                xml.Add(CreatNewNode("", fontSize, new XAttribute("yOffsetValue", "5")));
            }

            string branchStr = "机构:[" + BaseUtil.VarToStr(pick.BranchId) + "]" + BaseUtil.VarToStr(pick.BranchName);

            // Lines wider than charWidth are split once. GetSubString takes a prefix up to
            // charWidth - 3 and reports through subIndex where the rest starts. With charWidth 32,
            // the first line is cut at 29, and the remainder goes on a second line without further
            // wrapping.
            if (PosBaseUnit.StrLen(branchStr) > charWidth)
            {
                int subIndex;
                xml.Add(CreatNewNode(PosBaseUnit.GetSubString(branchStr, charWidth - 3, out subIndex), fontSize));
                xml.Add(CreatNewNode(branchStr.Substring(subIndex), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode(branchStr, fontSize));
            }

            // An empty route ID prints "---" for the route. waydata itself must not be null,
            // because its ID is read here.
            if (string.IsNullOrEmpty(waydata.ID))
            {
                xml.Add(CreatNewNode("路线: ---", fontSize));
            }
            else
            {
                xml.Add(CreatNewNode("路线:[" + BaseUtil.VarToStr(waydata.ID) + "]" + BaseUtil.VarToStr(waydata.Name), fontSize));
            }

            string itemStr = "商品:[" + BaseUtil.VarToStr(pick.ItemId) + "]" + BaseUtil.VarToStr(pick.ItemName) + "(" + BaseUtil.VarToStr(pick.Memo) + ")";
            if (PosBaseUnit.StrLen(itemStr) > charWidth)
            {
                int subIndex;
                xml.Add(CreatNewNode(PosBaseUnit.GetSubString(itemStr, charWidth - 3, out subIndex), fontSize));
                xml.Add(CreatNewNode(itemStr.Substring(subIndex), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode(itemStr, fontSize));
            }

            // Pick_Shijin set to "1" shows weighed items in jin, doubling the kilogram quantity.
            bool shjin = BufferList.GetSysSettingById("Pick_Shijin").Value == "1";
            // The delivery factor is checked first, so even a weighed item with a factor above 1
            // prints as packages. For example, 25 with a factor of 12 prints 2.1 followed by the
            // item unit name.
            if (pick.DeliveryFactor > 1)
            {
                xml.Add(CreatNewNode("分拣:" + Math.Round(itemQty / pick.DeliveryFactor, 1).ToString() + pick.ItemUnitName, fontSize));
            }
            else if (pick.ValuationFlag == "1")
            {
                // Weighed items are rounded to 3 decimals. For example, 1.2345 kg prints as 2.469
                // jin when jin display is on, or 1.235 KG when it is off.
                xml.Add(CreatNewNode("分拣:" + Math.Round((shjin ? itemQty * 2 : itemQty), 3).ToString() + (shjin ? "斤" : "KG"), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode("分拣:" + Math.Round(itemQty, 3).ToString() + pick.ItemUnitName, fontSize));
            }

            xml.Add(CreatNewNode("分拣员:[" + BaseUtil.VarToStr(User.userId) + "]" + BaseUtil.VarToStr(User.userName), fontSize));
            xml.Add(CreatNewNode("时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fontSize));

            xml.Save(this.PrintXmlName);
        }

        /// <summary>
        /// Text version of the outer-box label. It has the same layout as the item label but starts
        /// with the box number and has no quantity line.
        /// </summary>
        public void WriteOuterBoxTextToXml(PickBranchItem pick, string BoxNo, DeliveryWayItem waydata)
        {
            string fontSize = BaseUtil.VarToStr(BufferList.GetSysSettingById("System_Print_FontSize").Value, "8");
            string PrintType = BufferList.GetSysSettingById("SheetPrinter").Value;
            XElement xml = new XElement("root");

            if (PrintType.Contains("Gprinter"))
            {
                string offsetValue = panelWidth > 32 ? "70" : "105";
                xml.Add(CreatNewNode("", fontSize, new XAttribute("xOffsetValue", offsetValue)));
                xml.Add(CreatNewNode("", fontSize, new XAttribute("yOffsetValue", "5")));
            }

            xml.Add(CreatNewNode("箱码:" + BoxNo, fontSize));

            string branchStr = "机构:[" + BaseUtil.VarToStr(pick.BranchId) + "]" + BaseUtil.VarToStr(pick.BranchName);

            if (PosBaseUnit.StrLen(branchStr) > charWidth)
            {
                int subIndex;
                xml.Add(CreatNewNode(PosBaseUnit.GetSubString(branchStr, charWidth - 3, out subIndex), fontSize));
                xml.Add(CreatNewNode(branchStr.Substring(subIndex), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode(branchStr, fontSize));
            }

            if (string.IsNullOrEmpty(waydata.ID))
            {
                xml.Add(CreatNewNode("路线: ---", fontSize));
            }
            else
            {
                xml.Add(CreatNewNode("路线:[" + BaseUtil.VarToStr(waydata.ID) + "]" + BaseUtil.VarToStr(waydata.Name), fontSize));
            }

            string itemStr = "商品:[" + BaseUtil.VarToStr(pick.ItemId) + "]" + BaseUtil.VarToStr(pick.ItemName) + "(" + BaseUtil.VarToStr(pick.Memo) + ")";
            if (PosBaseUnit.StrLen(itemStr) > charWidth)
            {
                int subIndex;
                xml.Add(CreatNewNode(PosBaseUnit.GetSubString(itemStr, charWidth - 3, out subIndex), fontSize));
                xml.Add(CreatNewNode(itemStr.Substring(subIndex), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode(itemStr, fontSize));
            }

            xml.Add(CreatNewNode("分拣员:[" + BaseUtil.VarToStr(User.userId) + "]" + BaseUtil.VarToStr(User.userName), fontSize));
            xml.Add(CreatNewNode("时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fontSize));

            xml.Save(this.PrintXmlName);
        }

        /// <summary>
        /// Image version of the outer-box label. The text lines are drawn onto a 600x400 bitmap
        /// with the box number large at the right, and the bitmap is embedded as Base64 BMP in a
        /// single "image" row.
        /// </summary>
        public void WriteOuterBoxToXml(PickBranchItem pick, string BoxNo, DeliveryWayItem waydata)
        {
            string branchStr = "机构:[" + BaseUtil.VarToStr(pick.BranchId) + "]" + BaseUtil.VarToStr(pick.BranchName);

            string routeStr = string.Empty;
            if (string.IsNullOrEmpty(waydata.ID))
            {
                routeStr = "路线: ---";
            }
            else
            {
                routeStr = "路线:[" + BaseUtil.VarToStr(waydata.ID) + "]" + BaseUtil.VarToStr(waydata.Name);
            }

            string userStr = "分拣员:[" + BaseUtil.VarToStr(User.userId) + "]" + BaseUtil.VarToStr(User.userName);
            string timeStr = "时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            Bitmap bitmap = new Bitmap(600, 400); 
            Graphics g = Graphics.FromImage(bitmap);
            g.InterpolationMode = InterpolationMode.High;
            g.SmoothingMode = SmoothingMode.HighQuality;
            g.Clear(Color.White);

            // Drawing starts 10 px from the left and 40 px from the top; each DrawStr call
            // advances startPoint down by the height of what it drew.
            PointF startPoint = new PointF(10, 40);
            Font font8 = new Font("宋体", 10);
            Font fontBox = new Font("微软雅黑", 32,FontStyle.Bold);
            Font lableFont = new Font("宋体", 10);
            SolidBrush solidBrush = new SolidBrush(Color.Black);

            // A run of charWidth spaces, drawn in lableFont between the text lines, acts as a
            // blank spacer row.
            string charName =new string(' ', charWidth);
           
            DrawStr(g, branchStr,  font8, solidBrush, bitmap.Width, ref startPoint);
            // Captures the height just below the branch line, so the box caption and number start
            // level with the second row, on the right-hand side.
            PointF boxPoint = new PointF(startPoint.X,startPoint.Y);

            DrawStr(g, charName, lableFont, solidBrush, bitmap.Width, ref startPoint);
            DrawStr(g, routeStr, font8, solidBrush, bitmap.Width, ref startPoint);
            DrawStr(g, charName, lableFont, solidBrush, bitmap.Width, ref startPoint);
            DrawStr(g, userStr, font8, solidBrush, bitmap.Width, ref startPoint);
            DrawStr(g, charName, lableFont, solidBrush, bitmap.Width, ref startPoint);
            DrawStr(g, timeStr, font8, solidBrush, bitmap.Width, ref startPoint);

            // Moves the box column 90 px in from the right edge, to X = 510 on a 600 px bitmap.
            boxPoint.X = bitmap.Width- 90;

            DrawStr(g, "箱号", font8, solidBrush, bitmap.Width, ref boxPoint);
            // The number starts 5 px left of its caption (X = 505) and is drawn just below it,
            // because DrawStr advanced boxPoint.
            boxPoint.X = boxPoint.X -5;
            DrawStr(g, BoxNo, fontBox, solidBrush, bitmap.Width, ref boxPoint);

            // Also writes the bitmap as 1.bmp, relative to the process's current working
            // directory.
            bitmap.Save(@"1.bmp", ImageFormat.Bmp);

            XElement xml = new XElement("root");

            using (MemoryStream stream = new MemoryStream())
            {
                // ToArray copies the whole stream regardless of Position. The image row uses a
                // fixed font of "8" instead of the configured size.
                bitmap.Save(stream, ImageFormat.Bmp);
                stream.Position = 0;
                byte[] buffer = stream.ToArray();
                xml.Add(CreatNewNode(Convert.ToBase64String(buffer) ,"8", new XAttribute("row", "image")));
            }

            xml.Save(this.PrintXmlName);
        }



      /// <summary>
      /// Draws text into a rectangle the full width wide, starting at pt. The line count comes from
      /// the text's unwrapped measured width: 900 px of text in a 600 px width gives 900/600 = 1,
      /// plus 1, so 2 lines. DrawString wraps within that rectangle. pt is then moved to the
      /// rectangle's bottom-left, so consecutive calls stack downward and keep the same X.
      /// </summary>
      void DrawStr(Graphics g,string text, Font font, SolidBrush brush, int width, ref PointF pt)
        {
            SizeF ss= g.MeasureString(text, font);
            int lines= (int)(ss.Width / width) + 1;
            var rt = new RectangleF(pt, new SizeF(width, ss.Height * lines));
            g.DrawString(text, font, brush, rt);

            pt= new PointF(rt.Left, rt.Bottom);
        }

        /// <summary>
        /// Numbered item label variant. It has no Gprinter offsets and no line splitting, shows the
        /// sequence index, and prints packages as "件".
        /// </summary>
        public void WriteItemToXml(PickBranchItem pick, double itemQty, int index, DeliveryWayItem waydata)
        {
            XElement xml = new XElement("root");
            // Uses a font two points below the setting. With the setting empty, the VarToInt
            // default of 8 gives a font of "6".
            string fontSize = (BaseUtil.VarToInt(BufferList.GetSysSettingById("System_Print_FontSize").Value, 8) - 2).ToString();

            xml.Add(CreatNewNode("机构:[" + BaseUtil.VarToStr(pick.BranchId) + "]" + BaseUtil.VarToStr(pick.BranchName), fontSize));
            xml.Add(CreatNewNode("序号: " + index.ToString(), fontSize));

            string routeStr = string.Empty;
            if (string.IsNullOrEmpty(waydata.ID))
            {
                routeStr = "路线: ---";
            }
            else
            {
                routeStr = "路线:[" + BaseUtil.VarToStr(waydata.ID) + "]" + BaseUtil.VarToStr(waydata.Name);
            }
            xml.Add(CreatNewNode(routeStr, fontSize));

            xml.Add(CreatNewNode("商品:[" + BaseUtil.VarToStr(pick.ItemId) + "]" + BaseUtil.VarToStr(pick.ItemName) + "(" + BaseUtil.VarToStr(pick.Memo) + ")", fontSize));
            bool shjin = BufferList.GetSysSettingById("Pick_Shijin").Value == "1";
            // As on the other item label, only items sold by weight (ValuationFlag "1") are shown
            // in jin or kg; other items without a delivery factor show their own unit.
            if (pick.DeliveryFactor > 1)
            {
                xml.Add(CreatNewNode("分拣:" + Math.Round(itemQty / pick.DeliveryFactor, 1).ToString() + "件", fontSize));
            }
            else if (pick.ValuationFlag == "1")
            {
                xml.Add(CreatNewNode("分拣:" + Math.Round((shjin ? itemQty * 2 : itemQty), 3).ToString() + (shjin ? "斤" : "kg"), fontSize));
            }
            else
            {
                xml.Add(CreatNewNode("分拣:" + Math.Round(itemQty, 3).ToString() + pick.ItemUnitName, fontSize));
            }

            xml.Add(CreatNewNode("分拣员:[" + BaseUtil.VarToStr(User.userId) + "]" + BaseUtil.VarToStr(User.userName), fontSize));
            xml.Add(CreatNewNode("时间:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fontSize));

            xml.Save(this.PrintXmlName);
        }

        /// <summary>
        /// 保存打印配送单到Xml
        /// </summary>
        /// <param name="delivery"></param>
        public void WriteDeliveryToXml(DeliveryEntity delivery)
        {
            // Delivery sheet: a centred title, the receiving branch and print time, a four-column
            // header, two lines per item, and a totals line. The font comes from
            // Sheet_Print_FontSize.
            XElement xml = new XElement("root");

            string fontSize = BaseUtil.VarToStr(BufferList.GetSysSettingById("Sheet_Print_FontSize").Value, "8");
            #region 生成表头
            string temp = "";
            // A width of 0 makes FormatStr fall back to charWidth, so the title is centred across
            // the full line.
            temp = FormatStr("配送单", "center", 0, false);
            xml.Add(CreatNewNode(temp, fontSize));
            temp = "收货机构：[" + delivery.BranchId + "]" + delivery.BranchName;
            xml.Add(CreatNewNode(temp, fontSize));
            temp = "打印时间：" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            xml.Add(CreatNewNode(temp, fontSize));

            int maxNum = charWidth;
            // Integer division drops the remainder. At 32 characters each column is 8 wide; at 58
            // mm paper (charWidth 32) the four columns fill the line exactly.
            int columnWidth = maxNum / 4;
            temp = FormatStr("商品", "center", columnWidth, false) +
                    FormatStr("数量", "center", columnWidth, false) +
                    FormatStr("价格", "center", columnWidth, false) +
                    FormatStr("金额", "center", columnWidth, false);

            xml.Add(CreatNewNode(temp, fontSize));
            #endregion

            #region 组行明细内容
            int index = 1;
            foreach (DeliveryEntryEntity deliveryEntry in delivery.Details)
            {
                // Newlines are removed so that an item name cannot break the single printed row.
                string itemName = BaseUtil.VarToStr(deliveryEntry.ItemName).Replace("\n", "").Replace("\r", "");
                temp = FormatStr(index.ToString() + " " + itemName, "left", 0, false);
                xml.Add(CreatNewNode(temp, fontSize));

                // The item name goes on its own line above, so the first column is left blank and
                // the three values sit under their headers.
                temp = FormatStr("", "center", columnWidth, false) +
                         FormatStr(BaseUtil.VarToStr(deliveryEntry.ActualQty), "center", columnWidth, false) +
                         FormatStr(BaseUtil.VarToStr(deliveryEntry.ActualPrice), "center", columnWidth, false) +
                         FormatStr(BaseUtil.VarToStr(deliveryEntry.SubAmt), "center", columnWidth, false);

                xml.Add(CreatNewNode(temp, fontSize));
                index++;
            }
            #endregion

            #region 生成表尾
            // Totals are summed over Details, with quantity rounded to 3 and amount to 2 decimals.
            // Each half is maxNum/2 wide, and an empty Details list prints zeros.
            string end = FormatStr("总数量：" + Math.Round(delivery.Details.Sum(a => a.ActualQty), 3).ToString(), "left", maxNum / 2, false) +
                           FormatStr("总金额：" + Math.Round(delivery.Details.Sum(a => a.SubAmt), 2).ToString(), "left", maxNum / 2, false);
            xml.Add(CreatNewNode(end, fontSize));
            #endregion

            xml.Save(this.PrintXmlName);
        }
        /// <summary>
        /// 标签高度
        /// </summary>
        public float PicHeight
        {
            // Fixed label height, independent of paper width.
            get { return 40; }
        }

        /// <summary>
        /// 标签宽度
        /// </summary>
        public float PicWidth
        {
            get
            {
                float _picWidth = 300;
                // Unlisted widths get 300, the same as 80 mm paper.
                switch (panelWidth)
                {
                    case 56: _picWidth = 200; break;
                    case 58: _picWidth = 210; break;
                    case 76: _picWidth = 280; break;
                    case 80: _picWidth = 300; break;
                }
                return _picWidth;
            }
        }



        /// <summary>
        /// 格式化XML换行问题
        /// </summary>
        /// <param name="str"></param>
        /// <param name="align"></param>
        /// <param name="_charWidth"></param>
        /// <returns></returns>
        public string FormatStr(string str, string align, int _charWidth = 0, bool Isbr = true)
        {
            // _charWidth of 0 or below means use the current charWidth; callers pass column widths
            // for table cells.
            int width = _charWidth > 0 ? _charWidth : charWidth;
            // Lengths are measured with PosBaseUnit.StrLen, and padding is added as plain spaces.
            int strlength = PosBaseUnit.StrLen(str);

            // Centring puts any odd leftover space on the right. For example, width 8 and length 3
            // give 2 spaces before the text and 3 after.
            if (align == "center" && width > strlength)
            {
                int space = (width - strlength) / 2;
                str = new string(' ', space) + str + new string(' ', width - space - strlength);
            }
            if (align == "right" && width > strlength)
            {
                str = new string(' ', width - strlength) + str;
            }
            // An align value other than center, right or left leaves shorter text unpadded.
            if (align == "left" && width > strlength)
            {
                str = str + new string(' ', width - strlength);
            }
            // Text longer than the width is cut with GetSubString; text exactly at the width
            // passes unchanged.
            if (width < strlength)
            {
                str = PosBaseUnit.GetSubString(str, width);
            }
            // Isbr defaults to true and appends CRLF; every caller in this class passes false.
            if (Isbr)
            {
                str = str + "\r\n";
            }
            return str;
        }

        /// <summary>
        /// 转换xml节点
        /// </summary>
        /// <param name="InStr"></param>
        /// <param name="Font"></param>
        /// <param name="Attribute"></param>
        /// <returns></returns>
        public XElement CreatNewNode(string InStr, string Font, XAttribute Attribute = null)
        {
            // Every node is an "ele" element with a font attribute. A null Attribute is ignored as
            // XElement content, so the node then carries only the font.
            return new XElement("ele", InStr, new XAttribute("font", Font), Attribute);
        }

        /// <summary>
        /// 打印方法
        /// </summary>
        public virtual void ExecPrint()
        {

        }

        /// <summary>
        /// 单据打印方法
        /// </summary>
        public virtual void ExecSheetPrint()
        {
        }

        /// <summary>
        /// 玲厨打印方法
        /// </summary>
        public virtual void ExecCookPrint(string itemId,string barcode, DataTable dt = null)
        {

        }




        /// <summary>
        /// 生成条形码图片
        /// </summary>
        /// <param name="rowStr"></param>
        /// <returns></returns>
        public static System.Drawing.Image CreateBarcodeImage(string rowStr,bool isQuDong)
        {
            // Driver printing (isQuDong) gets a 200x80 Code128 image; other printers get 400x150.
            // The label text appears centred under the bars.
            int barWidth = isQuDong ? 200 : 400;
            int barHeight = isQuDong ? 80 : 150;

            Barcode barcode = new Barcode();
            barcode.RotateFlipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
            barcode.LabelPosition = LabelPositions.BOTTOMCENTER;

            Image img = barcode.Encode(TYPE.CODE128, rowStr, Color.Black, Color.White, barWidth, barHeight);


            return img;
        }

        /// <summary>
        /// Generic sheet printout: a centred title and branch, sheet number, an optional key/value
        /// line, operator and date, then a table of items with quantity and, for "PI" sheets,
        /// price. It ends with totals and two blank feed rows.
        /// </summary>
        public void WriteCommonSheet(string title, string sheetId, string key, string value, List<SheetDetail> sheetDetailList)
        {
            XElement xml = new XElement("root");
            string temp = string.Empty;
            string fontSize = "8";

            // Only a sheetId starting with "PI" adds the price column. A null sheetId or one
            // shorter than two characters leaves it off.
            bool isPo = false;
            //进退货单需要显示进价
            if ((sheetId != null && sheetId.Length >= 2 && sheetId.Substring(0, 2) == "PI"))
            {
                isPo = true;
            }

            temp = FormatStr(title, "center", 0, false);
            xml.Add(CreatNewNode(temp, fontSize));

            temp = FormatStr(User.posBranchName, "center", 0, false);
            xml.Add(CreatNewNode(temp, fontSize));

            temp = "单据编号:" + sheetId;
            xml.Add(CreatNewNode(temp, fontSize));

            // The key/value line is written only for a non-empty key; value is appended as given.
            if (key != "")
            {
                temp = key + value;
                xml.Add(CreatNewNode(temp, fontSize));
            }

            xml.Add(CreatNewNode("操 作 人:" + User.userName, fontSize));
            xml.Add(CreatNewNode("打印日期:" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), fontSize));

            int maxNum = this.charWidth;
            // Three columns of charWidth/3 each, for example 10 at a charWidth of 32.
            int columnWidth = maxNum / 3;
            temp = "  商品";
            string blank = temp + NewString(columnWidth, temp);

            if (isPo)
            {
                string price = "  进价";
                blank += price + new string(' ', columnWidth - PosBaseUnit.StrLen(price));
            }

            temp = "  数量";
            blank += temp + NewString(columnWidth, temp);

            xml.Add(CreatNewNode(blank, fontSize));
            xml.Add(CreatNewNode(new string('-', charWidth), fontSize));
            double t_QTY = 0;
            double t_Jin = 0;

            foreach (SheetDetail so in sheetDetailList)
            {
                t_QTY += so.ItemQty;
                // The amount total is price times quantity summed over all rows, even when the
                // price column is not shown.
                t_Jin += so.ActualPrice * so.ItemQty;
                temp = "  [" + so.Barcode.ToString().Trim() + "]" + so.ItemName;
                // Name lines shorter than charWidth are padded out; longer ones are kept whole,
                // without truncation.
                if (PosBaseUnit.StrLen(temp) < charWidth)
                {
                    blank = temp + NewString(charWidth, temp);
                }
                else
                {
                    blank = temp;
                }
                xml.Add(CreatNewNode(blank, fontSize));

                blank = "";
                if (isPo)//进退货单需要显示进价
                {
                    // Detail row: a blank first column, then the price text (not padded) for "PI"
                    // sheets, then another blank column and the quantity.
                    blank = "".PadLeft(columnWidth);
                    temp = "  " + so.ActualPrice.ToString();
                    blank += temp;
                }

                blank += "".PadLeft(columnWidth);
                temp = "  " + so.ItemQty.ToString();
                blank += temp + NewString(columnWidth, temp);
                xml.Add(CreatNewNode(blank, fontSize));
            }

            xml.Add(CreatNewNode(new string('-', charWidth), fontSize));
            xml.Add(CreatNewNode("合计数量: " + t_QTY.ToString(), fontSize));
            // The amount total is shown with two decimals; the quantity total uses default double
            // formatting.
            xml.Add(CreatNewNode("合计金额: " + t_Jin.ToString("f2"), fontSize));

            // Two empty "br" rows end the printout.
            xml.Add(CreatNewNode("", fontSize, new XAttribute("row", "br")));
            xml.Add(CreatNewNode("", fontSize, new XAttribute("row", "br")));

            xml.Save(this.PrintXmlName);
        }
        /// <summary>
        /// Returns the spaces needed to fill charWidth after value. The parameter shadows the
        /// charWidth property, so the caller's width is used. Because value is trimmed before
        /// measuring, leading spaces are not counted, and "  数量" comes out two characters wider
        /// than the width. When value is already at or over the width, the result is empty.
        /// </summary>
        private string NewString(int charWidth, string value)
        {
            int width = PosBaseUnit.StrLen(value.Trim());
            string rs = "";
            if (charWidth > width)
            {
                rs = new string(' ', charWidth - width);
            }

            return rs;
        }


    }



}
