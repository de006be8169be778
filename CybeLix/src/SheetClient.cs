/*
 * Wraps the server's /posapi/Sheet endpoints so callers can query and submit sheets with ordinary
 * method calls. Every method follows one of two patterns. GET methods build a parameter string,
 * sign it with SignHelper.Sign and append both to ClientGlobal.BaseAddress, then parse the reply
 * with settings that skip nulls and read fractions as decimal. POST methods serialize a request
 * object to JSON and send it with no sign, then parse the reply with default settings. Each reply
 * is read as ApiResponse<T>: any Code other than 10 is thrown as an Exception carrying the
 * server's Message, otherwise Data is returned.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Newtonsoft.Json;

namespace CybeLix
{

    /// <summary>
    /// Holds no state of its own. Each method reads ClientGlobal.BaseAddress when it runs, so a
    /// changed base address is used by the next call without building a new client. One instance
    /// can serve any number of calls in any order.
    /// </summary>
    public class SheetClient
    {

        #region 盘点
        /// <summary>
        /// Fetches template entities for one flow as a SyncListResponse. The int flowId goes into
        /// both the signed string and the URL as its ordinary decimal text, so 7 becomes flowId=7.
        /// </summary>
        public SyncListResponse<EnquiryTemplateEntity> GetEnquiryTemplateEntity(Int32 flowId)
        {
            // The base address is read here rather than cached. The URL format below adds
            // "/posapi" straight after it, so a base ending in a slash would produce a doubled
            // slash in every GET URL.
            var getUrl = ClientGlobal.BaseAddress;
            // Builds the exact text that gets signed. The leading placeholder takes an empty
            // string, so raw matches the URL's query string minus the trailing sign parameter.
            // Names, order and spelling here must stay identical to the URL, or the sign no longer
            // covers the text that is actually sent.
            var raw = string.Format("{0}flowId={1}", "", flowId);
            // SignHelper.Sign turns the raw parameter text into the value sent as the sign
            // parameter. Only the named parameters go into it; the base address and path do not.
            var sign = SignHelper.Sign(raw);
            // Issues the GET with the same 30000 value every method here passes, and the sign is
            // appended last. Example: base B and flowId 7 give
            // B/posapi/Sheet/GetEnquiryTemplateEntity?flowId=7&sign=<sign of "flowId=7">.
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetEnquiryTemplateEntity?flowId={1}&sign={2}", getUrl, flowId, sign), 30000);
            // These settings are built afresh on every GET call. With NullValueHandling.Ignore, a
            // JSON null in the reply is skipped rather than assigned, so the target member keeps
            // the value it had after construction.
            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失
            // The whole reply is read as the ApiResponse envelope, with the payload type nested
            // inside as T. If the reply is not valid JSON for that shape, JsonConvert throws
            // before the Code check is reached.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<EnquiryTemplateEntity>>>(resultjson, setting);
            // Code 10 is the only success value; any other code, including 0, raises a plain
            // Exception whose text is the server's Message. Failures therefore reach callers only
            // as exceptions, never as a special return value.
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            // On success Data is returned exactly as parsed, with no further checks or copying in
            // this method.
            return responseObject.Data;
        }


        /// <summary>
        /// Requests a sheet number for a sheet type and operating branch, using the same signed GET
        /// steps as GetEnquiryTemplateEntity.
        /// </summary>
        public string GetSheetNo(string sheetType, string operBranchId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            // Example: sheetType "A" and operBranchId "01" give raw sheetType=A&operBranchId=01.
            // That is the same text that comes before &sign= in the URL.
            var raw = string.Format("{0}sheetType={1}&operBranchId={2}", "", sheetType, operBranchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetSheetNo?sheetType={1}&operBranchId={2}&sign={3}", getUrl, sheetType, operBranchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            // ApiResponse<string> means the number is returned just as the server formats it.
            // Nothing here checks its length or whether it is empty.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// Lists batches for an operator, date range, branch and sheet type as a DataTable. The
        /// dates are plain strings and go into the query exactly as the caller writes them; no date
        /// parsing or formatting happens here.
        /// </summary>
        public DataTable GetBatchListByParam(string operId, string beginDate, string endDate, string branchId, string sheetType)
        {
            var getUrl = ClientGlobal.BaseAddress;
            // Five parameters are signed in the order operId, beginDate, endDate, branchId,
            // sheetType. In both format strings {1} through {5} hold the same values; {0} is the
            // empty prefix in raw and the base address in the URL, and sign takes {6}.
            var raw = string.Format("{0}operId={1}&beginDate={2}&endDate={3}&branchId={4}&sheetType={5}", "", operId, beginDate, endDate, branchId, sheetType);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetBatchListByParam?operId={1}&beginDate={2}&endDate={3}&branchId={4}&sheetType={5}&sign={6}", getUrl, operId, beginDate, endDate, branchId, sheetType, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            // With FloatParseHandling.Decimal, columns holding fractional numbers come out typed
            // decimal in the DataTable, because the table's column types follow the token types
            // the reader yields.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Sends the id as the only signed parameter, id=&lt;id&gt;, and returns the bool Data from
        /// a Code 10 reply.
        /// </summary>
        public bool IsApproveStockTaking(string id)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}id={1}", "", id);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/IsApproveStockTaking?id={1}&sign={2}", getUrl, id, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Posts a stock-taking request to be saved and approved in one call. Unlike the GET
        /// methods, it sends no sign and uses JsonConvert's default settings both to write the body
        /// and to read the reply.
        /// </summary>
        public bool SaveAndApproveStockTaking(SaveAndApproveStockTakingRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveStockTaking";
            // Default serialization writes every public property of the request, with unset
            // reference members sent as JSON null rather than left out.
            var jsonParam = JsonConvert.SerializeObject(request);
            // The JSON text is the POST body and the URL carries no query string; base address and
            // path are joined by plain concatenation.
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            // No settings are passed here, so nulls in the reply are not skipped and fractional
            // numbers are read with the library's default handling, not as decimal.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            // Same success rule as the GET methods: only Code 10 passes, and anything else is
            // thrown as an Exception with the server's Message.
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion

        #region 盘点简易

        /// <summary>
        /// Works like SaveAndApproveStockTaking, an unsigned POST, and differs only in the endpoint
        /// path and the request type.
        /// </summary>
        public bool SaveAndApproveBriefStockTaking(SaveAndApproveBriefStockTakingRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveBriefStockTaking";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        #endregion


        #region 盘点出清


        /// <summary>
        /// Takes the same SaveAndApproveBriefStockTakingRequest as SaveAndApproveBriefStockTaking.
        /// Only the endpoint path differs, so the URL alone decides which operation the server
        /// runs.
        /// </summary>
        public bool SaveAndApproveClearOutStockTaking(SaveAndApproveBriefStockTakingRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveClearOutStockTaking";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        #endregion

        #region 询价


        /// <summary>
        /// Queries templates and returns them as a DataTable. The three values are signed in the
        /// order templateId, templateName, branchId, matching the URL.
        /// </summary>
        public DataTable GetEnquiryTemplate(string templateId, string templateName, string branchId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}templateId={1}&templateName={2}&branchId={3}", "", templateId, templateName, branchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetEnquiryTemplate?templateId={1}&templateName={2}&branchId={3}&sign={4}", getUrl, templateId, templateName, branchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Submits the enquiry request as an unsigned JSON POST and returns the bool Data from a
        /// Code 10 reply.
        /// </summary>
        public bool SaveAndApproveEnquiryRequest(SaveAndApproveEnquiryRequestRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveEnquiryRequest";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        #endregion

        #region 调剂

        /// <summary>
        /// The single batchId is both the whole signed text (batchId=&lt;id&gt;) and the only query
        /// parameter before sign.
        /// </summary>
        public bool IsEffectiveBatch(string batchId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}batchId={1}", "", batchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/IsEffectiveBatch?batchId={1}&sign={2}", getUrl, batchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// The second parameter is signed and sent as ItemId with a capital I, and the signed text
        /// keeps that exact casing, e.g. batchId=B1&amp;ItemId=I9.
        /// </summary>
        public bool OnAddItemValidationeBatch(string batchId, string ItemId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}batchId={1}&ItemId={2}", "", batchId, ItemId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/OnAddItemValidationeBatch?batchId={1}&ItemId={2}&sign={3}", getUrl, batchId, ItemId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion


        #region 简易盘点按货号

        /// <summary>
        /// Built like OnAddItemValidationeBatch but without the batch: ItemId alone is signed and
        /// sent, capitalised the same way in both places.
        /// </summary>
        public bool OnAddItemValidationeBrefStock(string ItemId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}ItemId={1}", "", ItemId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/OnAddItemValidationeBrefStock?ItemId={1}&sign={2}", getUrl, ItemId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion

        /// <summary>
        /// Posts a dictionary of string pairs and returns the server's table. The dictionary is
        /// serialized as a JSON object whose keys become property names exactly as given, so an
        /// empty dictionary sends {}.
        /// </summary>
        public DataTable GetVoucherTable(Dictionary<string, string> request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/GetVoucherTable";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            // This reply is read without the decimal setting, so fractional columns in the
            // returned table come back typed double, unlike the tables from the GET methods.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;

        }
        /// <summary>
        /// Saves and approves a processing entity through an unsigned POST and returns the server's
        /// string Data rather than a bool.
        /// </summary>
        public string SaveAndApproveProcessing(ProcessingEntity request)
        {

            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveProcessing";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);

            // String here is the same type as string elsewhere. With default settings, a null Data
            // in the reply is assigned as null and returned that way.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<String>>(resultjson);

            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #region 要货单
        /// <summary>
        /// Uses the unsigned JSON POST pattern. A code other than 10 becomes an Exception before
        /// any bool is returned.
        /// </summary>
        public bool SaveAndApproveDeliveryReceiving(SaveAndApproveDeliveryReceivingRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveDeliveryReceiving";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 3  已使用 2已作废
        /// </summary>
        /// <param name="voucherId"></param>
        /// <returns></returns>
        public string VoucherHasUsed(string voucherId)
        {
            // The state comes back as the raw Data string, with no parsing here, so the codes
            // documented above arrive as text such as "3", not as numbers.
            var getUrl = ClientGlobal.BaseAddress;
            // Only voucherId is signed, as voucherId=<id>.
            var raw = string.Format("{0}voucherId={1}", "", voucherId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/VoucherHasUsed?voucherId={1}&sign={2}", getUrl, voucherId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Uses the unsigned POST pattern. The request object's properties become the JSON body as
        /// they are.
        /// </summary>
        public bool SaveAndApproveSupplierDeliveryReceiving(SaveAndApproveSupplierDeliveryReceivingRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveSupplierDeliveryReceiving";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// Six values are signed in the order SheetType, BranchId, ItemId, SupplierId, SheetId,
        /// voucherId, with mixed casing that the signed text and the URL both keep, e.g.
        /// SheetType=X&amp;BranchId=01&amp;...&amp;voucherId=V1.
        /// </summary>
        public DataTable GetBatchStockList(string SheetType, string BranchId, string ItemId, string SupplierId, string SheetId, string voucherId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            // An empty or null argument still appears as name= with nothing after it, because
            // string.Format writes null as empty text. Every parameter name is therefore always
            // present in both the signed text and the URL.
            var raw = string.Format("{0}SheetType={1}&BranchId={2}&ItemId={3}&SupplierId={4}&SheetId={5}&voucherId={6}", "", SheetType, BranchId, ItemId, SupplierId, SheetId, voucherId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetBatchStockList?SheetType={1}&BranchId={2}&ItemId={3}&SupplierId={4}&SheetId={5}&voucherId={6}&sign={7}", getUrl, SheetType, BranchId, ItemId, SupplierId, SheetId, voucherId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Returns a DataTable for one item in one branch. itemId and branchId are signed in that
        /// order.
        /// </summary>
        public DataTable GetItemStockInfo(string itemId, string branchId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}itemId={1}&branchId={2}", "", itemId, branchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetItemStockInfo?itemId={1}&branchId={2}&sign={3}", getUrl, itemId, branchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Posts the ItemStatus request and returns the server's string Data unchanged.
        /// </summary>
        public string RemoveItemList(ItemStatus request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/RemoveItemList";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Posts a BranchItemCost and returns the string Data. Only a code other than 10 counts as
        /// failure, so any text in Data is left for the caller to interpret.
        /// </summary>
        public string ValidateCostPrice(BranchItemCost request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/ValidateCostPrice";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion



        #region 【供应商要货/退返】
        /// <summary>
        /// 供应商退返审核
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApproveSupplierDeliveryReturning(SaveAndApproveSupplierDeliveryReturningRequest request)
        {
            // Follows the same unsigned POST, default-settings read and Code 10 check as the
            // supplier receiving method.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveSupplierDeliveryReturning";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        #endregion

        #region 【新调拨单库内调拨】

        /// <summary>
        ///     新调拨单库内调拨  返回：成功or失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApproveTransferInternal(SaveAndApproveTransferInternaRequest request)
        {
            // Sends the request as a JSON body and returns Data. Because a code other than 10
            // throws first, a false result means the server answered with Code 10 and a false
            // Data.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveTransferInternal";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion


        #region 【新调拨单生成退货单】
        /// <summary>
        /// 新调拨单生成退货单
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApproveDeliveryReturning(SaveAndApproveDeliveryReturningRequest request)
        {
            // Uses the unsigned POST pattern. A reply that is not valid JSON makes JsonConvert
            // throw rather than return false.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveDeliveryReturning";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        //库内调拨-出库
        public bool SaveAndApproveTransferOut(SaveAndApproveTransferOutRequest request)
        {
            // Transfer out and transfer in are separate POSTs to separate endpoints, and nothing
            // here links them. A caller doing both must issue each call itself and handle the
            // second one failing after the first has succeeded.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveTransferOut";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        //库内调拨-入库
        public bool SaveAndApproveTransferIn(SaveAndApproveTransferInRequest request)
        {
            // Mirrors SaveAndApproveTransferOut against the TransferIn endpoint, with its own
            // request type.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveTransferIn";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion


        #region 【门店单据审核】

        /// <summary>
        ///  调增单     返回：成功or失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApproveStockAdjust(SaveAndApproveStockAdjustRequest request)
        {
            // Sends the request as an unsigned JSON POST. true or false comes only from a reply
            // whose Code is 10.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveStockAdjust";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 保存并审核调价单（POS11007）  返回：成功or失败
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApprovePriceAdjust(SaveAndApprovePriceAdjustRequest request)
        {
            // Uses the same pattern for the price adjustment. Default serialization means an unset
            // reference property is sent as JSON null rather than left out.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApprovePriceAdjust";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 获取调价单是否已经开启
        /// </summary>
        /// <param name="priceAdjustId"></param>
        /// <returns></returns>
        public bool GetPriceAdjustStatus(string priceAdjustId)
        {
            // priceAdjustId is the only signed parameter, and the bool Data is read with the GET
            // settings.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}priceAdjustId={1}", "", priceAdjustId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetPriceAdjustStatus?priceAdjustId={1}&sign={2}", getUrl, priceAdjustId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        #endregion


        #region 【销售单据】
        /// <summary>
        /// 判断机构是否存在未使用的单据
        /// </summary>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public bool WcfIsExistsNoUseSheet(string branchId)
        {
            // Makes a signed GET on branchId alone. A bool comes back only from a Code 10 reply;
            // any other code throws.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}branchId={1}", "", branchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/WcfIsExistsNoUseSheet?branchId={1}&sign={2}", getUrl, branchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        ///  联盟小店获取配量销售单待付款金额
        /// </summary>
        /// <param name="banchId"></param>
        /// <param name="operId"></param>
        /// <returns></returns>
        public double GetAlliedShopSheetNeedPayAmt(string banchId, string operId)
        {
            // banchId is the parameter name in the signed text and the URL alike, e.g.
            // banchId=01&operId=9. Renaming it in only one of the two strings would change what is
            // signed relative to what is sent.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}banchId={1}&operId={2}", "", banchId, operId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetAlliedShopSheetNeedPayAmt?banchId={1}&operId={2}&sign={3}", getUrl, banchId, operId, sign), 30000);
            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失
            // The amount is parsed as decimal and then stored into a double, so the value returned
            // carries double precision; 0.1, for instance, comes back as the nearest double.
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<double>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 获取订单金额（返回正价总金额）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public double GetDeliveryAmtByList(SheetEnquiryRequest request)
        {
            // Posts the request and returns a double. Without the decimal setting, the number is
            // parsed straight as a double.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/GetDeliveryAmtByList";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<double>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 自动补货单（小）
        /// </summary>
        /// <param name="branchId"></param>
        /// <param name="mode">1-低于下限 2-低于上限 3-库存为0</param>
        /// <param name="beginDate"></param>
        /// <param name="endDate"></param>
        /// <returns></returns>
        public DataTable GetAutoReplementList(string branchId, string mode, string beginDate, string endDate)
        {
            // Signs branchId, mode, beginDate and endDate in that order. mode is passed through as
            // text, so the documented values go out as "1", "2" or "3", with no range check here.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}branchId={1}&mode={2}&beginDate={3}&endDate={4}", "", branchId, mode, beginDate, endDate);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetAutoReplementList?branchId={1}&mode={2}&beginDate={3}&endDate={4}&sign={5}", getUrl, branchId, mode, beginDate, endDate, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 该要货单是否已被审核（小）
        /// </summary>
        /// <param name="deliveryId"></param>
        /// <returns></returns>
        public bool ExistsApproveReceiving(string deliveryId)
        {
            // deliveryId is the only signed value, and the bool Data is returned from a Code 10
            // reply.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}deliveryId={1}", "", deliveryId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/ExistsApproveReceiving?deliveryId={1}&sign={2}", getUrl, deliveryId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 库内调拨（大）
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveAndApproveTransferRequest(SaveAndApproveTransferRequestRequest request)
        {
            // Sends the transfer request as an unsigned POST and returns Data. Like every POST in
            // this class, it never calls SignHelper.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveTransferRequest";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 判断WCF的销售单是否已被报价
        /// </summary>
        /// <param name="sheetType"></param>
        /// <param name="voucherId"></param>
        /// <returns></returns>
        public IsPosVoucherHasQuoteResponse IsPosVoucherHasQuote(string sheetType, string voucherId)
        {
            // Returns an IsPosVoucherHasQuoteResponse object parsed from Data rather than a bool,
            // with nulls in it skipped. sheetType and voucherId are signed in that order.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}sheetType={1}&voucherId={2}", "", sheetType, voucherId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/IsPosVoucherHasQuote?sheetType={1}&voucherId={2}&sign={3}", getUrl, sheetType, voucherId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<IsPosVoucherHasQuoteResponse>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 根据条件字段获取单据列表数据
        /// </summary>
        /// <param name="sheetType"></param>
        /// <param name="operId"></param>
        /// <param name="operBranchId"></param>
        /// <param name="branchId"></param>
        /// <param name="voucherId"></param>
        /// <param name="optionId"></param>
        /// <returns></returns>
        public DataTable GetVoucherListByParam(string sheetType, string operId, string operBranchId, string branchId,
            string voucherId, string optionId)
        {
            // Six filters are signed in the order sheetType, operId, operBranchId, branchId,
            // voucherId, optionId. They are repeated in the same order in the URL before sign.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}sheetType={1}&operId={2}&operBranchId={3}&branchId={4}&voucherId={5}&optionId={6}", "", sheetType, operId, operBranchId, branchId, voucherId, optionId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetVoucherListByParam?sheetType={1}&operId={2}&operBranchId={3}&branchId={4}&voucherId={5}&optionId={6}&sign={7}", getUrl, sheetType, operId, operBranchId, branchId, voucherId, optionId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 判断单据是否为取消状态
        /// </summary>
        /// <param name="voucherId"></param>
        /// <returns></returns>
        public bool VoucherIsCancelState(string voucherId)
        {
            // voucherId is signed as voucherId=<id>, the same text VoucherHasUsed signs for its
            // own endpoint; only the path and the Data type differ.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}voucherId={1}", "", voucherId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/VoucherIsCancelState?voucherId={1}&sign={2}", getUrl, voucherId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 根据传入的列名、表名和条件获取表
        /// </summary>
        /// <param name="sqlColumns"></param>
        /// <param name="sqlFromTables"></param>
        /// <param name="sqlWhere"></param>
        /// <returns></returns>
        public DataTable GetTableBySql(string sqlColumns, string sqlFromTables, string sqlWhere)
        {
            // The three strings are passed through as query values and signed in the order
            // sqlColumns, sqlFromTables, sqlWhere. The method adds nothing to them, so the
            // caller's strings alone decide what is queried.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}sqlColumns={1}&sqlFromTables={2}&sqlWhere={3}", "", sqlColumns, sqlFromTables, sqlWhere);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetTableBySql?sqlColumns={1}&sqlFromTables={2}&sqlWhere={3}&sign={4}", getUrl, sqlColumns, sqlFromTables, sqlWhere, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 新单据列表查看
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataTable GetSheetDataList(SheetParamRequest request)
        {
            // Posts the SheetParamRequest and returns a table. As with GetVoucherTable, the reply
            // is read with default settings, so fractional columns are typed double.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/GetSheetDataList";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }



        /// <summary>
        /// 新单据单据明细查看
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="BranchId"></param>
        /// <returns></returns>
        public DataTable GetBOM(string Id, string BranchId)
        {
            // Signs Id and BranchId, both capitalised, as Id=...&BranchId=.... GetBOMInfo uses
            // lowercase id and branchId for its endpoint, so each method signs the exact casing it
            // sends.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}Id={1}&BranchId={2}", "", Id, BranchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetBOM?Id={1}&BranchId={2}&sign={3}", getUrl, Id, BranchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 获取单据主体
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public DataTable GetBOMEntry(string Id)
        {
            // Id is the only signed value, and the DataTable is read with the GET settings.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}Id={1}", "", Id);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetBOMEntry?Id={1}&sign={2}", getUrl, Id, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 销售工作台查看列表点击单据后显示单据详细
        /// </summary>
        /// <param name="id"></param>
        /// <param name="branchId"></param>
        /// <returns></returns>
        public DataTable GetBOMInfo(string id, string branchId)
        {
            // Lowercase id and branchId are both signed and sent, e.g. id=S1&branchId=01.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}id={1}&branchId={2}", "", id, branchId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetBOMInfo?id={1}&branchId={2}&sign={3}", getUrl, id, branchId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion


        #region 关于退单

        /// <summary>
        /// 根据退单单号获取原单单号
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetDeliveryReturnRequestReasonId(string Id)
        {
            // Signs Id=<id> and returns Data as the string the server sends, after the Code 10
            // check.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}Id={1}", "", Id);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetDeliveryReturnRequestReasonId?Id={1}&sign={2}", getUrl, Id, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }
        #endregion



        #region 关于录单


        /// <summary>
        /// 获取采购价
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="branchId"></param>
        /// <param name="itemId"></param>
        /// <param name="itemBarcode"></param>
        /// <returns></returns>
        public decimal GetItemPurchasePrice(string supplierId, string branchId, string itemId, string itemBarcode)
        {
            // Four values are signed in the order supplierId, branchId, itemId, itemBarcode. The
            // decimal float setting lets a price such as 12.35 arrive as exactly 12.35m instead of
            // passing through a double first.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}supplierId={1}&branchId={2}&itemId={3}&itemBarcode={4}", "", supplierId, branchId, itemId, itemBarcode);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetItemPurchasePrice?supplierId={1}&branchId={2}&itemId={3}&itemBarcode={4}&sign={5}", getUrl, supplierId, branchId, itemId, itemBarcode, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<decimal>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 根据商品ID是否在供应商资料的可供货商品清单⾥
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<String> IsExistItemSupplier(IsExistItemSupplierResponse request)
        {
            // The parameter type is IsExistItemSupplierResponse, but it is posted as the request
            // body. The reply's Data is a list of strings, read with default settings and returned
            // as parsed.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/IsExistItemSupplier";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<List<string>>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 判断商品鲜度
        /// 返回存在的批次信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public List<SheetItemDetailEntity> CheckFreshQty(CheckFreshQtyRequest request)
        {
            // Posts the check and returns the parsed SheetItemDetailEntity items in the order the
            // reply lists them.
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/CheckFreshQty";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<List<SheetItemDetailEntity>>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 获取商品负库存信息
        /// </summary>
        /// <param name="ItemId"></param>
        /// <param name="BranchId"></param>
        /// <param name="Flag"></param>
        /// <returns></returns>
        public string GetStockNegative(string ItemId, string BranchId, string Flag = "0")
        {
            // Flag defaults to "0", so a caller that leaves it out still sends and signs Flag=0,
            // e.g. ItemId=I1&BranchId=01&Flag=0.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}ItemId={1}&BranchId={2}&Flag={3}", "", ItemId, BranchId, Flag);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetStockNegative?ItemId={1}&BranchId={2}&Flag={3}&sign={4}", getUrl, ItemId, BranchId, Flag, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<string>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 销售工作台要货单表体挂起
        /// </summary>
        /// <param name="DCBranchId">大店机构ID</param>
        /// <param name="BranchId">小店机构ID</param>
        /// <param name="OperDate">开单日期</param>
        /// <param name="ApproveFlag">审核标志：0未审核，1已审核</param>
        /// <param name="PickFlag">拣货标志：0未拾取1已拾取2部分拾取</param>
        /// <returns></returns>
        public List<DeliveryEntity> GetDeliveryList(string DCBranchId, string BranchId, string OperDate, string ApproveFlag, string PickFlag)
        {
            // Five filters are signed in the order DCBranchId, BranchId, OperDate, ApproveFlag,
            // PickFlag. The flag values pass through as text with no check here, and the reply is
            // read into a list of DeliveryEntity.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}DCBranchId={1}&BranchId={2}&OperDate={3}&ApproveFlag={4}&PickFlag={5}", "", DCBranchId, BranchId, OperDate, ApproveFlag, PickFlag);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetDeliveryList?DCBranchId={1}&BranchId={2}&OperDate={3}&ApproveFlag={4}&PickFlag={5}&sign={6}", getUrl, DCBranchId, BranchId, OperDate, ApproveFlag, PickFlag, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<List<DeliveryEntity>>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 单据录入选择客户节点
        /// </summary>
        /// <param name="operId"></param>
        /// <param name="operBranchId"></param>
        /// <param name="BranchId"></param>
        /// <param name="sheetType"></param>
        /// <param name="CustomerId"></param>
        /// <param name="CustomerName"></param>
        /// <param name="Mobile"></param>
        /// <param name="SuperGrantFlag"></param>
        /// <returns></returns>
        public DataTable GetCustomerListByParam(string operId, string operBranchId, string BranchId, string sheetType, string CustomerId, string CustomerName, string Mobile, string SuperGrantFlag)
        {
            // Eight filters are signed and sent in the same order, operId through SuperGrantFlag.
            // A filter the caller leaves empty still goes as an empty name= pair, so the signed
            // text always holds all eight names.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}operId={1}&operBranchId={2}&BranchId={3}&sheetType={4}&CustomerId={5}&CustomerName={6}&Mobile={7}&SuperGrantFlag={8}", "", operId, operBranchId, BranchId, sheetType, CustomerId, CustomerName, Mobile, SuperGrantFlag);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetCustomerListByParam?operId={1}&operBranchId={2}&BranchId={3}&sheetType={4}&CustomerId={5}&CustomerName={6}&Mobile={7}&SuperGrantFlag={8}&sign={9}", getUrl, operId, operBranchId, BranchId, sheetType, CustomerId, CustomerName, Mobile, SuperGrantFlag, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }


        /// <summary>
        /// 获取销售价格
        /// </summary>
        /// <param name="sheetType"></param>
        /// <param name="customerId"></param>
        /// <param name="branchId"></param>
        /// <param name="itemId"></param>
        /// <param name="barCode"></param>
        /// <returns></returns>
        public double GetItemSalesPrice(string sheetType, string customerId, string branchId, string itemId, string barCode)
        {
            // Signs sheetType, customerId, branchId, itemId and barCode in that order. As in
            // GetAlliedShopSheetNeedPayAmt, the price is parsed as decimal and returned as double.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}sheetType={1}&customerId={2}&branchId={3}&itemId={4}&barCode={5}", "", sheetType, customerId, branchId, itemId, barCode);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetItemSalesPrice?sheetType={1}&customerId={2}&branchId={3}&itemId={4}&barCode={5}&sign={6}", getUrl, sheetType, customerId, branchId, itemId, barCode, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<double>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Uses the unsigned POST pattern. false is returned only when a Code 10 reply carries a
        /// false Data.
        /// </summary>
        public bool SaveAndApproveSalesTicket(SaveAndApproveSalesTicketRequest request)
        {
            var getUrl = ClientGlobal.BaseAddress + "/posapi/Sheet/SaveAndApproveSalesTicket";
            var jsonParam = JsonConvert.SerializeObject(request);
            var resultjson = HttpUtility.Post(getUrl, jsonParam, 30000);
            var responseObject = JsonConvert.DeserializeObject<ApiResponse<bool>>(resultjson);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// 获取营业员
        /// </summary>
        /// <param name="operId"></param>
        /// <returns></returns>
        public DataTable GetSalesManByOperId(string operId)
        {
            // Signs operId alone and returns the rows as a DataTable, with fractional columns
            // typed decimal by the GET settings.
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}operId={1}", "", operId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetSalesManByOperId?operId={1}&sign={2}", getUrl, operId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<DataTable>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        /// <summary>
        /// Uses the same operId-only signed query as GetSalesManByOperId, but calls
        /// GetItemListByOperId and reads Data as a list of strings.
        /// </summary>
        public List<string> GetItemListByOperId(string operId)
        {
            var getUrl = ClientGlobal.BaseAddress;
            var raw = string.Format("{0}operId={1}", "", operId);
            var sign = SignHelper.Sign(raw);
            var resultjson = HttpUtility.Get(string.Format("{0}/posapi/Sheet/GetItemListByOperId?operId={1}&sign={2}", getUrl, operId, sign), 30000);

            JsonSerializerSettings setting = new JsonSerializerSettings();
            setting.NullValueHandling = NullValueHandling.Ignore;                                                                     //忽略null
            setting.FloatParseHandling = FloatParseHandling.Decimal;                                                                  //转成Decimal，防止精度损失

            var responseObject = JsonConvert.DeserializeObject<ApiResponse<List<string>>>(resultjson, setting);
            if (responseObject.Code != 10)
                throw new Exception(responseObject.Message);
            return responseObject.Data;
        }

        #endregion


    }
}
