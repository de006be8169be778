/*
 * Shows the picking screen for one item and a store: the live scale weight, tare, to-pick, picked
 * and difference figures, the next store's figures and previous/next buttons. Callers push values
 * through the setters, which turn numbers into label text with the current unit and then move the
 * labels so they stay centred. After Load, a 200 ms timer reads the scale type's parameter
 * dictionary and turns each reading into Weight after subtracting SumWeight and the tare. IsShijin
 * is read once in the constructor and decides the unit for every label from then on.
 */
using CalculateWeightScale;
using Quanerel.Core;
using PriroVex;
using TellaRel.App_Code;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.Pick.UserControls
{
    public partial class PickMainControl : UserControl
    {
        private float fWeight = 0;
        /// <summary>
        /// Setting this both stores the net weight and redraws WeightLable; the timer tick
        /// overwrites it on every reading.
        /// </summary>
        public float Weight
        {
            get { return fWeight; }
            set
            {
                fWeight = value;
                // With IsShijin the stored kg value is doubled and suffixed 斤, whatever
                // ValuationFlag is; for example 1.5 becomes "3.000斤", otherwise "1.500kg".
                // SetLableText is used so a set from a non-UI thread still works.
                SetLableText(WeightLable, (IsShijin ? fWeight * 2 : fWeight).ToString("f3") + GetUnit());
                LayoutWeight();
                this.Invalidate();
            }
        }

        /// <summary>
        /// Handed to weightCalculateFactory.UIControl during Load, so it must be filled before the
        /// control loads.
        /// </summary>
        public Dictionary<string, string> controlParams = new Dictionary<string, string>();

        /// <summary>
        /// Empty until Load reads it from the settings, so SendZero and FrameChange called earlier
        /// pass "".
        /// </summary>
        private string Retail_WeighScale_Type = "";

        private float fTareWeigh = 0;
        public float TareWeigh
        {
            get { return fTareWeigh; }
            set
            {
                fTareWeigh = value;
                // Uses the same doubling and suffix as Weight, so 0.5 kg tare reads "皮重：0.500斤"
                // under IsShijin.
                TareWeighLable.Text = "皮重：" + (IsShijin ? fTareWeigh * 2 : fTareWeigh).ToString("f3") + GetUnit();
                LayoutTareWeigh();
                this.Invalidate();
            }
        }

        public void HideWeight()
        {
            WeightLable.Hide();
            TareWeighLable.Hide();
        }

        public void ShowWeight()
        {
            WeightLable.Show();
            TareWeighLable.Show();
        }

        public string CurrentStore
        {
            set
            {
                CurrentStoreLable.Text = value;
                this.Invalidate();
            }
        }

        public string SheetCurrentStroe
        {
            set
            {
                SheetStroeLable.Text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Reads the stored fToBePickWeight, so set ToBePickWeight first; otherwise the weight part
        /// shows the previous item's value.
        /// </summary>
        public float ToBePickPieces
        {
            set
            {

                decimal t = (decimal)value;
                if (ValuationFlag == "1")
                {
                    // With ValuationFlag "1", weight 12.5 and 3 pieces this gives "12.500(3件)" (or
                    // "25.000(3件)" under IsShijin).
                    ToBePickDataLable.Text = UnitConvert(fToBePickWeight).ToString("f3") + string.Format("({0}件)", t.ToString("0.#"));
                }
                else
                {
                    // Other flags print the raw weight with at most one decimal, e.g. 12.0 and 3
                    // pieces give "12(3件)".
                    ToBePickDataLable.Text = fToBePickWeight.ToString("0.#") + string.Format("({0}件)", t.ToString("0.#"));
                }

                this.Invalidate();
            }
        }

        private float fToBePickWeight = 0;
        public float ToBePickWeight
        {
            get { return fToBePickWeight; }
            set
            {
                fToBePickWeight = value;
                // ValuationFlag "1" means three decimals after UnitConvert; any other value shows
                // the raw number with "0.#", so 12.34 becomes "12.3".
                if (ValuationFlag == "1")
                {
                    ToBePickDataLable.Text = UnitConvert(fToBePickWeight).ToString("f3");
                }
                else
                {
                    ToBePickDataLable.Text = fToBePickWeight.ToString("0.#");
                }

                this.Invalidate();
            }
        }

        private float fPickingWeight = 0;
        public float PickingWeight
        {
            get { return fPickingWeight; }
            set
            {
                fPickingWeight = value;
                if (ValuationFlag == "1")
                {
                    PickingDataLable.Text = UnitConvert(fPickingWeight).ToString("f3");
                }
                else
                {
                    PickingDataLable.Text = fPickingWeight.ToString("0.#");
                }

                this.Invalidate();
            }
        }

        private float fDiffWeight = 0;
        public float DiffWeight
        {
            get { return fDiffWeight; }
            set
            {
                fDiffWeight = value;
                if (ValuationFlag == "1")
                {
                    DiffDataLable.Text = UnitConvert(fDiffWeight).ToString("f3");
                }
                else
                {
                    DiffDataLable.Text = fDiffWeight.ToString("0.#");
                }

                this.Invalidate();
            }
        }

        public string LastStoreLableData
        {
            set
            {
                LastStoreLable.Text = value;
                this.Invalidate();
            }
        }

        public string LastStore
        {
            set
            {
                LastStoreDatalable.Text = value;
                this.Invalidate();
            }
        }

        private float fLastToBePick = 0;
        /// <summary>
        /// Unlike the other setters this does not call Invalidate.
        /// </summary>
        public float LastToBePick
        {
            set
            {
                fLastToBePick = value;
                if (ValuationFlag == "1")
                {
                    LastToBePickDataLable.Text = UnitConvert(fLastToBePick).ToString("f3");
                }
                else
                {
                    LastToBePickDataLable.Text = fLastToBePick.ToString("0.#");
                }
            }
        }

        /// <summary>
        /// Like ToBePickPieces, this combines the pieces with the stored fLastToBePick, so
        /// LastToBePick must be set first.
        /// </summary>
        public float LastToBePickPieces
        {
            set
            {

                decimal t = (decimal)value;
                if (ValuationFlag == "1")
                {
                    LastToBePickDataLable.Text = UnitConvert(fLastToBePick).ToString("f3") + string.Format("({0}件)", t.ToString("0.#"));
                }
                else
                {
                    LastToBePickDataLable.Text = fLastToBePick.ToString("0.#") + string.Format("({0}件)", t.ToString("0.#"));
                }
            }
        }

        public string CurrentItemName
        {
            get { return ItemNameLable.Text; }
            set
            {
                ItemNameLable.Text = value;
                LayoutItemNameLable();
                this.Invalidate();
            }
        }


        public string CurrentMemo
        {
            set
            {
                // An empty value clears the memo; anything else is wrapped in parentheses, e.g.
                // "冷藏" becomes "(冷藏)".
                if (BaseUtil.IsEmpty(value))
                {
                    MemoLable.Text = "";
                }
                else
                {
                    MemoLable.Text = "(" + BaseUtil.VarToStr(value) + ")";
                }
            }
        }

        /// <summary>
        /// 判断当前商品是否拣完
        /// </summary>
        public bool IsPick
        {
            // The visibility of PickedLable is the only place this state is kept.
            get { return PickedLable.Visible; }
            set { PickedLable.Visible = value; }
        }

        /// <summary>
        /// 根据状态修改图片
        /// </summary>
        public void SetImage(string pickStatus)
        {
            // Only "1" and "2" change the image; any other status leaves the previous image in
            // place.
            if (pickStatus == "1")
            {
                PickedLable.Image = Properties.Resources.ItemStatusmainmin;
            }
            else if (pickStatus == "2")
            {
                PickedLable.Image = Properties.Resources.ItemStatusOutStock;
            }
        }

        /// <summary>
        /// "1" switches the weight labels to three decimals with UnitConvert; it is a public field,
        /// so change it before setting the values it affects.
        /// </summary>
        public string ValuationFlag = "1";

        public bool FreshFlag = true;

        public Dictionary<string, string> DictSacleParams;
        bool IsShijin = false;
        /// <summary>
        /// Subtracted from every scale reading in WeightTimer_Tick, alongside the tare.
        /// </summary>
        public float SumWeight = 0;
        public PickMainControl()
        {
            // Read before InitializeComponent and InitData so the first label texts already carry
            // the right unit.
            IsShijin = BufferList.GetSysSettingById("Pick_Shijin").Value == "1";
            SuccessionWeight.IsContinuWeight = false;
            InitializeComponent();
            // Must follow InitializeComponent because every setter it calls writes to designer
            // labels.
            InitData();
        }

        public void InitData()
        {
            // Reassigning the current values reruns the setters so the labels show the unit;
            // weight and tare keep their values and are not reset to zero.
            Weight = fWeight;
            TareWeigh = fTareWeigh;

            ToBePickWeight = fToBePickWeight = 0;
            PickingWeight = fPickingWeight = 0;
            DiffWeight = fDiffWeight = 0;

            IsPick = false;

            CurrentStore = "";
            SheetCurrentStroe = "";
            LastStore = "";
            LastToBePick = 0;
            CurrentItemName = "";
            CurrentMemo = "";
            SumWeight = 0;

            InitTitleData(0, 0, 0, 0, 0, 0);
        }

        /// <summary>
        /// The tare accumulates: 0.5 plus 0.3 gives 0.8, shown as "皮重：0.800kg".
        /// </summary>
        public void AddTareWeigh(float Weigh)
        {
            fTareWeigh = fTareWeigh + Weigh;
            TareWeigh = fTareWeigh;
        }

        public void EnabledBtn(bool enable)
        {
            PreviousBtn.Enabled = enable;
            NextBtn.Enabled = enable;
        }

        public void SendZero()
        {
            weightCalculateFactory.SendZero(Retail_WeighScale_Type);
        }

        public void FrameChange()
        {
            weightCalculateFactory.FrameChange(Retail_WeighScale_Type);


        }

        /// <summary>
        /// Returns the stored net weight in kg with three decimals, without unit doubling, suffix
        /// or overload marker.
        /// </summary>
        public string GetWeightLableText()
        {
            return fWeight.ToString("f3");
        }
        /// <summary>
        /// The three quantities go through UnitConvert, so callers pass kg values; the store
        /// counts are shown as they are.
        /// </summary>
        public void InitTitleData(double ItemQtyData, double ItemPickQtyData, double ItemNoPickQtyData, double StoreQtyData, double StorePickQtyData, double StoreNoPickQtyData)
        {
            itemTitleInfoControl.ItemQtyData = UnitConvert(ItemQtyData);
            itemTitleInfoControl.ItemPickQtyData = UnitConvert(ItemPickQtyData);
            itemTitleInfoControl.ItemNoPickQtyData = UnitConvert(ItemNoPickQtyData);
            itemTitleInfoControl.StoreQtyData = StoreQtyData;
            itemTitleInfoControl.StorePickQtyData = StorePickQtyData;
            itemTitleInfoControl.StoreNoPickQtyData = StoreNoPickQtyData;
            // Called once all six values are in place.
            itemTitleInfoControl.LayoutCtrl();
        }

        private void PickMainControl_Load(object sender, EventArgs e)
        {
            Retail_WeighScale_Type = BufferList.GetSysSettingById("Retail_WeighScale_Type").Value;
            weightCalculateFactory.UIControl(Retail_WeighScale_Type, controlParams);
            // The timer only runs for a non-empty scale type other than "0", so without a scale
            // the weight labels keep their last text.
            if (Retail_WeighScale_Type != "0" && !string.IsNullOrEmpty(Retail_WeighScale_Type))
            {
                WeightTimer.Start();
            }
        }

        private void WeightTimer_Tick(object sender, EventArgs e)
        {
            string w = "0.000";
            bool is_below_load = false;
            try
            {
                // Any exception here, including a null dictionary or a missing key in the lookups
                // below, is caught and logged, and that tick leaves the display unchanged.
                weightCalculateFactory.GetScaleReturnParams(Retail_WeighScale_Type, out DictSacleParams);
                if (DictSacleParams.ContainsKey("IsNoData"))
                {
                    // A reading flagged as no data is dropped, keeping the last weight on screen.
                    if (BaseUtil.VarToBool(DictSacleParams["IsNoData"]))
                    {
                        return;
                    }
                }
                bool is_over_load = BaseUtil.VarToBool(DictSacleParams["IsOverLoad"]);
                is_below_load = BaseUtil.VarToBool(DictSacleParams["IsBelowLoad"]);
                w = BaseUtil.VarToStr(DictSacleParams["Weight"].Trim());
                w = w == "0" ? "0.000" : w;
                // For example "12.500 kg" becomes 12.5; with SumWeight 2 and tare 0.5 the net
                // Weight is 10.0.
                float ss = (float)BaseUtil.VarToFloat(w.Replace(" kg", ""));
                Weight = ss - SumWeight - fTareWeigh;
                // The overload and underload markers replace the number the Weight setter just
                // wrote, so they stay until the next normal reading.
                if (is_over_load)
                {
                    SetLableText(WeightLable, "┏━┓");
                }
                else
                {
                    if (is_below_load)
                    {
                        SetLableText(WeightLable, "┗━┛");
                    }
                }
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("称重异常", "WeightTimer_Tick", "", ex.Message, ex);
                w = "0.000";
            }
        }

        private void PickMainControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }


        /// <summary>
        /// Wired to the SizeChanged events of the three data labels, so an AutoSize width change
        /// after new text re-centres the row.
        /// </summary>
        private void PickDataLable_TextChanged(object sender, EventArgs e)
        {
            LayoutDataLable();
        }

        public event EventHandler ClickPreviousEvent;
        private void PreviousBtn_Click(object sender, EventArgs e)
        {
            if (ClickPreviousEvent != null)
            {
                // The control itself is passed as sender, not the button.
                ClickPreviousEvent(this, e);
            }
        }

        public event EventHandler ClickNextEvent;
        private void NextBtn_Click(object sender, EventArgs e)
        {
            if (ClickNextEvent != null)
            {
                ClickNextEvent(this, e);
            }
        }

        private void SetLableText(System.Windows.Forms.Label label, string Text)
        {
            // Invoke blocks until the UI thread has set the text, then returns.
            if (label.InvokeRequired)
            {
                label.Invoke(new Action(() =>
                {
                    label.Text = Text;
                }));
                return;
            }
            label.Text = Text;
        }

        /// <summary>
        /// Runs on every resize; the other Layout methods are also called alone by setters that
        /// change one label's width.
        /// </summary>
        private void LayoutCtrl()
        {
            LayoutPanel();
            LayoutWeight();
            LayoutTareWeigh();
            LayoutDataLable();
            LayoutNextPreBtn();
            LayoutItemNameLable();
        }

        private void LayoutPanel()
        {
            int iTitleInfoHeight = itemTitleInfoControl.Height;

            CurrentStoreLable.Left = 15;
            // Everything is stacked below itemTitleInfoControl, whose height depends on its own
            // layout.
            CurrentStoreLable.Top = iTitleInfoHeight + 15;

            SheetStroeLable.Left = 15;
            SheetStroeLable.Top = CurrentStoreLable.Bottom + 10;

            PickedLable.Top = iTitleInfoHeight;
            PickedLable.Left = this.Width - PickedLable.Width - 20;

            ItemNameLable.Top = PickedLable.Bottom + 1;
            MemoLable.Top = PickedLable.Bottom + 15;
            WeightLable.Top = ItemNameLable.Bottom + 15;
            TareWeighLable.Top = WeightLable.Bottom + 5;

            // The figures row sits above the bottom panel: with height 528, panel 68 and caption
            // 21, bottom is 419 and the numbers' top is 419 - 10 - 48 = 361.
            int bottom = this.Height - LastStorePanel.Height - PickingLable.Height - 20;
            ToBePickDataLable.Top = bottom - 10 - ToBePickDataLable.Height;
            ToBePickLable.Top = bottom;
            PickingDataLable.Top = ToBePickDataLable.Top;
            PickingLable.Top = bottom;
            DiffDataLable.Top = ToBePickDataLable.Top;
            DiffLable.Top = bottom;
        }

        private void LayoutDataLableText()
        {
            int AllWidth = ToBePickLable.Width + PickingLable.Width + DiffLable.Width;
            int Margin = (this.Width - AllWidth) / 4;
            ToBePickLable.Left = Margin;
            PickingLable.Left = ToBePickLable.Right + Margin;
            DiffLable.Left = PickingLable.Right + Margin;
        }

        private void LayoutDataLable()
        {
            int AllWidth = ToBePickDataLable.Width + PickingDataLable.Width + DiffDataLable.Width;
            // Splits the free width into four equal gaps: width 655 and widths 95+95+45 give gap
            // 105, so numbers start at 105, 305 and 505.
            int Margin = (this.Width - AllWidth) / 4;

            ToBePickDataLable.Left = Margin;
            // Each caption is centred under its number: 105 + (95 - 54) / 2 = 125.
            ToBePickLable.Left = ToBePickDataLable.Left + (ToBePickDataLable.Width - ToBePickLable.Width) / 2;

            PickingDataLable.Left = ToBePickDataLable.Right + Margin;
            PickingLable.Left = PickingDataLable.Left + (PickingDataLable.Width - PickingLable.Width) / 2;

            DiffDataLable.Left = PickingDataLable.Right + Margin;
            DiffLable.Left = DiffDataLable.Left + (DiffDataLable.Width - DiffLable.Width) / 2;
        }

        private void LayoutData1Lable()
        {
            ToBePickDataLable.Left = ToBePickLable.Left - (ToBePickDataLable.Width - ToBePickLable.Width) / 2;
            PickingDataLable.Left = PickingLable.Left - (PickingDataLable.Width - PickingLable.Width) / 2;

            DiffDataLable.Left = DiffLable.Left - (DiffDataLable.Width - DiffLable.Width) / 2;
        }

        private void LayoutNextPreBtn()
        {
            // With panel width 655 and buttons 94 wide, Next starts at 551, Previous at 447, and
            // the info panel shrinks to 442.
            int Margin = 10;
            NextBtn.Left = LastStorePanel.Width - NextBtn.Width - Margin;
            PreviousBtn.Left = NextBtn.Left - PreviousBtn.Width - Margin;
            LastInfoPanel.Width = PreviousBtn.Left - 5;
        }

        private void LayoutWeight()
        {
            // Centres horizontally; called after each text change because AutoSize changes the
            // width.
            WeightLable.Left = (this.Width - WeightLable.Width) / 2;
        }

        private void LayoutTareWeigh()
        {
            TareWeighLable.Left = (this.Width - TareWeighLable.Width) / 2;
        }

        private void LayoutItemNameLable()
        {
            ItemNameLable.Left = (this.Width - ItemNameLable.Width) / 2;
            // The memo follows the centred name 5 pixels to its right, so a long name pushes it
            // off the right edge.
            this.MemoLable.Left = ItemNameLable.Right + 5;
        }
        /// <summary>
        /// 重量单位换算
        /// </summary>
        /// <param name="weigth"></param>
        /// <returns></returns>
        private double UnitConvert(double weigth)
        {
            // Only doubles when both IsShijin is set and ValuationFlag is "1"; with any other flag
            // the value passes through unchanged.
            if (IsShijin && ValuationFlag == "1")
            {
                return weigth * 2;
            }
            return weigth;
        }

        /// <summary>
        /// 重量单位后缀
        /// </summary>
        /// <returns></returns>
        private string GetUnit()
        {
            return IsShijin ? "斤" : "kg";
        }

        /// <summary>
        /// 清理资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            // Stopping the timer before disposal keeps a pending tick from touching disposed
            // labels.
            if (WeightTimer != null)
            {
                WeightTimer.Stop();
                WeightTimer.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
