/*
 * Picking view that works sheet by sheet on top of PickStoreControl, turning PickEntity rows into
 * the item list. InitData picks a starting set of rows. The selection handlers change SelectBranch
 * or BufferList.SelectCls, then call FindData, which reloads the rows and applies each active
 * filter. LoadSheetData refreshes the title whenever the sheet changes and also clears the class
 * filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TellaRel.Pick.PickFormEx;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Utils;

namespace TellaRel.Pick.UserControls
{
    public class PickSheetControl : PickStoreControl
    {
        public PickSheetControl()
        {
            SetStoreSelectBtnText("选择单号");
            SetLastStoreLableData("下一个商品");
        }

        #region init
        public override void InitData()
        {
            pickMainControl.InitData();
            //加载数据
            InitPickData();
            Waylist = ServiceOpertion.GetDeliveryWayData();
            if (PickEntity != null && PickEntity.Count > 0)
            {
                List<PickBranchItem> obss = null;
                // With auto weighing on, no sheet is chosen: rows are cut to the first per ItemId
                // and Barcode pair, then ordered by ItemId and FlowId. Otherwise the first
                // distinct branch and sheet becomes SelectBranch, and only its rows are listed.
                // Both paths start at index 0.
                if (this.Fresh_Auto_Weighing)
                {
                    obss = PickEntity.GroupBy(s => new { id = s.ItemId, code = s.Barcode }).Select(s => s.First()).ToList();
                    obss = obss.OrderBy(s => s.ItemId).ThenBy(s => s.FlowId).ToList();
                }
                else
                {
                    SelectBranch = PickEntity.Select(s => new { s.BranchId, s.BranchName, s.SheetId }).GroupBy(s => new { s.BranchId, s.BranchName, s.SheetId }).Select(o => new BranchCls { RowId = 0, BranchId = o.Key.BranchId, BranchName = o.Key.BranchName, SheetId = o.Key.SheetId }).First();
                    obss = PickEntity.Where(s => s.SheetId == SelectBranch.SheetId).ToList();
                    LoadSheetData();
                }
                InitItemListData(obss, 0);
            }
            else
            {
                // With no rows, the sheet choice is cleared, and the title and list are reset to
                // empty.
                SelectBranch = null;
                LoadSheetData();
                InitItemListData(new List<PickBranchItem>(), 0);
            }
        }
        #endregion

        #region 选择门店
        /// <summary>
        /// 选择门店
        /// </summary>
        protected override void SelectStore()
        {
            int i = 1;
            // One entry is made per branch, sheet and branch code, with a status taken from that
            // group's rows. The list is sorted by status before RowId is numbered from 1, so the
            // numbers follow the sorted order.
            var bcs = PickEntity.GroupBy(s => new { s.BranchId, s.BranchName, s.SheetId, s.BranchCode }).Select(o => new BranchCls {
                BranchId = o.Key.BranchId,
                BranchName = o.Key.BranchName,
                SheetId = o.Key.SheetId,
                BranchCode = o.Key.BranchCode,
                PickStatus = GetPickStatus(o)
            }).ToList();
            bcs = bcs.OrderBy(s => GetPickStatus(s.PickStatus)).ToList();
            bcs.ForEach(s => s.RowId = i++);
            PickSelectBranchForm psb = new PickSelectBranchForm(pickType, bcs);
            if (psb.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SelectBranch = psb.SelectBranch;
                // LoadSheetData replaces the class filter before ItemClsFilter refreshes, so a
                // class chosen under the previous sheet is not carried over.
                LoadSheetData();
                ItemClsFilter();
            }
        }
        #endregion

        #region 选择小类
        /// <summary>
        /// 选择小类
        /// </summary>
        protected override void SelectItemCls()
        {
            // Without rows there is nothing to choose, so a notice is shown and no dialog opens.
            if (PickEntity == null || PickEntity.Count == 0)
            {
                MessageHelper.ShowInfo("当天无数据");
                return;
            }
            List<ItemCls> its = new List<ItemCls>();
            // Classes come from all rows when no sheet is chosen, otherwise only from the chosen
            // sheet, with each Id and name pair listed once.
            if (SelectBranch == null)
            {
                its = PickEntity.Select(s => new { s.ItemClsId, s.ItemClsName })
                    .GroupBy(s => new { s.ItemClsId, s.ItemClsName })
                    .Select(o => new ItemCls { Id = o.Key.ItemClsId, ItemClsName = o.Key.ItemClsName })
                    .ToList();
            }
            else
            {
                its = PickEntity.Where(k => k.SheetId == SelectBranch.SheetId)
                    .Select(s => new { s.ItemClsId, s.ItemClsName })
                    .GroupBy(s => new { s.ItemClsId, s.ItemClsName })
                    .Select(o => new ItemCls { Id = o.Key.ItemClsId, ItemClsName = o.Key.ItemClsName })
                    .ToList();
            }
            SelectItemCls sms = new SelectItemCls(its);
            if (sms.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                titleInfoControl.SetItemType(BufferList.SelectCls);
                this.ItemClsFilter();
            }
        }
        #endregion

        #region 小类过滤
        protected override void ItemClsFilter()
        {
            titleInfoControl.SetItemType(BufferList.SelectCls);
            FindData();
        }
        #endregion

        #region 类型更改
        protected override void PickTypeChange()
        {
            FindData();
        }
        #endregion

        #region 重新查询
        protected override void FindData()
        {
            // Rows are reloaded first so the filters start from fresh data. Item codes are then
            // matched against FindStr ignoring case, followed by the class Id when it is set and
            // the sheet when one is chosen.
            InitPickData();
            List<PickBranchItem> obss = PickEntity;
            if (!string.IsNullOrEmpty(FindStr))
            {
                obss = PickUtils.GetFindListData(obss, s => s.ItemCode.ToLower().Contains(FindStr.ToLower()));
            }
            if (!string.IsNullOrEmpty(BufferList.SelectCls.Id))
            {
                obss = PickUtils.GetFindListData(obss, s => s.ItemClsId == BufferList.SelectCls.Id);
            }
            if (SelectBranch != null)
            {
                obss = PickUtils.GetFindListData(obss, s => s.SheetId == SelectBranch.SheetId);
            }
            else
            {
                // Without a sheet, an item can appear in several sheets, so it is kept once per
                // ItemId and Barcode. For example, item A with barcode X in two sheets gives one
                // row, the first one met.
                obss = obss
                   .GroupBy(s => new { s.ItemId, s.Barcode })
                   .Select(s => s.First())
                   .ToList();
            }
            // The current SelectIndex is passed here, where InitData passes 0.
            InitItemListData(obss, this.SelectIndex);
        }
        #endregion

        #region 加载单据数据
        /// <summary>
        /// 加载单据数据
        /// </summary>
        private void LoadSheetData()
        {
            // A fresh ItemCls replaces the class filter, and the title shows it along with
            // SelectBranch, which may be null.
            BufferList.SelectCls = new ItemCls();
            titleInfoControl.SetItemType(BufferList.SelectCls);
            titleInfoControl.SetSheetData(SelectBranch);
        }
        #endregion
    }
}
