using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;

namespace TellaRel.Setting
{
    /// <summary>
    /// 选择、设置对话框的外框：标题栏、内容区 MainPanel 和底部的“确定”“取消”。
    /// 确定默认以 OK 关闭，取消以 Cancel 关闭；派生的窗体可改写
    /// </summary>
    public class PickBaseForm : Form
    {
        private readonly Label titleLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft, ForeColor = Color.White, Padding = new Padding(12, 0, 0, 0) };
        private readonly Panel mainPanel = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Name = "MainPanel" };

        public PickBaseForm()
        {
            Panel titlePanel = new Panel { Dock = DockStyle.Top, Height = 50, BackColor = Color.FromArgb(97, 116, 140) };
            titleLabel.Font = new Font("微软雅黑", 16F);
            titlePanel.Controls.Add(titleLabel);

            Panel bottomPanel = new Panel { Dock = DockStyle.Bottom, Height = 70, BackColor = Color.FromArgb(245, 245, 245) };
            RadiusButton okBtn = NewButton("确 定", Color.FromArgb(50, 170, 255), Color.White);
            RadiusButton cancelBtn = NewButton("取 消", Color.White, Color.Black);
            okBtn.Click += (s, e) => OKBtn_Click(s, e);
            cancelBtn.Click += (s, e) => CancelBtn_Click(s, e);
            bottomPanel.Controls.Add(okBtn);
            bottomPanel.Controls.Add(cancelBtn);
            bottomPanel.Resize += (s, e) =>
            {
                int top = (bottomPanel.Height - okBtn.Height) / 2;
                cancelBtn.Location = new Point(bottomPanel.Width - cancelBtn.Width - 20, top);
                okBtn.Location = new Point(cancelBtn.Left - okBtn.Width - 20, top);
            };

            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new Size(800, 560);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(97, 116, 140);
            Padding = new Padding(1);
            Controls.Add(mainPanel);
            Controls.Add(bottomPanel);
            Controls.Add(titlePanel);
        }

        public string Title
        {
            get { return titleLabel.Text; }
            set { titleLabel.Text = value; }
        }

        public Panel MainPanel
        {
            get { return mainPanel; }
        }

        protected virtual void OKBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected virtual void CancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private static RadiusButton NewButton(string text, Color back, Color fore)
        {
            return new RadiusButton
            {
                Text = text,
                Size = new Size(120, 48),
                Font = new Font("微软雅黑", 15F),
                Radius = 8,
                BtnBackColor = back,
                BtnForeColor = fore,
                HoverBackColor = back,
                HoverForeColor = fore,
                PressBackColor = ControlPaint.Dark(back, 0.1f),
                PressForeColor = fore,
                BtnBorderColor = Color.FromArgb(50, 170, 255),
                BackColor = Color.Transparent
            };
        }
    }
}
