/*
 * Reads one weight from a serial-port scale by writing a single query byte and parsing the hex
 * form of its reply. GetWeightFromScale takes baud rate, data bits and port name from comParams
 * and fixes one stop bit and no parity. It then reopens the port through Close and Open, sends the
 * query with SendDataToScale, and runs ThreadReadWeightFromSerialPort on a thread it joins at
 * once, so the read is effectively synchronous. The reader hands its result back only through the
 * shared WeightOut and MessageOut members, and a weight of -1 marks no usable reading. The caller
 * copies both into its out parameters, puts a general connection message in front of any failure
 * text, and clears MessageOut before returning.
 */
using System;
using System.Globalization;
using System.Linq;
using System.IO.Ports;
using System.Threading;

namespace CalculateWeightScale
{
    /// <summary>
    /// 大华电子秤AB系列
    /// </summary>
    public class Acs1SAB : CalulateWeight
    {
        public Acs1SAB()
        {
            ScaleName = "大华(ACS-15AB)";
            // ScaleType is the runtime class name, "Acs1SAB" here, not a literal string.
            ScaleType = this.GetType().Name;
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        public override void Open()
        {
            Log.WriteLog("Acs1SAB", "OpenBegin");
            // Each call builds a new SerialPort from the current member settings, so values set by
            // GetWeightFromScale just before take effect here; the new port replaces the one held
            // in SerialPortCurrentInstance.
            SerialPortCurrentInstance = new SerialPort(PortName, BaudRate, MyParity, DataBits, StopBits);
            // IsOpened can still be true here because Close does not reset it. Reading IsOpen back
            // from the new, not yet opened port clears the flag, so the branch below opens the
            // port.
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
                IsOpened = SerialPortCurrentInstance.IsOpen;
            }

            if (!IsOpened)
            {
                // SerialPort.Open throws if the port name doesn't exist or is in use. Nothing here
                // catches that, so it reaches the caller of GetWeightFromScale.
                SerialPortCurrentInstance.Open();
                IsOpened = SerialPortCurrentInstance.IsOpen;
            }
            Log.WriteLog("Acs1SAB", "OpenEnd");
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            Log.WriteLog("Acs1SAB", "CloseBegin");
            // Only the port is closed and IsOpened keeps its value; Open later reads the flag back
            // from its new port.
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
            }
            Log.WriteLog("Acs1SAB", "CloseEnd");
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
            Log.WriteLog("Acs1SAB", "GetWeightFromScaleBegin");
            // comParams needs at least three entries, in the order baud rate, data bits, port
            // name. With fewer entries this line throws IndexOutOfRangeException to the caller.
            string strReg = string.Format("GetWeightFromScale参数：BaudRate:{0},DataBits:{1},PortName:{2}", comParams[0], comParams[1], comParams[2]);
            Log.WriteLog("Acs1SAB", strReg);
            weightOut = -1;    //输出的重量
            string messageOutStr = string.Empty;

            //线程的方法
            Thread readThread = new Thread(ThreadReadWeightFromSerialPort);

            //对串口参数进行赋值
            BaudRate = Convert.ToInt32(comParams[0].ToString());
            DataBits = Convert.ToInt32(comParams[1].ToString());
            PortName = comParams[2].ToString();

            //存储过程中不需要返回停止位参数，字符任务是8位，停止位1
            StopBits = StopBits.One;
            // Stop bits and parity are fixed for this model, so any comParams entries after index
            // 2 are ignored.
            MyParity = Parity.None;

            //打开串口通信 
            Close();
            // Close comes before Open so that a port left open by an earlier call is shut before a
            // new instance opens the same name.
            Open();
            SerialPortCurrentInstance.WriteTimeout = 200; //写数据到电子秤的超时数为200毫秒
            SerialPortCurrentInstance.ReadTimeout = 500;  //从电子秤读取数据的超时数为500毫秒

            //查询，字符“P”
            byte[] orders = new byte[1] { 0x50 };
            // The query is written only if Open left IsOpened true, and the reader then finds
            // whatever has arrived.
            SendDataToScale(orders);

            //开始去读电子秤返回的数据
            WeightOut = -1;
            // WeightOut is reset to -1 just before the thread starts, so a value from an earlier
            // call cannot be returned.
            readThread.Start();
            // Joining right after Start blocks until the reader returns. The port is not closed
            // under it, and WeightOut and MessageOut are final when read below.
            readThread.Join();

            //关闭串口通信
            Close();

