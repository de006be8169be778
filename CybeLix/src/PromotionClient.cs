/*
 * Reads promotion data and handles electronic gift tickets through signed GET requests to
 * /posapi/Promotion. Sync reads return SyncListResponse lists keyed by flowId and, for promotions,
 * also by branchId. Sheet lookups take a sheetId and return either the over-limit exception list
 * or a present flag string. One gift ticket call reads a ticket's cancel details and the other
 * sends the cancellation, both returning GiftTicketCancel. Each call signs its query parameters in
 * URL order with SignHelper.Sign and throws an Exception with Message whenever Code is not 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CybeLix
{
    public class PromotionClient
    {
        /// <summary>
        /// 获取促销參數
        /// </summary>
        public SyncListResponse<PromotionEntity> GetPromotionEntity(int flowId, string branchId)
        {
          
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GetPromotionEntity");
            // Besides this method, only GetGiftTicketCancel signs a branchId. GiftTicketCancel
            // signs five fields, and the rest sign a single value.
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PromotionEntity>>>(json, setting);
            if (response.Code != 10)
            {
                // A failed Code ends the call here with an Exception, and no partial list is
                // returned.
                throw new Exception(response.Message);
            }

            return response.Data;

        }

        /// <summary>
        /// 超額折扣例外參數
        /// </summary>
        public SyncListResponse<OverAlllimitEntity> GetOverAlllimitEntityList(int flowId)
        {
         
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GetOverAlllimitEntityList");
            // flowId is the only input, so the signed text is flowId=N, the same shape as the
            // payment sync.
            var signstr = $"flowId={flowId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<OverAlllimitEntity>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }


        /// <summary>
        /// 超額折扣例外參數
        /// </summary>
        public List<OverAlllimit> GetOverAlllimit(string sheetId)
        {
         
            // Both GetOverAlllimit and GetPromotionPresentFlag take a sheetId; this one returns
            // the full List<OverAlllimit> instead of a single value.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GetOverAlllimit");
            var signstr = $"sheetId={sheetId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?sheetId={sheetId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<OverAlllimit>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 判断商品是否允许赠送
        /// </summary>
        public string GetPromotionPresentFlag(string sheetId)
        {
          
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GetPromotionPresentFlag");
            var signstr = $"sheetId={sheetId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?sheetId={sheetId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Data is returned as an unparsed string, so interpreting the flag is left to the
            // caller.
            var response = JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 獲取電子取消屬性
        /// </summary>
        public GiftTicketCancel GetGiftTicketCancel(string giftTicketId, string branchId)
        {
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GetGiftTicketCancel");
            // giftTicketId is signed before branchId, for example giftTicketId=G1&branchId=B01,
            // and this must match the query order below.
            var signstr = $"giftTicketId={giftTicketId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?giftTicketId={giftTicketId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<GiftTicketCancel>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 電子禮券取消
        /// </summary>
        public GiftTicketCancel GiftTicketCancel(string giftTicketId, string operId, string operName, string loginIP, string organNo)
        {

            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Promotion/GiftTicketCancel");
            // All five values are signed in the order giftTicketId, operId, operName, loginIP,
            // organNo and are appended to the URL in that same order before sign.
            var signstr = $"giftTicketId={giftTicketId}&operId={operId}&operName={operName}&loginIP={loginIP}&organNo={organNo}";
            var sign = SignHelper.Sign(signstr);

            // This call is a GET, unlike the POST uploads in the other clients, so the operator
            // fields travel in the query string rather than in a body.
            var json = HttpUtility.Get($"{url}?giftTicketId={giftTicketId}&operId={operId}&operName={operName}&loginIP={loginIP}&organNo={organNo}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Both gift ticket calls deserialize into GiftTicketCancel with decimal number
            // handling.
            var response = JsonConvert.DeserializeObject<ApiResponse<GiftTicketCancel>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
           return response.Data;
        }


    }
}
