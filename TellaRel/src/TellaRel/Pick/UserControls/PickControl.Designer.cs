using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    partial class PickControl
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
            this.DataMainControl = new System.Windows.Forms.Panel();
            this.funBottomBtnControl = new TellaRel.Pick.UserControls.FunBottomBtnControl();
            this.pickItemListControls = new TellaRel.Pick.UserControls.PickItemListGropControls(this.fShowCount);
            this.funBtnControl = new TellaRel.Pick.UserControls.FunBtnControl();
            this.pickMainControl = new TellaRel.Pick.UserControls.PickMainControl();
            this.titleInfoControl = new TellaRel.Pick.UserControls.TitleInfoControl();
            this.DataMainControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // DataMainControl
            // 
            this.DataMainControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.DataMainControl.Controls.Add(this.funBtnControl);
            this.DataMainControl.Controls.Add(this.pickMainControl);
            this.DataMainControl.Location = new System.Drawing.Point(0, 77);
            this.DataMainControl.Name = "DataMainControl";
            this.DataMainControl.Size = new System.Drawing.Size(1024, 540);
            this.DataMainControl.TabIndex = 6;
            // 
            // funBottomBtnControl
            // 
            this.funBottomBtnControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(39)))), ((int)(((byte)(48)))));
            this.funBottomBtnControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.funBottomBtnControl.Location = new System.Drawing.Point(0, 616);
            this.funBottomBtnControl.Name = "funBottomBtnControl";
            this.funBottomBtnControl.Size = new System.Drawing.Size(1024, 92);
            this.funBottomBtnControl.TabIndex = 4;
            // 
            // pickItemListControls
            // 
            this.pickItemListControls.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.pickItemListControls.Location = new System.Drawing.Point(0, 0);
            this.pickItemListControls.Margin = new System.Windows.Forms.Padding(0);
            this.pickItemListControls.Name = "pickItemListControls";
            this.pickItemListControls.TabIndex = 1;
            // 
            // funBtnControl
            // 
            this.funBtnControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.funBtnControl.Dock = System.Windows.Forms.DockStyle.Right;
            this.funBtnControl.Location = new System.Drawing.Point(797, 0);
            this.funBtnControl.Name = "funBtnControl";
            this.funBtnControl.Size = new System.Drawing.Size(227, 540);
            this.funBtnControl.TabIndex = 3;
            // 
            // pickMainControl
            // 
            this.pickMainControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(58)))), ((int)(((byte)(76)))));
            this.pickMainControl.DiffWeight = 0F;
            this.pickMainControl.IsPick = false;
            this.pickMainControl.Location = new System.Drawing.Point(224, 0);
            this.pickMainControl.Name = "pickMainControl";
            this.pickMainControl.PickingWeight = 0F;
            this.pickMainControl.Size = new System.Drawing.Size(573, 533);
            this.pickMainControl.TabIndex = 2;
            this.pickMainControl.TareWeigh = 0F;
            this.pickMainControl.ToBePickWeight = 0F;
            this.pickMainControl.Weight = 0F;
            // 
            // titleInfoControl
            // 
            this.titleInfoControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(41)))), ((int)(((byte)(46)))), ((int)(((byte)(58)))));
            this.titleInfoControl.IsShowStoreSelectBtn = false;
            this.titleInfoControl.Location = new System.Drawing.Point(0, 0);
            this.titleInfoControl.Name = "titleInfoControl";
            this.titleInfoControl.Size = new System.Drawing.Size(1024, 77);
            this.titleInfoControl.TabIndex = 0;
            // 
            // PickControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.titleInfoControl);
            this.Controls.Add(this.pickItemListControls);
            this.Controls.Add(this.DataMainControl);
            this.Controls.Add(this.funBottomBtnControl);
            this.Name = "PickControl";
            this.Size = new System.Drawing.Size(1024, 708);
            this.Resize += new System.EventHandler(this.PickControl_Resize);
            this.DataMainControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected TitleInfoControl titleInfoControl;
        private System.Windows.Forms.Panel DataMainControl;
        protected PickItemListGropControls pickItemListControls;
        protected PickMainControl pickMainControl;
        protected FunBtnControl funBtnControl;
        protected FunBottomBtnControl funBottomBtnControl;
        #endregion
    }
}
