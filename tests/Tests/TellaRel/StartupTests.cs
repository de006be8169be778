using System;
using System.IO;
using System.Windows.Forms;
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
        /// A program config pointing at the stand-in, and the terminal's own settings.
        /// </summary>
        private static void Configure(Terminal t)
        {
            ConfigUtil.ConfigFile = t.DatabaseFile + ".config";
            File.WriteAllText(ConfigUtil.ConfigFile, "<configuration><appSettings /><system.serviceModel><client><endpoint name=\"IShopWCFService\" address=\""
                + t.Server.BaseAddress + "/WCF/Shop/ShopWcfService.svc\" /></client></system.serviceModel></configuration>");
            BufferList.UpdateSessting("Retail_POSBanchId", "001", true, "", "", "");
            BufferList.UpdateSessting("Retail_POSStorageId", "00109", true, "", "", "");
            BufferList.UpdateSessting("Retail_PosId", "01", true, "", "", "");
        }

        [Fact]
        public void TheFullDownloadFillsAnEmptyDatabase()
        {
            using (Terminal t = Terminal.Start(false))
            {
                Configure(t);
                using (var form = new LoginFixDataSync())
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(12L, Terminal.Scalar("select count(*) from PickBranchItem"));
                Assert.Equal("127.0.0.1", new Uri(global::CybeLix.ClientGlobal.BaseAddress).Host);
            }
        }

        [Fact]
        public void TheStartUpStepsRunAndOnlyAKnownOperatorWithItsPasswordLogsIn()
        {
            using (Terminal t = Terminal.Start())
            using (var form = new LoginSync())
            {
                Configure(t);
                t.Server.Store.Execute("update Unit set Name='箱' where Id='01'");
                form.Show();
                Application.DoEvents();
                Assert.Equal("箱", Terminal.Scalar("select Name from Unit where Id='01'"));
                Assert.Equal("总部配送中心", User.posBranchName);
                Assert.Equal("00109", User.posStorageId);

                var texts = Terminal.AnswerDialogs(DialogResult.OK, DialogResult.OK);
                Assert.False(form.Login("", ""));
                Assert.False(form.Login("1001", "wrong"));
                Assert.Equal(new[] { "请输入操作员编号", "操作员编号或密码错误" }, texts);

                Assert.True(form.Login("1001", "123"));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("张伟", User.userName);
                Assert.Equal("1001", User.oper.Id);
                Assert.False(string.IsNullOrEmpty(BufferList.HttpAuthorization));
                using (var menu = new FrmPickMenuNew())
                    Assert.True(FrmPickMenuNew.isInternet);
            }
        }
    }
}
