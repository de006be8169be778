/*
 * Drives a cash drawer through the native POSDLL.dll library and exposes it behind the CashDrawer
 * interface as a single shared instance. Only OpenDrawer talks to hardware: it kicks the drawer
 * port and records the outcome in _resultCode, which ResultCode reports. Initialize, Close,
 * DrawerOpened and OpenDrawerAndWaitForClose return fixed values without calling the library.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TalriFen.CashDrawers
{
    class SNBCCashDrawer : CashDrawer
    {

        #region SNBC DLL 封装
        /// <summary>
        /// Native kick command. nID selects the drawer port, and the on and off times are passed
        /// through as given.
        /// </summary>
        [DllImport("POSDLL.dll", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int POS_KickOutDrawer(int nID, int nOnTimes, int nOffTimes);
        #endregion

        #region 静态成员变量
        private static SNBCCashDrawer _cashDrawer;
        #endregion

        #region 静态接口

        /// <summary>
        /// 钱箱引用
        /// </summary>
        public static SNBCCashDrawer GetCashdarwer(int devNo)
        {
            // devNo is ignored: every call returns the same lazily created instance.
            if (null == _cashDrawer)
            {
                _cashDrawer = new SNBCCashDrawer();
            }

            return _cashDrawer;
        }

        /// <summary>
        /// 获取所有的钱箱设备
        /// </summary>
        public static List<string> GetAllCashDrawers()
        {
            List<string> cashDrawerList = new List<string>();
            // There is one entry only, matching the single instance that GetCashdarwer returns.
            cashDrawerList.Add("Cashdrawer1");

            return cashDrawerList;
        }
        #endregion

        #region 固有属性实现

        #region 成员变量
        private int _resultCode;
        #endregion

        
        private SNBCCashDrawer()
        {
        }
        /// <summary>
        /// 错误代码属性实现
        /// </summary>
        public override int ResultCode
        {
            get { return _resultCode; }
        }
        /// <summary>
        /// 完整的错误代码属性实现
        /// </summary>
        public override int ResultCodeExtended
        {
            get { return 0; }
        }
        /// <summary>
        /// 错误信息属性实现
        /// </summary>
        public override string ErrorString
        {
            get { return ""; }
        }

        /// <summary>
        /// 钱箱是否被打开
        /// </summary>
        /// <returns></returns>
        public override bool DrawerOpened
        {
            // The state is never read from the device, so this always reports closed.
            get { return false; }
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public override int Initialize()
        {
            return 0;
        }

        /// <summary>
        /// 关闭 驱动
        /// </summary>
        public override int Close()
        {
            return 0;
        }

        #endregion

        #region 钱箱控制实现
        /// <summary>
        /// 打开钱箱
        /// </summary>
        public override int OpenDrawer()
        {
            //一个钱箱接口，参数为0
            //两个钱箱接口，参数分别为0和1
            _resultCode = POS_KickOutDrawer(0, 100, 80) == POS_SUCCESS ? 0 :
                POS_KickOutDrawer(1, 100, 80);

            // Port 0 is tried first, and port 1 only if that fails. Example: port 0 fails and port
            // 1 returns POS_SUCCESS, so _resultCode becomes POS_SUCCESS and is mapped to 0 here.
            // If both fail, the port 1 failure code is kept and returned.
            return _resultCode = (POS_SUCCESS == _resultCode) ? 0 : _resultCode;
        }

        /// <summary>
        /// 打开钱箱并等待蜂鸣器关闭
        /// </summary>
        /// <param name="beepTimeout">蜂鸣超时时间</param>
        /// <param name="beepFrequency">蜂鸣频率</param>
        /// <param name="beepDuration">蜂鸣延迟</param>
        /// <param name="beepDelay">蜂鸣周期</param>
        public override int OpenDrawerAndWaitForClose(
			int beepTimeout,
			int beepFrequency,
			int beepDuration,
			int beepDelay)
        {
            // Returns 0 without kicking the drawer or waiting; the beep values are unused.
            return 0;
        }
        #endregion
    }
}
