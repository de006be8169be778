/*
 * Runs the startup sequence and then an operator login, as a subclass of LoginFixDataSync.
 * RunSteps checks server settings and the network, upgrades the database, and may hand off to the
 * updater. It then syncs incrementally when online, loads local resources and the scale, registers
 * autostart, checks the machine's MAC and finally reveals the login panel. Login checks the
 * operator against the local table, fills the User globals and the HTTP Authorization value,
 * reports the login to the server when online, and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CybeLix;
using PelmeRa_BLL;
using PelmeRa_Model;
using PriroVex;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.UpgradeService;

namespace TellaRel
{
    /// <summary>
    /// 启动：设置与网络检查、本地库升级、版本检查、同步、本地资源、电子秤、开机启动、MAC 校验，
    /// 然后操作员登录。登录成功返回 OK
    /// </summary>
    public class LoginSync : LoginFixDataSync
    {
        /// <summary>
        /// Hidden until every startup step has finished, so credentials cannot be entered early.
        /// </summary>
        private readonly Panel loginPanel = new Panel { Dock = DockStyle.Fill, Visible = false };
        private readonly TextBox txtUser = new TextBox { Location = new Point(140, 20), Size = new Size(280, 30) };
        private readonly TextBox txtPassword = new TextBox { Location = new Point(140, 64), Size = new Size(280, 30), PasswordChar = '*' };

        public LoginSync()
        {
            Text = "登录";
            ClientSize = new Size(560, 300);
            Controls.Add(loginPanel);
            // BringToFront makes the Fill-docked panel dock last, so it covers the space left
            // after the label and progress bar.
            loginPanel.BringToFront();
            loginPanel.Controls.Add(new Label { Text = "操作员", Location = new Point(20, 20), Size = new Size(110, 30), TextAlign = ContentAlignment.MiddleRight });
            loginPanel.Controls.Add(new Label { Text = "密码", Location = new Point(20, 64), Size = new Size(110, 30), TextAlign = ContentAlignment.MiddleRight });
            loginPanel.Controls.Add(txtUser);
            loginPanel.Controls.Add(txtPassword);
            Button login = new Button { Text = "登 录", Location = new Point(140, 120), Size = new Size(130, 46) };
            Button exit = new Button { Text = "退 出", Location = new Point(290, 120), Size = new Size(130, 46), DialogResult = DialogResult.Cancel };
            // The operator id is trimmed but the password is passed exactly as typed.
            login.Click += (s, e) => Login(txtUser.Text.Trim(), txtPassword.Text);
            loginPanel.Controls.Add(login);
            loginPanel.Controls.Add(exit);
            // Enter triggers login, and Esc closes the form with Cancel.
            AcceptButton = login;
            CancelButton = exit;
        }

        protected override void RunSteps()
        {
            AppStartUtil start = new AppStartUtil();
            Step("检查服务器设置", 5);
            start.CheckWcfConfig();
            Step("检查网络", 10);
            start.checkoutInternet();
            Step("升级本地数据库", 15);
            start.CheckSqlUpgrade(upgradeWorker);
            BufferList.ResetBufferList();
            Step("检查版本", 25);
            // The updater is handed this program's path to start it again once it has replaced its files, so the start ends here.
            if (FrmPickMenuNew.isInternet && UpgradeUtil.NeedUpgrade() && UpgradeUtil.LaunchUpgradeApp())
            {
                DialogResult = DialogResult.Abort;
                return;
            }
            if (FrmPickMenuNew.isInternet)
            {
                // The result is ignored: a failed sync has already shown its error, and startup
                // continues with local data.
                Sync(false);
            }
            Step("加载本地资源", 80);
            start.LoadlocalhostResources();
            Step("初始化电子秤", 85);
            start.loadData();
            Step("开机启动设置", 90);
            // Registers this executable's path for start at boot under the name "TellaRel".
            start.RegPOSSystem("TellaRel", Application.ExecutablePath);
            Step("校验本机", 95);
            start.CheckMac();
            Step("请登录", 100);
            loginPanel.Visible = true;
            txtUser.Focus();
        }

        /// <summary>
        /// 按本地操作员表校验编号和密码
        /// </summary>
        internal bool Login(string userId, string password)
        {
            // Checked here as well because Login can be called directly, not only through the
            // button handler, which trims first.
            if (userId == "")
            {
                MessageHelper.ShowInfo("请输入操作员编号", txtUser);
                return false;
            }
            Operator oper = new OperatorBLL().Login(userId, password);
            if (oper == null)
            {
                MessageHelper.ShowInfo("操作员编号或密码错误", txtPassword);
                txtPassword.SelectAll();
                return false;
            }
            User.oper = oper;
            User.userId = oper.Id;
            User.userName = oper.Name;
            User.passWord = password;
            // This is the "id:password" form of HTTP Basic credentials without the scheme word.
            // For example, id 001 with password 123 gives "MDAxOjEyMw==".
            BufferList.HttpAuthorization = Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(oper.Id + ":" + password));
            if (FrmPickMenuNew.isInternet)
            {
                // Reporting failures are only logged, so a server error after a successful local
                // check does not block the login.
                try
                {
                    ServiceOpertion.UploadPosOpertion(OpertionType.Login, "登录");
                    new SysClient().GetOperLoginInfo(User.posBranchId, User.posBranchName, User.userId, User.userName, User.posId);
                }
                catch (Exception ex)
                {
                    LogRecorder.AddExceptionRec("LoginSync", "Login", "", ex.Message, ex);
                }
            }
            Share.Log("登录：" + User.userId, false);
            // Setting DialogResult closes the form and reports OK to the caller.
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
