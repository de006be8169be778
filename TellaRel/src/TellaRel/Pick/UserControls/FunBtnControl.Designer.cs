namespace TellaRel.Pick.UserControls
{
    partial class FunBtnControl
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
            this.FirstTareWeighBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.TwoTareWeighBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.CustTareWeighBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.ZeroBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.QuantityLostBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.TakeWeightBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.MultipleBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.OutStockBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.SuspendLayout();
            // 
            // FirstTareWeighBtn
            // 
            this.FirstTareWeighBtn.BackColor = System.Drawing.Color.Transparent;
            this.FirstTareWeighBtn.BorderWidth = 2;
            this.FirstTareWeighBtn.IsMultiLine = true;
            this.FirstTareWeighBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.FirstTareWeighBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.FirstTareWeighBtn.BtnForeColor = System.Drawing.Color.White;
            this.FirstTareWeighBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.FirstTareWeighBtn.EnableForeColor = System.Drawing.Color.White;
            this.FirstTareWeighBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FirstTareWeighBtn.FlatAppearance.BorderSize = 0;
            this.FirstTareWeighBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FirstTareWeighBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FirstTareWeighBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FirstTareWeighBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FirstTareWeighBtn.HoverBackColor = System.Drawing.Color.White;
            this.FirstTareWeighBtn.HoverForeColor = System.Drawing.Color.Black;
            this.FirstTareWeighBtn.Location = new System.Drawing.Point(9, 0);
            this.FirstTareWeighBtn.Name = "FirstTareWeighBtn";
            this.FirstTareWeighBtn.PressBackColor = System.Drawing.Color.White;
            this.FirstTareWeighBtn.PressForeColor = System.Drawing.Color.Black;
            this.FirstTareWeighBtn.Radius = 10;
            this.FirstTareWeighBtn.Size = new System.Drawing.Size(188, 55);
            this.FirstTareWeighBtn.TabIndex = 0;
            this.FirstTareWeighBtn.Text = "纸箱 1kg";
            this.FirstTareWeighBtn.UseVisualStyleBackColor = false;
            this.FirstTareWeighBtn.Click += new System.EventHandler(this.FirstTareWeighBtn_Click);
            // 
            // TwoTareWeighBtn
            // 
            this.TwoTareWeighBtn.BackColor = System.Drawing.Color.Transparent;
            this.TwoTareWeighBtn.BorderWidth = 2;
            this.TwoTareWeighBtn.IsMultiLine = true;
            this.TwoTareWeighBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.TwoTareWeighBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.TwoTareWeighBtn.BtnForeColor = System.Drawing.Color.White;
            this.TwoTareWeighBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.TwoTareWeighBtn.EnableForeColor = System.Drawing.Color.White;
            this.TwoTareWeighBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TwoTareWeighBtn.FlatAppearance.BorderSize = 0;
            this.TwoTareWeighBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TwoTareWeighBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TwoTareWeighBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TwoTareWeighBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TwoTareWeighBtn.HoverBackColor = System.Drawing.Color.White;
            this.TwoTareWeighBtn.HoverForeColor = System.Drawing.Color.Black;
            this.TwoTareWeighBtn.Location = new System.Drawing.Point(9, 65);
            this.TwoTareWeighBtn.Name = "TwoTareWeighBtn";
            this.TwoTareWeighBtn.PressBackColor = System.Drawing.Color.White;
            this.TwoTareWeighBtn.PressForeColor = System.Drawing.Color.Black;
            this.TwoTareWeighBtn.Radius = 10;
            this.TwoTareWeighBtn.Size = new System.Drawing.Size(188, 55);
            this.TwoTareWeighBtn.TabIndex = 1;
            this.TwoTareWeighBtn.Text = "篮筐 1kg";
            this.TwoTareWeighBtn.UseVisualStyleBackColor = false;
            this.TwoTareWeighBtn.Click += new System.EventHandler(this.TwoTareWeighBtn_Click);
            // 
            // CustTareWeighBtn
            // 
            this.CustTareWeighBtn.BackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.BorderWidth = 2;
            this.CustTareWeighBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.CustTareWeighBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.CustTareWeighBtn.BtnForeColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.CustTareWeighBtn.EnableForeColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.CustTareWeighBtn.FlatAppearance.BorderSize = 0;
            this.CustTareWeighBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.CustTareWeighBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CustTareWeighBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CustTareWeighBtn.HoverBackColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.HoverForeColor = System.Drawing.Color.Black;
            this.CustTareWeighBtn.Location = new System.Drawing.Point(9, 130);
            this.CustTareWeighBtn.Name = "CustTareWeighBtn";
            this.CustTareWeighBtn.PressBackColor = System.Drawing.Color.White;
            this.CustTareWeighBtn.PressForeColor = System.Drawing.Color.Black;
            this.CustTareWeighBtn.Radius = 10;
            this.CustTareWeighBtn.Size = new System.Drawing.Size(188, 55);
            this.CustTareWeighBtn.TabIndex = 2;
            this.CustTareWeighBtn.Text = "自定义皮重";
            this.CustTareWeighBtn.UseVisualStyleBackColor = false;
            this.CustTareWeighBtn.Click += new System.EventHandler(this.CustTareWeighBtn_Click);
            // 
            // ZeroBtn
            // 
            this.ZeroBtn.BackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.BorderWidth = 2;
            this.ZeroBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.ZeroBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.ZeroBtn.BtnForeColor = System.Drawing.Color.White;
            this.ZeroBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.ZeroBtn.EnableForeColor = System.Drawing.Color.White;
            this.ZeroBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ZeroBtn.FlatAppearance.BorderSize = 0;
            this.ZeroBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ZeroBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZeroBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ZeroBtn.HoverBackColor = System.Drawing.Color.White;
            this.ZeroBtn.HoverForeColor = System.Drawing.Color.Black;
            this.ZeroBtn.Location = new System.Drawing.Point(9, 195);
            this.ZeroBtn.Name = "ZeroBtn";
            this.ZeroBtn.PressBackColor = System.Drawing.Color.White;
            this.ZeroBtn.PressForeColor = System.Drawing.Color.Black;
            this.ZeroBtn.Radius = 10;
            this.ZeroBtn.Size = new System.Drawing.Size(188, 55);
            this.ZeroBtn.TabIndex = 3;
            this.ZeroBtn.Text = "皮重置零";
            this.ZeroBtn.UseVisualStyleBackColor = false;
            this.ZeroBtn.Click += new System.EventHandler(this.ZeroBtn_Click);
            // 
            // QuantityLostBtn
            // 
            this.QuantityLostBtn.BackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.BorderWidth = 2;
            this.QuantityLostBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.QuantityLostBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.QuantityLostBtn.BtnForeColor = System.Drawing.Color.White;
            this.QuantityLostBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.QuantityLostBtn.EnableForeColor = System.Drawing.Color.White;
            this.QuantityLostBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.QuantityLostBtn.FlatAppearance.BorderSize = 0;
            this.QuantityLostBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.QuantityLostBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.QuantityLostBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.QuantityLostBtn.HoverBackColor = System.Drawing.Color.White;
            this.QuantityLostBtn.HoverForeColor = System.Drawing.Color.Black;
            this.QuantityLostBtn.Location = new System.Drawing.Point(9, 260);
            this.QuantityLostBtn.Name = "QuantityLostBtn";
            this.QuantityLostBtn.PressBackColor = System.Drawing.Color.White;
            this.QuantityLostBtn.PressForeColor = System.Drawing.Color.Black;
            this.QuantityLostBtn.Radius = 10;
            this.QuantityLostBtn.Size = new System.Drawing.Size(188, 55);
            this.QuantityLostBtn.TabIndex = 4;
            this.QuantityLostBtn.Text = "输数量";
            this.QuantityLostBtn.UseVisualStyleBackColor = false;
            this.QuantityLostBtn.Click += new System.EventHandler(this.QuantityLostBtn_Click);
            // 
            // TakeWeightBtn
            // 
            this.TakeWeightBtn.BackColor = System.Drawing.Color.Transparent;
            this.TakeWeightBtn.BorderWidth = 1;
            this.TakeWeightBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.TakeWeightBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.TakeWeightBtn.BtnForeColor = System.Drawing.Color.White;
            this.TakeWeightBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.TakeWeightBtn.EnableForeColor = System.Drawing.Color.White;
            this.TakeWeightBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.TakeWeightBtn.FlatAppearance.BorderSize = 0;
            this.TakeWeightBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.TakeWeightBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.TakeWeightBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.TakeWeightBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TakeWeightBtn.HoverBackColor = System.Drawing.Color.White;
            this.TakeWeightBtn.HoverForeColor = System.Drawing.Color.Black;
            this.TakeWeightBtn.Location = new System.Drawing.Point(9, 455);
            this.TakeWeightBtn.Name = "TakeWeightBtn";
            this.TakeWeightBtn.PressBackColor = System.Drawing.Color.White;
            this.TakeWeightBtn.PressForeColor = System.Drawing.Color.Black;
            this.TakeWeightBtn.Radius = 10;
            this.TakeWeightBtn.Size = new System.Drawing.Size(188, 70);
            this.TakeWeightBtn.TabIndex = 5;
            this.TakeWeightBtn.Text = "取重";
            this.TakeWeightBtn.UseVisualStyleBackColor = false;
            this.TakeWeightBtn.Click += new System.EventHandler(this.TakeWeightBtn_Click);
            // 
            // OutStockBtn
            // 
            this.OutStockBtn.BackColor = System.Drawing.Color.Transparent;
            this.OutStockBtn.BorderWidth = 2;
            this.OutStockBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.OutStockBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.OutStockBtn.BtnForeColor = System.Drawing.Color.White;
            this.OutStockBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.OutStockBtn.EnableForeColor = System.Drawing.Color.White;
            this.OutStockBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.OutStockBtn.FlatAppearance.BorderSize = 0;
            this.OutStockBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.OutStockBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.OutStockBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OutStockBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.OutStockBtn.HoverBackColor = System.Drawing.Color.White;
            this.OutStockBtn.HoverForeColor = System.Drawing.Color.Black;
            this.OutStockBtn.Location = new System.Drawing.Point(9, 325);
            this.OutStockBtn.Name = "OutStockBtn";
            this.OutStockBtn.PressBackColor = System.Drawing.Color.White;
            this.OutStockBtn.PressForeColor = System.Drawing.Color.Black;
            this.OutStockBtn.Radius = 10;
            this.OutStockBtn.Size = new System.Drawing.Size(188, 55);
            this.OutStockBtn.TabIndex = 4;
            this.OutStockBtn.Text = "缺货";
            this.OutStockBtn.UseVisualStyleBackColor = false;
            this.OutStockBtn.Click += new System.EventHandler(this.OutStockBtn_Click);
            // 
            // MultipleBtn
            // 
            this.MultipleBtn.BackColor = System.Drawing.Color.Transparent;
            this.MultipleBtn.BorderWidth = 2;
            this.MultipleBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.MultipleBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.MultipleBtn.BtnForeColor = System.Drawing.Color.White;
            this.MultipleBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.MultipleBtn.EnableForeColor = System.Drawing.Color.White;
            this.MultipleBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MultipleBtn.FlatAppearance.BorderSize = 0;
            this.MultipleBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.MultipleBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.MultipleBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.MultipleBtn.Font = new System.Drawing.Font("黑体", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.MultipleBtn.HoverBackColor = System.Drawing.Color.White;
            this.MultipleBtn.HoverForeColor = System.Drawing.Color.Black;
            this.MultipleBtn.Location = new System.Drawing.Point(9, 390);
            this.MultipleBtn.Name = "MultipleBtn";
            this.MultipleBtn.PressBackColor = System.Drawing.Color.White;
            this.MultipleBtn.PressForeColor = System.Drawing.Color.Black;
            this.MultipleBtn.Radius = 10;
            this.MultipleBtn.Size = new System.Drawing.Size(188, 55);
            this.MultipleBtn.TabIndex = 4;
            this.MultipleBtn.Text = "多次分拣";
            this.MultipleBtn.UseVisualStyleBackColor = false;
            this.MultipleBtn.Click += new System.EventHandler(this.MultipleBtn_Click);
            // 
            // FunBtnControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.TakeWeightBtn);
            this.Controls.Add(this.QuantityLostBtn);
            this.Controls.Add(this.ZeroBtn);
            this.Controls.Add(this.CustTareWeighBtn);
            this.Controls.Add(this.TwoTareWeighBtn);
            this.Controls.Add(this.FirstTareWeighBtn);
            this.Controls.Add(this.OutStockBtn);
            this.Controls.Add(this.MultipleBtn);
            this.Name = "FunBtnControl";
            this.Size = new System.Drawing.Size(205, 540);
            this.Load += new System.EventHandler(this.FunBtnControl_Load);
            this.Resize += new System.EventHandler(this.FunBtnControl_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private PelmeRa_Controls.CustomControls.RadiusButton FirstTareWeighBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton TwoTareWeighBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton CustTareWeighBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton ZeroBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton QuantityLostBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton TakeWeightBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton MultipleBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton OutStockBtn;
    }
}
