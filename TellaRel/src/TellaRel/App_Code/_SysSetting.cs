/*
 * Static holder for application-wide settings: version strings, an operating-system check, server
 * addresses, the machine's MAC address, the retail screen layout, shift and work times, and branch
 * flags. Several getters read system settings by id from BufferList or read the current branch
 * through BranchBLL, and some cache the result in private static fields. Getters that need the
 * network check FrmPickMenuNew.isInternet before calling UtilClient. RetailStyle holds defaults
 * until loadStyle runs, which reads RetailStyle.xml from the startup folder or builds a layout
 * from the screen size. SavetoXml writes that same file back.
 */
using PriroVex;
using CybeLix;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.RetailPos.RetailPosForm;
using TellaRel.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Timer = System.Threading.Timer;

namespace TellaRel.App_Code
{
    public class _SysSetting
    {
        /// <summary>
        /// 版本号
        /// </summary>
        public const string VersionNumber = "V20.25.13.20220530";

        /// <summary>
        /// Cache for IsXpOr2003. An empty string means the check has not run yet; after the first
        /// read it holds "true" or "false".
        /// </summary>
        private static string isXpOr2003 = string.Empty;

        /// <summary>
        /// 判断系统是否是禁用XP或Win2003，
        /// </summary>
        public static string IsXpOr2003
        {
            get
            {
                if (!string.IsNullOrEmpty(isXpOr2003))
                {
                    return isXpOr2003;
                }
                OperatingSystem osInfo = Environment.OSVersion;
                Version vs = osInfo.Version;
                if (osInfo.Platform == PlatformID.Win32NT)
                {
                    // Major 5 is the NT 5.x family, and Minor != 0 leaves out 5.0 (Windows 2000).
                    // So 5.1 (XP) and 5.2 (Server 2003) give "true", while every other version and
                    // any non-NT platform gives "false".
                    if (vs.Major == 5 && vs.Minor != 0)
                    {
                        isXpOr2003 = "true";
                    }
                    else
                    {
                        isXpOr2003 = "false";
                    }
                }
                else
                {
                    isXpOr2003 = "false";
                }

                return isXpOr2003;
            }
        }

        public static string VersionType
        {
            get
            {
                string result = "";
                // The null-conditional yields null when the setting is missing, so a missing or
                // empty setting returns "".
                string VersionType = BufferList.GetSysSettingById("System_MultiVersion_Type")?.Value;
                if (VersionType != null && !string.IsNullOrEmpty(VersionType))
                {
                    result = VersionType;
                }
                return result;
            }
        }

        public static string XddProductType
        {
            get
            {
                return "12";
            }
        }

        /// <summary>
        /// 校验基础时间
        /// </summary>
        public static void CheckTime()
        {
            try
            {
                if (FrmPickMenuNew.isInternet)
                {
                    // The server is only queried while the online flag is set; offline, nothing is
                    // done.
                    DateTime time = new UtilClient().GetServerDateTime();
                    string serverDateTime = time.ToString("yyyy-MM-dd HH:mm");
                    string localDateTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including the remote call, is logged and swallowed so the caller
                // carries on.
                PriroVex.LogRecorder.AddEventRec($"校验服务器时间CheckTime(){ex.Message.ToString()}");
            }
        }
        /// <summary>
        /// 获取当前连接的Wcf地址
        /// </summary>
        public static string WcfAddress
        {
            get
            {
                return ConfigUtil.GetClickNodeAttr("IShopWCFService");
            }
        }

        /// <summary>
        /// WCF对应的 Web地址 
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                return WcfAddress.ToLower().Replace(@"/wcf/shop/shopwcfservice.svc", "/home/login.aspx");
            }
        }

        /// <summary>
        /// 获取当前 MAc地址
        /// </summary>
        public static string GetMacAddressStr
        {
            get
            {
                string reslut = "";
                List<string> ls_Mac = GetMacAddressList();

                if (ls_Mac != null && ls_Mac.Count > 0)
                {
                    // The list is sorted descending, so this picks the largest address string,
                    // whatever order the adapters are listed in. It returns "" when no adapter
                    // qualifies.
                    reslut = ls_Mac.First();
                }
                return reslut;
            }
        }

