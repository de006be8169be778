namespace TellaRel.ReceivingPage.UserControls
{
    partial class ItemModuleListCtrl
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.itemAddCtrl1 = new TellaRel.ReceivingPage.UserControls.ItemAddCtrl();
            this.ListDataPanel = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // itemAddCtrl1
            // 
            this.itemAddCtrl1.ActiveBackColor = System.Drawing.Color.Empty;
            this.itemAddCtrl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.itemAddCtrl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.itemAddCtrl1.ForeColor = System.Drawing.SystemColors.Control;
            this.itemAddCtrl1.IsActive = false;
            this.itemAddCtrl1.Location = new System.Drawing.Point(0, 0);
            this.itemAddCtrl1.Name = "itemAddCtrl1";
            this.itemAddCtrl1.Radius = 25;
            this.itemAddCtrl1.Size = new System.Drawing.Size(193, 265);
            this.itemAddCtrl1.TabIndex = 0;
            // 
            // ListDataPanel
            // 
            this.ListDataPanel.Location = new System.Drawing.Point(0, 0);
            this.ListDataPanel.Name = "ListDataPanel";
            this.ListDataPanel.Size = new System.Drawing.Size(527, 277);
            this.ListDataPanel.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ListDataPanel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 277);
            this.panel1.TabIndex = 1;
            // 
            // ItemModuleListCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.Controls.Add(this.panel1);
            this.Name = "ItemModuleListCtrl";
            this.Size = new System.Drawing.Size(850, 277);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ItemModuleListCtrl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ItemModuleListCtrl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ItemModuleListCtrl_MouseUp);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private ItemAddCtrl itemAddCtrl1;
        private System.Windows.Forms.Panel ListDataPanel;
        private System.Windows.Forms.Panel panel1;
    }
}
