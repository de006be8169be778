/*
 * Drives a scale through a native sensor library: Open opens the serial port by name and baud rate
 * and registers a callback. The library then reports each reading through DisplaySensorInfo, which
 * turns it into the decimal WeightOut. GetWeightFromScale applies the given port settings, reopens
 * the port and returns whatever WeightOut holds at that moment, with -1 as the failure value.
 * Status and error text accumulate in MessageOut until GetWeightFromScale hands it out and clears
 * it.
 */
using System;
using System.IO.Ports;
using System.Runtime.InteropServices;

namespace CalculateWeightScale
{
    public class AclasPBX : CalulateWeight
    {
        [DllImport("SensorDll.dll", EntryPoint = "__Open")]
        public static extern Boolean __Open(String CommName, Int32 BaudRate);
        [DllImport("SensorDll.dll", EntryPoint = "__Close")]
        public static extern Boolean __Close();
        [DllImport("SensorDll.dll", EntryPoint = "__GetWeight")]
        public static extern String __GetWeight();
        [DllImport("SensorDll.dll", EntryPoint = "__Zero")]
        public static extern Boolean __Zero(String Id);
        [DllImport("SensorDll.dll", EntryPoint = "__Tare")]
        public static extern Boolean __Tare(String Id);
        [DllImport("SensorDll.dll", EntryPoint = "__SetCallBackFunc")]
        public static extern void __SetCallBackFunc(String funcId, SensorInfo funcInfo);//回调函数
        /// <summary>
        /// The parameter order and types form the callback layout the native library invokes, so
        /// DisplaySensorInfo must keep exactly this signature.
        /// </summary>
        public delegate void SensorInfo(double NetWeight, double Tare, double Grossweight, Int32 Mode, Int32 DecimalDigit, Int32 UnitChar, Int32 OldAd, Int32 FilterAd, Int32 ZeroAd, Int32 WeightAd, Int32 flag);

        /// <summary>
        /// Kept in a field so the delegate handed to the native library stays reachable as long as
        /// this object lives, instead of being collected while the library still holds it.
        /// </summary>
        private SensorInfo sendorinfo;
        /// <summary>
        /// Indexed by the callback's UnitChar code, so valid codes run 0 to 15; a larger code
        /// throws IndexOutOfRangeException inside the callback.
        /// </summary>
        private string[] WeithUnit = { "公克", "公斤", "公吨", "分(香港)", "钱(香港)", "两(香港)", "斤(香港)", "担(香港)", "分(台湾)", "钱(台湾)", "两(台湾)", "斤(台湾)", "担(台湾)", "盎司", "磅", "千磅" };

        public AclasPBX()
        {
            ScaleName = "顶尖PBX";
            ScaleType = this.GetType().Name;
            sendorinfo = new SensorInfo(DisplaySensorInfo);
        }

        public override void Open()
        {
            Log.WriteLog("AclasPBX", "OpenBegin", null);
            try
            {
                bool portOpen = __Open(base.PortName, base.BaudRate);
                if (portOpen == false)
                {
                    base.MessageOut = base.MessageOut + "\n请求打开端口过程出错。\n错误原因：请查看端口是正确或更换端口";
                    Log.WriteLog("AclasPBX", "请求打开端口过程出错。错误原因：不能打开端口", null);
                }
                // IsOpened mirrors the native result, so a failed open leaves it false and a later
                // Close skips __Close.
                base.IsOpened = portOpen;
                // The callback is registered after the open attempt regardless of whether the port
                // opened.
                __SetCallBackFunc("SENSORINFO", sendorinfo);
           }
            catch (Exception ex)
            {
                base.MessageOut = base.MessageOut + "\n请求打开端口过程出错。\n错误原因：" + ex.Message;
            }
            Log.WriteLog("AclasPBX", "OpenEnd", null);
        }

        public override void Close()
        {
            Log.WriteLog("AclasPBX","CloseBegin",null);
            try
            {
                if (base.IsOpened)
                {
                    bool portClose = __Close();
                    // IsOpened is cleared even when the native close reports failure, so a second
                    // Close does not retry it.
                    base.IsOpened = false;
                    if (portClose == false)
                    {
                        Log.WriteLog("AclasPBX", "关闭端口失败", null);
                    }
                }
            }
            catch (Exception ex)
            {
                base.MessageOut = base.MessageOut + "\n请求关闭端口过程出错。\n错误原因：" + ex.Message;
            }
            Log.WriteLog("AclasPBX","CloseEnd",null);
        }

