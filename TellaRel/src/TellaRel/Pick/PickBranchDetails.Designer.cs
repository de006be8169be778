namespace TellaRel.Pick
{
    partial class PickBranchDetails
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.dgvData = new System.Windows.Forms.DataGridView();
            this.kmPanel2 = new PelmeRa_Controls.CustomControls.KMPanel();
            this.kmBtnDown = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.kmBtnUp = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.txtDiff = new System.Windows.Forms.Label();
            this.kmLabel4 = new System.Windows.Forms.Label();
            this.txtAlready = new System.Windows.Forms.Label();
            this.kmLabel2 = new System.Windows.Forms.Label();
            this.txtCount = new System.Windows.Forms.Label();
            this.kmLabel3 = new System.Windows.Forms.Label();
            this.txtTotal = new PelmeRa_Controls.CustomControls.KMLabel();
            this.kmLabel1 = new System.Windows.Forms.Label();
            this.txtBranchName = new PelmeRa_Controls.CustomControls.KMLabel();
            this.lb_Name = new System.Windows.Forms.Label();
            this.pageBorder1 = new TellaRel.UserControls.function.pageBorder();
            this.No = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PickFlag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BranchId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BranchName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.LackStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Total = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Already = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Diff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).BeginInit();
            this.kmPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.dgvData);
            this.panel1.Controls.Add(this.kmPanel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(829, 569);
            this.panel1.TabIndex = 4;
            // 
            // dgvData
            // 
            this.dgvData.AllowUserToAddRows = false;
            this.dgvData.AllowUserToDeleteRows = false;
            this.dgvData.AllowUserToResizeRows = false;
            this.dgvData.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvData.BackgroundColor = System.Drawing.Color.White;
            this.dgvData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dgvData.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dgvData.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 12F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvData.ColumnHeadersHeight = 35;
            this.dgvData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.No,
            this.PickFlag,
            this.BranchId,
            this.BranchName,
            this.LackStatus,
            this.Total,
            this.Already,
            this.Diff});
            this.dgvData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvData.Font = new System.Drawing.Font("宋体", 12F);
            this.dgvData.Location = new System.Drawing.Point(0, 75);
            this.dgvData.Margin = new System.Windows.Forms.Padding(0);
            this.dgvData.MultiSelect = false;
            this.dgvData.Name = "dgvData";
            this.dgvData.ReadOnly = true;
            this.dgvData.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvData.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvData.RowHeadersVisible = false;
            this.dgvData.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dgvData.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvData.RowTemplate.Height = 60;
            this.dgvData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvData.Size = new System.Drawing.Size(829, 494);
            this.dgvData.TabIndex = 3;
            this.dgvData.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.dgvData_CellPainting);
            // 
            // kmPanel2
            // 
            this.kmPanel2.BackColor = System.Drawing.Color.White;
            this.kmPanel2.BorderColor = System.Drawing.Color.Empty;
            this.kmPanel2.Controls.Add(this.kmBtnDown);
            this.kmPanel2.Controls.Add(this.kmBtnUp);
            this.kmPanel2.Controls.Add(this.txtDiff);
            this.kmPanel2.Controls.Add(this.kmLabel4);
            this.kmPanel2.Controls.Add(this.txtAlready);
            this.kmPanel2.Controls.Add(this.kmLabel2);
            this.kmPanel2.Controls.Add(this.txtCount);
            this.kmPanel2.Controls.Add(this.kmLabel3);
            this.kmPanel2.Controls.Add(this.txtTotal);
            this.kmPanel2.Controls.Add(this.kmLabel1);
            this.kmPanel2.Controls.Add(this.txtBranchName);
            this.kmPanel2.Controls.Add(this.lb_Name);
            this.kmPanel2.CustomValidate = null;
            this.kmPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.kmPanel2.FillColorEnd = System.Drawing.Color.Empty;
            this.kmPanel2.FillColorStart = System.Drawing.Color.Empty;
            this.kmPanel2.FillMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.kmPanel2.FillStyle = default(PelmeRa_Controls.FillStyle);
            this.kmPanel2.HighLight = false;
            this.kmPanel2.Location = new System.Drawing.Point(0, 0);
            this.kmPanel2.Name = "kmPanel2";
            this.kmPanel2.ShowBorder = false;
            this.kmPanel2.Size = new System.Drawing.Size(829, 75);
            this.kmPanel2.TabIndex = 2;
            this.kmPanel2.Title = null;
            // 
            // kmBtnDown
            // 
            this.kmBtnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kmBtnDown.BackColor = System.Drawing.Color.White;
            this.kmBtnDown.BorderWidth = 1;
            this.kmBtnDown.BtnBackColor = System.Drawing.Color.White;
            this.kmBtnDown.BtnBorderColor = System.Drawing.Color.FromArgb(50, 170, 255);
            this.kmBtnDown.BtnForeColor = System.Drawing.Color.Black;
            this.kmBtnDown.EnableBackColor = System.Drawing.Color.LightGray;
            this.kmBtnDown.EnableForeColor = System.Drawing.Color.White;
            this.kmBtnDown.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.kmBtnDown.FlatAppearance.BorderSize = 0;
            this.kmBtnDown.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.kmBtnDown.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.kmBtnDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.kmBtnDown.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kmBtnDown.ForeColor = System.Drawing.Color.White;
            this.kmBtnDown.HoverBackColor = System.Drawing.Color.White;
            this.kmBtnDown.HoverForeColor = System.Drawing.Color.Black;
            this.kmBtnDown.IsMultiLine = false;
            this.kmBtnDown.Location = new System.Drawing.Point(734, 3);
            this.kmBtnDown.Name = "kmBtnDown";
            this.kmBtnDown.PressBackColor = System.Drawing.Color.White;
            this.kmBtnDown.PressForeColor = System.Drawing.Color.Black;
            this.kmBtnDown.Radius = 5;
            this.kmBtnDown.Size = new System.Drawing.Size(92, 40);
            this.kmBtnDown.TabIndex = 185;
            this.kmBtnDown.Text = "下一页";
            this.kmBtnDown.UseVisualStyleBackColor = false;
            this.kmBtnDown.Click += new System.EventHandler(this.kmBtnDown_Click);
            // 
            // kmBtnUp
            // 
            this.kmBtnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.kmBtnUp.BackColor = System.Drawing.Color.Transparent;
            this.kmBtnUp.BorderWidth = 1;
            this.kmBtnUp.BtnBackColor = System.Drawing.Color.White;
            this.kmBtnUp.BtnBorderColor = System.Drawing.Color.FromArgb(50, 170, 255);
            this.kmBtnUp.BtnForeColor = System.Drawing.Color.Black;
            this.kmBtnUp.EnableBackColor = System.Drawing.Color.LightGray;
            this.kmBtnUp.EnableForeColor = System.Drawing.Color.White;
            this.kmBtnUp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.kmBtnUp.FlatAppearance.BorderSize = 0;
            this.kmBtnUp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.kmBtnUp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.kmBtnUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.kmBtnUp.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.kmBtnUp.ForeColor = System.Drawing.Color.White;
            this.kmBtnUp.HoverBackColor = System.Drawing.Color.White;
            this.kmBtnUp.HoverForeColor = System.Drawing.Color.Black;
            this.kmBtnUp.IsMultiLine = false;
            this.kmBtnUp.Location = new System.Drawing.Point(636, 3);
            this.kmBtnUp.Name = "kmBtnUp";
            this.kmBtnUp.PressBackColor = System.Drawing.Color.White;
            this.kmBtnUp.PressForeColor = System.Drawing.Color.Black;
            this.kmBtnUp.Radius = 5;
            this.kmBtnUp.Size = new System.Drawing.Size(92, 40);
            this.kmBtnUp.TabIndex = 184;
            this.kmBtnUp.Text = "上一页";
            this.kmBtnUp.UseVisualStyleBackColor = false;
            this.kmBtnUp.Click += new System.EventHandler(this.kmBtnUp_Click);
            // 
            // txtDiff
            // 
            this.txtDiff.AutoSize = true;
            this.txtDiff.Font = new System.Drawing.Font("宋体", 14F);
            this.txtDiff.ForeColor = System.Drawing.Color.Red;
            this.txtDiff.Location = new System.Drawing.Point(507, 50);
            this.txtDiff.Name = "txtDiff";
            this.txtDiff.Size = new System.Drawing.Size(19, 19);
            this.txtDiff.TabIndex = 0;
            this.txtDiff.Text = "0";
            // 
            // kmLabel4
            // 
            this.kmLabel4.AutoSize = true;
            this.kmLabel4.Font = new System.Drawing.Font("宋体", 14F);
            this.kmLabel4.Location = new System.Drawing.Point(412, 50);
            this.kmLabel4.Name = "kmLabel4";
            this.kmLabel4.Size = new System.Drawing.Size(95, 19);
            this.kmLabel4.TabIndex = 0;
            this.kmLabel4.Text = "未拣数量:";
            // 
            // txtAlready
            // 
            this.txtAlready.AutoSize = true;
            this.txtAlready.Font = new System.Drawing.Font("宋体", 14F);
            this.txtAlready.ForeColor = System.Drawing.Color.FromArgb(3, 255, 188);
            this.txtAlready.Location = new System.Drawing.Point(328, 50);
            this.txtAlready.Name = "txtAlready";
            this.txtAlready.Size = new System.Drawing.Size(19, 19);
            this.txtAlready.TabIndex = 0;
            this.txtAlready.Text = "0";
            // 
            // kmLabel2
            // 
            this.kmLabel2.AutoSize = true;
            this.kmLabel2.Font = new System.Drawing.Font("宋体", 14F);
            this.kmLabel2.Location = new System.Drawing.Point(231, 50);
            this.kmLabel2.Name = "kmLabel2";
            this.kmLabel2.Size = new System.Drawing.Size(95, 19);
            this.kmLabel2.TabIndex = 0;
            this.kmLabel2.Text = "已拣数量:";
            // 
            // txtCount
            // 
            this.txtCount.AutoSize = true;
            this.txtCount.Font = new System.Drawing.Font("宋体", 14F);
            this.txtCount.Location = new System.Drawing.Point(498, 17);
            this.txtCount.Name = "txtCount";
            this.txtCount.Size = new System.Drawing.Size(19, 19);
            this.txtCount.TabIndex = 0;
            this.txtCount.Text = "0";
            // 
            // kmLabel3
            // 
            this.kmLabel3.AutoSize = true;
            this.kmLabel3.Font = new System.Drawing.Font("宋体", 14F);
            this.kmLabel3.Location = new System.Drawing.Point(412, 18);
            this.kmLabel3.Name = "kmLabel3";
            this.kmLabel3.Size = new System.Drawing.Size(76, 19);
            this.kmLabel3.TabIndex = 0;
            this.kmLabel3.Text = "品项数:";
            // 
            // txtTotal
            // 
            this.txtTotal.AutoSize = true;
            this.txtTotal.Font = new System.Drawing.Font("宋体", 14F);
            this.txtTotal.Location = new System.Drawing.Point(149, 50);
            this.txtTotal.Name = "txtTotal";
            this.txtTotal.Size = new System.Drawing.Size(19, 19);
            this.txtTotal.TabIndex = 0;
            this.txtTotal.Text = "0";
            // 
            // kmLabel1
            // 
            this.kmLabel1.AutoSize = true;
            this.kmLabel1.Font = new System.Drawing.Font("宋体", 14F);
            this.kmLabel1.Location = new System.Drawing.Point(13, 50);
            this.kmLabel1.Name = "kmLabel1";
            this.kmLabel1.Size = new System.Drawing.Size(133, 19);
            this.kmLabel1.TabIndex = 0;
            this.kmLabel1.Text = "当前拣货数量:";
            // 
            // txtBranchName
            // 
            this.txtBranchName.AutoSize = true;
            this.txtBranchName.Font = new System.Drawing.Font("宋体", 14F);
            this.txtBranchName.Location = new System.Drawing.Point(107, 17);
            this.txtBranchName.Name = "txtBranchName";
            this.txtBranchName.Size = new System.Drawing.Size(299, 19);
            this.txtBranchName.TabIndex = 1;
            this.txtBranchName.Text = "商品";
            // 
            // lb_Name
            // 
            this.lb_Name.AutoSize = true;
            this.lb_Name.Font = new System.Drawing.Font("宋体", 14F);
            this.lb_Name.Location = new System.Drawing.Point(13, 17);
            this.lb_Name.Name = "lb_Name";
            this.lb_Name.Size = new System.Drawing.Size(95, 19);
            this.lb_Name.TabIndex = 0;
            this.lb_Name.Text = "商品名称:";
            // 
            // pageBorder1
            // 
            this.pageBorder1.BackColor = System.Drawing.Color.White;
            this.pageBorder1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageBorder1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pageBorder1.labStrText = "机构明细页面";
            this.pageBorder1.Location = new System.Drawing.Point(0, 0);
            this.pageBorder1.Margin = new System.Windows.Forms.Padding(0);
            this.pageBorder1.Name = "pageBorder1";
            this.pageBorder1.ShowClose = true;
            this.pageBorder1.panel5.Controls.Add(this.panel1);
            this.pageBorder1.Size = new System.Drawing.Size(800, 600);
            this.pageBorder1.TabIndex = 3;
            this.pageBorder1.TitleBackColor = System.Drawing.Color.FromArgb(97, 116, 140);
            // 
            // No
            // 
            this.No.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.No.HeaderText = "序号";
            this.No.Name = "No";
            this.No.ReadOnly = true;
            this.No.Width = 65;
            // 
            // PickFlag
            // 
            this.PickFlag.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.PickFlag.HeaderText = "拣货标识";
            this.PickFlag.Name = "PickFlag";
            this.PickFlag.ReadOnly = true;
            this.PickFlag.Width = 97;
            // 
            // BranchId
            // 
            this.BranchId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.BranchId.HeaderText = "机构编号";
            this.BranchId.Name = "BranchId";
            this.BranchId.ReadOnly = true;
            this.BranchId.Width = 97;
            // 
            // BranchName
            // 
            this.BranchName.HeaderText = "机构名称";
            this.BranchName.Name = "BranchName";
            this.BranchName.ReadOnly = true;
            // 
            // LackStatus
            // 
            this.LackStatus.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.LackStatus.HeaderText = "缺货标识";
            this.LackStatus.Name = "LackStatus";
            this.LackStatus.ReadOnly = true;
            this.LackStatus.Width = 97;
            // 
            // Total
            // 
            this.Total.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.Total.HeaderText = "拣货数量";
            this.Total.Name = "Total";
            this.Total.ReadOnly = true;
            this.Total.Width = 97;
            // 
            // Already
            // 
            this.Already.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle4.ForeColor = System.Drawing.Color.FromArgb(3, 255, 188);
            this.Already.DefaultCellStyle = dataGridViewCellStyle4;
            this.Already.HeaderText = "已拣数量";
            this.Already.Name = "Already";
            this.Already.ReadOnly = true;
            this.Already.Width = 97;
            // 
            // Diff
            // 
            this.Diff.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Red;
            this.Diff.DefaultCellStyle = dataGridViewCellStyle5;
            this.Diff.HeaderText = "未拣数量";
            this.Diff.Name = "Diff";
            this.Diff.ReadOnly = true;
            this.Diff.Width = 97;
            // 
            // PickBranchDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(831, 600);
            this.Controls.Add(this.pageBorder1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PickBranchDetails";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PickBranchDetails";
            this.Load += new System.EventHandler(this.PickBranchDetails_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvData)).EndInit();
            this.kmPanel2.ResumeLayout(false);
            this.kmPanel2.PerformLayout();
            this.ResumeLayout(false);
        }

        private TellaRel.UserControls.function.pageBorder pageBorder1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dgvData;
        private PelmeRa_Controls.CustomControls.KMPanel kmPanel2;
        private System.Windows.Forms.Label txtDiff;
        private System.Windows.Forms.Label kmLabel4;
        private System.Windows.Forms.Label txtAlready;
        private System.Windows.Forms.Label kmLabel2;
        private System.Windows.Forms.Label txtCount;
        private System.Windows.Forms.Label kmLabel3;
        private PelmeRa_Controls.CustomControls.KMLabel txtTotal;
        private System.Windows.Forms.Label kmLabel1;
        private PelmeRa_Controls.CustomControls.KMLabel txtBranchName;
        private System.Windows.Forms.Label lb_Name;
        private PelmeRa_Controls.CustomControls.RadiusButton kmBtnDown;
        private PelmeRa_Controls.CustomControls.RadiusButton kmBtnUp;
        private System.Windows.Forms.DataGridViewTextBoxColumn No;
        private System.Windows.Forms.DataGridViewTextBoxColumn PickFlag;
        private System.Windows.Forms.DataGridViewTextBoxColumn BranchId;
        private System.Windows.Forms.DataGridViewTextBoxColumn BranchName;
        private System.Windows.Forms.DataGridViewTextBoxColumn LackStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn Total;
        private System.Windows.Forms.DataGridViewTextBoxColumn Already;
        private System.Windows.Forms.DataGridViewTextBoxColumn Diff;
    }
}
