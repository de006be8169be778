using System;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.UserControls
{
    /// <summary>
    /// 屏幕数字键盘：按键直接输入到窗体里有焦点的文本框（退格、清空也作用于它），
    /// 自身和按键都不取焦点
    /// </summary>
    public class NewKeyNum : UserControl
    {
        private const string Back = "←", Clear = "清空";
        /// <summary>
        /// 每行的键和所占的列数（每行共 4 列）
        /// </summary>
        private static readonly string[][] Rows =
        {
            new[] { "7", "8", "9", Back },
            new[] { "4", "5", "6", Clear },
            new[] { "1", "2", "3", "." },
            new[] { "0", "00" }
        };
        private Color btnBackColor = Color.Transparent, btnForeColor = Color.Black;
        private BorderStyle btnBackStyle = BorderStyle.FixedSingle;

        public NewKeyNum()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Font = new Font("微软雅黑", 20F);
            foreach (string[] row in Rows)
            {
                foreach (string key in row)
                {
                    Key button = new Key(this) { Text = key, Name = "key" + key };
                    button.Click += Key_Click;
                    Controls.Add(button);
                }
            }
        }

        public Color BtnBackColor { get { return btnBackColor; } set { btnBackColor = value; Invalidate(true); } }
        /// <summary>
        /// 键上文字的颜色；透明时按键的底色取白或黑
        /// </summary>
        public Color BtnForeColor { get { return btnForeColor; } set { btnForeColor = value; Invalidate(true); } }
        /// <summary>
        /// 键的边框
        /// </summary>
        public BorderStyle BtnBackStyle { get { return btnBackStyle; } set { btnBackStyle = value; Invalidate(true); } }
        /// <summary>
        /// 整个键盘的边框
        /// </summary>
        public BorderStyle PanBackStyle { get { return BorderStyle; } set { BorderStyle = value; } }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            if (Controls.Count < 14)
            {
                return;
            }
            const int gap = 4;
            float w = (ClientSize.Width - gap) / 4f, h = (ClientSize.Height - gap) / (float)Rows.Length;
            int i = 0;
            for (int r = 0; r < Rows.Length; r++)
            {
                int span = 4 / Rows[r].Length;
                for (int c = 0; c < Rows[r].Length; c++)
                {
                    Controls[i++].Bounds = new Rectangle(gap + (int)(c * span * w), gap + (int)(r * h), (int)(span * w) - gap, (int)h - gap);
                }
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            TextBoxBase box = FocusedBox(FindForm() ?? (Control)this);
            if (box == null || box.ReadOnly)
            {
                return;
            }
            string key = ((Control)sender).Text;
            if (key == Clear)
            {
                box.Text = "";
                return;
            }
            if (key == Back)
            {
                if (box.SelectionLength == 0 && box.SelectionStart > 0)
                {
                    box.Select(box.SelectionStart - 1, 1);
                }
                key = "";
            }
            box.SelectedText = key;
        }

        private static TextBoxBase FocusedBox(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is TextBoxBase && c.Focused)
                {
                    return (TextBoxBase)c;
                }
                TextBoxBase inner = FocusedBox(c);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }

        /// <summary>
        /// 不取焦点的键
        /// </summary>
        private class Key : Control
        {
            private readonly NewKeyNum owner;
            private bool press;

            public Key(NewKeyNum owner)
            {
                this.owner = owner;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                    | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
                TabStop = false;
                BackColor = Color.Transparent;
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                press = true;
                Invalidate();
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                press = false;
                Invalidate();
                base.OnMouseUp(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                Color back = owner.btnBackColor;
                if (press)
                {
                    back = Color.FromArgb(62, 173, 250);
                }
                if (back.A > 0)
                {
                    using (SolidBrush brush = new SolidBrush(back))
                        e.Graphics.FillRectangle(brush, ClientRectangle);
                }
                if (owner.btnBackStyle != BorderStyle.None)
                {
                    ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
                }
                Color fore = owner.btnForeColor;
                if (fore.A == 0)
                {
                    fore = back.A > 0 && back.GetBrightness() < 0.5f ? Color.White : Color.Black;
                }
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, fore,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            }
        }
    }
}
