/*
 * Shows a column of picking action buttons and turns their clicks into events that carry a tare or
 * weight value for the hosting form. The constructor hides both preset tare buttons; on Load,
 * InitData reads the tare settings and SetTareSetting shows zero, one or two of them, keeping each
 * weight in the button's Tag for the click handlers to read back. The custom tare and quantity
 * buttons open an InputNumber dialog and raise an event only when the entered value passes their
 * checks. Resize calls LayoutCtrl, which spreads all eight buttons down the control's height using
 * heights cached the first time each button is measured.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Quanerel.Core;
using PelmeRa_BLL;
using PelmeRa_Model;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 功能按钮组控件
    /// </summary>
    public partial class FunBtnControl : UserControl
    {
        public FunBtnControl()
        {
            InitializeComponent();
            // Both preset buttons stay hidden until SetTareSetting finds settings to show on them.
            this.FirstTareWeighBtn.Visible = false;
            this.TwoTareWeighBtn.Visible = false;
        }

        /// <summary>
        /// 设置皮重称重类型（count=0时没有 count=1时不显示第一个）
        /// </summary>
        /// <param name="tare"></param>
        public void SetTareSetting(List<TareSetting> tare)
        {
            // For a count above two no branch runs, so the buttons keep whatever they showed
            // before.
            if (tare.Count == 0)
            {
                this.FirstTareWeighBtn.Visible = false;
                this.TwoTareWeighBtn.Visible = false;
            }

            // With a single setting it goes on the second button, so the preset sits directly
            // above the custom tare button.
            if (tare.Count == 1)
            {
                this.FirstTareWeighBtn.Visible = false;
                this.TwoTareWeighBtn.Visible = true;
                this.TwoTareWeighBtn.Text = string.Format("{0} {1}kg", tare[0].Name, tare[0].TareWeight);
                // Tag holds the weight that the click handler converts back to float.
                this.TwoTareWeighBtn.Tag = tare[0].TareWeight;
            }

            if (tare.Count == 2)
            {
                this.FirstTareWeighBtn.Visible = true;
                this.TwoTareWeighBtn.Visible = true;
                this.FirstTareWeighBtn.Text = string.Format("{0} {1}kg", tare[0].Name, tare[0].TareWeight);
                this.FirstTareWeighBtn.Tag = tare[0].TareWeight;
                this.TwoTareWeighBtn.Text = string.Format("{0} {1}kg", tare[1].Name, tare[1].TareWeight);
                this.TwoTareWeighBtn.Tag = tare[1].TareWeight;
            }
        }
        /// <summary>
        /// 初始化皮重
        /// </summary>
        private void InitData()
        {
            TareSettingBLL bll = new TareSettingBLL();
            // Runs from Load, so the buttons show settings read when the control first loads; a
            // host can call SetTareSetting later to replace them.
            List<TareSetting> tareSetting = bll.GetSettingDataList();
            SetTareSetting(tareSetting);
        }

        /// <summary>
        /// Weight values reach subscribers as float.
        /// </summary>
        public delegate void WeighDelegate(object sender, float Weigh);
        public event WeighDelegate ClickTareWeighEvent;
        public event WeighDelegate ClickCustomTareWeighEvent;
        /// <summary>
        /// Lets the host supply the current tare, which becomes the dialog's starting value.
        /// </summary>
        public delegate float GetWeighDelegate(object sender, EventArgs e);
        public event GetWeighDelegate GetCustomTareWeighEvent;
        public event WeighDelegate ClickWeighEvent;
        public event EventHandler ClickTakeWeighEvent;
        public event EventHandler MultipleBtnEvent;
        public event EventHandler OutStockEvent;

        private void FunBtnControl_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// 第一个扣皮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstTareWeighBtn_Click(object sender, EventArgs e)
        {
            if (ClickTareWeighEvent != null)
            {
                // Sender is this control rather than the inner button, so subscribers never see
                // which RadiusButton was pressed.
                ClickTareWeighEvent(this, (float)BaseUtil.VarToFloat(FirstTareWeighBtn.Tag));
            }
        }

        /// <summary>
        /// 第二个扣皮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TwoTareWeighBtn_Click(object sender, EventArgs e)
        {
            if (ClickTareWeighEvent != null)
            {
                ClickTareWeighEvent(this, (float)BaseUtil.VarToFloat(TwoTareWeighBtn.Tag));
            }
        }

        /// <summary>
        /// 自定义皮重
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustTareWeighBtn_Click(object sender, EventArgs e)
        {
            FuctionForm.InputNumber frm = new FuctionForm.InputNumber("W");
            if (GetCustomTareWeighEvent != null)
            {
                // Formatted to three decimals, so a tare of 1.5 appears as "1.500".
                frm.InputDefault =GetCustomTareWeighEvent(this, e).ToString("f3");
            }
            var dr = frm.ShowDialog();
            double val = BaseUtil.VarToFloat(frm.InputValue);
            // Cancel or a negative entry raises nothing; zero passes and is reported as a zero
            // tare.
            if (dr == DialogResult.Cancel || val < 0)
            {
                return;
            }
            if (ClickCustomTareWeighEvent != null)
            {
                ClickCustomTareWeighEvent(this, (float)val);
            }
        }

        /// <summary>
        /// 置零皮重
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZeroBtn_Click(object sender, EventArgs e)
        {
            if (ClickCustomTareWeighEvent != null)
            {
                // Uses the same event as the custom tare with 0, so the host handles a reset
                // exactly like a custom entry of zero.
                ClickCustomTareWeighEvent(this, 0f);
            }
        }

        /// <summary>
        /// 输重量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuantityLostBtn_Click(object sender, EventArgs e)
        {
            // The "Q" mode differs from the "W" used by the custom tare dialog.
            FuctionForm.InputNumber frm = new FuctionForm.InputNumber("Q");
            var Dr = frm.ShowDialog();
            double val = BaseUtil.VarToFloat(frm.InputValue);
            // Negatives are rejected here, so the check below only ever sees exactly zero.
            if (Dr == DialogResult.Cancel || val < 0)
            {
                return;
            }

            //重量不应该为零
            if (val <= 0 && MessageHelper.ShowYesNo("重量为0，确认拣货吗?") != DialogResult.Yes)
            {
                return;
            }
            if (ClickWeighEvent != null)
            {
                // Raised only after a positive value, or a zero the user confirmed with Yes.
                ClickWeighEvent(this, (float)val);
            }
        }

        /// <summary>
        /// 拿取分拣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TakeWeightBtn_Click(object sender, EventArgs e)
        {
            if (ClickTakeWeighEvent != null)
            {
                // These three buttons only forward the click; all picking logic lives in the
                // subscribers.
                ClickTakeWeighEvent(this, e);
            }
        }

        /// <summary>
        /// 缺货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OutStockBtn_Click(object sender, EventArgs e)
        {
            if (OutStockEvent != null)
            {
                OutStockEvent(this, e);
            }
        }

        /// <summary>
        /// 多拣货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultipleBtn_Click(object sender, EventArgs e)
        {
            if (MultipleBtnEvent != null)
            {
                MultipleBtnEvent(this, e);

            }
        }

        /// <summary>
        ///  重新计算按钮布局
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FunBtnControl_Resize(object sender, EventArgs e)
        {
            // Fires whenever the size changes, so the layout is recomputed on every resize.
            LayoutCtrl();
        }

        /// <summary>
        /// 设置取重按钮文字
        /// </summary>
        /// <param name="beginDis"></param>
        public void SetButtonText(string beginDis)
        {
            // Lets the host change the caption of the take weight button, the last and tallest
            // one.
            this.TakeWeightBtn.Text = beginDis;
        }
        /// <summary>
        /// 设置功能按钮
        /// </summary>
        /// <param name="en"></param>
        public void SetButton(bool en)
        {
            // Only the take weight button is toggled; the other seven stay enabled.
            this.TakeWeightBtn.Enabled = en;
        }

        /// <summary>
        /// Caches each button's first measured height, because LayoutCtrl grows the heights and
        /// reading the live Height on the next resize would add the extra height again.
        /// </summary>
        private readonly Dictionary<Control, int> baseHeights = new Dictionary<Control, int>();

        private int BaseHeight(Control ctrl)
        {
            int h;
            if (!baseHeights.TryGetValue(ctrl, out h))
            {
                // The first call for a control records its height at that moment and later calls
                // reuse it.
                h = ctrl.Height;
                baseHeights[ctrl] = h;
            }
            return h;
        }

        /// <summary>
        /// 重设布局
        /// </summary>
        private void LayoutCtrl()
        {
            // With the designer heights this is 7 × 55 + 70 = 455.
            int ctrlHeigth = BaseHeight(this.FirstTareWeighBtn) + BaseHeight(this.TwoTareWeighBtn)
                + BaseHeight(this.CustTareWeighBtn)
                + BaseHeight(this.ZeroBtn) + BaseHeight(this.QuantityLostBtn) + BaseHeight(this.OutStockBtn)
                + BaseHeight(this.MultipleBtn) + BaseHeight(this.TakeWeightBtn);

            // 间距
            int interval = (this.Height - ctrlHeigth) / 8;

            // Spare space beyond a 30-pixel gap goes into button height instead: at Height 1000,
            // (1000 − 455) / 8 = 68, so interval becomes 30 and every button grows by 38, filling
            // 455 + 8 × 38 + 7 × 30 = 969 pixels.
            int lastIntervals = 0;
            // 间距大于30后,增加按钮而非增加间距
            if (interval > 30)
            {
                lastIntervals = interval - 30;
                interval = 30;
            }

            // At a width of 205 this gives 184 wide with a left margin of 10.
            int width = (int)(this.Width * 0.9);
            int left = (this.Width - width) / 2;

            // 第一个皮按钮
            this.FirstTareWeighBtn.Top = 0;
            // Hidden tare buttons are still placed, so their slots stay reserved at the top of the
            // column.
            this.FirstTareWeighBtn.Left = left;
            this.FirstTareWeighBtn.Width = width;
            // The extra height is added to the button's designer height.
            this.FirstTareWeighBtn.Height = BaseHeight(this.FirstTareWeighBtn) + lastIntervals;

            // 第二个皮按钮
            this.TwoTareWeighBtn.Top = this.FirstTareWeighBtn.Bottom + interval;
            // Each button starts one interval below the previous one's bottom; at Height 540 the
            // interval is 85 / 8 = 10 after integer division, and if Height is below 455 it goes
            // negative so each button starts above the previous one's bottom.
            this.TwoTareWeighBtn.Left = left;
            this.TwoTareWeighBtn.Width = width;
            this.TwoTareWeighBtn.Height = BaseHeight(this.TwoTareWeighBtn) + lastIntervals;

            // 自定义皮按钮
            this.CustTareWeighBtn.Top = this.TwoTareWeighBtn.Bottom + interval;
            this.CustTareWeighBtn.Left = left;
            this.CustTareWeighBtn.Width = width;
            this.CustTareWeighBtn.Height = BaseHeight(this.CustTareWeighBtn) + lastIntervals;

            // 置零皮按钮
            this.ZeroBtn.Top = this.CustTareWeighBtn.Bottom + interval;
            this.ZeroBtn.Left = left;
            this.ZeroBtn.Width = width;
            this.ZeroBtn.Height = BaseHeight(this.ZeroBtn) + lastIntervals;

            // 数量按钮
            this.QuantityLostBtn.Top = this.ZeroBtn.Bottom + interval;
            this.QuantityLostBtn.Left = left;
            this.QuantityLostBtn.Width = width;
            this.QuantityLostBtn.Height = BaseHeight(this.QuantityLostBtn) + lastIntervals;

            // 缺货
            this.OutStockBtn.Top = this.QuantityLostBtn.Bottom + interval;
            this.OutStockBtn.Left = left;
            this.OutStockBtn.Width = width;
            this.OutStockBtn.Height = BaseHeight(this.OutStockBtn) + lastIntervals;

            // 多拣
            this.MultipleBtn.Top = this.OutStockBtn.Bottom + interval;
            this.MultipleBtn.Left = left;
            this.MultipleBtn.Width = width;
            this.MultipleBtn.Height = BaseHeight(this.MultipleBtn) + lastIntervals;

            // 取重
            this.TakeWeightBtn.Top = this.MultipleBtn.Bottom + interval;
            this.TakeWeightBtn.Left = left;
            this.TakeWeightBtn.Width = width;
            this.TakeWeightBtn.Height = BaseHeight(this.TakeWeightBtn) + lastIntervals;
        }
    }
}
