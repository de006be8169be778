/*
 * Dialog for choosing a preset tare basket, in single or multiple mode. The mode and the single
 * choice live in static members of TareSettingControl, which the constructor sets before the
 * control is shown. On OK, multiple mode saves through the control, while single mode copies the
 * static choice into SelectTare.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TellaRel.Setting;
using TellaRel.Pick.UserControls;
using TellaRel.Pick.PickFormEx.UserCtrlEx;
using TellaRel.UserControls.Btn;
using PelmeRa_Model;

namespace TellaRel.Pick.PickFormEx
{
    public class SelectTareSetting : PickBaseForm
    {
        private TareSettingControl fChildCtrl;
        public TareSetting SelectTare { get; set; }
        public SelectTareSetting(bool multiple = true)
        {
            InitializeComponent();
            fChildCtrl = new TareSettingControl();
            // These members are static and so shared by every TareSettingControl; clearing SelTare
            // drops any choice left over from an earlier dialog.
            TareSettingControl.Multiple = multiple;
            TareSettingControl.SelTare = null;
            fChildCtrl.Dock = DockStyle.Fill;
            this.Title = "选择预置筐";
            this.MainPanel.Controls.Add(fChildCtrl);
        }


        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectPickTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(610, 490);
            this.Name = "SelectTareSetting";
            this.ResumeLayout(false);

        }

        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            if (fChildCtrl != null)
            {
                // In multiple mode SelectTare stays unset. In single mode it gets SelTare, which
                // is still null unless the control set it after construction.
                if (TareSettingControl.Multiple)
                {
                    fChildCtrl.SaveData();
                }
                else
                {
                    SelectTare = TareSettingControl.SelTare;
                }
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
