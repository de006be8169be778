using System;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using CybeLix;
using PriroVex;

namespace TellaRel.Setting
{
    /// <summary>
    /// 程序配置文件（TellaRel.exe.config）的读写，以及重启程序
    /// </summary>
    public static class ConfigUtil
    {
        /// <summary>
        /// 程序的配置文件
        /// </summary>
        public static string ConfigFile { get; set; } = Application.ExecutablePath + ".config";

        /// <summary>
        /// 以参数 U 重新启动本程序，并结束当前进程
        /// </summary>
        public static void ReStartApp()
        {
            Process.Start(Application.ExecutablePath, "U");
            Environment.Exit(0);
        }

        /// <summary>
        /// 服务端 WCF 地址去掉服务路径后的网站根地址，即 /posapi/... 与 /api/... 接口的基地址
        /// </summary>
        public static string GetApiBaseAddress()
        {
            return Regex.Replace(GetClickNodeAttr("IShopWCFService"), "/wcf/shop/shopwcfservice.svc$", "", RegexOptions.IgnoreCase).TrimEnd('/');
        }

        /// <summary>
        /// system.serviceModel/client 中名为 endpointName 的终结点地址；没有时为 ""
        /// </summary>
        public static string GetClickNodeAttr(string endpointName)
        {
            XmlDocument doc = Load();
            XmlElement endpoint = doc.SelectSingleNode("//system.serviceModel/client/endpoint[@name='" + endpointName + "']") as XmlElement;
            return endpoint == null ? "" : endpoint.GetAttribute("address");
        }

        /// <summary>
        /// 改写终结点地址
        /// </summary>
        public static void SetClickNodeAttr(string endpointName, string address)
        {
            XmlDocument doc = Load();
            XmlElement endpoint = (XmlElement)doc.SelectSingleNode("//system.serviceModel/client/endpoint[@name='" + endpointName + "']");
            endpoint.SetAttribute("address", address);
            doc.Save(ConfigFile);
        }

        public static string GetAppSettingValue(string key)
        {
            XmlElement add = Load().SelectSingleNode("//appSettings/add[@key='" + key + "']") as XmlElement;
            return add == null ? "" : add.GetAttribute("value");
        }

        /// <summary>
        /// 新增或改写 appSettings 中的一项
        /// </summary>
        public static void AddAppSetting(string key, string value)
        {
            XmlDocument doc = Load();
            XmlElement add = doc.SelectSingleNode("//appSettings/add[@key='" + key + "']") as XmlElement;
            if (add == null)
            {
                add = doc.CreateElement("add");
                add.SetAttribute("key", key);
                doc.SelectSingleNode("//appSettings").AppendChild(add);
            }
            add.SetAttribute("value", value);
            doc.Save(ConfigFile);
        }

        /// <summary>
        /// 通知服务端本操作员已从本机注销
        /// </summary>
        public static void RemoveOperLoginInfo()
        {
            try
            {
                new SysClient().RemoveOperLoginInfo(User.posBranchId, User.userId, User.posId);
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("ConfigUtil", "RemoveOperLoginInfo", "", ex.Message, ex);
            }
        }

        private static XmlDocument Load()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(ConfigFile);
            return doc;
        }
    }
}
