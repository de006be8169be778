/*
 * Extends PickControl with an auto-weighing mode, switched by Fresh_Auto_Weighing, in which each
 * destination of an item must first be assigned to the signed-in operator before it can be
 * weighed. Distribute asks the picking service for the item's existing tasks, hands the still-open
 * destinations to PickTaskBLL for assignment and records the returned flow ids in
 * DistributeFlowIds. LoadIfDis reloads that list before each navigation step, so the next,
 * previous, first and last lookups visit only assigned destinations. Confirming a destination
 * through OkData then releases its task with RemovePickTask. With the flag off, almost every
 * override defers to the base behaviour.
 */
using CybeLix;
using PelmeRa_BLL;
using PelmeRa_Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    public class PickItemControl : PickControl
    {
        private List<PickBranchItem> DistributePickEntity { get; set; }
        /// <summary>
        /// Flow ids of the selected item's destinations assigned to the current operator for the
        /// selected day. Distribute and LoadIfDis replace the whole list rather than adding to it,
        /// so it only ever describes the item last loaded.
        /// </summary>
        private List<int> DistributeFlowIds = new List<int>();
        /// <summary>
        /// Sets the store labels, and in auto mode starts the function button on the start-picking
        /// label, since nothing is assigned yet.
        /// </summary>
        public PickItemControl()
        {
            SetStoreSelectBtnText("请选择门店/客户");
            SetLastStoreLableData("下一门店/客户");
            if (Fresh_Auto_Weighing == true)
            {
                SetAutoWeighingButtonText(true);
            }
        }
        /// <summary>
        /// In auto mode, picks the first unpicked destination (PickState "0") that is assigned to
        /// this operator. With no selected item the selection is cleared to -1.
        /// </summary>
        protected override void AutoStoreInfo()
        {
            if (Fresh_Auto_Weighing == false)
            {
                base.AutoStoreInfo();
                return;
            }
            if (fSelectItem == null)
            {
                fSelectStore = -1;
                return;
            }
            var StoreInfo = fSelectItem.StoreInfo.Where(s => s.PickState == "0");
            if (StoreInfo == null || StoreInfo.Count() == 0)
            {
                fSelectStore = GetFirstItem();
            }
            // Scans in StoreInfo order, so among several assigned unpicked destinations the lowest
            // index wins.
            foreach (var item in StoreInfo)
            {
                if (DistributeFlowIds.Contains((int)item.FlowId))
                {
                    var itemIndex = fSelectItem.StoreInfo.IndexOf(item);
                    // The first assigned unpicked destination is selected; LoadMainData runs only
                    // when the selection actually moves, as in PickControl.AutoStoreInfo.
                    if (fSelectStore != itemIndex)
                    {
                        fSelectStore = itemIndex;
                        LoadMainData();
                    }
                    return;
                }
            }
            // Reached when no unpicked destination is assigned to this user. GetFirstItem returns the first assigned index, or -1 if none is
            // assigned.
            fSelectStore = GetFirstItem();
        }

        /// <summary>
        /// In auto mode, refuses to load while the service is unreachable and sorts the loaded rows
        /// by ItemId, then FlowId, so each item's destinations are grouped in flow order.
        /// </summary>
        protected override void InitPickData()
        {
            string selectTime = SelectTime.ToString("yyyy-MM-dd");
            if (Fresh_Auto_Weighing == true)
            {
                if (PriroVex.NetworkSpy.IsWcfServiceAvaliable != "1")
                {
                    MessageHelper.ShowWarning("请检查网络");
                    return;
                }
                base.InitPickData();
                PickEntity = PickEntity.OrderBy(s => s.ItemId).ThenBy(s => s.FlowId).ToList();
                return;
            }
            base.InitPickData();
        }

        /// <summary>
        /// In auto mode the button has two roles: before assignment it runs Distribute and selects
        /// an assigned destination, and once the item is assigned it weighs.
        /// </summary>
        protected override void ClickTakeWeighEvent()
        {
            if (Fresh_Auto_Weighing == false)
            {
                ClickTakeWeigh();
                return;
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            if (IsHaveDistribute() == true)
            {
                SetAutoWeighingButtonText(false);
                ClickTakeWeigh();
            }
            else
            {
                Distribute();
                AutoStoreInfo();
                // The label changes to weigh only if Distribute assigned at least one destination;
                // otherwise it stays on start picking so the operator can try again.
                if (DistributeFlowIds.Count > 0)
                {
                    SetAutoWeighingButtonText(false);
                }
            }
        }
        /// <summary>
        /// Copies the selected item and destination into the main panel, including the next
        /// destination's figures, then refreshes the store list and title. With no destination
        /// selected (-1), the panel and store counters are reset to zero.
        /// </summary>
        protected override void LoadMainData()
        {
            if (fSelectItem == null)
            {
                return;
            }
            pickMainControl.ValuationFlag = fSelectItem.PicEntity.ValuationFlag;
            pickMainControl.FreshFlag = fSelectItem.PicEntity.FreshFlag;
            pickMainControl.Weight = 0;
            pickMainControl.CurrentItemName = fSelectItem.PicEntity.ItemName;
            pickMainControl.FreshFlag = fSelectItem.PicEntity.FreshFlag;
            pickMainControl.Weight = 0;
            pickMainControl.CurrentItemName = fSelectItem.PicEntity.ItemName;
            if (fSelectStore >= 0)
            {
                StoreEntity currentStoreEntity = fSelectItem.StoreInfo[fSelectStore];
                pickMainControl.CurrentMemo = currentStoreEntity.Memo;
                pickMainControl.CurrentStore = string.Format("[{0}]{1}", currentStoreEntity.BranchId, currentStoreEntity.BranchName);
                pickMainControl.ToBePickWeight = (float)currentStoreEntity.PsQty;
                // Pieces are the planned quantity divided by DeliveryFactor, for example PsQty 12
                // with factor 4 gives 3; they are shown only when the factor is above 1.
                var toBePickPieces = (float)currentStoreEntity.PsQty / fSelectItem.PicEntity.DeliveryFactor;
                if (fSelectItem.PicEntity.DeliveryFactor > 1)
                {
                    pickMainControl.ToBePickPieces = toBePickPieces;
                }
                pickMainControl.PickingWeight = (float)currentStoreEntity.PickQty;
                pickMainControl.DiffWeight = (float)currentStoreEntity.DiffQty;
                int nextStoreIndex = GetNextStoreEntity();
                if (nextStoreIndex == -1)
                {
                    pickMainControl.LastStore = "最后一个门店/客户";
                    pickMainControl.LastToBePick = 0;
                }
                else
                {
                    var nextStoreEntity = fSelectItem.StoreInfo[nextStoreIndex];
                    pickMainControl.LastStore = string.Format("[{0}]{1}", nextStoreEntity.BranchId, nextStoreEntity.BranchName);
                    // The next destination's figure is what is still open (PsQty 10, PickQty 4
                    // gives 6), while its piece count below uses the full PsQty.
                    pickMainControl.LastToBePick = (float)(nextStoreEntity.PsQty - nextStoreEntity.PickQty);
                    var lastToBePickPieces = (float)nextStoreEntity.PsQty / fSelectItem.PicEntity.DeliveryFactor;
                    if (fSelectItem.PicEntity.DeliveryFactor > 1)
                    {
                        pickMainControl.LastToBePickPieces = lastToBePickPieces;
                    }

                }
                // States "1" and "2" both count as picked for the panel.
                pickMainControl.IsPick = currentStoreEntity.PickState == "1" || currentStoreEntity.PickState == "2" ? true : false;
                pickMainControl.SetImage(currentStoreEntity.PickState);

                LoadStoreInfoData();
                this.Invalidate();
            }
            else
            {
                pickMainControl.CurrentMemo = "";
                pickMainControl.CurrentStore = "";
                pickMainControl.ToBePickWeight = 0;
                pickMainControl.ToBePickPieces = 0;
                pickMainControl.PickingWeight = 0;
                pickMainControl.DiffWeight = 0;
                pickMainControl.LastStore = "最后一个门店/客户";
                pickMainControl.LastToBePick = 0;
                pickMainControl.LastToBePickPieces = 0;
                pickMainControl.IsPick = false;
                pickMainControl.SetImage("0");

                titleInfoControl.StoreNum = 0;
                titleInfoControl.StorePicked = 0;
                titleInfoControl.StoreToBepicked = 0;
            }
            // Weight is shown only for items with ValuationFlag "1" that are also fresh; every
            // other combination hides it.
            if (fSelectItem.PicEntity.ValuationFlag != "1" || fSelectItem.PicEntity.FreshFlag == false)
            {
                pickMainControl.HideWeight();
            }
            else
            {
                pickMainControl.ShowWeight();
            }
            InitItemTitleData(fSelectItem);
        }
        /// <summary>
        /// Starts from the base class's next index and moves forward to the first assigned
        /// destination, or returns -1 if none follows.
        /// </summary>
        protected override int GetNextIndex()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.GetNextIndex();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            for (int i = base.GetNextIndex(); i < fSelectItem.StoreInfo.Count; i++)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// True when no assigned destination lies at or after the base class's next index, which
        /// makes the current one the last for this operator.
        /// </summary>
        protected override bool GetLastOneItem()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.GetLastOneItem();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            for (int i = base.GetNextIndex(); i < fSelectItem.StoreInfo.Count; i++)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Mirror of GetNextIndex: walks backward from the base class's previous index to the
        /// nearest assigned destination, or returns -1.
        /// </summary>
        protected override int GetPreIndex()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.GetPreIndex();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            for (int i = base.GetPreIndex(); i >= 0; i--)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// True when no assigned destination lies at or before the base class's previous index.
        /// </summary>
        protected override bool IsFirstItem()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.IsFirstItem();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            for (int i = base.GetPreIndex(); i >= 0; i--)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Lowest index whose flow is assigned to this operator, or -1 when nothing is assigned.
        /// </summary>
        protected override int GetFirstItem()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.GetFirstItem();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            var skipFirst = base.GetPreIndex();
            for (int i = 0; i < fSelectItem.StoreInfo.Count; i++)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return i;
                }
            }
            return -1;

        }
        /// <summary>
        /// Highest index whose flow is assigned to this operator, or -1 when nothing is assigned.
        /// </summary>
        protected override int GetLastItem()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return base.GetLastItem();
            }
            LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
            var skipFirst = base.GetPreIndex();
            for (int i = fSelectItem.StoreInfo.Count - 1; i >= 0; i--)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    return i;
                }
            }
            return -1;

        }
        /// <summary>
        /// Outside auto mode every confirmation passes. In auto mode the item must be assigned and
        /// the service reachable, because OkData goes on to release the task on the server.
        /// </summary>
        protected override bool OkVerify()
        {
            if (Fresh_Auto_Weighing == false)
            {
                return true;
            }
            if (IsHaveDistribute() == false)
            {
                MessageHelper.ShowInfo("请点击开始拣货");
                return false;
            }
            if (PriroVex.NetworkSpy.IsWcfServiceAvaliable != "1")
            {
                MessageHelper.ShowWarning("请检查网络");
                return false;
            }
            return true;
        }
        protected override void OkData(string pickState = "1")
        {
            // A refused confirmation releases nothing.
            if (!OkVerify()) return;
            // base.OkData may move fSelectItem and fSelectStore on, so the destination being
            // confirmed is taken first; its server task is the one released.
            PickItemData confirmedItem = fSelectItem;
            StoreEntity confirmed = fSelectItem.StoreInfo[fSelectStore];
            base.OkData(pickState);
            if (Fresh_Auto_Weighing == true)
            {
                RemovePickTask(confirmedItem, confirmed);
            }
        }
        /// <summary>
        /// Counts as assigned when the item is already being picked (state "1") by this operator,
        /// or when Distribute set its IsHaveDistribute flag.
        /// </summary>
        protected bool IsHaveDistribute()
        {
            bool isHaveDistribute;
            if (fSelectItem.PicEntity.OperId == User.oper.Id && fSelectItem.PicEntity.PickState == "1")
            {
                return true;
            }
            isHaveDistribute = fSelectItem.PicEntity.IsHaveDistribute;

            if (isHaveDistribute)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Index of the destination after the current one, for the panel's next-store display; -1
        /// when the current one is last. In auto mode it skips unassigned ones, for example current
        /// 2 of 5 with only index 4 assigned gives 4.
        /// </summary>
        private int GetNextStoreEntity()
        {
            int nextStoreIndex = -1;
            if (fSelectStore == fSelectItem.StoreInfo.Count - 1)
            {
                return nextStoreIndex;
            }
            if (Fresh_Auto_Weighing == false)
            {
                nextStoreIndex = fSelectStore + 1;
            }
            else
            {
                nextStoreIndex = GetNextStoreIndex(fSelectStore + 1);
            }
            return nextStoreIndex;

        }

        /// <summary>
        /// Relies on DistributeFlowIds as last loaded; callers in this class reload it before
        /// navigating, but this method does not.
        /// </summary>
        private int GetNextStoreIndex(int index)
        {
            int nextStoreIndex = -1;
            for (int i = index; i < fSelectItem.StoreInfo.Count; i++)
            {
                if (DistributeFlowIds.Contains((int)fSelectItem.StoreInfo[i].FlowId))
                {
                    nextStoreIndex = i;
                    break;
                }
            }
            return nextStoreIndex;
        }


        /// <summary>
        /// Requests a share of the selected item's destinations for this operator on the selected
        /// day, then flags the assigned rows so IsHaveDistribute and the button label reflect the
        /// result.
        /// </summary>
        private void Distribute()
        {
            string itemId = fSelectItem.PicEntity.ItemId;
            string barcode = fSelectItem.PicEntity.Barcode;
            if (PriroVex.NetworkSpy.IsWcfServiceAvaliable != "1")
            {
                MessageHelper.ShowWarning("请检查网络");
                return;
            }
            var date = SelectTime.ToString("yyyy-MM-dd");
            PickingClient client = new PickingClient();
            var taskClient = new PickTaskRequest()
            {
                ItemId = itemId,
                Barcode = barcode,
                SheetDate = date
            };
            // Service tasks are copied into the local PickTask model because
            // PickTaskBLL.Distribute takes that type together with the candidate list.
            var tasks = client.GetPickTask(taskClient);
            List<PelmeRa_Model.PickTask> taskModels = new List<PelmeRa_Model.PickTask>();
            foreach (var task in tasks)
            {
                var taskModel = new PelmeRa_Model.PickTask()
                {
                    Id = task.Id,
                    LoginUserId = task.LoginUserId,
                    No = task.No,
                    PickFlowId = task.PickFlowId,
                    SheetId = task.SheetId,
                    Barcode = task.Barcode,
                    PickState = task.PickState
                };
                taskModels.Add(taskModel);
            }
            // Left join of the loaded rows with the tasks on flow id: a destination is a candidate
            // when it belongs to this item and barcode and either has no task yet or has one still
            // in state "0".
            var pickBranchItems = (from p in PickEntity
                                   join n in taskModels on p.FlowId equals n.PickFlowId into m
                                   from s in m.DefaultIfEmpty()
                                   select new
                                   {
                                       flow = p,
                                       value = s
                                   }).Where(t => t.flow.ItemId == itemId && t.flow.Barcode == barcode && (t.value == null || t.value.PickState == "0"))
                                    .Select(t => (new PelmeRa_Model.PickItemWithBranch(t.flow.FlowId, t.flow.BranchId, t.flow.ItemId, t.flow.Barcode, t.flow.SheetId))).ToList();
            // The returned flow ids replace the previous list outright.
            DistributeFlowIds = new PickTaskBLL().Distribute(User.oper.Id, date, pickBranchItems, taskModels);
            for (int i = 0; i < PickEntity.Count; i++)
            {
                if (DistributeFlowIds.Contains((int)PickEntity[i].FlowId))
                {
                    PickEntity[i].IsHaveDistribute = true;
                }
            }
            // The item is marked only when something was assigned; an empty result leaves its
            // earlier flag unchanged and just informs the operator.
            if (DistributeFlowIds.Count > 0)
            {
                fSelectItem.PicEntity.IsHaveDistribute = true;
            }
            if (DistributeFlowIds.Count == 0)
            {
                MessageHelper.ShowInfo("没有可分配的门店");
            }
        }
        /// <summary>
        /// In auto mode, sets the button for the new item and selects an assigned destination
        /// before the base handling runs.
        /// </summary>
        protected override void SelectItemEvent()
        {
            if (Fresh_Auto_Weighing == true)
            {
                if (IsHaveDistribute() == false)
                {
                    SetAutoWeighingButtonText(true);
                }
                else
                {
                    SetAutoWeighingButtonText(false);
                }
                LoadIfDis(fSelectItem.PicEntity.ItemId, fSelectItem.PicEntity.Barcode);
                AutoStoreInfo();
            }
            base.SelectItemEvent();
        }
        /// <summary>
        /// Reloads from PickTaskBLL the flow ids this operator holds for the item, barcode and
        /// date. Each navigation override calls it first so that changes made elsewhere are seen.
        /// </summary>
        protected void LoadIfDis(string itemId, string barcode)
        {
            var date = SelectTime.ToString("yyyy-MM-dd");
            DistributeFlowIds = new PickTaskBLL().GetPickFlowIds(itemId, barcode, User.oper.Id, date);
        }

        /// <summary>
        /// True shows the start-picking label used before assignment; false shows the weighing
        /// label.
        /// </summary>
        private void SetAutoWeighingButtonText(bool isAutoWeight)
        {
            var btnText = isAutoWeight == true ? "开始拣货" : "称重";
            funBtnControl.SetButtonText(btnText);
        }
        /// <summary>
        /// Tells PickTaskBLL, keyed by operator, item id, flow id as text and date, that this
        /// destination's task is finished.
        /// </summary>
        private void RemovePickTask(PickItemData itemData, StoreEntity store)
        {
            var item = itemData.PicEntity.ItemId;
            var flowId = store.FlowId.ToString();
            var sheetDate = SelectTime.ToString("yyyy-MM-dd");
            new PickTaskBLL().UpdatePiackState(User.oper.Id, item, flowId, sheetDate);
        }
        /// <summary>
        /// Reloads the auto-mode rows for this operator and date and rebuilds the item list at the
        /// current SelectIndex.
        /// </summary>
        protected virtual void RefreshItemList()
        {
            PickEntity = new PickBranchItemBLL().GetPickDataListAuto(User.oper.Id, SelectTime.ToString("yyyy-MM-dd"));
            InitItemListData(PickEntity, SelectIndex);
        }
    }
}
