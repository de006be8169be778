/*
 * Fetches one branch's settings with a signed GET to posapi/Shoubei/GetShoubeiBranchSet and
 * returns the ShoubeiBranchSetEntity from the ApiResponse envelope, throwing the server Message
 * when Code is not 10.
 */
using CybeLix;
using System;

namespace CybeLix
{
    /// <summary>
    /// 收呗操作类
    /// </summary>
    public class ShoubeiClient
    {
        /// <summary>
        /// 获取门店的余额
        /// </summary>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public ShoubeiBranchSetEntity GetShoubeiBranchSet(string branchId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Signs the secret followed by the query pair: branchId "001" signs secret +
            // "branchId=001" and requests ?branchId=001&sign=<result>, so the parameter text must
            // match in both strings.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}", KMConfig.KEY_SECRET, branchId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Shoubei/GetShoubeiBranchSet?branchId={1}&sign={2}", baseAddress, branchId, sign), 30000);

            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<ShoubeiBranchSetEntity> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<ShoubeiBranchSetEntity>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
