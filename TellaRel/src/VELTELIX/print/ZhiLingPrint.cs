/*
 * Prints receipts, sheets and kitchen tickets by sending raw text and bitmap commands to a printer
 * port opened through the Win32 CreateFile call. Each Exec method reads port names from BufferList
 * system settings, opens a ZebraGesigner on the port, loads an XML print file and walks its ele
 * elements. The row attribute of each element selects the output: a title, a blank line, a bitmap
 * file, a barcode image, a Base64 image or plain text. Receipt printing wraps the elements with
 * optional template pictures from POSTemplateBLL, and each method sends a cut command when
 * Print_Cut is "1". ZebraGesigner holds one handle, so Open must come before Write, WriteBitmap
 * and CutPaper, and Close ends each use.
 */
using PriroVex;
using PelmeRa_BLL;
using PelmeRa_Model;
using TellaRel;
using TellaRel.App_Code;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Xml;

namespace VELTELIX.print
{
    /// <summary>
    ///  带打印指令的打印(指令打印机使用的接口类)
    /// </summary>
    public class ZhiLingPrint : PosPrint
    {

        #region 父类方法 重写
        /// <summary>
        /// 执行打印指令(直接连接打印机打印)
        /// </summary>
        public override void ExecPrint()
        {
            // Any exception not caught by the per-port handler below, such as one raised while
            // reading the settings, is shown to the user and logged here instead of reaching the
            // caller.
            try
            {
                // Nothing is sent while BufferList.isPosPrint is false.
                if (!BufferList.isPosPrint)
                    return;
                ZebraGesigner zg = new ZebraGesigner();
                string isbarcode = BufferList.GetSysSettingById("System_Print_IsBarcode").Value;
                //小票端口
                string portName = BufferList.GetSysSettingById("Retail_CmdPrint_Port").Value;
                //出单机端口
                string portName2 = BufferList.GetSysSettingById("Retail_CmdPrint_Port2").Value;
                // The list always holds the receipt port under the key "Print". The kitchen port
                // is added under "CookPrint" only when the second setting is neither empty nor
                // "无", e.g. settings "COM3" and "无" give a single entry.
                List<KeyValuePair<string, string>> portNames = new List<KeyValuePair<string, string>>();
                portNames.Add(new KeyValuePair<string, string>("Print", portName));
                if (!string.IsNullOrEmpty(portName2) && portName2 != "无")
                {
                    portNames.Add(new KeyValuePair<string, string>("CookPrint", portName2));
                }
                foreach (var item in portNames)
                {
                    // The kitchen port prints only ExecCookPrint's document.
                    if (item.Key != "Print")
                    {
                        continue;
                    }
                    try
                    {
                        if (item.Key == "CookPrint" && !PosPrint.isCookPrint)
                        {
                            return;
                        }
                        //连接端口
                        var openflag = zg.Open(item.Value);
                        // A fixed 200 ms pause follows CreateFile before the result is checked and
                        // any data is written.
                        Thread.Sleep(200);
                        if (!openflag)
                        {
                            throw new Exception("端口打不开，打印失败！");
                        }
                        XmlDocument xmldoc = new XmlDocument();
                        if (item.Key == "Print")
                        {
                            // The receipt layout comes from the file named by PrintXmlName.
                            xmldoc.Load(PrintXmlName);
                        }
                        // GetElementsByTagName returns every ele descendant of the root at any
                        // depth, in document order, so nested ele elements are printed too.
                        XmlNodeList nodelist = xmldoc.DocumentElement.GetElementsByTagName("ele");


                        // Top template pictures go before the XML elements and Bottom pictures
                        // after them, in both cases only while a POS template is loaded.
                        if (item.Key == "Print" && BufferList.PosTemplates != null)
                        {
                            PrintTicketPic(BufferList.PosTemplates, zg, "Top");
                        }
                        foreach (XmlNode element in nodelist)
                        {
                            string eleStr = "";
                            // GetAttribute returns an empty string when row is absent, so such
                            // elements reach the default plain-text case.
                            string format = ((XmlElement)element).GetAttribute("row").ToString();
                            string path = String.Empty;
                            switch (format)
                            {
                                case "bt":
                                    //是否为标题
                                    eleStr = ((XmlElement)element).InnerText;
                                    zg.Write("");//换行
                                    zg.Write(eleStr);
                                    zg.Write("\x1C" + "!" + "\x02");//50号粗字体
                                    zg.Write("\x1B" + "!" + "\x02");//叠加粗字体
                                    zg.Write("\n\r");
                                    break;
                                case "br":
                                    zg.Write(" ");
                                    zg.Write("\n\r");
                                    break;
                                // Both cases read a fixed bitmap file from the application base
                                // directory and print nothing when that file is missing.
                                case "XddAdvert":
                                case "QRCode":
                                    if (format == "XddAdvert")
                                    {
                                        path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "XddAdvert.bmp";//小易点图片
                                    }
                                    else
                                    {
                                        path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "QrCode.bmp";//扫一扫二维码
                                    }
                                    if (File.Exists(path))
                                    {
                                        // Because the bytes are read up front, the Bitmap is built
                                        // from memory instead of from the file path.
                                        using (var mem = new MemoryStream(File.ReadAllBytes(path)))
                                        {
                                            Bitmap bp = new Bitmap(mem);
                                            zg.WriteBitmap(bp);
                                        }
                                    }
                                    break;
                                // A blank or whitespace-only barcode skips to the next element
                                // with nothing written. Otherwise a line break is written, then
                                // the barcode image when CreateBarcodeImage returns one, then the
                                // barcode text passed through FormatStr with "center" and
                                // charWidth.
                                case "barcode":
                                    {
                                        //是否条码
                                        eleStr = ((XmlElement)element).InnerText;
                                        //条码不为空才打印
                                        if (string.IsNullOrWhiteSpace(eleStr))
                                            continue;
                                        //换行
                                        zg.Write("\n\r");
                                        var image = CreateBarcodeImage(eleStr, false);
                                        if (image != null)
                                        {
                                            Bitmap bp = new Bitmap(image); zg.WriteBitmap(bp);
                                        }
                                        eleStr = FormatStr(eleStr, "center", charWidth, true);
                                        zg.Write(eleStr);
                                        break;
                                    }
                                // The element text carries Base64 image data. A decode or bitmap
                                // error is logged and the element is skipped without ending the
                                // print.
                                case "image":
                                    try
                                    {
                                        eleStr = ((XmlElement)element).InnerText;
                                        if (!string.IsNullOrEmpty(eleStr))
                                        {
                                            using (MemoryStream mems = new MemoryStream())
                                            {
                                                byte[] mbytes = Convert.FromBase64String(eleStr);
                                                mems.Write(mbytes, 0, mbytes.Length);
                                                using (Bitmap bp = new Bitmap(mems)) //根据Bitmap获取完整大小的图片
                                                {
                                                    zg.WriteBitmap(bp);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogRecorder.AddExceptionRec("ZhiLingPrint", "ExecPrint", "", "打印图片错误", ex);
                                    }
                                    break;
                                case "WXQRCode":
                                    try
                                    {
                                        eleStr = ((XmlElement)element).InnerText;
                                        if (!string.IsNullOrEmpty(eleStr))
                                        {
                                            using (MemoryStream mems = new MemoryStream())
                                            {
                                                byte[] mbytes = Convert.FromBase64String(eleStr);
                                                mems.Write(mbytes, 0, mbytes.Length);
                                                using (Bitmap bp = new Bitmap(mems)) //根据Bitmap获取完整大小的图片
                                                {
                                                    // The follow QR code is scaled to 400 by 400 pixels
                                                    // whatever its original size, then rasterised.
                                                    Bitmap newbp = new Bitmap(bp, 400, 400);
                                                    zg.WriteBitmap(newbp);
                                                }
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        LogRecorder.AddExceptionRec("ZhiLingPrint", "ExecPrint", "", "驱动打印(关注二维码图片错误)", ex);
                                    }
                                    break;
                                // Any other row value, including none, prints the element text
                                // followed by LF and CR.
                                default:
                                    eleStr = ((XmlElement)element).InnerText;
                                    zg.Write(eleStr);
                                    zg.Write("\n\r");
                                    break;
                            }
                        }
                        // This runs only after all elements were written without an uncaught
                        // error, so a failure earlier in the port block leaves out the bottom
                        // picture and the cut.
                        if (item.Key == "Print" && BufferList.PosTemplates != null)
                        {
                            PrintTicketPic(BufferList.PosTemplates, zg, "Bottom");
                        }
                        // The paper is cut only when the Print_Cut setting equals "1"; any other
                        // value leaves the ticket uncut.
                        if (BufferList.GetSysSettingById("Print_Cut").Value == "1")
                        {
                            //执行打印
                            zg.CutPaper();
                        }
                    }
                    catch (Exception ex0)
                    {
                        // Errors for one port are shown with the port entry, which KeyValuePair
                        // formats as a pair such as "[Print, COM3]"; the loop then moves on to the
                        // next port.
                        MessageHelper.ShowInfo("指令打印错误(" + item + ")" + ex0.Message);
                        LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误(" + item + ")", ex0);
                    }
                    finally
                    {
                        // The handle is closed after each port, whether or not printing succeeded,
                        // before the same ZebraGesigner opens the next port.
                        zg.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo("指令打印错误" + ex.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误", ex);
            }
        }
        /// <summary>
        /// 执行单据打印指令(直接连接打印机打印)
        /// </summary>
        public override void ExecSheetPrint()
        {
            try
            {
                string type = BufferList.GetSysSettingById("Sheet_CmdPrint_Type").Value;
                string portName = BufferList.GetSysSettingById("Sheet_CmdPrint_Port").Value;
                // Sheet printing is skipped unless both the Sheet_CmdPrint_Type and the
                // Sheet_CmdPrint_Port settings are non-empty.
                if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(portName))
                {
                    return;
                }
                // Unlike ExecPrint, this path does not check BufferList.isPosPrint, prints no
                // template pictures and uses one port only.
                ZebraGesigner zg = new ZebraGesigner();
                try
                {
                    //连接端口
                    var openflag = zg.Open(portName);
                    Thread.Sleep(200);
                    if (!openflag)
                    {
                        throw new Exception("端口打不开，打印失败！");
                    }
                    XmlDocument xmldoc = new XmlDocument();
                    // The sheet uses the same PrintXmlName file as the receipt, and its element
                    // cases produce the same output as in ExecPrint.
                    xmldoc.Load(PrintXmlName);

                    XmlNodeList nodelist = xmldoc.DocumentElement.GetElementsByTagName("ele");


                    foreach (XmlNode element in nodelist)
                    {
                        string eleStr = "";
                        string format = ((XmlElement)element).GetAttribute("row").ToString();
                        string path = String.Empty;
                        switch (format)
                        {
                            case "bt":
                                //是否为标题
                                eleStr = ((XmlElement)element).InnerText;
                                zg.Write("");//换行
                                zg.Write(eleStr);
                                zg.Write("\x1C" + "!" + "\x02");//50号粗字体
                                zg.Write("\x1B" + "!" + "\x02");//叠加粗字体
                                zg.Write("\n\r");
                                break;
                            case "br":
                                zg.Write(" ");
                                zg.Write("\n\r");
                                break;
                            case "XddAdvert":
                            case "QRCode":
                                if (format == "XddAdvert")
                                {
                                    path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "XddAdvert.bmp";//小易点图片
                                }
                                else
                                {
                                    path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "QrCode.bmp";//扫一扫二维码
                                }
                                if (File.Exists(path))
                                {
                                    using (var mem = new MemoryStream(File.ReadAllBytes(path)))
                                    {
                                        Bitmap bp = new Bitmap(mem);
                                        zg.WriteBitmap(bp);
                                    }
                                }
                                break;
                            case "image":
                                try
                                {
                                    eleStr = ((XmlElement)element).InnerText;
                                    if (!string.IsNullOrEmpty(eleStr))
                                    {
                                        using (MemoryStream mems = new MemoryStream())
                                        {
                                            byte[] mbytes = Convert.FromBase64String(eleStr);
                                            mems.Write(mbytes, 0, mbytes.Length);
                                            using (Bitmap bp = new Bitmap(mems)) //根据Bitmap获取完整大小的图片
                                            {
                                                zg.WriteBitmap(bp);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogRecorder.AddExceptionRec("ZhiLingPrint", "ExecPrint", "", "打印图片错误", ex);
                                }
                                break;
                            case "barcode":
                                {
                                    //是否条码
                                    eleStr = ((XmlElement)element).InnerText;
                                    //条码不为空才打印
                                    if (string.IsNullOrWhiteSpace(eleStr))
                                        continue;
                                    //换行
                                    zg.Write("\n\r");
                                    var image = CreateBarcodeImage(eleStr, false);
                                    if (image != null)
                                    {
                                        Bitmap bp = new Bitmap(image); zg.WriteBitmap(bp);
                                    }
                                    eleStr = FormatStr(eleStr, "center", charWidth, true);
                                    zg.Write(eleStr);
                                    break;
                                }
                            case "WXQRCode":
                                try
                                {
                                    eleStr = ((XmlElement)element).InnerText;
                                    if (!string.IsNullOrEmpty(eleStr))
                                    {
                                        using (MemoryStream mems = new MemoryStream())
                                        {
                                            byte[] mbytes = Convert.FromBase64String(eleStr);
                                            mems.Write(mbytes, 0, mbytes.Length);
                                            using (Bitmap bp = new Bitmap(mems)) //根据Bitmap获取完整大小的图片
                                            {
                                                Bitmap newbp = new Bitmap(bp, 400, 400);
                                                zg.WriteBitmap(newbp);
                                            }
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    LogRecorder.AddExceptionRec("ZhiLingPrint", "ExecPrint", "", "指令打印(关注二维码图片错误)", ex);
                                }
                                break;
                            default:
                                eleStr = ((XmlElement)element).InnerText;
                                zg.Write(eleStr);
                                zg.Write("\n\r");
                                break;
                        }
                    }
                    // As for receipts, the sheet is cut only when Print_Cut equals "1".
                    if (BufferList.GetSysSettingById("Print_Cut").Value == "1")
                    {
                        //执行打印
                        zg.CutPaper();
                    }
                }
                catch (Exception ex0)
                {
                    // The message names the configured port, and the handle is still closed in the
                    // finally block below.
                    MessageHelper.ShowInfo("指令打印错误(" + portName + ")" + ex0.Message);
                    LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误(" + portName + ")", ex0);
                }
                finally
                {
                    zg.Close();
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo("指令打印错误" + ex.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误", ex);
            }
        }

        /// <summary>
        /// 打印小票图片
        /// </summary>
        /// <param name="template"></param>
        /// <param name="zg"></param>
        /// <param name="flag"></param>
        private void PrintTicketPic(POSTemplate template, ZebraGesigner zg, string flag)
        {
            // Loads the picture rows for the template's Id; when there is no table or no row,
            // nothing is printed.
            DataTable dt = new POSTemplateBLL().GetPosTemplatePics(template.Id);
            if (dt == null || dt.Rows.Count == 0)
            {
                return;
            }
            // Only the first row whose Position equals flag is used, "Top" before the receipt body
            // and "Bottom" after it; a template with no matching row prints nothing for that
            // position.
            DataRow newRow = dt.Select().FirstOrDefault(a => a["Position"].ToString() == flag);
            if (newRow == null)
            {
                return;
            }
            //打印小票图片宽度高度，用于控制图片大小问题
            float picWidth;
            // A missing or non-numeric PicWidth or PicHeight falls back to the inherited PicWidth
            // or PicHeight member. The values are truncated to whole pixels for the resize, e.g.
            // "120.7" becomes 120.
            if (!float.TryParse(newRow["PicWidth"].ToString(), out picWidth))
            {
                picWidth = PicWidth;
            }
            float picHeight;
            if (!float.TryParse(newRow["PicHeight"].ToString(), out picHeight))
            {
                picHeight = PicHeight;
            }
            using (MemoryStream mems = new MemoryStream())
            {
                // FileData must hold a byte array; any other value makes this cast throw, and
                // ExecPrint's per-port handler then reports the error.
                byte[] mbytes = (Byte[])newRow["FileData"];
                mems.Write(mbytes, 0, mbytes.Length);
                using (Bitmap bmp = new Bitmap(mems))
                {
                    //根据Bitmap获取完整大小的图片
                    Bitmap newbp = new Bitmap(bmp, (int)picWidth, (int)picHeight);
                    // The picture is resized to the chosen width and height first, and WriteBitmap
                    // then rasterises it in 24-dot bands.
                    zg.WriteBitmap(newbp);
                }
            }
        }

        /// <summary>
        /// 执行厨房单打印指令(直接连接打印机打印)
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="barcode"></param>
        public override void ExecCookPrint(string itemId, string barcode, DataTable dt = null)
        {
            try
            {
                // The item id and the barcode are joined with '#' and stored in
                // PosPrint.cookPrintItemId before the isPosPrint check, so the value is set even
                // when no ticket prints.
                PosPrint.cookPrintItemId = itemId + "#" + barcode;
                if (!BufferList.isPosPrint)
                    return;
                ZebraGesigner zg = new ZebraGesigner();
                string isbarcode = BufferList.GetSysSettingById("System_Print_IsBarcode").Value;
                //小票端口
                string portName = BufferList.GetSysSettingById("Retail_CmdPrint_Port").Value;
                //出单机端口
                string portName2 = BufferList.GetSysSettingById("Retail_CmdPrint_Port2").Value;
                List<KeyValuePair<string, string>> portNames = new List<KeyValuePair<string, string>>();
                portNames.Add(new KeyValuePair<string, string>("Print", portName));
                if (!string.IsNullOrEmpty(portName2) && portName2 != "无")
                {
                    portNames.Add(new KeyValuePair<string, string>("CookPrint", portName2));
                }
                foreach (var item in portNames)
                {
                    // The receipt port gets no kitchen ticket.
                    if (item.Key != "CookPrint")
                    {
                        continue;
                    }
                    try
                    {
                        // When kitchen printing is off, the whole method returns here without
                        // opening the port.
                        if (item.Key == "CookPrint" && !PosPrint.isCookPrint)
                        {
                            return;
                        }
                        //连接端口
                        var openflag = zg.Open(item.Value);
                        Thread.Sleep(200);
                        if (!openflag)
                        {
                            throw new Exception("端口打不开，打印失败！");
                        }
                        XmlDocument xmldoc = new XmlDocument();
                        if (item.Key == "CookPrint")
                        {
                            // Each kitchen ticket has its own XML file named from cookPrintItemId,
                            // e.g. item "12" and barcode "690" turn CookPrintXml.xml into
                            // CookPrintXml(12#690).xml. If PrintXmlNameCook does not contain
                            // "CookPrintXml.xml", the name is used unchanged.
                            var tempprintXmlName = PrintXmlNameCook.Replace("CookPrintXml.xml", "CookPrintXml(" + PosPrint.cookPrintItemId + ").xml");
                            xmldoc.Load(tempprintXmlName);
                        }
                        XmlNodeList nodelist = xmldoc.DocumentElement.GetElementsByTagName("ele");

                        foreach (XmlNode element in nodelist)
                        {
                            string eleStr = "";
                            string format = ((XmlElement)element).GetAttribute("row").ToString();

                            // Kitchen tickets know fewer row types: only br, QRCode and barcode
                            // are special, and every other value, including bt and image, is
                            // printed as plain text.
                            switch (format)
                            {
                                case "br":
                                    zg.Write(" ");
                                    zg.Write("\n\r");
                                    break;
                                case "QRCode":
                                    string path = AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "QrCode.bmp";//二维码
                                    if (File.Exists(path))
                                    {
                                        // Unlike the receipt cases, this bitmap is built directly
                                        // from the file path.
                                        Bitmap bp = new Bitmap(path);
                                        zg.WriteBitmap(bp);
                                    }
                                    break;
                                case "barcode":
                                    {
                                        //是否条码
                                        eleStr = ((XmlElement)element).InnerText;
                                        //条码不为空才打印
                                        if (string.IsNullOrWhiteSpace(eleStr))
                                            continue;
                                        //换行
                                        zg.Write("\n\r");
                                        // The line break, the barcode image and the formatted text
                                        // are written exactly as in the receipt barcode case.
                                        var image = CreateBarcodeImage(eleStr, false);
                                        if (image != null)
                                        {
                                            Bitmap bp = new Bitmap(image); zg.WriteBitmap(bp);
                                        }
                                        eleStr = FormatStr(eleStr, "center", charWidth, true);
                                        zg.Write(eleStr);
                                        break;
                                    }
                                default:
                                    eleStr = ((XmlElement)element).InnerText;
                                    zg.Write(eleStr);
                                    zg.Write("\n\r");
                                    break;
                            }
                        }
                        // The kitchen ticket is cut under the same Print_Cut rule as the receipt.
                        if (BufferList.GetSysSettingById("Print_Cut").Value == "1")
                        {
                            //执行打印
                            zg.CutPaper();
                        }
                    }
                    catch (Exception ex0)
                    {
                        MessageHelper.ShowInfo("指令打印错误(" + item + ")" + ex0.Message);
                        LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误(" + item + ")", ex0);
                    }
                    finally
                    {
                        zg.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo("指令打印错误" + ex.Message);
                LogRecorder.AddExceptionRec("QuDongPrint", "ExecPrint", "", "指令打印错误", ex);
            }
        }
        #endregion
    }
    /// <summary>
    /// 0810打印
    /// </summary>
    public class ZebraGesigner
    {
        /// <summary>
        /// Win32 handle returned by CreateFile, or -1 when opening failed; each Open overwrites it,
        /// so one instance serves one port at a time.
        /// </summary>
        private int iHandle;

        [StructLayout(LayoutKind.Sequential)]//该特性用来封装Win32API（WriteFile）函数中会使用的OVERLAPPED结构体。
        private struct OVERLAPPED
        {
            private int Internal;
            private int InternalHigh;
            private int Offset;
            private int OffSetHigh;
            private int hEvent;
        }

        ///<summary>
        ///CreateFile，Win32 API函数，用来创建一个与串口的连接。
        ///</summary>
        [DllImport("kernel32.dll")]
        private static extern Int32 CreateFile(string lpFileName, UInt32 dwDesiredAccess,
        Int32 dwShareMode, Int32 lpSecurityAttributes, Int32 dwCreationDisposition,
        Int32 dwFlagsAndAttributes, Int32 hTemplateFile);

        ///<summary>
        ///WriteFile，Win32 API函数，用来向串口中发送数据。
        ///</summary>
        [DllImport("kernel32.dll")]
        private static extern Boolean WriteFile(Int32 hFile, byte[] lpBuffer, Int32 nNumberOfBytesToWriter,
        out Int32 lpNumberOfBytesWriten, out OVERLAPPED lpOverLapped);
        ///<summary>
        ///CloseHandle，Win32 API函数，用来关闭连接句柄。
        ///</summary>
        [DllImport("kernel32.dll")]
        private static extern Boolean CloseHandle(Int32 hObject);

        /// <summary>
        /// GETFONTHEX，REMARMIAS 厂商提供的动态链接库函数，用来生成条码打印指令。
        /// </summary>
        [DllImport("fnthex32.dll")]
        public static extern int GETFONTHEX(string barcodeText, string fontName, int orient, int height, int width, int isBold, int isItalic, StringBuilder returnBarcodeCMD);

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="port">串口名字 如：COM3</param>
        /// <returns>返回状态,bool类型</returns>
        public bool Open(string port)
        {

            // The port name is passed unchanged to CreateFile.
            iHandle = CreateFile(port, 0x40000000, 0, 0, 3, 0, 0);

            // -1 is the Win32 invalid-handle value, which Open maps to false.
            if (iHandle != -1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        ///  直接输入指令
        /// </summary>
        /// <param name="MyString">指令</param>
        /// <returns>是否发送成功</returns>
        public bool Write(string MyString)
        {
            // The text is encoded with Encoding.Default, whose code page depends on the platform
            // and system settings. The result is WriteFile's success flag, and the method throws
            // when the handle is -1.
            int lpNumberOfBytesWriten;
            OVERLAPPED lpOverLapped;

            //编码方式
            byte[] mybyte = System.Text.Encoding.Default.GetBytes(MyString);

            if (iHandle != -1)
            {
                return WriteFile(iHandle, mybyte, mybyte.Length, out lpNumberOfBytesWriten, out lpOverLapped);
            }
            else
            {
                throw new Exception("端口未打开~！");
            }
        }
        /// <summary>
        ///  直接输入byte指令
        /// </summary>
        /// <param name="sendByte">指令</param>
        /// <returns>是否发送成功</returns>
        public bool WriteBytes(byte[] sendByte)
        {
            int lpNumberOfBytesWriten;
            OVERLAPPED lpOverLapped;
            if (iHandle != -1)
            {
                // The array is sent unchanged in a single WriteFile call, and its success flag is
                // returned.
                return WriteFile(iHandle, sendByte, sendByte.Length, out lpNumberOfBytesWriten, out lpOverLapped);
            }
            else
            {
                throw new Exception("打印机端口未打开");
            }
        }


        /// <summary>
        /// 图片打印版本
        /// </summary>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public bool WriteBitmap(Bitmap bmp)
        {
            // Returns false without writing when the handle is -1. Otherwise the results of the
            // individual writes are not checked, and true is returned.
            if (iHandle != -1)
            {
                //分辨率模式，24针宽度为8 下面这句话的作用是让24针的分辨率与图片维度中的高分辨率匹配。
                byte[] mbytes = new byte[3] { 0x1B, 0x33, 0x00 };
                // This first use of mbytes sends a three-byte setup command; the array is then
                // cleared and reused as the three-byte column buffer.
                WriteBytes(mbytes);
                //重置为0
                mbytes[0] = 0x00; mbytes[1] = 0x00; mbytes[2] = 0x00;
                //最外层的循环就是按行来控制了。共循环bmp.Height / 24 + 1次，
                for (int j = 0; j < bmp.Height / 24 + 1; j++)
                {
                    //指令前缀
                    byte[] command = new byte[5] { 0x1B, 0x2A, 0x00, 0x00, 0x00 };
                    //指令前缀0x21代表双密度打印（纵向密度为8点密度，横向密度为8点密度）
                    command[2] = 0x21;
                    //左边那位的值Bmp.width%256，右边那位的值Bmp.width/256
                    command[3] = (byte)(bmp.Width % 256);
                    // The image width is split into low and high bytes, e.g. width 300 gives 44
                    // and 1, since 1 × 256 + 44 = 300.
                    command[4] = (byte)(bmp.Width / 256);
                    // Each band is one graphics command followed by three bytes per column; band j
                    // covers rows j*24 to j*24+23, and rows past the bottom of the image stay
                    // white.
                    WriteBytes(command);
                    //竖向循环，就是图片的每一列
                    for (int i = 0; i < bmp.Width; i++)
                    {
                        //这个循环就是控制打印出一个8*24个这样的小点阵。j * 24 + k < bmp.Height指的是最接近Bmp.Height的24的倍数。
                        //比如bmp.Height为455，那么j * 24 + k < bmp.Height即为456次，也就是一个24*8的点阵打印了456次，这样就覆盖了整个图片高度。
                        for (int k = 0; k < 24; k++)
                        {
                            //如果图片的高度比较小，那么就会有某次循环加入的数据。
                            if (((j * 24) + k) < bmp.Height)
                            {
                                //获取当前位置的色值，如果图片为灰白应该只包含黑白两种。
                                Color pixelColor = bmp.GetPixel(i, (j * 24) + k);

                                //如果当前位置的色值为黑色，那么更新该指令数组。这个指令操作有点特殊，我看的也不是很明白。
                                if (pixelColor.R == 0)
                                {
                                    // Row k of the band maps to byte k/8 and bit 128>>(k%8), with
                                    // the top dot in the high bit, e.g. k = 10 adds 32 to the
                                    // second byte. Only the red channel is tested, so any pixel
                                    // whose red value is 0 prints as a dot.
                                    mbytes[k / 8] += (byte)(128 >> (k % 8));
                                }
                            }
                        }
                        // One write per column means Width writes per band, e.g. a 300-pixel-wide
                        // image sends 300 three-byte writes in each band.
                        WriteBytes(mbytes);
                        //完成一个像素点阵的打印后就将该指令重置为0，以接受下一个像素点阵的打印指令。
                        mbytes[0] = 0x00; mbytes[1] = 0x00; mbytes[2] = 0x00;
                    }
                    //每完成一次24*height的打印后换行。
                    byte[] cmds = new byte[1] { 0x0A };
                    // A line feed ends each band before the command for the next band.
                    WriteBytes(cmds);
                }
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 出票
        /// </summary>
        public bool CutPaper()
        {
            int lpNumberOfBytesWriten;
            OVERLAPPED lpOverLapped;

            if (iHandle != -1)
            {
                // The cut bytes are sent in one WriteFile call; like Write, this throws when the
                // handle is -1.
                byte[] mybyte = new byte[4] { 0x1D, 0x56, 0x42, 0x01 };
                return WriteFile(iHandle, mybyte, mybyte.Length, out lpNumberOfBytesWriten, out lpOverLapped);
            }
            else
            {
                throw new Exception("端口未打开~！");
            }
        }

        /// <summary>
        ///关闭打印机连接
        /// </summary>
        /// <returns>是否关闭</returns>
        public bool Close()
        {
            // Returns CloseHandle's result for the current handle; iHandle keeps its value
            // afterwards.
            return CloseHandle(iHandle);
        }
    }
}
