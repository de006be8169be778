/*
 * A borderless dialog showing the current operator's pick progress for today, fetched once in the
 * constructor through ServiceOpertion.GetPickInfo. Lines are grouped by a key that depends on the
 * pick mode: item and barcode, sheet, or branch. BuildRows turns each group into a PickListData
 * row bound to the grid. ShowDetails regroups the raw lines for a chosen row and opens the
 * matching detail form. Both the row order and the detail lookup depend on the groups appearing in
 * the order their keys first occur in lines.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Pick.Model;
using TellaRel.Utils;

namespace TellaRel.Pick
{
    /// <summary>
    /// 拣货清单：当天的拣货进度，按商品、门店或单号各一行；明细打开该商品的门店明细（PickBranchDetails）或该门店/单据的商品明细（PickItemDetails）
    /// </summary>
    public class FrmPickList : Form
    {
        private readonly PickTypeEnum pickType;
        /// <summary>
        /// Captured once when the form is built, so a form left open past midnight keeps the
        /// earlier date.
        /// </summary>
        private readonly string dateId = DateTime.Now.ToString("yyyy-MM-dd");
        /// <summary>
        /// The raw lines are kept so ShowDetails can regroup them for the detail forms.
        /// </summary>
        private readonly List<PickBranchItem> lines;
        private readonly DataGridView dgvData = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToResizeRows = false, MultiSelect = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, BackgroundColor = Color.White,
            Font = new Font("微软雅黑", 13F), ColumnHeadersHeight = 40, ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing, AutoGenerateColumns = false
        };

        /// <summary>
        /// 清单的行
        /// </summary>
        internal List<PickListData> Rows { get; private set; }

        public FrmPickList(PickTypeEnum pickType)
        {
            this.pickType = pickType;
            // Requires User.oper to be set by a completed login; otherwise this line throws
            // NullReferenceException.
            lines = ServiceOpertion.GetPickInfo(User.oper.Id, dateId);
            Rows = BuildRows();
            dgvData.RowTemplate.Height = 44;
            dgvData.DefaultCellStyle.Font = dgvData.ColumnHeadersDefaultCellStyle.Font = dgvData.Font;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            // 80% of the primary screen in each direction, so 1920x1080 gives 1536x864.
            Size = new Size((int)(Screen.PrimaryScreen.Bounds.Width * 0.8), (int)(Screen.PrimaryScreen.Bounds.Height * 0.8));
            Panel title = new Panel { Dock = DockStyle.Top, Height = 56, BackColor = Color.FromArgb(97, 116, 140) };
            Button close = new Button { Text = "关闭", Dock = DockStyle.Right, Width = 110, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Font = new Font("微软雅黑", 14F) };
            close.Click += (s, e) => Close();
            Button details = new Button { Text = "明细", Dock = DockStyle.Right, Width = 110, FlatStyle = FlatStyle.Flat, ForeColor = Color.White, Font = new Font("微软雅黑", 14F) };
            // With no current row, -1 is passed, which ShowDetails ignores.
            details.Click += (s, e) => ShowDetails(dgvData.CurrentRow == null ? -1 : dgvData.CurrentRow.Index);
            title.Controls.Add(new Label { Text = "拣货清单  " + dateId, Dock = DockStyle.Fill, ForeColor = Color.White, Font = new Font("微软雅黑", 16F), TextAlign = ContentAlignment.MiddleLeft });
            title.Controls.Add(details);
            title.Controls.Add(close);
            string name = pickType == PickTypeEnum.PickByItem ? "商品" : pickType == PickTypeEnum.PickBySheet ? "单号" : "门店/客户";
            AddColumn("Index", "序号", 8);
            AddColumn("DataId", pickType == PickTypeEnum.PickByItem ? "商品编号" : pickType == PickTypeEnum.PickBySheet ? "单号" : "门店编号", 16);
            // In sheet mode the name column holds the store or customer, so its header differs
            // from the name used for the other two modes.
            AddColumn("DataName", pickType == PickTypeEnum.PickBySheet ? "门店/客户" : name, 26);
            AddColumn("ItemCount", pickType == PickTypeEnum.PickByItem ? "门店数" : "品项数", 10);
            AddColumn("Total", "应拣", 12);
            AddColumn("Already", "已拣", 12);
            AddColumn("Diff", "差异", 12);
            AddColumn("LackStatus", "缺货", 12);
            // With AutoGenerateColumns off, only the columns added above appear, filled through
            // their DataPropertyName.
            dgvData.DataSource = Rows;
            // A double-click on the header gives RowIndex -1, which ShowDetails ignores.
            dgvData.CellDoubleClick += (s, e) => ShowDetails(e.RowIndex);
            Controls.Add(dgvData);
            // The grid is added before the title, so the title docks first at the top and the grid
            // fills what remains.
            Controls.Add(title);
        }

        private void AddColumn(string name, string header, float weight)
        {
            dgvData.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, FillWeight = weight, SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        private string KeyOf(PickBranchItem line)
        {
            // In item mode the key joins ItemId and Barcode with "#". The same item under two
            // barcodes, "A1#111" and "A1#222", therefore gives two rows.
            return pickType == PickTypeEnum.PickByItem ? line.ItemId + "#" + line.Barcode : pickType == PickTypeEnum.PickBySheet ? line.SheetId : line.BranchId;
        }

        /// <summary>
        /// 每个商品（门店、单号）一行；已拣只算状态为已拣的行，缺货行算在差异里
        /// </summary>
        private List<PickListData> BuildRows()
        {
            int index = 1;
            // GroupBy keeps the order in which keys first appear, and index counts up in that
            // order starting from 1.
            return lines.GroupBy(KeyOf).Select(g =>
            {
                PickBranchItem first = g.First();
                // Total sums PsQty over every line, but Already counts only lines with PickState
                // "1". For example, a line of 10 picked at 9.5 with state "1", plus an unpicked
                // line of 5, gives Total 15, Already 9.5 and Diff 5.5.
                double total = g.Sum(l => l.PsQty), already = g.Where(l => l.PickState == "1").Sum(l => l.PickQty);
                return new PickListData
                {
                    Index = index++,
                    DataId = pickType == PickTypeEnum.PickByItem ? first.ItemId : pickType == PickTypeEnum.PickBySheet ? first.SheetId : first.BranchId,
                    DataName = pickType == PickTypeEnum.PickByItem ? first.ItemName : first.BranchName,
                    DataCode = pickType == PickTypeEnum.PickByItem ? first.Barcode : first.BranchCode,
                    LackStatus = g.ToList().GetLackStatus(),
                    Total = Math.Round(total, 3),
                    Already = Math.Round(already, 3),
                    Diff = Math.Round(total - already, 3),
                    ItemCount = pickType == PickTypeEnum.PickByItem ? g.Select(l => l.BranchId).Distinct().Count() : g.Select(l => l.ItemId + "#" + l.Barcode).Distinct().Count()
                };
            }).ToList();
        }

        /// <summary>
        /// 打开一行的明细窗口
        /// </summary>
        internal void ShowDetails(int row)
        {
            if (row < 0 || row >= Rows.Count)
            {
                return;
            }
            // Distinct over the keys in line order gives the same sequence as the GroupBy in
            // BuildRows, so row 2 maps to the third distinct key.
            string key = lines.Select(KeyOf).Distinct().ElementAt(row);
            List<PickBranchItem> group = lines.Where(l => KeyOf(l) == key).ToList();
            // Item mode opens PickBranchDetails; sheet and branch modes open PickItemDetails. The
            // using block disposes the form after the modal dialog closes.
            using (Form details = pickType == PickTypeEnum.PickByItem ? (Form)new PickBranchDetails(group, pickType, dateId) : new PickItemDetails(group, pickType, dateId))
                details.ShowDialog(this);
        }
    }
}
