// Stand-in for HZH_Controls' UCTextBoxEx: a rounded text box with a prompt shown while it is
// empty, a focus border colour and a clear button. InputText is what was typed. The input checks
// (InputType, DecLength, MinValue, MaxValue, RegexPattern) and the pop-up keyboard are kept as
// set; TellaRel uses it unchecked (NotControl) with the keyboard off.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HZH_Controls.Controls
{
    public class UCTextBoxEx : RoundedControl
    {
        private readonly TextBox box = new TextBox { BorderStyle = BorderStyle.None };
        private readonly Label prompt = new Label { AutoSize = false, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.DarkGray, Cursor = Cursors.IBeam };
        private readonly Label clearBtn = new Label { Text = "×", AutoSize = false, TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.Gray, Cursor = Cursors.Hand, Visible = false };
        private bool isShowClearBtn, isFocusColor = true;
        private Color focusBorderColor = Color.FromArgb(255, 77, 59);

        public UCTextBoxEx()
        {
            Padding = new Padding(5);
            Controls.Add(box);
            Controls.Add(clearBtn);
            prompt.Bounds = new Rectangle(4, 0, Math.Max(box.ClientSize.Width - 4, 1), box.ClientSize.Height);
            box.Controls.Add(prompt);
            box.TextChanged += (s, e) => { SyncParts(); OnTextChanged(e); };
            box.GotFocus += (s, e) => Invalidate();
            box.LostFocus += (s, e) => Invalidate();
            prompt.Click += (s, e) => box.Focus();
            clearBtn.Click += (s, e) => { box.Text = ""; box.Focus(); };
            box.BackColor = FillColor;
            prompt.BackColor = FillColor;
            clearBtn.BackColor = FillColor;
        }

        public string InputText { get { return box.Text; } set { box.Text = value ?? ""; } }
        public string PromptText { get { return prompt.Text; } set { prompt.Text = value ?? ""; SyncParts(); } }
        public Color PromptColor { get { return prompt.ForeColor; } set { prompt.ForeColor = value; } }
        public Font PromptFont { get { return prompt.Font; } set { prompt.Font = value; } }
        public char PasswordChar { get { return box.PasswordChar; } set { box.PasswordChar = value; } }
        public bool IsShowClearBtn { get { return isShowClearBtn; } set { isShowClearBtn = value; SyncParts(); } }
        public bool IsShowSearchBtn { get; set; }
        public bool IsShowKeyboard { get; set; }
        public KeyBoardType KeyBoardType { get; set; }
        public TextInputType InputType { get; set; }
        public int DecLength { get; set; } = 2;
        public decimal MaxValue { get; set; } = 1000000m;
        public decimal MinValue { get; set; } = -1000000m;
        public string RegexPattern { get; set; } = "";
        /// <summary>
        /// 有焦点时边框用 FocusBorderColor
        /// </summary>
        public bool IsFocusColor { get { return isFocusColor; } set { isFocusColor = value; Invalidate(); } }
        public Color FocusBorderColor { get { return focusBorderColor; } set { focusBorderColor = value; Invalidate(); } }

        public override Color FillColor
        {
            get { return base.FillColor; }
            set
            {
                base.FillColor = value;
                box.BackColor = prompt.BackColor = clearBtn.BackColor = value;
            }
        }

        protected override Color BorderNow
        {
            get { return isFocusColor && box.Focused ? focusBorderColor : RectColor; }
        }

        private void SyncParts()
        {
            prompt.Visible = prompt.Text.Length > 0 && box.TextLength == 0;
            clearBtn.Visible = isShowClearBtn && box.TextLength > 0;
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int button = clearBtn.Visible ? Height - Padding.Vertical : 0;
            int left = Padding.Left + (IsRadius ? ConerRadius / 2 : 0);
            box.SetBounds(left, (Height - box.Height) / 2, Math.Max(Width - left - Padding.Right - button - 2, 1), box.Height);
            clearBtn.SetBounds(Width - Padding.Right - button, Padding.Top, button, Height - Padding.Vertical);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            box.Focus();
        }
    }
}
