/*
 * Builds the main menu shown after login: a blue title strip with the branch name and a status
 * label, and a grid of tiles that each open a modal window. Connectivity lives in the static
 * isInternet flag. UpdateStatus refreshes it every ten seconds and after each dialog closes. Other
 * forms read the flag, and GetFuncPower uses it to skip the server when offline. The exit tile
 * uploads the exit operation before closing the menu.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CybeLix;
using PriroVex;
using TellaRel.App_Code;
using TellaRel.Pick.SheetInfo;
using TellaRel.ReceivingPage;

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
            // Any value other than exactly "1", including null, counts as offline.
            set { isInternet = value == "1"; }
        }

        private readonly FlowLayoutPanel tiles = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(40), BackColor = Color.FromArgb(240, 244, 250) };
        private readonly Label lblStatus = new Label { Dock = DockStyle.Right, Width = 560, TextAlign = ContentAlignment.MiddleRight, ForeColor = Color.White };
        /// <summary>
        /// Ten seconds between connectivity checks; each tick calls UpdateStatus.
        /// </summary>
        private readonly Timer networkTimer = new Timer { Interval = 10000 };

        /// <summary>
        /// 配送单的功能编号（操作员权限 GetFunPower）
        /// </summary>
        public const string DeliveryListFuncId = "01036";

        public FrmPickMenuNew()
        {
            Text = "TellaRel";
            Font = new Font("微软雅黑", 12F);
            WindowState = FormWindowState.Maximized;
            StartPosition = FormStartPosition.CenterScreen;
            // The bounds are set explicitly to the primary screen's working area, the same as each
            // maximized child form gets in AddTile.
            Bounds = Screen.PrimaryScreen.WorkingArea;
            Panel title = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Color.FromArgb(45, 108, 223) };
            title.Controls.Add(lblStatus);
            title.Controls.Add(new Label { Text = "配送中心分拣 — " + User.posBranchName, Dock = DockStyle.Fill, ForeColor = Color.White, Font = new Font("微软雅黑", 18F), TextAlign = ContentAlignment.MiddleLeft, Padding = new Padding(16, 0, 0, 0) });
            // tiles is added before title because WinForms docks the last-added control first. The
            // Top title strip claims its 64 pixels and the Fill panel takes what remains. The same
            // order places lblStatus (Right) before the Fill caption label inside the title.
            Controls.Add(tiles);
            Controls.Add(title);
            AddTile("按商品拣货", () => new PickForm(PickTypeEnum.PickByItem));
            AddTile("按门店拣货", () => new PickForm(PickTypeEnum.PickByBranch));
            AddTile("按单拣货", () => new PickForm(PickTypeEnum.PickBySheet));
            AddTile("采购收货", () => new ReceivingForm());
            AddTile("采购收货单", () => new TellaRel.SheetInfo.Sheet_SupplierDeliveryReceivingInfo());
            // The permission lookup runs inside the factory, so it uses the network state at the
            // moment the tile is clicked, not when the menu was built.
            AddTile("配送单", () => new DeliveryList { Power = GetFuncPower(DeliveryListFuncId) });
            AddTile("系统设置", () => new PickSetting.SettingMenu());
            // Returns null so AddTile opens nothing; Close runs whether or not the exit upload
            // succeeded.
            AddTile("退出", () => { UploadExit(); Close(); return null; });
            networkTimer.Tick += (s, e) => UpdateStatus();
            networkTimer.Start();
            // Fills the status label immediately instead of waiting for the first tick.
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
                // The factory runs on every click, so each click gets a new form instance.
                Form form = open();
                // Without a window manager (Xvfb) nothing maximizes the form, so it gets the working area itself.
                if (form != null && form.WindowState == FormWindowState.Maximized)
                {
                    form.Bounds = Screen.PrimaryScreen.WorkingArea;
                }
                if (form != null)
                {
                    // The form is disposed once its modal dialog returns.
                    using (form)
                        form.ShowDialog(this);
                }
                // Refreshes the status after the dialog, since the connection may have changed
                // while it was open.
                UpdateStatus();
            };
            tiles.Controls.Add(tile);
        }

        /// <summary>
        /// 当前操作员对功能 funcId 的保存、审核、打印权限；断网或取不到时都没有
        /// </summary>
        internal static FuncPower GetFuncPower(string funcId)
        {
            // Starts with every permission false; only a reachable server returning a row can
            // grant any.
            FuncPower power = new FuncPower();
            if (!isInternet)
            {
                return power;
            }
            try
            {
                DataTable table = new SysClient().GetFunPower(funcId, User.oper.Id);
                if (table != null && table.Rows.Count > 0)
                {
                    DataRow row = table.Rows[0];
                    // Each flag is true only when its column reads exactly "1"; any other value,
                    // DBNull included, leaves it false.
                    power.CanSave = Convert.ToString(row["CanSave"]) == "1";
                    power.CanApprove = Convert.ToString(row["CanApprove"]) == "1";
                    power.CanPrint = Convert.ToString(row["CanPrint"]) == "1";
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the all-false result is returned, so the form is opened
                // without save, approve or print rights.
                Share.Log("取功能权限失败: " + ex.Message, true);
            }
            return power;
        }

        /// <summary>
        /// 上传退出操作（并清除本机登录信息）；失败只记日志
        /// </summary>
        private static void UploadExit()
        {
            try
            {
                ServiceOpertion.UploadPosOpertion(OpertionType.Operation, "退出");
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("FrmPickMenuNew", "UploadExit", "", ex.Message, ex);
            }
        }

        private void UpdateStatus()
        {
            // NetworkSpy supplies the string form; the setter turns "1" into true for isInternet.
            InternetStatic = NetworkSpy.IsWcfServiceAvaliable;
            lblStatus.Text = string.Format("操作员：{0}  POS：{1}  {2}   ", User.userName, User.posId, isInternet ? "在线" : "离线");
        }
    }
}
