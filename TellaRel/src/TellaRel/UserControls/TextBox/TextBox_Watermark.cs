using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TellaRel.UserControls.TextBox
{
    /// <summary>
    /// 数值输入框：只收数字和一个小数点，小数不超过 FormatNum 位（屏幕键盘输入的也一样）。
    /// 为空且没有焦点时以灰字显示提示 DefaultText，这时 Text 就是这段提示；得到焦点时提示清掉，
    /// 已有的数值则全选，便于直接改写
    /// </summary>
    public class TextBox_Watermark : UserControl
    {
        private readonly System.Windows.Forms.TextBox box = new System.Windows.Forms.TextBox();
        private string watermark = "", lastValid = "";
        private bool showingWatermark;

        public TextBox_Watermark()
        {
            Font = new Font("微软雅黑", 20F);
            box.BorderStyle = BorderStyle.FixedSingle;
            box.TextChanged += Box_TextChanged;
            box.Enter += Box_Enter;
            box.LostFocus += (s, e) => ShowWatermark();
            Controls.Add(box);
        }

        /// <summary>
        /// 为空时显示的提示
        /// </summary>
        public string DefaultText
        {
            get { return watermark; }
            set
            {
                HideWatermark();
                watermark = value ?? "";
                ShowWatermark();
            }
        }

        public string defaultText { get { return watermark; } }

        /// <summary>
        /// 允许的小数位数
        /// </summary>
        public int FormatNum { get; set; } = 2;

        public override string Text
        {
            get { return box.Text; }
            set
            {
                HideWatermark();
                box.Text = value ?? "";
                ShowWatermark();
            }
        }

        public void ControlFocus()
        {
            box.Focus();
        }

        public void ControlSelectAll()
        {
            box.Focus();
            box.SelectAll();
        }

        /// <summary>
        /// 文字用正常颜色（不是提示的灰色）
        /// </summary>
        public void SetColor()
        {
            box.ForeColor = ForeColor;
        }

        private void ShowWatermark()
        {
            if (showingWatermark || box.TextLength > 0 || box.Focused || watermark.Length == 0)
            {
                return;
            }
            showingWatermark = true;
            box.ForeColor = SystemColors.GrayText;
            box.Text = watermark;
        }

        private void HideWatermark()
        {
            if (!showingWatermark)
            {
                return;
            }
            showingWatermark = false;
            box.Text = "";
            SetColor();
        }

        private void Box_Enter(object sender, EventArgs e)
        {
            if (showingWatermark)
            {
                HideWatermark();
            }
            else
            {
                BeginInvoke(new Action(box.SelectAll));
            }
        }

        private void Box_TextChanged(object sender, EventArgs e)
        {
            if (showingWatermark)
            {
                return;
            }
            string pattern = FormatNum > 0 ? @"^\d*(\.\d{0," + FormatNum + @"})?$" : @"^\d*$";
            if (!Regex.IsMatch(box.Text, pattern))
            {
                int caret = Math.Max(0, box.SelectionStart - (box.TextLength - lastValid.Length));
                box.Text = lastValid;
                box.SelectionStart = Math.Min(caret, box.TextLength);
                return;
            }
            lastValid = box.Text;
            OnTextChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            box.SetBounds(0, Math.Max(0, (Height - box.Height) / 2), Width, box.Height);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }
    }
}
