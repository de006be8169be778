/*
 * Static helpers connect the picking and receiving screens to the remote service and to the local
 * data layer. Every server call first checks that PriroVex.NetworkSpy.IsWcfServiceAvaliable is
 * exactly "1". Queries such as GetIsEditPickInfo and GetPickDataList go straight to
 * PickBranchItemBLL with no network check. Uploads build service request objects from local rows
 * and the session values in User. After a server reply they write the outcome back locally: the
 * batch upload marks rows by FlowId, the single-entry save stores a success flag, and the
 * receiving upload copies server-assigned fields into the caller's entry before saving it.
 */
using CybeLix;
using PelmeRa_BLL;
using PelmeRa_Model;
using TellaRel.Setting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;


namespace TellaRel.Pick
{
    /// <summary>
    /// 服务器操作                    
    /// </summary>
    public class ServiceOpertion
    {
        /// <summary>
        /// 上传操作信息
        /// </summary>
        /// <param name="opertionType">操作类型</param>
        /// <param name="opertionContent">操作内容</param>
        /// <param name="opertionPattern">操作方式</param>
        public static bool UploadPosOpertion(OpertionType opertionType, string opertionContent, OpertionPattern opertionPattern = OpertionPattern.Mannal)
        {
            //如果是退出操作,则删除登录信息
            if ((opertionType == OpertionType.Operation && opertionContent.Contains("退出")) || (opertionType == OpertionType.Login))
            {
                // Login info is removed before the network check, so it happens even when nothing
                // is uploaded. This applies to a login and to any Operation whose content contains
                // the exit keyword.
                ConfigUtil.RemoveOperLoginInfo();
            }
            // Only the exact string "1" counts as online. Any other value returns false and sends
            // nothing.
            if (PriroVex.NetworkSpy.IsWcfServiceAvaliable == "1")
            {
                BranchClient client = new BranchClient();
                CybeLix.UploadPosOpertionRequest request = new UploadPosOpertionRequest();
                // This is the first IPv4 address of the host, or an empty string if there is none.
                request.MachineIP = GetLocalIP();
                request.MachineName = Dns.GetHostName();
                request.OpertionContent = opertionContent;
                request.OpertionId = User.userId;
                // Both enums go to the server as their integer value written as text.
                request.OpertionPattern = ((int)opertionPattern).ToString();
                // The time comes from the local clock, in 24-hour format to the second.
                request.OpertionTime = System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                request.OpertionType = ((int)opertionType).ToString();
                request.PosId = User.posId;
                request.BranchId = User.posBranchId;
                // The reply from UploadPosOpertion is not checked, so true only means the request
                // was sent. Exceptions are not caught here and reach the caller.
                client.UploadPosOpertion(request);
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 查询拣货数据是否可编辑
        /// </summary>
        /// <param name="operId">拣货员ID</param>
        public static bool GetIsEditPickInfo(string operId)
        {
            // This reads through the local business layer and never checks the network.
            PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
            return pickInfoBll.GetIsEditPickInfo(operId);
        }

        /// <summary>
        /// 查询拣货数据
        /// </summary>
        /// <param name="operId">拣货员ID</param>
        /// <param name="operDate">拣货日期</param>
        public static List<PickBranchItem> GetPickInfo(string operId, string operDate)
        {
            PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
            return pickInfoBll.GetPickDataList(operId, operDate);
        }


        /// <summary>
        /// 查询拣货数据
        /// </summary>
        /// <param name="operId">拣货员ID</param>
        /// <param name="operDate">拣货日期</param>
        public static List<PickBranchItem> GetPickInfoAuto(string operId, string operDate)
        {
            PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
            return pickInfoBll.GetPickDataListAuto(operId, operDate);
        }

        /// <summary>
        /// This is a local query for delivery ways through PickBranchItemBLL, with no network
        /// check.
        /// </summary>
        public static List<DeliveryWayItem> GetDeliveryWayData()
        {
            PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
            return pickInfoBll.GetDeliveryWayData();
        }

        /// <summary>
        /// 查询单条拣货数据
        /// </summary>
        /// <param name="operId">拣货员ID</param>
        /// <param name="operDate">拣货日期</param>
        public static List<CybeLix.PickEntity> GetPickInfo(string operId, PickTypeEnum pickType, string no, string operDate)
        {
            // When offline this returns null, not an empty list, so callers must test for null.
            if (PriroVex.NetworkSpy.IsWcfServiceAvaliable == "1")
            {
                ItemClient Client = new ItemClient();
                string orderBy = string.Empty;
                // The pick type picks the server's sort column. Any other value leaves Sort empty.
                switch (pickType)
                {
                    case PickTypeEnum.PickByBranch:
                        orderBy = "BranchId";
                        break;
                    case PickTypeEnum.PickByItem:
                        orderBy = "ItemId";
                        break;
                    case PickTypeEnum.PickBySheet:
                        orderBy = "SheetId";
                        break;
                    default:
                        break;
                }
                CybeLix.GetPickRequest request = new GetPickRequest();
                // The branch sent is the storage id, not posBranchId. Name and Barcode are sent
                // blank so they do not filter.
                request.BranchId = User.posStorageId;
                request.OpertId = operId;
                request.No = no;
                request.Sort = orderBy;
                request.Name = "";
                request.OperDate = operDate;
                request.Barcode = "";
                return Client.GetPick(request);
            }
            return null;
        }

        /// <summary>
        /// 提交拣货数据
        /// </summary>
        public static bool SavePickInfo()
        {
            try
            {
                // When offline, the user sees a message and false is returned before any local
                // rows are read.
                if (PriroVex.NetworkSpy.IsWcfServiceAvaliable != "1")
                {
                    MessageHelper.ShowInfo("断网,无法上传拣货数据");
                    return false;
                }
                PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
                List<PickBranchItem> pickInfoList = pickInfoBll.GetUploadDataList(User.userId);
                List<PickEntryEntity> entryList = new List<PickEntryEntity>();
                // Each local row is copied field by field into a service entry. ShelfNo is always
                // sent as 0.
                foreach (PickBranchItem item in pickInfoList)
                {
                    entryList.Add(new PickEntryEntity()
                    {
                        FlowId = item.FlowId,
                        OperDate = item.OperDate,
                        BoxId = item.BoxId,
                        SheetId = item.SheetId,
                        Sequence = item.Sequence,
                        BranchId = item.BranchId,
                        ItemId = item.ItemId,
                        Barcode = item.Barcode,
                        ItemName = item.ItemName,
                        ItemUnitId = item.ItemUnitId,
                        OperId = item.OperId,
                        PsQty = item.PsQty,
                        PickQty = item.PickQty,
                        DiffQty = item.DiffQty,
                        PickTime = item.PickTime,
                        ShelfNo = 0,
                        SaleFlag = item.SaleFlag,
                        PickState = item.PickState
                    });
                }
                string deliveryPickType = string.Empty;
                // The sort key comes from the static PickForm.fPickType. Unmatched values leave it
                // empty.
                switch (PickForm.fPickType)
                {
                    case PickTypeEnum.PickByBranch:
                        deliveryPickType = "BranchId";
                        break;
                    case PickTypeEnum.PickByItem:
                        deliveryPickType = "ItemId";
                        break;
                    case PickTypeEnum.PickBySheet:
                        deliveryPickType = "SheetId";
                        break;
                }

                // IsPicking is 1 for this batch upload, while SavePickSingleInfo sends 0. The
                // entity carries the storage id, while the request below carries posBranchId and
                // the operator name.
                CybeLix.PickEntity pickEntity = new CybeLix.PickEntity()
                {
                    BranchId = User.posStorageId,
                    DeliveryPickType = deliveryPickType,
                    ListPickEntity = entryList,
                    IsPicking = 1
                };
                ItemClient client = new ItemClient();
                if (client.SavePick(new CybeLix.SavePickRequest()
                {
                    SavePickEntity = pickEntity,
                    OperId = User.userId,
                    BranchId = User.posBranchId,
                    OperName = User.userName
                }))
                {
                    // Local rows are marked as uploaded, by FlowId, only after SavePick returns
                    // true. If it returns false, nothing is marked, no message is shown, and the
                    // method falls through to return false, so the same rows are picked up by the
                    // next call.
                    pickInfoBll.UpdateUpLoad(entryList.Select(o => o.FlowId).ToList());
                    MessageHelper.ShowInfo("拣货数据上传成功");
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Any exception, from the local read or from the service call, is shown and
                // logged, and no rows are marked.
                MessageHelper.ShowInfo(ex.Message);
                Share.Log(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 提交拣货数据
        /// </summary>
        /// <param name="entity">拣货条目</param>
        public static void SavePickSingleInfo(PickBranchItem entity)
        {
            // UpdateFlag records whether the server accepted the entry; offline it stays false.
            bool UpdateFlag = false;
            // When offline, the server call is skipped, but the local update below still runs with
            // UpdateFlag false.
            if (PriroVex.NetworkSpy.IsWcfServiceAvaliable == "1")
            {
                List<PickEntryEntity> entryList = new List<PickEntryEntity>();
                entryList.Add(new PickEntryEntity()
                {
                    FlowId = entity.FlowId,
                    OperDate = entity.OperDate,
                    BoxId = entity.BoxId,
                    SheetId = entity.SheetId,
                    Sequence = entity.Sequence,
                    BranchId = entity.BranchId,
                    ItemId = entity.ItemId,
                    Barcode = entity.Barcode,
                    ItemName = entity.ItemName,
                    ItemUnitId = entity.ItemUnitId,
                    OperId = entity.OperId,
                    PsQty = entity.PsQty,
                    PickQty = entity.PickQty,
                    DiffQty = entity.DiffQty,
                    PickTime = entity.PickTime,
                    ShelfNo = 0,
                    SaleFlag = entity.SaleFlag,
                    PickState = entity.PickState
                });
                // The entity has no sort key and IsPicking is 0, which sets it apart from the
                // batch upload.
                CybeLix.PickEntity pickEntity = new CybeLix.PickEntity()
                {
                    BranchId = User.posStorageId,
                    DeliveryPickType = string.Empty,
                    ListPickEntity = entryList,
                    IsPicking = 0
                };
                // A server refusal leaves UpdateFlag false, so the batch upload resends the entry.
                UpdateFlag = SavePickInfo(pickEntity, User.userId);
            }
            // The local update runs in every case, after any server attempt, so the entry is saved
            // locally whether or not the upload worked.
            PickBranchItemBLL pickInfoBll = new PickBranchItemBLL();
            pickInfoBll.UpdateEntry(entity, UpdateFlag);
        }

        /// <summary>
        /// 提交拣货数据
        /// </summary>
        /// <param name="savePickEntity">拣货实体</param>
        /// <param name="operId">拣货人ID</param>
        public static bool SavePickInfo(CybeLix.PickEntity savePickEntity, string operId)
        {
            try
            {
                // When offline, this overload returns false without a message, unlike the batch
                // SavePickInfo. Here the request BranchId is the storage id, and OperName is not
                // set.
                if (PriroVex.NetworkSpy.IsWcfServiceAvaliable == "1")
                {
                    ItemClient client = new ItemClient();
                    return client.SavePick(new CybeLix.SavePickRequest()
                    {
                        BranchId = User.posStorageId,
                        SavePickEntity = savePickEntity,
                        OperId = operId
                    });
                }
            }
            catch (Exception ex)
            {
                MessageHelper.ShowInfo(ex.Message);
                Share.Log(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// 获取本地IP
        /// </summary>
        /// <returns></returns>
        public static string GetLocalIP()
        {
            try
            {
                //是双向网络接口的 IP 地址
                IPHostEntry ipHost = Dns.GetHostEntry(Dns.GetHostName());
                // The first IPv4 address wins and IPv6 entries are skipped. For example, a list
                // holding an IPv6 address and then an IPv4 address returns the IPv4 one.
                for (int i = 0; i < ipHost.AddressList.Length; i++)
                {
                    if (ipHost.AddressList[i].AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ipHost.AddressList[i].ToString();
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                // Lookup failures are passed on to the caller. UploadPosOpertion does not catch
                // them, so they escape from there too.
                throw ex;
            }
        }

        /// <summary>
        /// 提交收货数据
        /// </summary>
        /// <param name="entry">收货条目</param>
        public static bool SaveReceivingInfo(FreshNeedReceiveItem entry)
        {
            try
            {
                if (PriroVex.NetworkSpy.IsWcfServiceAvaliable != "1")
                {
                    // When offline, the user sees a message and false is returned without
                    // contacting the server or changing the entry.
                    MessageHelper.ShowInfo("断网,无法上传拣货数据");
                    return false;
                }
                bool isAddFlag = false;
                CybeLix.PickingClient pickClient = new CybeLix.PickingClient();
                // The entry is sent with UnitFactor fixed at 1 and the operator taken from
                // User.oper.Id. The server replies with its version of the entry.
                CybeLix.FreshNeedReceiveItemEntity resultEntity = pickClient.UploadFreshReceiveList(new CybeLix.SaveFreshReceiveRequest()
                {
                    OperId = User.oper.Id,
                    OperBranchId = User.posStorageId,
                    FreshNeedReceiveItem = new CybeLix.FreshNeedReceiveItemEntity()
                    {
                        FlowId = entry.FlowId,
                        SheetId = entry.SheetId,
                        BranchId = entry.BranchId,
                        ItemId = entry.ItemId,
                        Barcode = entry.Barcode,
                        PurchaseQty = entry.PurchaseQty,
                        ReceivingQty = entry.ReceivingQty,
                        HasReceivingQty = entry.HasReceivingQty,
                        DiffQty = entry.DiffQty,
                        PurchasePrice = entry.PurchasePrice,
                        SubAmt = entry.SubAmt,
                        SupplierId = entry.SupplierId,
                        OperId = entry.OperId,
                        OperName = entry.OperName,
                        SupplierName = entry.SupplierName,
                        TareWeight = entry.TareWeight,
                        PurchaseFactor = entry.PurchaseFactor,
                        UnitFactor = 1
                    }
                });
                // A FlowId of zero or less marks an entry not yet stored. This test must run
                // before FlowId is overwritten with the server's value below.
                if (entry.FlowId <= 0)//新增标识
                {
                    isAddFlag = true;
                }
                // The caller's entry object is changed in place with the server-assigned id,
                // received quantity, factor, difference and sheet number.
                entry.FlowId = resultEntity.FlowId;
                entry.HasReceivingQty = resultEntity.HasReceivingQty;
                entry.PurchaseFactor = resultEntity.PurchaseFactor;
                entry.DiffQty = resultEntity.DiffQty;
                entry.SheetId = resultEntity.SheetId;
                FreshNeedReceiveItemBLL pickInfoBll = new FreshNeedReceiveItemBLL();
                // The local save is told whether the entry was new, using the flag captured before
                // the overwrite.
                pickInfoBll.SaveReceiveEntry(entry, isAddFlag);
            }
            catch (Exception ex)
            {
                // Errors are shown and logged, and the receipt counts as not saved.
                MessageHelper.ShowInfo(ex.Message);
                Share.Log(ex.Message);
                return false;
            }
            // True is reached only after both the server upload and the local save finish without
            // an exception.
            return true;
        }
    }
}
