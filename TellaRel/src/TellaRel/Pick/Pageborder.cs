/*
 * Frames a small borderless dialog: a dark 30-pixel title strip holding labtit sits over a white
 * content panel, panCon, which subclasses fill. The one-pixel form padding lets the form's own
 * back colour, the same as the title strip, show as a thin border around the content.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TellaRel.Pick
{
    /// <summary>
    /// 无边框的小窗体外框：标题栏（labtit）和内容区（panCon），周围一像素的边线
    /// </summary>
    public class Pageborder : Form
    {
        protected Label labtit;
        protected Panel panCon;
        private readonly Panel titlePanel = new Panel { Dock = DockStyle.Top, Height = 30 };

        public Pageborder()
        {
            labtit = new Label { AutoSize = true, Location = new Point(8, 5), ForeColor = Color.White, Font = new Font("微软雅黑", 11F), Name = "labtit" };
            panCon = new Panel { Dock = DockStyle.Fill, BackColor = Color.White, Name = "panCon" };
            titlePanel.BackColor = Color.FromArgb(97, 116, 140);
            titlePanel.Controls.Add(labtit);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(97, 116, 140);
            Padding = new Padding(1);
            // panCon (Fill) is added before titlePanel (Top) so the title docks first and the
            // content takes the remaining area.
            Controls.Add(panCon);
            Controls.Add(titlePanel);
        }
    }
}
