/*
 * Calls the utility endpoints of the POS API: server time, SQL version, version number, MAC
 * address requests and lookups, version upload and a member mobile-number check. GET calls sign
 * their query pairs through SignHelper.Sign and parse with NullValueHandling.Ignore. A null Data
 * for a value type therefore comes back as its default: DateTime.MinValue, 0 or false. POST calls
 * send the request object as JSON and parse with default settings. Any Code other than 10 is
 * raised as an Exception with the server Message.
 */
using Newtonsoft.Json;
using System;
using Newtonsoft.Json;

namespace CybeLix
{
    public class UtilClient
    {
        /// <summary>
        /// 获取服务器时间
        /// </summary>
        public DateTime GetServerDateTime()
        {
            string baseAddress = ClientGlobal.BaseAddress;

            string sign = SignHelper.Sign(string.Format("{0}", string.Empty));
            // No parameters, so the query holds only sign, after a bare '?&'.
            string url = string.Format("{0}/posapi/Util/GetServerDateTime?&sign={1}", baseAddress, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // Json.NET reads the date with its default RoundtripKind handling. A "Z" suffix gives
            // a UTC DateTime, an explicit offset is converted to local time, and no zone leaves
            // Kind Unspecified.
            ApiResponse<DateTime> apiResponse = JsonConvert.DeserializeObject<ApiResponse<DateTime>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 服务器Sql版本
        /// </summary>
        public string GetSqlVersionService()
        {
            string baseAddress = ClientGlobal.BaseAddress;

            string sign = SignHelper.Sign(string.Format("{0}", string.Empty));
            // Same parameterless signed GET as GetServerDateTime; Data is returned as text.
            string url = string.Format("{0}/posapi/Util/GetSqlVersionService?&sign={1}", baseAddress, sign);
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
        /// Posts the request as JSON with no sign and returns the string Data as the server sent
        /// it.
        /// </summary>
        public string AddMacAddReq(AddMacAddReqRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Util/AddMacAddReq";
            string data = JsonConvert.SerializeObject(request);
            ApiResponse<string> response = JsonConvert.DeserializeObject<ApiResponse<string>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        public string MacAddrIsApproving(string macAddress)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For a given MAC text the signed text is "macAddress=" followed by that text,
            // matching the query pair before sign.
            string sign = SignHelper.Sign(string.Format("{0}macAddress={1}", string.Empty, macAddress));
            string url = string.Format("{0}/posapi/Util/MacAddrIsApproving?macAddress={1}&sign={2}", baseAddress, macAddress, sign);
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
        /// 上传POS版本信息
        /// </summary>
        public bool UploadPosVersion(UploadPosVersionRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Util/UploadPosVersion";
            string data = JsonConvert.SerializeObject(request);
            // Parsed with default settings, so a null bool Data throws JsonSerializationException
            // rather than reading as false.
            ApiResponse<bool> response = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取Mac地址信息
        /// </summary>
        public SyncListResponse<SysMacAddrEntity> GetSysMacAddrEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // Signed over "flowId=<n>". Data pairs the SysMacAddrEntity List with MaxFlowId.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", string.Empty, flowId));
            string url = string.Format("{0}/posapi/Util/GetSysMacAddrEntityList?flowId={1}&sign={2}", baseAddress, flowId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<SyncListResponse<SysMacAddrEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<SysMacAddrEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 判断会员是否存在手机号码
        /// </summary>
        public bool IsExistMobileNum(string custId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            string sign = SignHelper.Sign(string.Format("{0}custId={1}", string.Empty, custId));
            string url = string.Format("{0}/posapi/Util/IsExistMobileNum?custId={1}&sign={2}", baseAddress, custId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // With NullValueHandling.Ignore a null Data reads as false, the same as a real false.
            ApiResponse<bool> apiResponse = JsonConvert.DeserializeObject<ApiResponse<bool>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 更新Mac地址最近登录日期
        /// </summary>
        public int UpdateMacAddrLoginDate(string macAddr)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // The parameter is named macAddr here, not macAddress as in MacAddrIsApproving. The
            // signed text and the query must use the same name.
            string sign = SignHelper.Sign(string.Format("{0}macAddr={1}", string.Empty, macAddr));
            string url = string.Format("{0}/posapi/Util/UpdateMacAddrLoginDate?macAddr={1}&sign={2}", baseAddress, macAddr, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<int> apiResponse = JsonConvert.DeserializeObject<ApiResponse<int>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }


        /// <summary>
        /// 获取版本号
        /// </summary>
        public int GetVersionNumber()
        {
            string baseAddress = ClientGlobal.BaseAddress;

            string sign = SignHelper.Sign(string.Format("{0}", string.Empty));
            string url = string.Format("{0}/posapi/Util/GetVersionNumber?&sign={1}", baseAddress, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // A null Data leaves 0, the int default.
            ApiResponse<int> apiResponse = JsonConvert.DeserializeObject<ApiResponse<int>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }
    }
}
