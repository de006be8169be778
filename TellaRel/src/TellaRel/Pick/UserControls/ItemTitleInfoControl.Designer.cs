namespace TellaRel.Pick.UserControls
{
    partial class ItemTitleInfoControl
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
            this.ItemQtyLable = new System.Windows.Forms.Label();
            this.ItemQtyDataLable = new System.Windows.Forms.Label();
            this.PickQtyLable = new System.Windows.Forms.Label();
            this.PickQtyDataLable = new System.Windows.Forms.Label();
            this.NoPickQtyLable = new System.Windows.Forms.Label();
            this.NoPickQtyDataLable = new System.Windows.Forms.Label();
            this.StoreQtyDataLable = new System.Windows.Forms.Label();
            this.StoreQtyLable = new System.Windows.Forms.Label();
            this.NoStorePickDataLable = new System.Windows.Forms.Label();
            this.NoStorePickLable = new System.Windows.Forms.Label();
            this.StorePickDataLable = new System.Windows.Forms.Label();
            this.StorePickLable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ItemQtyLable
            // 
            this.ItemQtyLable.AutoSize = true;
            this.ItemQtyLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemQtyLable.Location = new System.Drawing.Point(4, 11);
            this.ItemQtyLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ItemQtyLable.Name = "ItemQtyLable";
            this.ItemQtyLable.Size = new System.Drawing.Size(117, 20);
            this.ItemQtyLable.TabIndex = 0;
            this.ItemQtyLable.Text = "[商品]：要货数：";
            // 
            // ItemQtyDataLable
            // 
            this.ItemQtyDataLable.AutoSize = true;
            this.ItemQtyDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ItemQtyDataLable.Location = new System.Drawing.Point(108, 11);
            this.ItemQtyDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ItemQtyDataLable.Name = "ItemQtyDataLable";
            this.ItemQtyDataLable.Size = new System.Drawing.Size(52, 20);
            this.ItemQtyDataLable.TabIndex = 1;
            this.ItemQtyDataLable.Text = "15.000";
            // 
            // PickQtyLable
            // 
            this.PickQtyLable.AutoSize = true;
            this.PickQtyLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickQtyLable.Location = new System.Drawing.Point(158, 11);
            this.PickQtyLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.PickQtyLable.Name = "PickQtyLable";
            this.PickQtyLable.Size = new System.Drawing.Size(51, 20);
            this.PickQtyLable.TabIndex = 2;
            this.PickQtyLable.Text = "已拣：";
            // 
            // PickQtyDataLable
            // 
            this.PickQtyDataLable.AutoSize = true;
            this.PickQtyDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.PickQtyDataLable.Location = new System.Drawing.Point(197, 11);
            this.PickQtyDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.PickQtyDataLable.Name = "PickQtyDataLable";
            this.PickQtyDataLable.Size = new System.Drawing.Size(52, 20);
            this.PickQtyDataLable.TabIndex = 3;
            this.PickQtyDataLable.Text = "15.000";
            // 
            // NoPickQtyLable
            // 
            this.NoPickQtyLable.AutoSize = true;
            this.NoPickQtyLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoPickQtyLable.Location = new System.Drawing.Point(253, 11);
            this.NoPickQtyLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoPickQtyLable.Name = "NoPickQtyLable";
            this.NoPickQtyLable.Size = new System.Drawing.Size(51, 20);
            this.NoPickQtyLable.TabIndex = 4;
            this.NoPickQtyLable.Text = "待拣：";
            // 
            // NoPickQtyDataLable
            // 
            this.NoPickQtyDataLable.AutoSize = true;
            this.NoPickQtyDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoPickQtyDataLable.Location = new System.Drawing.Point(293, 11);
            this.NoPickQtyDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoPickQtyDataLable.Name = "NoPickQtyDataLable";
            this.NoPickQtyDataLable.Size = new System.Drawing.Size(52, 20);
            this.NoPickQtyDataLable.TabIndex = 5;
            this.NoPickQtyDataLable.Text = "15.000";
            // 
            // StoreQtyDataLable
            // 
            this.StoreQtyDataLable.AutoSize = true;
            this.StoreQtyDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreQtyDataLable.Location = new System.Drawing.Point(460, 11);
            this.StoreQtyDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StoreQtyDataLable.Name = "StoreQtyDataLable";
            this.StoreQtyDataLable.Size = new System.Drawing.Size(25, 20);
            this.StoreQtyDataLable.TabIndex = 7;
            this.StoreQtyDataLable.Text = "15";
            // 
            // StoreQtyLable
            // 
            this.StoreQtyLable.AutoSize = true;
            this.StoreQtyLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StoreQtyLable.Location = new System.Drawing.Point(384, 11);
            this.StoreQtyLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StoreQtyLable.Name = "StoreQtyLable";
            this.StoreQtyLable.Size = new System.Drawing.Size(79, 20);
            this.StoreQtyLable.TabIndex = 6;
            this.StoreQtyLable.Text = "要货门店：";
            // 
            // NoStorePickDataLable
            // 
            this.NoStorePickDataLable.AutoSize = true;
            this.NoStorePickDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoStorePickDataLable.Location = new System.Drawing.Point(615, 11);
            this.NoStorePickDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoStorePickDataLable.Name = "NoStorePickDataLable";
            this.NoStorePickDataLable.Size = new System.Drawing.Size(17, 20);
            this.NoStorePickDataLable.TabIndex = 11;
            this.NoStorePickDataLable.Text = "5";
            // 
            // NoStorePickLable
            // 
            this.NoStorePickLable.AutoSize = true;
            this.NoStorePickLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.NoStorePickLable.Location = new System.Drawing.Point(565, 11);
            this.NoStorePickLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.NoStorePickLable.Name = "NoStorePickLable";
            this.NoStorePickLable.Size = new System.Drawing.Size(51, 20);
            this.NoStorePickLable.TabIndex = 10;
            this.NoStorePickLable.Text = "待拣：";
            // 
            // StorePickDataLable
            // 
            this.StorePickDataLable.AutoSize = true;
            this.StorePickDataLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StorePickDataLable.Location = new System.Drawing.Point(543, 11);
            this.StorePickDataLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StorePickDataLable.Name = "StorePickDataLable";
            this.StorePickDataLable.Size = new System.Drawing.Size(17, 20);
            this.StorePickDataLable.TabIndex = 9;
            this.StorePickDataLable.Text = "5";
            // 
            // StorePickLable
            // 
            this.StorePickLable.AutoSize = true;
            this.StorePickLable.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.StorePickLable.Location = new System.Drawing.Point(499, 11);
            this.StorePickLable.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.StorePickLable.Name = "StorePickLable";
            this.StorePickLable.Size = new System.Drawing.Size(51, 20);
            this.StorePickLable.TabIndex = 8;
            this.StorePickLable.Text = "已拣：";
            // 
            // ItemTitleInfoControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(112)))), ((int)(((byte)(134)))));
            this.Controls.Add(this.NoStorePickDataLable);
            this.Controls.Add(this.NoStorePickLable);
            this.Controls.Add(this.StorePickDataLable);
            this.Controls.Add(this.StorePickLable);
            this.Controls.Add(this.StoreQtyDataLable);
            this.Controls.Add(this.StoreQtyLable);
            this.Controls.Add(this.NoPickQtyDataLable);
            this.Controls.Add(this.NoPickQtyLable);
            this.Controls.Add(this.PickQtyDataLable);
            this.Controls.Add(this.PickQtyLable);
            this.Controls.Add(this.ItemQtyDataLable);
            this.Controls.Add(this.ItemQtyLable);
            this.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.Color.White;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "ItemTitleInfoControl";
            this.Size = new System.Drawing.Size(661, 42);
            this.SizeChanged += new System.EventHandler(this.ItemTitleInfoControl_SizeChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label ItemQtyLable;
        private System.Windows.Forms.Label ItemQtyDataLable;
        private System.Windows.Forms.Label PickQtyLable;
        private System.Windows.Forms.Label PickQtyDataLable;
        private System.Windows.Forms.Label NoPickQtyLable;
        private System.Windows.Forms.Label NoPickQtyDataLable;
        private System.Windows.Forms.Label StoreQtyDataLable;
        private System.Windows.Forms.Label StoreQtyLable;
        private System.Windows.Forms.Label NoStorePickDataLable;
        private System.Windows.Forms.Label NoStorePickLable;
        private System.Windows.Forms.Label StorePickDataLable;
        private System.Windows.Forms.Label StorePickLable;
    }
}
