/*
 * Reads one weight from a serial-port scale without sending it any command, and without a separate
 * thread. GetWeightFromScale takes baud rate, data bits and port name from comParams, with one
 * stop bit and no parity. It reopens the port, waits half a second, takes whatever has buffered
 * and parses the last reading in it. A missing or zero reading returns -1 with a general
 * connection message, followed by " 或" and the zero-weight text where that applies. The shared
 * MessageOut is cleared before returning.
 */
using System;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

namespace CalculateWeightScale
{
    /// <summary>
    /// 大华电子秤AB系列的其他类型
    /// </summary>
    public class AcsAB : CalulateWeight
    {
        public AcsAB()
        {
            ScaleName = "大华(ACS-AB系列)";
            ScaleType = this.GetType().Name;
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        public override void Open()
        {
            Log.WriteLog("AcsAB", "OpenBegin");
            // A new SerialPort is built on each call. Because Close leaves IsOpened set, reading
            // IsOpen back from the unopened instance clears the flag, so the branch below opens
            // it.
            SerialPortCurrentInstance = new SerialPort(PortName, BaudRate, MyParity, DataBits, StopBits);
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
                IsOpened = SerialPortCurrentInstance.IsOpen;
            }

            if (!IsOpened)
            {
                SerialPortCurrentInstance.Open();
                IsOpened = SerialPortCurrentInstance.IsOpen;
            }
            Log.WriteLog("AcsAB", "OpenEnd");
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            Log.WriteLog("AcsAB", "CloseBegin");
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
            }
            Log.WriteLog("AcsAB", "CloseEnd");
        }

        /// <summary>
        /// 从电子秤读取重量
        /// </summary>
        /// <param name="comParams">串口参数</param>
        /// <param name="scaleParams">电子秤参数</param>
        /// <param name="weightOut">输出的重量</param>
        /// <param name="tareWeight">自动去皮数值</param>
        /// <param name="messageOut">输出的错误信息</param>
        public override void GetWeightFromScale(string[] comParams, string[] scaleParams, out decimal weightOut, out decimal tareWeight, out string messageOut)
        {
            tareWeight = 0;    //自动去皮数值
            Log.WriteLog("AcsAB", "GetWeightFromScaleBegin");
            string strReg = string.Format("GetWeightFromScale参数：BaudRate:{0},DataBits:{1},PortName:{2}", comParams[0], comParams[1], comParams[2]);
            Log.WriteLog("AcsAB", strReg);
            weightOut = -1;    //输出的重量
            string messageOutStr = string.Empty;

            //对串口参数进行赋值
            BaudRate = Convert.ToInt32(comParams[0].ToString());
            DataBits = Convert.ToInt32(comParams[1].ToString());
            PortName = comParams[2].ToString();

            //存储过程中不需要返回停止位参数，字符任务是8位，停止位1
            StopBits = StopBits.One;
            MyParity = Parity.None;

            //打开串口通信 
            Close();
            // Close then Open shuts a port left open by an earlier call before a new instance
            // opens it. No timeouts are set, since only ReadExisting is used and it does not
            // block.
            Open();

            // These 500 ms are the only time allowed for readings to arrive; anything sent later
            // is not read.
            Thread.Sleep(500);

            string receiveStr = SerialPortCurrentInstance.ReadExisting();
            // Only the last '\r'-separated segment of at least three characters is parsed, and its
            // last three characters are the decimals: "01250" gives "01" + "." + "250", which is
            // 1.250. A read without such a segment, empty or a trailing '\r' alone, leaves
            // weightOut at -1 and falls through to the generic connection message.
            string[] recand = receiveStr.Split('\r');
            // When several readings are buffered, the newest one wins. "01250\r01260\r" splits
            // into "01250", "01260" and "", and FindLast picks "01260".
            string robj = Array.FindLast(recand, s => s.Length >= 3);
            if (robj == null)
            {
                weightOut = -1;
            }
            else
            {
                Log.WriteLog("AcsAB", "返回重量：" + robj);
                string weightInt = robj.Substring(0, robj.Length - 3);
                string weightFloat = robj.Substring(weightInt.Length, 3);
                robj = weightInt + "." + weightFloat;

                // A segment holding characters other than digits throws FormatException. It is not
                // caught here, so it leaves the method before Close runs.
                decimal goodsWeight = Convert.ToDecimal(robj, CultureInfo.InvariantCulture);

                weightOut = WeightOut = goodsWeight;
                Log.WriteLog("AcsAB", "取重：" + robj);
                // A zero reading becomes -1, so the text returned is the general message, " 或",
                // then the zero-weight hint.
                if (weightOut == 0)
                {
                    weightOut = -1;
                    MessageOut = "电子秤称重为0，请检查电子秤是否已放商品。";
                }
            }


            //关闭串口通信
            Close();

            //返回称重数据
          
            if (weightOut != -1)
            {
                MessageOut = string.Empty;
            }
            else
            {
                messageOutStr = "\n请求获取称重商品重量过程出错，请检查串口连接是否正确或电子秤类型选择正确。";
                if (string.IsNullOrEmpty(MessageOut))
                {
                    MessageOut = messageOutStr;
                }
                else
                {
                    MessageOut = messageOutStr + " 或" + MessageOut;
                }
            }

            messageOut = MessageOut;
            // Clearing the shared MessageOut after copying it keeps this call's text out of the
            // next call.
            MessageOut = string.Empty;

            Log.WriteLog("AcsAB", "GetWeightFromScaleEnd");
        }
    }
}