            //返回称重数据
            weightOut = WeightOut;
            // On -1 the reader's own text, if any, follows the general message after " 或". For
            // example, an unstable reading returns the connection hint, then " 或", then the
            // instability text.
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
            // Clearing the shared MessageOut after copying it keeps one call's errors out of the
            // next call.
            MessageOut = string.Empty;

            Log.WriteLog("Acs1SAB", "GetWeightFromScaleEnd");
        }

        /// <summary>
        /// 发送数据到设备
        /// </summary>
        /// <param name="buffer"></param>
        public override void SendDataToScale(byte[] buffer)
        {
            if (IsOpened)
            {
                SerialPortCurrentInstance.Write(buffer, 0, buffer.Length);
            }
        }

        /// <summary>
        /// 从电子秤串口读取数据的线程方法
        /// </summary>
        public void ThreadReadWeightFromSerialPort()
        {
            try
            {
                // The 100 ms pause is the only wait for the reply. ReadExisting returns just what
                // has arrived by then, and bytes arriving later are not read.
                Thread.Sleep(100); //线程休眠多少豪秒
                Log.WriteLog("Acs1SAB", "ThreadReadWeightFromSerialPort Begin");
                string stringBuffer = SerialPortCurrentInstance.ReadExisting();  //从电子秤读取所有数据

                //把返回信息转化为十六进制再进行解析
                string hexStringBuffer = CharTranslateUtil.StringToHex(stringBuffer);
                string messageOutStr = string.Format("返回电子秤称重数据：{0}，十六进制数据：{1}", stringBuffer, hexStringBuffer);
                Log.WriteLog("Acs1SAB", messageOutStr);

                //返回 "?????" 的十六进制 "3F3F3F3F3F" 视为不稳定
                //for ACS-15AB
                if (hexStringBuffer == "3F3F3F3F3F")
                {
                    // Each early return leaves -1 and a message, and skips the end log below.
                    WeightOut = -1;
                    MessageOut = "\n电子秤不稳定，获得称重商品的重量无效。";
                    return;
                }

                //返回重量为0则把数值设为-1
                if (hexStringBuffer == "22020302E303030204B47" || hexStringBuffer == "22020302E303030" || string.IsNullOrEmpty(hexStringBuffer))
                {
                    // An empty hex string also lands here, so a scale that sends nothing is
                    // reported as weighing 0 and not only with the general connection message.
                    WeightOut = -1;
                    MessageOut = "\n电子秤称重为0，请检查电子秤是否已放商品。";
                    return;
                }

                //返回的是“+5.623”类型
                if (!string.IsNullOrEmpty(hexStringBuffer))
                {
                    // Takes hex characters 5–14 of the reply, so a hex string shorter than 15
                    // characters throws into the general catch. The units digit comes from
                    // positions 0–1, reduced to the second character when they contain '3', and
                    // the tens digit from the character before pWeight (hex 3–4, a space "20"
                    // below 10 kg). The decimals come from positions 5, 7 and 9. E.g. pWeight
                    // "352E363233" gives "5" + "." + "623", which is 5.623.
                    string pWeight = hexStringBuffer.Substring(5, 10);
                    if (!string.IsNullOrEmpty(pWeight))
                    {
                        //重量的数字前面如果含有3（同时会是2个），进行截取
                        string weightInt1 = pWeight.Substring(0, 2);
                        if (weightInt1.Contains("3"))
                        {
                            weightInt1 = weightInt1.Substring(1, 1);
                        }
                        string weightTens = hexStringBuffer.Substring(3, 2);
                        if (weightTens.StartsWith("3"))
                        {
                            weightInt1 = weightTens.Substring(1, 1) + weightInt1;
                        }

                        string weightInt2 = pWeight.Substring(2, 2);
                        string weightSmall1 = pWeight.Substring(5, 1);
                        string weightSmall2 = pWeight.Substring(7, 1);
                        string weightSmall3 = pWeight.Substring(9, 1);

                        string weight = weightInt1+"."+weightSmall1 + weightSmall2 + weightSmall3;

                        // InvariantCulture keeps '.' as the decimal separator whatever the system
                        // locale. A non-digit picked up from the hex string throws FormatException
                        // into the general catch.
                        WeightOut = Convert.ToDecimal(weight, CultureInfo.InvariantCulture);

                    }
                }

                Log.WriteLog("Acs1SAB", "ThreadReadWeightFromSerialPort End");
            }
            catch (TimeoutException)
            {
                // Both catches leave WeightOut at the -1 set before the thread started, because
                // WeightOut is assigned only as the last parsing step.
                MessageOut = "\n称重商品称重过程称重超时。";
            }
            catch (Exception Err)
            {
                MessageOut = "\n称重商品称重过程称重出错:" + Err.Message;
            }
        }

    }
}
