using System;
using System.ComponentModel;
using TellaRel.App_Code;
using TellaRel.UpgradeService;
using Xunit;

namespace Tests.TellaRel.Rest
{
    [Collection("HeadOfficeClients")]
    public class UpgradeTests
    {
        [Fact]
        public void TheSameOrAnOlderVersionGoesOn()
        {
            // Start(false) skips the sync and login, but the upgrade inside Start has already
            // built the database.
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
                // Picking is dropped while the stored version is already current, so it staying
                // missing shows the scripts were not rerun.
                Terminal.Scalar("drop table Picking");
                UpgradeUtil.UpgradeSql(worker);
                // SQLite returns count(*) as a boxed long, hence 0L and 1L.
                Assert.Equal(0L, Terminal.Scalar("select count(*) from sqlite_master where name='Picking'"));

                Terminal.Scalar("update SysSetting set Value='V10.2024.12.31.01' where Id='System_Version_SQL'");
                // The buffer is reset before the second run, as Terminal.Start resets it around
                // its own upgrade.
                BufferList.ResetBufferList();
                UpgradeUtil.UpgradeSql(worker);
                Assert.Equal(1L, Terminal.Scalar("select count(*) from sqlite_master where name='Picking'"));
                Assert.Equal("V10.2025.01.01.01", Terminal.Scalar("select Value from SysSetting where Id='System_Version_SQL'"));
            }
        }
    }
}
