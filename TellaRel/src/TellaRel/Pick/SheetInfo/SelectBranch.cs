/*
 * Dialog for choosing a branch from the distribution center's list. The grid is filled from
 * BranchClient.GetDCBranchListByParam using the operator, the POS branch, the sheet type and the
 * id and name filters. Search runs on load and on the query button. Confirming copies the current
 * row's Id and Name into SelectId and SelectName before the base OK handling runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CybeLix;
using Quanerel.Core;
using TellaRel.Properties;
using TellaRel.Setting;
using TellaRel.UserControls;

namespace TellaRel.Pick.SheetInfo
{
    /// <summary>
    /// 选择机构：本配送中心配送的机构（服务端 GetDCBranchListByParam），可按编码、名称查找。
    /// 确定以 OK 关闭，SelectId、SelectName 为选中的机构
    /// </summary>
    public class SelectBranch : PickBaseForm
    {
        private readonly string sheetType;
        private readonly TextBox txtId = new TextBox { Location = new Point(100, 14), Size = new Size(120, 30) };
        private readonly TextBox txtName = new TextBox { Location = new Point(320, 14), Size = new Size(140, 30) };
        /// <summary>
        /// AutoGenerateColumns is off, so only the Id and Name columns defined below appear,
        /// whatever else the result holds.
        /// </summary>
        private readonly DataGridView dgvBranch = new DataGridView
        {
            Dock = DockStyle.Fill, AutoGenerateColumns = false, ReadOnly = true, MultiSelect = false, RowHeadersVisible = false,
            AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false, BackgroundColor = Color.White,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, ColumnHeadersHeight = 40, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
        };

        public string SelectId { get; private set; }

        public string SelectName { get; private set; }

        /// <param name="sheetType">单据类型，如配送单 "DS"</param>
        public SelectBranch(string sheetType)
        {
            this.sheetType = sheetType;
            Title = "选择机构";
            Font = new Font("微软雅黑", 12F);
            Size = new Size(600, 560);
            dgvBranch.DefaultCellStyle.Font = dgvBranch.ColumnHeadersDefaultCellStyle.Font = Font;
            dgvBranch.RowTemplate.Height = 44;
            dgvBranch.Columns.Add(new DataGridViewTextBoxColumn { Name = "Id", DataPropertyName = "Id", HeaderText = "机构编码", FillWeight = 40 });
            dgvBranch.Columns.Add(new DataGridViewTextBoxColumn { Name = "Name", DataPropertyName = "Name", HeaderText = "机构名称" });
            // RowIndex -1 is the header row, so double-clicking a header does not confirm.
            dgvBranch.CellDoubleClick += (s, e) => { if (e.RowIndex > -1) OKBtn_Click(s, e); };
            enterCon query = new enterCon { Location = new Point(475, 7), Size = new Size(100, 42), BackgroundImage = Resources.btn_blue, BackgroundImageLayout = ImageLayout.Stretch,
                defaultBackImage = Resources.btn_blue, labColor = Color.White, labFont = new Font("微软雅黑", 13F), labStrText = "查询" };
            query.Click += (s, e) => Search();
            Panel top = new Panel { Dock = DockStyle.Top, Height = 56 };
            top.Controls.Add(new Label { Text = "机构编码", Location = new Point(10, 17), AutoSize = true });
            top.Controls.Add(txtId);
            top.Controls.Add(new Label { Text = "名称", Location = new Point(270, 17), AutoSize = true });
            top.Controls.Add(txtName);
            top.Controls.Add(query);
            // The Fill grid is added before the Top filter bar so the bar docks first.
            MainPanel.Controls.Add(dgvBranch);
            MainPanel.Controls.Add(top);
            Load += (s, e) => Search();
        }

        /// <summary>
        /// 按输入的编码、名称查询机构
        /// </summary>
        internal void Search()
        {
            // When offline the grid keeps whatever it showed before.
            if (!FrmPickMenuNew.isInternet)
            {
                MessageHelper.ShowInfo("断网,无法查询机构");
                return;
            }
            try
            {
                // Both filters are trimmed; empty text is passed as an empty string.
                dgvBranch.DataSource = new BranchClient().GetDCBranchListByParam(User.oper.Id, User.oper.BranchId, User.posBranchId, sheetType, txtId.Text.Trim(), txtName.Text.Trim());
            }
            catch (Exception ex)
            {
                // Service errors are shown as a message and the grid is left unchanged.
                MessageHelper.ShowInfo(ex.Message);
            }
        }

        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dgvBranch.CurrentRow;
            // There is no current row when, for example, the search returned no rows.
            if (row == null)
            {
                MessageHelper.ShowInfo("请选择机构");
                return;
            }
            // Cells are read by column Name and converted with VarToStr before the base handler
            // runs.
            SelectId = BaseUtil.VarToStr(row.Cells["Id"].Value);
            SelectName = BaseUtil.VarToStr(row.Cells["Name"].Value);
            base.OKBtn_Click(sender, e);
        }
    }
}
