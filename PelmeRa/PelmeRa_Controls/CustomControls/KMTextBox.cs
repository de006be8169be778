using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa_Controls.CustomControls
{
    /// <summary>
    /// 控件库的文本框：WaterText 为空时的提示，HighLight 时有焦点的框换高亮底色；
    /// 其余为这一项的校验规则（标题、可否为空、正则及其提示、最大值、与另一框比较、自定义校验）
    /// </summary>
    public class KMTextBox : TextBox
    {
        private readonly HintLabel hint;
        private Color normalBackColor;
        private bool highLighted;

        public KMTextBox()
        {
            hint = new HintLabel(this);
        }

        public string Title { get; set; }
        public bool AllowEmpty { get; set; } = true;
        public string Regex { get; set; }
        public string RegexMsg { get; set; }
        public bool LimitMaxValue { get; set; }
        public long MaxValue { get; set; } = long.MaxValue;
        public KMTextBox ValueCompareTo { get; set; }
        /// <summary>
        /// 自定义校验：返回错误提示，通过时返回 null
        /// </summary>
        public Func<Control, string> CustomValidate { get; set; }
        /// <summary>
        /// 有焦点时换高亮底色
        /// </summary>
        public bool HighLight { get; set; }

        public string WaterText
        {
            get { return hint.Text; }
            set { hint.Sync(value ?? ""); }
        }

        protected override void OnEnter(EventArgs e)
        {
            if (HighLight && Enabled)
            {
                normalBackColor = BackColor;
                highLighted = true;
                BackColor = Color.FromArgb(255, 250, 205);
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            if (highLighted)
            {
                highLighted = false;
                BackColor = normalBackColor;
            }
            base.OnLeave(e);
        }
    }
}
