/*
 * Drives a scale through the native ElectronBalance.dll, not System.IO.Ports. Open maps the COM
 * name to a zero-based port number, calls OpenDeviceEx and, on success, InitImplement;
 * GetWeightFromScale opens if needed and calls ReadWeight; Close calls CloseDevice. Open skips its
 * body while IsOpened is set, and GetWeightFromScale never closes. The device therefore stays open
 * between reads, and new port or baud settings apply only after Close. Errors pile up in the
 * shared MessageOut, which GetWeightFromScale returns and then clears. The two printing overrides
 * only log.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;

namespace CalculateWeightScale
{
    public class MStar : CalulateWeight
    {
        #region 电子秤动态链接库API方法声明
        /// <summary>
        /// Each import uses StdCall, and bool returns use the default four-byte Win32 BOOL
        /// marshalling.
        /// </summary>
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool OpenDeviceEx(int nWeighingDevice, int nPort, int nBaudrate);
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern bool CloseDevice();
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int InitImplement();
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int ReadWeight(ref double dWeight, ref int InvalidFlag);
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int PutZero();
        [DllImport("ElectronBalance.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int PeelOff(ref double dWeight);
        #endregion

        public MStar()
        {
            ScaleName = "安仕达";
            ScaleType = this.GetType().Name;

        }

        /// <summary>
        /// 重写打开串口方法
        /// </summary>
        public override void Open()
        {            
            Log.WriteLog("MStar", "OpenBegin");
            try
            {   
                //没有打开的情况下才执行
                if (!IsOpened)
                {
                    // intPortNum is what OpenDeviceEx receives as the port; BaudRate is passed as
                    // set, and DataBits is not passed.
                    int intPortNum = 0;    //win串口端口号

                    //根据设置的参数与返回的状态进行串口端口号匹配
                    string portName = PortName.ToUpper();
                    // Names are upper-cased first, so "com2" maps like "COM2". COM1–COM4 map to
                    // the zero-based numbers 0–3 and any other COMn to n-1; a name with no number
                    // after its first three characters throws, which the catch below reports.
                    switch (portName)
                    {
                        //win串口端口号从0开始
                        case "COM1":
                            intPortNum = 0;
                            break;
                        case "COM2":
                            intPortNum = 1;
                            break;
                        case "COM3":
                            intPortNum = 2;
                            break;
                        case "COM4":
                            intPortNum = 3;
                            break;
                        default:
                            intPortNum = Convert.ToInt32(portName.Substring(3)) - 1;
                            break;
                    }

                    //给串口打开结果赋初始值
                    bool result = OpenDeviceEx(1, intPortNum, BaudRate);
                                        
                    //如果串口正常打开，则进行电子秤系统初始化
                    if (result)
                    {
                        // InitImplement runs only after OpenDeviceEx succeeds. Its result is not
                        // checked, so IsOpened reflects the open alone.
                        InitImplement();
                    }

                    string outStr = string.Format(" 端口:{0}，打开是否成功:{1}", intPortNum.ToString(), result.ToString());
                    Log.WriteLog("MStar Open方法", outStr.ToString());
                    if (!result)
                    {
                        // Text is appended to whatever MessageOut already holds, not replaced.
                        MessageOut = MessageOut + "\n请求打开端口过程出错。" + "\n错误原因：请查看端口是正确或更换端口";
                        Log.WriteLog("MStar", "请求打开端口过程出错。错误原因：不能打开端口" );                        
                    }

                    // IsOpened follows the open result, so a failed open is tried again on the
                    // next call.
                    IsOpened = result;
                }
            }
            catch (Exception Err)
            {
                // A DllNotFoundException or EntryPointNotFoundException from the native calls also
                // ends here, leaving IsOpened false.
                MessageOut = MessageOut + "\n请求打开端口过程出错。" + "\n错误原因：" + Err.Message;
            }
            Log.WriteLog("MStar", "OpenEnd");
        }

        /// <summary>
        /// 重写关闭串口，记录串口日志
        /// </summary>
        public override void Close()
        {
            Log.WriteLog("MStar", "CloseBegin");
            try
            {
                if (IsOpened)
                {
                    //关闭串口通信
                    CloseDevice();
                    //串口关闭的标示
                    IsOpened = false;
                }
            }
            catch (Exception Err)
            {
                MessageOut = MessageOut + "\n请求关闭端口过程出错。" + "\n错误原因：" + Err.Message;
            }
            Log.WriteLog("MStar", "CloseEnd");
        }

        /// <summary>
        /// 从ElectronBalance.dll安仕达电子秤读取重量
        /// </summary>
        /// <param name="comParams">串口参数</param>
        /// <param name="scaleParams">电子秤参数</param>
        /// <param name="weightOut">输出的重量</param>
        /// <param name="tareWeight">自动去皮数值</param>
        /// <param name="messageOut">输出的错误信息</param>
        public override void GetWeightFromScale(string[] comParams, string[] scaleParams, out decimal weightOut, out decimal tareWeight, out string messageOut)
        {
            Log.WriteLog("MStar", "GetWeightFromScaleBegin");
            weightOut = -1;    //输出的重量
            tareWeight = 0;    //自动去皮数值
            string messageOutStr = string.Empty;

            try 
            {                
                //对串口参数进行赋值                
                BaudRate = Convert.ToInt32(comParams[0].ToString());
                DataBits = Convert.ToInt32(comParams[1].ToString());
                PortName = comParams[2].ToString();

                // Open does nothing while the device is already open, so a PortName or BaudRate
                // changed here takes effect only after Close.
                Open();
                double weight = 0;
                int invalidRead = 0;
                //result返回0为重量可用
                int result = ReadWeight(ref weight, ref invalidRead);
                string strReg = " 返回取重完整数据：" + weight.ToString();
                Log.WriteLog("MStar", strReg);
                // A ReadWeight result of 0 gives the weight; any other result is no reading (-1),
                // which the check below reports. invalidRead is not inspected.
                if (result == 0)
                {
                    // NaN, infinity or a value beyond decimal range throws OverflowException,
                    // which the catch turns into -1.
                    WeightOut = Convert.ToDecimal(weight, CultureInfo.InvariantCulture);
                }
                else
                {
                    WeightOut = -1;
                }
                // WeightOut is assigned on each path reaching this line, so no value from an
                // earlier call is returned.
                weightOut = WeightOut;
                if (!string.IsNullOrEmpty(MessageOut))
                {
                    messageOut = MessageOut;
                }
            }
            catch (Exception Err)
            {
                messageOutStr = "异常:" + Err.Message.ToString();
            }

            //对返回进行最终检测
            if (weightOut != -1)
            {                
                // A good weight discards any text gathered in MessageOut, including earlier open
                // or zero-point failures.
                MessageOut = string.Empty;
            }
            else
            {
                messageOutStr = "\n请求获取称重商品重量过程取重接口出错。";
                // On -1 the general text is appended, so an open failure returns its own message
                // followed by this one.
                MessageOut = MessageOut + messageOutStr;
            }

            messageOut = MessageOut;
            // Clearing MessageOut here keeps text from this read out of the next one.
            MessageOut = string.Empty;

            Log.WriteLog("MStar", "GetWeightFromScaleEnd");
        }

        /// <summary>
        /// 置零: PutZero on the device GetWeightFromScale opened; like ReadWeight it returns 0
        /// when it worked.
        /// </summary>
        public override void SendFirstCommandToScale()
        {
            Log.WriteLog("MStar", "PutZero");
            // A failure message waits in MessageOut. The next GetWeightFromScale returns it only
            // if its read fails, and a good read clears it.
            if (PutZero() != 0)
            {
                MessageOut = MessageOut + "\n置零失败。";
            }
        }

        /// <summary>
        /// 向电子秤传入打印小票内容
        /// </summary>
        /// <param name="comParams">串口参数</param>
        /// <param name="scaleParams">电子秤参数</param>
        /// <param name="printInfo">输出的打印信息</param>
        /// <param name="printParams">打印参数</param>
        /// <param name="messageOut">打印机是否成功接收信息，错误时返回的错误信息</param>
        public override void ScalePrintInfo(string[] comParams,string[] scaleParams, string printInfo, string[] printParams, out string messageOut)
        {
            Log.WriteLog("MStar", "ScalePrintInfo Begin");
            // Nothing is sent to the device, and callers always get an empty message.
            messageOut = String.Empty;
            Log.WriteLog("MStar", "ScalePrintInfo End");
        }

        /// <summary>
        /// 向电子秤传入打印小票图片
        /// </summary>
        /// <param name="comParams">串口参数</param>
        /// <param name="scaleParams">电子秤参数</param> 
        /// <param name="bmpFilePath">图片路径</param>
        /// <param name="bmpParams">打印图片参数</param>
        /// <param name="messageOut">打印机是否成功接收信息，错误时返回的错误信息</param>
        public override void ScalePrintPic(string[] comParams, string[] scaleParams, string bmpFilePath, string[] bmpParams, out string messageOut)
        {
            Log.WriteLog("MStar", "ScalePrintPic Begin");
            // No image is sent, and callers always get an empty message.
            messageOut = String.Empty;
            Log.WriteLog("MStar", "ScalePrintPic End");
        }
    }
}