        /// <summary>
        /// 获取当前软件运行的服务器 Mac
        /// </summary>
        public static List<string> GetMacAddressList()
        {
            List<string> ls = new List<string>();
            //获取网卡硬件地址 
            NetworkInterface[] adapters = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface adapter in adapters)
            {
                string str = adapter.GetPhysicalAddress().ToString();
                // Only 12-hex-digit (6-byte) addresses are kept; adapters with empty or
                // other-length addresses, such as loopback, are skipped.
                if (str.Length == 12)
                {
                    // Inserts a dash every two characters, e.g. "001A2B3C4D5E" becomes
                    // "00-1A-2B-3C-4D-5E".
                    string mac_address = str.Substring(0, 2);
                    mac_address = mac_address + "-" + str.Substring(2, 2);
                    mac_address = mac_address + "-" + str.Substring(4, 2);
                    mac_address = mac_address + "-" + str.Substring(6, 2);
                    mac_address = mac_address + "-" + str.Substring(8, 2);
                    mac_address = mac_address + "-" + str.Substring(10, 2);

                    ls.Add(mac_address);
                }
            }
            if (ls != null)
            {
                //根据mac 排序
                ls = ls.OrderByDescending(a => a).ToList();
            }
            return ls;
        }

        /// <summary>
        /// 获取当前WebService 版本
        /// </summary>
        public static string WebVersionNumber
        {
            get
            {
                if (FrmPickMenuNew.isInternet)
                {
                    // Returns the server's version while online and "" otherwise, so callers must
                    // handle an empty result.
                    return new UtilClient().GetSqlVersionService();
                }

                return "";

            }
        }

        /// <summary>
        /// 当前软件数据库相匹配版本号
        /// </summary>
        public static string DBversionNumber
        {
            get
            {
                PelmeRa_Model.SysSetting setting = BufferList.GetSysSettingById("System_Version_SQL");
                // Falls back to a fixed default when the setting is missing or empty; otherwise
                // the value is trimmed.
                string version = setting == null || string.IsNullOrEmpty(setting.Value) ? "V10.2001.01.01.01" : setting.Value.Trim();
                // Any value that does not start with 'V' throws, with the value in the message.
                if (version[0] != 'V')
                {
                    throw new Exception("数据库版本异常:" + version);
                }
                return version;
            }
        }

        /// <summary>
        /// 版权信息
        /// </summary>
        public static string VersionsInfo = "版权所有 © 1999-" + DateTime.Now.Year + " 示例软件有限公司  （000-000-0000）";

        public static string VersionName = "智海鲸";

        public static bool IsOem = false;

        public static IntPtr YsVipGetMessageHandle = IntPtr.Zero;
        public static bool IsPracticeModel = false;

        public static string VipPhotoUrl = "";

        /// <summary>
        /// Starts as an object with default property values; loadStyle replaces it.
        /// </summary>
        public static RetailPageStyle RetailStyle = new RetailPageStyle();

        /// <summary>
        /// 线程睡眠时间，降低CPU使用
        /// </summary>
        public static int sleepTime = 50;

        private static int formWidth = 0;
        /// <summary>
        /// 窗体宽
        /// </summary>
        public static int FormWidth = 800;

        /// <summary>
        /// 窗体高
        /// </summary>
        public static int FormHeight = 600;

        /// <summary>
        /// Sets RetailStyle either from the saved XML file or, when no file exists, from defaults
        /// chosen by the primary screen size. The generated defaults are not written to disk here;
        /// SavetoXml does that.
        /// </summary>
        public static void loadStyle()
        {
            string style_Path = Application.StartupPath + @"\RetailStyle.xml";
            if (File.Exists(style_Path))
            {
                // A saved file always wins over screen-based defaults.
                RetailStyle = Quanerel.Core.XmlTypeUtil.Deserialize(typeof(RetailPageStyle), File.ReadAllText(style_Path)) as RetailPageStyle;
            }
            else
            {
                RetailStyle = new RetailPageStyle();
                string ScreenWidth = Screen.PrimaryScreen.Bounds.Width.ToString();
                string ScreenHeight = Screen.PrimaryScreen.Bounds.Height.ToString();
                bool LittleScreen = false;
                // Screens shorter than 600 pixels use the 800x600 layout, with LittleScreen set to
                // take one item row away.
                if (Convert.ToInt32(ScreenHeight) < 600)//屏幕高小于600
                {
                    LittleScreen = true;
                    ScreenWidth = "800";
                    ScreenHeight = "600";
                }

                FontConverter fc = new FontConverter();
                // The key is width and height concatenated as text, e.g. 1024x768 gives "1024768".
                switch (ScreenWidth + ScreenHeight)
                {
                    case "800600":
                        // Only this layout sets KeyNum_X and KeyNum_Y; the other layouts keep
                        // RetailPageStyle's defaults for them.
                        RetailStyle.KeyNum_X = 305; RetailStyle.KeyNum_Y = 370;
                        RetailStyle.MaxClsCount_X = 5; RetailStyle.MaxClsCount_Y = 1;
                        RetailStyle.MinClsCount_X = 5; RetailStyle.MinClsCount_Y = 1;
                        // Gives 3 item rows on a short screen and 4 on a true 800x600 screen.
                        RetailStyle.ItemCount_X = 3; RetailStyle.ItemCount_Y = LittleScreen ? 3 : 4;
                        RetailStyle.MaxClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.MinClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.ItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.NewItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        break;
                    case "1024768":
                        RetailStyle.MaxClsCount_X = 6; RetailStyle.MaxClsCount_Y = 1;
                        RetailStyle.MinClsCount_X = 6; RetailStyle.MinClsCount_Y = 2;
                        RetailStyle.ItemCount_X = 4; RetailStyle.ItemCount_Y = 5;
                        RetailStyle.MaxClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.MinClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.ItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.NewItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        break;
                    // Any other size, e.g. 1920x1080 ("19201080"), gets the widest grid: 8 class
                    // buttons across and 7x5 items.
                    default:
                        RetailStyle.MaxClsCount_X = 8; RetailStyle.MaxClsCount_Y = 1;
                        RetailStyle.MinClsCount_X = 8; RetailStyle.MinClsCount_Y = 2;
                        RetailStyle.ItemCount_X = 7; RetailStyle.ItemCount_Y = 5;
                        RetailStyle.MaxClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.MinClsLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.ItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        RetailStyle.NewItemLabFont = fc.ConvertToInvariantString(new Font("微软雅黑", 16f, FontStyle.Regular, GraphicsUnit.Pixel, 134));
                        break;
                }
                // Each entry is a "code,label" string; the list is replaced rather than appended
                // to.
                RetailStyle.FunList = new List<string>();
                RetailStyle.FunList.Add("10011,钱箱");
                RetailStyle.FunList.Add("10004,挂单");
                RetailStyle.FunList.Add("115,会员管理");
            }
        }

        /// <summary>
        /// The parameter hides the static RetailStyle field, so this saves whatever object is
        /// passed, not necessarily the current field. A null argument writes nothing; otherwise the
        /// file is overwritten.
        /// </summary>
        public static void SavetoXml(RetailPageStyle RetailStyle)
        {
            if (RetailStyle != null)
            {
                string style_Path = Application.StartupPath + @"\RetailStyle.xml";

                string xmlsource = Quanerel.Core.XmlTypeUtil.Serializer(typeof(RetailPageStyle), RetailStyle);
                File.WriteAllText(style_Path, xmlsource);
            }
        }

        /// <summary>
        /// 是否启用触摸屏操作窗口
        /// </summary>
        public static bool isTouch
        {
            get
            {
                // Returns true only when the setting's value is exactly "0"; any other value gives
                // false. If the lookup returns null, reading Value throws.
                if (BufferList.GetSysSettingById("Pos_ISEnabledTouch").Value != "0")
                {
                    return false;
                }

                return (true);
            }
        }

        /// <summary>
        /// This and the time properties below are plain string holders with no parsing or
        /// validation here.
        /// </summary>
        public static string DutyTimeFlag
        {
            set;
            get;
        }

        public static string DutyTime
        {
            get;
            set;
        }

        public static string ShiftDutyTime
        {
            get;
            set;
        }

        /// <summary>
        /// 开工时间
        /// </summary>
        public static string BeginWorkTime
        {
            get;
            set;
        }

        /// <summary>
        /// 收工时间
        /// </summary>
        public static string EndWorkTime
        {
            get;
            set;
        }

        public static string ShiftPrintTime
        {
            get;
            set;
        }

        /// <summary>
        /// 配送中心标识
        /// </summary>
        public static bool IsDelivery
        {
            get
            {
                if (!isDelivery)
                {
                    // Loads the current branch and treats a Property of "1" as a delivery center.
                    // Only true is cached, so while the flag is false every read loads the branch
                    // again.
                    isDelivery = new PelmeRa_BLL.BranchBLL().Load(User.posBranchId).Property.Equals("1");
                }
                return isDelivery;
            }
        }

        /// <summary>
        /// Backing flag for IsDelivery; stays false until a load returns "1".
        /// </summary>
        static bool isDelivery = false;

        public static string Managescope
        {
            get
            {
                if (_managescope == null)
                {
                    // The branch's value is cached once it is non-null; a null result means the
                    // next read loads the branch again.
                    _managescope = new PelmeRa_BLL.BranchBLL().Load(User.posBranchId).Managescope;
                }
                return _managescope;
            }
        }

        static string _managescope = null;
    }
}
