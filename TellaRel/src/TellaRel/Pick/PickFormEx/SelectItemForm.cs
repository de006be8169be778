/*
 * Dialog for choosing the goods to pick by hand. The caller loads it with InitData and afterwards
 * reads GetActiveData; both calls go straight to SelectItemChildCtrl. OK does not save anything,
 * it only sets the result and closes, so the caller collects the selection from the control.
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
using TellaRel.App_Code;

namespace TellaRel.Pick.PickFormEx
{
    public class SelectItemForm : PickBaseForm
    {
        private SelectItemChildCtrl fChildCtrl;

        /// <summary>
        /// Adds extended window-style bits to what the base form asks for when its window is
        /// created.
        /// </summary>
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams parms = base.CreateParams;
                parms.ExStyle |= 0x02000000;
                // The second bit is added only when the setting holds exactly the lowercase string
                // "true", because string equality is case-sensitive.
                if (_SysSetting.IsXpOr2003 == "true")
                {
                    parms.ExStyle |= 0x00080000;
                }
                return parms;
            }
        }
        public SelectItemForm()
        {
            InitializeComponent();
            fChildCtrl = new SelectItemChildCtrl();
            Title = "自选待拣商品";
            MainPanel.Controls.Add(fChildCtrl);
        }
        /// <summary>
        /// Should be called before the form is shown, so the control has its models to display.
        /// </summary>
        public void InitData(List<SelectModel> selectModels)
        {
            fChildCtrl.InitData(selectModels);
        }
        public List<SelectModel> GetActiveData()
        {
            return fChildCtrl.GetActiveData();
        }
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectPickTypeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.ClientSize = new System.Drawing.Size(850, 620);
            this.Name = "SelectPickTypeForm";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// No save step here: the result is whatever GetActiveData returns after the dialog closes.
        /// </summary>
        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
