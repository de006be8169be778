/*
 * Dialog for choosing the picking type, with a SelectPickTypeChildControl that fills the main
 * panel. The control keeps the choice, and OK tells it to save before the form closes with an OK
 * result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Pick.PickFormEx.UserCtrlEx;
using TellaRel.Pick.UserControls;
using TellaRel.UserControls.Btn;
using TellaRel.Setting;

namespace TellaRel.Pick.PickFormEx
{
    public class SelectPickTypeForm : PickBaseForm
    {
        private SelectPickTypeChildControl fChildCtrl;

        public SelectPickTypeForm()
        {
            InitializeComponent();
            fChildCtrl = new SelectPickTypeChildControl();
            fChildCtrl.Dock = DockStyle.Fill;
            Title = "选择分拣类型";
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
            this.Name = "SelectPickTypeForm";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The null check covers a click that arrives before the constructor has created the
        /// control.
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
