/*
 * Holds two item lists, an unpicked one and a picked one, stacked in ItemlistPanel. The two tab
 * labels switch which list is visible. IsPick decides which list every data and navigation member
 * forwards to through GetActiveCtrl. The child lists are only created on Load, so members that
 * touch them need the control to be loaded first. InitListItemData fills both lists and keeps the
 * full unpicked set for the filter dialog. Selections in either list are re-raised as
 * SelectItemEvent.
 */
using TellaRel.Pick.PickFormEx;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    public partial class PickItemListGropControls : UserControl
    {
        public PickItemListGropControls(int showCount)
        {
            InitializeComponent();
            ShowCount = showCount;
            // Widens the designer width once per shown column: 180 with showCount 2 becomes 360.
            this.Width = this.Width * this.ShowCount;
        }

        public event SelectItemDelegate SelectItemEvent;
        public delegate void SelectItemDelegate(Object sender, int index);

        #region 属性

        public bool IsPick { get; set; }

        /// <summary>
        /// True when the unpicked list does not exist yet or is empty, including before Load has
        /// run.
        /// </summary>
        public bool HasNoPickList
        {
            get
            {
                return fNoPick == null 
                        || fNoPick.PickItemList == null
                        || fNoPick.PickItemList.Count == 0;
            }
        }

        private PickItemListControls fFinishPick { get; set; }

        private PickItemListControls fNoPick { get; set; }

        private int ShowCount { get; set; }

        private List<PickItemData> NoPickData { get; set; }

        /// <summary>
        /// Reads whichever list is active, so the result changes when the tab changes.
        /// </summary>
        public List<PickItemData> PickItemList
        {
            get
            {
                return GetActiveCtrl().PickItemList;
            }
        }

        public PickTypeEnum pickType
        {
            get
            {
                return this.GetActiveCtrl().pickType;
            }
            set
            {
                this.GetActiveCtrl().pickType = value;
            }
        }

        private void InitCtrl(int showCount)
        {
            fNoPick = new PickItemListControls(showCount);
            fNoPick.Height = ItemlistPanel.Height;
            fNoPick.BackColor = Color.FromArgb(41, 46, 58);
            fNoPick.SelectItemEvent += Fun_SelectItemEvent;
            ItemlistPanel.Controls.Add(fNoPick);

            fFinishPick = new PickItemListControls(showCount);
            // The filter panel is hidden on the picked tab, so the picked list is made taller by
            // that panel's height to fill the freed space.
            fFinishPick.Height = ItemlistPanel.Height + FilterBtnPanel.Height;
            fFinishPick.SelectItemEvent += Fun_SelectItemEvent;
            fFinishPick.BackColor = Color.FromArgb(41, 46, 58);
            ItemlistPanel.Controls.Add(fFinishPick);
        }

        /// <summary>
        /// Both lists start at the same index. NoPickData keeps the complete unpicked set, while a
        /// filter may later show only part of it in fNoPick.
        /// </summary>
        public void InitListItemData(List<PickItemData> finishdatas, List<PickItemData> noPickdatas, int index)
        {
            fFinishPick.InitListItemData(finishdatas, index);

            this.NoPickData = noPickdatas;
            fNoPick.InitListItemData(noPickdatas, index);
        }

        #endregion
        #region  公共方法
        public void AutoActiveItemData()
        {
            GetActiveCtrl().AutoActiveItemData();
        }

        public void NextItem()
        {
            GetActiveCtrl().NextItem();
        }

        public bool IsLastItem()
        {
            return GetActiveCtrl().IsLastItem();
        }

        public bool IsFirstItem()
        {
            return GetActiveCtrl().IsFirstItem();
        }

        public void PreItem()
        {
            GetActiveCtrl().PreItem();
        }

        public PickItemData GetNextItemData()
        {
            return GetActiveCtrl().GetNextItemData();
        }

        public void ReloadActiveItemStatus()
        {
            // Acts only on the unpicked tab. When the child list reports status 2, its active
            // entry is taken out of that list and put first in the picked list. Any other status
            // leaves the entry in place.
            if (this.GetActiveCtrl() == fNoPick)
            {
               int status =  fNoPick.ReloadActiveItemStatus();
               if (status == 2)
               {
                   TellaRel.Pick.UserControls.PickItemChildInfoControl control = fNoPick.RemoveActiveItem();
                   fFinishPick.AddActiveItemFrist(control);
                   // After 待拣商品自选 the list shown is not NoPickData, so the finished item
                   // leaves NoPickData as well and the filter no longer offers it.
                   NoPickData.Remove(control.Tag as PickItemData);
               }
            }
        }

        #endregion

        #region 控件事件
        private void PickItemListGropControls_Load(object sender, EventArgs e)
        {
            // The lists must exist before SetPickCtrl sets their visibility. The control opens on
            // the unpicked tab.
            InitCtrl(ShowCount);
            this.SetPickCtrl(false);
        }

        private void FilterBtn_Click(object sender, EventArgs e)
        {
            // Options come from the full NoPickData, not the current view. IsSelect marks items
            // that fNoPick shows now. Grouping on Id, Name and code keeps the first entry per
            // item, so repeated entries are offered once.
            List<PelmeRa_Model.SelectModel> txtdata = NoPickData.Select(s => new PelmeRa_Model.SelectModel() { Id = s.PicEntity.ItemId, Name = s.PicEntity.ItemName, MnemonicCode = s.PicEntity.ItemCode, BarCode = s.PicEntity.Barcode, ValuationFlag=s.PicEntity.ValuationFlag, IsSelect=fNoPick.PickItemList.Contains(s)}).ToList();
            txtdata = txtdata.GroupBy(s => new { s.Id, s.Name, s.MnemonicCode }).Select(s => s.First()).ToList();
            SelectItemForm selectForm = new SelectItemForm();
            selectForm.InitData(txtdata);
            if (selectForm.ShowDialog() == DialogResult.OK)
            {
                List<PelmeRa_Model.SelectModel> selectmodels = selectForm.GetActiveData();
                // On OK, every NoPickData entry whose ItemId was chosen is shown again, repeats
                // included, starting at index 0. Cancelling leaves the current list unchanged.
                List<PickItemData> selectpickitems = NoPickData.Where(s => selectmodels.Select(p => p.Id).Contains(s.PicEntity.ItemId)).ToList();
                fNoPick.InitListItemData(selectpickitems, 0);
            }
        }

        private void NoPickLable_Click(object sender, EventArgs e)
        {
            SetPickCtrl(false);
        }

        private void FinishPickLable_Click(object sender, EventArgs e)
        {
            SetPickCtrl(true);
        }

        private void Fun_SelectItemEvent(object sender, int index)
        {
            // Passes on the child list as sender, so subscribers can tell which list raised the
            // event.
            if (SelectItemEvent != null)
            {
                SelectItemEvent(sender, index);
            }
        }

        private PickItemListControls GetActiveCtrl()
        {
            if (IsPick == false)
            {
                return fNoPick;
            }
            else
            {
                return fFinishPick;
            }
        }

        /// <summary>
        /// Switches the highlight colour, the underline, which list is visible and whether the
        /// filter panel shows, which is only on the unpicked tab. It then restores the active item
        /// of the list being shown.
        /// </summary>
        public void SetPickCtrl(bool isPick)
        {
            this.IsPick = isPick;
            if (isPick)
            {
                this.FinishPickLable.ForeColor = Color.FromArgb(255, 20, 125, 202);
                this.NoPickLable.ForeColor = Color.Gray;
                this.FinishPickLine.Visible = true;
                this.NoPickLine.Visible = false;
                this.fFinishPick.Visible = true;
                this.fNoPick.Visible = false;
                this.FilterBtnPanel.Visible = false;
                this.fFinishPick.SetActiveItem();
            }
            else
            {
                this.FinishPickLable.ForeColor = Color.Gray;
                this.NoPickLable.ForeColor = Color.FromArgb(255, 20, 125, 202);
                this.FinishPickLine.Visible = false;
                this.NoPickLine.Visible = true;
                this.fFinishPick.Visible = false;
                this.fNoPick.Visible = true;
                this.FilterBtnPanel.Visible = true;
                this.fNoPick.SetActiveItem();
            }
        }

        #endregion
    }
}
