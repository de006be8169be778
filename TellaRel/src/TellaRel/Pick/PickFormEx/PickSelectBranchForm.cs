/*
 * Shows a list of branch entries in a picking control inside the base pick dialog so the user can
 * choose one. The constructor stores the list, sets the control's columns by pick type and docks
 * it in the main panel. The list reaches the control only when the form is first shown, and the
 * choice is read back from the control through SelectBranch.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TellaRel.Setting;
using TellaRel.Pick.UserControls;

namespace TellaRel.Pick.PickFormEx
{
    public class PickSelectBranchForm : PickBaseForm
    {
        private List<BranchCls> fBranchList;
        private PickSelectBranchCtrl fChildCtrl;
        /// <summary>
        /// Nothing is cached here: each read asks the child control for its current selection.
        /// </summary>
        public BranchCls SelectBranch
        {
            get
            {
                return fChildCtrl.GetSelectBranch();
            }
        }
        public PickSelectBranchForm(PickTypeEnum pickType, List<BranchCls> branchList)
        {
            fBranchList = branchList;
            fChildCtrl = new PickSelectBranchCtrl();
            // With PickByBranch the grid hides the order-number column and lists stores or
            // customers; any other type shows it and lists order numbers.
            if (pickType == PickTypeEnum.PickByBranch)
            {
                this.Title = "选择门店/客户";
                fChildCtrl.SetSheetColumn(false);
            }
            else
            {
                fChildCtrl.SetSheetColumn(true);
                this.Title = "选择单号";
            }
            fChildCtrl.Dock = DockStyle.Fill;
            this.MainPanel.Controls.Add(fChildCtrl);
            // The grid is filled only from the Shown handler, so fBranchList must still hold the
            // caller's list when the form appears.
            this.Shown += new EventHandler(PickSelectBranchForm1_Shown);
        }

        private void PickSelectBranchForm1_Shown(object sender, EventArgs e)
        {
            fChildCtrl.SetBranchList(fBranchList);
        }
    }
}
