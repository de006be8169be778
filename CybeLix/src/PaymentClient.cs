/*
 * Wraps the payment endpoints: one POST that sends an UpdatePaymentRequest as a JSON body, and
 * four signed GETs. The GETs return payment method configuration for sync, the POS payment method
 * names, and receipt payment settings as either a DataTable or a typed list. They sign their query
 * parameters through SignHelper.Sign and parse with decimal number handling, while the POST sends
 * no signature and parses with default settings. Each method returns Data only when the envelope
 * Code is 10 and otherwise throws an Exception carrying Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Newtonsoft.Json;

namespace CybeLix
{
    public class PaymentClient
    {
        public bool UpdatePayment(UpdatePaymentRequest request)
        {
            // UpdatePayment sends no sign parameter; the whole request object goes into the body
            // as JSON.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Payment/UpdatePayment";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            // No settings are passed here, so Json.NET defaults apply: untyped fractional numbers
            // read as double and nulls are assigned, unlike in the GET methods below.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
        /// <summary>
        /// 获取支付方式配置
        /// </summary>
        public SyncListResponse<PaymentEntity> GetPaymentEntityList(int flowId)
        {
         
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Payment/GetPaymentEntityList");
            // flowId is the only parameter, so the signed text is just flowId=N, for example
            // flowId=12.
            var signstr = $"flowId={flowId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PaymentEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }


        /// <summary>
        /// 查詢POS機支付方式
        /// </summary>
        public List<string> GetPosPayMentList()
        {
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Payment/GetPosPayMentList");
            // This call takes no parameters, so the signature is computed over an empty string and
            // sign is the only value in the query.
            var signstr = string.Empty;
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<string>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取小票支付方式类型配置
        /// </summary>
        public DataTable GetRetailPayEntity(string id)
        {
          
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Payment/GetRetailPayEntity");
            // GetRetailPayEntity and GetRetailPayListById sign and send the same id=... text. They
            // differ only in endpoint and in result shape: an untyped DataTable here, and a list
            // of RetailPayEntity below.
            var signstr = $"id={id}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?id={id}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取小票支付方式类型配置
        /// </summary>
        public List<RetailPayEntity> GetRetailPayListById(string id)
        {
           
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Payment/GetRetailPayListById");
            var signstr = $"id={id}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?id={id}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<List<RetailPayEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
