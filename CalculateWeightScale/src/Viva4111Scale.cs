/*
 * Reads a weight from a serial-port scale by first writing a tare command and then a poll command.
 * GetWeightFromScale takes port, baud rate, data bits, stop-bit and parity codes from comParams
 * and a tare weight from scaleParams[0], and turns the tare into six digits. It then reopens the
 * port, writes both commands and runs ThreadReadWeightFromSerialPort on a thread it joins at once.
 * The reader searches the reply for a frame header and turns five digit bytes into a weight with
 * three decimals. It hands the result back through WeightOut and MessageOut. GetDataFromScale and
 * ReadStringFormScale read raw text from the port apart from this weighing path.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.IO.Ports;
using System.Threading;

namespace CalculateWeightScale
{
    /// <summary>
    /// 电子秤VIVA南昌特有接口
    /// </summary>
    public class Viva4111Scale : CalulateWeight
    {
        public Viva4111Scale()
        {
            ScaleName = "托利多VIVA标准版";
            ScaleType = this.GetType().Name;
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        public override void Open()
        {
            // A new SerialPort is built on each call. Since Close leaves IsOpened set, reading
            // IsOpen back from the unopened instance clears the flag, and a 50 ms pause comes
            // before the open below.
            SerialPortCurrentInstance = new SerialPort(PortName, BaudRate, MyParity, DataBits, StopBits);
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
                IsOpened = SerialPortCurrentInstance.IsOpen;
                Thread.Sleep(50);
            }

            if (!IsOpened)
            {                
                SerialPortCurrentInstance.Open();
                IsOpened = SerialPortCurrentInstance.IsOpen;
            }                                
        }

        /// <summary>
        /// 关闭串口
        /// </summary>
        public override void Close()
        {
            // Only the port is closed; IsOpened keeps its value until the next Open reads it back.
            if (IsOpened)
            {
                SerialPortCurrentInstance.Close();
            }
        }

        /// <summary>
        /// 从设备获取数据
        /// </summary>
        public override string GetDataFromScale()
        {
            try
            {
                // ReceiveInfo keeps the last text read and is left unchanged if reading throws. In
                // that case the caller gets an empty string and MessageOut is overwritten.
                ReceiveInfo = ReadStringFormScale();

                return ReceiveInfo;
            }
            catch (Exception)
            {
                MessageOut = "\n获取数据报错。";
               
                return string.Empty;
            }
            
        }

        /// <summary>
        /// 发送数据到设备
        /// </summary>
        /// <param name="buffer"></param>
        public override void SendDataToScale(byte[] buffer)
        {
            if (IsOpened)
            {                
                // The 50 ms pause after each write spaces out commands sent one after another, and
                // writes are skipped while IsOpened is false.
                SerialPortCurrentInstance.Write(buffer, 0, buffer.Length);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// 发送数据
        /// </summary>
        /// <param name="text"></param>
        public override void SendDataToScale(string text)
        {
            if (IsOpened)
            {
                // WriteLine adds the port's NewLine, "\n" unless changed, and encodes the text
                // with the port's Encoding.
                SerialPortCurrentInstance.WriteLine(text);
                Thread.Sleep(50);
            }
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
            weightOut = -1;    //输出的重量
            // messageOut is set only from a non-empty MessageOut or by the catch. A reply without
            // a recognised frame therefore returns -1 with an empty message.
            messageOut = string.Empty;       //输出的错误信息

            try
            {
                Thread readThread = new Thread(ThreadReadWeightFromSerialPort);

                //对串口参数进行赋值
                BaudRate = Convert.ToInt32(comParams[0].ToString());
                DataBits = Convert.ToInt32(comParams[1].ToString());
                PortName = comParams[2].ToString();

                //获取停止符参数并进行赋值
                if (comParams[3].ToString() == "0")
                {
                    // comParams[3] selects 0 None, 1 One, 2 OnePointFive, 3 Two. Any other code
                    // leaves StopBits as an earlier call or the base class set it.
                    StopBits = StopBits.None;
                }
                else if (comParams[3].ToString() == "1")
                {
                    StopBits = StopBits.One;
                }
                else if (comParams[3].ToString() == "2")
                {
                    StopBits = StopBits.OnePointFive;
                }
                else if (comParams[3].ToString() == "3")
                {
                    StopBits = StopBits.Two;
                }
                //获取校验位并赋值
                if (comParams[4].ToString() == "0")
                {
                    // comParams[4] maps 0–4 to None, Odd, Even, Mark and Space, and other codes
                    // keep the previous parity. Fewer than five comParams throw into the catch
                    // below.
                    MyParity = Parity.None;
                }
                else if (comParams[4].ToString() == "1")
                {
                    MyParity = Parity.Odd;
                }
                else if (comParams[4].ToString() == "2")
                {
                    MyParity = Parity.Even;
                }
                else if (comParams[4].ToString() == "3")
                {
                    MyParity = Parity.Mark;
                }
                else if (comParams[4].ToString() == "4")
                {
                    MyParity = Parity.Space;
                }

                //转换去皮数值，其他Scale类是已四位四位转换后再去皮,
                string tempTareWeight = scaleParams[0];
                if (string.IsNullOrEmpty(tempTareWeight))
                {
                    tempTareWeight = "1111.22";
                } 
                string[] strTareWeight = tempTareWeight.Split('.');                
                // The integer part is left-padded to four digits and cut to its first four: "12.5"
                // gives "0012", and "12345.6" gives "1234".
                string tempTareWeightPre = strTareWeight[0].PadLeft(4, '0').Substring(0, 4);
                string tempTareWeightAfter = "00";
                if (strTareWeight.Length == 1)
                {
                    tempTareWeightAfter = "00";
                }
                else if (strTareWeight.Length == 2)
                {
                    // Decimals are right-padded and cut to two places: ".5" gives "50" and ".678"
                    // gives "67". A value with more than one '.' keeps "00".
                    tempTareWeightAfter = strTareWeight[1].ToString().PadRight(2, '0').Substring(0, 2);    //进行重量的截取，并且右侧补零
                }

                // The six characters, for example "001250" for 12.5, go into the tare command one
                // byte each, in order.
                tempTareWeight = tempTareWeightPre+tempTareWeightAfter;
                string tareWeightStr = tempTareWeight;

                //打开串口通信 
                Close();
                Open();
                SerialPortCurrentInstance.WriteTimeout = 200; //写数据到电子秤的超时数为200毫秒
                SerialPortCurrentInstance.ReadTimeout = 500;  //从电子秤读取数据的超时数为500毫秒

                int tareWeight1 = 0;
                int tareWeight2 = 0;
                int tareWeight3 = 0;
                int tareWeight4 = 0;
                int tareWeight5 = 0;
                int tareWeight6 = 0;
                if (tareWeightStr.Length == 6)
                {
                    // Each digit goes through CharTranslateUtil.NumberAsciiValue and is cast to
                    // byte before it fills its slot in the tare command.
                    tareWeight1 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(0, 1));
                    tareWeight2 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(1, 1));
                    tareWeight3 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(2, 1));
                    tareWeight4 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(3, 1));
                    tareWeight5 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(4, 1));
                    tareWeight6 = CharTranslateUtil.NumberAsciiValue(tareWeightStr.Substring(5, 1));
                }


                //下传去皮指令
                byte[] tareWeightOrders = new byte[] { 0x04, 0x02, 0x30, 0x31, 0x1B, (byte)tareWeight1, (byte)tareWeight2, (byte)tareWeight3, (byte)tareWeight4, (byte)tareWeight5, (byte)tareWeight6, 0x1B, 0x03 };
                // SendDataToScale pauses 50 ms after the write and the extra 50 ms follows here,
                // so the scale gets 100 ms before the poll.
                SendDataToScale(tareWeightOrders);   
                Thread.Sleep(50);                  

                //转换读指令
                byte[] pollingOrders = new byte[2] { 0x04, 0x05 };
                // The poll is written last, so any reply the reader finds arrives after both
                // commands.
                SendDataToScale(pollingOrders);
                                           
                //开始去读电子秤返回的数据
                WeightOut = -1;
                readThread.Start();
                // Join right after Start makes the read finish before the port is closed. The
                // thread hands back its result only through WeightOut, -1 unless it read a frame,
                // and MessageOut.
                readThread.Join(); 

               //关闭串口通信
                Close();

                //返回称重数据               
                weightOut = WeightOut;                
                // MessageOut is set only by the reader, so its text, if any, is passed on even
                // when a weight was also read.
                if (!string.IsNullOrEmpty(MessageOut))
                {
                    messageOut = MessageOut;
                }
            }
            catch (Exception Err)
            {
                // This catch also covers bad comParams or scaleParams entries, failures to open
                // the port and a TimeoutException from a write past WriteTimeout.
                MessageOut = "\n称重商品称重过程称重出错:" + Err.Message;
                messageOut = MessageOut;
            }
            // Clearing MessageOut on every path keeps this call's text out of the next one.
            MessageOut = string.Empty;
        }


        /// <summary>
        /// 从电子秤串口读取数据的线程方法
        /// </summary>
        public void ThreadReadWeightFromSerialPort()
        {
            try
            {
                // This 50 ms, plus the pause inside SendDataToScale, is the only wait after
                // polling. ReadExisting returns just what has arrived by then.
                Thread.Sleep(50); 
                string StringBuffer = SerialPortCurrentInstance.ReadExisting();  //从电子秤读取所有数据
                byte[] ReceiveByte = CharTranslateUtil.StrToAsciiByte(StringBuffer);//转换成ASCII数据
                // A null conversion and an empty reply get different messages, and in both cases
                // WeightOut keeps the -1 set before the read.
                if (ReceiveByte == null)
                {
                    MessageOut = "\n获得称重商品的重量无效。";                    
                    return;
                }
                else if (ReceiveByte.Length == 0)
                {
                    MessageOut = "\n请选择正确的称重设备类型，并检查设备连接正常。";
                    return;
                }

                //从返回的ASCII中取值
                for (int ixTag = 0; ixTag < ReceiveByte.Length; ixTag++)
                {
                    ReceiveByte[ixTag] = (byte)2;
                    int VIVA_DATA_EFFECTIVE_LENGTH = 27; //取出的实际数据长度
                    // A candidate start needs 27 more bytes after it. In a 28-byte reply only
                    // index 0 is tried, and a shorter reply is never parsed.
                    if (ReceiveByte.Length >= ixTag + VIVA_DATA_EFFECTIVE_LENGTH + 1)
                    {
                        // The four bytes after the start index must match this header. The byte at
                        // start+5 is skipped, and the digits come from start+6 through start+10.
                        if (ReceiveByte[ixTag + 1] == 0x30 && ReceiveByte[ixTag + 2] == 0x32 && ReceiveByte[ixTag + 3] == 0x1b && ReceiveByte[ixTag + 4] == 0x30)
                        {
                            //取5个数字拆分为整数与小数部分

                            string Weight = CharTranslateUtil.AsciiByteToStr(new byte[] { ReceiveByte[ixTag + 6], ReceiveByte[ixTag + 7], ReceiveByte[ixTag + 8], ReceiveByte[ixTag + 9], ReceiveByte[ixTag + 10] });
                            // The five digits always give two integer places and three decimal
                            // places: "01250" becomes "01.250", parsed as 1.250.
                            string weightInt1 = Weight.Substring(0,2);
                            string weightInt2 = Weight.Substring(2,3);
                            Weight = weightInt1 + "." + weightInt2;
                            if (!string.IsNullOrEmpty(Weight))
                            {                     
                                WeightOut = Convert.ToDecimal(Weight, CultureInfo.InvariantCulture);
                            }
                            // break keeps the first matching frame. If nothing matches, WeightOut
                            // stays -1 and no message is set.
                            break;
                        }
                    }
                }
            }
            catch (TimeoutException)
            {
                // Both catches leave WeightOut at -1, because it is assigned only as the final
                // parsing step.
                MessageOut = "\n称重商品称重过程称重超时。";
            }
            catch (Exception Err)
            {
                MessageOut = "\n称重商品称重过程称重出错:" + Err.Message;
            }
        }



        /// <summary>
        /// 从设备获取数据并返回String
        /// </summary>
        public string ReadStringFormScale()
        {
            // BytesToRead is sampled once, so the loop stops once that many bytes are read. When
            // nothing is buffered the result is an empty string.
            int n = SerialPortCurrentInstance.BytesToRead;
            int i = 0;
            System.Text.StringBuilder stringBuffer = new System.Text.StringBuilder();
             while (i < n)
             {
                //定义一个字节数组作为数据存储区，并从接收中读出
                byte[] ReadData = new byte[1024];            
                // Read blocks until at least one byte is available. If ReadTimeout passes first it
                // throws TimeoutException, which GetDataFromScale catches.
                int N = SerialPortCurrentInstance.Read(ReadData, 0, 1024);                        
                // Encoding.ASCII turns each byte above 0x7F into '?', so only 7-bit data comes
                // back unchanged.
                stringBuffer.Append(Encoding.ASCII.GetString(ReadData, 0, N));
                i += N;
            }
            return stringBuffer.ToString();          
        }                 
    }
}
