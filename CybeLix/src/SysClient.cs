/*
 * Wraps the posapi/Sys endpoints as synchronous calls, each building its URL from
 * ClientGlobal.BaseAddress and returning the Data of an ApiResponse envelope. GET calls sign their
 * query: SignHelper.Sign receives KMConfig.KEY_SECRET followed by the same name=value pairs, in
 * the same order, that are appended to the URL, and the result goes in a trailing sign parameter.
 * The two POST calls instead serialize a request object as the body and send no sign. Every call
 * treats Code 10 as success and otherwise throws an Exception carrying the server Message, so
 * callers must catch it. The class holds no state.
 */
using CybeLix;
using System;
using System.Collections.Generic;
using System.Data;

namespace CybeLix
{
    /// <summary>
    /// KMShopApi系统操作类
    /// </summary>
    public class SysClient
    {
        /// <summary>
        /// 插入收呗日志信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool InsertUserLog(InsertUserLogRequest request)
        {
            // The request object is serialized with default Json.NET settings and posted as the
            // body; its null fields are written as JSON nulls, and no sign parameter is added.
            var url = ClientGlobal.BaseAddress + "/posapi/Sys/InsertUserLog";
            var requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, requestJson, 30000);
            // This reply is parsed without the settings object that the GET methods build; for a
            // bool payload the float handling makes no difference.
            ApiResponse<bool> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            // Code 10 is the only success value. Any other code becomes an Exception whose text is
            // the server's Message, whatever Data holds, and every method below repeats this rule.
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            // A refusal surfaces as the exception above, so a false returned here is a value the
            // server sent in Data.
            return response.Data;
        }
        
