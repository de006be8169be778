/*
 * Runs a purchase receiving screen: a category choice and a typed item code filter the item list
 * on the left, picking an item shows its receiving data for the chosen date in the main control,
 * and the bottom buttons set tare, take a weight and save. The constructor reads a setting and
 * wires all events, and only once the form is shown does it load categories, then the item list,
 * then the date's receive records. Handlers share the category list, the cached receive records,
 * the selected date, the selected item and the two filter strings. Every save goes through
 * SaveData, which checks the quantity, may ask for confirmation, calls the service and updates the
 * cache.
 */
using PelmeRa_BLL;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Pick.PickFormEx;
using TellaRel.ReceivingPage.UserControls;
using Quanerel.Core;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TellaRel.ReceivingPage
{
    public partial class ReceivingForm : Form
    {
        /// <summary>
        /// Adds extended window style bits to every window handle the form creates; the second bit
        /// is added only when the system setting holds exactly the string "true".
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                if (_SysSetting.IsXpOr2003 == "true")
                {
                    cp.ExStyle |= 0x00080000;
                }
                return cp;
            }
        }

        /// <summary>
        /// Reset to 0 each time a new item is selected from the list.
        /// </summary>
        protected int fSelectStore;
        /// <summary>
        /// Category choices loaded once on Shown and passed to the category picker dialog.
        /// </summary>
        protected List<SelectModel> ItemClsList { get; set; }
        /// <summary>
        /// Receive records for SelectTime, reloaded by InitSheetData and appended to by SaveData
        /// after an insert.
        /// </summary>
        protected List<FreshNeedReceiveItem> ReceiveEntity { get; set; }
        protected DateTime SelectTime = DateTime.Now;

        protected SelectModel fSelectItem;

        protected int fShowCount = 1;
        /// <summary>
        /// Both filters start empty and are passed to every item list query, so a change to either
        /// one triggers a fresh query with both.
        /// </summary>
        string findItemClsId = "";
        string findItemCode = "";
        public ReceivingForm()
        {
            // A non-numeric setting value makes int.Parse throw here; an empty value keeps the
            // default of 1.
            string ShowItemListCount = BufferList.GetSysSettingById("ShowItemListCount").Value;
            if (!string.IsNullOrEmpty(ShowItemListCount))
            {
                fShowCount = int.Parse(ShowItemListCount);
            }

            // Controls must exist before the lines below use titleInfoControl and
            // sheetItemListControls.
            this.InitializeComponent();


            // Overrides the designer width of 200; TitlePanel_Resize positions the main control
            // from this width.
            this.sheetItemListControls.Width = 400;

            // Starts from the date the title control shows, so the first data load matches what
            // the user sees.
            SelectTime = this.titleInfoControl.SelectDate;
            InitEvent();
            // Data loading waits for Shown rather than running in the constructor, so the form is
            // created before any BLL query runs.
            this.Shown += PickForm_Shown;

        }
        private void ReceivingForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }
        private void PickForm_Shown(object sender, EventArgs e)
        {
            // Order matters: categories first, then the filtered item list, then the date's
            // receive records, which InitData reads before activating an item.
            InitSelectData();
            InitSheetItemListData();
            InitData();
        }

        public virtual void InitData()
        {
            InitSheetData();
            // Auto-activation goes through the list control, which raises SelectItemEvent and so
            // reaches LoadMainData with the new records.
            this.sheetItemListControls.AutoActiveItemData();
            purchaseMainControl.TareWeigh = 0;
            purchaseMainControl.Weight = 0;
            this.Invalidate();
        }
        private void InitEvent()
        {
            InitMainEvent();
            InitTitleInfoEvent();
            InitpickItemListEvent();
            InitFunBottomBtnEvent();
        }

        private void InitMainEvent()
        {
        }

        private void InitTitleInfoEvent()
        {
            this.titleInfoControl.ClickItemTypeEvent += titleInfoControl_ClickItemTypeEvent;
            this.titleInfoControl.ClickDateEvent += titleInfoControl_ClickDateEvent;
            this.titleInfoControl.InputChangeEvent += titleInfoControl_InputChangeEvent;
            this.titleInfoControl.InputEnterEvent += this.titleInfoControl_InputEnterEvent;
            this.titleInfoControl.InputLeaveEvent += this.titleInfoControl_InputLeaveEvent;

            uFullBoardNum1.eleClearClick += new EventHandler(fullBoardNum1_eleClearClick);
            uFullBoardNum1.elecloseClick += new EventHandler(fullBoardNum1_elecloseClick);
            uFullBoardNum1.eleenterClick += new EventHandler(fullBoardNum1_eleenterClick);
            uFullBoardNum1.eleNumClick += new EventHandler(fullBoardNum1_eleNumClick);
            // Focus goes to the code input once its handlers are attached.
            this.titleInfoControl.InputFocus();
        }

        private void InitpickItemListEvent()
        {
            sheetItemListControls.SelectItemEvent += pickItemListControls_SelectItemEvent;
        }

        private void InitFunBottomBtnEvent()
        {
            this.funBottomBtnControl.ClickPresetBoxEvent += funBottomBtnControl_ClickPresetBoxEvent;
            this.funBottomBtnControl.ClickZeroBtnEvent += funBottomBtnControl_ClickZeroBtnEvent;
            this.funBottomBtnControl.ClickCustomTareWeighEvent += funBtnControl_ClickCustomTareWeighEvent;
            this.funBottomBtnControl.ClickWeighEvent += funBtnControl_ClickWeighEvent;
            this.funBottomBtnControl.ClickCompletedEvent += funBottomBtnControl_ClickPickingCompletedEvent;
        }

        private void InitSelectData()
        {
            string Base_ItemCls_Levels = BufferList.GetSysSettingById("Base_ItemCls_Levels").Value;
            FreshNeedReceiveItemBLL BLL = new FreshNeedReceiveItemBLL();
            ItemClsList = BLL.GetItemClsListByLevel(Base_ItemCls_Levels);
        }

        private void InitSheetItemListData()
        {
            FreshNeedReceiveItemBLL BLL = new FreshNeedReceiveItemBLL();
            // Called again after every category or code change; when no items match, the selection
            // is cleared and the main control is reloaded with no item.
            List<SelectModel> items = BLL.GetFreshItemList(findItemClsId, findItemCode);
            this.sheetItemListControls.InitListItemData(items);
            if (items == null || items.Count == 0)
            {
                this.fSelectItem = null;
                LoadMainData();
            }
        }
        protected void titleInfoControl_ClickItemTypeEvent(object sender, EventArgs e)
        {
            SelectForm form = new SelectForm(ItemClsList, "选择商品类别");
            if (form.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                titleInfoControl.SetItemType(form.ResultModel);
                // A null result clears the category filter to an empty string.
                findItemClsId = (form.ResultModel == null ? "" : form.ResultModel.Id);
                InitSheetItemListData();
            }
        }
        protected void titleInfoControl_ClickDateEvent(object sender, DateTime time)
        {

            this.SelectTime = time;
            // Reloads records for the new date first, then redraws the current item against them.
            InitSheetData();
            LoadMainData();
        }

        protected void titleInfoControl_InputChangeEvent(string itemCode)
        {
            findItemCode = itemCode.VarToStr();
            InitSheetItemListData();
        }
        protected void titleInfoControl_InputEnterEvent(object sender, EventArgs e)
        {
            this.uFullBoardNum1.Visible = true;
        }
        protected void titleInfoControl_InputLeaveEvent(object sender, EventArgs e)
        {
            this.uFullBoardNum1.Visible = false;
        }
        void fullBoardNum1_eleClearClick(object sender, EventArgs e)
        {
            findItemCode = string.Empty;
            titleInfoControl.InputClear();
        }
        void fullBoardNum1_elecloseClick(object sender, EventArgs e)
        {
            uFullBoardNum1.Visible = false;
        }
        void fullBoardNum1_eleenterClick(object sender, EventArgs e)
        {
        }
        void fullBoardNum1_eleNumClick(object sender, EventArgs e)
        {
        }
        protected void pickItemListControls_SelectItemEvent(object sender)
        {
            this.fSelectStore = 0;
            // The list control raises this event with the chosen SelectModel as sender.
            this.fSelectItem = (SelectModel)sender;
            LoadMainData();
        }

        protected void funBottomBtnControl_ClickPresetBoxEvent(object sender, EventArgs e)
        {
            SelectTareSetting select = new SelectTareSetting(false);
            // Cancelling, picking nothing or a tare of zero or less leaves the current tare
            // unchanged.
            if (select.ShowDialog() == System.Windows.Forms.DialogResult.OK && select.SelectTare != null)
            {
                if (select.SelectTare.TareWeight > 0)
                {
                    purchaseMainControl.TareWeigh = (float)select.SelectTare.TareWeight;
                }
            }
        }

        private void funBottomBtnControl_ClickZeroBtnEvent(object sender, EventArgs e)
        {
            purchaseMainControl.TareWeigh = 0;
            // Tare is cleared before the zero command is sent.
            purchaseMainControl.SendZero();
        }

        protected void funBtnControl_ClickCustomTareWeighEvent(object sender, float Weigh)
        {
            purchaseMainControl.TareWeigh = Weigh;
        }

        protected void funBtnControl_ClickWeighEvent(object sender, float Weigh)
        {
            float tareWeigh = 0;
            // The tare is subtracted only if one is set and the user confirms; for a weight of
            // 12.5 and a tare of 0.5, Yes gives 12.0 and No gives 12.5.
            if (this.purchaseMainControl.TareWeigh > 0
                && MessageHelper.ShowYesNo("是否需要去掉皮重?") == System.Windows.Forms.DialogResult.Yes)
            {
                tareWeigh = this.purchaseMainControl.TareWeigh;
            }
            this.purchaseMainControl.ReceivingWeight = Weigh - tareWeigh;
        }

        protected void funBottomBtnControl_ClickPickingCompletedEvent(object sender, EventArgs e)
        {
            FreshNeedReceiveItem resultModel = purchaseMainControl.GetResultModel();
            if (resultModel == null)
            {
                MessageHelper.ShowInfo("请先选择需要收货的数据", null);
                return;
            }
            // SaveData sets TareWeight and ReceivingQty again from the control, so these two
            // values are replaced there.
            resultModel.TareWeight = (double)purchaseMainControl.TareWeigh;
            resultModel.ReceivingQty = (double)purchaseMainControl.Weight;
            SaveData(resultModel);
        }

        protected void InitSheetData()
        {
            FreshNeedReceiveItemBLL BLL = new FreshNeedReceiveItemBLL();
            // Records are queried by calendar day only, as a yyyy-MM-dd string.
            ReceiveEntity = BLL.GetReceiveDataList(SelectTime.ToString("yyyy-MM-dd"));
        }

        protected virtual void LoadMainData()
        {
            purchaseMainControl.InitData(ReceiveEntity, fSelectItem);
            this.Invalidate();
        }
        protected virtual void Print()
        {
            if (this.fSelectItem == null)
                return;
        }

        protected virtual void SaveData(FreshNeedReceiveItem entry)
        {
            entry.TareWeight = (double)purchaseMainControl.TareWeigh;
            // A taken weight (ReceivingWeight above 0) wins over the raw scale Weight.
            if (purchaseMainControl.ReceivingWeight > 0)
            {
                entry.ReceivingQty = (double)purchaseMainControl.ReceivingWeight;
            }
            else
            {
                entry.ReceivingQty = (double)purchaseMainControl.Weight;
            }
            if (entry.ReceivingQty <= 0)
            {
                MessageHelper.ShowInfo("收货数量必须大于0", null);
                return;
            }
            // Entries from delivery-note receiving skip the extra details dialog; every other
            // source must be confirmed in it.
            if (entry.SheetSource != SheetSourceEnum.配送单收货)
            {
                ReceivingInfo receiving = new ReceivingInfo(entry);
                if (receiving.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
            }
            // Already received entries need a second Yes before they are saved again.
            if (entry.ReceivingState)
            {
                if (MessageHelper.ShowYesNo("此商品已收货，是否确认再次收货?") != DialogResult.Yes)
                {
                    return;
                }
            }
            // Both values are captured before the service call, so they describe the entry as it
            // was before saving.
            bool IsInsert = entry.FlowId <= 0;
            bool oldState = entry.ReceivingState;
            if (ServiceOpertion.SaveReceivingInfo(entry))
            {
                entry.ReceivingState = true;
                this.purchaseMainControl.SetCtrlResult(entry, oldState);

                if (IsInsert)
                {
                    // Only new entries are appended, so the cached list is not given a second copy
                    // of an entry that already had a FlowId.
                    ReceiveEntity.Add(entry);
                }
                MessageHelper.ShowInfo("收货完成", null);
            }
        }


        /// <summary>
        /// Lays out the data area by hand; for a 1214 by 798 form, the data area is 798 - 60 - 75 -
        /// 92 = 571 high, and the main control sits at left 410, 774 wide and 551 high.
        /// </summary>
        private void TitlePanel_Resize(object sender, EventArgs e)
        {
            int left = 10;
            TitleLable.Left = (this.Width - TitleLable.Width) / 2;
            DataMainControl.Height = this.Height - TitlePanel.Height - titleInfoControl.Height - funBottomBtnControl.Height;
            sheetItemListControls.Height = DataMainControl.Height;
            purchaseMainControl.Height = (DataMainControl.Height - left * 2);
            purchaseMainControl.Top = 0;
            purchaseMainControl.Left = sheetItemListControls.Width + left;
            purchaseMainControl.Width = this.Width - sheetItemListControls.Width - left * 4;

            // On screens narrower than 1024 the number pad takes the full width and a height of
            // 300; in every case it is centred horizontally and placed against the bottom edge.
            if (this.Width < 1024)
            {
                uFullBoardNum1.Width = this.Width;
                uFullBoardNum1.Height = 300;
            }
            uFullBoardNum1.Left = (this.Width - uFullBoardNum1.Width) / 2;
            uFullBoardNum1.Top = this.Height - uFullBoardNum1.Height;
        }
        private void ClosePanel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
