namespace TellaRel.Pick.UserControls
{
    partial class TareSettingControl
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ItemBlockPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panelInfo = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // ItemBlockPanel
            // 
            this.ItemBlockPanel.BackColor = System.Drawing.Color.Transparent;
            this.ItemBlockPanel.ColumnCount = 4;
            this.ItemBlockPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ItemBlockPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.ItemBlockPanel.Location = new System.Drawing.Point(10, 5);
            this.ItemBlockPanel.Name = "ItemBlockPanel";
            this.ItemBlockPanel.RowCount = 4;
            this.ItemBlockPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ItemBlockPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.ItemBlockPanel.Size = new System.Drawing.Size(600, 320);
            this.ItemBlockPanel.TabIndex = 168;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 12F);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.label1.Location = new System.Drawing.Point(35, 337);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(176, 16);
            this.label1.TabIndex = 170;
            this.label1.Text = "最多只能选择2个预置筐";
            // 
            // panelInfo
            // 
            this.panelInfo.AllowDrop = true;
            this.panelInfo.AutoSize = true;
            this.panelInfo.BackgroundImage = global::TellaRel.Properties.Resources.info;
            this.panelInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelInfo.Cursor = System.Windows.Forms.Cursors.No;
            this.panelInfo.Location = new System.Drawing.Point(10, 335);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(20, 20);
            this.panelInfo.TabIndex = 171;
            // 
            // TareSettingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ItemBlockPanel);
            this.Name = "TareSettingControl";
            this.Size = new System.Drawing.Size(610, 370);
            this.Load += new System.EventHandler(this.TareSettingControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel ItemBlockPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelInfo;


    }
}
