namespace TellaRel.ReceivingPage.UserControls
{
    partial class ReceivingInfoControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.inputPurchaseQty = new TellaRel.UserControls.TextBox.TextBox_Number();
            this.inputSubAmt = new TellaRel.UserControls.TextBox.TextBox_Number();
            this.rbOperId = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.rbSupplierId = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Numberlabel = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.newKeyNum1 = new TellaRel.UserControls.NewKeyNum();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.panel1.Controls.Add(this.inputPurchaseQty);
            this.panel1.Controls.Add(this.inputSubAmt);
            this.panel1.Controls.Add(this.rbOperId);
            this.panel1.Controls.Add(this.rbSupplierId);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Numberlabel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(1, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(409, 318);
            this.panel1.TabIndex = 0;
            // 
            // inputPurchaseQty
            // 
            this.inputPurchaseQty.BackColor = System.Drawing.Color.Transparent;
            this.inputPurchaseQty.DefaultText = "";
            this.inputPurchaseQty.ForeColor = System.Drawing.SystemColors.WindowText;
            this.inputPurchaseQty.FormatNum = 3;
            this.inputPurchaseQty.Location = new System.Drawing.Point(143, 263);
            this.inputPurchaseQty.Name = "inputPurchaseQty";
            this.inputPurchaseQty.Size = new System.Drawing.Size(245, 40);
            this.inputPurchaseQty.TabIndex = 30;
            // 
            // inputSubAmt
            // 
            this.inputSubAmt.BackColor = System.Drawing.Color.Transparent;
            this.inputSubAmt.DefaultText = "";
            this.inputSubAmt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.inputSubAmt.FormatNum = 3;
            this.inputSubAmt.Location = new System.Drawing.Point(143, 183);
            this.inputSubAmt.Name = "inputSubAmt";
            this.inputSubAmt.Size = new System.Drawing.Size(245, 40);
            this.inputSubAmt.TabIndex = 29;
            // 
            // rbOperId
            // 
            this.rbOperId.BackColor = System.Drawing.Color.Transparent;
            this.rbOperId.BorderWidth = 2;
            this.rbOperId.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.rbOperId.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.rbOperId.BtnForeColor = System.Drawing.Color.White;
            this.rbOperId.EnableBackColor = System.Drawing.Color.LightGray;
            this.rbOperId.EnableForeColor = System.Drawing.Color.White;
            this.rbOperId.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.rbOperId.FlatAppearance.BorderSize = 0;
            this.rbOperId.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.rbOperId.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.rbOperId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbOperId.Font = new System.Drawing.Font("黑体", 17F);
            this.rbOperId.HoverBackColor = System.Drawing.Color.White;
            this.rbOperId.HoverForeColor = System.Drawing.Color.Black;
            this.rbOperId.IsMultiLine = true;
            this.rbOperId.Location = new System.Drawing.Point(143, 18);
            this.rbOperId.Name = "rbOperId";
            this.rbOperId.PressBackColor = System.Drawing.Color.White;
            this.rbOperId.PressForeColor = System.Drawing.Color.Transparent;
            this.rbOperId.Radius = 10;
            this.rbOperId.Size = new System.Drawing.Size(245, 50);
            this.rbOperId.TabIndex = 27;
            this.rbOperId.Text = "选择采购员";
            this.rbOperId.UseVisualStyleBackColor = false;
            this.rbOperId.Click += new System.EventHandler(this.rbOperId_Click);
            // 
            // rbSupplierId
            // 
            this.rbSupplierId.BackColor = System.Drawing.Color.Transparent;
            this.rbSupplierId.BorderWidth = 2;
            this.rbSupplierId.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.rbSupplierId.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.rbSupplierId.BtnForeColor = System.Drawing.Color.White;
            this.rbSupplierId.EnableBackColor = System.Drawing.Color.LightGray;
            this.rbSupplierId.EnableForeColor = System.Drawing.Color.White;
            this.rbSupplierId.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.rbSupplierId.FlatAppearance.BorderSize = 0;
            this.rbSupplierId.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.rbSupplierId.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.rbSupplierId.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.rbSupplierId.Font = new System.Drawing.Font("黑体", 17F);
            this.rbSupplierId.HoverBackColor = System.Drawing.Color.White;
            this.rbSupplierId.HoverForeColor = System.Drawing.Color.Black;
            this.rbSupplierId.IsMultiLine = true;
            this.rbSupplierId.Location = new System.Drawing.Point(143, 98);
            this.rbSupplierId.Name = "rbSupplierId";
            this.rbSupplierId.PressBackColor = System.Drawing.Color.White;
            this.rbSupplierId.PressForeColor = System.Drawing.Color.Transparent;
            this.rbSupplierId.Radius = 10;
            this.rbSupplierId.Size = new System.Drawing.Size(245, 50);
            this.rbSupplierId.TabIndex = 25;
            this.rbSupplierId.Text = "选择供应商";
            this.rbSupplierId.UseVisualStyleBackColor = false;
            this.rbSupplierId.Click += new System.EventHandler(this.rbSupplierId_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("宋体", 18F);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(7, 270);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(130, 24);
            this.label3.TabIndex = 24;
            this.label3.Text = "采购数量：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("宋体", 18F);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(7, 190);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.TabIndex = 23;
            this.label2.Text = "采购金额：";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 18F);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(31, 110);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(106, 24);
            this.label1.TabIndex = 22;
            this.label1.Text = "供应商：";
            // 
            // Numberlabel
            // 
            this.Numberlabel.AutoSize = true;
            this.Numberlabel.Font = new System.Drawing.Font("宋体", 18F);
            this.Numberlabel.ForeColor = System.Drawing.Color.White;
            this.Numberlabel.Location = new System.Drawing.Point(31, 30);
            this.Numberlabel.Name = "Numberlabel";
            this.Numberlabel.Size = new System.Drawing.Size(106, 24);
            this.Numberlabel.TabIndex = 21;
            this.Numberlabel.Text = "采购员：";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.newKeyNum1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(414, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(285, 318);
            this.panel2.TabIndex = 1;
            // 
            // newKeyNum1
            // 
            this.newKeyNum1.BackColor = System.Drawing.Color.Transparent;
            this.newKeyNum1.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.newKeyNum1.BtnBackStyle = System.Windows.Forms.BorderStyle.None;
            this.newKeyNum1.BtnForeColor = System.Drawing.Color.Transparent;
            this.newKeyNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newKeyNum1.Location = new System.Drawing.Point(0, 0);
            this.newKeyNum1.Margin = new System.Windows.Forms.Padding(0);
            this.newKeyNum1.Name = "newKeyNum1";
            this.newKeyNum1.PanBackStyle = System.Windows.Forms.BorderStyle.None;
            this.newKeyNum1.Size = new System.Drawing.Size(285, 318);
            this.newKeyNum1.TabIndex = 2;
            // 
            // ReceivingInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Name = "ReceivingInfoControl";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(700, 320);
            this.Load += new System.EventHandler(this.ItemClsControl_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label Numberlabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private PelmeRa_Controls.CustomControls.RadiusButton rbSupplierId;
        private PelmeRa_Controls.CustomControls.RadiusButton rbOperId;
        private TellaRel.UserControls.NewKeyNum newKeyNum1;
        private TellaRel.UserControls.TextBox.TextBox_Number inputSubAmt;
        private TellaRel.UserControls.TextBox.TextBox_Number inputPurchaseQty;
    }
}
