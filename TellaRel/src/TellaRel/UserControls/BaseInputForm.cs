using System;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.UserControls
{
    /// <summary>
    /// 输入对话框的外框：标题栏（lblTitle 和关闭按钮）、输入区 panel7、键盘区 panel1 和底部的“确定”lblOk。
    /// 关闭按钮和所属窗体关闭时都调用 CloseForm（默认以 Cancel 关闭）
    /// </summary>
    public class BaseInputForm : Form
    {
        protected Panel panel1;
        protected Panel panel7;
        protected Label lblTitle;
        protected Label lblOk;

        public BaseInputForm()
        {
            Panel titlePanel = new Panel { Dock = DockStyle.Top, Height = 50, BackColor = Color.FromArgb(41, 46, 58) };
            lblTitle = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(12, 0, 0, 0), Font = new Font("微软雅黑", 16F), ForeColor = Color.White, Name = "lblTitle" };
            Label closeLabel = new Label { Dock = DockStyle.Right, Width = 50, Text = "×", TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 22F), ForeColor = Color.White, Cursor = Cursors.Hand };
            closeLabel.Click += (s, e) => CloseForm();
            titlePanel.Controls.Add(lblTitle);
            titlePanel.Controls.Add(closeLabel);

            panel7 = new Panel { Dock = DockStyle.Top, Height = 96, BackColor = Color.White, Name = "panel7" };
            panel1 = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Name = "panel1" };
            lblOk = new Label { Dock = DockStyle.Bottom, Height = 60, Text = "确 定", TextAlign = ContentAlignment.MiddleCenter, Font = new Font("微软雅黑", 18F),
                BackColor = Color.FromArgb(50, 170, 255), ForeColor = Color.White, Cursor = Cursors.Hand, Name = "lblOk" };

            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(41, 46, 58);
            Padding = new Padding(1);
            Controls.Add(panel1);
            Controls.Add(lblOk);
            Controls.Add(panel7);
            Controls.Add(titlePanel);
        }

        /// <summary>
        /// 关闭对话框
        /// </summary>
        protected virtual void CloseForm()
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (Owner != null)
            {
                Owner.FormClosing += Owner_FormClosing;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Owner != null)
            {
                Owner.FormClosing -= Owner_FormClosing;
            }
            base.OnFormClosed(e);
        }

        private void Owner_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!IsDisposed && Visible)
            {
                CloseForm();
            }
        }
    }
}
