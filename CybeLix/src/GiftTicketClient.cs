/*
 * Wraps the POS gift-ticket endpoints of the server at ClientGlobal.BaseAddress as synchronous
 * calls. Each GET method builds a sign by passing ClientGlobal.SysCode plus its query pairs to
 * SignHelper.Sign, appends that sign to the URL, and parses the reply with decimal floats and
 * ignored nulls. The two POST methods serialize their list argument as the body and send no sign.
 * Every method unwraps an ApiResponse envelope, throwing on any code other than 10 and otherwise
 * returning its Data. The class holds no fields, so calls can be made in any order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace CybeLix
{
    public class GiftTicketClient
    {
        /// <summary>
        /// 查询礼品班期单
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<GiftTicketClsEntity> GetGiftTicketClsEntityList(int flowId)
        {
            // BaseAddress is read on every call, so a change to it takes effect on the next
            // request.
            var baseAddress = ClientGlobal.BaseAddress;

            // The signed text is SysCode followed by the same name=value pairs, in the same order,
            // that the query string carries before sign. For flowId 5 it ends in flowId=5.
            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}flowId={flowId}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/GetGiftTicketClsEntityList?flowId={flowId}&sign={sign}", 30000);

            // Null JSON values leave target members at their defaults. Non-integer numbers read
            // into untyped slots come back as decimal rather than double.
            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<GiftTicketClsEntity>>>(json, jsonSettings);

            // Code 10 is the only value treated as success; any other code turns Message into a
            // plain Exception. A body that deserializes to null makes this line throw
            // NullReferenceException instead.
            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

        /// <summary>
        /// 礼品班期单入帐
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveGiftTicketActivityEntry(List<PromotionGiftEntity> request)
        {
            var url = ClientGlobal.BaseAddress + "/posapi/GiftTicket/SaveGiftTicketActivityEntry";
            // The whole list becomes the JSON body: an empty list is sent as [] and a null list as
            // null.
            var content = JsonConvert.SerializeObject(request);
            // POST calls compute no sign, and their replies are parsed with default serializer
            // settings.
            var json = HttpUtility.Post(url, content, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }


        public string NowMaxGiftId(string sysId, string posId, string nowDate)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // All three arguments are signed and sent in the order sysId, posId, nowDate. nowDate
            // is a plain string, so its format is whatever the caller passes.
            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}sysId={sysId}&posId={posId}&nowDate={nowDate}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/NowMaxGiftId?sysId={sysId}&posId={posId}&nowDate={nowDate}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Data is the id string as the server sent it; nothing here parses or checks it.
            var response = JsonConvert.DeserializeObject<ApiResponse<string>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }




        public DataTable GetGiftCertificateEntitys(List<string> request)
        {
            var url = ClientGlobal.BaseAddress + "/posapi/GiftTicket/GetGiftCertificateEntitys";
            var content = JsonConvert.SerializeObject(request);
            // With default settings, non-integer columns in the returned DataTable come back as
            // double, not decimal as in GetGiftCertificateEntity.
            var json = HttpUtility.Post(url, content, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json);
            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }




        /// <summary>
        /// 查询礼品券
        /// </summary>
        public DataTable GetGiftCertificateEntity(string giftCardNo)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // The card number is the only signed pair.
            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}giftCardNo={giftCardNo}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/GetGiftCertificateEntity?giftCardNo={giftCardNo}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Decimal float parsing makes non-integer columns in this table decimal.
            var response = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

        /// <summary>
        /// 查询礼品券单的货品使用范围
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<GiftTicketClsItemEntity> GetGiftTicketClsItemEntity(string id)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // The three scope lookups for items, brands and item classes sign the same id={id}
            // pair. They differ only in path and element type.
            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}id={id}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/GetGiftTicketClsItemEntity?id={id}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<GiftTicketClsItemEntity>>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

        /// <summary>
        /// 查询礼品券单的品牌使用范围
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<GiftTicketClsBrandEntity> GetGiftTicketClsBrandEntity(string id)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // For a given id this sign is identical to the item and item-class lookups; only the
            // path segment tells the requests apart.
            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}id={id}");

            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/GetGiftTicketClsBrandEntity?id={id}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<GiftTicketClsBrandEntity>>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

        /// <summary>
        /// 查询礼品券单的商品类型使用范围
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<GiftTicketClsItemClsEntity> GetGiftTicketClsItemClsEntity(string id)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            var sign = SignHelper.Sign($"{ClientGlobal.SysCode}id={id}");

            // Third scope lookup, signed the same way as the two above.
            var json = HttpUtility.Get($"{baseAddress}/posapi/GiftTicket/GetGiftTicketClsItemClsEntity?id={id}&sign={sign}", 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<GiftTicketClsItemClsEntity>>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }


        /// <summary>
        /// 会员积分制可兑换的优惠券
        /// </summary>
        /// <param name="VipId"></param>
        /// <param name="BranchId"></param>
        /// <param name="SelectDetail"></param>
        /// <returns></returns>
        public List<GiftTicketInfoEntity> GetGiftTicket(string VipId, string BranchId, bool SelectDetail = false)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // SelectDetail is interpolated through bool.ToString, so it appears as True or False.
            // With VipId V1, BranchId B2 and the default false, the pairs read
            // VipId=V1&BranchId=B2&SelectDetail=False.
            var pm = $"{ClientGlobal.SysCode}VipId={VipId}&BranchId={BranchId}&SelectDetail={SelectDetail}";
            var sign = SignHelper.Sign(pm);

            // The URL repeats the pm pairs in the same order and appends sign last.
            var url = $"{baseAddress}/posapi/GiftTicket/GetGiftTicket?VipId={VipId}&BranchId={BranchId}&SelectDetail={SelectDetail}&sign={sign}";
            var json = HttpUtility.Get(url, 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<GiftTicketInfoEntity>>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }

        /// <summary>
        /// 永思券核销
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="num"></param>
        /// <param name="loginKey"></param>
        /// <returns></returns>
        public YsConsume YsConsumeTicket(string sn, int num, string loginKey)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // For sn A1, num 2 and loginKey K, the signed pairs read sn=A1&num=2&loginKey=K.
            var pm = $"{ClientGlobal.SysCode}sn={sn}&num={num}&loginKey={loginKey}";
            var sign = SignHelper.Sign(pm);

            var url = $"{baseAddress}/posapi/GiftTicket/YsConsumeTicket?sn={sn}&num={num}&loginKey={loginKey}&sign={sign}";
            var json = HttpUtility.Get(url, 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<YsConsume>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }


        /// <summary>
        /// 查询永思券
        /// </summary>
        /// <param name="sn"></param>
        /// <param name="loginKey"></param>
        /// <returns></returns>
        public YsConsume YsQueryConsumeTicket(string sn, string loginKey)
        {
            var baseAddress = ClientGlobal.BaseAddress;

            // Same signing as YsConsumeTicket but without num, so only sn and loginKey are
            // covered.
            var pm = $"{ClientGlobal.SysCode}sn={sn}&loginKey={loginKey}";
            var sign = SignHelper.Sign(pm);

            var url = $"{baseAddress}/posapi/GiftTicket/YsQueryConsumeTicket?sn={sn}&loginKey={loginKey}&sign={sign}";
            var json = HttpUtility.Get(url, 30000);

            var jsonSettings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Parsed into the same YsConsume type that YsConsumeTicket returns.
            var response = JsonConvert.DeserializeObject<ApiResponse<YsConsume>>(json, jsonSettings);

            if (response.Code != 10) throw new Exception(response.Message);
            return response.Data;
        }
    }
}
