/*
 * Client for picking, transfer, delivery, ordering and fresh receiving endpoints, all under
 * /posapi/Picking. Reads use signed GETs, most taking a flowId and a branchId and returning a
 * SyncListResponse of one entity type, while SelectBySheetDate signs a sheetDate instead. Writes
 * and the task query use unsigned POSTs that serialize the request object as the JSON body. Every
 * method checks the ApiResponse Code, throws an Exception with Message when it is not 10, and
 * otherwise returns Data, which for most POSTs is a bool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace CybeLix
{
    public class PickingClient
    {
        /// <summary>
        /// 获取标签设定参数
        /// </summary>
        public SyncListResponse<TareSettingEntity> GetTareSettingEntityList(int flowId, string branchId)
        {
         
            // flowId and branchId are signed as flowId=...&branchId=..., the same text that
            // follows the question mark in the URL, ahead of sign.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetTareSettingEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // The settings are built anew on each call. NullValueHandling.Ignore leaves properties
            // unset when the server sends null, so they keep the defaults they were constructed
            // with.
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<TareSettingEntity>>>(json, setting);
            if (response.Code != 10)
            {
                // The Exception carries only the server's Message, so callers cannot read Code
                // from it.
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// Uses the same flowId and branchId signing as the tare settings call, and returns picking
        /// entries as a SyncListResponse&lt;PickingEntity&gt;.
        /// </summary>
        public SyncListResponse<PickingEntity> GetPickingEntityList(int flowId, string branchId)
        {

            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetPickingEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PickingEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            // Data, the SyncListResponse, is returned as received without further checks.
            return response.Data;
        }

        /// <summary>
        /// 获取缺货补货&中央调拨商品
        /// </summary>
        public SyncListResponse<PickBranchItemEntity> GetPickBranchItemEntityList(int flowId, string branchId)
        {
          
            // Differs from the two reads above only in endpoint and in the item type of the
            // returned list.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetPickBranchItemEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Deserializing to SyncListResponse<PickBranchItemEntity> binds the JSON fields to
            // that entity's properties by name.
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PickBranchItemEntity>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 調撥單自動新增商品貨架崗
        /// </summary>
        public Boolean UploadPickList(SavePickRequest request)
        {
            // UploadPickList and UploadPickData take the same SavePickRequest and both return a
            // bool, but they post to different endpoints, so the path alone tells them apart.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/UploadPickList";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            // This is deserialized with default settings, unlike the GET methods in this class,
            // because no JsonSerializerSettings is passed.
            var response = JsonConvert.DeserializeObject<ApiResponse<Boolean>>(json);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        ///生成調撥單
        /// </summary>
        public Boolean UploadPickData(SavePickRequest request)
        {
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/UploadPickData";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 配送方式
        /// </summary>
        public SyncListResponse<DeliveryWayEntity> GetDeliveryWayEntityList(int flowId, string branchId)
        {
          
            // Delivery methods come back as SyncListResponse<DeliveryWayEntity>. flowId is signed
            // before branchId, and the URL keeps that order.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetDeliveryWayEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<DeliveryWayEntity>>>(json, setting);

            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 訂貨單參數設定
        /// </summary>
        public SyncListResponse<PurchaseGroupEntity> GetPurchaseGroupEntityList(int flowId, string branchId)
        {
           
            // For flowId 0 and branchId 001, the request ends in ?flowId=0&branchId=001&sign=
            // followed by the value SignHelper.Sign returns for flowId=0&branchId=001.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetPurchaseGroupEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // The item type PurchaseGroupEntity is the only difference from the delivery call
            // above.
            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<PurchaseGroupEntity>>>(json, setting);
            if(response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
           
        }

        /// <summary>
        /// 獲取生鮮收貨單基礎數據
        /// </summary>
        public SyncListResponse<FreshNeedReceiveItemEntity> GetFreshNeedReceiveItemEntityList(int flowId, string branchId)
        {
           
            // Fresh receiving base data is read with the same two signed parameters. Its item
            // type, FreshNeedReceiveItemEntity, is also what UploadFreshReceiveList returns.
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/GetFreshNeedReceiveItemEntityList");
            var signstr = $"flowId={flowId}&branchId={branchId}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?flowId={flowId}&branchId={branchId}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            var response = JsonConvert.DeserializeObject<ApiResponse<SyncListResponse<FreshNeedReceiveItemEntity>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 生鮮收貨單
        /// </summary>
        public FreshNeedReceiveItemEntity UploadFreshReceiveList(SaveFreshReceiveRequest request)
        {
            // Unlike the other uploads, Data here is a single FreshNeedReceiveItemEntity rather
            // than a bool, and it is handed back to the caller as is.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/UploadFreshReceiveList";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<FreshNeedReceiveItemEntity>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 搬貨夾任務上傳
        /// </summary>
        public bool SavePickTask(List<PickTaskRequest> request)
        {
            // The whole list of PickTaskRequest objects is serialized as one JSON array, so all
            // tasks travel in a single request and one Code decides the result for the batch.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/SavePickTask";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 搬貨查詢
        /// </summary>
        public List<PickTaskRequest> GetPickTask(PickTaskRequest request)
        {
            // A single PickTaskRequest is posted as the body, and the result is a list of the same
            // PickTaskRequest type.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/GetPickTask";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<List<PickTaskRequest>>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }

        /// <summary>
        /// 搬貨查詢（單據日期）
        /// </summary>
        public List<PickTaskRequest> SelectBySheetDate(string sheetDate)
        {
           
            var url = string.Concat(ClientGlobal.BaseAddress, "/posapi/Picking/SelectBySheetDate");
            // sheetDate is signed and sent exactly as the caller formats it, so the caller decides
            // the date format used in both places.
            var signstr = $"sheetDate={sheetDate}";
            var sign = SignHelper.Sign(signstr);

            var json = HttpUtility.Get($"{url}?sheetDate={sheetDate}&sign={sign}", 30000);

            var setting = new JsonSerializerSettings
            {
                NullValueHandling = NullValueHandling.Ignore,
                FloatParseHandling = FloatParseHandling.Decimal
            };

            // Returns the same result type as GetPickTask, but selects by date through a signed
            // GET rather than a posted request object.
            var response = JsonConvert.DeserializeObject<ApiResponse<List<PickTaskRequest>>>(json, setting);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }

            return response.Data;
        }

        /// <summary>
        /// 搬貨任務狀態更新
        /// </summary>
        public bool UpdateState(PickTaskRequest request)
        {
            // The full PickTaskRequest is serialized, so every field the caller set travels in the
            // body. The bool result comes from Data once Code is 10.
            var url = $"{ClientGlobal.BaseAddress}/posapi/Picking/UpdateState";
            string paystr = JsonConvert.SerializeObject(request);
            var json = HttpUtility.Post(url, paystr, 30000);
            var response = JsonConvert.DeserializeObject<ApiResponse<bool>>(json);
            if (response.Code != 10)
            {
                throw new Exception(response.Message);
            }
            return response.Data;
        }
    }
}
