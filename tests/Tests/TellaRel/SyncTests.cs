/*
 * Checks the sync engine as run through Terminal.Sync. A full reload fills the local tables, and
 * later incremental syncs bring only changed and deleted rows. DataIntegrityCheck reports whether
 * a full download is still needed.
 */
using System;
using System.Linq;
using PelmeRa_BLL;
using TellaRel.App_Code;
using Xunit;

namespace Tests.TellaRel
{
    [Collection("HeadOfficeClients")]
    public class SyncTests
    {
        private static long Count(string table)
        {
            // The table name is pasted into the SQL, so only the fixed names below are passed.
            // Convert.ToInt64 turns SQLite's boxed count into a long.
            return Convert.ToInt64(Terminal.Scalar("select count(*) from " + table));
        }

        [Fact]
        public void AFirstSyncFillsTheTablesAndLaterSyncsBringOnlyTheChanges()
        {
            using (Terminal t = Terminal.Start())
            {
                Assert.Equal(new long[] { 6, 2, 5, 4, 12, 2, 12, 2, 2, 4, 3, 12, 7, 5, 1, 1, 3 },
                    new[] { "Branch", "Operator", "Unit", "DictTable", "PickBranchItem", "Picking", "PickingItem", "PurchaseGroup", "DeliveryWay",
                        "DeliveryWayEntry", "TareSetting", "Item", "ItemCls", "FreshNeedReceiveItem", "ItemBarcodeUnit", "ItemBarcodeUnitBranch", "Promotion" }.Select(Count));
                Assert.Equal("2", BufferList.GetSysSettingById("Fresh_Money_Decimal").Value);

                t.Server.Store.Execute("update Unit set Name='箱' where Id='01'");
                t.Server.Store.Execute("update ItemBarcodeUnitBranch set BranchPrice=BranchPrice-2");
                // The result counts the rows written: one unit and one branch price, so 2. The
                // single branch price reads 42.0 after the server lowered it by 2.
                Assert.Equal(2, t.Sync(false));
                Assert.Equal("箱", Terminal.Scalar("select Name from Unit where Id='01'"));
                Assert.Equal("001 42.0", Terminal.Scalar("select group_concat(BranchId||' '||BranchPrice) from ItemBarcodeUnitBranch"));

                t.Server.Store.Delete("TareSetting", "Id", "1");
                t.Server.Store.Delete("Picking", "PickingNo", "P01");
                t.Server.Store.Delete("Promotion", "FlowId", 3);
                // Three deletions give 3, and the deleted picking's item rows go locally as well.
                // A sync with nothing changed then returns 0.
                Assert.Equal(3, t.Sync(false));
                Assert.Equal("1,2", Terminal.Scalar("select group_concat(cast(FlowId as integer)) from Promotion"));
                Assert.Equal(0L, Terminal.Scalar("select count(*) from TareSetting where Id='1'"));
                Assert.Equal(0L, Terminal.Scalar("select count(*) from PickingItem where PickingNo='P01'"));
                Assert.Equal(0, t.Sync(false));

                t.Server.Store.Execute("update Branch set StoneWeightDiff='0.08', PickType='1' where Id='00109'");
                Assert.Equal(1, t.Sync(false));
                Assert.Equal("0.08 1", Terminal.Scalar("select StoneWeightDiff||' '||PickType from Branch where Id='00109'"));
            }
        }

        [Fact]
        public void TheDataCheckAsksForAFullDownloadUntilASyncHasRunAndAfterAResyncFlag()
        {
            using (Terminal t = Terminal.Start(false))
            {
                var check = new CommonBll();
                // Start(false) has not synced, so the check asks for a full download. A full sync
                // clears that, and SetTransFlag makes it ask again.
                Assert.True(check.DataIntegrityCheck());
                t.Sync(true);
                Assert.False(check.DataIntegrityCheck());
                new SysSettingBLL().SetTransFlag();
                Assert.True(check.DataIntegrityCheck());
            }
        }
    }
}
