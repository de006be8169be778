/*
 * Shows a list of pick orders one page at a time, as a grid of child controls, and tracks which
 * one is active. InitListItemData takes the data and sizes pages from the panel height through
 * CalcItemSize, then InitListItemCtrl builds the page and selects a position on it. Selection is
 * held as fCurrentPage plus fSelectIndex, a position within the page, so the list index is
 * fCurrentPage * fPageSize + fSelectIndex. NextItem, PreItem, the page buttons and clicks move
 * that selection, and SetActiveItem marks the matching control and raises SelectItemEvent.
 * RemoveActiveItem and AddActiveItemFrist change PickItemList itself and then refresh the current
 * page.
 */
using TellaRel.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    public partial class PickItemListControls : UserControl
    {
        /// <summary>
        /// Starts at 5, but CalcItemSize replaces it with the number of rows that fit times
        /// ShowItemColCount, so it counts items per page, not rows.
        /// </summary>
        private int fPageSize = 5;//每页拣货单数量
        /// <summary>
        /// CalcItemSize adds the panel height left over after whole rows, shared out over the rows,
        /// so the value can grow past 60.
        /// </summary>
        private int fItemCtrlHeight = 60;//设置控件的默认值
        private int fSpace = 5;//间距
        private int fCurrentPage = 0;//当前页码
        private int fTotlePage = 0;//总页数
        /// <summary>
        /// Position on the current page, not in PickItemList; it is compared with each child
        /// control's TabIndex.
        /// </summary>
        private int fSelectIndex = 0;//当前选择拣货单索引
        private int ShowItemColCount = 1;//一行显示多少列
        /// <summary>
        /// InitListItemData stores the caller's list reference, so RemoveActiveItem and
        /// AddActiveItemFrist change the caller's list too.
        /// </summary>
        public List<PickItemData> PickItemList { get; set; }//拣货单集合   
        public int CurrentPage
        {
            get
            {
                return fCurrentPage;
            }
        }

        public int PageSize
        {
            get
            {
                return fPageSize;
            }
        }

        public int TotlePage
        {
            get
            {
                return fTotlePage;
            }
        }

        public int SelectIndex
        {
            get
            {
                return fSelectIndex;
            }
        }

        public PickTypeEnum pickType { get; set; }//拣货单类型   
        /// <summary>
        /// ShowItemColCount is set before the designer code runs. The designer width is then
        /// multiplied, e.g. 180 becomes 360 for two columns, and if the width changes the Resize
        /// handler lays out again.
        /// </summary>
        public PickItemListControls(int showCount)
        {
            ShowItemColCount = showCount;
            InitializeComponent();
            this.Width = this.Width * ShowItemColCount;
            this.PickItemList = new List<PickItemData>();
        }
        /// <summary>
        /// Raised by SetActiveItem with the item's PickItemData as sender and its position on the
        /// page as index.
        /// </summary>
        public delegate void SelectItemDelegate(object sender, int index);
        public event SelectItemDelegate SelectItemEvent;

        /// <summary>
        /// 初始化拣货单列表
        /// </summary>
        /// <param name="listdata"></param>
        public void InitListItemData(List<PickItemData> listdata, int index)
        {

            PickItemList = listdata;

            // Runs before the page count below, because fTotlePage is derived from the fPageSize
            // it sets.
            CalcItemSize();
            fCurrentPage = 0;

            // Child controls are disposed before the collection is cleared, so they do not outlive
            // the page.
            DisposeItemControls();
            this.ListLitemCtrl.Controls.Clear();
            // For no data both page values are zero and no control is built; fSelectIndex keeps
            // its old value.
            if (listdata == null || listdata.Count == 0)
            {
                fTotlePage = 0;
                return;
            }
            // Rounds up so a partial last page counts, e.g. 12 items at 5 per page gives 3 pages.
            fTotlePage = (int)Math.Ceiling((decimal)(PickItemList.Count) / fPageSize);
            //加载当前页
            InitListItemCtrl(index);

        }
        /// <summary>
        /// 自动激活第一条未捡完商品的订单
        /// </summary>
        public void AutoActiveItemData()
        {
            // An order qualifies when any of its StoreInfo entries has PickState "0"; the first
            // one in list order is used.
            var actives = from s in PickItemList where s.StoreInfo.Where(o => o.PickState == "0").Count() > 0 select s;
            if (actives == null || actives.Count() == 0)
            {
                return;
            }
            int index = this.PickItemList.IndexOf(actives.First());
            int page = index / fPageSize;
            if (page != fCurrentPage)
            {
                fCurrentPage = page;
                // The rebuild first activates position 0 and raises SelectItemEvent for it; the
                // lines below then move to the target.
                InitListItemCtrl(0);

            }
            fSelectIndex = index - fCurrentPage * fPageSize;
            //选中第一项
            SetActiveItem();
        }

        /// <summary>
        /// 选择下一项
        /// </summary>
        public void NextItem()
        {
            // On the last page this can be fewer than fPageSize.
            int count = ListLitemCtrl.Controls.Count;
            if (fSelectIndex == count - 1)
            {
                // On the last item of the last page nothing changes.
                if (fCurrentPage < fTotlePage - 1)
                {
                    fCurrentPage++;
                    InitListItemCtrl(0);
                }
            }
            else
            {
                fSelectIndex++;
                SetActiveItem();
            }
        }


        public bool IsLastItem()
        {
            // Converts to a list index, e.g. page 2, position 1, 5 per page is index 11; with 12
            // items 11 + 1 >= 12 gives true.
            return ((fPageSize * fCurrentPage + fSelectIndex + 1) >= PickItemList.Count);
        }

        public bool IsFirstItem()
        {
            return this.SelectIndex == 0 && this.CurrentPage == 0;
        }

        /// <summary>
        /// 选择前一项
        /// </summary>
        public void PreItem()
        {
            if (fSelectIndex == 0)
            {
                if (fCurrentPage > 0)
                {
                    fCurrentPage--;
                    InitListItemCtrl(0);
                    // Only the last page can hold fewer items, so the page before always ends at
                    // position fPageSize - 1.
                    fSelectIndex = fPageSize - 1;
                    SetActiveItem();
                }
            }
            else
            {
                fSelectIndex--;
                SetActiveItem();
            }
        }

        /// <summary>
        /// 获取当前拣货单后面的下一个拣货单，如果不存在，返回null
        /// </summary>
        public PickItemData GetNextItemData()
        {
            // The list index just after the selected one; past the end the result is null.
            int itemIndex = fPageSize * fCurrentPage + fSelectIndex + 1;
            if (itemIndex >= PickItemList.Count)
            {
                return null;
            }
            return PickItemList[itemIndex] as PickItemData;
        }

        public int ReloadActiveItemStatus()
        {
            // -1 means no control exists at the selected position.
            if (fSelectIndex < 0 || fSelectIndex >= ListLitemCtrl.Controls.Count)
            {
                return -1;
            }
            // Takes the child at fSelectIndex, which works because page building and
            // RemoveActiveItem keep each child's place equal to its TabIndex.
            PickItemChildInfoControl ctrl = (PickItemChildInfoControl)ListLitemCtrl.Controls[fSelectIndex];
            PickItemData item = ctrl.Tag as PickItemData;
            if (item == null || item.StoreInfo.Count == 0)
            {
                return -1;
            }
            // Recomputes the status from the item data and stores it on the control before
            // returning it.
            ctrl.IsPick = PickUtils.GetItemStatus(item);
            return ctrl.IsPick;
        }
        /// <summary>
        /// 移除激活商品
        /// </summary>
        public PickItemChildInfoControl RemoveActiveItem()
        {
            if (fSelectIndex < 0 || fSelectIndex >= ListLitemCtrl.Controls.Count)
            {
                return null;
            }

            PickItemChildInfoControl ctrlRemove = (PickItemChildInfoControl)ListLitemCtrl.Controls[fSelectIndex];
            // The control leaves the panel without being disposed and is returned, so the caller
            // owns it, e.g. to pass to AddActiveItemFrist.
            ctrlRemove.ClickEvent -= control_ClickEvent;
            ListLitemCtrl.Controls.Remove(ctrlRemove);

            //将后面的控件上移

            int tempTop = ctrlRemove.Top;
            int tempLeft = ctrlRemove.Left;
            // Each later control takes the slot of the one before it: the swaps hand it tempTop
            // and tempLeft and keep its old position, so at the end they hold the last, now free,
            // slot. TabIndex and child index are renumbered to stay equal.
            for (int i = fSelectIndex; i < ListLitemCtrl.Controls.Count; i++)
            {
                PickItemChildInfoControl ctrl = (PickItemChildInfoControl)ListLitemCtrl.Controls[i];
                ctrl.TabIndex = i;
                ListLitemCtrl.Controls.GetChildIndex(ctrl);
                ListLitemCtrl.Controls.SetChildIndex(ctrl, i);
                int ctrlTop = ctrl.Top;
                int ctrlLeft = ctrl.Left;
                PickUtils.SwapIntData(ref ctrlTop, ref tempTop);
                PickUtils.SwapIntData(ref ctrlLeft, ref tempLeft);
                ctrl.Top = ctrlTop;
                ctrl.Left = ctrlLeft;
                PickItemData item = ctrlRemove.Tag as PickItemData;
                int index = this.PickItemList.IndexOf(item);



            }

            //添加新控件
            int index1 = fPageSize * fCurrentPage + ListLitemCtrl.Controls.Count;
            // The removed item is still in PickItemList here, so the first item of the next page
            // is at index1 + 1. E.g. 12 items, page 0, 5 per page, one removed: 4 controls remain,
            // index1 is 4 and item 5 fills the free slot.
            if (index1 < PickItemList.Count - 1)
            {
                int ctrlWidth = (int)(this.Width * 0.9) / ShowItemColCount;
                PickItemData itemData = PickItemList[index1 + 1];
                PickItemChildInfoControl pickCtrl = CreatePickItemControl(itemData, ListLitemCtrl.Controls.Count);
                pickCtrl.Top = tempTop;
                pickCtrl.Width = ctrlWidth;
                pickCtrl.Left = tempLeft;
                ListLitemCtrl.Controls.Add(pickCtrl);
                ListLitemCtrl.Controls.SetChildIndex(pickCtrl, ListLitemCtrl.Controls.Count);
            }
            PickItemData removeData = ctrlRemove.Tag as PickItemData;
            // Only now is the data dropped from the list, after the index above was taken, and the
            // page count is recomputed from the new length.
            PickItemList.Remove(removeData);
            fTotlePage = (int)Math.Ceiling((decimal)(PickItemList.Count) / fPageSize);

            //重新设置激活位置
            int newCount = ListLitemCtrl.Controls.Count;
            // If the removal emptied a later page, the page before is shown with its first item
            // selected.
            if (newCount == 0 && fCurrentPage > 0)//界面上没控件时回退显示
            {
                fCurrentPage--;
                InitListItemCtrl(0);
            }
            else
            {
                // When the last control on the page was removed, selection moves to the new last
                // one, e.g. 3 left gives position 2.
                if (fSelectIndex >= newCount && fSelectIndex > 0)
                {
                    fSelectIndex = newCount - 1;
                }

                SetActiveItem();
            }
            return ctrlRemove;
        }

        /// <summary>
        /// 添加订单至激活订单列表之前
        /// </summary>
        /// <param name="ctrlAdd"></param>
        public void AddActiveItemFrist(PickItemChildInfoControl ctrlAdd)
        {
            //添加进总的控件
            PickItemData activeItem = ctrlAdd.Tag as PickItemData;
            // The order goes to the front of the whole list, so every item moves one place later
            // and the page count may grow.
            PickItemList.Insert(0, activeItem);
            fTotlePage = (int)Math.Ceiling((decimal)(PickItemList.Count) / fPageSize);
            #region 根据总的拣货单列表刷新出当前界面上的空间列表
            // ctrlAdd itself is not put back; a new control is made for its data while the current
            // page is rebuilt. fSelectIndex is kept and SetActiveItem is not called.
            List<PickItemData> copyItemDatas = PickItemList;
            DisposeItemControls();
            ListLitemCtrl.Controls.Clear();
            int si = fCurrentPage * fPageSize;//开始index
            int y = 0;//上一控件的Bottom值

            // This layout uses 5% of the width for gaps and 95% for controls, where
            // InitListItemCtrl uses 10% and 90%.
            int x = (int)(this.Width * 0.05) / (ShowItemColCount + 1);//x起始值
            int width = (int)(this.Width * 0.95) / ShowItemColCount;//控件宽度

            int hCount = 1;//行坐标
            int wCount = 1;//列坐标
            for (int i = si; i < si + fPageSize; i++)
            {
                if (i >= copyItemDatas.Count || i < 0)
                {
                    break;
                }
                PickItemData entity = copyItemDatas[i];
                PickItemChildInfoControl control = CreatePickItemControl(entity, i - si);
                control.Top = y;
                control.Width = width;
                control.Row = hCount;
                control.Col = wCount;
                control.Left = x * wCount + width * (wCount - 1);
                ListLitemCtrl.Controls.Add(control);
                ListLitemCtrl.Controls.SetChildIndex(control, i - si);
                if (wCount == ShowItemColCount)
                {
                    wCount = 0;
                    y = control.Bottom + fSpace;
                    hCount++;
                   
                }
                wCount++;
            }
            #endregion
        }
        /// <summary>
        /// 设置当前项激活
        /// </summary>
        public void SetActiveItem()
        {
            // Matches by TabIndex, not by place in the collection.
            foreach (Control ctrl in ListLitemCtrl.Controls)
            {
                PickItemChildInfoControl control = (PickItemChildInfoControl)ctrl;
                if (control.TabIndex == fSelectIndex)
                {
                    control.IsActive = true;

                    if (SelectItemEvent != null)
                    {
                        // Raised only for the control that becomes active; the others are just
                        // cleared.
                        SelectItemEvent(control.Tag, fSelectIndex);
                    }
                }
                else
                {
                    if (control.IsActive)
                    {
                        control.IsActive = false;
                    }

                }
            }
        }
      
        /// <summary>
        /// 初始化拣货单控件列表
        /// </summary>
        /// <param name="index"></param>
        private void InitListItemCtrl(int index = 0)
        {
            List<PickItemData> copyItemDatas = PickItemList;
            DisposeItemControls();
            this.ListLitemCtrl.Controls.Clear();
            int si = fCurrentPage * fPageSize;//开始index
            int y = 0;//上一控件的Bottom值
            // E.g. width 360 with two columns: x is 36 / 3 = 12 and width is 324 / 2 = 162, so
            // columns start at 12 and 12 * 2 + 162 = 186, giving equal gaps.
            int x = (int)(this.Width * 0.1) / (ShowItemColCount + 1);//x起始值
            int width = (int)(this.Width * 0.9) / ShowItemColCount;//控件宽度
            int hCount = 1;//行坐标
            int wCount = 1;//列坐标
            // Stops early on the last page, which can hold fewer than fPageSize items.
            for (int i = si; i < si + fPageSize; i++)
            {
                if (i >= copyItemDatas.Count || i < 0)
                {
                    break;
                }
                PickItemData entity = copyItemDatas[i];
                PickItemChildInfoControl control = CreatePickItemControl(entity, i - si);
                control.Top = y;
                control.Width = width;
                control.Row = hCount;
                control.Col = wCount;
                control.Left = x * wCount + width * (wCount - 1);
                ListLitemCtrl.Controls.Add(control);
                ListLitemCtrl.Controls.SetChildIndex(control, i - si);
                // After the last column of a row, wCount goes back to 1 and y moves below this
                // control plus fSpace.
                if (wCount == ShowItemColCount)
                {
                    wCount = 0;
                    y = control.Bottom + fSpace;
                    hCount++;
                }
                wCount++;
              
            }

            // index is a position on the page. A value past the page's last item falls back to
            // the first.
            if (index >= this.ListLitemCtrl.Controls.Count)
            {
                index = 0;
            }
            fSelectIndex = index;
            //选中第一项
            SetActiveItem();
        }

        /// <summary>
        /// 创建列表控件对象
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private PickItemChildInfoControl CreatePickItemControl(PickItemData entity, int index)
        {
            // The height comes from fItemCtrlHeight, which CalcItemSize fitted to the panel.
            PickItemChildInfoControl control = new PickItemChildInfoControl(entity.PicEntity.ItemName, PickUtils.GetItemStatus(entity))
            {
                Height = this.fItemCtrlHeight
            };
            control.ClickEvent += new PickItemChildInfoControl.ClickDelegate(control_ClickEvent);
            control.Tag = entity;
            // TabIndex holds the position on the page, which selection, clicks and removal all
            // rely on.
            control.TabIndex = index;
            return control;
        }

        /// <summary>
        /// 释放列表里的控件（清空列表前调用）
        /// </summary>
        private void DisposeItemControls()
        {
            // Disposing a child removes it from its parent's Controls, so the loop walks a copy of
            // the collection.
            foreach (Control old in ListLitemCtrl.Controls.Cast<Control>().ToList())
            {
                old.Dispose();
            }
        }

        private void PickItemListControls_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }

        /// <summary>
        /// A click makes the clicked control's page position the selection.
        /// </summary>
        void control_ClickEvent(object sender)
        {
            PickItemChildInfoControl control = (PickItemChildInfoControl)sender;
            fSelectIndex = control.TabIndex;
            //刷新
            SetActiveItem();
        }

        private void PrePageBtn_Click(object sender, EventArgs e)
        {
            if (fCurrentPage == 0)
            {
                return;
            }
            fCurrentPage--;
            InitListItemCtrl(0);
        }

        private void NextPageBtn_Click(object sender, EventArgs e)
        {
            // With no data fTotlePage is 0, so 0 >= -1 also returns here.
            if (fCurrentPage >= fTotlePage - 1)
            {
                return;
            }
            fCurrentPage++;
            InitListItemCtrl(0);
        }
        #region 布局
        private void LayoutCtrl()
        {
            // E.g. height 760 leaves 680 for the list and 80 for the buttons, which then sit at
            // (80 - 40) / 2 = 20 from the panel top.
            int ctrlBtnHeight = 80;
            this.ListLitemCtrl.Height = this.Height - ctrlBtnHeight;

            this.BtnPanle.Top = this.ListLitemCtrl.Height;
            this.BtnPanle.Height = this.Height - this.ListLitemCtrl.Height;

            this.PrePageBtn.Left = 3;
            this.PrePageBtn.Top = (BtnPanle.Height - this.PrePageBtn.Size.Height) / 2;

            // The next button keeps 3 px from the right edge, as the previous button does from the
            // left.
            this.NextPageBtn.Left = this.BtnPanle.Width - this.NextPageBtn.Width - 3;
            this.NextPageBtn.Top = this.PrePageBtn.Top;
        }
        #endregion

        #region 设置每页显示的项数(根据容器实际大小计算)
        private void CalcItemSize()
        {

            // E.g. a 680 px panel fits 680 / 65 = 10 rows using 650; the 30 left over gives 3 more
            // per row, so rows are 63. The panel must be tall enough for one row, since this row
            // count is the divisor on the next line.
            fPageSize = ListLitemCtrl.Height / (fItemCtrlHeight + fSpace);//显示多少个拣货单
            fItemCtrlHeight += (ListLitemCtrl.Height - (fItemCtrlHeight + fSpace) * fPageSize) / fPageSize;//控件实际高度
            // Each row holds ShowItemColCount items, so the page size counts items, e.g. 10 rows
            // and 2 columns make 20.
            fPageSize *= ShowItemColCount;
        }

        #endregion

    }
}
