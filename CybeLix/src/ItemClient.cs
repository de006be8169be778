/*
 * Wraps the server's /posapi/Item endpoints: item master data lists read by flowId, stock lookups,
 * picking status, goods receipt and recognition data for a branch. Each GET method signs its query
 * pairs with SignHelper.Sign, appends the result as sign and calls HttpUtility.Get; each POST
 * method serializes its request object as the body and calls HttpUtility.Post. Every reply is read
 * as an ApiResponse wrapper where Code 10 alone counts as success; any other code becomes an
 * Exception carrying the server's Message, and otherwise Data is returned. The class keeps no
 * state, so calls can come in any order; all of them build their URLs on ClientGlobal.BaseAddress,
 * which has to be set before the first call.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;

namespace CybeLix
{
    public class ItemClient
    {
        /// <summary>
        /// 得到同步数据的第一个事务的数据
        /// </summary>
        public DataSet GetFirstTranToXml(GetFirstTranToXmlRequest request)
        {
            // The request object goes as a JSON body, so unlike the GET methods no sign value is
            // computed here.
            string url = ClientGlobal.BaseAddress + "/posapi/Item/GetFirstTranToXml";
            string content = JsonConvert.SerializeObject(request);
            // Passes 100000 as the last argument, as GetFirstTranToJson and
            // GetItemBranchEntityList do; every other call in the class passes 30000.
            string json = HttpUtility.Post(url, content, 100000);
            // Read with default serializer settings, not the Decimal/Ignore settings of the GET
            // methods; Json.NET's built-in DataSet converter turns each JSON property of Data into
            // a DataTable of that name.
            var response = JsonConvert.DeserializeObject<ApiResponse<DataSet>>(json);
            // Only 10 is accepted; any other code, whatever its value, is turned into an exception
            // whose text is the server's Message.
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品资料实体
        /// </summary>
        public SyncListResponse<ItemEntity> GetItemEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // The signed text repeats the query pairs in the same order and spelling as the URL
            // below, e.g. flowId=5&branchId=01, so a parameter added to or renamed in one must
            // change in the other too.
            string sign = SignHelper.Sign($"flowId={flowId}&branchId={branchId}");
            // Values go into the URL exactly as they went into the signed text, with no encoding
            // step in between.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemEntityList?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            // Decimal parsing only affects floats read into untyped slots such as object or
            // JToken, which become decimal instead of double; properties with a declared type keep
            // that type.
            js.FloatParseHandling = FloatParseHandling.Decimal;
            // With nulls ignored, a JSON null leaves the property at the value the entity was
            // constructed with instead of overwriting it with null.
            js.NullValueHandling = NullValueHandling.Ignore;
            // The nested generic gives the full reply shape: the wrapper's Data is a
            // SyncListResponse whose items are ItemEntity.
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            // Returned as deserialized; nothing here checks whether the list inside is empty.
            return response.Data;
        }

        /// <summary>
        /// 厨打分类资料
        /// </summary>
        public SyncListResponse<KitchenPrintItemEntity> GetKitchenPrintItemEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Same signed pair order as the other branch-scoped lists: flowId first, then
            // branchId.
            string sign = SignHelper.Sign($"flowId={flowId}&branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetKitchenPrintItemEntityList?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Items deserialize as KitchenPrintItemEntity under the same wrapper shape as the item
            // list.
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<KitchenPrintItemEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 机构商品实体
        /// </summary>
        public SyncListResponse<ItemBranchEntity> GetItemBranchEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"flowId={flowId}&branchId={branchId}");
            // Passes 100000 as the last argument instead of the 30000 used by the other flowId
            // lists.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBranchEntityList?flowId={flowId}&branchId={branchId}&sign={sign}", 100000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBranchEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品条码实体
        /// </summary>
        public SyncListResponse<ItemBarcodeEntity> GetItemBarcodeEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Signed and sent with both flowId and branchId, like the item and branch lists.
            string sign = SignHelper.Sign($"flowId={flowId}&branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBarcodeEntityList?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBarcodeEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品条码单位实体
        /// </summary>
        public SyncListResponse<ItemBarcodeUnitEntity> GetItemBarcodeUnitEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Only flowId is signed and sent; this request carries no branchId.
            string sign = SignHelper.Sign($"flowId={flowId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBarcodeUnitEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBarcodeUnitEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品条码单位机构实体
        /// </summary>
        public SyncListResponse<ItemBarcodeUnitBranchEntity> GetItemBarcodeUnitBranchEntityList(int flowId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Both flowId and branchId are signed, in that order, matching the query string.
            string sign = SignHelper.Sign($"flowId={flowId}&branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBarcodeUnitBranchEntityList?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBarcodeUnitBranchEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品品牌实体
        /// </summary>
        public SyncListResponse<ItemBrandEntity> GetItemBrandEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Only flowId is signed and sent, as with the unit, class and picture lists.
            string sign = SignHelper.Sign($"flowId={flowId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBrandEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBrandEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品类别实体
        /// </summary>
        public SyncListResponse<ItemClsEntity> GetItemClsEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Same flowId-only signing as GetItemBrandEntityList.
            string sign = SignHelper.Sign($"flowId={flowId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemClsEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemClsEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品图片实体
        /// </summary>
        public SyncListResponse<ItemPicEntity> GetItemPicEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Same flowId-only signing and 30000 argument as the other master data lists.
            string sign = SignHelper.Sign($"flowId={flowId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemPicEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemPicEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 单位实体
        /// </summary>
        public SyncListResponse<UnitEntity> GetUnitEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Same flowId-only signing as the brand, class and picture lists.
            string sign = SignHelper.Sign($"flowId={flowId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetUnitEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<UnitEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 得到同步数据的第一个事务的数据
        /// </summary>
        public string GetFirstTranToJson(GetFirstTranToJsonRequest request)
        {
            // Same endpoint family and 100000 argument as GetFirstTranToXml, but the reply payload
            // is kept as text.
            string url = ClientGlobal.BaseAddress + "/posapi/Item/GetFirstTranToJson";
            string content = JsonConvert.SerializeObject(request);
            string json = HttpUtility.Post(url, content, 100000);
            // Data is typed string, so the caller gets the payload text unparsed and must
            // deserialize it itself.
            var response = JsonConvert.DeserializeObject<ApiResponse<string>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取单个商品可用库存
        /// </summary>
        public double GetBranchStockNum(string itemId, string branchId, string noCombine = "0")
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // noCombine defaults to "0" and is interpolated on every call, so it is part of the
            // signed text even when the caller leaves it out, e.g.
            // itemId=A1&branchId=01&noCombine=0.
            string sign = SignHelper.Sign($"itemId={itemId}&branchId={branchId}&noCombine={noCombine}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetBranchStockNum?itemId={itemId}&branchId={branchId}&noCombine={noCombine}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Data is typed double, so a JSON number is read straight into double and the Decimal
            // float setting has no effect on it.
            var response = JsonConvert.DeserializeObject<ApiResponse<double>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 组合品可用库存
        /// </summary>
        public List<StockEntity> GetChildItemStockNum(string Flag, string BranchId, string ItemId, double ItemNum)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Parameter names here start with capitals in both the signed text and the query;
            // ItemNum is a double formatted by interpolation under the current culture, so 2.5 may
            // become "2.5" or "2,5", and the same text goes into both the sign and the URL.
            string sign = SignHelper.Sign($"Flag={Flag}&BranchId={BranchId}&ItemId={ItemId}&ItemNum={ItemNum}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetChildItemStockNum?Flag={Flag}&BranchId={BranchId}&ItemId={ItemId}&ItemNum={ItemNum}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // The same StockEntity list type is returned by GetStockEntity and
            // GetDaysumStockEntity.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<StockEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取机构商品库存
        /// </summary>
        public BranchStockResponse GetBranchStockNumTable(string itemId, string branchId, string noCombine = "0")
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Same three signed pairs as GetBranchStockNum, including the defaulted noCombine, but
            // the reply is read as a BranchStockResponse object.
            string sign = SignHelper.Sign($"itemId={itemId}&branchId={branchId}&noCombine={noCombine}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetBranchStockNumTable?itemId={itemId}&branchId={branchId}&noCombine={noCombine}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<BranchStockResponse>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 实体列表
        /// </summary>
        public List<StockEntity> GetStockEntity(string operId, string itemId, string branchId, string posBranch)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Four pairs are signed in the order operId, itemId, branchId, posBranch, the same
            // order as the query string.
            string sign = SignHelper.Sign($"operId={operId}&itemId={itemId}&branchId={branchId}&posBranch={posBranch}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetStockEntity?operId={operId}&itemId={itemId}&branchId={branchId}&posBranch={posBranch}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<List<StockEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 实体列表
        /// </summary>
        public List<StockEntity> GetDaysumStockEntity(string operId, string itemId, string branchId, string posBranch, string date)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // date is signed and sent exactly as the caller formats it; no parsing or normalizing
            // happens here.
            string sign = SignHelper.Sign($"operId={operId}&itemId={itemId}&branchId={branchId}&posBranch={posBranch}&date={date}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetDaysumStockEntity?operId={operId}&itemId={itemId}&branchId={branchId}&posBranch={posBranch}&date={date}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<List<StockEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取商品是否自采
        /// </summary>
        public bool GetSelfPurchase(string itemId, string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"itemId={itemId}&branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetSelfPurchase?itemId={itemId}&branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Data is a bool; with nulls ignored, a null or absent Data leaves it at false, which
            // is returned without an exception when Code is 10.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 散装商品入库
        /// </summary>
        public SyncListResponse<BulkItemEntryEntity> GetBulkItemEntryEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"flowId={flowId}");
            // Only flowId is signed and sent.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetBulkItemEntryEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<BulkItemEntryEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品箱款配比
        /// </summary>
        public SyncListResponse<BranchItemBoxEntity> GetBranchItemBoxEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"flowId={flowId}");
            // Only flowId is signed and sent, as for GetItemBoxEntityList.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetBranchItemBoxEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<BranchItemBoxEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品箱装配比
        /// </summary>
        public SyncListResponse<ItemBoxEntity> GetItemBoxEntityList(int flowId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            string sign = SignHelper.Sign($"flowId={flowId}");
            // Only flowId is signed and sent, as for GetBranchItemBoxEntityList.
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetItemBoxEntityList?flowId={flowId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<ItemBoxEntity>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 得到商品挑货状态
        /// </summary>
        public List<PickEntity> GetPick(GetPickRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Item/GetPick";
            string content = JsonConvert.SerializeObject(request);
            // POSTs with the 30000 argument, not the 100000 used by the first-transaction calls.
            string json = HttpUtility.Post(url, content, 30000);
            // Read with default settings, so a JSON null in a PickEntity field is assigned as
            // null.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<PickEntity>>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 修改商品挑货状态
        /// </summary>
        public bool SavePick(SavePickRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Item/SavePick";
            string content = JsonConvert.SerializeObject(request);
            string json = HttpUtility.Post(url, content, 30000);
            // Code 10 with Data false is returned as false, not thrown; callers need to check both
            // the exception and the returned bool.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 商品收货
        /// </summary>
        public bool ItemReceive(ItemReceiveRequest request)
        {
            string url = ClientGlobal.BaseAddress + "/posapi/Item/ItemReceive";
            string content = JsonConvert.SerializeObject(request);
            string json = HttpUtility.Post(url, content, 30000);
            // As with SavePick, success is the code check plus the bool, and a false Data comes
            // back without an exception.
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 取优优门店智能识别商品数据
        /// </summary>
        public List<YouYouAIRecognitionItem> GetYouYouAIItem(string branchId)
        {
            string baseAddress = ClientGlobal.BaseAddress;
            // Only branchId is signed and sent; no flowId is involved.
            string sign = SignHelper.Sign($"branchId={branchId}");
            string json = HttpUtility.Get($"{baseAddress}/posapi/Item/GetYouYouAIItem?branchId={branchId}&sign={sign}", 30000);
            var js = new JsonSerializerSettings();
            js.FloatParseHandling = FloatParseHandling.Decimal;
            js.NullValueHandling = NullValueHandling.Ignore;
            // Data is a plain list of YouYouAIRecognitionItem, not a SyncListResponse.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<YouYouAIRecognitionItem>>>(json, js);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
