using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 门店/单号选择表：序号、[单号]、门店编号、门店名称、拣货状态，单选一行
    /// </summary>
    public class PickSelectBranchCtrl : UserControl
    {
        private readonly DataGridView dgvBranch = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
            MultiSelect = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, RowHeadersVisible = false, BackgroundColor = Color.White,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill, Font = new Font("微软雅黑", 13F), ColumnHeadersHeight = 40,
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing, AutoGenerateColumns = false
        };

        public PickSelectBranchCtrl()
        {
            dgvBranch.RowTemplate.Height = 48;
            dgvBranch.DefaultCellStyle.Font = dgvBranch.ColumnHeadersDefaultCellStyle.Font = dgvBranch.Font;
            AddColumn("RowId", "序号", 12);
            AddColumn("SheetId", "单号", 28);
            AddColumn("BranchCode", "门店编号", 20);
            AddColumn("BranchName", "门店/客户", 40);
            AddColumn("PickStatus", "状态", 16);
            Controls.Add(dgvBranch);
        }

        private void AddColumn(string name, string header, float weight)
        {
            dgvBranch.Columns.Add(new DataGridViewTextBoxColumn { Name = name, DataPropertyName = name, HeaderText = header, FillWeight = weight, SortMode = DataGridViewColumnSortMode.NotSortable });
        }

        /// <summary>
        /// 按单拣货时显示单号列
        /// </summary>
        public void SetSheetColumn(bool show)
        {
            dgvBranch.Columns["SheetId"].Visible = show;
        }

        public void SetBranchList(List<BranchCls> list)
        {
            dgvBranch.DataSource = list;
        }

        /// <summary>
        /// 选中的行；没有行时为 null
        /// </summary>
        public BranchCls GetSelectBranch()
        {
            return dgvBranch.CurrentRow == null ? null : dgvBranch.CurrentRow.DataBoundItem as BranchCls;
        }
    }
}
