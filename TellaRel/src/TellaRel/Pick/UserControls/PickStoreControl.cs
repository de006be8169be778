/*
 * Drives a WinForms screen for picking goods store by store, on top of the PickControl base.
 * InitData loads the pick rows and chooses the starting list. In auto-weighing mode it keeps one
 * row per item and barcode, plus one same-branch row from another sheet. Otherwise it narrows the
 * rows to a first branch. SelectStore, SelectItemCls and FindData narrow PickEntity by branch,
 * item category and code search, then pass the result to InitItemListData. LoadMainData and
 * InitItemTitleData fill the main panel for the current item and store. The shared filter state is
 * SelectBranch and BufferList.SelectCls, and LoadBranchData clears the category whenever the
 * branch is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Utils;
using TellaRel.App_Code;
using System.Drawing;
using TellaRel.Pick.PickFormEx;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 按门店分货控件
    /// </summary>
    public class PickStoreControl:PickControl
    {
        /// <summary>
        /// 按分店拣货（新需求）
        /// </summary>
        protected BranchCls SelectBranch { get; set; }
        /// <summary>
        /// 构造函数
        /// </summary>
        public PickStoreControl()
        {
            // Button and label texts are set after InitializeComponent has laid out the inherited
            // child controls.
            InitializeComponent();
            SetStoreSelectBtnText("请选择门店/客户");
            SetLastStoreLableData("下一个商品");
        }
        /// <summary>
        /// 初始化页面数据
        /// </summary>
        public override void InitData()
        {
            pickMainControl.InitData();
            InitPickData();
            Waylist = ServiceOpertion.GetDeliveryWayData();
            List<PickBranchItem> listdata = null;
            // PickEntity is tested only after InitPickData has run, so it reflects whatever that
            // call loaded.
            if (PickEntity != null&&PickEntity.Count>0)
            {
                //新分拣流程
                if (Fresh_Auto_Weighing)
                {
                    listdata = new List<PickBranchItem>();
                    // Keeps the first row for each (ItemId, Barcode) pair.
                    List<PickBranchItem> firstList = PickEntity.GroupBy(s=>new {s.ItemId,s.Barcode }).Select(s => s.First()).ToList();
                    foreach (PickBranchItem item in firstList)
                    {
                        // Adds at most one more row per pair: the first row with the same branch
                        // but a different SheetId. Example: rows S1/B1, S2/B1 and S3/B2 keep S1 as
                        // first, add S2 and drop S3.
                        PickBranchItem selectItem = PickEntity.FirstOrDefault(s => s.ItemId == item.ItemId && s.Barcode == item.Barcode && s.BranchId == item.BranchId && s.SheetId != item.SheetId);
                        if (selectItem!=null)
                        {
                            listdata.Add(selectItem);
                        }
                    }
                    listdata.AddRange(firstList);
                    // Orders the merged list by ItemId and then FlowId, so the extra row sits next
                    // to its first row.
                    listdata = listdata.OrderBy(s=>s.ItemId).ThenBy(s=>s.FlowId).ToList();
                }
                else
                {
                    
                        // First() cannot throw here because Count > 0 was checked. The group key
                        // includes SaleFlag, so one branch with two SaleFlag values gives two
                        // candidates, and the first in source order wins.
                        SelectBranch = PickEntity.GroupBy(s => new { s.BranchId, s.BranchName, s.SaleFlag })
                                .Select(o => new BranchCls()
                                {
                                    RowId = 0,
                                    BranchId = o.Key.BranchId,
                                    BranchName = o.Key.BranchName,
                                    SaleFlag = o.Key.SaleFlag,
                                }).First();

                        // Rows must match both BranchId and SaleFlag of the chosen branch.
                        listdata = PickEntity.Where(s => s.BranchId == SelectBranch.BranchId && s.SaleFlag == SelectBranch.SaleFlag).ToList();
                        // In auto-weighing mode SelectBranch is left as it was and the title is
                        // not refreshed.
                        LoadBranchData();
                   }
                InitItemListData(listdata, 0);
            }
            else
            {
                // With no data, the branch filter is cleared so later searches are not limited to
                // a stale branch.
                SelectBranch = null;
                LoadBranchData();
                InitItemListData(new List<PickBranchItem>(), 0);
            }
        }
        /// <summary>
        /// 重写加载主界面数据
        /// </summary>
        protected override void LoadMainData()
        {

            // fSelectItem and fSelectStore come from the base class, and fSelectStore indexes into
            // the item's StoreInfo list.
            StoreEntity selectStoreInfo = fSelectItem.StoreInfo[fSelectStore];//当前分拣信息
            pickMainControl.ValuationFlag = fSelectItem.PicEntity.ValuationFlag;
            pickMainControl.CurrentStore = string.Format("[{0}]{1}", selectStoreInfo.BranchId, selectStoreInfo.BranchName);
            pickMainControl.SheetCurrentStroe = selectStoreInfo.SheetId;
            pickMainControl.Weight = 0;

            pickMainControl.CurrentItemName = fSelectItem.PicEntity.ItemName;
            pickMainControl.CurrentMemo = selectStoreInfo.Memo;
            pickMainControl.ToBePickWeight = (float)selectStoreInfo.PsQty;

            // Example: PsQty 12 with DeliveryFactor 6 gives 2 pieces. The float cast keeps the
            // fraction, and the value is only assigned when the factor is above 1.
            float pieces = (float)selectStoreInfo.PsQty / fSelectItem.PicEntity.DeliveryFactor;
            
                //判断该商品是重量商品还是数量商品，如果是数量商品则不显示重量拣货数量
                if (fSelectItem.PicEntity.DeliveryFactor > 1)
                {
                    pickMainControl.ToBePickPieces = pieces;
                }
                 
            pickMainControl.PickingWeight = (float)selectStoreInfo.PickQty;
            pickMainControl.DiffWeight = (float)selectStoreInfo.DiffQty;
            //如果该商品是计价类商品（0：称重类商品 1：计价类商品）
            if (fSelectItem.PicEntity.ValuationFlag!="1")
            {
                pickMainControl.HideWeight();
            }
            else
            {
                pickMainControl.ShowWeight();
            }
            // The next item in the list supplies the "next" preview.
            var item = pickItemListControls.GetNextItemData();
            if (item != null)
            {
                pickMainControl.LastStore = item.PicEntity.ItemName;
                // Shows what is left on the next item, e.g. PsQty 10 minus PickQty 4 gives 6. Its
                // piece count below uses the full PsQty instead.
                pickMainControl.LastToBePick = (float)(item.PicEntity.PsQty - item.PicEntity.PickQty);
                pieces = (float)item.PicEntity.PsQty / item.PicEntity.DeliveryFactor;
                //判断该商品是重量商品还是数量商品，如果是数量商品则不显示重量拣货数量
                if (item.PicEntity.DeliveryFactor > 1)
                {
                    pickMainControl.LastToBePickPieces = pieces;
                }
                 
            }
            else
            {
                pickMainControl.LastStore = "最后一个商品";
                pickMainControl.LastToBePick = 0;
            }
            // PickState "1" and "2" both count as picked for the flag and the image.
            pickMainControl.IsPick = selectStoreInfo.PickState == "1" || selectStoreInfo.PickState == "2";
            pickMainControl.SetImage(selectStoreInfo.PickState);
            InitItemTitleData(fSelectItem);
            this.Invalidate();
        }
        /// <summary>
        /// 初始化title数据
        /// </summary>
        /// <param name="selectItem"></param>
        protected override void InitItemTitleData(PickItemData selectItem)
        {
            // Gathers the rows that share the selected item's FlowId across all stores, so the
            // title totals cover the whole flow.
            var picEntitys = PickEntity.Where(s => s.FlowId == selectItem.PicEntity.FlowId).ToList();
            PickItemData data = base.ConvertData(picEntitys).First();
            double totalCount = picEntitys.Sum(s => s.PsQty);
            // This sums PickQty, so residueNum is ordered minus picked, e.g. 50 - 20 = 30.
            double unPickCountTotal = picEntitys.Sum(s => s.PickQty);
            double residueNum = totalCount - unPickCountTotal;
            // Counts every store entry, whatever its state.
            int unPickStore = data.StoreInfo.Select(s => s.PickState).Count();
            // Stores in state "1" or "2" go in the first count, and all others in the second, so
            // the two always add up to the total above.
            int toBePickStoreCount = data.StoreInfo.Where(s => (new string[] { "1", "2" }).Contains(s.PickState)).Count();
            int pickStoreCount =  data.StoreInfo.Where(s => !((new string[] { "1", "2"}).Contains(s.PickState))).Count();
            pickMainControl.InitTitleData(totalCount, unPickCountTotal, residueNum, unPickStore, toBePickStoreCount, pickStoreCount);
        }
        #region 数据转换
        /// <summary>
        /// 将预处理后的数据转换为list<PickItemData>类型的数据
        /// </summary>
        /// <param name="listdata"></param>
        /// <returns></returns>
        protected override List<PickItemData> ConvertData(List<PickBranchItem> listdata)
        {
            Dictionary<string, PickItemData> dictData = new Dictionary<string, PickItemData>();
            if (listdata == null || listdata.Count == 0)
            {
                return new List<PickItemData>();
            }
            foreach (PickBranchItem data in listdata)
            {
                // Rows with the same barcode and sheet share one PickItemData. The first such row
                // becomes PicEntity, and every row adds its own StoreInfo entry.
                string barcodeSheed = data.Barcode + "#" + data.SheetId;
                if (!dictData.ContainsKey(barcodeSheed))
                {
                    PickItemData itemData = new PickItemData();
                    itemData.PicEntity = data;
                    itemData.StoreInfo = new List<StoreEntity>();
                    itemData.StoreInfo.Add(Utils.PickUtils.ConvertStoreInfo(data));
                    dictData.Add(barcodeSheed, itemData);
                }
                else
                {
                    dictData[barcodeSheed].StoreInfo.Add(Utils.PickUtils.ConvertStoreInfo(data));
                }
            }
            return dictData.Values.ToList();
        }
        #endregion

        protected override void SelectStore()
        {
            int index = 1;
            // Builds one entry per branch, code and SaleFlag, each tagged with a status string
            // computed from that group's rows.
            List<BranchCls> listdata = PickEntity.GroupBy(s => new { s.BranchId, s.BranchName, s.BranchCode, s.SaleFlag })
                                       .Select(o => new BranchCls()
                                       {
                                           BranchId = o.Key.BranchId,
                                           BranchName = o.Key.BranchName,
                                           BranchCode = o.Key.BranchCode,
                                           SaleFlag = o.Key.SaleFlag,
                                           PickStatus = GetPickStatus(o)//当前分店的分货状态
                                       }).ToList();
            //按分货状态排序：未拣、部分拣、已拣
            listdata =(from s in listdata orderby GetPickStatus(s.PickStatus) select s).ToList();
            // OrderBy is stable, so branches with equal status keep their grouping order. RowId is
            // then numbered from 1 in the sorted order.
            listdata.ForEach(s =>
            {
                s.RowId = index++;
            });

            PickSelectBranchForm pickStoreForm = new PickSelectBranchForm(pickType, listdata);
            // Only a confirmed dialog changes the branch. LoadBranchData clears the category
            // before ItemClsFilter re-filters.
            if (pickStoreForm.ShowDialog() == DialogResult.OK)
            {
                this.SelectBranch = pickStoreForm.SelectBranch;
                LoadBranchData();
                ItemClsFilter();
            }
        }
        /// <summary>
        /// 已拣、部分拣、未拣
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        protected int GetPickStatus(string status)
        {
            // Any other text, including "已拣", null or an unknown value, maps to 2 and sorts last.
            if (status == "未拣")
                return 0;
            else if (status == "部分拣")
                return 1;
            else
                return 2;
        }
        //商品类别过滤
        protected override void SelectItemCls()
        {
            // The dialog is not shown at all when there are no rows.
            if (PickEntity == null || PickEntity.Count == 0)
            {
                MessageHelper.ShowInfo("当天无数据");
                return;
            }
            List<ItemCls> listdata = new List<ItemCls>();
            //根据当前分店进行过滤
            if (this.SelectBranch!=null)
            {
                // With a branch chosen, only categories that occur in that branch and SaleFlag are
                // offered.
                listdata = PickEntity.Where(k => 
                    k.BranchId == this.SelectBranch.BranchId && 
                    k.SaleFlag==this.SelectBranch.SaleFlag   //总部与非总部区分
                    )
                    .GroupBy(s => new { s.ItemClsId, s.ItemClsName })
                    .Select(o => new ItemCls()
                    {
                        Id = o.Key.ItemClsId,
                        ItemClsName = o.Key.ItemClsName
                    }).ToList();
            }
            else
            {
                listdata = PickEntity.GroupBy(s => new { s.ItemClsId, s.ItemClsName })
                    .Select(o => new ItemCls()
                    {
                        Id = o.Key.ItemClsId,
                        ItemClsName = o.Key.ItemClsName
                    })
                    .ToList();
            }
            SelectItemCls selectItemClsForm = new SelectItemCls(listdata);

            // After confirmation the title is refreshed from BufferList.SelectCls, and the list is
            // re-filtered.
            if (selectItemClsForm.ShowDialog() == DialogResult.OK)
            {
                this.titleInfoControl.SetItemType(BufferList.SelectCls);
                ItemClsFilter();
            }
        }
        /// <summary>
        /// 分拣方式变更
        /// </summary>
        protected override void PickTypeChange()
        {
            // Changing the picking mode reruns the full search and filter chain.
            FindData();
        }
        /// <summary>
        /// 分货状态
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        protected string GetPickStatus(IGrouping<object, PickBranchItem> o)
        {
            // PickState "1" and "2" (out of stock) both count as done, as in the main view.
            var count = o.Count();
            var weightCount = o.Sum(s => s.PickState == "1" || s.PickState == "2" ? 1 : 0);
            // An empty group cannot occur from GroupBy, so count is at least 1 and all picked
            // means every row is done.
            if (count == weightCount)
            {
                return "已拣";
            }
            else if (weightCount>0&&weightCount<count)
            {
                return "部分拣";
            }
            else
            {
                return "未拣";
            }
        }
        /// <summary>
        ///先搜索，再根据当前分拣方式过滤
        /// </summary>
        protected override void FindData()
        {
            // Each search starts again from InitPickData, so filters never stack on a previous
            // result.
            InitPickData();

            List<PickBranchItem> listData = this.PickEntity;

            //按商品编码搜索
            if (!string.IsNullOrEmpty( this.FindStr))
            {
                // The item code match is a case-insensitive substring test.
                listData = PickUtils.GetFindListData<PickBranchItem>(listData, s => s.ItemCode.ToLower().Contains(this.FindStr.ToLower()));
            }
            //根据当前商品类别进行搜索
            if (!string.IsNullOrEmpty( BufferList.SelectCls.Id))
            {
                // An empty category Id, as set by LoadBranchData, means no category filter.
                listData = PickUtils.GetFindListData<PickBranchItem>(listData, s => s.ItemClsId == BufferList.SelectCls.Id);//当前分类
            }
            //根据当前分店进行过滤
            if (this.SelectBranch != null)
            {
                listData = PickUtils.GetFindListData<PickBranchItem>(listData, s => s.BranchId == this.SelectBranch.BranchId
                    && s.SaleFlag==SelectBranch.SaleFlag).ToList();
            }
            else
            {
                // With no branch chosen, each item and barcode appears once, using its first row
                // across branches.
                listData = listData.GroupBy(s => new { s.ItemId, s.Barcode })
                    .Select(s => s.First()).ToList();
            }
            // Passes the current SelectIndex so the list keeps its position.
            InitItemListData(listData, this.SelectIndex);
        }

        /// <summary>
        /// Designer layout that turns on the store select button and resizes the inherited child
        /// controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // titleInfoControl
            // 
            this.titleInfoControl.IsShowStoreSelectBtn = true;
            this.titleInfoControl.Size = new System.Drawing.Size(1034, 77);
            this.pickMainControl.Size = new System.Drawing.Size(583, 546);
            this.funBtnControl.Location = new System.Drawing.Point(807, 0);
            this.funBtnControl.Size = new System.Drawing.Size(227, 546);
            this.funBottomBtnControl.Location = new System.Drawing.Point(0, 623);
            this.funBottomBtnControl.Size = new System.Drawing.Size(1034, 92);
            // 
            // PickStoreControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.Name = "PickStoreControl";
            this.Size = new System.Drawing.Size(1034, 715);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 加载分店过滤数据
        /// </summary>
        private void LoadBranchData()
        {
            // A fresh ItemCls clears the category filter, so any branch change also drops the
            // chosen category.
            BufferList.SelectCls = new ItemCls();
            titleInfoControl.SetItemType(BufferList.SelectCls);
            titleInfoControl.SetBranchData(SelectBranch);
        }
    }
}
