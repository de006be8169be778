namespace TellaRel.Pick.UserControls
{
    partial class PickItemListControls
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

        private void InitializeComponent()
        {
            this.ListLitemCtrl = new System.Windows.Forms.Panel();
            this.BtnPanle = new System.Windows.Forms.Panel();
            this.PrePageBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.NextPageBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.BtnPanle.SuspendLayout();
            this.SuspendLayout();
            // 
            // ListLitemCtrl
            // 
            this.ListLitemCtrl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ListLitemCtrl.Location = new System.Drawing.Point(0, 0);
            this.ListLitemCtrl.Margin = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.ListLitemCtrl.Name = "ListLitemCtrl";
            this.ListLitemCtrl.Size = new System.Drawing.Size(250, 686);
            this.ListLitemCtrl.TabIndex = 4;
            // 
            // BtnPanle
            // 
            this.BtnPanle.BackColor = System.Drawing.Color.Transparent;
            this.BtnPanle.Controls.Add(this.PrePageBtn);
            this.BtnPanle.Controls.Add(this.NextPageBtn);
            this.BtnPanle.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BtnPanle.Location = new System.Drawing.Point(0, 686);
            this.BtnPanle.Margin = new System.Windows.Forms.Padding(0);
            this.BtnPanle.Name = "BtnPanle";
            this.BtnPanle.Size = new System.Drawing.Size(250, 74);
            this.BtnPanle.TabIndex = 5;
            // 
            // PrePageBtn
            // 
            this.PrePageBtn.BackColor = System.Drawing.Color.Transparent;
            this.PrePageBtn.BorderWidth = 1;
            this.PrePageBtn.BtnBackColor = System.Drawing.Color.FromArgb(255, 41, 46, 58);
            this.PrePageBtn.BtnBorderColor = System.Drawing.Color.FromArgb(82, 90, 106);
            this.PrePageBtn.BtnForeColor = System.Drawing.Color.White;
            this.PrePageBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.PrePageBtn.EnableForeColor = System.Drawing.Color.White;
            this.PrePageBtn.FlatAppearance.BorderSize = 0;
            this.PrePageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PrePageBtn.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PrePageBtn.ForeColor = System.Drawing.Color.Black;
            this.PrePageBtn.HoverBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.PrePageBtn.HoverForeColor = System.Drawing.Color.White;
            this.PrePageBtn.IsMultiLine = false;
            this.PrePageBtn.Location = new System.Drawing.Point(16, 18);
            this.PrePageBtn.Name = "PrePageBtn";
            this.PrePageBtn.PressBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.PrePageBtn.PressForeColor = System.Drawing.Color.White;
            this.PrePageBtn.Radius = 2;
            this.PrePageBtn.Size = new System.Drawing.Size(80, 40);
            this.PrePageBtn.TabIndex = 5;
            this.PrePageBtn.Text = "上一页";
            this.PrePageBtn.UseVisualStyleBackColor = false;
            this.PrePageBtn.Click += new System.EventHandler(this.PrePageBtn_Click);
            // 
            // NextPageBtn
            // 
            this.NextPageBtn.BackColor = System.Drawing.Color.Transparent;
            this.NextPageBtn.BorderWidth = 1;
            this.NextPageBtn.BtnBackColor = System.Drawing.Color.FromArgb(255, 41, 46, 58);
            this.NextPageBtn.BtnBorderColor = System.Drawing.Color.FromArgb(82, 90, 106);
            this.NextPageBtn.BtnForeColor = System.Drawing.Color.White;
            this.NextPageBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.NextPageBtn.EnableForeColor = System.Drawing.Color.White;
            this.NextPageBtn.FlatAppearance.BorderSize = 0;
            this.NextPageBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NextPageBtn.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NextPageBtn.ForeColor = System.Drawing.Color.Black;
            this.NextPageBtn.HoverBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.NextPageBtn.HoverForeColor = System.Drawing.Color.White;
            this.NextPageBtn.IsMultiLine = false;
            this.NextPageBtn.Location = new System.Drawing.Point(141, 18);
            this.NextPageBtn.Name = "NextPageBtn";
            this.NextPageBtn.PressBackColor = System.Drawing.SystemColors.MenuHighlight;
            this.NextPageBtn.PressForeColor = System.Drawing.Color.White;
            this.NextPageBtn.Radius = 2;
            this.NextPageBtn.Size = new System.Drawing.Size(80, 40);
            this.NextPageBtn.TabIndex = 6;
            this.NextPageBtn.Text = "下一页";
            this.NextPageBtn.UseVisualStyleBackColor = false;
            this.NextPageBtn.Click += new System.EventHandler(this.NextPageBtn_Click);
            // 
            // PickItemListControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.BtnPanle);
            this.Controls.Add(this.ListLitemCtrl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PickItemListControls";
            this.Size = new System.Drawing.Size(180, 760);
            this.Resize += new System.EventHandler(this.PickItemListControls_Resize);
            this.BtnPanle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel ListLitemCtrl;
        private PelmeRa_Controls.CustomControls.RadiusButton PrePageBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton NextPageBtn;
        private System.Windows.Forms.Panel BtnPanle;
    }
}
