using PelmeRa_Controls.CustomControls;
using System.ComponentModel;

namespace TellaRel.Pick.UserControls
{
    partial class PickItemListGropControls
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.FinishPickLine = new System.Windows.Forms.Panel();
            this.FinishPickLable = new System.Windows.Forms.Label();
            this.NoPickLine = new System.Windows.Forms.Panel();
            this.NoPickLable = new System.Windows.Forms.Label();
            this.FilterBtnPanel = new System.Windows.Forms.Panel();
            this.FilterBtn = new PelmeRa_Controls.CustomControls.RadiusButton();
            this.ItemlistPanel = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.FilterBtnPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.FinishPickLine);
            this.panel1.Controls.Add(this.FinishPickLable);
            this.panel1.Controls.Add(this.NoPickLine);
            this.panel1.Controls.Add(this.NoPickLable);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 80);
            this.panel1.TabIndex = 0;
            // 
            // FinishPickLine
            // 
            this.FinishPickLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(125)))), ((int)(((byte)(202)))));
            this.FinishPickLine.Location = new System.Drawing.Point(113, 53);
            this.FinishPickLine.Name = "FinishPickLine";
            this.FinishPickLine.Size = new System.Drawing.Size(65, 3);
            this.FinishPickLine.TabIndex = 3;
            // 
            // FinishPickLable
            // 
            this.FinishPickLable.AutoSize = true;
            this.FinishPickLable.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FinishPickLable.ForeColor = System.Drawing.Color.Gray;
            this.FinishPickLable.Location = new System.Drawing.Point(111, 24);
            this.FinishPickLable.Name = "FinishPickLable";
            this.FinishPickLable.Size = new System.Drawing.Size(69, 25);
            this.FinishPickLable.TabIndex = 2;
            this.FinishPickLable.Text = "已拣货";
            this.FinishPickLable.Click += new System.EventHandler(this.FinishPickLable_Click);
            // 
            // NoPickLine
            // 
            this.NoPickLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(125)))), ((int)(((byte)(202)))));
            this.NoPickLine.Location = new System.Drawing.Point(15, 53);
            this.NoPickLine.Name = "NoPickLine";
            this.NoPickLine.Size = new System.Drawing.Size(65, 3);
            this.NoPickLine.TabIndex = 1;
            // 
            // NoPickLable
            // 
            this.NoPickLable.AutoSize = true;
            this.NoPickLable.Font = new System.Drawing.Font("微软雅黑", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoPickLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(125)))), ((int)(((byte)(202)))));
            this.NoPickLable.Location = new System.Drawing.Point(13, 24);
            this.NoPickLable.Name = "NoPickLable";
            this.NoPickLable.Size = new System.Drawing.Size(69, 25);
            this.NoPickLable.TabIndex = 0;
            this.NoPickLable.Text = "未拣货";
            this.NoPickLable.Click += new System.EventHandler(this.NoPickLable_Click);
            // 
            // FilterBtnPanel
            // 
            this.FilterBtnPanel.BackColor = System.Drawing.Color.Transparent;
            this.FilterBtnPanel.Controls.Add(this.FilterBtn);
            this.FilterBtnPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.FilterBtnPanel.Location = new System.Drawing.Point(0, 80);
            this.FilterBtnPanel.Name = "FilterBtnPanel";
            this.FilterBtnPanel.Size = new System.Drawing.Size(200, 49);
            this.FilterBtnPanel.TabIndex = 1;
            // 
            // FilterBtn
            // 
            this.FilterBtn.BackColor = System.Drawing.Color.Transparent;
            this.FilterBtn.BorderWidth = 2;
            this.FilterBtn.BtnBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.FilterBtn.BtnBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(62)))), ((int)(((byte)(173)))), ((int)(((byte)(250)))));
            this.FilterBtn.BtnForeColor = System.Drawing.Color.White;
            this.FilterBtn.EnableBackColor = System.Drawing.Color.LightGray;
            this.FilterBtn.EnableForeColor = System.Drawing.Color.White;
            this.FilterBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.FilterBtn.FlatAppearance.BorderSize = 0;
            this.FilterBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.FilterBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.FilterBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterBtn.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FilterBtn.HoverBackColor = System.Drawing.Color.White;
            this.FilterBtn.HoverForeColor = System.Drawing.Color.Black;
            this.FilterBtn.IsMultiLine = false;
            this.FilterBtn.Location = new System.Drawing.Point(18, 6);
            this.FilterBtn.Name = "FilterBtn";
            this.FilterBtn.PressBackColor = System.Drawing.Color.White;
            this.FilterBtn.PressForeColor = System.Drawing.Color.Black;
            this.FilterBtn.Radius = 5;
            this.FilterBtn.Size = new System.Drawing.Size(150, 37);
            this.FilterBtn.TabIndex = 0;
            this.FilterBtn.Text = "待拣商品自选";
            this.FilterBtn.UseVisualStyleBackColor = false;
            this.FilterBtn.Click += new System.EventHandler(this.FilterBtn_Click);
            // 
            // ItemlistPanel
            // 
            this.ItemlistPanel.BackColor = System.Drawing.Color.Transparent;
            this.ItemlistPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ItemlistPanel.Location = new System.Drawing.Point(0, 129);
            this.ItemlistPanel.Name = "ItemlistPanel";
            this.ItemlistPanel.Size = new System.Drawing.Size(200, 629);
            this.ItemlistPanel.TabIndex = 2;
            // 
            // PickItemListGropControls
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ItemlistPanel);
            this.Controls.Add(this.FilterBtnPanel);
            this.Controls.Add(this.panel1);
            this.Name = "PickItemListGropControls";
            this.Size = new System.Drawing.Size(180, 758);
            this.Load += new System.EventHandler(this.PickItemListGropControls_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.FilterBtnPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel NoPickLine;
        private System.Windows.Forms.Label NoPickLable;
        private System.Windows.Forms.Panel FinishPickLine;
        private System.Windows.Forms.Label FinishPickLable;
        private System.Windows.Forms.Panel FilterBtnPanel;
        private System.Windows.Forms.Panel ItemlistPanel;
        private RadiusButton FilterBtn;
    }
}
