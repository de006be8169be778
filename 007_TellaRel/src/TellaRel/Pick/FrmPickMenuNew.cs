using System;
using System.Drawing;
using System.Windows.Forms;
using PriroVex;
using TellaRel.App_Code;
using TellaRel.Setting;

namespace TellaRel.Pick
{
    /// <summary>
    /// 主菜单：登录后的功能入口，标题栏显示机构、操作员和网络状态
    /// </summary>
    public class FrmPickMenuNew : Form
    {
        /// <summary>
        /// 服务端是否可达
        /// </summary>
        public static bool isInternet;

        /// <summary>
        /// "1" 表示在线
        /// </summary>
        public static string InternetStatic
        {
            set { isInternet = value == "1"; }
        }

        private readonly FlowLayoutPanel tiles = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(40), BackColor = Color.FromArgb(240, 244, 250) };
        private readonly Label lblStatus = new Label { Dock = DockStyle.Right, Width = 560, TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.White };
        private readonly Timer networkTimer = new Timer { Interval = 10000 };

        public FrmPickMenuNew()
        {
            Text = "TellaRel";
            Font = new Font("微软雅黑", 12F);
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            Bounds = Screen.PrimaryScreen.WorkingArea;
            Panel title = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Color.FromArgb(45, 108, 223) };
            title.Controls.Add(lblStatus);
            title.Controls.Add(new Label { Text = "配送中心分拣 — " + User.posBranchName, Dock = DockStyle.Fill, ForeColor = Color.White, Font = new Font("微软雅黑", 18F), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(16, 0, 0, 0) });
            Controls.Add(tiles);
            Controls.Add(title);
            AddTile("采购收货单", () => new TellaRel.SheetInfo.Sheet_SupplierDeliveryReceivingInfo());
            AddTile("退出", () => { ConfigUtil.RemoveOperLoginInfo(); Close(); return null; });
            networkTimer.Tick += (s, e) => UpdateStatus();
            networkTimer.Start();
            UpdateStatus();
        }

        /// <summary>
        /// 加一个功能按钮；open 返回要打开的窗体（为 null 时不打开）
        /// </summary>
        private void AddTile(string text, Func<Form> open)
        {
            Button tile = new Button { Text = text, Size = new Size(200, 130), Margin = new Padding(16), BackColor = Color.White, FlatStyle = FlatStyle.Flat, Font = new Font("微软雅黑", 16F) };
            tile.Click += (s, e) =>
            {
                Form form = open();
                if (form != null)
                    using (form)
                        form.ShowDialog(this);
                UpdateStatus();
            };
            tiles.Controls.Add(tile);
        }

        private void UpdateStatus()
        {
            InternetStatic = NetworkSpy.IsWcfServiceAvaliable;
            lblStatus.Text = string.Format("操作员：{0}  POS：{1}  {2}   ", User.userName, User.posId, isInternet ? "在线" : "离线");
        }
    }
}
