using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using TellaRel;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Setting;
using Xunit;

namespace Tests.TellaRel
{
    [Collection("HeadOfficeClients")]
    public class StartupTests
    {
        /// <summary>
        /// A program config naming the given server address, and, unless empty, the terminal's own settings.
        /// </summary>
        private static void Configure(Terminal t, string address, string posId = "01")
        {
            // The config file goes beside the test database so each terminal has its own. An empty
            // posId also clears the branch and storage settings.
            ConfigUtil.ConfigFile = t.DatabaseFile + ".config";
            File.WriteAllText(ConfigUtil.ConfigFile, "<configuration><appSettings /><system.serviceModel><client><endpoint name=\"IShopWCFService\" address=\""
                + address + "/WCF/Shop/ShopWcfService.svc\" /></client></system.serviceModel></configuration>");
            BufferList.UpdateSessting("Retail_POSBanchId", posId == "" ? "" : "001", true, "", "", "");
            BufferList.UpdateSessting("Retail_POSStorageId", posId == "" ? "" : "00109", true, "", "", "");
            BufferList.UpdateSessting("Retail_PosId", posId, true, "", "", "");
        }

        [Fact]
        public void TheFirstStartDownloadsFromTheAddressTypedInTheSettingsDialog()
        {
            using (Terminal t = Terminal.Start(false))
            {
                Configure(t, "http://127.0.0.1:1", "");
                var boxesShown = new System.Collections.Generic.List<string>();
                var timer = new Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    // Any other modal box is recorded and closed with OK; the final assert expects
                    // none.
                    Form box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && !(f is LoginFixDataSync) && !(f is FrmWcfSettings));
                    if (box != null)
                    {
                        boxesShown.Add(box.Controls.OfType<Label>().First().Text);
                        box.DialogResult = DialogResult.OK;
                    }
                    FrmWcfSettings dialog = Application.OpenForms.OfType<FrmWcfSettings>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible)
                    {
                        return;
                    }
                    // The text boxes are taken in order as address, branch, storage and terminal
                    // id, and the address box starts with the configured value.
                    TextBox[] boxes = dialog.Controls.OfType<TextBox>().ToArray();
                    Assert.Equal("http://127.0.0.1:1", boxes[0].Text);
                    boxes[0].Text = t.Server.BaseAddress;
                    boxes[1].Text = "001";
                    boxes[2].Text = "00109";
                    boxes[3].Text = "A1";
                    dialog.Controls.OfType<Button>().First(b => b.Text == "确 定").PerformClick();
                };
                timer.Start();
                // ShowDialog runs its own message loop, which is what lets the timer act.
                using (var form = new LoginFixDataSync())
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                timer.Stop();
                Assert.Empty(boxesShown);
                // The 12 rows match a started terminal's full download, and the typed address now
                // holds both in ClientGlobal and in the config.
                Assert.Equal(12L, Terminal.Scalar("select count(*) from PickBranchItem"));
                Assert.Equal(t.Server.BaseAddress, global::CybeLix.ClientGlobal.BaseAddress);
                Assert.Equal(t.Server.BaseAddress, ConfigUtil.GetApiBaseAddress());
            }
        }

        [Fact]
        public void ANewerVersionOnTheServerStartsTheUpgraderAndEndsTheStart()
        {
            // The log sits beside the program's assembly and is deleted first so an earlier run's
            // log cannot pass the test.
            string log = Path.Combine(Path.GetDirectoryName(typeof(LoginSync).Assembly.Location), "PelmeRaPosUpgrade.log");
            File.Delete(log);
            using (Terminal t = Terminal.Start())
            using (var form = new LoginSync())
            {
                Configure(t, t.Server.BaseAddress);
                t.Server.ClientVersion = "V20.25.14.20230101";
                // With a newer client version on the server the form ends with Abort. The log
                // appears later, so the loop waits up to 100 × 100 ms = 10 s for it.
                Assert.Equal(DialogResult.Abort, form.ShowDialog());
                for (int i = 0; i < 100 && !File.Exists(log); i++)
                {
                    Thread.Sleep(100);
                }
                // The logged line ends with the executable path, with its spaces replaced by '^'.
                Assert.EndsWith(" " + Application.ExecutablePath.Replace(' ', '^'), File.ReadAllText(log).Trim());
            }
        }

        [Fact]
        public void TheStartUpStepsRunAndOnlyAKnownOperatorWithItsPasswordLogsIn()
        {
            using (Terminal t = Terminal.Start())
            using (var form = new LoginSync())
            {
                Configure(t, t.Server.BaseAddress);
                // A change made only on the server must show locally after the form starts, which
                // proves the start-up syncs.
                t.Server.Store.Execute("update Unit set Name='箱' where Id='01'");
                form.Show();
                Application.DoEvents();
                Assert.Equal("箱", Terminal.Scalar("select Name from Unit where Id='01'"));
                Assert.Equal("总部配送中心", User.posBranchName);
                Assert.Equal("00109", User.posStorageId);

                // Two OKs are queued for the two refused logins, and their texts are recorded in
                // order.
                var texts = Terminal.AnswerDialogs(DialogResult.OK, DialogResult.OK);
                Assert.False(form.Login("", ""));
                Assert.False(form.Login("1001", "wrong"));
                Assert.Equal(new[] { "请输入操作员编号", "操作员编号或密码错误" }, texts);

                Assert.True(form.Login("1001", "123"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // A successful login records operation type '0' for this terminal and an OperLogin
                // row on the server.
                Assert.Equal("0", t.Server.Store.Scalar("select OpertionType from PosOperation where OpertionId='1001' and PosId='01'"));
                Assert.Equal(1L, t.Server.Store.Scalar("select count(*) from OperLogin where operId='1001'"));
                Assert.Equal("张伟", User.userName);
                Assert.Equal("1001", User.oper.Id);
                Assert.False(string.IsNullOrEmpty(BufferList.HttpAuthorization));
                using (var menu = new FrmPickMenuNew())
                {
                    Assert.True(FrmPickMenuNew.isInternet);
                    menu.Show();
                    // The exit button hides the menu, records a type '1' operation and removes the
                    // OperLogin row.
                    menu.Controls[0].Controls.OfType<Button>().First(b => b.Text == "退出").PerformClick();
                    Assert.False(menu.Visible);
                }
                Assert.Equal("退出", t.Server.Store.Scalar("select OpertionContent from PosOperation where OpertionType='1'"));
                Assert.Equal(0L, t.Server.Store.Scalar("select count(*) from OperLogin where operId='1001'"));
            }
        }
    }
}
