using System;
using System.Collections.Generic;
using System.IO.Ports;

namespace CalculateWeightScale
{
    /// <summary>
    /// 称重设备基类: every driver derives from it directly, and the factory finds the drivers by
    /// that base type. One instance per scale type is cached by the factory, so the state below
    /// lasts from call to call.
    /// </summary>
    public abstract class CalulateWeight
    {
        #region 变量部分
        /// <summary>称重设备描述</summary>
        public string ScaleName { get; set; }
        /// <summary>称重设备类型(类名称)</summary>
        public string ScaleType { get; set; }
        /// <summary>秤带有打印机</summary>
        public bool IsPCPrint { get; set; }
        /// <summary>ScaleInit传入的端口参数</summary>
        public string[] ComParams { get; set; }
        /// <summary>端口名称</summary>
        public string PortName { get; set; }
        /// <summary>波特率</summary>
        public int BaudRate { get; set; }
        /// <summary>数据位</summary>
        public int DataBits { get; set; }
        /// <summary>停止位</summary>
        public StopBits StopBits { get; set; } = StopBits.One;
        /// <summary>校验位</summary>
        public Parity MyParity { get; set; } = Parity.None;
        /// <summary>端口是否打开</summary>
        public bool IsOpened { get; set; }
        /// <summary>当前串口</summary>
        public SerialPort SerialPortCurrentInstance { get; set; }
        /// <summary>累计的信息</summary>
        public string MessageOut { get; set; } = string.Empty;
        /// <summary>最后读到的重量, -1表示没有读数</summary>
        public decimal WeightOut { get; set; } = -1;
        /// <summary>从秤接收的数据</summary>
        public string ReceiveInfo { get; set; }
        #endregion

        #region 各设备实现
        public abstract void Open();

        public abstract void Close();

        public abstract void GetWeightFromScale(string[] comParams, string[] scaleParams, out decimal weightOut, out decimal tareWeight, out string messageOut);
        #endregion

        #region 串口收发
        /// <summary>
        /// 发送数据到设备
        /// </summary>
        public virtual void SendDataToScale(byte[] buffer)
        {
            if (IsOpened)
            {
                SerialPortCurrentInstance.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// 发送文本到设备
        /// </summary>
        public virtual void SendDataToScale(string text)
        {
            if (IsOpened)
            {
                SerialPortCurrentInstance.Write(text);
            }
        }

        /// <summary>
        /// 从设备获取数据
        /// </summary>
        public virtual string GetDataFromScale()
        {
            ReceiveInfo = IsOpened ? SerialPortCurrentInstance.ReadExisting() : string.Empty;
            return ReceiveInfo;
        }
        #endregion

        #region 打印与皮重(秤不支持时返回信息)
        public virtual void ScalePrintInfo(string[] comParams, string[] scaleParams, string printInfo, string[] printParams, out string messageOut)
        {
            messageOut = ScaleName + "不支持打印。";
        }

        public virtual void ScalePrintPic(string[] comParams, string[] scaleParams, string bmpFilePath, string[] bmpParams, out string messageOut)
        {
            messageOut = ScaleName + "不支持打印位图。";
        }

        public virtual void SendPreTare(string[] comParams, string[] scaleParams, out decimal weightOut, out string messageOut)
        {
            weightOut = -1;
            messageOut = ScaleName + "不支持预置皮重。";
        }

        public virtual void SetTareBykey(string[] comParams, string[] scaleParams, out decimal weightOut, out string messageOut)
        {
            weightOut = -1;
            messageOut = ScaleName + "不支持按键去皮。";
        }

        public virtual void ClearTare(string[] comParams, string[] scaleParams, out decimal weightOut, out string messageOut)
        {
            weightOut = -1;
            messageOut = ScaleName + "不支持清皮。";
        }
        #endregion

        /// <summary>
        /// 获取电子秤返回所有参数: by default one reading; a driver whose scale reports its status
        /// overrides it. Under- and overload are known only to such drivers.
        /// </summary>
        public virtual void GetScaleReturnParams(string[] comParams, string[] scaleParams, out Dictionary<string, string> dictParams)
        {
            decimal weight, tareWeight;
            string message;
            GetWeightFromScale(comParams, scaleParams, out weight, out tareWeight, out message);
            dictParams = new Dictionary<string, string>();
            dictParams.Add("IsStable", (weight != -1).ToString());
            dictParams.Add("IsZero", (weight == 0).ToString());
            dictParams.Add("IsSuttle", (tareWeight != 0).ToString());
            dictParams.Add("IsOverLoad", false.ToString());
            dictParams.Add("IsBelowLoad", false.ToString());
            dictParams.Add("Weight", weight.ToString());
            dictParams.Add("TareWeight", tareWeight.ToString());
            dictParams.Add("ErrorMessage", message);
        }

        /// <summary>
        /// 称重设备初始化: keeps the port parameters for the calls that pass none, and reads
        /// [0] baud rate, [1] data bits, [2] port name, [3] stop-bit code, [4] parity code.
        /// </summary>
        public virtual void ScaleInit(string[] comParams)
        {
            ComParams = comParams;
            BaudRate = Convert.ToInt32(comParams[0]);
            DataBits = Convert.ToInt32(comParams[1]);
            PortName = comParams[2];
            switch (comParams.Length > 3 ? comParams[3] : "")
            {
                case "0": StopBits = StopBits.None; break;
                case "1": StopBits = StopBits.One; break;
                case "2": StopBits = StopBits.OnePointFive; break;
                case "3": StopBits = StopBits.Two; break;
            }
            switch (comParams.Length > 4 ? comParams[4] : "")
            {
                case "0": MyParity = Parity.None; break;
                case "1": MyParity = Parity.Odd; break;
                case "2": MyParity = Parity.Even; break;
                case "3": MyParity = Parity.Mark; break;
                case "4": MyParity = Parity.Space; break;
            }
        }

        #region 操作电子秤
        /// <summary>
        /// 校准(置零)
        /// </summary>
        public virtual void SendFirstCommandToScale()
        {
            MessageOut += "\n" + ScaleName + "不支持置零。";
        }

        /// <summary>
        /// 设置单价
        /// </summary>
        public virtual void SendPriceCommandToScale(string priceParams)
        {
            MessageOut += "\n" + ScaleName + "不支持设置单价。";
        }

        /// <summary>
        /// 去皮: tare by key with the port parameters kept by ScaleInit.
        /// </summary>
        public virtual void SendTareWeightCommandToScale()
        {
            decimal weight;
            string message;
            SetTareBykey(ComParams, null, out weight, out message);
            if (!string.IsNullOrEmpty(message))
            {
                MessageOut += "\n" + message;
            }
        }
        #endregion
    }
}
