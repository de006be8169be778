using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using Quanerel.Core;
using TellaRel.FuctionForm;
using TellaRel.Pick.SheetInfo;

namespace TellaRel.UserControls.SheetInfo
{
    /// <summary>
    /// 单据的商品明细：序号、商品、数量、进价、金额，底部合计。点数量或进价格改值（ItemNumCanInput、
    /// ItemPriceCanInput 允许时），点“删除”删行（CanDelete 允许时）
    /// </summary>
    public class LeftItemList : UserControl
    {
        private const int ColQty = 2, ColPrice = 3, ColDelete = 5;
        private readonly DataGridView grid = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, BackgroundColor = Color.White,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BorderStyle = BorderStyle.None
        };
        private readonly Label lblTotal = new Label { Dock = DockStyle.Bottom, Height = 44, TextAlign = ContentAlignment.MiddleRight, Padding = new Padding(0, 0, 16, 0), BackColor = Color.FromArgb(240, 244, 250) };

        /// <summary>
        /// 单据的全部明细行
        /// </summary>
        public List<SheetDetailItem> Items { get; } = new List<SheetDetailItem>();

        /// <summary>
        /// 数量的小数位数
        /// </summary>
        public int ItemInputFormatNum { get; set; } = 2;
        public bool ItemNumCanInput { get; set; }
        public bool ItemPriceCanInput { get; set; }
        public bool CanDelete { get; set; }
        /// <summary>
        /// 鲜品（秤码商品）进价按 FreshPurchasePriceRaiseRate（百分比）上浮
        /// </summary>
        public bool FreshPurchasePriceRaiseRateFlag { get; set; }
        public double FreshPurchasePriceRaiseRate { get; set; }

        /// <summary>
        /// 用户在列表里改了数量、进价或删了行
        /// </summary>
        public event EventHandler ItemsChanged;

        public LeftItemList()
        {
            Font = new Font("微软雅黑", 12F);
            grid.RowTemplate.Height = 44;
            grid.DefaultCellStyle.Font = grid.ColumnHeadersDefaultCellStyle.Font = Font;
            grid.ColumnHeadersHeight = 40;
            string[] headers = { "序号", "商品", "数量", "进价", "金额", "" };
            int[] weights = { 8, 40, 14, 14, 14, 10 };
            for (int i = 0; i < headers.Length; i++)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = headers[i], FillWeight = weights[i], SortMode = DataGridViewColumnSortMode.NotSortable });
            }
            grid.CellClick += Grid_CellClick;
            Controls.Add(grid);
            Controls.Add(lblTotal);
            ShowTotal();
        }

        /// <summary>
        /// 加一行：鲜品的进价按上浮率上浮（保留原进价 HidActualPrice）
        /// </summary>
        public SheetDetailItem AddItem(Item item)
        {
            if (FreshPurchasePriceRaiseRateFlag && item.IsFresh)
            {
                item.PurchasePrice = Math.Round(item.PurchasePrice * (1 + FreshPurchasePriceRaiseRate / 100), 2);
            }
            if (BaseUtil.IsEmpty(item.InputValue))
            {
                item.InputValue = Math.Round(item.ItemQty == 0 ? 1 : item.ItemQty, ItemInputFormatNum).ToString();
            }
            SheetDetailItem line = new SheetDetailItem(item, Items.Count);
            Items.Add(line);
            ReSetItemList(false);
            grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[1];
            return line;
        }

        /// <summary>
        /// 重画列表；clear 为真时先清空全部明细
        /// </summary>
        public void ReSetItemList(bool clear)
        {
            if (clear)
            {
                Items.Clear();
            }
            int current = grid.CurrentCell == null ? 0 : grid.CurrentCell.RowIndex;
            grid.Rows.Clear();
            foreach (SheetDetailItem line in Items)
            {
                grid.Rows.Add(line.SeqNum, line.ItemName, line.InputNum, line.PurchasePrice.ToString("0.00"),
                    LineAmt(line).ToString("0.00"), CanDelete ? "删除" : "");
            }
            if (Items.Count > 0)
            {
                grid.CurrentCell = grid.Rows[Math.Min(current, Items.Count - 1)].Cells[1];
            }
            ShowTotal();
        }

        public double SumQty()
        {
            return Math.Round(Items.Sum(x => BaseUtil.VarToFloat(x.InputNum)), 3);
        }

        public double SumAmt()
        {
            return Math.Round(Items.Sum(LineAmt), 2);
        }

        /// <summary>
        /// 选中行的进价；改了返回真
        /// </summary>
        public bool UpdatePrice()
        {
            SheetDetailItem line = ItemPriceCanInput ? Selected() : null;
            if (line == null)
            {
                return false;
            }
            string value = Input("P", line.PurchasePrice.ToString());
            if (value == null)
            {
                return false;
            }
            line.PurchasePrice = Math.Round(BaseUtil.VarToFloat(value), 4);
            ReSetItemList(false);
            return true;
        }

        /// <summary>
        /// 选中行的数量；改了返回真
        /// </summary>
        public bool UpdateQty()
        {
            SheetDetailItem line = ItemNumCanInput ? Selected() : null;
            if (line == null)
            {
                return false;
            }
            string value = Input("Q", line.InputNum);
            if (value == null)
            {
                return false;
            }
            line.InputNum = Math.Round(BaseUtil.VarToFloat(value), ItemInputFormatNum).ToString();
            ReSetItemList(false);
            return true;
        }

        private static double LineAmt(SheetDetailItem line)
        {
            return Math.Round(BaseUtil.VarToFloat(line.InputNum) * line.PurchasePrice, 2);
        }

        private SheetDetailItem Selected()
        {
            int index = grid.CurrentCell != null ? grid.CurrentCell.RowIndex : grid.SelectedRows.Count > 0 ? grid.SelectedRows[0].Index : -1;
            if (index < 0 || index >= Items.Count)
            {
                MessageHelper.ShowInfo("请选择商品");
                return null;
            }
            return Items[index];
        }

        private string Input(string type, string value)
        {
            using (InputNumber input = new InputNumber(type) { InputDefault = value })
                return input.ShowDialog(FindForm()) == DialogResult.OK ? input.InputValue : null;
        }

        private void ShowTotal()
        {
            lblTotal.Text = string.Format("共 {0} 行    合计数量：{1}    合计金额：{2:0.00}", Items.Count, SumQty(), SumAmt());
        }

        private void Grid_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.RowIndex >= Items.Count)
            {
                return;
            }
            grid.CurrentCell = grid.Rows[e.RowIndex].Cells[1];
            bool changed = false;
            if (e.ColumnIndex == ColQty && ItemNumCanInput)
            {
                changed = UpdateQty();
            }
            else if (e.ColumnIndex == ColPrice && ItemPriceCanInput)
            {
                changed = UpdatePrice();
            }
            else if (e.ColumnIndex == ColDelete && CanDelete && MessageHelper.ShowYesNo("确定删除 " + Items[e.RowIndex].ItemName + " 吗") == DialogResult.Yes)
            {
                Items.RemoveAt(e.RowIndex);
                for (int i = 0; i < Items.Count; i++)
                {
                    Items[i].SeqNum = i + 1;
                }
                ReSetItemList(false);
                changed = true;
            }
            if (changed)
            {
                ItemsChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
