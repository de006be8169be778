using System;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.UserControls.function
{
    /// <summary>
    /// 页面外框：标题栏（标题文字、关闭按钮）和放页面内容的 panel5
    /// </summary>
    public class pageBorder : UserControl
    {
        protected readonly Panel titlePanel = new Panel { Dock = DockStyle.Top, Height = 32 };
        private readonly Label titleLabel = new Label { Dock = DockStyle.Left, AutoSize = false, Width = 300, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, Padding = new Padding(16, 0, 0, 0) };
        private readonly Label closeLabel = new Label { Dock = DockStyle.Right, Width = 40, Text = "×", TextAlign = ContentAlignment.MiddleCenter, ForeColor = Color.White, Cursor = Cursors.Hand };
        /// <summary>
        /// 页面内容
        /// </summary>
        public Panel panel5 = new Panel { Dock = DockStyle.Fill, BackColor = Color.White };

        /// <summary>
        /// 点了关闭按钮
        /// </summary>
        public event EventHandler eleClickClose;

        public pageBorder()
        {
            titleLabel.Font = new Font("微软雅黑", 14F);
            closeLabel.Font = new Font("微软雅黑", 18F);
            closeLabel.Click += (s, e) => eleClickClose?.Invoke(this, e);
            titlePanel.BackColor = Color.FromArgb(97, 116, 140);
            titlePanel.Controls.Add(closeLabel);
            titlePanel.Controls.Add(titleLabel);
            Controls.Add(panel5);
            Controls.Add(titlePanel);
        }

        public string labStrText { get { return titleLabel.Text; } set { titleLabel.Text = value; } }

        public bool ShowClose { get { return closeLabel.Visible; } set { closeLabel.Visible = value; } }

        public Color TitleBackColor { get { return titlePanel.BackColor; } set { titlePanel.BackColor = value; } }
    }
}
