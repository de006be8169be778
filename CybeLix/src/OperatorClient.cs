/*
 * Calls the operator endpoints of the POS API: three signed GET lookups and one JSON POST for a
 * password change. Each call builds its URL from ClientGlobal.BaseAddress, goes through
 * HttpUtility with a 30 s timeout and unwraps the ApiResponse envelope. It throws an Exception
 * with the server Message on any Code other than 10.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json;

namespace CybeLix
{
    public class OperatorClient
    {
        /// <summary>
        /// 根据商户id查询营业员
        /// </summary>
        public OperatorEntity SearchOperatorByWeixinId(string weixinId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For weixinId "w1" the signed text is "weixinId=w1" and the query is
            // "?weixinId=w1&sign=" followed by the signature.
            string sign = SignHelper.Sign(string.Format("{0}weixinId={1}", string.Empty, weixinId));
            string url = string.Format("{0}/posapi/Operator/SearchOperatorByWeixinId?weixinId={1}&sign={2}", baseAddress, weixinId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // A Code 10 reply with null Data returns null, so callers see null when no operator
            // comes back.
            ApiResponse<OperatorEntity> apiResponse = JsonConvert.DeserializeObject<ApiResponse<OperatorEntity>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取微商业务员信息
        /// </summary>
        public SyncListResponse<OperatorEntity> GetOperatorEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // Signed in the order flowId then branchId, and the query uses the same order: flowId
            // 0 with branchId "B1" signs "flowId=0&branchId=B1".
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}&branchId={2}", string.Empty, flowId, branchId));
            string url = string.Format("{0}/posapi/Operator/GetOperatorEntityList?flowId={1}&branchId={2}&sign={3}", baseAddress, flowId, branchId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Data bundles the operator List with MaxFlowId. A null List stays null under
            // NullValueHandling.Ignore.
            ApiResponse<SyncListResponse<OperatorEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<OperatorEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 查询原始业务员
        /// </summary>
        /// <param name="supplierId">供应商Id</param>
        public string GetSupplierSalesman(string supplierId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For supplierId "S1" the signed text is "supplierId=S1".
            string sign = SignHelper.Sign(string.Format("{0}supplierId={1}", string.Empty, supplierId));
            string url = string.Format("{0}/posapi/Operator/GetSupplierSalesman?supplierId={1}&sign={2}", baseAddress, supplierId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<string> apiResponse = JsonConvert.DeserializeObject<ApiResponse<string>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 修改店员密码
        /// </summary>
        public int ChangeOperPwd(ChangeOperPwdRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Operator/ChangeOperPwd";
            string data = JsonConvert.SerializeObject(request);
            // The password change travels in the JSON body, not the query string, and carries no
            // sign. Default settings are used, so a null int Data throws during deserialization.
            ApiResponse<int> response = JsonConvert.DeserializeObject<ApiResponse<int>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

    }
}
