// Stand-in for HZH_Controls' UCBtnExt: a rounded button drawing BtnText, raising BtnClick, with an
// optional hover effect and a small badge (TipsText) in its top right corner.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    public class UCBtnExt : RoundedControl
    {
        private string btnText = "", tipsText = "";
        private Font btnFont = new Font("微软雅黑", 12F);
        private Color btnForeColor = Color.White, btnBackColor = Color.White, tipsColor = Color.FromArgb(232, 127, 128);
        private bool isShowTips, hover;

        public event EventHandler BtnClick;

        public UCBtnExt()
        {
            FillColor = Color.FromArgb(255, 77, 59);
            Cursor = Cursors.Hand;
        }

        public string BtnText { get { return btnText; } set { btnText = value ?? ""; Invalidate(); } }
        public Font BtnFont { get { return btnFont; } set { btnFont = value; Invalidate(); } }
        public Color BtnForeColor { get { return btnForeColor; } set { btnForeColor = value; Invalidate(); } }
        /// <summary>
        /// 底色，FillColor 为 Empty 时用它
        /// </summary>
        public Color BtnBackColor { get { return btnBackColor; } set { btnBackColor = value; Invalidate(); } }
        /// <summary>
        /// 鼠标移上时底色变浅
        /// </summary>
        public bool EnabledMouseEffect { get; set; }
        public bool IsShowTips { get { return isShowTips; } set { isShowTips = value; Invalidate(); } }
        public string TipsText { get { return tipsText; } set { tipsText = value ?? ""; Invalidate(); } }
        public Color TipsColor { get { return tipsColor; } set { tipsColor = value; Invalidate(); } }

        protected override Color FillNow
        {
            get
            {
                Color fill = FillColor.IsEmpty ? btnBackColor : FillColor;
                return hover && EnabledMouseEffect ? ControlPaint.Light(fill) : fill;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, btnText, btnFont, ClientRectangle, btnForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.EndEllipsis);
            if (isShowTips && tipsText.Length > 0)
            {
                Size size = TextRenderer.MeasureText(tipsText, Font);
                Rectangle badge = new Rectangle(Width - size.Width - 6, 0, size.Width + 6, size.Height);
                using (SolidBrush brush = new SolidBrush(tipsColor))
                    e.Graphics.FillEllipse(brush, badge);
                TextRenderer.DrawText(e.Graphics, tipsText, Font, badge, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            hover = true;
            Invalidate();
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            hover = false;
            Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            BtnClick?.Invoke(this, e);
        }
    }
}
