namespace TellaRel.ReceivingPage.UserControls
{
    partial class SheetItemControl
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
            this.ItemNameLable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ItemNameLable
            // 
            this.ItemNameLable.AutoSize = true;
            this.ItemNameLable.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(39)))), ((int)(((byte)(48)))));
            this.ItemNameLable.Font = new System.Drawing.Font("黑体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemNameLable.ForeColor = System.Drawing.Color.White;
            this.ItemNameLable.Location = new System.Drawing.Point(10, 12);
            this.ItemNameLable.Margin = new System.Windows.Forms.Padding(10, 0, 3, 0);
            this.ItemNameLable.Name = "ItemNameLable";
            this.ItemNameLable.Size = new System.Drawing.Size(69, 19);
            this.ItemNameLable.TabIndex = 0;
            this.ItemNameLable.Text = "label1";
            this.ItemNameLable.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ItemNameLable.Click += new System.EventHandler(this.ItemNameLable_Click);
            // 
            // SheetItemControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(39)))), ((int)(((byte)(48)))));
            this.Controls.Add(this.ItemNameLable);
            this.Name = "SheetItemControl";
            this.Size = new System.Drawing.Size(200, 48);
            this.Click += new System.EventHandler(this.SheetItemControl_Click);
            this.Resize += new System.EventHandler(this.SheetItemControl_Resize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ItemNameLable;
    }
}
