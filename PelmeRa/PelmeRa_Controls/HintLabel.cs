using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelmeRa_Controls
{
    /// <summary>
    /// 文本框里的提示文字：框内为空时显示（让出左边几个像素，光标仍看得见），点它即把焦点交给文本框
    /// </summary>
    internal class HintLabel : Label
    {
        private readonly TextBox box;

        public HintLabel(TextBox box)
        {
            this.box = box;
            AutoSize = false;
            Bounds = new Rectangle(4, 0, Math.Max(box.ClientSize.Width - 4, 1), box.ClientSize.Height);
            Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom;
            TextAlign = ContentAlignment.MiddleLeft;
            ForeColor = SystemColors.GrayText;
            Visible = false;
            Cursor = Cursors.IBeam;
            box.Controls.Add(this);
            box.TextChanged += (s, e) => Sync(null);
            box.BackColorChanged += (s, e) => BackColor = box.BackColor;
            BackColor = box.BackColor;
        }

        /// <summary>
        /// 换提示文字（null 不变），再按文本框的状态显示或隐藏
        /// </summary>
        public void Sync(string hint)
        {
            if (hint != null)
            {
                Text = hint;
            }
            Visible = !string.IsNullOrEmpty(Text) && box.TextLength == 0;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            box.Focus();
        }
    }
}
