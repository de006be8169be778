/*
 * Client calls for fresh-food discount codes: fetching their parameters for a branch, checking
 * whether a code was used, and listing promotion discount codes as a DataTable. Every call is a
 * signed GET whose parameters appear twice in the same order, once in the text given to
 * SignHelper.Sign and once in the URL. Every call unwraps ApiResponse and throws an Exception with
 * Message unless Code is 10.
 */
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json;

namespace CybeLix
{
    public class FreshDiscountCodeClient
    {
        /// <summary>
        /// 获取生鮮优惠券參數
        /// </summary>
        public SyncListResponse<FreshDiscountCodeEntity> GetFreshDiscountCodeEntity(int flowId, string branchId)
        {
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/FreshDiscountCode/GetFreshDiscountCodeEntity");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal,
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<FreshDiscountCodeEntity>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 生鮮優惠券已使用校驗
        /// </summary>
        public bool CheckedFreshDiscountCodeUsed(string branchId, string code, string itemId, string itemClsId)
        {
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/FreshDiscountCode/CheckedFreshDiscountCodeUsed");
            // This check uses the same parameter set and order as the common discount code check,
            // but it goes to the FreshDiscountCode endpoint.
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

        /// <summary>
        /// 查询促销优惠券券
        /// </summary>
        public DataTable GetDiscountCodeList(string discountCode, string itemid, string itemclsid,string FreshFlag= "1")
        {
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/FreshDiscountCode/GetDiscountCodeList");
            // FreshFlag defaults to "1", so callers that omit it still sign and send FreshFlag=1.
            // The lowercase itemid and itemclsid names are signed exactly as written, and the URL
            // must spell them the same way.
            var signstr = $"discountCode={discountCode}&itemid={itemid}&itemclsid={itemclsid}&FreshFlag={FreshFlag}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?discountCode={discountCode}&itemid={itemid}&itemclsid={itemclsid}&FreshFlag={FreshFlag}&sign={sign}", 30000);

            // With FloatParseHandling.Decimal, fractional numbers in the returned table are read
            // as decimal rather than double, because a DataTable has no fixed property types to
            // guide parsing. NullValueHandling.Ignore keeps null JSON values from overwriting
            // defaults.
            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Data is deserialized straight into a DataTable, so its columns are built from the
            // fields in the JSON rows rather than from a declared entity type.
            var response = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }
    }
}
