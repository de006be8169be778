/*
 * Dialog for choosing a delivery route from a list of DeliveryWayItem entries. The list goes
 * straight to a DeliveryWayControl that fills the base form's main panel. Confirming asks that
 * control to save its data, then closes the form with an OK result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Pick.PickFormEx.UserCtrlEx;
using TellaRel.Pick.UserControls;
using TellaRel.UserControls.Btn;
using TellaRel.Setting;

namespace TellaRel.Pick.PickFormEx
{
    public class SelectDeliveryWay : PickBaseForm
    {
        private DeliveryWayControl fChildCtrl;

        public SelectDeliveryWay(List<DeliveryWayItem> list)
        {
            InitializeComponent();
            fChildCtrl = new DeliveryWayControl(list);
            fChildCtrl.Dock = DockStyle.Fill;
            Title = "选择路线";
            MainPanel.Controls.Add(fChildCtrl);
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectPickTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(610, 450);
            this.Name = "SelectItemCls";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// SaveData runs before DialogResult is set, so a caller that sees OK knows the control has
        /// already saved.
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
