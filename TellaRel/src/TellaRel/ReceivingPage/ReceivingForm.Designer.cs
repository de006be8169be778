using TellaRel.ReceivingPage.UserControls;

namespace TellaRel.ReceivingPage
{
    partial class ReceivingForm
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.DataMainControl = new System.Windows.Forms.Panel();
            this.purchaseMainControl = new TellaRel.ReceivingPage.UserControls.PurchaseMainControl();
            this.sheetItemListControls = new TellaRel.ReceivingPage.UserControls.SheetItemListControls();
            this.titleInfoControl = new TellaRel.ReceivingPage.UserControls.TitleInfoControl();
            this.funBottomBtnControl = new TellaRel.ReceivingPage.UserControls.FunBottomBtnControl();
            this.TitlePanel = new System.Windows.Forms.Panel();
            this.TitleLable = new System.Windows.Forms.Label();
            this.ClosePanel = new System.Windows.Forms.Panel();
            this.uFullBoardNum1 = new PelmeRa_Controls.CustomControls.UFullBoardNum();
            this.MainPanel.SuspendLayout();
            this.DataMainControl.SuspendLayout();
            this.TitlePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.Controls.Add(this.DataMainControl);
            this.MainPanel.Controls.Add(this.titleInfoControl);
            this.MainPanel.Controls.Add(this.funBottomBtnControl);
            this.MainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainPanel.Location = new System.Drawing.Point(0, 60);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(1214, 738);
            this.MainPanel.TabIndex = 3;
            // 
            // DataMainControl
            // 
            this.DataMainControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.DataMainControl.Controls.Add(this.purchaseMainControl);
            this.DataMainControl.Controls.Add(this.sheetItemListControls);
            this.DataMainControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.DataMainControl.Location = new System.Drawing.Point(0, 75);
            this.DataMainControl.Name = "DataMainControl";
            this.DataMainControl.Size = new System.Drawing.Size(1214, 571);
            this.DataMainControl.TabIndex = 9;
            // 
            // purchaseMainControl
            // 
            this.purchaseMainControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.purchaseMainControl.Location = new System.Drawing.Point(203, 3);
            this.purchaseMainControl.Name = "purchaseMainControl";
            this.purchaseMainControl.ReceivingWeight = 0F;
            this.purchaseMainControl.SelectCtrl = null;
            this.purchaseMainControl.SelectItemModel = null;
            this.purchaseMainControl.Size = new System.Drawing.Size(1008, 562);
            this.purchaseMainControl.TabIndex = 1;
            this.purchaseMainControl.TareWeigh = 0F;
            this.purchaseMainControl.ValuationFlag = "1";
            this.purchaseMainControl.Weight = 0F;
            // 
            // sheetItemListControls
            // 
            this.sheetItemListControls.BackColor = System.Drawing.Color.Transparent;
            this.sheetItemListControls.ItemList = null;
            this.sheetItemListControls.Location = new System.Drawing.Point(0, 0);
            this.sheetItemListControls.Margin = new System.Windows.Forms.Padding(0);
            this.sheetItemListControls.Name = "sheetItemListControls";
            this.sheetItemListControls.Size = new System.Drawing.Size(200, 555);
            this.sheetItemListControls.TabIndex = 0;
            // 
            // titleInfoControl
            // 
            this.titleInfoControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.titleInfoControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.titleInfoControl.Location = new System.Drawing.Point(0, 0);
            this.titleInfoControl.Name = "titleInfoControl";
            this.titleInfoControl.Size = new System.Drawing.Size(1214, 75);
            this.titleInfoControl.TabIndex = 7;
            // 
            // funBottomBtnControl
            // 
            this.funBottomBtnControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(39)))), ((int)(((byte)(48)))));
            this.funBottomBtnControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.funBottomBtnControl.Location = new System.Drawing.Point(0, 646);
            this.funBottomBtnControl.Name = "funBottomBtnControl";
            this.funBottomBtnControl.Size = new System.Drawing.Size(1214, 92);
            this.funBottomBtnControl.TabIndex = 8;
            // 
            // TitlePanel
            // 
            this.TitlePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(70)))), ((int)(((byte)(89)))));
            this.TitlePanel.Controls.Add(this.TitleLable);
            this.TitlePanel.Controls.Add(this.ClosePanel);
            this.TitlePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TitlePanel.Location = new System.Drawing.Point(0, 0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new System.Drawing.Size(1214, 60);
            this.TitlePanel.TabIndex = 2;
            this.TitlePanel.Resize += new System.EventHandler(this.TitlePanel_Resize);
            // 
            // TitleLable
            // 
            this.TitleLable.AutoSize = true;
            this.TitleLable.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TitleLable.ForeColor = System.Drawing.Color.White;
            this.TitleLable.Location = new System.Drawing.Point(500, 9);
            this.TitleLable.Name = "TitleLable";
            this.TitleLable.Size = new System.Drawing.Size(159, 35);
            this.TitleLable.TabIndex = 0;
            this.TitleLable.Text = "采购收货";
            this.TitleLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ClosePanel
            // 
            this.ClosePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClosePanel.BackgroundImage = global::TellaRel.Properties.Resources.Close;
            this.ClosePanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.ClosePanel.Location = new System.Drawing.Point(1153, 0);
            this.ClosePanel.Name = "ClosePanel";
            this.ClosePanel.Size = new System.Drawing.Size(60, 60);
            this.ClosePanel.TabIndex = 1;
            this.ClosePanel.Click += new System.EventHandler(this.ClosePanel_Click);
            // 
            // uFullBoardNum1
            // 
            this.uFullBoardNum1.Location = new System.Drawing.Point(97, 199);
            this.uFullBoardNum1.Name = "uFullBoardNum1";
            this.uFullBoardNum1.ShowType = null;
            this.uFullBoardNum1.Size = new System.Drawing.Size(1020, 400);
            this.uFullBoardNum1.TabIndex = 4;
            this.uFullBoardNum1.Visible = false;
            // 
            // ReceivingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1214, 798);
            this.Controls.Add(this.uFullBoardNum1);
            this.Controls.Add(this.MainPanel);
            this.Controls.Add(this.TitlePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "ReceivingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PickForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MainPanel.ResumeLayout(false);
            this.DataMainControl.ResumeLayout(false);
            this.TitlePanel.ResumeLayout(false);
            this.TitlePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.Panel TitlePanel;
        private System.Windows.Forms.Label TitleLable;
        private System.Windows.Forms.Panel ClosePanel;
        private System.Windows.Forms.Panel DataMainControl;
        protected TitleInfoControl titleInfoControl;
        protected FunBottomBtnControl funBottomBtnControl;
        protected SheetItemListControls sheetItemListControls;
        private PurchaseMainControl purchaseMainControl;
        private PelmeRa_Controls.CustomControls.UFullBoardNum uFullBoardNum1;

    }
}
