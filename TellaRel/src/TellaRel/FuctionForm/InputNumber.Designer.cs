namespace TellaRel.FuctionForm
{
    partial class InputNumber
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TellaRel.UserControls.NewKeyNum newKeyNum1;
        private TellaRel.UserControls.TextBox.TextBox_Watermark ucQuantityTxt;
        private TellaRel.UserControls.NewKeyNum newKeyNum2;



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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputNumber));
            this.ucQuantityTxt = new TellaRel.UserControls.TextBox.TextBox_Watermark();
            this.newKeyNum1 = new TellaRel.UserControls.NewKeyNum();
            this.panel7.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.ucQuantityTxt);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.newKeyNum1);
            // 
            // lblTitle
            // 
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            // 
            // ucQuantityTxt
            // 
            this.ucQuantityTxt.BackColor = System.Drawing.Color.Transparent;
            this.ucQuantityTxt.DefaultText = "请输入数值0-9999";
            this.ucQuantityTxt.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ucQuantityTxt.FormatNum = 3;
            this.ucQuantityTxt.Location = new System.Drawing.Point(21, 19);
            this.ucQuantityTxt.Name = "ucQuantityTxt";
            this.ucQuantityTxt.Size = new System.Drawing.Size(346, 60);
            this.ucQuantityTxt.TabIndex = 1;
            // 
            // newKeyNum1
            // 
            this.newKeyNum1.BackColor = System.Drawing.Color.White;
            this.newKeyNum1.BtnBackColor = System.Drawing.Color.Transparent;
            this.newKeyNum1.BtnBackStyle = System.Windows.Forms.BorderStyle.None;
            this.newKeyNum1.BtnForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(81)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.newKeyNum1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.newKeyNum1.Location = new System.Drawing.Point(0, 0);
            this.newKeyNum1.Margin = new System.Windows.Forms.Padding(0);
            this.newKeyNum1.Name = "newKeyNum1";
            this.newKeyNum1.PanBackStyle = System.Windows.Forms.BorderStyle.None;
            this.newKeyNum1.Size = new System.Drawing.Size(378, 252);
            this.newKeyNum1.TabIndex = 2;
            // 
            // InputNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 460);
            this.Icon = global::TellaRel.Properties.Resources.InputNumberIcon;
            this.Name = "InputNumber";
            this.ShowIcon = false;
            this.Text = "InputNumber";
            this.Load += new System.EventHandler(this.InputNumber_Load);
            this.panel7.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
