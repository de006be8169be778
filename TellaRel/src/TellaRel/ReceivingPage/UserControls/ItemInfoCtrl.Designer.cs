namespace TellaRel.ReceivingPage.UserControls
{
    partial class ItemInfoCtrl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ItemNameLable = new System.Windows.Forms.Label();
            this.Buyerlabel = new System.Windows.Forms.Label();
            this.BuyerNameLable = new System.Windows.Forms.Label();
            this.PurchaseNumDatalabel = new System.Windows.Forms.Label();
            this.PurchaseNumlabel = new System.Windows.Forms.Label();
            this.PiecesDatalabel = new System.Windows.Forms.Label();
            this.Pieceslabel = new System.Windows.Forms.Label();
            this.SupplierDatalabel = new System.Windows.Forms.Label();
            this.Supplierlabel = new System.Windows.Forms.Label();
            this.DateDataLable = new System.Windows.Forms.Label();
            this.DateLable = new System.Windows.Forms.Label();
            this.AcceptanceDataLabel = new System.Windows.Forms.Label();
            this.AcceptanceLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ItemNameLable
            // 
            this.ItemNameLable.AutoSize = true;
            this.ItemNameLable.Font = new System.Drawing.Font("微软雅黑", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemNameLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.ItemNameLable.Location = new System.Drawing.Point(5, 10);
            this.ItemNameLable.Name = "ItemNameLable";
            this.ItemNameLable.Size = new System.Drawing.Size(75, 38);
            this.ItemNameLable.TabIndex = 0;
            this.ItemNameLable.Text = "菠菜";
            this.ItemNameLable.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.ItemNameLable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.ItemNameLable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.ItemNameLable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // Buyerlabel
            // 
            this.Buyerlabel.AutoSize = true;
            this.Buyerlabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Buyerlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.Buyerlabel.Location = new System.Drawing.Point(4, 55);
            this.Buyerlabel.Name = "Buyerlabel";
            this.Buyerlabel.Size = new System.Drawing.Size(54, 20);
            this.Buyerlabel.TabIndex = 1;
            this.Buyerlabel.Text = "采购员:";
            this.Buyerlabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.Buyerlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.Buyerlabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.Buyerlabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // BuyerNameLable
            // 
            this.BuyerNameLable.AutoSize = true;
            this.BuyerNameLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.BuyerNameLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.BuyerNameLable.Location = new System.Drawing.Point(55, 55);
            this.BuyerNameLable.Name = "BuyerNameLable";
            this.BuyerNameLable.Size = new System.Drawing.Size(37, 20);
            this.BuyerNameLable.TabIndex = 2;
            this.BuyerNameLable.Text = "王五";
            this.BuyerNameLable.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.BuyerNameLable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.BuyerNameLable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.BuyerNameLable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // PurchaseNumDatalabel
            // 
            this.PurchaseNumDatalabel.AutoSize = true;
            this.PurchaseNumDatalabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PurchaseNumDatalabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.PurchaseNumDatalabel.Location = new System.Drawing.Point(69, 86);
            this.PurchaseNumDatalabel.Name = "PurchaseNumDatalabel";
            this.PurchaseNumDatalabel.Size = new System.Drawing.Size(52, 20);
            this.PurchaseNumDatalabel.TabIndex = 4;
            this.PurchaseNumDatalabel.Text = "200KG";
            this.PurchaseNumDatalabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.PurchaseNumDatalabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.PurchaseNumDatalabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.PurchaseNumDatalabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // PurchaseNumlabel
            // 
            this.PurchaseNumlabel.AutoSize = true;
            this.PurchaseNumlabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PurchaseNumlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.PurchaseNumlabel.Location = new System.Drawing.Point(4, 86);
            this.PurchaseNumlabel.Name = "PurchaseNumlabel";
            this.PurchaseNumlabel.Size = new System.Drawing.Size(68, 20);
            this.PurchaseNumlabel.TabIndex = 3;
            this.PurchaseNumlabel.Text = "采购数量:";
            this.PurchaseNumlabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.PurchaseNumlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.PurchaseNumlabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.PurchaseNumlabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // PiecesDatalabel
            // 
            this.PiecesDatalabel.AutoSize = true;
            this.PiecesDatalabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PiecesDatalabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.PiecesDatalabel.Location = new System.Drawing.Point(69, 117);
            this.PiecesDatalabel.Name = "PiecesDatalabel";
            this.PiecesDatalabel.Size = new System.Drawing.Size(31, 20);
            this.PiecesDatalabel.TabIndex = 6;
            this.PiecesDatalabel.Text = "2件";
            this.PiecesDatalabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.PiecesDatalabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.PiecesDatalabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.PiecesDatalabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // Pieceslabel
            // 
            this.Pieceslabel.AutoSize = true;
            this.Pieceslabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Pieceslabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.Pieceslabel.Location = new System.Drawing.Point(4, 117);
            this.Pieceslabel.Name = "Pieceslabel";
            this.Pieceslabel.Size = new System.Drawing.Size(68, 20);
            this.Pieceslabel.TabIndex = 5;
            this.Pieceslabel.Text = "采购件数:";
            this.Pieceslabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.Pieceslabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.Pieceslabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.Pieceslabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // SupplierDatalabel
            // 
            this.SupplierDatalabel.AutoSize = true;
            this.SupplierDatalabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SupplierDatalabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.SupplierDatalabel.Location = new System.Drawing.Point(54, 148);
            this.SupplierDatalabel.Name = "SupplierDatalabel";
            this.SupplierDatalabel.Size = new System.Drawing.Size(108, 20);
            this.SupplierDatalabel.TabIndex = 8;
            this.SupplierDatalabel.Text = "XXXXXXXXXXX";
            this.SupplierDatalabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.SupplierDatalabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.SupplierDatalabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.SupplierDatalabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // Supplierlabel
            // 
            this.Supplierlabel.AutoSize = true;
            this.Supplierlabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Supplierlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.Supplierlabel.Location = new System.Drawing.Point(4, 148);
            this.Supplierlabel.Name = "Supplierlabel";
            this.Supplierlabel.Size = new System.Drawing.Size(54, 20);
            this.Supplierlabel.TabIndex = 7;
            this.Supplierlabel.Text = "供应商:";
            this.Supplierlabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.Supplierlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.Supplierlabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.Supplierlabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // DateDataLable
            // 
            this.DateDataLable.AutoSize = true;
            this.DateDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DateDataLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.DateDataLable.Location = new System.Drawing.Point(69, 179);
            this.DateDataLable.Name = "DateDataLable";
            this.DateDataLable.Size = new System.Drawing.Size(107, 20);
            this.DateDataLable.TabIndex = 10;
            this.DateDataLable.Text = "2021年8月11日";
            this.DateDataLable.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.DateDataLable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.DateDataLable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.DateDataLable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // DateLable
            // 
            this.DateLable.AutoSize = true;
            this.DateLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DateLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.DateLable.Location = new System.Drawing.Point(4, 179);
            this.DateLable.Name = "DateLable";
            this.DateLable.Size = new System.Drawing.Size(68, 20);
            this.DateLable.TabIndex = 9;
            this.DateLable.Text = "采购时间:";
            this.DateLable.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.DateLable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.DateLable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.DateLable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // AcceptanceDataLabel
            // 
            this.AcceptanceDataLabel.AutoSize = true;
            this.AcceptanceDataLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AcceptanceDataLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(55)))), ((int)(((byte)(56)))), ((int)(((byte)(58)))));
            this.AcceptanceDataLabel.Location = new System.Drawing.Point(83, 210);
            this.AcceptanceDataLabel.Name = "AcceptanceDataLabel";
            this.AcceptanceDataLabel.Size = new System.Drawing.Size(36, 20);
            this.AcceptanceDataLabel.TabIndex = 12;
            this.AcceptanceDataLabel.Text = "0KG";
            this.AcceptanceDataLabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.AcceptanceDataLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.AcceptanceDataLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.AcceptanceDataLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // AcceptanceLabel
            // 
            this.AcceptanceLabel.AutoSize = true;
            this.AcceptanceLabel.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AcceptanceLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.AcceptanceLabel.Location = new System.Drawing.Point(4, 210);
            this.AcceptanceLabel.Name = "AcceptanceLabel";
            this.AcceptanceLabel.Size = new System.Drawing.Size(82, 20);
            this.AcceptanceLabel.TabIndex = 11;
            this.AcceptanceLabel.Text = "已验收重量:";
            this.AcceptanceLabel.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.AcceptanceLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.AcceptanceLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.AcceptanceLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            // 
            // ItemInfoCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.AcceptanceDataLabel);
            this.Controls.Add(this.AcceptanceLabel);
            this.Controls.Add(this.DateDataLable);
            this.Controls.Add(this.DateLable);
            this.Controls.Add(this.SupplierDatalabel);
            this.Controls.Add(this.Supplierlabel);
            this.Controls.Add(this.PiecesDatalabel);
            this.Controls.Add(this.Pieceslabel);
            this.Controls.Add(this.PurchaseNumDatalabel);
            this.Controls.Add(this.PurchaseNumlabel);
            this.Controls.Add(this.BuyerNameLable);
            this.Controls.Add(this.Buyerlabel);
            this.Controls.Add(this.ItemNameLable);
            this.Name = "ItemInfoCtrl";
            this.Radius = 15;
            this.Size = new System.Drawing.Size(191, 251);
            this.Click += new System.EventHandler(this.ItemInfoCtrl_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemNameLable_MouseUp);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ItemNameLable;
        private System.Windows.Forms.Label Buyerlabel;
        private System.Windows.Forms.Label PurchaseNumDatalabel;
        private System.Windows.Forms.Label PurchaseNumlabel;
        private System.Windows.Forms.Label PiecesDatalabel;
        private System.Windows.Forms.Label Pieceslabel;
        private System.Windows.Forms.Label SupplierDatalabel;
        private System.Windows.Forms.Label Supplierlabel;
        private System.Windows.Forms.Label DateDataLable;
        private System.Windows.Forms.Label DateLable;
        private System.Windows.Forms.Label AcceptanceDataLabel;
        private System.Windows.Forms.Label AcceptanceLabel;
        public string ItemName
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(ItemNameLable, value);
            }
        }
        public string PurchaseNum
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(PurchaseNumDatalabel, value);
            }
        }
        public string Pieces
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(PiecesDatalabel, value);
            }
        }
        public string SupplierData
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(SupplierDatalabel, value);
            }
        }
        public string DateData
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(DateDataLable, value);
            }
        }
        private System.Windows.Forms.Label BuyerNameLable;
        public string BuyerName
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(BuyerNameLable, value);
            }
        }
        public string Acceptance
        {
            set
            {
                PelmeRa_Controls.CtrlTool.SetLableText(AcceptanceDataLabel, value);
            }
        }

        private bool isSelect { get; set; }
        public bool IsSelect
        {
            set
            {
                if (value != isSelect)
                {
                    isSelect = value;
                    {
                        BackColor = isSelect ? System.Drawing.Color.LightCyan : System.Drawing.Color.White;
                    }
                }
            }
            get
            {
                return isSelect;
            }
        }
    }
}
