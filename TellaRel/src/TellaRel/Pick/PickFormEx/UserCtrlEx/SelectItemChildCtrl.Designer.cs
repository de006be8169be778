namespace TellaRel.Pick.PickFormEx.UserCtrlEx
{
    partial class SelectItemChildCtrl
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
            this.FindItemTextBox = new HZH_Controls.Controls.UCTextBoxEx();
            this.FindItemBtn = new HZH_Controls.Controls.UCBtnExt();
            this.ItemListLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.SuspendLayout();
            // 
            // FindItemTextBox
            // 
            this.FindItemTextBox.BackColor = System.Drawing.Color.Transparent;
            this.FindItemTextBox.ConerRadius = 5;
            this.FindItemTextBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.FindItemTextBox.DecLength = 2;
            this.FindItemTextBox.FillColor = System.Drawing.Color.White;
            this.FindItemTextBox.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.FindItemTextBox.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FindItemTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FindItemTextBox.InputText = "";
            this.FindItemTextBox.InputType = HZH_Controls.TextInputType.NotControl;
            this.FindItemTextBox.IsFocusColor = true;
            this.FindItemTextBox.IsRadius = true;
            this.FindItemTextBox.IsShowClearBtn = true;
            this.FindItemTextBox.IsShowKeyboard = false;
            this.FindItemTextBox.IsShowRect = true;
            this.FindItemTextBox.IsShowSearchBtn = false;
            this.FindItemTextBox.KeyBoardType = HZH_Controls.Controls.KeyBoardType.UCKeyBorderAll_EN;
            this.FindItemTextBox.Location = new System.Drawing.Point(130, 10);
            this.FindItemTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.FindItemTextBox.MaxValue = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.FindItemTextBox.MinValue = new decimal(new int[] {
            1000000,
            0,
            0,
            -2147483648});
            this.FindItemTextBox.Name = "FindItemTextBox";
            this.FindItemTextBox.Padding = new System.Windows.Forms.Padding(5);
            this.FindItemTextBox.PasswordChar = '\0';
            this.FindItemTextBox.PromptColor = System.Drawing.Color.DarkGray;
            this.FindItemTextBox.PromptFont = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FindItemTextBox.PromptText = "输入商品名称或助记码";
            this.FindItemTextBox.RectColor = System.Drawing.Color.White;
            this.FindItemTextBox.RectWidth = 1;
            this.FindItemTextBox.RegexPattern = "";
            this.FindItemTextBox.Size = new System.Drawing.Size(500, 42);
            this.FindItemTextBox.TabIndex = 0;
            // 
            // FindItemBtn
            // 
            this.FindItemBtn.BackColor = System.Drawing.Color.White;
            this.FindItemBtn.BtnBackColor = System.Drawing.Color.White;
            this.FindItemBtn.BtnFont = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FindItemBtn.BtnForeColor = System.Drawing.Color.White;
            this.FindItemBtn.BtnText = "查询";
            this.FindItemBtn.ConerRadius = 5;
            this.FindItemBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.FindItemBtn.EnabledMouseEffect = false;
            this.FindItemBtn.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.FindItemBtn.Font = new System.Drawing.Font("微软雅黑", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.FindItemBtn.IsRadius = true;
            this.FindItemBtn.IsShowRect = true;
            this.FindItemBtn.IsShowTips = false;
            this.FindItemBtn.Location = new System.Drawing.Point(650, 10);
            this.FindItemBtn.Margin = new System.Windows.Forms.Padding(0);
            this.FindItemBtn.Name = "FindItemBtn";
            this.FindItemBtn.RectColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.FindItemBtn.RectWidth = 1;
            this.FindItemBtn.Size = new System.Drawing.Size(121, 42);
            this.FindItemBtn.TabIndex = 1;
            this.FindItemBtn.TabStop = false;
            this.FindItemBtn.TipsColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(170)))), ((int)(((byte)(255)))));
            this.FindItemBtn.TipsText = "";
            this.FindItemBtn.BtnClick += new System.EventHandler(this.FindItemBtn_BtnClick);
            // 
            // ItemListLayoutPanel
            // 
            this.ItemListLayoutPanel.BackColor = System.Drawing.Color.White;
            this.ItemListLayoutPanel.ColumnCount = 6;
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.ItemListLayoutPanel.Location = new System.Drawing.Point(4, 72);
            this.ItemListLayoutPanel.Name = "ItemListLayoutPanel";
            this.ItemListLayoutPanel.RowCount = 6;
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.ItemListLayoutPanel.Size = new System.Drawing.Size(840, 420);
            this.ItemListLayoutPanel.TabIndex = 2;
            // 
            // SelectItemChildCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ItemListLayoutPanel);
            this.Controls.Add(this.FindItemBtn);
            this.Controls.Add(this.FindItemTextBox);
            this.Name = "SelectItemChildCtrl";
            this.Size = new System.Drawing.Size(850, 498);
            this.ResumeLayout(false);

        }

        #endregion

        private HZH_Controls.Controls.UCTextBoxEx FindItemTextBox;
        private HZH_Controls.Controls.UCBtnExt FindItemBtn;
        private System.Windows.Forms.TableLayoutPanel ItemListLayoutPanel;
    }
}
