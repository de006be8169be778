/*
 * Prints POS tickets through Windows printer drivers with System.Drawing.Printing, laying out each
 * page from an XML template of "ele" elements. ExecPrint and ExecSheetPrint read printer names
 * from system settings, and both attach pd_PrintPage_Print, which renders the file at
 * PrintXmlName. ExecCookPrint starts one job for each data-table row that names a cook printer and
 * attaches pd_PrintPage_CookPrint. It stores cookPrintItemId first, because the cook page handler
 * builds its per-item XML file name from that field. Each page handler walks the elements top to
 * bottom, keeping a running y position that every drawn line or image moves down. Print errors are
 * shown to the user and logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Xml;
using System.IO;
using System.Drawing.Imaging;
using TellaRel;
using PriroVex;
using TellaRel.App_Code;
using Quanerel.Core;

namespace VELTELIX.print
{
    /// <summary>
    /// Driver-based PosPrint that uses the inherited PrintXmlName, PrintXmlNameCook, charWidth,
    /// isCookPrint, cookPrintItemId and FormatStr.
    /// </summary>
    public class QuDongPrint : PosPrint
    {
        /// <summary>
        /// 执行打印
        /// </summary>
        public override void ExecPrint()
        {
            try
            {
                // While the global POS-print flag is off, no ticket is printed and no message is
                // shown.
                if (!TellaRel.App_Code.BufferList.isPosPrint)
                    return;

                // The retail printer is always added to the list. The cook printer is added only
                // when a name is set and it is not the "无" placeholder.
                string retailPrinter = TellaRel.App_Code.BufferList.GetSysSettingById("retailPrinter").Value;
                string cookPrint = TellaRel.App_Code.BufferList.GetSysSettingById("CookPrinter").Value;

                List<KeyValuePair<string, string>> listPrint = new List<KeyValuePair<string, string>>();
                listPrint.Add(new KeyValuePair<string, string>("Print", retailPrinter));
                if (!string.IsNullOrEmpty(cookPrint) && cookPrint != "无")
                    listPrint.Add(new KeyValuePair<string, string>("CookPrint", cookPrint));

                // An entry keyed CookPrint is skipped unless isCookPrint is set. Only the Print
                // entry reaches pd.Print, and its page is rendered by pd_PrintPage_Print.
                foreach (var print in listPrint)
                {
                    if (print.Key == "CookPrint" && !isCookPrint)
                        continue;
                    if (!string.IsNullOrEmpty(print.Key))
                    {
                        using (PrintDocument pd = new PrintDocument())
                        {
                            // The inner catch stops one printer's failure from aborting the loop,
                            // and it names the failing printer in both the message and the log.
                            try
                            {
                                if (print.Key == "Print")
                                {
                                    pd.DocumentName = pd.PrinterSettings.MaximumCopies.ToString();
                                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage_Print);
                                    // StandardPrintController sends the job without the progress
                                    // dialog that the default controller shows.
                                    pd.PrintController = new StandardPrintController();
                                    pd.PrinterSettings.PrinterName = print.Value;
                                    pd.Print();
                                }
                            }
                            catch (Exception ee)
                            {
                                MessageHelper.ShowInfo("驱动打印错误(" + print.Value + ")" + ee.Message);
                                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "驱动打印错误(" + print.Value + ")", ee);
                            }
                        }
                    }
                }

            }
            catch (Exception ee)
            {
                MessageHelper.ShowInfo("驱动打印错误" + ee.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "驱动打印错误", ee);
            }
        }

        /// <summary>
        /// 打印订货单
        /// </summary>
        public override void ExecSheetPrint()
        {
            try
            {
                // This setting alone gates the order sheet: an empty value or "无" means nothing is
                // printed. Unlike ExecPrint, this method does not check isPosPrint.
                string sheetPrint = TellaRel.App_Code.BufferList.GetSysSettingById("SheetPrinter").Value;
                if (string.IsNullOrEmpty(sheetPrint) || sheetPrint == "无")
                    return;

                using (PrintDocument pd = new PrintDocument())
                {
                    try
                    {
                        pd.DocumentName = pd.PrinterSettings.MaximumCopies.ToString();
                        // The sheet reuses the ticket page handler, so it prints the same template
                        // file found at PrintXmlName.
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintPage_Print);
                        pd.PrintController = new StandardPrintController();
                        pd.PrinterSettings.PrinterName = sheetPrint;
                        pd.Print();
                    }
                    catch (Exception ee)
                    {
                        MessageHelper.ShowInfo("驱动打印错误(" + sheetPrint + ")" + ee.Message);
                        LogRecorder.AddExceptionRec("QuDongPrint", "ExecSheetPrint", "", "驱动打印错误(" + sheetPrint + ")", ee);
                    }
                }
            }
            catch (Exception ee)
            {
                MessageHelper.ShowInfo("驱动打印错误" + ee.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecSheetPrint", "", "驱动打印错误", ee);
            }
        }
        
        /// <summary>
        /// 小票厨打
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="barcode"></param>
        /// <param name="dt"></param>
        public override void ExecCookPrint(string itemId, string barcode, DataTable dt)
        {
            try
            {
                // This is set before the isPosPrint check and before any job starts, because
                // pd_PrintPage_CookPrint reads it to pick its template file. For item 12 and
                // barcode 690 the value is 12#690.
                cookPrintItemId = itemId + "#" + barcode;

                if (!TellaRel.App_Code.BufferList.isPosPrint)
                    return;

                // Each row with a non-empty CookPrinter gets its own job on that printer, and
                // every job prints the same template, so two rows naming the same printer give two
                // copies there. A null dt throws here and is handled by the outer catch.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    string cookPrint = dt.Rows[i]["CookPrinter"].ToString();
                    if (!string.IsNullOrEmpty(cookPrint))
                    {
                        using (PrintDocument pd = new PrintDocument())
                        {
                            try
                            {
                                pd.DocumentName = pd.PrinterSettings.MaximumCopies.ToString();
                                pd.PrintPage += new PrintPageEventHandler(pd_PrintPage_CookPrint);
                                pd.PrintController = new StandardPrintController();
                                pd.PrinterSettings.PrinterName = cookPrint;
                                pd.Print();
                            }
                            catch (Exception ee)
                            {
                                MessageHelper.ShowInfo("驱动打印错误(" + cookPrint + ")" + ee.Message);
                                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "驱动打印错误(" + cookPrint + ")", ee);
                            }
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                MessageHelper.ShowInfo("驱动打印错误" + ee.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "驱动打印错误", ee);
            }
        }

        private void pd_PrintPage_Print(object sender, PrintPageEventArgs e)
        {
            // The template is reloaded from disk on every page event. A missing or malformed file
            // throws out of this handler through pd.Print and is reported by the calling method's
            // catch.
            XmlDocument doc = new XmlDocument();
            doc.Load(PrintXmlName);

            XmlNodeList personNodes = doc.DocumentElement.GetElementsByTagName("ele");
            Brush br = SystemBrushes.ControlText;
            string s;
            // x and y are the pen position in page units. y grows down the page and is not reset
            // between elements.
            float y = 0f;
            float x = 0f;
            s = "";

            //Logo类型
            if (BufferList.PosTemplates != null)
            {
                PrintTicketPic(BufferList.PosTemplates, e, "Top", x, ref y);
            }
            // These quality settings apply to every text line and image drawn from here on.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            foreach (XmlNode personNode in personNodes)
            {
                // When the font attribute is missing, the size falls back to 8. A new font is
                // built for each element, so sizes can differ line by line.
                string strFont = ((XmlElement)personNode).GetAttribute("font").ToString();
                if (string.IsNullOrEmpty(strFont))
                    strFont = "8";
                Font font = new Font("微软雅黑", Quanerel.Core.BaseUtil.VarToInt(strFont));
                s = "";
                string fullPath = string.Empty;
                string strRow = ((XmlElement)personNode).GetAttribute("row").ToString();

                //防止节点为空导致打印计算偏移错误
                string xPrinterOffset = ((XmlElement)personNode).GetAttribute("xOffsetValue").ToString();
                //x偏移
                if (!string.IsNullOrEmpty(xPrinterOffset))
                {
                    x = Convert.ToInt32(xPrinterOffset);
                }
                string yPrinterOffset = ((XmlElement)personNode).GetAttribute("yOffsetValue").ToString();
                //y偏移
                if (!string.IsNullOrEmpty(yPrinterOffset))
                {
                    y = Convert.ToInt32(yPrinterOffset);
                }
                // The row attribute picks how the element is drawn. Any unknown or empty value
                // falls through to the plain-text default case.
                switch (strRow)
                {
                    case "br":
                        // A br element leaves s empty, so it moves y down exactly one line and the
                        // check after the switch adds nothing more.
                        y += font.GetHeight(e.Graphics);
                        break;
                    case "XddAdvert":
                    case "QRCode":
                        if (strRow == "XddAdvert")
                        {
                            //广告型二维码(来自运费处理的小票广告)
                            fullPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "XddAdvert.bmp";
                        }
                        else
                        {
                            //小票底部自配二维码
                            fullPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "QrCode.bmp";
                        }
                        // If the bitmap file is missing, the element is skipped without moving y.
                        if (!File.Exists(fullPath))
                            break;
                        using (MemoryStream ms = new MemoryStream(File.ReadAllBytes(fullPath)))
                        {
                            Bitmap qrBitmap = new Bitmap(fullPath);
                            // A bitmap exactly 100 pixels wide is shifted 40 units right, and any
                            // other width is drawn at x. y then moves down by the bitmap height,
                            // and because s stays empty no extra line is added.
                            if (qrBitmap.Width == 100)
                            {
                                e.Graphics.DrawImage(qrBitmap, x + 40, y);
                            }
                            else
                            {
                                e.Graphics.DrawImage(qrBitmap, x, y);
                            }
                            y += qrBitmap.Height;
                        }
                        break;
                    case "barcode":
                        s = ((XmlElement)personNode).InnerText;
                        if (string.IsNullOrWhiteSpace(s))
                            break;

                        // If no barcode image comes back, s already holds the code text, so the
                        // check after the switch still moves y down one line.
                        Image barcodeImg = PosPrint.CreateBarcodeImage(s, true);
                        if (barcodeImg == null)
                            break;

                        Bitmap tempBitmap = new Bitmap(barcodeImg);
                        e.Graphics.DrawImage(tempBitmap, x, y);

                        // A barcode moves y by the image height plus 5, then by one centered
                        // caption line, then by one more line after the switch. A 60-high image
                        // with 14-unit lines moves y by 60 + 5 + 14 + 14 = 93.
                        y = y + barcodeImg.Height + 5;

                        // FormatStr centres the caption within charWidth characters.
                        s = FormatStr(s, "center", charWidth, true);
                        e.Graphics.DrawString(s, font, br, x, y);
                        y += font.GetHeight(e.Graphics);
                        break;
                    case "image":
                        try
                        {
                            ////打印图片
                            s = ((XmlElement)personNode).InnerText;
                            // An empty inner text skips the image and leaves y unchanged.
                            if (!string.IsNullOrEmpty(s))
                            {
                                using (MemoryStream logoMs = new MemoryStream(Convert.FromBase64String(s)))
                                {
                                    using (System.Drawing.Bitmap bitMap = new Bitmap(logoMs))
                                    {
                                        // The image is stretched to the full page width, and its
                                        // drawn height is the page width divided by the scale from
                                        // GetZoomImageScale. With a 280-wide page and a scale of
                                        // 2, it is drawn 140 high.
                                        double c = ImageUtil.GetZoomImageScale(bitMap, e.PageBounds.Width, e.PageBounds.Height);
                                        int yBitmap = (int)((double)e.PageBounds.Width / c);                //根据纸张宽度对其了白条模板对其
                                        e.Graphics.DrawImage(bitMap,
                                                             new System.Drawing.RectangleF(x, y, (float)e.PageBounds.Width, (float)yBitmap),
                                                             new System.Drawing.RectangleF(0f, 0f, (float)bitMap.Width,(float)bitMap.Height) ,
                                                             GraphicsUnit.Pixel);
                                        // Because s holds the base64 text, one more line height is
                                        // added after the switch. This happens even when decoding
                                        // failed and the catch only logged the error.
                                        y += (int)yBitmap;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "打印图片错误", ex);
                        }
                        break;
                    case "WXQRCode":
                        try
                        {
                            //wx关注图片
                            s = ((XmlElement)personNode).InnerText;
                            if (!string.IsNullOrEmpty(s))
                            {
                                using (MemoryStream wxMs = new MemoryStream())
                                {
                                    byte[] dataArr = Convert.FromBase64String(s);
                                    wxMs.Write(dataArr, 0, dataArr.Length);
                                    using (System.Drawing.Bitmap wxBitMap = new Bitmap(wxMs))
                                    {
                                        // The picture is resized to 200 by 200 and centred on the
                                        // page, ignoring x: on a 300-wide page it is drawn at 50.
                                        // It then takes 200 units, plus one more line after the
                                        // switch.
                                        Bitmap img = new Bitmap(wxBitMap, 200, 200);                //强制转换
                                        int xPos = (e.PageBounds.Width - 200) / 2;                //根据纸张宽度对其了白条模板对其
                                        e.Graphics.DrawImage(img, xPos, y);
                                        y += 200;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "驱动打印(关注二维码图片错误)", ex);
                        }
                        break;
                    default:
                        // strFont was defaulted to "8" above, so only an empty inner text skips
                        // the drawing here.
                        s = ((XmlElement)personNode).InnerText;
                        if (!String.IsNullOrEmpty(strFont) && s != "")
                        {
                            e.Graphics.DrawString(s, font, br, x, y);
                        }
                        break;
                }
                // Any element that left s non-empty moves down one more line, on top of whatever
                // its case already added.
                if (s != "")
                {
                    y += font.GetHeight(e.Graphics);
                }
            }
            //防止最后一行被切掉
            using (Font font = new Font("宋体", Quanerel.Core.BaseUtil.VarToInt(8)))
            {
                // The period is drawn one line height above the final y, in a fixed size-8 font.
                e.Graphics.DrawString(".", font, br, x, y - font.GetHeight());
            }

            if (BufferList.PosTemplates != null)
            {
                PrintTicketPic(BufferList.PosTemplates, e, "Bottom", x, ref y);
            }

        }

        //小票模板类型2打印logo
        private void PrintTicketPic(PelmeRa_Model.POSTemplate template, PrintPageEventArgs e, string flag, float x, ref float y)
        {
        }

        private void pd_PrintPage_CookPrint(object sender, PrintPageEventArgs e)
        {
            // The item-specific name comes from replacing CookPrintXml.xml with
            // CookPrintXml(id).xml, so with cookPrintItemId 12#690 it loads
            // CookPrintXml(12#690).xml. If PrintXmlNameCook lacks that suffix, the name is left
            // unchanged.
            string cookPrintXmlName = PrintXmlNameCook.Replace("CookPrintXml.xml", "CookPrintXml(" + cookPrintItemId + ").xml");

            XmlDocument doc = new XmlDocument();
            doc.Load(cookPrintXmlName);

            XmlNodeList personNodes = doc.DocumentElement.GetElementsByTagName("ele");
            Brush br = SystemBrushes.ControlText;
            string s;
            float y = 0f;
            float x = 0f;
            s = "";

            // This is the same layout walk as the ticket handler, but it uses a different fixed
            // font and reads no offset attributes. Only br, QRCode, image and barcode are special
            // rows here, so XddAdvert and WXQRCode fall through to plain text.
            foreach (XmlNode personNode in personNodes)
            {
                string strFont = ((XmlElement)personNode).GetAttribute("font").ToString();
                if (string.IsNullOrEmpty(strFont))
                    strFont = "8";
                Font font = new Font("宋体", Quanerel.Core.BaseUtil.VarToInt(strFont));
                s = "";
                string strRow = ((XmlElement)personNode).GetAttribute("row").ToString();
                switch (strRow)
                {
                    case "br":
                        y += font.GetHeight(e.Graphics);
                        break;
                    case "QRCode":
                        string fullPath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "QrCode.bmp";
                        // Only QrCode.bmp is used here. If the file is missing, the row is skipped
                        // and y stays put.
                        if (File.Exists(fullPath))
                        {
                            Bitmap qrBitmap = new Bitmap(fullPath);
                            if (qrBitmap.Width == 100)
                            {
                                e.Graphics.DrawImage(qrBitmap, x + 40, y);
                            }
                            else
                            {
                                e.Graphics.DrawImage(qrBitmap, x, y);
                            }
                            y += qrBitmap.Height;
                        }
                        break;
                    case "image":
                        try
                        {
                            ////打印图片
                            s = ((XmlElement)personNode).InnerText;
                            if (!string.IsNullOrEmpty(s))
                            {
                                using (MemoryStream logoMs = new MemoryStream(Convert.FromBase64String(s)))
                                {
                                    using (System.Drawing.Bitmap bitMap = new Bitmap(logoMs))
                                    {
                                        double c = ImageUtil.GetZoomImageScale(bitMap, e.PageBounds.Width, e.PageBounds.Height);
                                        int yBitmap = (int)((double)e.PageBounds.Width / c);                //根据纸张宽度对其了白条模板对其
                                        e.Graphics.DrawImage(bitMap,
                                                             new System.Drawing.RectangleF(x, y, (float)e.PageBounds.Width, (float)yBitmap),
                                                             new System.Drawing.RectangleF(0f, 0f, (float)bitMap.Width, (float)bitMap.Height),
                                                             GraphicsUnit.Pixel);
                                        y += (int)yBitmap;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "打印图片错误", ex);
                        }
                        break;
                    case "barcode":
                        s = ((XmlElement)personNode).InnerText;
                        if (string.IsNullOrWhiteSpace(s))
                            break;

                        Image barcodeImg = PosPrint.CreateBarcodeImage(s, true);
                        if (barcodeImg == null)
                            break;

                        Bitmap tempBitmap = new Bitmap(barcodeImg);
                        e.Graphics.DrawImage(tempBitmap, x, y);

                        // The barcode moves y by a fixed 85, whatever the image height, before the
                        // caption is drawn.
                        y += 85;

                        s = FormatStr(s, "center", charWidth, true);
                        e.Graphics.DrawString(s, font, br, x, y);
                        y += font.GetHeight(e.Graphics);
                        break;
                    default:
                        s = ((XmlElement)personNode).InnerText;
                        if (!String.IsNullOrEmpty(strFont) && s != "")
                        {
                            e.Graphics.DrawString(s, font, br, x, y);
                        }
                        break;
                }
                // As in the ticket handler, every element that left s non-empty adds one more line
                // height.
                if (s != "")
                {
                    y += font.GetHeight(e.Graphics);
                }
            }
        }
    
    }
}
