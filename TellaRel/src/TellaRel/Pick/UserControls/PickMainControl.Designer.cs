namespace TellaRel.Pick.UserControls
{
    partial class PickMainControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label CurrentStoreLable;
        private System.Windows.Forms.Label TareWeighLable;
        private System.Windows.Forms.Label WeightLable;
        private System.Windows.Forms.Label ToBePickLable;
        private System.Windows.Forms.Label ToBePickDataLable;
        private System.Windows.Forms.Label PickingDataLable;
        private System.Windows.Forms.Label PickingLable;
        private System.Windows.Forms.Label DiffLable;
        private System.Windows.Forms.Label PickedLable;
        private System.Windows.Forms.Label LastStoreLable;
        private System.Windows.Forms.Label LastStoreDatalable;
        private System.Windows.Forms.Label LastToBePickDataLable;
        private System.Windows.Forms.Label LastToBePickLable;
        private System.Windows.Forms.Panel LastStorePanel;
        private System.Windows.Forms.Label DiffDataLable;
        private System.Windows.Forms.Timer WeightTimer;

        private PelmeRa_Controls.CustomControls.RadiusButton NextBtn;
        private PelmeRa_Controls.CustomControls.RadiusButton PreviousBtn;
        private System.Windows.Forms.Panel LastInfoPanel;
        private System.Windows.Forms.Label SheetStroeLable;
        private ItemTitleInfoControl itemTitleInfoControl;
        private System.Windows.Forms.Label ItemNameLable;
        private System.Windows.Forms.Label MemoLable;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.CurrentStoreLable = new System.Windows.Forms.Label();
            this.TareWeighLable = new System.Windows.Forms.Label();
            this.WeightLable = new System.Windows.Forms.Label();
            this.ToBePickLable = new System.Windows.Forms.Label();
            this.ToBePickDataLable = new System.Windows.Forms.Label();
            this.PickingDataLable = new System.Windows.Forms.Label();
            this.PickingLable = new System.Windows.Forms.Label();
            this.DiffDataLable = new System.Windows.Forms.Label();
            this.DiffLable = new System.Windows.Forms.Label();
            this.PickedLable = new System.Windows.Forms.Label();
            this.LastStoreLable = new System.Windows.Forms.Label();
            this.LastStoreDatalable = new System.Windows.Forms.Label();
            this.LastToBePickDataLable = new System.Windows.Forms.Label();
            this.LastToBePickLable = new System.Windows.Forms.Label();
            this.LastStorePanel = new System.Windows.Forms.Panel();
            this.LastInfoPanel = new System.Windows.Forms.Panel();
            this.NextBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.PreviousBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.WeightTimer = new System.Windows.Forms.Timer(this.components);
            this.SheetStroeLable = new System.Windows.Forms.Label();
            this.ItemNameLable = new System.Windows.Forms.Label();
            this.MemoLable = new System.Windows.Forms.Label();
            this.itemTitleInfoControl = new TellaRel.Pick.UserControls.ItemTitleInfoControl();
            this.LastStorePanel.SuspendLayout();
            this.LastInfoPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // CurrentStoreLable
            // 
            this.CurrentStoreLable.AutoSize = true;
            this.CurrentStoreLable.Font = new System.Drawing.Font("黑体", 21.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.CurrentStoreLable.ForeColor = System.Drawing.Color.White;
            this.CurrentStoreLable.Location = new System.Drawing.Point(3, 87);
            this.CurrentStoreLable.Name = "CurrentStoreLable";
            this.CurrentStoreLable.Size = new System.Drawing.Size(298, 29);
            this.CurrentStoreLable.TabIndex = 0;
            this.CurrentStoreLable.Text = "[001]示例中心店";
            // 
            // TareWeighLable
            // 
            this.TareWeighLable.AutoSize = true;
            this.TareWeighLable.Font = new System.Drawing.Font("黑体", 26.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.TareWeighLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.TareWeighLable.Location = new System.Drawing.Point(196, 299);
            this.TareWeighLable.Name = "TareWeighLable";
            this.TareWeighLable.Size = new System.Drawing.Size(195, 35);
            this.TareWeighLable.TabIndex = 2;
            this.TareWeighLable.Text = "皮重：15kg";
            // 
            // WeightLable
            // 
            this.WeightLable.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.WeightLable.AutoSize = true;
            this.WeightLable.Font = new System.Drawing.Font("黑体", 72F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WeightLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(212)))), ((int)(((byte)(0)))));
            this.WeightLable.Location = new System.Drawing.Point(136, 189);
            this.WeightLable.Name = "WeightLable";
            this.WeightLable.Size = new System.Drawing.Size(385, 97);
            this.WeightLable.TabIndex = 0;
            this.WeightLable.Text = "120.000";
            // 
            // ToBePickLable
            // 
            this.ToBePickLable.AutoSize = true;
            this.ToBePickLable.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToBePickLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.ToBePickLable.Location = new System.Drawing.Point(69, 424);
            this.ToBePickLable.Name = "ToBePickLable";
            this.ToBePickLable.Size = new System.Drawing.Size(54, 21);
            this.ToBePickLable.TabIndex = 2;
            this.ToBePickLable.Text = "待拣";
            // 
            // ToBePickDataLable
            // 
            this.ToBePickDataLable.AutoSize = true;
            this.ToBePickDataLable.Font = new System.Drawing.Font("黑体", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ToBePickDataLable.ForeColor = System.Drawing.Color.White;
            this.ToBePickDataLable.Location = new System.Drawing.Point(69, 362);
            this.ToBePickDataLable.Name = "ToBePickDataLable";
            this.ToBePickDataLable.Size = new System.Drawing.Size(95, 48);
            this.ToBePickDataLable.TabIndex = 3;
            this.ToBePickDataLable.Text = "150";
            this.ToBePickDataLable.SizeChanged += new System.EventHandler(this.PickDataLable_TextChanged);
            // 
            // PickingDataLable
            // 
            this.PickingDataLable.AutoSize = true;
            this.PickingDataLable.Font = new System.Drawing.Font("黑体", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickingDataLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(255)))), ((int)(((byte)(188)))));
            this.PickingDataLable.Location = new System.Drawing.Point(252, 362);
            this.PickingDataLable.Name = "PickingDataLable";
            this.PickingDataLable.Size = new System.Drawing.Size(95, 48);
            this.PickingDataLable.TabIndex = 5;
            this.PickingDataLable.Text = "150";
            this.PickingDataLable.SizeChanged += new System.EventHandler(this.PickDataLable_TextChanged);
            // 
            // PickingLable
            // 
            this.PickingLable.AutoSize = true;
            this.PickingLable.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickingLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.PickingLable.Location = new System.Drawing.Point(252, 424);
            this.PickingLable.Name = "PickingLable";
            this.PickingLable.Size = new System.Drawing.Size(54, 21);
            this.PickingLable.TabIndex = 4;
            this.PickingLable.Text = "拣货";
            // 
            // DiffDataLable
            // 
            this.DiffDataLable.AutoSize = true;
            this.DiffDataLable.Font = new System.Drawing.Font("黑体", 25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DiffDataLable.ForeColor = System.Drawing.Color.White;
            this.DiffDataLable.Location = new System.Drawing.Point(463, 362);
            this.DiffDataLable.Name = "DiffDataLable";
            this.DiffDataLable.Size = new System.Drawing.Size(45, 48);
            this.DiffDataLable.TabIndex = 7;
            this.DiffDataLable.Text = "0";
            this.DiffDataLable.SizeChanged += new System.EventHandler(this.PickDataLable_TextChanged);
            // 
            // DiffLable
            // 
            this.DiffLable.AutoSize = true;
            this.DiffLable.Font = new System.Drawing.Font("黑体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.DiffLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.DiffLable.Location = new System.Drawing.Point(463, 424);
            this.DiffLable.Name = "DiffLable";
            this.DiffLable.Size = new System.Drawing.Size(54, 21);
            this.DiffLable.TabIndex = 6;
            this.DiffLable.Text = "差异";
            // 
            // PickedLable
            // 
            this.PickedLable.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PickedLable.Font = new System.Drawing.Font("黑体", 42F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickedLable.ForeColor = System.Drawing.Color.DarkRed;
            this.PickedLable.Image = global::TellaRel.Properties.Resources.ItemStatusmainmin;
            this.PickedLable.Location = new System.Drawing.Point(462, 103);
            this.PickedLable.Name = "PickedLable";
            this.PickedLable.Size = new System.Drawing.Size(120, 104);
            this.PickedLable.TabIndex = 8;
            // 
            // LastStoreLable
            // 
            this.LastStoreLable.AutoSize = true;
            this.LastStoreLable.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastStoreLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.LastStoreLable.Location = new System.Drawing.Point(3, 8);
            this.LastStoreLable.Name = "LastStoreLable";
            this.LastStoreLable.Size = new System.Drawing.Size(139, 19);
            this.LastStoreLable.TabIndex = 10;
            this.LastStoreLable.Text = "下一门店/客户";
            // 
            // LastStoreDatalable
            // 
            this.LastStoreDatalable.AutoSize = true;
            this.LastStoreDatalable.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastStoreDatalable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.LastStoreDatalable.Location = new System.Drawing.Point(3, 34);
            this.LastStoreDatalable.Name = "LastStoreDatalable";
            this.LastStoreDatalable.Size = new System.Drawing.Size(149, 19);
            this.LastStoreDatalable.TabIndex = 11;
            this.LastStoreDatalable.Text = "示例中心店";
            // 
            // LastToBePickDataLable
            // 
            this.LastToBePickDataLable.AutoSize = true;
            this.LastToBePickDataLable.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastToBePickDataLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.LastToBePickDataLable.Location = new System.Drawing.Point(265, 9);
            this.LastToBePickDataLable.Name = "LastToBePickDataLable";
            this.LastToBePickDataLable.Size = new System.Drawing.Size(29, 19);
            this.LastToBePickDataLable.TabIndex = 12;
            this.LastToBePickDataLable.Text = "50";
            // 
            // LastToBePickLable
            // 
            this.LastToBePickLable.AutoSize = true;
            this.LastToBePickLable.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LastToBePickLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(165)))), ((int)(((byte)(176)))));
            this.LastToBePickLable.Location = new System.Drawing.Point(198, 9);
            this.LastToBePickLable.Name = "LastToBePickLable";
            this.LastToBePickLable.Size = new System.Drawing.Size(69, 19);
            this.LastToBePickLable.TabIndex = 14;
            this.LastToBePickLable.Text = "待拣：";
            // 
            // LastStorePanel
            // 
            this.LastStorePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.LastStorePanel.Controls.Add(this.LastInfoPanel);
            this.LastStorePanel.Controls.Add(this.NextBtn);
            this.LastStorePanel.Controls.Add(this.PreviousBtn);
            this.LastStorePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.LastStorePanel.Location = new System.Drawing.Point(0, 460);
            this.LastStorePanel.Name = "LastStorePanel";
            this.LastStorePanel.Size = new System.Drawing.Size(655, 68);
            this.LastStorePanel.TabIndex = 16;
            // 
            // LastInfoPanel
            // 
            this.LastInfoPanel.Controls.Add(this.LastStoreLable);
            this.LastInfoPanel.Controls.Add(this.LastToBePickLable);
            this.LastInfoPanel.Controls.Add(this.LastStoreDatalable);
            this.LastInfoPanel.Controls.Add(this.LastToBePickDataLable);
            this.LastInfoPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.LastInfoPanel.Location = new System.Drawing.Point(0, 0);
            this.LastInfoPanel.Name = "LastInfoPanel";
            this.LastInfoPanel.Size = new System.Drawing.Size(350, 68);
            this.LastInfoPanel.TabIndex = 17;
            // 
            // NextBtn
            // 
            this.NextBtn.BackColor = System.Drawing.Color.Transparent;
            this.NextBtn.BorderWidth = 1;
            this.NextBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.NextBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(90)))), ((int)(((byte)(106)))));
            this.NextBtn.BtnForeColor = System.Drawing.Color.White;
            this.NextBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.NextBtn.EnableForeColor = System.Drawing.Color.White;
            this.NextBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.NextBtn.FlatAppearance.BorderSize = 0;
            this.NextBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.NextBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.NextBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NextBtn.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NextBtn.HoverBackColor = System.Drawing.Color.White;
            this.NextBtn.HoverForeColor = System.Drawing.Color.Black;
            this.NextBtn.IsMultiLine = false;
            this.NextBtn.Location = new System.Drawing.Point(467, 14);
            this.NextBtn.Name = "NextBtn";
            this.NextBtn.PressBackColor = System.Drawing.Color.White;
            this.NextBtn.PressForeColor = System.Drawing.Color.Black;
            this.NextBtn.Radius = 2;
            this.NextBtn.Size = new System.Drawing.Size(94, 40);
            this.NextBtn.TabIndex = 16;
            this.NextBtn.Text = "下一个";
            this.NextBtn.UseVisualStyleBackColor = false;
            this.NextBtn.Click += new System.EventHandler(this.NextBtn_Click);
            // 
            // PreviousBtn
            // 
            this.PreviousBtn.BackColor = System.Drawing.Color.Transparent;
            this.PreviousBtn.BorderWidth = 1;
            this.PreviousBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.PreviousBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(90)))), ((int)(((byte)(106)))));
            this.PreviousBtn.BtnForeColor = System.Drawing.Color.White;
            this.PreviousBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.PreviousBtn.EnableForeColor = System.Drawing.Color.White;
            this.PreviousBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.PreviousBtn.FlatAppearance.BorderSize = 0;
            this.PreviousBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.PreviousBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.PreviousBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.PreviousBtn.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PreviousBtn.HoverBackColor = System.Drawing.Color.White;
            this.PreviousBtn.HoverForeColor = System.Drawing.Color.Black;
            this.PreviousBtn.IsMultiLine = false;
            this.PreviousBtn.Location = new System.Drawing.Point(356, 14);
            this.PreviousBtn.Name = "PreviousBtn";
            this.PreviousBtn.PressBackColor = System.Drawing.Color.White;
            this.PreviousBtn.PressForeColor = System.Drawing.Color.Black;
            this.PreviousBtn.Radius = 2;
            this.PreviousBtn.Size = new System.Drawing.Size(94, 40);
            this.PreviousBtn.TabIndex = 15;
            this.PreviousBtn.Text = "上一个";
            this.PreviousBtn.UseVisualStyleBackColor = false;
            this.PreviousBtn.Click += new System.EventHandler(this.PreviousBtn_Click);
            // 
            // WeightTimer
            // 
            this.WeightTimer.Interval = 200;
            this.WeightTimer.Tick += new System.EventHandler(this.WeightTimer_Tick);
            // 
            // SheetStroeLable
            // 
            this.SheetStroeLable.AutoSize = true;
            this.SheetStroeLable.Font = new System.Drawing.Font("黑体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SheetStroeLable.ForeColor = System.Drawing.Color.White;
            this.SheetStroeLable.Location = new System.Drawing.Point(29, 126);
            this.SheetStroeLable.Name = "SheetStroeLable";
            this.SheetStroeLable.Size = new System.Drawing.Size(0, 24);
            this.SheetStroeLable.TabIndex = 17;
            // 
            // ItemNameLable
            // 
            this.ItemNameLable.AutoSize = true;
            this.ItemNameLable.Font = new System.Drawing.Font("黑体", 42F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemNameLable.ForeColor = System.Drawing.Color.White;
            this.ItemNameLable.Location = new System.Drawing.Point(77, 144);
            this.ItemNameLable.Name = "ItemNameLable";
            this.ItemNameLable.Size = new System.Drawing.Size(248, 56);
            this.ItemNameLable.TabIndex = 18;
            this.ItemNameLable.Text = "商品名称";
            // 
            // MemoLable
            // 
            this.MemoLable.AutoSize = true;
            this.MemoLable.Font = new System.Drawing.Font("黑体", 20F);
            this.MemoLable.ForeColor = System.Drawing.Color.White;
            this.MemoLable.Location = new System.Drawing.Point(331, 169);
            this.MemoLable.Name = "MemoLable";
            this.MemoLable.Size = new System.Drawing.Size(152, 27);
            this.MemoLable.TabIndex = 19;
            this.MemoLable.Text = "(备注信息)";
            // 
            // itemTitleInfoControl
            // 
            this.itemTitleInfoControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(112)))), ((int)(((byte)(134)))));
            this.itemTitleInfoControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.itemTitleInfoControl.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.itemTitleInfoControl.ForeColor = System.Drawing.Color.White;
            this.itemTitleInfoControl.Location = new System.Drawing.Point(0, 0);
            this.itemTitleInfoControl.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.itemTitleInfoControl.Name = "itemTitleInfoControl";
            this.itemTitleInfoControl.Size = new System.Drawing.Size(655, 42);
            this.itemTitleInfoControl.TabIndex = 20;
            // 
            // PickMainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.Controls.Add(this.itemTitleInfoControl);
            this.Controls.Add(this.MemoLable);
            this.Controls.Add(this.ItemNameLable);
            this.Controls.Add(this.SheetStroeLable);
            this.Controls.Add(this.DiffDataLable);
            this.Controls.Add(this.ToBePickDataLable);
            this.Controls.Add(this.ToBePickLable);
            this.Controls.Add(this.PickingDataLable);
            this.Controls.Add(this.PickingLable);
            this.Controls.Add(this.DiffLable);
            this.Controls.Add(this.WeightLable);
            this.Controls.Add(this.TareWeighLable);
            this.Controls.Add(this.LastStorePanel);
            this.Controls.Add(this.PickedLable);
            this.Controls.Add(this.CurrentStoreLable);
            this.Name = "PickMainControl";
            this.Size = new System.Drawing.Size(655, 528);
            this.Load += new System.EventHandler(this.PickMainControl_Load);
            this.Resize += new System.EventHandler(this.PickMainControl_Resize);
            this.LastStorePanel.ResumeLayout(false);
            this.LastInfoPanel.ResumeLayout(false);
            this.LastInfoPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion 组件设计器生成的代码
    }
}