        /// <summary>
        /// 获取字典表
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<DictTableEntity> GetDictTableEntityList(int flowId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // The signed text is the secret followed directly by the query pairs, without '?' or
            // the sign, in URL order. For example, flowId 25 signs secret + "flowId=25" and
            // requests {base}/posapi/Sys/GetDictTableEntityList?flowId=25&sign=<result>. Adding,
            // renaming or reordering a parameter has to be done in both format strings alike.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", KMConfig.KEY_SECRET, flowId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetDictTableEntityList?flowId={1}&sign={2}", baseAddress, flowId, sign), 30000);
            // Include maps explicit JSON nulls onto the target members. Decimal makes fractional
            // numbers come out as decimal wherever no member type fixes one, such as DataTable
            // cells or object values, so 0.1 stays 0.1m instead of a double. The same three
            // settings lines recur in every GET below.
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // The payload is nested, an ApiResponse around a SyncListResponse of DictTableEntity
            // rows; a value of the wrong JSON kind raises a Json.NET exception inside
            // DeserializeObject, before the Code check runs.
            ApiResponse<SyncListResponse<DictTableEntity>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<DictTableEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取本地配置表
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<SysSettingEntity> GetSysSettingEntityList(int flowId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Same signing and request shape as GetDictTableEntityList; only the endpoint and the
            // SysSettingEntity row type differ.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", KMConfig.KEY_SECRET, flowId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetSysSettingEntityList?flowId={1}&sign={2}", baseAddress, flowId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<SysSettingEntity>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<SysSettingEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取系统快捷键
        /// </summary>
        /// <param name="validateKey"></param>
        /// <returns></returns>
        public SyncListResponse<SysHotKeyConfigEntity> GetSysHotKeyConfigEntityList(int validateKey)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // The int is named validateKey in both the signed text and the query, so 3 signs
            // secret + "validateKey=3". Otherwise the call mirrors the flowId-based sync lists.
            string sign = SignHelper.Sign(string.Format("{0}validateKey={1}", KMConfig.KEY_SECRET, validateKey));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetSysHotKeyConfigEntityList?validateKey={1}&sign={2}", baseAddress, validateKey, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<SysHotKeyConfigEntity>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<SysHotKeyConfigEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取在POS客户端使用的所有表的MaxFlowId
        /// </summary>
        /// <param name="rndSeed"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public Dictionary<string, int> GetEntityListMaxFlowIds(string rndSeed, string branchId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Two values are signed in URL order, rndSeed then branchId: rndSeed "7" with branchId
            // "001" signs secret + "rndSeed=7&branchId=001" and sends
            // ?rndSeed=7&branchId=001&sign=<result>.
            string sign = SignHelper.Sign(string.Format("{0}rndSeed={1}&branchId={2}", KMConfig.KEY_SECRET, rndSeed, branchId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetEntityListMaxFlowIds?rndSeed={1}&branchId={2}&sign={3}", baseAddress, rndSeed, branchId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Data is a string-to-int dictionary. A number outside Int32 range raises a Json.NET
            // exception here, and a JSON null Data returns null rather than an empty dictionary.
            ApiResponse<Dictionary<string, int>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<Dictionary<string, int>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取SOCKET服务器端口号
        /// </summary>
        /// <returns></returns>
        public int GetSocketServerPost()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // With no parameters, the format yields just the secret's own text to sign, and the
            // URL's query starts '?&sign=', so sign is its only value.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetSocketServerPost?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // The port arrives as an int Data; if the reply has no Data member, the int keeps its
            // default 0, which is returned as is.
            ApiResponse<int> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<int>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取SOCKET服务器端IP
        /// </summary>
        /// <returns></returns>
        public string GetSocketServerIp()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Signed and requested like GetSocketServerPost; a JSON null Data comes back as a null
            // string.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetSocketServerIp?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 上传文件信息
        /// </summary>
        /// <returns></returns>
        public string UploadFileInfo(CustomFileInfo request)
        {
            // The whole CustomFileInfo becomes the JSON body, and Json.NET writes byteFile as a
            // Base64 string about four thirds of the raw size, so a 3,000,000-byte file adds
            // 4,000,000 characters. Like InsertUserLog, the post carries no sign and the reply
            // uses default settings.
            var url = ClientGlobal.BaseAddress + "/posapi/Sys/UploadFileInfo";
            var requestJson = Newtonsoft.Json.JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, requestJson, 30000);
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取LOGO表
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<LogoPicEntity> GetLogoPicEntityList(int flowId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Same flowId signing as the other sync lists, returning LogoPicEntity rows.
            string sign = SignHelper.Sign(string.Format("{0}flowId={1}", KMConfig.KEY_SECRET, flowId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetLogoPicEntityList?flowId={1}&sign={2}", baseAddress, flowId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<LogoPicEntity>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<LogoPicEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 版本更新
        /// </summary>
        /// <param name="lastDateTime"></param>
        /// <returns></returns>
        public GetAllPOSTrancingResponse GetAllPOSTrancing(string lastDateTime)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // lastDateTime is a string already formatted by the caller. That exact text is both
            // signed and placed in the query, so the server sees whatever format the caller chose.
            string sign = SignHelper.Sign(string.Format("{0}lastDateTime={1}", KMConfig.KEY_SECRET, lastDateTime));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetAllPOSTrancing?lastDateTime={1}&sign={2}", baseAddress, lastDateTime, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // NewLastTime is read into a DateTime by Json.NET's default date parsing and
            // UpdateFinished into a bool; a missing member keeps its default, DateTime.MinValue or
            // false.
            ApiResponse<GetAllPOSTrancingResponse> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<GetAllPOSTrancingResponse>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 验证是否需要进行库存检查
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="itemId"></param>
        /// <param name="actualQty"></param>
        /// <returns></returns>
        public bool GetNoStockFlag(string branchId, string itemId, double actualQty)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // actualQty is a double formatted by string.Format with the current culture, in the
            // signed text and the URL alike, so both carry the same characters. For example, 1.5
            // is written "1.5" where the period is the decimal separator and "1,5" where the comma
            // is.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&itemId={2}&actualQty={3}", KMConfig.KEY_SECRET, branchId, itemId, actualQty));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetNoStockFlag?branchId={1}&itemId={2}&actualQty={3}&sign={4}", baseAddress, branchId, itemId, actualQty, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<bool> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<bool>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }


        /// <summary>
        /// 获取组合菜品的子菜品
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<ItemCombineEntry> GetCombineEntryList(string ids)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign(string.Format("{0}ids={1}", KMConfig.KEY_SECRET, ids));
            // ids is one string passed unchanged into both the signed text and the query; any
            // joining of several ids happens before this call.
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetCombineEntryList?ids={1}&sign={2}", baseAddress, ids, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // ItemCombineEntry uses nullable decimals, so with Include a JSON null leaves a member
            // null instead of 0.
            ApiResponse<List<ItemCombineEntry>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<List<ItemCombineEntry>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }


        /// <summary>
        /// 公告信息
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="maxFlowId"></param>
        /// <returns></returns>
        public DataTable GetBulletinContent(string branchId, int maxFlowId)
        {
           var baseAddress = ClientGlobal.BaseAddress;
            // Signs branchId then maxFlowId: branchId "001" with maxFlowId 0 signs secret +
            // "branchId=001&maxFlowId=0".
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&maxFlowId={2}", KMConfig.KEY_SECRET, branchId, maxFlowId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetBulletinContent?branchId={1}&maxFlowId={2}&sign={3}", baseAddress, branchId, maxFlowId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Json.NET builds a DataTable from an array of row objects, and a column's type comes
            // from the first value seen for it. With Decimal parsing, a fractional number there
            // makes a decimal column, and an empty array yields a table with no columns and no
            // rows. GetFunPower, GetPosSysTempListDataTable and GetPosSysTempDataTable read their
            // tables the same way.
            ApiResponse<DataTable> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }        

        /// <summary>
        /// 验证收银员权限
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public DataTable GetFunPower(string funcId, string operId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // funcId is signed before operId, the same order as the query: funcId "F1" with operId
            // "01" signs secret + "funcId=F1&operId=01".
            string sign = SignHelper.Sign(string.Format("{0}funcId={1}&operId={2}", KMConfig.KEY_SECRET, funcId, operId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetFunPower?funcId={1}&operId={2}&sign={3}", baseAddress, funcId, operId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<DataTable> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取企业ID
        /// </summary>
        /// <returns></returns>
        public string GetCustId()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Parameterless signed GET built like GetSocketServerIp; GetCustName below differs
            // only in its endpoint.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetCustId?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取企业名称
        /// </summary>
        /// <returns></returns>
        public string GetCustName()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetCustName?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 根据类型和条件模糊查询基础资料
        /// </summary>
        /// <param name="type"></param>
        /// <param name="filter"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public DataSet GetBaseInfoByIdOrName(string type, string filter, string state)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Three values are signed in query order: type, filter, state. Each is inserted as
            // given, so the filter text appears verbatim in both the signed string and the URL.
            string sign = SignHelper.Sign(string.Format("{0}type={1}&filter={2}&state={3}", KMConfig.KEY_SECRET, type, filter, state));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetBaseInfoByIdOrName?type={1}&filter={2}&state={3}&sign={4}", baseAddress, type, filter, state, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // A DataSet is read from a JSON object whose property names become table names and
            // whose values are row arrays, each turned into a DataTable by the same rules as
            // above; GetDictTableByType below shares this.
            ApiResponse<DataSet> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataSet>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取基础资料表
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public DataSet GetDictTableByType(string type)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign(string.Format("{0}type={1}", KMConfig.KEY_SECRET, type));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetDictTableByType?type={1}&sign={2}", baseAddress, type, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<DataSet> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataSet>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 獲取单号模板列表
        /// </summary>
        /// <returns></returns>
        public DataTable GetPosSysTempListDataTable()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Parameterless signed GET; sign is the query's only value, as in GetCustId.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetPosSysTempListDataTable?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<DataTable> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 根据单号代码获取单号
        /// </summary>
        /// <param name="sheetId"></param>
        /// <returns></returns>
        public DataTable GetPosSysTempDataTable(string sheetId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // sheetId is signed as secret + "sheetId=" + value and sent in the same form.
            string sign = SignHelper.Sign(string.Format("{0}sheetId={1}", KMConfig.KEY_SECRET, sheetId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetPosSysTempDataTable?sheetId={1}&sign={2}", baseAddress, sheetId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<DataTable> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<DataTable>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 添加收银员在线记录
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="branchName"></param>
        /// <param name="operId"></param>
        /// <param name="operName"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public PosOnLineUserInfo GetOperLoginInfo(string branchId, string branchName, string operId, string operName, string posId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // All five values are signed in the exact order they appear in the query: branchId,
            // branchName, operId, operName, posId. The name fields are free text inserted as
            // given, so their characters are identical in both strings.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&branchName={2}&operId={3}&operName={4}&posId={5}", KMConfig.KEY_SECRET, branchId, branchName, operId, operName, posId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetOperLoginInfo?branchId={1}&branchName={2}&operId={3}&operName={4}&posId={5}&sign={6}", baseAddress, branchId, branchName, operId, operName, posId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Data is a PosOnLineUserInfo, whose loginDate and totalSaleAmt fields are filled from
            // the reply as DateTime and decimal.
            ApiResponse<PosOnLineUserInfo> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<PosOnLineUserInfo>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 删除收银员在线
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="operId"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public bool RemoveOperLoginInfo(string branchId, string operId, string posId)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Takes only branchId, operId and posId, signed in that order; although named for a
            // removal, it is sent as a signed GET like the reads above.
            string sign = SignHelper.Sign(string.Format("{0}branchId={1}&operId={2}&posId={3}", KMConfig.KEY_SECRET, branchId, operId, posId));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/RemoveOperLoginInfo?branchId={1}&operId={2}&posId={3}&sign={4}", baseAddress, branchId, operId, posId, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // The bool Data reports the server's answer; a non-10 Code throws instead of returning
            // false.
            ApiResponse<bool> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<bool>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }


        /// <summary>
        /// 上传获取BA系统的授权信息
        /// </summary>
        /// <returns></returns>
        public string GetSysSoftWareAuthInfo()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Parameterless signed GET returning a single string, built like GetCustId.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetSysSoftWareAuthInfo?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }


        /// <summary>
        /// 获取一块基础资料信息
        /// </summary>
        /// <param name="first"></param>
        /// <param name="maxFlowId"></param>
        /// <param name="tableName"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public string GetBaseData(bool first, int maxFlowId, string tableName, int currentPage, int pageSize)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // string.Format writes the bool first as "True" or "False". For example, first true,
            // maxFlowId 0, tableName "t", currentPage 1 and pageSize 500 sign secret +
            // "first=True&maxFlowId=0&tableName=t&currentPage=1&pageSize=500", the same text that
            // follows '?' in the URL.
            string sign = SignHelper.Sign(string.Format("{0}first={1}&maxFlowId={2}&tableName={3}&currentPage={4}&pageSize={5}", KMConfig.KEY_SECRET, first, maxFlowId, tableName, currentPage, pageSize));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetBaseData?first={1}&maxFlowId={2}&tableName={3}&currentPage={4}&pageSize={5}&sign={6}", baseAddress, first, maxFlowId, tableName, currentPage, pageSize, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // The page comes back as one string rather than typed rows, so parsing it is left to
            // the caller, and the Decimal setting has no effect on it.
            ApiResponse<string> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<string>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取表结构
        /// </summary>
        /// <param name="tables"></param>
        /// <returns></returns>
        public List<TableStructRequest> GetTableStruct(string tables)
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // tables is one string, signed and sent as given; the server's reply decides how many
            // TableStructRequest entries come back.
            string sign = SignHelper.Sign(string.Format("{0}tables={1}", KMConfig.KEY_SECRET, tables));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetTableStruct?tables={1}&sign={2}", baseAddress, tables, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Each TableStructRequest holds a TableName and a list of FieldDBA entries that carry
            // only FieldName, so no column types arrive.
            ApiResponse<List<TableStructRequest>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<List<TableStructRequest>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 获取OEM
        /// </summary>
        /// <returns></returns>
        public List<string> GetOem()
        {
            var baseAddress = ClientGlobal.BaseAddress;
            // Parameterless signed GET built like GetCustId.
            string sign = SignHelper.Sign(string.Format("{0}", KMConfig.KEY_SECRET));
            var json = HttpUtility.Get(string.Format("{0}/posapi/Sys/GetOem?&sign={1}", baseAddress, sign), 30000);
            var setting = new Newtonsoft.Json.JsonSerializerSettings();
            setting.NullValueHandling = Newtonsoft.Json.NullValueHandling.Include;
            setting.FloatParseHandling = Newtonsoft.Json.FloatParseHandling.Decimal;
            // Data is a list of strings; a JSON null Data yields null rather than an empty list.
            ApiResponse<List<string>> response = Newtonsoft.Json.JsonConvert.DeserializeObject<ApiResponse<List<string>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
