/*
 * Fetches common discount code parameters for a branch and asks the server whether a common
 * discount code has been used, each through one signed GET request. Both methods build their query
 * parameters twice, once as the text passed to SignHelper.Sign and once in the URL. They then
 * parse the ApiResponse envelope and return its Data only when Code is 10, throwing an Exception
 * with the server's Message otherwise.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace CybeLix
{
    public class CommonDiscountCodeClient
    {
        /// <summary>
        /// 获取普通优惠券參數
        /// </summary>
        public SyncListResponse<CommonDiscountCodeEntity> GetCommonDiscountCodeEntity(int flowId, string branchId)
        {
         
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/CommonDiscountCode/GetCommonDiscountCodeEntity");
            // The signed text must carry the same names, values and order as the query string
            // below. For flowId 5 and branchId B01, both read flowId=5&branchId=B01.
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal,
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<CommonDiscountCodeEntity>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 普通優惠券已使用校驗
        /// </summary>
        public bool CheckedCommonDiscountCodeUsed(string branchId, string code, string itemId, string itemClsId)
        {
           
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/CommonDiscountCode/CheckedCommonDiscountCodeUsed");
            // Parameters are signed in the order branchId, code, itemId, itemClsId, which matches
            // the URL built next.
            var signstr = $"branchId={branchId}&code={code}&itemId={itemId}&itemClsId={itemClsId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?branchId={branchId}&code={code}&itemId={itemId}&itemClsId={itemClsId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal,
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }       
    }
}
