using System;
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.UserControls
{
    /// <summary>
    /// 触摸屏用的提示框：大字体、大按钮，模态显示；从后台线程调用时转到界面线程
    /// </summary>
    public static class MessageBoxWin
    {
        public static void ShowAlert(string text, Control focusAfter)
        {
            Show(text, "提 示", false, false, DialogResult.OK);
            if (focusAfter != null && !focusAfter.IsDisposed)
            {
                focusAfter.Focus();
            }
        }

        public static void ShowError(string text)
        {
            Show(text, "错 误", false, false, DialogResult.OK);
        }

        public static DialogResult ShowYesNo(string text)
        {
            return Show(text, "询 问", true, false, DialogResult.No);
        }

        /// <summary>
        /// 是、否，以及最小化程序
        /// </summary>
        public static DialogResult ShowYesNoAndMini(string text)
        {
            return Show(text, "询 问", true, true, DialogResult.No);
        }

        public static DialogResult ShowOKReturn(string text)
        {
            return Show(text, "提 示", false, false, DialogResult.None);
        }

        /// <summary>
        /// 确定，或按 Esc 关闭（返回 Cancel）
        /// </summary>
        public static DialogResult ShowOKReturnByEsc(string text)
        {
            return Show(text, "提 示", false, false, DialogResult.Cancel);
        }

        private static DialogResult Show(string text, string caption, bool yesNo, bool mini, DialogResult escResult)
        {
            Form owner = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
            if (owner != null && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => Show(text, caption, yesNo, mini, escResult)));
            }

            using (Form form = new Form())
            {
                form.Text = caption;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ClientSize = new Size(480, 240);
                form.MaximizeBox = form.MinimizeBox = false;
                form.ShowInTaskbar = false;
                form.TopMost = true;
                form.KeyPreview = true;
                form.Font = new Font("微软雅黑", 14F);
                form.Controls.Add(new Label { Text = text, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Padding = new Padding(12) });
                FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 64, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(8) };
                form.Controls.Add(buttons);
                if (yesNo)
                {
                    buttons.Controls.Add(NewButton("否", DialogResult.No));
                    buttons.Controls.Add(NewButton("是", DialogResult.Yes));
                    if (mini)
                    {
                        buttons.Controls.Add(NewButton("最小化", DialogResult.Ignore));
                    }
                }
                else
                {
                    buttons.Controls.Add(NewButton("确 定", DialogResult.OK));
                }
                form.AcceptButton = (IButtonControl)buttons.Controls[buttons.Controls.Count - 1];
                if (escResult != DialogResult.None)
                {
                    form.KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) form.DialogResult = escResult; };
                }
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.Ignore && owner != null)
                {
                    owner.WindowState = FormWindowState.Minimized;
                }
                return result;
            }
        }

        private static Button NewButton(string text, DialogResult result)
        {
            return new Button { Text = text, DialogResult = result, Size = new Size(120, 46) };
        }
    }
}
