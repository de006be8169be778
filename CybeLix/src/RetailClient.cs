/*
 * Wraps the server's Retail endpoints for a point-of-sale client, turning each method call into
 * one HTTP request and unwrapping the ApiResponse envelope that comes back. Methods that take
 * plain parameters send a GET. Its query string carries those parameters plus a sign value that
 * SignHelper.Sign computes over the same name=value pairs. Methods that take a request object POST
 * it as JSON with no sign. Replies are parsed with Json.NET; an envelope Code other than 10
 * becomes an Exception carrying the server's Message, otherwise Data is returned. The methods
 * share no state beyond reading ClientGlobal.BaseAddress on each call, and none needs another to
 * run first.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Collections.Generic;

namespace CybeLix
{
    /// <summary>
    /// Declares no fields, so nothing carries over between calls. Because every method reads
    /// ClientGlobal.BaseAddress itself, changing that value redirects the next call without
    /// creating a new client.
    /// </summary>
    public class RetailClient
    {
        /// <summary>
        /// 查询币种数据
        /// </summary>
        /// <param name="flowId">流标标志</param>
        /// <returns></returns>
        public SyncListResponse<CurrencyEntity> GetCurrencyEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The signed text is the query string without the base address and the sign, built
            // with the same names in the same order. The "{0}" slot receives an empty string, so
            // for flowId 5 the signed text is "flowId=5" and the URL ends "?flowId=5&sign="
            // followed by the result. Both format strings in a method must change together.
            // Adding, renaming or reordering a parameter in only one of them makes the sign
            // describe different text from what the request carries.
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetCurrencyEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            // NullValueHandling.Ignore makes Json.NET skip JSON nulls while deserializing. Members
            // then keep the value their type's constructor or initializers gave them instead of
            // being overwritten with null.
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            // FloatParseHandling.Decimal makes the reader produce decimal rather than double for
            // JSON numbers with a fraction. That matters where the target does not fix the type,
            // such as column types Json.NET infers for a DataTable from the values. Typed
            // properties are converted to their declared type either way.
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<CurrencyEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<CurrencyEntity>>>(HttpResult, ObjSettings);
            // Success is signalled by Code 10 inside the envelope, not by the HTTP reply alone.
            // Every other code is raised as a plain Exception whose text is the server's Message,
            // so callers can tell failures apart only by that text.
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            // Data is handed back as deserialized, with no further check. A successful reply
            // therefore yields whatever Data the server sent.
            return m.Data;
        }

        /// <summary>
        /// 获取弹性域信息
        /// </summary>
        /// <param name="flowId">流标标志</param>
        /// <returns></returns>
        public SyncListResponse<POSTemplateEntity> GetPOSTemplateEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Differs from the currency lookup only in the path segment. No range check is made on
            // flowId, so 0 or a negative value is signed and sent as is; for example, 0 gives
            // "flowId=0".
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetPOSTemplateEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<POSTemplateEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<POSTemplateEntity>>>(HttpResult, ObjSettings);
            // The same Code 10 rule applies, so a template list is returned only when the server
            // accepted the request.
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Fetches the picture entries of the templates, using the same single-flowId GET shape as
        /// the template list. Its flowId is formatted with string.Format, so the signed and sent
        /// text both use the integer's decimal form.
        /// </summary>
        public SyncListResponse<POSTemplatePicEntity> GetPOSTemplatePicEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetPOSTemplatePicEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<POSTemplatePicEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<POSTemplatePicEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public SyncListResponse<DoubleScreenFileEntity> GetDoubleScreenFileEntity(int flowId, string branchId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Two parameters are signed in URL order; for flowId 3 and branchId "B01" the signed
            // text is "flowId=3&branchId=B01". A null branchId formats as an empty string, which
            // gives "flowId=3&branchId=" in both the sign and the URL.
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}&branchId={2}", "", flowId, branchId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetDoubleScreenFileEntity?flowId={1}&branchId={2}&sign={3}", BaseAddress, flowId, branchId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<DoubleScreenFileEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<DoubleScreenFileEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Returns the string Data of the envelope directly, so the caller receives the server's
        /// text with no parsing. The key parameter is the only value signed.
        /// </summary>
        public string GetSheetIdService(string key)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // For key "K1" the signed text is "key=K1", matching the query that carries it and the
            // sign that follows it.
            string Content = SignHelper.Sign(string.Format("{0}key={1}", "", key));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetSheetIdService?key={1}&sign={2}", BaseAddress, key, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<string> m =
                       JsonConvert.DeserializeObject<ApiResponse<string>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取单据银联信息
        /// </summary>
        /// <param name="sheetId">单据编号</param>
        /// <returns></returns>
        public List<UnionPayRetailEntryEntity> GetUnionPayRetailEntry(string sheetId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Looks up entries by sheetId. With a sheetId of "S001" the signed text is
            // "sheetId=S001". The reply is deserialized straight into a typed list, so JSON member
            // names must match the entry type's properties to be filled.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}", "", sheetId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetUnionPayRetailEntry?sheetId={1}&sign={2}", BaseAddress, sheetId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<List<UnionPayRetailEntryEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<List<UnionPayRetailEntryEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// The date travels as the caller's string, with no parsing or reformatting here. A caller
        /// must supply it in whatever textual form the server accepts.
        /// </summary>
        public DataTable GetPayInfoByDate(string date)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}date={1}", "", date));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetPayInfoByDate?date={1}&sign={2}", BaseAddress, date, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            // Json.NET's DataTable handling builds the columns from the JSON rows. Under the
            // decimal float setting, fractional amounts land in decimal columns rather than double
            // ones.
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<RetailEntity> InsertRetailEntity(InsertRetailEntityRequest request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The POST URL carries neither query parameters nor a sign; all input travels in the
            // body serialized from request.
            string URL = string.Format("{0}/posapi/Retail/InsertRetailEntity", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            // Unlike the GET methods, the reply here is parsed with default Json.NET settings.
            // JSON nulls are therefore assigned to members, and fractional numbers in untyped
            // places become double instead of decimal.
            ApiResponse<List<RetailEntity>> m = JsonConvert.DeserializeObject<ApiResponse<List<RetailEntity>>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetReturnMoneyById(string sheetId, string branchs)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The parameter name branchs is used unchanged as the query key, and the signed text
            // must spell it the same way. For sheetId "T1" and branchs "B1" that text is
            // "sheetId=T1&branchs=B1".
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&branchs={2}", "", sheetId, branchs));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetReturnMoneyById?sheetId={1}&branchs={2}&sign={3}", BaseAddress, sheetId, branchs, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetRetailIndentEntityById(string sheetId, string branchs)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Uses the same two-value shape and key spelling as the return-money lookup, only
            // against a different path. A null sheetId or branchs becomes an empty value in both
            // the signed text and the URL.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&branchs={2}", "", sheetId, branchs));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailIndentEntityById?sheetId={1}&branchs={2}&sign={3}", BaseAddress, sheetId, branchs, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetDeliveryNoteEntryById(string sheetId, string branchs)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // A third endpoint with the sheetId and branchs pair; its reply becomes a DataTable
            // whose columns are whatever the server's rows contain.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&branchs={2}", "", sheetId, branchs));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetDeliveryNoteEntryById?sheetId={1}&branchs={2}&sign={3}", BaseAddress, sheetId, branchs, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// The result is a bool, so the caller has two separate outcomes to check. A Code other
        /// than 10 throws, while a Code of 10 with Data false returns false without any exception.
        /// </summary>
        public bool UpdateStateByReturnId(UpdateStateByReturnIdRequest request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string URL = string.Format("{0}/posapi/Retail/UpdateStateByReturnId", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            // Parsed with default settings, as with the other POST methods. JSON nulls are applied
            // to members, and fractional numbers in untyped places become double.
            ApiResponse<bool> m = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Sends the request object as the JSON body and returns the envelope's string Data
        /// unchanged. Nothing is signed, unlike the GET calls.
        /// </summary>
        public string UpdateOnDeliveryStatus(UpdateOnDeliveryStatusRequest request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string URL = string.Format("{0}/posapi/Retail/UpdateOnDeliveryStatus", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            ApiResponse<string> m = JsonConvert.DeserializeObject<ApiResponse<string>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Another body-only POST. Its string result is available only after the Code 10 check
        /// passes, so a rejected request reaches the caller as an exception, never as a string.
        /// </summary>
        public string InsertRetailPayInfoByPick(InsertRetailPayInfoByPickRequest request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string URL = string.Format("{0}/posapi/Retail/InsertRetailPayInfoByPick", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            ApiResponse<string> m = JsonConvert.DeserializeObject<ApiResponse<string>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable SearchReturnRetail(string retailId, string storageId, bool isOnline)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // A bool parameter formats through Boolean.ToString, so it travels capitalised. With
            // retailId "R1", storageId "S1" and isOnline true, the signed text is
            // "retailId=R1&storageId=S1&isOnline=True", and the URL carries the same value.
            string Content = SignHelper.Sign(string.Format("{0}retailId={1}&storageId={2}&isOnline={3}", "", retailId, storageId, isOnline));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/SearchReturnRetail?retailId={1}&storageId={2}&isOnline={3}&sign={4}", BaseAddress, retailId, storageId, isOnline, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<RetailPayEntity> GetReturnPayListById(string id)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Takes a single id, signed as "id=" followed by its value, and returns typed pay
            // entries rather than a DataTable.
            string Content = SignHelper.Sign(string.Format("{0}id={1}", "", id));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetReturnPayListById?id={1}&sign={2}", BaseAddress, id, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<List<RetailPayEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<List<RetailPayEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<RetailPayEntity> GetRetailPayById(string sheetId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Matches the pay lookup by id in return type, but sends sheetId to its own path. The
            // two calls are not interchangeable because the server endpoints differ.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}", "", sheetId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailPayById?sheetId={1}&sign={2}", BaseAddress, sheetId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<List<RetailPayEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<List<RetailPayEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetRetailPayListById(string retailId, string BranchId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The key BranchId keeps its capital B in both the signed text and the URL. For
            // retailId "R9" and BranchId "B2" the signed text is "retailId=R9&BranchId=B2".
            string Content = SignHelper.Sign(string.Format("{0}retailId={1}&BranchId={2}", "", retailId, BranchId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailPayListById?retailId={1}&BranchId={2}&sign={3}", BaseAddress, retailId, BranchId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable RePrintSheet(string sheetId, string OperId, string sheetType, string startTiime, string endTime, bool IsHasReturnRetail, string payTypeFlag = "", string branchId = "", string posId = "")
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // All nine values are always sent, including the three optional ones. When those keep
            // their empty defaults the text ends "&payTypeFlag=&branchId=&posId=". The key
            // startTiime is sent exactly as spelled, and IsHasReturnRetail appears as "True" or
            // "False".
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&OperId={2}&sheetType={3}&startTiime={4}&endTime={5}&IsHasReturnRetail={6}&payTypeFlag={7}&branchId={8}&posId={9}", "", sheetId, OperId, sheetType, startTiime, endTime, IsHasReturnRetail, payTypeFlag, branchId, posId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/RePrintSheet?sheetId={1}&OperId={2}&sheetType={3}&startTiime={4}&endTime={5}&IsHasReturnRetail={6}&payTypeFlag={7}&branchId={8}&posId={9}&sign={10}", BaseAddress, sheetId, OperId, sheetType, startTiime, endTime, IsHasReturnRetail, payTypeFlag, branchId, posId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataSet GetRetailAndItemTableBySheet(string sheetId, string SheetType)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&SheetType={2}", "", sheetId, SheetType));
            // Signs sheetId and SheetType in that order. The reply's Data is read as a DataSet:
            // Json.NET maps each property of the JSON object to a DataTable named after it, so the
            // caller gets one table per returned section.
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailAndItemTableBySheet?sheetId={1}&SheetType={2}&sign={3}", BaseAddress, sheetId, SheetType, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataSet> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataSet>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetRetailPayList(string sheetId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}", "", sheetId));
            // Returns pay rows for a sheet as a DataTable, with columns inferred from the JSON.
            // Its counterpart for the same sheetId returns typed RetailPayEntity objects from a
            // different path.
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailPayList?sheetId={1}&sign={2}", BaseAddress, sheetId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public string IsExistRetailId(string sheetId, double Amount, string VipId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Amount is a double formatted by string.Format under the current culture. With 12.5
            // the text is "Amount=12.5" where the decimal separator is a period and "Amount=12,5"
            // where it is a comma. The signature and the URL use the same text, so they agree with
            // each other.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&Amount={2}&VipId={3}", "", sheetId, Amount, VipId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/IsExistRetailId?sheetId={1}&Amount={2}&VipId={3}&sign={4}", BaseAddress, sheetId, Amount, VipId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<string> m =
                       JsonConvert.DeserializeObject<ApiResponse<string>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<ZFBRetailEntryEntity> GetZFBRetailEntry(string sheetId, string payType)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Sends sheetId and payType together, so for "S7" and "P1" the signed text is
            // "sheetId=S7&payType=P1". The entries come back as a typed list.
            string Content = SignHelper.Sign(string.Format("{0}sheetId={1}&payType={2}", "", sheetId, payType));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetZFBRetailEntry?sheetId={1}&payType={2}&sign={3}", BaseAddress, sheetId, payType, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<List<ZFBRetailEntryEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<List<ZFBRetailEntryEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<RetailPayEntity> GetTkRetailPayListById(string id)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Uses the same id-only request shape as the return pay lookup but a different path.
            // The signed text again is just "id=" and the value.
            string Content = SignHelper.Sign(string.Format("{0}id={1}", "", id));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetTkRetailPayListById?id={1}&sign={2}", BaseAddress, id, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<List<RetailPayEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<List<RetailPayEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public RetailEntity GetRetailEntityById(string id)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}id={1}", "", id));
            // Returns one entity instead of a list or table. The NullValueHandling setting leaves
            // any property the server sends as null at the entity's own default.
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailEntityById?id={1}&sign={2}", BaseAddress, id, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<RetailEntity> m =
                       JsonConvert.DeserializeObject<ApiResponse<RetailEntity>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public List<PayAndCheckAccountFlowEntity> InsertPayAndCheckAccountFlowByPos(InsertPayAndCheckAccountFlowByPosRequest request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The request object is the only input, sent as the JSON body. The reply is a typed
            // list of flow entities parsed with default Json.NET settings.
            string URL = string.Format("{0}/posapi/Retail/InsertPayAndCheckAccountFlowByPos", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            ApiResponse<List<PayAndCheckAccountFlowEntity>> m = JsonConvert.DeserializeObject<ApiResponse<List<PayAndCheckAccountFlowEntity>>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }  
        
        /// <summary>
        /// 获取账户校验标志
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="operId"></param>
        /// <param name="datetime"></param>
        /// <returns></returns>
        public bool GetCheckAccountFlag(string branchId, string operId, string datetime)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // datetime is a caller-supplied string sent without parsing. For branchId "B1", operId
            // "O1" and datetime "D" the signed text is "branchId=B1&operId=O1&datetime=D". The
            // bool result is returned only after the Code 10 check.
            string Content = SignHelper.Sign(string.Format("{0}branchId={1}&operId={2}&datetime={3}", "", branchId, operId, datetime));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetCheckAccountFlag?branchId={1}&operId={2}&datetime={3}&sign={4}", BaseAddress, branchId, operId, datetime, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<bool> m =
                       JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取收银业务单据Id
        /// </summary>
        /// <param name="key"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public string GetServiceItemsSheetId(string key, string type)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Signs key then type, for example "key=K&type=T", and returns the string Data as the
            // id.
            string Content = SignHelper.Sign(string.Format("{0}key={1}&type={2}", "", key, type));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetServiceItemsSheetId?key={1}&type={2}&sign={3}", BaseAddress, key, type, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<string> m =
                       JsonConvert.DeserializeObject<ApiResponse<string>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 保存便利店服务信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveConvenienceServices(ConvenienceServicesEntity request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The request entity itself is the JSON body. A Code other than 10 throws, and Data
            // false still returns normally, so callers must check the returned bool.
            string URL = string.Format("{0}/posapi/Retail/SaveConvenienceServices", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            ApiResponse<bool> m = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取便利店服务列表
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="operId"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public DataTable GetBranchConvenceServiceList(string branchId, string operId, string beginDate, string endDate, string filter)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Five values are signed in order, ending with filter. Any of them that is null
            // becomes an empty value, so omitted filters still appear as "filter=" in both the
            // signed text and the URL.
            string Content = SignHelper.Sign(string.Format("{0}branchId={1}&operId={2}&beginDate={3}&endDate={4}&filter={5}", "", branchId, operId, beginDate, endDate, filter));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetBranchConvenceServiceList?branchId={1}&operId={2}&beginDate={3}&endDate={4}&filter={5}&sign={6}", BaseAddress, branchId, operId, beginDate, endDate, filter, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 查询收银日结明细
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="dutyTime"></param>
        /// <param name="branchId"></param>
        /// <param name="isDaySum">true:日结    false:日结明细(默认)</param>
        /// <returns></returns>
        public DataTable GetCashierDaysumDate(string operId, string dutyTime, string branchId, bool isDaySum = false, string posId = "")
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The optional isDaySum and posId are always present. Called with defaults, the tail
            // of the signed text is "&isDaySum=False&posId=", and passing true sends
            // "isDaySum=True".
            string Content = SignHelper.Sign(string.Format("{0}operId={1}&dutyTime={2}&branchId={3}&isDaySum={4}&posId={5}", "", operId, dutyTime, branchId, isDaySum, posId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetCashierDaysumDate?operId={1}&dutyTime={2}&branchId={3}&isDaySum={4}&posId={5}&sign={6}", BaseAddress, operId, dutyTime, branchId, isDaySum, posId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取收银员日结信息
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="branchId"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public DataTable GetCashierDaysum(string operId, string beginDate, string endDate, string branchId,string posId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Unlike the previous method, posId has no default here and every argument is
            // required. The date range travels as two caller-formatted strings.
            string Content = SignHelper.Sign(string.Format("{0}operId={1}&beginDate={2}&endDate={3}&branchId={4}&posId={5}", "", operId, beginDate, endDate, branchId, posId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetCashierDaysum?operId={1}&beginDate={2}&endDate={3}&branchId={4}&posId={5}&sign={6}", BaseAddress, operId, beginDate, endDate, branchId, posId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取营业统计详情
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="CashierId"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="branchId"></param>
        /// <param name="itemId"></param>
        /// <param name="assistantId"></param>
        /// <param name="posId"></param>
        /// <returns></returns>
        public DataTable GetSaleDetail(string operId, string CashierId, string beginDate, string endDate, string branchId, string itemId, string assistantId, string posId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Eight values are signed in the order they appear in the URL, including CashierId and
            // assistantId. Keeping that order identical in both format strings is what lets the
            // sign match the query.
            string Content = SignHelper.Sign(string.Format("{0}operId={1}&CashierId={2}&beginDate={3}&endDate={4}&branchId={5}&itemId={6}&assistantId={7}&posId={8}", "", operId, CashierId, beginDate, endDate, branchId, itemId, assistantId, posId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetSaleDetail?operId={1}&CashierId={2}&beginDate={3}&endDate={4}&branchId={5}&itemId={6}&assistantId={7}&posId={8}&sign={9}", BaseAddress, operId, CashierId, beginDate, endDate, branchId, itemId, assistantId, posId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取营业统计
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public DataTable GetSaleSum(string operId, string beginDate, string endDate, string branchId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The smaller counterpart of the sale detail call takes only operator, date range and
            // branch. Its four values are signed as
            // "operId=...&beginDate=...&endDate=...&branchId=...".
            string Content = SignHelper.Sign(string.Format("{0}operId={1}&beginDate={2}&endDate={3}&branchId={4}", "", operId, beginDate, endDate, branchId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetSaleSum?operId={1}&beginDate={2}&endDate={3}&branchId={4}&sign={5}", BaseAddress, operId, beginDate, endDate, branchId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataSet GetUserClassInfo(string branchId, string storageId, string dutyTime, string operId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}branchId={1}&storageId={2}&dutyTime={3}&operId={4}", "", branchId, storageId, dutyTime, operId));
            // Signs four values, and the DataSet reply is split into one DataTable per property of
            // the returned JSON object.
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetUserClassInfo?branchId={1}&storageId={2}&dutyTime={3}&operId={4}&sign={5}", BaseAddress, branchId, storageId, dutyTime, operId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataSet> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataSet>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Another flowId-only sync call whose result type is the generic list wrapper for
        /// PrizeItemEntity. The shape is the same as the other flowId lookups.
        /// </summary>
        public SyncListResponse<PrizeItemEntity> GetPrizeItemEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetPrizeItemEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<PrizeItemEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PrizeItemEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取便利店服务项目
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<ServiceItemsEntity> GetServiceItemsEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Signed as "flowId=" and the integer, like the other sync lists. The reply type fixes
            // which entity the wrapped list holds.
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetServiceItemsEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<ServiceItemsEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ServiceItemsEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// 获取小票模版列表
        /// </summary>
        /// <param name="flowId"></param>
        /// <returns></returns>
        public SyncListResponse<InvoicePrintTemplateEntity> GetInvoicePrintTemplateEntityList(int flowId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The last of the flowId-only sync lists in this class. Its deserialization settings
            // match the others, so template fields the server sends as null keep their defaults.
            string Content = SignHelper.Sign(string.Format("{0}flowId={1}", "", flowId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetInvoicePrintTemplateEntityList?flowId={1}&sign={2}", BaseAddress, flowId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<SyncListResponse<InvoicePrintTemplateEntity>> m =
                       JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<InvoicePrintTemplateEntity>>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }       

        /// <summary>
        /// 查询日志信息
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="branchId"></param>
        /// <param name="ItemClsId"></param>
        /// <param name="dutyDate">业务日期</param>
        /// <param name="logType">日志格式,0:全部,1:退货,2:交班,3:零售,4:日结</param>
        /// <returns></returns>
        public DataTable GetManagerLogList(string operId, string branchId, string ItemClsId, string dutyDate, string logType)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // logType is sent as the caller's string with no check here, so any value goes to the
            // server. ItemClsId keeps its mixed case in both the signed text and the URL.
            string Content = SignHelper.Sign(string.Format("{0}operId={1}&branchId={2}&ItemClsId={3}&dutyDate={4}&logType={5}", "", operId, branchId, ItemClsId, dutyDate, logType));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetManagerLogList?operId={1}&branchId={2}&ItemClsId={3}&dutyDate={4}&logType={5}&sign={6}", BaseAddress, operId, branchId, ItemClsId, dutyDate, logType, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        /// <summary>
        /// Posts the deposit entity as JSON with no sign. The bool result reaches the caller only
        /// when the envelope Code is 10.
        /// </summary>
        public bool UploadDeposit(DepositEntity request)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            string URL = string.Format("{0}/posapi/Retail/UploadDeposit", BaseAddress);
            string Content = JsonConvert.SerializeObject(request);//body参数，序列化上传
            string HttpResult = HttpUtility.Post(URL, Content, 30000);
            ApiResponse<bool> m = JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpResult);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetVipDepositFlow(string BranchId, string str, string dtStart, string dtEnd)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The key str is sent under that exact name, after BranchId and before the two date
            // strings. For BranchId "B1" and empty others the signed text is
            // "BranchId=B1&str=&dtStart=&dtEnd=".
            string Content = SignHelper.Sign(string.Format("{0}BranchId={1}&str={2}&dtStart={3}&dtEnd={4}", "", BranchId, str, dtStart, dtEnd));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetVipDepositFlow?BranchId={1}&str={2}&dtStart={3}&dtEnd={4}&sign={5}", BaseAddress, BranchId, str, dtStart, dtEnd, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetRetailByDeposit(string SheetId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // The key SheetId uses a capital S here, unlike the lowercase sheetId of other calls.
            // The signed text and URL must keep this spelling for the sign to match.
            string Content = SignHelper.Sign(string.Format("{0}SheetId={1}", "", SheetId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetRetailByDeposit?SheetId={1}&sign={2}", BaseAddress, SheetId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public bool ValidateUnDepositItem(string SchemeId, string BranchId, string VipId)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // Signs SchemeId, BranchId and VipId in that order. The bool reply separates a valid
            // "no" from a failure, which throws instead.
            string Content = SignHelper.Sign(string.Format("{0}SchemeId={1}&BranchId={2}&VipId={3}", "", SchemeId, BranchId, VipId));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/ValidateUnDepositItem?SchemeId={1}&BranchId={2}&VipId={3}&sign={4}", BaseAddress, SchemeId, BranchId, VipId, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<bool> m =
                       JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }

        public DataTable GetCommissionPlanByBranchIdAndItemIds(string BranchId, string ItemIds)
        {
            string BaseAddress = ClientGlobal.BaseAddress;
            // ItemIds is one string, sent as given. Any joining of several item ids into that
            // string is left to the caller, and the same text is both signed and sent.
            string Content = SignHelper.Sign(string.Format("{0}BranchId={1}&ItemIds={2}", "", BranchId, ItemIds));
            string HttpResult = HttpUtility.Get(string.Format("{0}/posapi/Retail/GetCommissionPlanByBranchIdAndItemIds?BranchId={1}&ItemIds={2}&sign={3}", BaseAddress, BranchId, ItemIds, Content), 30000);
            JsonSerializerSettings ObjSettings = new JsonSerializerSettings();
            ObjSettings.NullValueHandling = NullValueHandling.Ignore;
            ObjSettings.FloatParseHandling = FloatParseHandling.Decimal;
            ApiResponse<DataTable> m =
                       JsonConvert.DeserializeObject<ApiResponse<DataTable>>(HttpResult, ObjSettings);
            if (m.Code != 10)
            {
                throw new Exception(m.Message);
            }
            return m.Data;
        }
    }
}
