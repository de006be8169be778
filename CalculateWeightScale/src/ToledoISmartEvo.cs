/*
 * Drives a PC scale with a built-in printer through the native pos_ad_dll.dll library: weighing,
 * zeroing, the three tare operations, and printing text and bitmaps. The factory finds this class
 * through its ScaleType, which the constructor sets to the class name. Each native call returns an
 * int status, and 240 is treated as success. A weighing read fills a 32-byte buffer that the read
 * methods split into a status byte and fixed-width weight text. Messages collect in the inherited
 * MessageOut, which GetWeightFromScale hands out and then clears. Most methods log their start,
 * the native results and their end through Log.WriteLog.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Runtime.InteropServices.ComTypes;

namespace CalculateWeightScale
{
    /// <summary>
    /// 托利多PC电子秤接口方法类
    /// </summary>
    public class ToledoISmartEvo : CalulateWeight
    {
        #region 引用动态链接库函数
        /// <summary>
        /// 称重函数
        /// </summary>
        /// <param name="str">参数</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int read_standard_stdcall(byte[] str);

        /// <summary>
        /// 打印机设置
        /// </summary>
        /// <param name="scaleType"></param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetScaleType(int scaleType);

        /// <summary>
        /// 打印文本信息
        /// </summary>
        /// <param name="str">需要打印文本</param>
        /// <param name="FontSize">字体大小</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintText(byte[] str, int FontSize);

        /// <summary>
        /// 打印文本默认格式
        /// </summary>
        /// <param name="str">需要打印文本</param>
        /// <param name="FontSize">字体大小</param>
        /// <param name="PaperWidth">纸张宽度</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintTextByPaperWidth(byte[] str, int FontSize, int PaperWidth);

        /// <summary>
        /// 打印指令函数
        /// </summary>
        /// <param name="PrintType">指令类型</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int BeginPrint(int PrintType);

        /// <summary>
        /// 打印位图
        /// </summary>
        /// <param name="bmpFilePath">需打印位图路径</param>
        /// <param name="LabelAngle">打印的角度</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int PrintBitmapFile(string bmpFilePath, int LabelAngle);

        /// <summary>
        /// 预置皮重
        /// </summary>
        /// <param name="str">皮重设值参数（字符类型）</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int send_pre_tare(byte[] str);

        /// <summary>
        /// 按键去皮
        /// </summary>
        /// <param name="str">按键去皮参数</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int set_tare_bykey(byte[] str);

        /// <summary>
        /// 清皮
        /// </summary>
        /// <param name="str">清皮参数</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int clear_tare(byte[] str);

        /// <summary>
        /// 置零
        /// </summary>
        /// <returns>240 success; 1 moving or a tare is set; 3 outside the zero range</returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int set_zero();

        /// <summary>
        /// 设置打印浓度
        /// </summary>
        /// <param name="contrast">浓度</param>
        /// <returns></returns>
        [DllImport("pos_ad_dll.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int SetPrintContrast(int contrast);

        /// <summary>
        /// 打印文本默认格式(文字): encoded as ScalePrintInfo encodes, ended by a 0 byte for the
        /// library.
        /// </summary>
        public static int PrintTextByPaperWidth(string str, int FontSize, int PaperWidth)
        {
            // ScalePrintInfo does not call this overload; it encodes its own bytes and calls the
            // byte[] form directly.
            return PrintTextByPaperWidth(System.Text.ASCIIEncoding.Default.GetBytes(str + "\0"), FontSize, PaperWidth);
        }

        #endregion

        #region 构造器
        /// <summary>
        /// ScaleType must equal the class name, ignoring case: the factory finds a class by its
        /// name and accepts it only if ScaleType also matches the requested type. Setting IsPCPrint
        /// to true is what makes the factory's IsPCPrint report a printer for this scale.
        /// </summary>
        public ToledoISmartEvo()
        {
            //名称
            ScaleName = "托利多ACS(iSmart)PC电子秤";

            //类型默认当前类名称
            ScaleType = this.GetType().Name;

            //秤带打印机
            IsPCPrint = true;
        }
        #endregion

        /// <summary>
        /// 置零
        /// </summary>
        public override void SendFirstCommandToScale()
        {
            int setResult = set_zero();
            Log.WriteLog("ToledoISmartEvo", "SendFirstCommandToScale 置零返回电子秤状态：" + setResult.ToString());
            // Any result other than 240 only appends a warning to MessageOut and nothing is
            // returned. The caller sees the warning only when a later call hands MessageOut out,
            // and a successful weighing clears it first.
            if (setResult != 240)
            {
                MessageOut += "\n置零失败,称不稳定、有皮重或超出置零范围!";
            }
        }

        /// <summary>
        /// 打开端口process
        /// </summary>
        public override void Open()
        {
            Log.WriteLog("ToledoISmartEvo", "OpenBegin");
            try
            {
                // None of the native calls take a port or handle, so Open opens nothing; it only
                // sets IsOpened to true.
                bool isPortOK = true;//返回结果
                //判断称重结果
                if (isPortOK == false)
                {
                    MessageOut += "\n请求打开端口过程出错。" + "\n错误原因：请查看端口是正确或更换端口";
                    Log.WriteLog("ToledoISmartEvo", "请求打开端口过程出错。错误原因：不能打开端口");
                }
                IsOpened = isPortOK;
            }
            catch (Exception ex)
            {
                MessageOut += "\n请求打开端口过程出错。" + "\n错误原因：" + ex.Message;
            }
            Log.WriteLog("ToledoISmartEvo", "OpenEnd");
        }

        /// <summary>
        /// 关闭端口
        /// </summary>
        public override void Close()
        {
            Log.WriteLog("ToledoISmartEvo", "CloseBegin");
            try
            {

                //判断是否打开
                if (IsOpened)
                {
                    // Closing releases nothing native either; it only clears IsOpened.
                    IsOpened=false;
                }
            }
            catch (Exception ex)
            {
                MessageOut += "\n请求关闭端口过程出错。" + "\n错误原因：" + ex.Message;
            }
            Log.WriteLog("ToledoISmartEvo", "CloseEnd");

        }

        /// <summary>
        /// 从秤中获取读取重量
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">返回的重量</param>
        /// <param name="tareWeight">皮重</param>
        /// <param name="messageOut">获取称重资料结果信息</param>
        public override void GetWeightFromScale(string[] comParams,
                                                string[] scaleParams,
                                                out decimal weightOut,
                                                out decimal tareWeight,
                                                out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "GetWeightFromScaleBegin");

            // weightOut starts at -1, the value that both the check below and callers read as a
            // failed read. Only a 240 read whose net text parses replaces it. Tare stays 0 unless
            // its own field parses too.
            tareWeight = 0;
            weightOut = -1;
            string str = string.Empty;
            int readResult = 0;

            // read_standard_stdcall fills this buffer. As the slicing below reads it, byte 0 holds
            // status bits, bytes 1-7 the net weight text, byte 8 a separator and bytes 9-15 the
            // tare text.
            byte[] status = new byte[32];

            string errMsg = string.Empty;
            try
            {
                readResult = read_standard_stdcall(status);
                Log.WriteLog("ToledoISmartEvo", "GetWeightFromScale 返回电子秤状态："+readResult.ToString());
                // Codes -1 and -2 (under- and overload) and any unknown code leave weightOut at
                // -1, so each of them ends in the failure message below.
                switch (readResult)
                {
                    case -1:
                        errMsg = "欠载";
                        break;
                    case -2:
                        errMsg = "过载";
                        break;
                    case 240:
                        errMsg = "成功--";
                        errMsg += "\n State：";
                        byte temp;
                        // Status bits are read as 1 stable, 2 at zero and 4 tare set. For example,
                        // 0x05 reads as stable, not at zero, with a tare.
                        temp = status[0];
                        if ((temp & 1) == 1)
                        {
                            errMsg = errMsg + "稳定";
                        }
                        else
                        {
                            errMsg = errMsg + "动态";
                        }
                        if ((temp & 2) == 2)
                        {
                            errMsg = errMsg + "零位";
                        }
                        else
                        {
                            errMsg = errMsg + "非零位";
                        }
                        if ((temp & 4) == 4)
                        {
                            errMsg = errMsg + "有皮重";
                        }
                        else
                        {
                            errMsg = errMsg + "无皮重";
                        }
                        errMsg = errMsg + "\n Net_weight：" + System.Text.ASCIIEncoding.Default.GetString(status, 1, 7);
                        errMsg = errMsg + "\n FixSeparator：" + System.Text.ASCIIEncoding.Default.GetString(status, 8, 1);
                        errMsg = errMsg + "\n Tare_weight：" + System.Text.ASCIIEncoding.Default.GetString(status, 9, 7);
                        Log.WriteLog("ToledoISmartEvo", "GetWeightFromScale 返回取重明细数据："+errMsg );
                        // The seven bytes from offset 1 are parsed as the weight, and leading
                        // spaces are accepted: a field such as "  1.250" gives 1.250.
                        string weightStatus = System.Text.ASCIIEncoding.Default.GetString(status, 1, 7);
                        // Convert.ToDecimal parses with the invariant culture; text that does not
                        // parse throws, which the catch below turns into an error message while
                        // weightOut keeps -1.
                        weightOut = Convert.ToDecimal(weightStatus, CultureInfo.InvariantCulture);

                        // Tare is parsed the same way from the seven bytes at offset 9. If this
                        // parse throws, weightOut already holds the net weight, so the call still
                        // counts as a success below.
                        string tareWeightStatus = System.Text.ASCIIEncoding.Default.GetString(status, 9, 7);
                        tareWeight = Convert.ToDecimal(tareWeightStatus, CultureInfo.InvariantCulture);
                        break;
                    default:
                        errMsg = "失败";
                        break;
                }
            }
            catch (Exception ex)
            {
                errMsg = "异常:" + ex.Message.ToString();
            }
            // After errMsg, the full log line appends the first 31 of the 32 buffer bytes as text.
            string msg= "GetWeightFromScale 返回取重完整数据："+errMsg + System.Text.ASCIIEncoding.Default.GetString(status, 0, (status.Length - 1));
            Log.WriteLog("ToledoISmartEvo", msg);
            // The inherited WeightOut keeps the last result on the instance as well as in the out
            // parameter, -1 included.
            WeightOut = weightOut;

            // On success, any text gathered earlier in MessageOut, such as a failed zeroing, is
            // dropped. On failure, the read error is appended after that earlier text.
            if (weightOut != -1)
            {
                MessageOut = string.Empty;
            }
            else
            {
                str = "\n请求获取称重商品重量过程取重接口出错。";
                MessageOut += str;
            }
            // MessageOut is copied out and then emptied, so each message is reported by one call
            // only.
            messageOut = MessageOut;
            MessageOut = string.Empty;

            Log.WriteLog("ToledoISmartEvo", "GetWeightFromScaleEnd");
        }

        /// <summary>
        /// 电子秤打印数据
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="printInfo">打印信息</param>
        /// <param name="printParams">变化参数数组</param>
        /// <param name="messageOut">打印后信息</param>
        public override void ScalePrintInfo(string[] comParams,
                                                   string[] scaleParams,
                                                   string printInfo,
                                                   string[] printParams,
                                                   out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "ScalePrintInfo Begin");
            messageOut = string.Empty;

            int setResult = 0;   //设置结果
            int printResult = 0; //打印状态

            string temp = string.Empty;
            // These defaults apply when printParams is null or empty: font 24 and a paper width of
            // 54.
            int FontSize = 24;
            int PaperWidth = 54;

            byte[] info = new byte[80 * 512];

            //从打印设置参数中获取
            if (printParams != null && printParams.Length > 0)
            {
                // A non-empty printParams must hold three entries: font size, paper width and an
                // optional bitmap path. Fewer entries throw IndexOutOfRangeException, and a
                // non-numeric size makes Convert.ToInt32 throw FormatException.
                FontSize = Convert.ToInt32(printParams[0]);
                PaperWidth = Convert.ToInt32(printParams[1]);
                if (!string.IsNullOrEmpty(printParams[2]))
                {
                    temp = printParams[2];
                }
            }
            // The font size read from printParams is overwritten here, so the text always prints
            // at 24 whatever the caller sends.
            FontSize = 24;//固定参数不会改变
            if (FontSize > 24)
            {
                FontSize = 24;
            }
            //最后走纸
            if (string.IsNullOrEmpty(temp))
            {
                // With no bitmap path, six space-only lines joined by five line breaks are added
                // to the end of the text. When a bitmap follows, the text is printed as given.
                printInfo += "       \r\n       \r\n       \r\n       \r\n       \r\n       ";
            }
            string str = string.Format("参数设置:FontSize:{0},PagerWidth:{1},PrintInfo:{2},PrintPicPath:{3}", FontSize, PaperWidth,
                                                                 printInfo, temp).ToString();
            Log.WriteLog("ToledoISmartEvo", "ScalePrintInfo" + str);            

            // The text is encoded with the system ANSI code page, so characters outside it are
            // replaced before reaching the printer. The library reads the text up to a 0 byte,
            // which ends it here; without it whatever lies after the array was printed too.
            info = System.Text.ASCIIEncoding.Default.GetBytes(printInfo + "\0");
            // A paper width of 0 selects PrintText, which takes only the font size. Any other
            // width, including the default 54, goes through PrintTextByPaperWidth.
            if (PaperWidth==0)
            {                
                setResult= PrintText(info, FontSize);
            }
            else
            {               
                setResult=PrintTextByPaperWidth(info, FontSize, PaperWidth);
            }
            // The text call is made first and BeginPrint(0) second; each result must be 240, or
            // the failure message is set.
            printResult = BeginPrint(0);
            string textLog = string.Format("打印文本执行情况:打印文本设置执行:{0},打印文本打印执行:{1}", setResult, printResult);
            Log.WriteLog("ToledoISmartEvo", "ScalePrintInfo " + textLog);

            if (setResult != 240 || printResult != 240)
            {
                messageOut = "托利多PC电子秤打印失败";
            }           

            //如果有位图后再打印位图
            if (!string.IsNullOrEmpty(temp))
            {
                //偏移量此处为0
                int labelAngle = 0;
                // The bitmap is printed after the text, at angle 0, followed by BeginPrint(7). A
                // failure here sets the same message as a text failure, so messageOut does not say
                // which part failed.
                int setOPrintPic = PrintBitmapFile(temp,labelAngle);
                int printOPrintPic = BeginPrint(7);
                string bitmapLog = string.Format("打印图片执行情况:打印图片设置执行:{0},打印图片打印执行:{1}", setOPrintPic, printOPrintPic);
                Log.WriteLog("ToledoISmartEvo", "ScalePrintInfo " + bitmapLog);

                if (setOPrintPic != 240 || printOPrintPic != 240)
                {
                    messageOut = "托利多PC电子秤打印失败";
                }              
            }

            Log.WriteLog("ToledoISmartEvo", "ScalePrintInfo End");
        }

        /// <summary>
        /// 电子秤打印位图数据
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="bmpFilePath">传入位图路径信息</param>
        /// <param name="bmpParams">变化参数数组</param>
        /// <param name="messageOut">打印后信息</param>
        public override void ScalePrintPic(string[] comParams,
                                                   string[] scaleParams,
                                                   string bmpFilePath,
                                                   string[] bmpParams,
                                                   out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "ScalePrintPic Begin");
            messageOut = string.Empty;
            int balabelAngle = 0;
            //从打印设置参数中获取
            if (bmpParams != null && bmpParams.Length > 0)
            {
               // Only bmpParams[0] is read, as the label angle. A null or empty array keeps angle
               // 0, and text that is not a number throws FormatException.
               balabelAngle = Convert.ToInt32(bmpParams[0]);                
            }
            // The bitmap call and BeginPrint(7) come in the same order as in ScalePrintInfo, but
            // no text is printed before them.
            int setOPrintPic = PrintBitmapFile(bmpFilePath, balabelAngle);
            int printOPrintPic = BeginPrint(7);
            Log.WriteLog("ToledoISmartEvo", "托利多打印文件路径：" + bmpFilePath);
            /*与文本打印顺序反转导致文本未打印,如果需要的话在此处打印*/
            string ss = "          ";
            // The result of this PrintText call is not kept and does not affect messageOut.
            PrintText(System.Text.ASCIIEncoding.Default.GetBytes(ss), 12);

            // Success depends only on the two bitmap calls, and both must return 240.
            if (setOPrintPic != 240 || printOPrintPic != 240)
            {
                messageOut = "托利多PC电子秤打印位图失败";
            }                   

            Log.WriteLog("ToledoISmartEvo", "ScalePrintPic End");
        }

        /// <summary>
        /// 预置皮重
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">返回信息</param>
        public override void SendPreTare(string[] comParams,
                                     string[] scaleParams,
                                     out decimal weightOut,
                                     out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "SendPreTare预置皮重开始");
            weightOut = -1;
            messageOut = "";

            string str = string.Empty;
            int setResult = 0;   //设置结果
            // scaleParams[0] must hold the tare text. This read is outside the try, so a null or
            // empty scaleParams throws to the caller instead of becoming a message.
            string TareWeight = scaleParams[0].ToString();

            byte[] getResult = new byte[32];

            // The tare text is sent as ASCII bytes ended by a 0 byte, up to which the library
            // reads it; non-ASCII characters become '?'.
            getResult = System.Text.ASCIIEncoding.ASCII.GetBytes(TareWeight + "\0");

            string errMsg = string.Empty;
            try
            {
                // Codes 1, 2, 3 and any unknown code each set their own user message and leave
                // weightOut at -1. Only 240 leaves messageOut empty and fills weightOut.
                setResult = send_pre_tare(getResult);
                Log.WriteLog("ToledoISmartEvo", "SendPreTare 返回电子秤状态：" + setResult.ToString());
                switch (setResult)
                {
                    case 1:
                        errMsg = "不合法规禁止操作";
                        messageOut = "预置去皮失败,称已经有皮重或称不稳定，请清皮或重试!";
                        break;
                    case 2:
                        errMsg = "欠载";
                        messageOut = "预置去皮失败,称上物品过轻，无法识别重量!";
                        break;
                    case 3:
                        errMsg = "过载超出去皮范围";
                        messageOut = "预置去皮:过载超出去皮范围!";
                        break;
                    case 240:
                        errMsg = "成功--";
                        // On 240, weightOut is parsed from the whole buffer passed to the library,
                        // so it reflects the tare text sent or whatever the library wrote back
                        // into it. Text that does not parse goes to the catch, with weightOut
                        // still -1.
                        string weightStatus = System.Text.ASCIIEncoding.Default.GetString(getResult);
                        weightOut = Convert.ToDecimal(weightStatus, CultureInfo.InvariantCulture);
                        break;
                    default:
                        errMsg = "失败";
                        messageOut = "预置去皮:失败!";
                        break;
                }
            }
            catch (Exception ex)
            {
                errMsg = "调用称接口异常:" + ex.Message.ToString();
                messageOut = errMsg;
            }
            string strs = "SendPreTare预置皮重返回信息：" + errMsg + getResult;
            Log.WriteLog("SendPreTare", strs);
            // The instance's WeightOut mirrors the out value, so a failed tare leaves it at -1.
            WeightOut = weightOut;
            Log.WriteLog("ToledoISmartEvo", "SendPreTare预置皮重结束");
        }

        /// <summary>
        /// 按键去皮
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">返回信息</param>
        public override void SetTareBykey(string[] comParams,
                                     string[] scaleParams,
                                     out decimal weightOut,
                                     out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "SetTareBykey按键去皮开始");
            weightOut = -1;
            messageOut = "";

            string str = string.Empty;
            int setResult = 0;   //设置结果
           

            // The buffer starts as 32 zero bytes for the library to fill. It is parsed as the tare
            // weight only when the result is 240.
            byte[] getResult = new byte[32];

            string errMsg = string.Empty;
            try
            {
                setResult = set_tare_bykey(getResult);
                Log.WriteLog("ToledoISmartEvo", "SetTareBykey 返回电子秤状态：" + setResult.ToString());
                // Result codes are handled as in SendPreTare: 1, 2, 3 and unknown codes each give
                // a key-tare message and leave weightOut at -1.
                switch (setResult)
                {
                    case 1:
                        errMsg = "不合法规禁止操作";
                        messageOut = "按键去皮失败,称已经有皮重或称不稳定，请清皮或重试!";
                        break;
                    case 2:
                        errMsg = "欠载";
                        messageOut = "按键去皮失败,称上物品过轻，无法识别重量!";
                        break;
                    case 3:
                        errMsg = "过载超出去皮范围";
                        messageOut = "按键去皮失败:过载超出去皮范围!";
                        break;
                    case 240:
                        errMsg = "成功--";
                        string weightStatus = System.Text.ASCIIEncoding.Default.GetString(getResult);
                        weightOut = Convert.ToDecimal(weightStatus, CultureInfo.InvariantCulture);
                        break;
                    default:
                        errMsg = "失败";
                        messageOut = "按键去皮:失败!";
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from the native call or from parsing is reported in messageOut, and
                // weightOut stays -1 because it is assigned only after a successful parse.
                errMsg = "调用称接口异常:" + ex.Message.ToString();
                messageOut = errMsg;
            }


            string strs = "SetTareBykey按键去皮返回信息：" + errMsg + getResult;
            Log.WriteLog("SendPreTare", strs);
            WeightOut = weightOut;
            Log.WriteLog("ToledoISmartEvo", "SetTareBykey按键去皮结束");
        }

        /// <summary>
        /// 清皮
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">返回信息</param>
        public override void ClearTare(string[] comParams,
                                     string[] scaleParams,
                                     out decimal weightOut,
                                     out String messageOut)
        {
            Log.WriteLog("ToledoISmartEvo", "ClearTare清皮开始");
            weightOut = -1;
            messageOut = "";

            string str = string.Empty;
            int setResult = 0;   //设置结果
            
            // As in SetTareBykey, this buffer is for the library to fill and is parsed only on a
            // 240 result.
            byte[] getResult = new byte[32];


            string errMsg = string.Empty;
            try
            {
                setResult = clear_tare(getResult);
                Log.WriteLog("ToledoISmartEvo", "ClearTare返回电子秤状态：" + setResult.ToString());
                // Codes 1 and 2 share one message here that asks the user to steady or empty the
                // scale and retry; 3 and unknown codes have their own messages.
                switch (setResult)
                {
                    case 1:
                        errMsg = "不合法规禁止操作";
                        messageOut = "清皮失败，称不稳定或请确认称上没有任何物品后重试!";
                        break;
                    case 2:
                        errMsg = "欠载";
                        messageOut = "清皮失败，称不稳定或请确认称上没有任何物品后重试!";
                        break;
                    case 3:
                        errMsg = "过载超出去皮范围";
                        messageOut = "清皮:过载超出清皮范围!";
                        break;
                    case 240:
                        errMsg = "成功--";
                        string weightStatus = System.Text.ASCIIEncoding.Default.GetString(getResult);
                        weightOut = Convert.ToDecimal(weightStatus, CultureInfo.InvariantCulture);
                        break;
                    default:
                        errMsg = "失败";
                        messageOut = "清皮:失败!";
                        break;
                }
            }
            catch (Exception ex)
            {
                errMsg = "调用称接口异常:" + ex.Message.ToString();
                messageOut = errMsg;
            }
            string strs = "ClearTare清皮返回信息：" + errMsg + getResult;
            Log.WriteLog("SendPreTare", strs);

            // WeightOut takes the parsed value on success and -1 otherwise.
            WeightOut = weightOut;

            Log.WriteLog("ToledoISmartEvo", "ClearTare清皮结束");
        }

        /// <summary>
        /// 获取电子秤返回所有参数
        /// </summary>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数集合</param>
        /// <param name="dictParams">出参数表</param>
        public override void GetScaleReturnParams(string[] comParams,
                                                  string[] scaleParams,
                                                  out Dictionary<string,string> dictParams)
        {
            Log.WriteLog("ToledoISmartEvo", "GetScaleReturnParamsBegin");           

            // Flags start false and the weight starts at -1, so an unknown code or an exception
            // reports every flag false and Weight -1.
            decimal TareWeight = 0;
            decimal weightOut = -1;
            bool isStable=false;//稳定
            bool isZero = false;//零位
            bool isSuttleScale = false;//净重平台            
            bool isOverLoad = false;//是否过载
            bool isBelowLoad = false;//是否欠载

            string str = string.Empty;      


            dictParams = new Dictionary<string, string>();

            int readResult = 0;

            byte[] status = new byte[32];

            string errMsg = string.Empty;
            try
            {
                readResult = read_standard_stdcall(status);
                Log.WriteLog("ToledoISmartEvo", "GetWeightFromScale 返回电子秤状态：" + readResult.ToString());
                switch (readResult)
                {
                    // Under- and overload set their flag with a weight of 0, not -1. Unlike in
                    // GetWeightFromScale, they therefore do not count as a failed read below.
                    case -1:
                        errMsg = "欠载";
                        isBelowLoad = true;
                        weightOut = 0;
                        break;
                    case -2:
                        errMsg = "过载";
                        isOverLoad = true;
                        weightOut = 0;
                        break;
                    case 240:
                        errMsg = "成功--";
                        errMsg += "\n State：";
                        byte temp;
                        temp = status[0];
                        if ((temp & 1) == 1)
                        {
                            isStable = true;
                            errMsg = errMsg + "稳定";
                        }
                        else
                        {
                            isStable = false;
                            errMsg = errMsg + "动态";
                        }
                        if ((temp & 2) == 2)
                        {
                            isZero = true;
                            errMsg = errMsg + "零位";
                        }
                        else
                        {
                            isZero = false;
                            errMsg = errMsg + "非零位";
                        }
                        if ((temp & 4) == 4)
                        {
                            // IsSuttle follows bit 4 of the status byte, the same bit that is
                            // logged as tare present.
                            isSuttleScale = true;
                            errMsg = errMsg + "有皮重";
                        }
                        else
                        {
                            isSuttleScale = false;
                            errMsg = errMsg + "无皮重";
                        }
                        errMsg = errMsg + "\n Net_weight：" + System.Text.ASCIIEncoding.Default.GetString(status, 1, 7);
                        errMsg = errMsg + "\n FixSeparator：" + System.Text.ASCIIEncoding.Default.GetString(status, 8, 1);
                        errMsg = errMsg + "\n Tare_weight：" + System.Text.ASCIIEncoding.Default.GetString(status, 9, 7);
                        Log.WriteLog("ToledoISmartEvo", "GetWeightFromScale 返回取重明细数据：" + errMsg);
                        string weightStatus = System.Text.ASCIIEncoding.Default.GetString(status, 1, 7);
                        // The parsing is the same fixed-width scheme as GetWeightFromScale: net
                        // weight from bytes 1-7, tare from bytes 9-15.
                        weightOut = Convert.ToDecimal(weightStatus, CultureInfo.InvariantCulture);

                        string tareWeightStatus = System.Text.ASCIIEncoding.Default.GetString(status, 9, 7);
                        TareWeight = Convert.ToDecimal(tareWeightStatus, CultureInfo.InvariantCulture);
                        break;
                    default:
                        errMsg = "失败";
                        break;
                }
            }
            catch (Exception ex)
            {
                errMsg = "异常:" + ex.Message.ToString();
            }
            string msg = "GetWeightFromScale 返回取重完整数据：" + errMsg + System.Text.ASCIIEncoding.Default.GetString(status, 0, (status.Length - 1));
            Log.WriteLog("ToledoISmartEvo", msg);
            WeightOut = weightOut;

            // Any weight other than -1 empties MessageOut; otherwise the read error is appended.
            // The whole MessageOut, earlier messages included, becomes ErrorMessage, and
            // MessageOut is not emptied here.
            if (weightOut != -1)
            {
                MessageOut = string.Empty;
            }
            else
            {
                str = "\n请求获取称重商品重量过程取重接口出错。";
                MessageOut += str;
            }

            // All eight keys are added after any outcome of the read. The factory overload relies
            // on this when it treats a missing "Weight" key as a call that never reached the
            // scale.
            dictParams.Add("IsStable", isStable.ToString());
            dictParams.Add("IsZero", isZero.ToString());
            dictParams.Add("IsSuttle", isSuttleScale.ToString());
            dictParams.Add("IsOverLoad", isOverLoad.ToString());
            dictParams.Add("IsBelowLoad", isBelowLoad.ToString());
            dictParams.Add("Weight", weightOut.ToString());
            dictParams.Add("TareWeight", TareWeight.ToString());
            dictParams.Add("ErrorMessage", MessageOut);
            Log.WriteLog("ToledoISmartEvo", "GetScaleReturnParamsEnd");
        }
    }
}
