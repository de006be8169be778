/*
 * Calls the server's /posapi/Online endpoints to list online orders, refund orders, delivery notes
 * and retail indent notices for a branch, to check a refund, and to update order and refund
 * statuses. GET methods sign their query pairs with SignHelper.Sign and add the result as sign;
 * POST methods send the serialized request object instead. Each reply is an ApiResponse whose Code
 * must be 10, otherwise an Exception with the server's Message is thrown, and its Data is
 * returned. No state is kept between calls; all of them build URLs on ClientGlobal.BaseAddress.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace CybeLix
{
    public class OnlineClient
    {
        /// <summary>
        /// 获取线上类型
        /// </summary>
        public List<OnLineSheetType> GetOnlineOrder(string branchId, string operDate)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // operDate is signed and sent as the caller's string, after branchId, in the same
            // order as the query.
            string sign = SignHelper.Sign($"branchId={branchId}&operDate={operDate}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/GetOnlineOrder?branchId={branchId}&operDate={operDate}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Decimal parsing affects only untyped float slots, and ignoring nulls leaves
            // constructor values in place of JSON nulls.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<OnLineSheetType>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取线上单
        /// </summary>
        public List<OnLineOrder> GetOnlineOrderList(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/GetOnlineOrderList?branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Orders and refunds share the OnLineOrder type; only the endpoint differs between
            // this method and GetOnlineRefundOrderList.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<OnLineOrder>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取线上退单
        /// </summary>
        public List<OnLineOrder> GetOnlineRefundOrderList(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/GetOnlineRefundOrderList?branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<List<OnLineOrder>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 更新线上单状态
        /// </summary>
        public bool UpdateOnlineStatus(UpdateOnlineStatusRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Online/UpdateOnlineStatus";
            string content = JsonConvert.SerializeObject(request);
            // The body is the serialized request and nothing is signed here.
            string json = HttpUtility.Post(url, content, 30000);
            // Default settings are used here, so JSON nulls are assigned rather than skipped.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            // A false Data with Code 10 is returned as false, not thrown.
            return response.Data;
        }

        /// <summary>
        /// 验证线上退单
        /// </summary>
        public bool ValidateReturnOnlineRetail(string id)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Only id is signed and sent.
            string sign = SignHelper.Sign($"id={id}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/ValidateReturnOnlineRetail?id={id}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // A null or absent Data leaves the bool at false, and false is returned without an
            // exception.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 退单状态修改
        /// </summary>
        public bool UpdateRefundOnlineStatus(UpdateRefundOnlineStatusRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Online/UpdateRefundOnlineStatus";
            string content = JsonConvert.SerializeObject(request);
            // Same POST pattern and 30000 argument as UpdateOnlineStatus.
            string json = HttpUtility.Post(url, content, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取未处理的送货
        /// </summary>
        public  List<OnLineDeliveryNote> GetOnlineDeliveryLst(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"branchId={branchId}");
            // Only branchId is signed and sent, as in the other branch lists.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/GetOnlineDeliveryLst?branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<List<OnLineDeliveryNote>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取未处理的零售订货通知对象
        /// </summary>
        public List<OnLineRetailIndent> GetOnlineRetailIndentLst(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"branchId={branchId}");
            // Same branchId-only signing as GetOnlineDeliveryLst; the reply items are
            // OnLineRetailIndent.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Online/GetOnlineRetailIndentLst?branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<List<OnLineRetailIndent>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
