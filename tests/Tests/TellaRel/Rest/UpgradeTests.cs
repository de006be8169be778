using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TellaRel.App_Code;
using TellaRel.UpgradeService;
using Xunit;

namespace Tests.TellaRel.Rest
{
    [Collection("HeadOfficeClients")]
    public class UpgradeTests
    {
        [Fact]
        public void ANewerVersionOnTheServerStartsTheUpgraderWithTheProgramsPath()
        {
            string dir = Path.Combine(Path.GetDirectoryName(typeof(UpgradeUtil).Assembly.Location), "Upgrade");
            string upgrader = Path.Combine(dir, "PelmeRaPosUpgrade.exe"), ran = Path.Combine(dir, "ran.txt");
            Directory.CreateDirectory(dir);
            File.WriteAllText(upgrader, "#!/bin/sh\necho \"$1\" > \"$(dirname \"$0\")/ran.txt\"\n");
            Process.Start("chmod", "+x \"" + upgrader + "\"").WaitForExit();
            try
            {
                using (Terminal t = Terminal.Start(false))
                {
                    t.Server.ClientVersion = "V20.25.14.20230101";
                    Assert.True(UpgradeUtil.NeedUpgrade());
                    UpgradeUtil.LaunchUpgradeApp();
                    for (int i = 0; i < 100 && !File.Exists(ran); i++)
                        Thread.Sleep(100);
                    Assert.Equal(Application.ExecutablePath.Replace(' ', '^'), File.ReadAllText(ran).Trim());
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void TheSameOrAnOlderVersionGoesOn()
        {
            using (Terminal t = Terminal.Start(false))
            {
                t.Server.ClientVersion = "V20.25.12.20230101";
                Assert.False(UpgradeUtil.NeedUpgrade());
                t.Server.ClientVersion = new AppVersion().CurrentVersion;
                Assert.False(UpgradeUtil.NeedUpgrade());
            }
        }

        [Fact]
        public void TheLocalUpgradeRunsOnlyAboveTheStoredVersionAndRecordsTheNewOne()
        {
            using (Terminal t = Terminal.Start(false))
            {
                var worker = new BackgroundWorker { WorkerReportsProgress = true };
                Assert.Equal("V10.2025.01.01.01", Terminal.Scalar("select Value from SysSetting where Id='System_Version_SQL'"));
                Terminal.Scalar("drop table Picking");
                UpgradeUtil.UpgradeSql(worker);
                Assert.Equal(0L, Terminal.Scalar("select count(*) from sqlite_master where name='Picking'"));

                Terminal.Scalar("update SysSetting set Value='V10.2024.12.31.01' where Id='System_Version_SQL'");
                BufferList.ResetBufferList();
                UpgradeUtil.UpgradeSql(worker);
                Assert.Equal(1L, Terminal.Scalar("select count(*) from sqlite_master where name='Picking'"));
                Assert.Equal("V10.2025.01.01.01", Terminal.Scalar("select Value from SysSetting where Id='System_Version_SQL'"));
            }
        }
    }
}
