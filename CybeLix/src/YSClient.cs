/*
 * Posts order and return-order lists as JSON to the /posapi/YS endpoints, without a sign, and
 * returns the list the server sends back in Data. A Code other than 10 is thrown as an Exception
 * with the server Message.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CybeLix
{
    public class YSClient
    {
        /// <summary>
        /// 通过接口插入订单
        /// </summary>
        public List<YSOrderEntity> InsertYSOrderEntity(List<YSOrderEntity> request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/YS/InsertYSOrderEntity";
            string data = JsonConvert.SerializeObject(request);
            // Serialized and parsed with default Json.NET settings. A null request list is sent as
            // the JSON text null.
            ApiResponse<List<YSOrderEntity>> response = JsonConvert.DeserializeObject<ApiResponse<List<YSOrderEntity>>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 通过接口插入退货订单
        /// </summary>
        public List<YSReturnOrderEntity> InsertYSReturnOrderEntity(List<YSReturnOrderEntity> request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/YS/InsertYSReturnOrderEntity";
            string data = JsonConvert.SerializeObject(request);
            // Same flow as InsertYSOrderEntity, with YSReturnOrderEntity items and its own
            // endpoint.
            ApiResponse<List<YSReturnOrderEntity>> response = JsonConvert.DeserializeObject<ApiResponse<List<YSReturnOrderEntity>>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
