/*
 * Shows a paged, searchable 6×6 grid of selectable items, with a Select All cell first and
 * Previous/Next buttons in the trailing cells. InitData stores the list and lays out a page. A
 * search narrows FindModels, which paging and Select All act on, while GetActiveData and the
 * Select All state read the full SelectModels. LoadItemListData places items from CurrentItem
 * until the grid fills, then LoadTurnPageBtn decides which turn-page buttons go in the remaining
 * cells. The paging handlers move CurrentItem, clear the panel and rebuild it.
 */
using PelmeRa_Model;
using TellaRel.UserControls.Btn;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.Pick.PickFormEx.UserCtrlEx
{
    public partial class SelectItemChildCtrl : UserControl
    {
        /// <summary>
        /// Index of the next item to place. When a page fills, the loop stops without advancing it,
        /// so it then holds the last item shown: 33 on a full first page, 66 on a full second page.
        /// </summary>
        private int CurrentItem { get; set; } = 0;

        /// <summary>
        /// Index into FindModels of the first item on the page shown.
        /// </summary>
        private int PageStart { get; set; } = 0;

        /// <summary>
        /// The full list as passed to InitData.
        /// </summary>
        private List<SelectModel> SelectModels { get; set; }

        /// <summary>
        /// The current search result, which paging and Select All act on.
        /// </summary>
        private List<SelectModel> FindModels { get; set; }

        /// <summary>
        /// These three are created once in InitCtrl and added to the panel again on every rebuild,
        /// after Controls.Clear has removed them.
        /// </summary>
        private SelectItemAllBtnEx SelectAll { get; set; }
        private TurnPageBtnEx PreviousBtn { get; set; }
        private TurnPageBtnEx NextBtn { get; set; }
        public SelectItemChildCtrl()
        {
            InitializeComponent();
            InitCtrl();
        }
        /// <summary>
        /// Keeps the caller's list and lays out a page starting from the current CurrentItem. On a
        /// null or empty list the panel stays empty, without even the Select All cell.
        /// </summary>
        public void InitData(List<SelectModel> selectModels)
        {
            SelectModels = selectModels;
            ItemListLayoutPanel.Controls.Clear();
            FindModels = SelectModels;
            if (SelectModels == null || SelectModels.Count == 0)
            {
                return;
            }
            LoadItemListData(SelectModels);
            SetSelectAllBtnStatus();
        }
        public List<SelectModel> GetActiveData()
        {
            return SelectModels.Where(s => s.IsSelect).ToList();
        }
        private void InitCtrl()
        {

            SelectAll = new SelectItemAllBtnEx(new SelectModel { Name = "全选" });
            SelectAll.Dock = DockStyle.Fill;
            SelectAll.ClickAllEnent += SelectAll_ClickAllEnent;

            PreviousBtn = new TurnPageBtnEx(new SelectModel { Name = "上一页" }, true);
            PreviousBtn.Dock = DockStyle.Fill;
            PreviousBtn.ClickEnent += previousBtn_ClickEnent;

            NextBtn = new TurnPageBtnEx(new SelectModel { Name = "下一页" }, true);
            NextBtn.Dock = DockStyle.Fill;
            NextBtn.ClickEnent += nextBtn_ClickEnent;

        }
        private void LoadItemListData(List<SelectModel> selectButtons)
        {
            int row = 0, col = 0;
            // Select All always takes cell (0,0), so items start at column 1.
            ItemListLayoutPanel.Controls.Add(SelectAll, col, row);
            NextItemIndex(ref row, ref col);
            int count = 0;
            PageStart = CurrentItem;
            InitItemListData(selectButtons, ref row, ref col,ref count);
            // More items follow only when the page filled before the list ran out.
            LoadTurnPageBtn(count, row, col, CurrentItem + 1 < selectButtons.Count);
        }

        /// <summary>
        /// Places items in row-major order from CurrentItem. On the first page it stops when the
        /// next free cell is the last one, after item 33 (34 items), leaving one cell for Next. On
        /// later pages it stops when the next free cell is cell 34, leaving two cells for Previous
        /// and Next. If the list runs out first, CurrentItem ends equal to the list count.
        /// </summary>
        private void InitItemListData(List<SelectModel> selectButtons,ref int row, ref int col,ref int count)
        {
            int RowColCount = ItemListLayoutPanel.ColumnCount * ItemListLayoutPanel.RowCount;
            while (CurrentItem < selectButtons.Count)
            {
                SelectButtonEx button = new SelectButtonEx(selectButtons[CurrentItem]);
                button.ClickEnent += Item_ClickEnent;
                button.Dock = DockStyle.Fill;
                ItemListLayoutPanel.Controls.Add(button, col, row);
                count++;
                NextItemIndex(ref row, ref col);
                if ((row == ItemListLayoutPanel.RowCount - 1) && ((CurrentItem <= RowColCount -3 && col == ItemListLayoutPanel.ColumnCount - 1) || (CurrentItem > RowColCount - 3 && col == ItemListLayoutPanel.ColumnCount - 2)))
                {
                    break;
                }
                CurrentItem++;
            }
        }
        /// <summary>
        /// With 36 cells, a short first page (for example 10 items, CurrentItem 10) gets no
        /// buttons. A short later page (items 34..39 of 40, so count 6 and CurrentItem 40) gets
        /// only Previous, in the next free cell.
        /// </summary>
        private void LoadTurnPageBtn(int count,int row, int col, bool more)
        {
            int RowColCount = ItemListLayoutPanel.ColumnCount * ItemListLayoutPanel.RowCount;
            if (count <= RowColCount - 3 && CurrentItem <= RowColCount - 3)
            {
                return;
            }
            if (count <= RowColCount - 4 && CurrentItem > RowColCount - 4)
            {
                ItemListLayoutPanel.Controls.Add(PreviousBtn, col, row);
                NextItemIndex(ref row, ref col);
                return;
            }
            // A full later page gets Previous, and Next when more items follow.
            if (count == RowColCount - 3 && CurrentItem > RowColCount - 3)
            {
                ItemListLayoutPanel.Controls.Add(PreviousBtn, col, row);
                NextItemIndex(ref row, ref col);
                if (more)
                {
                    ItemListLayoutPanel.Controls.Add(NextBtn, col, row);
                    NextItemIndex(ref row, ref col);
                }
                return;
            }
            // A full first page gets only Next, in the last cell, when more items follow.
            if (more && count == RowColCount - 2 && CurrentItem == RowColCount - 3)
            {
                ItemListLayoutPanel.Controls.Add(NextBtn, col, row);
                NextItemIndex(ref row, ref col);
            }
        }
        /// <summary>
        /// Advances row-major: from the last column it wraps to column 0 of the next row.
        /// </summary>
        private void NextItemIndex(ref int row, ref int col)
        {
            if (col == ItemListLayoutPanel.ColumnCount - 1)
            {
                col = 0;
                row += 1;
            }
            else
            {
                col += 1;
            }
        }
        /// <summary>
        /// 上一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="model"></param>
        private void previousBtn_ClickEnent(object sender, SelectModel model)
        {
            int RowColCount = ItemListLayoutPanel.ColumnCount * ItemListLayoutPanel.RowCount;
            // The page before starts 33 items before this page's first item: from a page
            // starting at item 67 it is 34; a start within the first page's 34 items resets to 0.
            CurrentItem = PageStart - (RowColCount - 3);
            if (IsFrstPage(CurrentItem))
            {
                CurrentItem = 0;
            }
            ItemListLayoutPanel.Controls.Clear();
            LoadItemListData(FindModels);
        }
        /// <summary>
        /// 下一页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="model"></param>
        private void nextBtn_ClickEnent(object sender, SelectModel model)
        {
            // After a full page CurrentItem points at the last item shown, so adding one starts
            // the next page on the first unseen item.
            CurrentItem += 1;
            ItemListLayoutPanel.Controls.Clear();
            LoadItemListData(FindModels);
        }
        /// <summary>
        ///全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="IsAll"></param>
        private void SelectAll_ClickAllEnent(object sender, bool IsAll)
        {
            // Covers every search result, including those on other pages, then updates the buttons
            // shown on this page.
            FindModels.ForEach(c => c.IsSelect = IsAll);
            foreach (var item in ItemListLayoutPanel.Controls)
            {
                SelectButtonEx button = item as SelectButtonEx;
                if (button != null)
                {
                    button.IsSelect = IsAll;
                }
            }
        }
        private void Item_ClickEnent(object sender, SelectModel model)
        {
            // Recomputes the Select All state from the full list after any item is toggled.
            SetSelectAllBtnStatus();
        }
        private bool IsFrstPage(int ItemIndex)
        {
            int RowColCount = ItemListLayoutPanel.ColumnCount * ItemListLayoutPanel.RowCount;
            return ItemIndex < RowColCount - 4;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindItemBtn_BtnClick(object sender, EventArgs e)
        {
            string sourceData = FindItemTextBox.InputText;
            if (string.IsNullOrEmpty(sourceData))
            {
                FindModels = SelectModels;
            }
            // Contains is case-sensitive, and an empty query matches every item because every
            // string contains the empty string.
            FindModels = SelectModels.Where(s => s.Name.Contains(sourceData) || s.MnemonicCode.Contains(sourceData)).ToList();
            // Search results always start from the first page.
            CurrentItem = 0;
            ItemListLayoutPanel.Controls.Clear();
            LoadItemListData(FindModels);
        }
        //是否所有项都被选中
        private bool IsAllSelect()
        {
            // Counts against the full SelectModels, so after a search Select All shows as checked
            // only if every item in the whole list is selected.
            return SelectModels.Where(s => s.IsSelect).Count() == SelectModels.Count;

        }
        private void SetSelectAllBtnStatus()
        {
            SelectAll.IsSelect = IsAllSelect();
        }
    }
}
