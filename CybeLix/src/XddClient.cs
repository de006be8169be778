/*
 * Calls the /posapi/Xdd endpoints of the POS API for branch settings, member upload and a play
 * query. Reads are signed GETs parsed with NullValueHandling.Ignore and
 * FloatParseHandling.Decimal. Writes POST the entity or list as JSON without a sign and parse with
 * default settings. Each call unwraps the ApiResponse envelope and throws an Exception carrying
 * Message when Code is not 10.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CybeLix
{
    public class XddClient
    {
        /// <summary>
        /// 获取小当家网点配置
        /// </summary>
        public XddBranchSetEntity GetXddBranchSet(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For branchId "B1" the signed text is "branchId=B1" and the query is
            // "?branchId=B1&sign=" followed by the signature.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}", string.Empty, branchId));
            string url = string.Format("{0}/posapi/Xdd/GetXddBranchSet?branchId={1}&sign={2}", baseAddress, branchId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // A Code 10 reply with null Data returns null rather than an empty settings object.
            ApiResponse<XddBranchSetEntity> apiResponse = JsonConvert.DeserializeObject<ApiResponse<XddBranchSetEntity>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 更新小当家网点配置
        /// </summary>
        /// <param name="request">小当家网点配置信息</param>
        /// <returns>成功或失败</returns>
        public bool UpLoadXddBranchSet(XddBranchSetEntity request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Xdd/UpLoadXddBranchSet";
            string data = JsonConvert.SerializeObject(request);
            // Returns the server's bool. Default settings mean a null Data fails to deserialize
            // and throws before the Code check.
            ApiResponse<bool> response = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 插入小当家会员信息
        /// </summary>
        public List<XddRetailEntity> InsertXddRetailEntity(List<XddRetailEntity> request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Xdd/InsertXddRetailEntity";
            // The whole list goes in one request body, and the list returned is the server's Data,
            // not the one passed in.
            string data = JsonConvert.SerializeObject(request);
            ApiResponse<List<XddRetailEntity>> response = JsonConvert.DeserializeObject<ApiResponse<List<XddRetailEntity>>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 小当家播放请求
        /// </summary>
        public XddPalyAisleEntity ErpQueryPlay()
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // No parameters, so the query carries only sign.
            string sign = SignHelper.Sign(string.Format("{0}", string.Empty));
            string url = string.Format("{0}/posapi/Xdd/ErpQueryPlay?&sign={1}", baseAddress, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<XddPalyAisleEntity> apiResponse = JsonConvert.DeserializeObject<ApiResponse<XddPalyAisleEntity>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }
    }
}
