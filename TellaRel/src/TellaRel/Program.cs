/*
 * Starts the client: registers global exception handlers, stores the screen working area, and
 * exits early if another TellaRel process is running unless the first argument is "U". It then
 * makes sure the SQLiteDataSales app setting exists, may run a data fix dialog, and opens the main
 * menu only when the login check dialog returns OK. MessageHelper sends every message through
 * MessageBoxWin and replaces endpoint-not-listening errors with one network-failure text.
 * Share.Log prefixes each event record with LogDesc and skips it while CloseLog is set, unless the
 * caller passes allowClose false.
 */
using PriroVex;
using PelmeRa_BLL;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Setting;
using TellaRel.UserControls;
using System;
using System.Configuration;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using PelmeRa_DAO;

namespace TellaRel
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Handlers are attached before any dialog is shown, so failures during the startup
            // checks are logged as well; ThreadException catches UI-thread exceptions and
            // UnhandledException catches the rest.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string currentPath = string.Empty;
            _SysSetting.FormWidth = Screen.PrimaryScreen.WorkingArea.Width;
            _SysSetting.FormHeight = Screen.PrimaryScreen.WorkingArea.Height;
            BufferList.ShowCount = 7;

            // The count of TellaRel processes includes this one, so a count above 1 means another
            // copy is running and Main returns silently; the "U" argument skips this check
            // entirely.
            if (args.Length == 0 || args[0] != "U")
            {
                var currentProName = Process.GetCurrentProcess().ProcessName;
                var currentPro = Process.GetProcesses().Where(a => a.ProcessName == "TellaRel").Count();

                if (currentPro > 1)
                {
                    return;
                }
            }

            LogRecorder.EnsureLogDirExist();

            //写配置文件
            UpdateOrCreateAppSetting();

            //验证数据库完整性
            PelmeRa_BLL.CommonBll bll = new CommonBll();
            // When DataIntegrityCheck returns true, a fix/sync dialog runs first; its result is
            // not checked and startup continues either way.
            if (bll.DataIntegrityCheck())
            {
                DialogResult res1 = new LoginFixDataSync().ShowDialog();
            }
            // This is read after the integrity step, so Share.Log calls made earlier use the
            // default false and are always written.
            Share.CloseLog = BufferList.GetSysSettingById("Close_Pos_Log").Value == "1";
            //验证
            DialogResult result = new LoginSync().ShowDialog();
            Share.Log("校验完成,结果为:" + result);



            // Any other result returns from Main without starting a message loop, which ends the
            // program.
            if (result == DialogResult.OK)
            {
                Application.Run(new FrmPickMenuNew());
            }
        }

        /// <summary>
        /// Edits the executable's .config as raw XML only when ConfigurationManager has no
        /// SQLiteDataSales key, then calls ConfigUtil.ReStartApp; when the key already exists,
        /// nothing is written.
        /// </summary>
        private static void UpdateOrCreateAppSetting()
        {
            Share.Log("Sqlite分库，写配置文件开始1");
            if (ConfigurationManager.AppSettings["SQLiteDataSales"] == null)
            {
                Share.Log("Sqlite分库，写配置文件2222");
                string key = "SQLiteDataSales";// 添加的节点的key值  
                string value = "Data\\KMShop_POS_Data_Sales";// 添加的节点的value值  
                string configFileName = string.Empty;
                configFileName = Application.ExecutablePath + ".config";
                XmlDocument xDoc = new XmlDocument();
                xDoc.XmlResolver = null;
                xDoc.Load(configFileName);

                XmlNode xNode = xDoc.SelectSingleNode("//appSettings");
                try
                {
                    Share.Log("Sqlite分库，写配置文件333");
                    // The XPath begins with //, so it searches the whole document rather than only
                    // under xNode; a matching add element gets its value replaced, and otherwise a
                    // new one is appended to appSettings. A file without appSettings leaves xNode
                    // null, and the resulting exception reaches the catch below.
                    XmlElement xElem1 = (XmlElement)xNode.SelectSingleNode("//add[@key='" + key + "']");
                    if (xElem1 != null)
                    {
                        xElem1.SetAttribute("value", value);
                        Share.Log("Sqlite分库，写配置文件444" + value);
                    }
                    else
                    {
                        XmlElement xElem2 = xDoc.CreateElement("add");
                        xElem2.SetAttribute("key", key);
                        xElem2.SetAttribute("value", value);
                        xNode.AppendChild(xElem2);
                        Share.Log("Sqlite分库，写配置文件555" + value);
                    }
                    // A null encoding makes XmlTextWriter write UTF-8, and the whole file is
                    // replaced with the edited document.
                    using (XmlTextWriter xtw = new XmlTextWriter(configFileName, null))
                    {
                        xtw.Formatting = Formatting.Indented;
                        xDoc.WriteTo(xtw);
                        xtw.Flush();
                        Share.Log("Sqlite分库，写配置文件666");
                    }
                    Share.Log("Sqlite分库，写配置文件完成,下一步重启门店POS");
                    // Reached only after a successful write; on any exception the catch shows the
                    // error and startup carries on with the current config.
                    ConfigUtil.ReStartApp();
                }
                catch (Exception ex)
                {
                    MessageHelper.ShowError("Sqlite分库，写配置文件失败" + ex.Message);
                }
            }
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Exception eX = e.Exception;
            // The full exception is logged along with its source, target method and message; the
            // user sees a generic notice and the application keeps running.
            string eXSource = eX.Source, eXTargetSiteName = eX.TargetSite.Name, eXErrorMsg = eX.Message;

            LogRecorder.AddExceptionRec(eXSource, eXTargetSiteName, "", eXErrorMsg, eX);
            MessageHelper.ShowInfo("系统内部错误，请联系管理员处理。");
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception eX = e.ExceptionObject as Exception;
            string eXSource = eX.Source, eXTargetSiteName = eX.TargetSite.Name, eXErrorMsg = eX.Message;
            LogRecorder.AddExceptionRec(eXSource, eXTargetSiteName, "", eXErrorMsg, eX);
            // Both branches return, so only the first process in the array is looked at: an empty
            // main window title shows a closing notice and exits with code 0, and otherwise only
            // the generic notice appears.
            Process[] pArray = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            foreach (Process p in pArray)
            {
                if (string.IsNullOrEmpty(p.MainWindowTitle))
                {
                    MessageHelper.ShowInfo("程序异常，将自动关闭，请联系管理员处理。");
                    System.Environment.Exit(0);
                    return;
                }
                MessageHelper.ShowInfo("系统内部错误，请联系管理员处理。");
                return;
            }
        }
    }

    public class MessageHelper
    {
        public static void ShowInfo(string text, Control _TextCon = null)
        {
            // Only ShowInfo removes Chinese full stops, and it does so before the endpoint check
            // and before display.
            text = text.Replace("。", "");
            if (text.Contains("没有终结点在侦听可以接受消息") || text.Contains("There was no endpoint listening"))
            {
                LogRecorder.AddEventRec(text);
                text = "无法访问服务器，请检查本机网络或者服务器连接是否正常！";
            }

            MessageBoxWin.ShowAlert(text, _TextCon);
        }
        public static void ShowError(string text)
        {
            if (text.Contains("没有终结点在侦听可以接受消息") || text.Contains("There was no endpoint listening"))
            {
                LogRecorder.AddEventRec(text);
                text = "无法访问服务器，请检查本机网络或者服务器连接是否正常！";
            }

            MessageBoxWin.ShowError(text);
        }
        public static void ShowWarning(string text)
        {
            if (text.Contains("没有终结点在侦听可以接受消息") || text.Contains("There was no endpoint listening"))
            {
                LogRecorder.AddEventRec(text);
                text = "无法访问服务器，请检查本机网络或者服务器连接是否正常！";
            }

            MessageBoxWin.ShowAlert(text, null);
        }
        public static DialogResult ShowYesNo(string text)
        {
            return MessageBoxWin.ShowYesNo(text);
        }

        public static DialogResult ShowYesNoAndMini(string text)
        {
            return MessageBoxWin.ShowYesNoAndMini(text);
        }
        public static DialogResult ShowOKReturn(string text)
        {
            return MessageBoxWin.ShowOKReturn(text);
        }

        public static DialogResult ShowOKReturnByEsc(string text)
        {
            return MessageBoxWin.ShowOKReturnByEsc(text);
        }
    }

    public class Share
    {
        public static bool CloseLog { get; set; }

        /// <summary>
        /// With allowClose false the record is written even while CloseLog is true.
        /// </summary>
        public static void Log(string desc, bool allowClose = true)
        {
            if (allowClose && CloseLog)
            {
                return;
            }
            LogRecorder.AddEventRec(LogDesc + desc);
        }

        public static string LogDesc = "";
    }
}
