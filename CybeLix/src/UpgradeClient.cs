/*
 * Talks to the posapi/Upgrade endpoints. CheckVersion and CheckUpgradeVersion post a request
 * object and get back a ServerInfo, DownloadFile posts a KMFile and gets a KMFile back, and
 * GetIISServerCurrentTime is a signed GET. Each call unwraps an ApiResponse, accepts only Code 10
 * and otherwise throws an Exception with the server Message. The POST calls send no sign and parse
 * the reply with default Json.NET settings.
 */
using System;

namespace CybeLix
{
    /// <summary>
    /// 升级操作类
    /// </summary>
    public class UpgradeClient
    {
        /// <summary>
        /// 检查客户端是否要升级
        /// </summary>
        /// <returns></returns>
        public ServerInfo CheckVersion(ClientPosInfo request)
        {
            var url = ClientGlobal.BaseAddress + "/posapi/Upgrade/CheckVersion";
            var requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(request);
            // The timeout here is 300000, ten times the 30000 of the other calls in this class,
            // and CheckUpgradeVersion passes the same value.
            var json = HttpUtility.Post(url, requestJson, 300000);
            ApiResponse<ServerInfo> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<ServerInfo>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 检查更新状态
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ServerInfo CheckUpgradeVersion(ClientUpgradeInfo request)
        {
            var url = ClientGlobal.BaseAddress + "/posapi/Upgrade/CheckUpgradeVersion";
            var requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, requestJson, 300000);
            ApiResponse<ServerInfo> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<ServerInfo>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 下载文件
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public KMFile DownloadFile(KMFile request)
        {
            var url = ClientGlobal.BaseAddress + "/posapi/Upgrade/DownloadFile";
            var requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(request);
            // The reply KMFile carries FileByte as Base64 text, which Json.NET turns back into a
            // byte array. The request is the same type, so any bytes set on it are posted too.
            var json = HttpUtility.Post(url, requestJson, 30000);
            ApiResponse<KMFile> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<KMFile>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取服务器当前时间
        /// </summary>
        /// <returns></returns>
        public DateTime GetIISServerCurrentTime()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            // Signed over the secret alone. The returned DateTime is parsed from the Data text by
            // Json.NET's default date handling, so its Kind follows the offset or Z in that text.
            var json = HttpUtility.Get(string.Format("{0}/posapi/Upgrade/GetIISServerCurrentTime?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<DateTime> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DateTime>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
