namespace TellaRel.SheetInfo
{
    partial class Sheet_SupplierDeliveryReceivingInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelHeader = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnSave = new TellaRel.UserControls.enterCon();
            this.btnChangeNumber = new TellaRel.UserControls.enterCon();
            this.btnChangePrice = new TellaRel.UserControls.enterCon();
            this.btnSupplierId = new TellaRel.UserControls.enterCon();
            this.lb_SupplierId = new System.Windows.Forms.Label();
            this.txt_SupplierId = new System.Windows.Forms.TextBox();
            this.sheetWeight1 = new TellaRel.UserControls.SheetInfo.SheetWeight();
            this.panel11 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.tableLayoutPanelHeader.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.tableLayoutPanelHeader);
            // 
            // tableLayoutPanelHeader
            // 
            this.tableLayoutPanelHeader.ColumnCount = 2;
            this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanelHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelHeader.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanelHeader.Controls.Add(this.sheetWeight1, 1, 0);
            this.tableLayoutPanelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelHeader.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelHeader.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanelHeader.Name = "tableLayoutPanelHeader";
            this.tableLayoutPanelHeader.RowCount = 1;
            this.tableLayoutPanelHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelHeader.Size = new System.Drawing.Size(800, 69);
            this.tableLayoutPanelHeader.TabIndex = 147;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnSave);
            this.panel3.Controls.Add(this.btnChangeNumber);
            this.panel3.Controls.Add(this.btnChangePrice);
            this.panel3.Controls.Add(this.btnSupplierId);
            this.panel3.Controls.Add(this.lb_SupplierId);
            this.panel3.Controls.Add(this.txt_SupplierId);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(594, 63);
            this.panel3.TabIndex = 171;
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSave.defaultBackImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnSave.IsActive = 0;
            this.btnSave.labColor = System.Drawing.Color.White;
            this.btnSave.labFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnSave.labImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSave.labStrText = "保存";
            this.btnSave.Location = new System.Drawing.Point(513, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 45);
            this.btnSave.TabIndex = 177;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnChangeNumber
            // 
            this.btnChangeNumber.BackgroundImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnChangeNumber.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangeNumber.defaultBackImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnChangeNumber.IsActive = 0;
            this.btnChangeNumber.labColor = System.Drawing.Color.White;
            this.btnChangeNumber.labFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnChangeNumber.labImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangeNumber.labStrText = "改数量";
            this.btnChangeNumber.Location = new System.Drawing.Point(424, 7);
            this.btnChangeNumber.Name = "btnChangeNumber";
            this.btnChangeNumber.Size = new System.Drawing.Size(75, 45);
            this.btnChangeNumber.TabIndex = 177;
            this.btnChangeNumber.Click += new System.EventHandler(this.btnChangeNumber_Click);
            // 
            // btnChangePrice
            // 
            this.btnChangePrice.BackgroundImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnChangePrice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangePrice.defaultBackImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnChangePrice.IsActive = 0;
            this.btnChangePrice.labColor = System.Drawing.Color.White;
            this.btnChangePrice.labFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnChangePrice.labImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnChangePrice.labStrText = "改价格";
            this.btnChangePrice.Location = new System.Drawing.Point(336, 7);
            this.btnChangePrice.Name = "btnChangePrice";
            this.btnChangePrice.Size = new System.Drawing.Size(75, 45);
            this.btnChangePrice.TabIndex = 177;
            this.btnChangePrice.Click += new System.EventHandler(this.btnChangePrice_Click);
            // 
            // btnSupplierId
            // 
            this.btnSupplierId.BackgroundImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnSupplierId.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSupplierId.defaultBackImage = global::TellaRel.Properties.Resources.btn_blue;
            this.btnSupplierId.IsActive = 0;
            this.btnSupplierId.labColor = System.Drawing.Color.White;
            this.btnSupplierId.labFont = new System.Drawing.Font("微软雅黑", 11F);
            this.btnSupplierId.labImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnSupplierId.labStrText = "选择";
            this.btnSupplierId.Location = new System.Drawing.Point(248, 7);
            this.btnSupplierId.Name = "btnSupplierId";
            this.btnSupplierId.Size = new System.Drawing.Size(75, 45);
            this.btnSupplierId.TabIndex = 177;
            this.btnSupplierId.Click += new System.EventHandler(this.btnSupplierId_eleClick);
            // 
            // lb_SupplierId
            // 
            this.lb_SupplierId.AutoSize = true;
            this.lb_SupplierId.Font = new System.Drawing.Font("宋体", 13F);
            this.lb_SupplierId.Location = new System.Drawing.Point(1, 19);
            this.lb_SupplierId.Name = "lb_SupplierId";
            this.lb_SupplierId.Size = new System.Drawing.Size(80, 18);
            this.lb_SupplierId.TabIndex = 166;
            this.lb_SupplierId.Text = "供应商：";
            // 
            // txt_SupplierId
            // 
            this.txt_SupplierId.BackColor = System.Drawing.Color.White;
            this.txt_SupplierId.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txt_SupplierId.Font = new System.Drawing.Font("宋体", 13F);
            this.txt_SupplierId.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txt_SupplierId.Location = new System.Drawing.Point(86, 13);
            this.txt_SupplierId.Name = "txt_SupplierId";
            this.txt_SupplierId.ReadOnly = true;
            this.txt_SupplierId.Size = new System.Drawing.Size(150, 27);
            this.txt_SupplierId.TabIndex = 138;
            // 
            // sheetWeight1
            // 
            this.sheetWeight1.Location = new System.Drawing.Point(603, 3);
            this.sheetWeight1.Name = "sheetWeight1";
            this.sheetWeight1.Size = new System.Drawing.Size(194, 63);
            this.sheetWeight1.TabIndex = 172;
            // 
            // panel11
            // 
            this.panel11.AutoSize = true;
            this.panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel11.Location = new System.Drawing.Point(350, 0);
            this.panel11.Margin = new System.Windows.Forms.Padding(0);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(250, 79);
            this.panel11.TabIndex = 144;
            // 
            // panel5
            // 
            this.panel5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel5.Location = new System.Drawing.Point(48, 17);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(175, 27);
            this.panel5.TabIndex = 167;
            // 
            // Sheet_SupplierDeliveryReceivingInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(251)))), ((int)(((byte)(251)))));
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Sheet_SupplierDeliveryReceivingInfo";
            this.Text = "DeliveryReceivingInfo";
            this.panel2.ResumeLayout(false);
            this.tableLayoutPanelHeader.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelHeader;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.TextBox txt_SupplierId;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label lb_SupplierId;
        private TellaRel.UserControls.enterCon btnSupplierId;
        private TellaRel.UserControls.SheetInfo.SheetWeight sheetWeight1;
        private TellaRel.UserControls.enterCon btnSave;
        private TellaRel.UserControls.enterCon btnChangeNumber;
        private TellaRel.UserControls.enterCon btnChangePrice;
    }
}
