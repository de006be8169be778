/*
 * Dialog for choosing item categories from an ItemCls list, which is handed to an ItemClsControl
 * that fills the main panel. On OK the control saves its own state before the form closes with an
 * OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TellaRel.Pick.PickFormEx.UserCtrlEx;
using TellaRel.Pick.UserControls;
using TellaRel.UserControls.Btn;
using TellaRel.Setting;
using PelmeRa_Model;

namespace TellaRel.Pick.PickFormEx
{
    public class SelectItemCls : PickBaseForm
    {
        private ItemClsControl fChildCtrl;

        public SelectItemCls(List<ItemCls> list)
        {
            InitializeComponent();
            fChildCtrl = new ItemClsControl(list);
            fChildCtrl.Dock = DockStyle.Fill;
            Title = "选择类别";
            MainPanel.Controls.Add(fChildCtrl);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectPickTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(610, 510);
            this.Name = "SelectItemCls";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The save must come first; closing before it would return OK without the control's
        /// changes stored.
        /// </summary>
        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            if (fChildCtrl != null)
            {
                fChildCtrl.SaveData();
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }

}
