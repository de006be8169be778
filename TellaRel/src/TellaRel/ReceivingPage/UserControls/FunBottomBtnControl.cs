/*
 * Turns a bar of five buttons into events for the hosting page. The preset box, zero and completed
 * clicks are passed straight on, with the control as sender. The tare and quantity buttons first
 * open an InputNumber dialog and pass on the entered number as a float. Before the tare dialog
 * opens, the host supplies its default value through GetCustomTareWeighEvent. Every Resize reruns
 * LayoutCtrl, which spaces and centres the buttons from the current control size and the primary
 * screen width.
 */
using System;
using System.Windows.Forms;
using TellaRel.FuctionForm;
using Quanerel.Core;

namespace TellaRel.ReceivingPage.UserControls
{
    public partial class FunBottomBtnControl : UserControl
    {
        public FunBottomBtnControl()
        {
            InitializeComponent();            
        }

        /// <summary>
        /// 预置筐按钮点击事件
        /// </summary>
        public event EventHandler ClickPresetBoxEvent;

        /// <summary>
        /// 置零按钮点击事件
        /// </summary>
        public event EventHandler ClickZeroBtnEvent;

        /// <summary>
        /// 获取皮重事件
        /// </summary>
        public event GetWeighDelegate GetCustomTareWeighEvent;

        /// <summary>
        /// 获取称重事件
        /// </summary>
        public event WeighDelegate ClickWeighEvent;

        /// <summary>
        /// 获取自定义皮重事件
        /// </summary>
        public event WeighDelegate ClickCustomTareWeighEvent;

        /// <summary>
        /// 完成按钮点击事件
        /// </summary>
        public event EventHandler ClickCompletedEvent;

        #region 点击事件
        /// <summary>
        /// 预设桶点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PresetBoxBtn_Click(object sender, EventArgs e)
        {
            // Each relay checks for subscribers first, so a click with no handler attached does
            // nothing.
            if (ClickPresetBoxEvent != null)
            {
                ClickPresetBoxEvent(this, e);
            }            
        }

        /// <summary>
        /// 置零点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZeroBtn_Click(object sender, EventArgs e)
        {
            if (ClickZeroBtnEvent != null)
            {
                ClickZeroBtnEvent(this, e);
            }          
        }

        /// <summary>
        /// 自定义皮重
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CustTareWeighBtn_Click(object sender, EventArgs e)    
        {            
            InputNumber input = new InputNumber("W");
            //得到当前各值
            if (GetCustomTareWeighEvent != null)
            {
                // Shows the host's current tare as the dialog default with three decimals, so 1.5
                // becomes "1.500"; with no subscriber, no default is set here.
                input.InputDefault = GetCustomTareWeighEvent(this, e).ToString("f3");
            }
            DialogResult dialogResult = input.ShowDialog();
            double dResult = BaseUtil.VarToFloat(input.InputValue);
            // A cancelled dialog or a negative parsed value ends the click without raising
            // ClickCustomTareWeighEvent; zero goes through without the confirmation that the
            // quantity button asks for.
            if (dialogResult == DialogResult.Cancel || dResult < 0)
            {
                return;
            }
            if (ClickCustomTareWeighEvent != null)
            {
                // The double is narrowed to float to match WeighDelegate.
                ClickCustomTareWeighEvent(this, (float)dResult);
            }           
        }

        /// <summary>
        /// 输入数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QuantityLostBtn_Click(object sender, EventArgs e)
        {
            InputNumber input = new InputNumber("Q");
            DialogResult dialogResult = input.ShowDialog();
            double dResult = BaseUtil.VarToFloat(input.InputValue);
            if (dialogResult == DialogResult.Cancel || dResult<0)
            {
                return;
            }
            // Negative values already returned above, so this branch only catches exactly zero and
            // asks the user to confirm it before it is recorded.
            if (dResult <= 0)
            {
                if (MessageHelper.ShowYesNo("重量为0，确认录入吗?") != System.Windows.Forms.DialogResult.Yes)
                {
                    return;
                }
            }
            if (ClickWeighEvent != null)
            {
                // Raised only after the dialog was confirmed and any zero was accepted.
                ClickWeighEvent(this, (float)dResult);
            }           
        }

        /// <summary>
        /// 完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompletedBtn_Click(object sender, EventArgs e)
        {
            if (ClickCompletedEvent != null)
            {
                ClickCompletedEvent(this,e);
            }
            
        }

        #endregion

        #region 页面布局        

        /// <summary>
        /// 页面布局调节
        /// </summary>
        private void LayoutCtrl()
        {
            // The row is centred as if it had two gaps: five 170-wide buttons in a 1024-wide
            // control with 50 spacing give a start of (1024 − (850 + 100)) / 2 = 37.
            int intSpace = 50;
            // Below a primary screen width of 1280, the gaps shrink to 10 and the four left
            // buttons to 140 wide; CompletedBtn keeps its own width, and the narrowed widths stay
            // in place for later resizes.
            if (Screen.PrimaryScreen.Bounds.Width < 1280)
            {
                //分辨率小时，调整间距，调小按钮
                intSpace = 10;
                PresetBoxBtn.Width = ZeroBtn.Width = CustTareWeighBtn.Width = QuantityLostBtn.Width = 140;
            }            
            //所有按钮的总宽
            int sumWidth = this.PresetBoxBtn.Width + ZeroBtn.Width + CustTareWeighBtn.Width + QuantityLostBtn.Width + CompletedBtn.Width;
            //起始位置
            int intXBegin = (this.Width - (sumWidth + intSpace * 2)) / 2;
            //中线位置
            int intYMid = (this.Height - PresetBoxBtn.Height) / 2;
            //预设桶按钮
            PresetBoxBtn.Left = intXBegin;
            // Every button gets the same Top, taken from PresetBoxBtn's height: (70 − 55) / 2 = 7.
            PresetBoxBtn.Top = intYMid;
            //置零按钮
            ZeroBtn.Left = PresetBoxBtn.Right + intSpace;
            // Each following button starts intSpace past the Right edge of the one before it.
            ZeroBtn.Top = intYMid;
            //自定义皮重按钮
            CustTareWeighBtn.Left = ZeroBtn.Right + intSpace;
            CustTareWeighBtn.Top = intYMid;
            //输入数量按钮
            QuantityLostBtn.Left = CustTareWeighBtn.Right + intSpace;
            QuantityLostBtn.Top = intYMid;
            //确认验收入库按钮
            CompletedBtn.Left = QuantityLostBtn.Right + intSpace;
            // CompletedBtn is first placed after QuantityLostBtn and then reassigned just below to
            // sit intSpace from the right edge, e.g. 1024 − 170 − 50 = 804; the last assignment is
            // what takes effect.
            CompletedBtn.Top = intYMid;
            //确认验收入库按钮 右侧
            CompletedBtn.Left = this.Width - CompletedBtn.Width - intSpace;
            CompletedBtn.Top = intYMid;

        }

        /// <summary>
        /// The positions depend on Width and Height, so they are recomputed on every resize.
        /// </summary>
        private void FunBottomBtnControl_Resize(object sender, EventArgs e)
        {
            LayoutCtrl();
        }
        #endregion

        #region 委托事件
        /// <summary>
        /// The host returns the current tare, which prefills the tare dialog.
        /// </summary>
        public delegate float GetWeighDelegate(object sender, EventArgs e);
        /// <summary>
        /// Carries the entered number for both the tare and the quantity events.
        /// </summary>
        public delegate void WeighDelegate(object sender, float Weigh);

        #endregion       
    }
}