        public override void GetWeightFromScale(string[] comParams, string[] scaleParams, out decimal weightOut, out decimal tareWeight, out string messageOut)
        {
            // No tare is passed back to the caller; tareWeight is always 0.
            tareWeight = 0;
            Log.WriteLog("AclasPBX", "GetWeightFromScaleBegin", null);
            // comParams is read by position: [0] baud rate, [1] data bits, [2] port name; fewer
            // than three entries throws IndexOutOfRangeException here.
            string logStr = string.Format("GetWeightFromScale参数：BaudRate:{0},DataBits:{1},PortName:{2}", comParams[0], comParams[1], comParams[2]);
            Log.WriteLog("AclasPBX", logStr, null);
            weightOut = -1;
            string fullWmessage = string.Empty;
            this.BaudRate = Convert.ToInt32(comParams[0].ToString());
            this.DataBits = Convert.ToInt32(comParams[1].ToString());
            this.PortName = comParams[2].ToString();
            // Closing first forces the port to be reopened with the settings just assigned, even
            // if it was already open.
            this.Close();
            this.Open();
            // Reads the last value stored in WeightOut, which DisplaySensorInfo sets when the
            // library calls back; -1 is treated as no valid reading.
            weightOut = this.WeightOut;
            if (weightOut != -1)
            {
                this.MessageOut = string.Empty;
            }
            else
            {
                fullWmessage = "\n请求获取称重商品重量过程出错，请检查串口连接是否正确或电子秤类型选择正确。";
                this.MessageOut = this.MessageOut + fullWmessage;
            }
            // The accumulated text is returned and then cleared so the next call starts without
            // stale messages.
            messageOut = this.MessageOut;
            this.MessageOut = string.Empty;
            Log.WriteLog("AclasPBX", "GetWeightFromScaleEnd", null);
        }

        public void DisplaySensorInfo(Double NetWeight, Double Tare, Double Grossweight, Int32 Mode, Int32 DecimalDigit, Int32 UnitChar, Int32 OldAd, Int32 FilterAd, Int32 ZeroAd, Int32 WeightAd, Int32 flag)
        {
            Log.WriteLog("AclasPBX", "DisplaySensorInfoBegin", null);
            Int32 FlagMode = 0;;
            String woarg = String.Empty;
            string sFlag = string.Empty;
            string sNetWeight = string.Empty;
            string sTare = string.Empty;
            string sGrossWeight = string.Empty;
            string Wduanluo = string.Empty;
            string Unitval=this.WeithUnit[UnitChar];
            string weight = "-1";
            string LogStr = string.Format("Unitval:{0}；Flag:{1}；Mode:{2}；FlagMode:{3}", Unitval, flag, Mode, FlagMode);
            Log.WriteLog("AclasPBX", "主要参数信息：" + LogStr, null);
            if (((flag) & 0x01) != 0x01) sFlag = "重量不稳定"; else sFlag = "重量稳定";
            // Only the overflow bit changes the result: it sets FlagMode to 0xFF, which later
            // forces the weight to -1; e.g. flag 0x03 (stable plus overflow) still yields
            // WeightOut -1.
            if (((flag) & 0x02) == 0x02) { FlagMode = 0xFF; sFlag = "重量溢出"; }//重量溢出  G/tg等
            else sFlag = "重量正常";
            if (((flag) & 0x04) == 0x04) sFlag = "没有开机归零"; else sFlag = "开机归零"; 		//没有开机归零
            if (((flag) & 0x08) == 0x08) sFlag = "当前重量小于最小称量范围"; else sFlag = "当前重量大于最小称量范围";  //当前重量小于最小称量范围
            if (((flag) & 0x10) == 0x10) sFlag = "当前OP盒被软解锁"; else sFlag = "当前OP盒没有软解锁";     	//当前OP盒被软解锁
            if (((flag) & 0x20) == 0x20) sFlag = "当前OP盒硬件解锁"; else sFlag = "当前OP盒硬件没解锁";		//当前OP盒硬件解锁
            if (((flag) & 0x40) == 0x40) sFlag = "结果的最低位永远为零"; else sFlag = "结果的最低位可能非零";		//结果最低位永远为0
            Log.WriteLog("AclasPBX", "称重状态信息：" + sFlag, null);
            // Mode 0 reports net weight only, with tare and gross shown as 0.00; modes 1 and 2
            // also format tare and gross, mode 2 labelling a preset tare. Any other mode leaves
            // weight at "-1".
            switch (Mode)
            {
                case 0:
                    // woarg is empty, so ToString uses the default general format.
                    weight = NetWeight.ToString(woarg);
                    sNetWeight = NetWeight.ToString(woarg) + " " + Unitval;
                    sTare = "0.00";
                    sGrossWeight = "0.00";
                    break;
                case 1:
                case 2:
                    {
                        weight = NetWeight.ToString(woarg);
                        sNetWeight = NetWeight.ToString(woarg) + " " + Unitval;
                        sTare = Tare.ToString(woarg) + " " + Unitval;
                        sGrossWeight = Grossweight.ToString(woarg) + " " + Unitval;
                        if (Mode == 2)
                            Wduanluo = "预制皮重:";
                        else
                            Wduanluo = "皮重:";
                    }
                    break;
            }
            string LogStr1 = string.Format("NetWeight:{0}；Tare:{1}；Grossweight:{2}", sNetWeight, sTare, sGrossWeight);
            Log.WriteLog("AclasPBX", "称重结果信息：" + LogStr1, null);
            if (FlagMode == 0xFF)
            {
                weight = "-1";
                sNetWeight = "-----";
                sTare = "-----";
                sGrossWeight = "-----";
            }
            // Parsed from the formatted string using the current culture; e.g. NetWeight 1.25
            // gives "1.25" and WeightOut 1.25.
            this.WeightOut = System.Convert.ToDecimal(weight);
            Log.WriteLog("AclasPBX", "WeightOut:" + weight.ToString(), null);
            Log.WriteLog("AclasPBX", "DisplaySensorInfo() End", null);
        }
    }
}
