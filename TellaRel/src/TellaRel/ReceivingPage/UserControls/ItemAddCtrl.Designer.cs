namespace TellaRel.ReceivingPage.UserControls
{
partial class ItemAddCtrl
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
            this.Addlabel = new System.Windows.Forms.Label();
            this.AddStringLable = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // Addlabel
            // 
            this.Addlabel.AutoSize = true;
            this.Addlabel.Font = new System.Drawing.Font("微软雅黑", 48F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Addlabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.Addlabel.Location = new System.Drawing.Point(53, 64);
            this.Addlabel.Margin = new System.Windows.Forms.Padding(0);
            this.Addlabel.Name = "Addlabel";
            this.Addlabel.Size = new System.Drawing.Size(86, 86);
            this.Addlabel.TabIndex = 0;
            this.Addlabel.Text = "+\r\n";
            this.Addlabel.Click += new System.EventHandler(this.Addlabel_Click);
            this.Addlabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseDown);
            this.Addlabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseMove);
            this.Addlabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseUp);
            // 
            // AddStringLable
            // 
            this.AddStringLable.AutoSize = true;
            this.AddStringLable.Font = new System.Drawing.Font("微软雅黑", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AddStringLable.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(132)))), ((int)(((byte)(132)))));
            this.AddStringLable.Location = new System.Drawing.Point(63, 159);
            this.AddStringLable.Name = "AddStringLable";
            this.AddStringLable.Size = new System.Drawing.Size(54, 28);
            this.AddStringLable.TabIndex = 1;
            this.AddStringLable.Text = "新增";
            this.AddStringLable.Click += new System.EventHandler(this.Addlabel_Click);
            this.AddStringLable.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseDown);
            this.AddStringLable.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseMove);
            this.AddStringLable.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseUp);
            // 
            // ItemAddCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(84)))), ((int)(((byte)(118)))));
            this.Controls.Add(this.AddStringLable);
            this.Controls.Add(this.Addlabel);
            this.Name = "ItemAddCtrl";
            this.Radius = 15;
            this.Size = new System.Drawing.Size(191, 251);
            this.Click += new System.EventHandler(this.Addlabel_Click);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Addlabel_MouseUp);
            this.Resize += new System.EventHandler(this.ItemAddCtrl_Layout);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

	#endregion

    private System.Windows.Forms.Label AddStringLable;
    private System.Windows.Forms.Label Addlabel;
}
}
