/*
 * Picks a scale driver by type name and forwards weighing, tare and print calls to it. Drivers are
 * found by reflection among the classes in this assembly whose direct base is CalulateWeight.
 * GetWeightSacleTypeList lists them after a leading "0" row for no scale. GetInstance creates one
 * instance per type and caches it for the life of the process, so every caller shares that
 * instance's state. Most wrappers check the type and port parameters and return a message instead
 * of calling when a check fails. The last region uses the port parameters kept on the instance and
 * turns an XML print file into text and bitmap print calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace CalculateWeightScale
{
    /// <summary>
    /// 计算重量值的工厂类
    /// </summary>
    public class weightCalculateFactory {

        #region 变量部分
        /// <summary>
        /// 类型的缓存
        /// </summary>
        static Dictionary<string, CalulateWeight> cacheInstance;
        /// <summary>
        /// 表格
        /// </summary>
        static DataTable cacheTable;
        /// <summary>
        /// 异常信息
        /// </summary>
        static string ErrorMessage { get; set; }

        #endregion

        #region 私有构造器
        /// <summary>
        /// 私有构造器
        /// </summary>
        private weightCalculateFactory() {

        }

        #endregion

        #region 获取称重设备类型DataTable

        /// <summary>
        /// 获取称重设备类型DataTable
        /// </summary>
        public static DataTable GetWeightSacleTypeList() {
            // The table is built once and kept in cacheTable. If building throws, nothing is
            // cached and the next call tries again.
            if (cacheTable == null) {
                try
                {
                    //定义表格
                    DataTable table = new DataTable();                   

                    //字段名
                    table.Columns.Add("ScaleType", typeof(string));    //设备类型名称
                    table.Columns.Add("ScaleName", typeof(string));    //设备类型描述

                    //插入一行
                    DataRow firstRow = table.NewRow();
                    // Row "0" with the name "无" means no scale; the wrappers below treat a type of
                    // "0" or empty as invalid, matching this row.
                    firstRow["ScaleType"] = "0";
                    firstRow["ScaleName"] = "无";
                    table.Rows.Add(firstRow);

                    //获取所有称重设备类型
                    IEnumerable<Type> allType = typeof(weightCalculateFactory).Assembly.GetTypes().Where(t => t.IsClass && t.BaseType == typeof(CalulateWeight));
                    // Each class whose direct base type is CalulateWeight is created with its
                    // parameterless constructor only to read ScaleType and ScaleName. A class
                    // deriving through another class is not listed, and a class without such a
                    // constructor makes the whole list throw.
                    foreach (Type item in allType) {
                        //实例化
                        CalulateWeight objWeightCalculate = Activator.CreateInstance(item) as CalulateWeight;
                        //不为空
                        if (item != null) {
                            table.Rows.Add(new object[] { objWeightCalculate.ScaleType, objWeightCalculate.ScaleName });
                        }
                    }

                    // AcceptChanges marks the added rows unchanged, so the cached table holds no
                    // pending additions.
                    table.AcceptChanges();

                    cacheTable = table;
                }
                catch (Exception ex) { throw new Exception(" weightCalculateFactory.GetCommandPrinterTypeTypeList抛出异常"); }

            }
           
            return cacheTable;
        }

        #endregion

        #region 根据传入类型获取对应称重设备类型实例
        /// <summary>
        /// 根据传入类型获取对应称重设备类型实例
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <returns>返回实例对象</returns>
        public static CalulateWeight GetInstance(string weightScaleType)
        {
            // The key is the upper-cased type, so "toledoismartevo" and "ToledoISmartEvo" share
            // one cache entry. A null type throws here, before the try.
            weightScaleType = weightScaleType.ToUpper();
            try
            {
                //如果为空创建
                if (cacheInstance == null)
                {
                    cacheInstance = new Dictionary<string, CalulateWeight>();
                }
                //缓存中不存在时查找
                if (!cacheInstance.ContainsKey(weightScaleType))
                {
                    //循环
                    /*
                     * where :返回类型中最终符合筛选条件的
                     * t:匿名方法:每次循环的类型
                     * t.IsClass:类型为类
                     * typeof(weightCalculateFactory).Assembly:取出当前程序集里的所有类型
                    */
                    IEnumerable<Type> allType = typeof(weightCalculateFactory).Assembly.GetTypes().Where(t => t.IsClass && t.Name.ToUpper() == weightScaleType && t.BaseType == typeof(CalulateWeight));
                    // A class matches when its name equals the key ignoring case and its ScaleType
                    // does too. For example, "TOLEDOISMARTEVO" finds ToledoISmartEvo, whose
                    // ScaleType is its class name. The instance stored is a second creation, and
                    // every later call for that type gets it.
                    foreach (Type item in allType) {
                        //实例化
                        CalulateWeight objWeightCalculate = Activator.CreateInstance(item) as CalulateWeight;
                        //不为空
                        if (item != null && objWeightCalculate.ScaleType.ToLower() == weightScaleType.ToLower() && !cacheInstance.ContainsKey(weightScaleType)) {
                            //将对象实例add到缓存中
                            cacheInstance.Add(weightScaleType, Activator.CreateInstance(item) as CalulateWeight);
                            break;
                        }
                    }
                }
                //判断缓存对象中是否存在指定的称重类型
                if (!cacheInstance.ContainsKey(weightScaleType))
                {
                    // Unknown types are not cached, so each later call searches the assembly
                    // again. Callers read ErrorMessage right after a null result to report the
                    // reason.
                    ErrorMessage = "没有找到类型为" + weightScaleType + "的称重实例。";

                    return null;
                }
                return cacheInstance[weightScaleType];

            }
            catch (Exception ex)
            {
                // Reflection or constructor failures also end in null, with the exception text in
                // ErrorMessage.
                ErrorMessage = "创建称实例对象抛出异常：" + ex.Message;

                return null;
            }
        }

        #endregion

        #region 获取称重数据

        /// <summary>
        /// 获取称重数据
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>     
        /// <param name="comParams">端口参数</param>
        /// <param name="scaleParams">称重参数</param>       
        /// <param name="weightOut">返回的重量</param>
        /// <param name="tareWeight">皮重</param>
        /// <param name="messageOut">传出的信息</param>
        public  static void GetWeightFromScale(string weightScaleType, 
                                               string[] comParams, 
                                               string[] scaleParams, 
                                               out decimal weightOut,
                                               out decimal tareWeight,
                                               out string messageOut)
        {
            // The outs are set before any check, so an early return gives weight -1, tare 0 and a
            // message.
            tareWeight = 0;
            weightOut = -1;
            messageOut = string.Empty;
            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0") {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0) {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            // ErrorMessage is shared static state, and the next failed lookup for any type
            // replaces it.
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null) {
                messageOut =ErrorMessage;
                return;
            }
            objCalculateWeight.GetWeightFromScale(comParams, scaleParams, out weightOut, out tareWeight, out messageOut);
        }

        #endregion

        #region 打开端口
        /// <summary>
        /// 打开端口
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>       
        public static void Open(string weightScaleType) {
           // These pass-through calls make no checks: the type must resolve, because the instance
           // is used without a null check, and exceptions from the scale reach the caller.
           CalulateWeight   objCalculateWeight = GetInstance(weightScaleType);
            objCalculateWeight.Open();
        }

        #endregion

        #region 关闭端口
        /// <summary>
        /// 关闭端口
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static void Close(string weightScaleType)
        {
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            objCalculateWeight.Close();
        }

        #endregion

        #region 称重设备初始化
        /// <summary>
        /// 称重设备初始化
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>       
        /// <param name="comParams">端口配置参数集合</param>
        public static void ScaleInit(string weightScaleType, string[] comParams)
        {
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            // ScaleInit runs on the cached instance, so whatever it sets stays for later calls
            // with the same type.
            objCalculateWeight.ScaleInit(comParams);
        }

        #endregion

        #region 操作电子秤

        #region 校准
        /// <summary>
        /// 对传入类型的秤进行校准
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static void SendFirstCommandToScale(string weightScaleType)
        {
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            // For ToledoISmartEvo this zeroes the scale; a failure appears only in MessageOut.
            objCalculateWeight.SendFirstCommandToScale();
        }

        #endregion

        #region 设置单价
        /// <summary>
        /// 设置单价
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="priceParams">单价</param>
        public static void SendPriceCommandToScale(string weightScaleType,string priceParams)
        {
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            // Same pattern as Open: nothing is checked before the call.
            objCalculateWeight.SendPriceCommandToScale(priceParams);
        }

        #endregion

        #region 去皮
        /// <summary>
        /// 对传入类型的秤进行去皮
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static void SendTareWeightCommandToScale(string weightScaleType)
        {
            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            // Same pattern as Open: nothing is checked before the call.
            objCalculateWeight.SendTareWeightCommandToScale();
        }

        #endregion

        #region 打印电子秤小票(文字)
        /// <summary>
        /// 打印电子秤小票
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="printInfo">传递的打印信息</param>
        /// <param name="printParams">可变化的参数数组</param>
        /// <param name="messageOut">传出信息</param>
        public static void ScalePrintInfo(string weightScaleType, 
                                          string[] comParams, 
                                          string[] scaleParams, 
                                          string printInfo,
                                          string[] printParams,
                                          out string messageOut)
        {
            // The checks run in the same order as in GetWeightFromScale: type, then port
            // parameters, then instance.
            messageOut = string.Empty;

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                return;
            }
            // The scale's messageOut replaces the empty default, so an empty result means the
            // scale reported no failure.
            objCalculateWeight.ScalePrintInfo(comParams,scaleParams,printInfo,printParams,out  messageOut);
        }

        #endregion

        #region 打印电子秤（位图）
        /// <summary>
        /// 打印电子秤(位图)小票
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="bmpFilePath">传递的位图</param>
        /// <param name="bmpParams">可变化的位图参数数组</param>
        /// <param name="messageOut">传出信息</param>
        public static void ScalePrintPic(string weightScaleType,
                                          string[] comParams,
                                          string[] scaleParams,
                                          string bmpFilePath,
                                          string[] bmpParams,
                                          out string messageOut)
        {
            // The order of checks and the messages match ScalePrintInfo.
            messageOut = string.Empty;

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                return;
            }
            objCalculateWeight.ScalePrintPic( comParams, scaleParams, bmpFilePath, bmpParams,out messageOut);
        }

        #endregion

        #region 预置皮重
        /// <summary>
        /// 预置皮重
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">传出信息</param>
        public static void SendPreTare(string weightScaleType,
                                            string[] comParams,
                                            string[] scaleParams,
                                            out decimal weightOut,
                                            out string messageOut)
        {
            // weightOut is -1 on every early return, as in the driver on failure.
            weightOut = -1;
            messageOut = string.Empty;

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                return;
            }
            objCalculateWeight.SendPreTare(comParams, scaleParams,out weightOut, out messageOut );
            // The scale's message is logged after every call, including an empty message on
            // success.
            Log.WriteLog("ToledoISmartEvo", "打印异常信息:" +messageOut);
        }

        #endregion

        #region 按键去皮
        /// <summary>
        /// 按键去皮
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">传出信息</param>
        public static void SetTareBykey(string weightScaleType,
                                            string[] comParams,
                                            string[] scaleParams,
                                            out decimal weightOut,
                                            out string messageOut)
        {
            weightOut = -1;
            messageOut = string.Empty;

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                return;
            }
            // For ToledoISmartEvo, weightOut is the parsed tare only when the scale returns 240.
            objCalculateWeight.SetTareBykey(comParams, scaleParams, out weightOut, out messageOut);
        }

        #endregion

        #region 清皮
        /// <summary>
        /// 清皮
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>
        /// <param name="weightOut">传出重量</param>
        /// <param name="messageOut">传出信息</param>
        public static void ClearTare(string weightScaleType,
                                            string[] comParams,
                                            string[] scaleParams,
                                            out decimal weightOut,
                                            out string messageOut)
        {
            weightOut = -1;
            messageOut = string.Empty;

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                return;
            }
            // The same early returns as SetTareBykey apply before the scale is called.
            objCalculateWeight.ClearTare(comParams, scaleParams, out weightOut, out messageOut);
        }

        #endregion

        #region 获取电子秤返回所有参数
        /// <summary>
        /// 获取电子秤返回所有参数
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="comParams">端口配置参数集合</param>
        /// <param name="scaleParams">称重参数</param>      
        /// <param name="dictParams">传出信息参数表</param>
        public static void GetScaleReturnParams(string weightScaleType,
                                            string[] comParams,
                                            string[] scaleParams,                                            
                                            out Dictionary<string,string> dictParams)
        {            
            // Early returns leave dictParams as a new, empty dictionary and only log the reason;
            // the overload further down spots this by the missing "Weight" key.
            string messageOut = string.Empty;
            dictParams = new Dictionary<string, string>();

            //判断称重设备类型是否为null 或 是否为0 "无“
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                messageOut = "选择的称重设备无效,请检查设置项。";
                Log.WriteLog("weightCalculateFactory的GetScaleReturnParams方法", messageOut);
                return;
            }
            //判断配置参数
            if (comParams == null || comParams.Length == 0)
            {
                //控件异常提示
                messageOut = "异常：接受称设置信息为空。";
                Log.WriteLog("weightCalculateFactory的GetScaleReturnParams方法", messageOut);
                return;
            }

            CalulateWeight objCalculateWeight = GetInstance(weightScaleType);
            if (objCalculateWeight == null)
            {
                messageOut = ErrorMessage;
                Log.WriteLog("weightCalculateFactory的GetScaleReturnParams方法", messageOut);
                return;
            }
            // For ToledoISmartEvo the scale replaces dictParams with its own dictionary of eight
            // keys.
            objCalculateWeight.GetScaleReturnParams(comParams, scaleParams, out dictParams);
        }

        #endregion

        #endregion

        #region 程序调用(端口参数取自ScaleInit)

        /// <summary>
        /// The scale for the calls that pass only its type, with the port parameters ScaleInit
        /// kept; null for no scale ("0" or empty) and for an unknown type, so these calls do not
        /// throw for them.
        /// </summary>
        private static CalulateWeight GetScale(string weightScaleType)
        {
            if (string.IsNullOrEmpty(weightScaleType) || weightScaleType.Trim() == "0")
            {
                // Setting ErrorMessage here gives Print a readable reason to throw for "0" or an
                // empty type; for other types GetInstance sets it.
                ErrorMessage = "选择的称重设备无效,请检查设置项。";
                return null;
            }
            return GetInstance(weightScaleType);
        }

        /// <summary>
        /// 获取电子秤返回所有参数(端口参数取自ScaleInit)
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="dictParams">传出信息参数表; IsNoData "True" when no scale answered</param>
        public static void GetScaleReturnParams(string weightScaleType, out Dictionary<string, string> dictParams)
        {
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            // ComParams is read from the cached instance, so a scale with null or empty ComParams
            // fails the port check and yields the same empty dictionary.
            GetScaleReturnParams(weightScaleType, objCalculateWeight == null ? null : objCalculateWeight.ComParams, null, out dictParams);
            // Only an early return leaves out "Weight". Defaults then mark no data: IsNoData True,
            // no over- or underload, and weight 0. For example, type "0" ends here with exactly
            // these four keys.
            if (!dictParams.ContainsKey("Weight"))
            {
                dictParams["IsNoData"] = true.ToString();
                dictParams["IsOverLoad"] = false.ToString();
                dictParams["IsBelowLoad"] = false.ToString();
                dictParams["Weight"] = "0";
            }
        }

        /// <summary>
        /// 界面加载: opens the scale for the screen that then polls it. An open failure is
        /// handed back as controlParams["ErrorMessage"].
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="controlParams">界面参数</param>
        public static void UIControl(string weightScaleType, Dictionary<string, string> controlParams)
        {
            // No scale or an unknown type returns at once, leaving controlParams untouched.
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            if (objCalculateWeight == null)
            {
                return;
            }
            try
            {
                // This catch covers drivers whose Open throws; ToledoISmartEvo catches inside Open
                // and reports through MessageOut instead.
                objCalculateWeight.Open();
            }
            catch (Exception ex)
            {
                objCalculateWeight.MessageOut += "\n请求打开端口过程出错。" + "\n错误原因：" + ex.Message;
            }
            // Any message, whether from Open or left over from earlier calls, is moved to
            // controlParams and then cleared, so it is shown once; controlParams must not be null
            // when there is a message.
            if (!string.IsNullOrEmpty(objCalculateWeight.MessageOut))
            {
                controlParams["ErrorMessage"] = objCalculateWeight.MessageOut;
                objCalculateWeight.MessageOut = string.Empty;
            }
        }

        /// <summary>
        /// 置零
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static void SendZero(string weightScaleType)
        {
            // With no scale or an unknown type, nothing is sent and no message is given.
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            if (objCalculateWeight != null)
            {
                objCalculateWeight.SendFirstCommandToScale();
            }
        }

        /// <summary>
        /// 换筐: the new crate on the scale is tared.
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static void FrameChange(string weightScaleType)
        {
            // The same silent skip applies for no scale or an unknown type.
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            if (objCalculateWeight != null)
            {
                objCalculateWeight.SendTareWeightCommandToScale();
            }
        }

        /// <summary>
        /// 是否使用秤的打印机; false for no scale and for a scale without a printer.
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        public static bool IsPCPrint(string weightScaleType)
        {
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            // The && returns false for a null instance before IsPCPrint is read.
            return objCalculateWeight != null && objCalculateWeight.IsPCPrint;
        }

        /// <summary>
        /// 秤打印: prints the PrintXml.xml that VELTELIX PosPrint wrote on the scale's printer.
        /// Each "ele" is one line, a "br" row a blank one; an "image" row (a Base64 BMP) is saved
        /// into BarcodePath and printed as a bitmap after the lines before it. A failure is thrown
        /// with the scale's message. The scale's printer tears off and has no cutter, so
        /// isOpenCut (Print_Cut) has nothing to act on here.
        /// </summary>
        /// <param name="weightScaleType">称重设备类型</param>
        /// <param name="param">charWidth, panelWidth(纸宽mm), PrintXmlName, BarcodePath</param>
        /// <param name="isOpenCut">是否切纸</param>
        public static void Print(string weightScaleType, Dictionary<string, string> param, string isOpenCut)
        {
            CalulateWeight objCalculateWeight = GetScale(weightScaleType);
            if (objCalculateWeight == null)
            {
                throw new Exception(ErrorMessage);
            }
            // Font 24 and the paper width less 6 mm, as the scale print classes send them.
            string[] printParams = new string[] { "24", (Convert.ToInt32(param["panelWidth"]) - 6).ToString(), "" };
            // PrintXmlName is loaded as a file path; a missing file or malformed XML throws before
            // anything is printed.
            XmlDocument doc = new XmlDocument();
            doc.Load(param["PrintXmlName"]);

            StringBuilder lines = new StringBuilder();
            // imageNo numbers the saved bitmaps within one call as image1.bmp, image2.bmp and so
            // on. They are appended directly to BarcodePath, which therefore needs its own
            // trailing separator, and the next Print overwrites them.
            int imageNo = 0;
            // GetElementsByTagName matches "ele" elements at any depth, in document order.
            foreach (XmlElement ele in doc.DocumentElement.GetElementsByTagName("ele"))
            {
                string row = ele.GetAttribute("row");
                if (row == "image")
                {
                    // The lines gathered so far are printed together with this image in one
                    // ScalePrintInfo call, text first, and then both the buffer and the path are
                    // reset. For example, rows A, br, image, B print "A" and a blank line with
                    // image1.bmp, then "B" alone with the trailing feed lines.
                    printParams[2] = param["BarcodePath"] + "image" + (++imageNo).ToString() + ".bmp";
                    File.WriteAllBytes(printParams[2], Convert.FromBase64String(ele.InnerText));
                    ScalePrint(objCalculateWeight, lines.ToString(), printParams);
                    lines.Clear();
                    printParams[2] = "";
                }
                else
                {
                    // A br row is written as a single space, and every text row ends with CRLF.
                    lines.Append(row == "br" ? " " : ele.InnerText).Append("\r\n");
                }
            }
            // A final call prints the lines left after the last image, or runs once for a document
            // without images, even an empty one. A document that ends with an image prints nothing
            // more.
            if (lines.Length > 0 || imageNo == 0)
            {
                ScalePrint(objCalculateWeight, lines.ToString(), printParams);
            }
        }

        private static void ScalePrint(CalulateWeight objCalculateWeight, string printInfo, string[] printParams)
        {
            string messageOut;
            // The call gets the instance's ComParams and no scaleParams. Any non-empty message is
            // treated as a failure and thrown, which stops the remaining rows of Print.
            objCalculateWeight.ScalePrintInfo(objCalculateWeight.ComParams, null, printInfo, printParams, out messageOut);
            if (!string.IsNullOrEmpty(messageOut))
            {
                throw new Exception(messageOut);
            }
        }

        #endregion
    }
}
