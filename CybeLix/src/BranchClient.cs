/*
 * Calls the branch endpoints of the POS API under ClientGlobal.BaseAddress and unwraps each reply.
 * GET methods put their arguments in the query string, pass the same name=value text to
 * SignHelper.Sign and append the result as the sign parameter. POST methods send the request
 * object as JSON with no sign. Every reply is parsed as an ApiResponse envelope: any Code other
 * than 10 is thrown as an Exception carrying the server's Message, and otherwise Data is returned.
 * The class holds no fields, so its methods keep no state between calls and can run in any order.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Data;

namespace CybeLix
{
    public class BranchClient
    {
        /// <summary>
        /// 获取网点信息
        /// </summary>
        public DataTable GetRetailBranch()
        {
            // Read on every call, so a change to ClientGlobal.BaseAddress applies from the next
            // request on.
            string baseAddress = ClientGlobal.BaseAddress;

            // There are no parameters, so the signed text holds no pairs and the query carries
            // only sign, which is why it starts with '?&'.
            string sign = SignHelper.Sign(string.Format("{0}", string.Empty));
            string url = string.Format("{0}/posapi/Branch/GetRetailBranch?&sign={1}", baseAddress, sign);
            // Timeout is 30000 ms (30 s). A timeout or an error status raises WebException from
            // HttpUtility.Get, and it reaches the caller unchanged.
            string response = HttpUtility.Get(url, 30000);
            // NullValueHandling.Ignore leaves a property at its default when the JSON value is
            // null. FloatParseHandling.Decimal reads fractional numbers as decimal, so DataTable
            // columns built from them come out as decimal rather than double.
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // Json.NET builds the DataTable from the row objects in Data, creating columns from
            // their properties and inferring each column's type from the value where it first
            // appears.
            ApiResponse<DataTable> apiResponse = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(response, settings);
            // 10 is the only success code checked. Failures arrive as a plain Exception, so
            // callers can tell them apart only by the Message text.
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取网点管理范围信息
        /// </summary>
        public SyncListResponse<BranchManageScopeEntity> GetBranchManageScopeEntity(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For flowId 5 the signed text is "flowId=5" and the URL ends "?flowId=5&sign="
            // followed by the signature, so the signed text equals the query without its sign
            // pair.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", string.Empty, flowId));
            string url = string.Format("{0}/posapi/Branch/GetBranchManageScopeEntity?flowId={1}&sign={2}", baseAddress, flowId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // Data pairs the entity List with MaxFlowId. Under NullValueHandling.Ignore a null
            // List in the reply stays null, not empty.
            ApiResponse<SyncListResponse<BranchManageScopeEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<BranchManageScopeEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取网点管理范围信息
        /// </summary>
        public SyncListResponse<BranchManageScopeEntryEntity> GetBranchManageScopeEntryEntity(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // Signed and addressed the same way as GetBranchManageScopeEntity; only the endpoint
            // path and the entity type differ.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", string.Empty, flowId));
            string url = string.Format("{0}/posapi/Branch/GetBranchManageScopeEntryEntity?flowId={1}&sign={2}", baseAddress, flowId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<SyncListResponse<BranchManageScopeEntryEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<BranchManageScopeEntryEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取指定表信息转换成Json
        /// </summary>
        public string GetUpdateDataToJson(GetFirstTranToJsonRequest request)
        {
            // POST endpoints carry no sign parameter; the body is the JSON form of the request
            // object.
            string url = ClientGlobal.BaseAddress + "/posapi/Branch/GetUpdateDataToJson";
            string data = JsonConvert.SerializeObject(request);
            // Timeout is 100000 ms (100 s) here against 30 s elsewhere. The reply is parsed
            // without the shared settings, so Json.NET's defaults apply: fractional numbers as
            // double and nulls assigned rather than skipped.
            ApiResponse<string> response = JsonConvert.DeserializeObject<ApiResponse<string>>(HttpUtility.Post(url, data, 100000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 根据条件获取POS
        /// </summary>
        public DataTable GetDCBranchListByParam(string operId, string operBranchId, string branchId, string sheetType, string searchBranchId, string searchBranchName)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // string.Format writes a null argument as empty text, so a null searchBranchName signs
            // as "searchBranchName=" and matches the empty value that the escaped URL sends.
            string sign = SignHelper.Sign(string.Format("{0}operId={1}&operBranchId={2}&branchId={3}&sheetType={4}&searchBranchId={5}&searchBranchName={6}", string.Empty, operId, operBranchId, branchId, sheetType, searchBranchId, searchBranchName));
            // The typed search values are escaped in the query and signed as raw text, so a name
            // containing &, = or spaces reaches the server whole.
            string url = string.Format("{0}/posapi/Branch/GetDCBranchListByParam?operId={1}&operBranchId={2}&branchId={3}&sheetType={4}&searchBranchId={5}&searchBranchName={6}&sign={7}", baseAddress, operId, operBranchId, branchId, sheetType, Uri.EscapeDataString(searchBranchId ?? ""), Uri.EscapeDataString(searchBranchName ?? ""), sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<DataTable> apiResponse = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取POS机信息
        /// </summary>
        /// <param name="branchId">网点Id</param>
        /// <param name="loginIp">IP地址</param>
        public string SearchPos(string branchId, string loginIp)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // For branchId "B1" the signed text is "branchId=B1&loginIp=" followed by the IP. The
            // query repeats the same pairs in the same order before sign.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&loginIp={2}", string.Empty, branchId, loginIp));
            string url = string.Format("{0}/posapi/Branch/SearchPos?branchId={1}&loginIp={2}&sign={3}", baseAddress, branchId, loginIp, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // Data is returned as the raw string the server put there; a Code 10 reply with null
            // Data returns null.
            ApiResponse<string> apiResponse = JsonConvert.DeserializeObject<ApiResponse<string>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// POS机登录验证
        /// </summary>
        public SavePosResponse SavePos(SavePosRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Branch/SavePos";
            string data = JsonConvert.SerializeObject(request);
            // Parsed with default settings. A null Data returns null rather than throwing.
            ApiResponse<SavePosResponse> response = JsonConvert.DeserializeObject<ApiResponse<SavePosResponse>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 上传pos操作记录
        /// </summary>
        public int UploadPosOpertion(UploadPosOpertionRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Branch/UploadPosOpertion";
            string data = JsonConvert.SerializeObject(request);
            // Data is an int and default settings are used, so a null Data in the reply makes
            // Json.NET throw JsonSerializationException before the Code check runs.
            ApiResponse<int> response = JsonConvert.DeserializeObject<ApiResponse<int>>(HttpUtility.Post(url, data, 30000));
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取网点信息
        /// </summary>
        public List<BranchEntity> GetBranchEntityListByAround(string posStorageId, string branchId, string branchName)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // Three parameters are signed in the order posStorageId, branchId, branchName, and the
            // query repeats that order with sign as the last pair.
            string sign = SignHelper.Sign(string.Format("{0}posStorageId={1}&branchId={2}&branchName={3}", string.Empty, posStorageId, branchId, branchName));
            string url = string.Format("{0}/posapi/Branch/GetBranchEntityListByAround?posStorageId={1}&branchId={2}&branchName={3}&sign={4}", baseAddress, posStorageId, branchId, branchName, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // Returns a plain List, not a SyncListResponse, so this call brings back no MaxFlowId.
            ApiResponse<List<BranchEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<List<BranchEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取网点信息
        /// </summary>
        public SyncListResponse<BranchEntity> GetBranchEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // Signed like the manage-scope calls over "flowId=<n>". Data pairs the BranchEntity
            // List with MaxFlowId.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", string.Empty, flowId));
            string url = string.Format("{0}/posapi/Branch/GetBranchEntityList?flowId={1}&sign={2}", baseAddress, flowId, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<SyncListResponse<BranchEntity>> apiResponse = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<BranchEntity>>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取调拨网点
        /// </summary>
        public DataTable GetTransferBranch(string branchId, string selectBranchId, string selectBranchName, string sheetType)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // The signed text runs branchId, selectBranchId, selectBranchName, sheetType in that
            // order and is rebuilt the same way in the query.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&selectBranchId={2}&selectBranchName={3}&sheetType={4}", string.Empty, branchId, selectBranchId, selectBranchName, sheetType));
            string url = string.Format("{0}/posapi/Branch/GetTransferBranch?branchId={1}&selectBranchId={2}&selectBranchName={3}&sheetType={4}&sign={5}", baseAddress, branchId, selectBranchId, selectBranchName, sheetType, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            ApiResponse<DataTable> apiResponse = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }

        /// <summary>
        /// 获取配送网点
        /// </summary>
        public DataTable GetDeliveryBranchList(string userId, string superGrantFlag, string key)
        {
            string baseAddress = ClientGlobal.BaseAddress;

            // key is an ordinary query parameter and is part of the signed text like userId and
            // superGrantFlag.
            string sign = SignHelper.Sign(string.Format("{0}userId={1}&superGrantFlag={2}&key={3}", string.Empty, userId, superGrantFlag, key));
            string url = string.Format("{0}/posapi/Branch/GetDeliveryBranchList?userId={1}&superGrantFlag={2}&key={3}&sign={4}", baseAddress, userId, superGrantFlag, key, sign);
            string response = HttpUtility.Get(url, 30000);
            var settings = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };
            // A Code 10 reply with null Data returns null instead of an empty table.
            ApiResponse<DataTable> apiResponse = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(response, settings);
            if (apiResponse.Code != 10)
            {
                throw new Exception(apiResponse.Message);
            }
            return apiResponse.Data;
        }
    }
}
