namespace TellaRel.ReceivingPage.UserControls
{
    partial class FunBottomBtnControl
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
            this.CompletedBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.PresetBoxBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.ZeroBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.CustTareWeighBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.QuantityLostBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.SuspendLayout();
            // 
            // CompletedBtn
            // 
            this.CompletedBtn.BackColor = System.Drawing.Color.Transparent;
            this.CompletedBtn.BorderWidth = 1;
            this.CompletedBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.CompletedBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.CompletedBtn.BtnForeColor = System.Drawing.Color.White;
            this.CompletedBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.CompletedBtn.EnableForeColor = System.Drawing.Color.White;
            this.CompletedBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CompletedBtn.FlatAppearance.BorderSize = 0;
            this.CompletedBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CompletedBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CompletedBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CompletedBtn.Font = new System.Drawing.Font("黑体", 17F);
            this.CompletedBtn.HoverBackColor = System.Drawing.Color.White;
            this.CompletedBtn.HoverForeColor = System.Drawing.Color.Black;
            this.CompletedBtn.IsMultiLine = false;
            this.CompletedBtn.Location = new System.Drawing.Point(810, 6);
            this.CompletedBtn.Name = "CompletedBtn";
            this.CompletedBtn.PressBackColor = System.Drawing.Color.White;
            this.CompletedBtn.PressForeColor = System.Drawing.Color.Black;
            this.CompletedBtn.Radius = 5;
            this.CompletedBtn.Size = new System.Drawing.Size(170, 55);
            this.CompletedBtn.TabIndex = 4;
            this.CompletedBtn.Text = "确认验收入库";
            this.CompletedBtn.UseVisualStyleBackColor = false;
            this.CompletedBtn.Click += new System.EventHandler(this.CompletedBtn_Click);
            // 
            // PresetBoxBtn
            // 
            this.PresetBoxBtn.BackColor = System.Drawing.Color.Transparent;
            this.PresetBoxBtn.BorderWidth = 2;
            this.PresetBoxBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.PresetBoxBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.PresetBoxBtn.BtnForeColor = System.Drawing.Color.White;
            this.PresetBoxBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.PresetBoxBtn.EnableForeColor = System.Drawing.Color.White;
            this.PresetBoxBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.PresetBoxBtn.FlatAppearance.BorderSize = 0;
            this.PresetBoxBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.PresetBoxBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.PresetBoxBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PresetBoxBtn.Font = new System.Drawing.Font("黑体", 17F);
            this.PresetBoxBtn.HoverBackColor = System.Drawing.Color.White;
            this.PresetBoxBtn.HoverForeColor = System.Drawing.Color.Black;
            this.PresetBoxBtn.IsMultiLine = true;
            this.PresetBoxBtn.Location = new System.Drawing.Point(10, 6);
            this.PresetBoxBtn.Name = "PresetBoxBtn";
            this.PresetBoxBtn.PressBackColor = System.Drawing.Color.White;
            this.PresetBoxBtn.PressForeColor = System.Drawing.Color.Black;
            this.PresetBoxBtn.Radius = 10;
            this.PresetBoxBtn.Size = new System.Drawing.Size(170, 55);
            this.PresetBoxBtn.TabIndex = 6;
            this.PresetBoxBtn.Text = "预置筐";
            this.PresetBoxBtn.UseVisualStyleBackColor = false;
            this.PresetBoxBtn.Click += new System.EventHandler(this.PresetBoxBtn_Click);
            // 
            // ZeroBtn
            // 
            this.ZeroBtn.BackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.BorderWidth = 2;
            this.ZeroBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.ZeroBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.ZeroBtn.BtnForeColor = System.Drawing.Color.White;
            this.ZeroBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.ZeroBtn.EnableForeColor = System.Drawing.Color.White;
            this.ZeroBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ZeroBtn.FlatAppearance.BorderSize = 0;
            this.ZeroBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZeroBtn.Font = new System.Drawing.Font("黑体", 17F);
            this.ZeroBtn.HoverBackColor = System.Drawing.Color.White;
            this.ZeroBtn.HoverForeColor = System.Drawing.Color.Black;
            this.ZeroBtn.IsMultiLine = true;
            this.ZeroBtn.Location = new System.Drawing.Point(210, 6);
            this.ZeroBtn.Name = "ZeroBtn";
            this.ZeroBtn.PressBackColor = System.Drawing.Color.White;
            this.ZeroBtn.PressForeColor = System.Drawing.Color.Black;
            this.ZeroBtn.Radius = 10;
            this.ZeroBtn.Size = new System.Drawing.Size(170, 55);
            this.ZeroBtn.TabIndex = 7;
            this.ZeroBtn.Text = "置零";
            this.ZeroBtn.UseVisualStyleBackColor = false;
            this.ZeroBtn.Click += new System.EventHandler(this.ZeroBtn_Click);
            // 
            // CustTareWeighBtn
            // 
            this.CustTareWeighBtn.BackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.BorderWidth = 2;
            this.CustTareWeighBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.CustTareWeighBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.CustTareWeighBtn.BtnForeColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.CustTareWeighBtn.EnableForeColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CustTareWeighBtn.FlatAppearance.BorderSize = 0;
            this.CustTareWeighBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CustTareWeighBtn.Font = new System.Drawing.Font("黑体", 17F);
            this.CustTareWeighBtn.HoverBackColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.HoverForeColor = System.Drawing.Color.Black;
            this.CustTareWeighBtn.IsMultiLine = false;
            this.CustTareWeighBtn.Location = new System.Drawing.Point(410, 6);
            this.CustTareWeighBtn.Name = "CustTareWeighBtn";
            this.CustTareWeighBtn.PressBackColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.PressForeColor = System.Drawing.Color.Black;
            this.CustTareWeighBtn.Radius = 10;
            this.CustTareWeighBtn.Size = new System.Drawing.Size(170, 55);
            this.CustTareWeighBtn.TabIndex = 8;
            this.CustTareWeighBtn.Text = "自定义皮重";
            this.CustTareWeighBtn.UseVisualStyleBackColor = false;
            this.CustTareWeighBtn.Click += new System.EventHandler(this.CustTareWeighBtn_Click);
            // 
            // QuantityLostBtn
            // 
            this.QuantityLostBtn.BackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.BorderWidth = 2;
            this.QuantityLostBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.QuantityLostBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.QuantityLostBtn.BtnForeColor = System.Drawing.Color.White;
            this.QuantityLostBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.QuantityLostBtn.EnableForeColor = System.Drawing.Color.White;
            this.QuantityLostBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.QuantityLostBtn.FlatAppearance.BorderSize = 0;
            this.QuantityLostBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuantityLostBtn.Font = new System.Drawing.Font("黑体", 17F);
            this.QuantityLostBtn.HoverBackColor = System.Drawing.Color.White;
            this.QuantityLostBtn.HoverForeColor = System.Drawing.Color.Black;
            this.QuantityLostBtn.IsMultiLine = false;
            this.QuantityLostBtn.Location = new System.Drawing.Point(610, 6);
            this.QuantityLostBtn.Name = "QuantityLostBtn";
            this.QuantityLostBtn.PressBackColor = System.Drawing.Color.White;
            this.QuantityLostBtn.PressForeColor = System.Drawing.Color.Black;
            this.QuantityLostBtn.Radius = 10;
            this.QuantityLostBtn.Size = new System.Drawing.Size(170, 55);
            this.QuantityLostBtn.TabIndex = 9;
            this.QuantityLostBtn.Text = "输入数量";
            this.QuantityLostBtn.UseVisualStyleBackColor = false;
            this.QuantityLostBtn.Click += new System.EventHandler(this.QuantityLostBtn_Click);
            // 
            // FunBottomBtnControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.QuantityLostBtn);
            this.Controls.Add(this.CustTareWeighBtn);
            this.Controls.Add(this.ZeroBtn);
            this.Controls.Add(this.PresetBoxBtn);
            this.Controls.Add(this.CompletedBtn);
            this.Name = "FunBottomBtnControl";
            this.Size = new System.Drawing.Size(1024, 70);
            this.Resize += new System.EventHandler(this.FunBottomBtnControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private PelmeRa_Controls.CustomControls.RadiusButton CompletedBtn;
		private PelmeRa_Controls.CustomControls.RadiusButton PresetBoxBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton ZeroBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton CustTareWeighBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton QuantityLostBtn;
    }
}
