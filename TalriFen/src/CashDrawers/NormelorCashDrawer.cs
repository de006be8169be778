/*
 * Wraps the OPOS cash drawer control from OposCashDrawerLib behind the shared CashDrawer
 * interface, keeping at most one wrapper per device number, 1 or 2, in static fields.
 * GetCashDrawer hands out or creates the wrapper, and its constructor binds it to a fixed logical
 * device name. Initialize must then open, claim and enable that device before the drawer calls are
 * used. OpenDrawer and OpenDrawerAndWaitForClose forward to the control, and Close disables,
 * releases and closes it in that order. Result codes are read straight from the control, so they
 * describe its most recent operation.
 */
using System.Collections.Generic;
using OposCashDrawerLib;
namespace TalriFen.CashDrawers
{
    /// <summary>
    /// 钱箱驱动实现类
    /// </summary>
    public class NormelorCashDrawer : CashDrawer
    {
        #region 固有属性实现
        /// <summary>
        /// 错误代码属性实现
        /// </summary>
        public override int ResultCode
        {
            // OPOS controls update ResultCode after each method call, so this reflects whichever
            // operation ran last on this device.
            get { return _cashDrawer.ResultCode; }
        }
        /// <summary>
        /// 完整的错误代码属性实现
        /// </summary>
        public override int ResultCodeExtended
        {
            get { return _cashDrawer.ResultCodeExtended; }
        }
        /// <summary>
        /// 错误信息属性实现
        /// </summary>
        public override string ErrorString
        {
            // No text is built from the codes; callers have only ResultCode and ResultCodeExtended
            // to go on.
            get { return ""; }

        }

        #endregion

        /// <summary>
        /// 钱箱引用
        /// </summary>
        public static NormelorCashDrawer GetCashDrawer(int devNo)
        {
            // Returns null for any device number other than 1 or 2. A wrapper is created on the
            // first request for its number and reused afterwards, including after Close, so one
            // control object serves each device for the life of the process.
            NormelorCashDrawer drawer = null;
            if (devNo == 1)
            {
                if (null != _cashdrawer1)
                {
                    drawer = _cashdrawer1;
                }
                else
                {
                    drawer = new NormelorCashDrawer(CashDrawer1);
                    _cashdrawer1 = drawer;
                }
            }

            if (devNo == 2)
            {
                if (null != _cashdrawer2)
                {
                    drawer = _cashdrawer2;
                }
                else
                {
                    drawer = new NormelorCashDrawer(CashDrawer2);
                    _cashdrawer2 = drawer;
                }
            }
            return drawer;
        }

        /// <summary>
        /// 获取所有的钱箱设备
        /// </summary>
        public static List<string> GetAllCashDrawers()
        {
            // These entries are list names only. GetCashDrawer takes 1 or 2 and opens the logical
            // names held in CashDrawer1 and CashDrawer2, not these strings.
            List<string> cashDrawerList = new List<string>();
            cashDrawerList.Add("CashDrawer1");
            cashDrawerList.Add("CashDrawer2");

            return cashDrawerList;
        }
        #region 成员变量定义
        /// <summary>
        /// Logical device names handed to the OPOS Open call: device 1 uses the first and device 2
        /// the second.
        /// </summary>
        private const string CashDrawer1 = "IxnenorCashDrawer1";
        private const string CashDrawer2 = "IxnenorCashDrawer2";
        private OposCashDrawerLib.OPOSCashDrawer _cashDrawer;
        /// <summary>
        /// 设备名
        /// </summary>
        private string _name;

        /// <summary>
        /// 钱箱驱动实例
        /// </summary>
        private static NormelorCashDrawer _cashdrawer1 = null;
        /// <summary>
        /// 钱箱2
        /// </summary>
        private static NormelorCashDrawer _cashdrawer2 = null;
        #endregion

        #region 钱箱操作实现
        /// <summary>
        /// 私有构造函数
        /// </summary>
        /// <param name="name"></param>
        private NormelorCashDrawer(string name)
        {
            // Only the control object is created here; nothing is opened until Initialize runs.
            _name = name;
            _cashDrawer = new OPOSCashDrawer();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override int Initialize()
        {
            // Open binds the control to the logical device name and sets ResultCode, which the
            // next line tests.
            _cashDrawer.Open(_name);
            if (_cashDrawer.ResultCode == (int)OposEvent.OPOS_SUCCESS)
            {
               
                // Claims exclusive access, waiting up to 1000 ms, and only when Open succeeded.
                _cashDrawer.ClaimDevice(1000);
            }
                // The device is enabled whether or not the claim step ran. The value returned is
                // the control's code after this enable, not the code from Open or ClaimDevice.
                _cashDrawer.DeviceEnabled = true;
            return _cashDrawer.ResultCode;
        }
        #region 钱箱控制实现
        /// <summary>
        /// 钱箱是否被打开
        /// </summary>
        /// <returns></returns>
        public override bool DrawerOpened
        {
            get { return _cashDrawer.DrawerOpened; }
        }
        /// <summary>
        /// 打开钱箱
        /// </summary>
        /// <returns></returns>
        public override int OpenDrawer()
        {
            // If the drawer already reports open, no command is sent and the returned code is
            // whatever the control last recorded.
            if (!_cashDrawer.DrawerOpened)
            {
                _cashDrawer.OpenDrawer();
            }
            return _cashDrawer.ResultCode;
        }

        /// <summary>
        /// 打开钱箱并等待蜂鸣器关闭
        /// </summary>
        /// <param name="beepTimeout">蜂鸣超时时间</param>
        /// <param name="beepFrequency">蜂鸣频率</param>
        /// <param name="beepDuration">蜂鸣延迟</param>
        /// <param name="beepDelay">蜂鸣周期</param>
        /// <returns></returns>
        public override int OpenDrawerAndWaitForClose(
                int beepTimeout,
                int beepFrequency,
                int beepDuration,
                int beepDelay)
        {
            // An already open drawer is neither kicked nor waited on.
            if (!_cashDrawer.DrawerOpened)
            {
                _cashDrawer.OpenDrawer();
                // Waits only when the open command succeeded and the drawer now reports open.
                // WaitForDrawerClose blocks the caller until the drawer is closed, beeping
                // according to the four values passed through unchanged.
                if (_cashDrawer.ResultCode == (int)OposEvent.OPOS_SUCCESS && _cashDrawer.DrawerOpened)
                {
                    _cashDrawer.WaitForDrawerClose(beepTimeout, beepFrequency, beepDuration, beepDelay);
                }
            }
            return _cashDrawer.ResultCode;
        }


        #endregion


        /// <summary>
        /// 关闭 钱箱设备
        /// </summary>
        public override int Close()
        {
            // Stays -1 only when no control object exists; otherwise it takes the release or close
            // code.
            int resultcode = -1;
            if (_cashDrawer != null)
            {
                // The steps run as disable, release, then close. The close step runs only when
                // ReleaseDevice succeeded; otherwise the release failure code is returned and the
                // control is not closed.
                _cashDrawer.DeviceEnabled = false;
                _cashDrawer.ReleaseDevice();
                resultcode = _cashDrawer.ResultCode == (int)OposEvent.OPOS_SUCCESS ?
                    _cashDrawer.Close() : _cashDrawer.ResultCode;
            }
            return resultcode;
        }

        #endregion

        


       
    }
}
