using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CybeLix;
using HeadOfficeServer;
using Newtonsoft.Json;
using Xunit;

namespace Tests.HeadOfficeServer
{
    /// <summary>
    /// The head-office stand-in, started in-process on a free port with its seed, driven through
    /// the CybeLix clients. ClientGlobal.BaseAddress and KMConfig.KEY_SECRET are static, so these
    /// tests share the clients' collection.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class ServerTests
    {
        private static string Today { get { return DateTime.Today.ToString("yyyy-MM-dd"); } }

        private static Server Start(string secret = "")
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new Server(port) { KeySecret = secret };
            server.Start();
            ClientGlobal.BaseAddress = server.BaseAddress;
            return server;
        }

        [Fact]
        public void SyncListsReturnRowsChangedAfterTheCursorAndADeletedRowOnce()
        {
            using (Server server = Start())
            {
                var picking = new PickingClient();
                SyncListResponse<PickBranchItemEntity> all = picking.GetPickBranchItemEntityList(0, "001");
                Assert.Equal(12, all.List.Count);
                Assert.All(all.List, line => Assert.Equal(DateTime.Today, line.OperDate));
                Assert.Empty(picking.GetPickBranchItemEntityList(all.MaxFlowId, "001").List);

                var line1 = new PickEntryEntity { FlowId = 1, PickQty = 12.3, DiffQty = 0.2, PickState = "1", PickTime = Today + " 08:30:00" };
                Assert.True(new ItemClient().SavePick(new SavePickRequest { OperId = "1001", SavePickEntity = new PickEntity { ListPickEntity = new List<PickEntryEntity> { line1 } } }));
                server.Store.Delete("PickBranchItem", "FlowId", 2);

                SyncListResponse<PickBranchItemEntity> changed = picking.GetPickBranchItemEntityList(all.MaxFlowId, "001");
                Assert.Equal(new[] { "1 U 12.3 1 1001 08:30", "2 D" }, changed.List.Select(e => e.Func == "D" ? e.FlowId + " D"
                    : string.Format("{0} {1} {2} {3} {4} {5:HH:mm}", e.FlowId, e.Func, e.PickQty, e.PickState, e.OperId, e.PickTime)));
                Assert.Empty(picking.GetPickBranchItemEntityList(changed.MaxFlowId, "001").List);
                Assert.DoesNotContain(picking.GetPickBranchItemEntityList(0, "001").List, e => e.FlowId == 2);

                // A line that isn't there refuses the whole save.
                line1.PickQty = 1;
                var missing = new PickEntryEntity { FlowId = 2, PickState = "1" };
                Assert.Throws<Exception>(() => new ItemClient().SavePick(new SavePickRequest { SavePickEntity = new PickEntity { ListPickEntity = new List<PickEntryEntity> { line1, missing } } }));
                Assert.Equal(12.3, picking.GetPickBranchItemEntityList(0, "001").List.Single(e => e.FlowId == 1).PickQty);

                // The detail lists the agents walk come with every group.
                Assert.All(picking.GetPickingEntityList(0, "001").List, p => Assert.NotEmpty(p.PickingItem));
                Assert.All(picking.GetPurchaseGroupEntityList(0, "001").List, g => Assert.NotEmpty(g.PurchaseGroupEntry));
                Assert.All(picking.GetDeliveryWayEntityList(0, "001").List, w => Assert.Equal(2, w.DeliveryWayList.Count));
            }
        }

        [Fact]
        public void AReceiptAddsToWhatTheLineHasReceivedAndANewLineGetsAFlowId()
        {
            using (Start())
            {
                var picking = new PickingClient();
                Func<FreshNeedReceiveItemEntity, FreshNeedReceiveItemEntity> upload = e =>
                    picking.UploadFreshReceiveList(new SaveFreshReceiveRequest { OperId = "1001", OperBranchId = "00109", FreshNeedReceiveItem = e });
                FreshNeedReceiveItemEntity first = upload(new FreshNeedReceiveItemEntity { FlowId = 1, ReceivingQty = 20.5 });
                Assert.Equal(new[] { 20.5, 29.5 }, new[] { first.HasReceivingQty, first.DiffQty });
                FreshNeedReceiveItemEntity second = upload(new FreshNeedReceiveItemEntity { FlowId = 1, ReceivingQty = 9.5 });
                Assert.Equal(new[] { 30.0, 20.0 }, new[] { second.HasReceivingQty, second.DiffQty });

                FreshNeedReceiveItemEntity added = upload(new FreshNeedReceiveItemEntity { ItemId = "100003", Barcode = "100003", ReceivingQty = 3, SupplierId = "S001" });
                Assert.Equal(6, added.FlowId);
                Assert.StartsWith("CG00109", added.SheetId);
                Assert.Equal(3, added.HasReceivingQty);

                List<FreshNeedReceiveItemEntity> synced = picking.GetFreshNeedReceiveItemEntityList(0, "001").List;
                Assert.Equal(6, synced.Count);
                Assert.Equal(30, synced.Single(e => e.FlowId == 1).HasReceivingQty);
                Assert.Throws<Exception>(() => upload(new FreshNeedReceiveItemEntity { FlowId = 99, ReceivingQty = 1 }));
            }
        }

        [Fact]
        public void ASupplierSheetIsNumberedStoredAndApprovedOnce()
        {
            using (Start())
            {
                var sheets = new SheetClient();
                string no = sheets.GetSheetNo("CG", "001");
                Assert.Equal("CG001" + DateTime.Today.ToString("yyMMdd") + "0001", no);
                Assert.EndsWith("0002", sheets.GetSheetNo("CG", "001"));
                Assert.Equal("1001", new OperatorClient().GetSupplierSalesman("S001"));

                Assert.Equal(new[] { "猪五花肉" }, sheets.IsExistItemSupplier(new IsExistItemSupplierResponse { supplierId = "S001", itemIds = "'100001','100006'", branchId = "001" }));
                Assert.Equal(4.0m, sheets.GetItemPurchasePrice("S001", "001", "100001", "100001"));
                Assert.Equal(68m, sheets.GetItemPurchasePrice("S001", "001", "200003", ""));

                var request = new SaveAndApproveSupplierDeliveryReceivingRequest
                {
                    ReceivingNote = new ReceivingNote { Id = no, Type = "CG", BranchId = "001", SupplierId = "S001", OperId = "1002", Amount = 40 },
                    SheetDetailList = new List<SheetDetail> { new SheetDetail { ItemId = "100001", ItemQty = 10, ActualPrice = 4 } },
                    IsApprove = true
                };
                Assert.True(sheets.SaveAndApproveSupplierDeliveryReceiving(request));
                DataTable saved = sheets.GetSheetDataList(new SheetParamRequest { Columns = "ApproveFlag, ApproveOper", FromTables = "ReceivingNote", Filter = "and Id='" + no + "' " });
                Assert.Equal(new object[] { "1", "1002" }, saved.Rows[0].ItemArray);
                Assert.Contains("already approved", Assert.Throws<Exception>(() => sheets.SaveAndApproveSupplierDeliveryReceiving(request)).Message);

                // The program's own query for the operator's fresh purchase price raise.
                DataTable raise = sheets.GetSheetDataList(new SheetParamRequest { Columns = "FreshPurchasePriceRaiseRateFlag, FreshPurchasePriceRaiseRate", FromTables = "Operator", Filter = "and Id='1001' " });
                Assert.Equal("1", raise.Rows[0]["FreshPurchasePriceRaiseRateFlag"]);
            }
        }

        [Fact]
        public void ApprovingADeliverySheetSetsItsFlagOnce()
        {
            using (Server server = Start())
            {
                var sheets = new SheetClient();
                Assert.Equal(2, sheets.GetDeliveryList("00109", "", Today, "0", "2").Count);
                Func<string, int> approve = authorization => JsonConvert.DeserializeObject<ApiResponse<bool>>(HttpUtility.AuthorPost(server.BaseAddress + "/api/Delivery/Delivery/ApproveDelivery",
                    JsonConvert.SerializeObject(new { Id = "PS0020001", sign = SignHelper.Sign("Id=PS0020001") }), authorization)).Code;
                Assert.NotEqual(10, approve(""));
                Assert.Equal(10, approve("token"));
                Assert.NotEqual(10, approve("token"));

                DeliveryEntity approved = Assert.Single(sheets.GetDeliveryList("001", "", Today, "1", ""));
                Assert.Equal(new object[] { "PS0020001", "东湖店", "张伟", 3, 510.5m }, new object[] { approved.SheetId, approved.BranchName, approved.OperName, approved.Details.Count, approved.Details.Sum(d => d.SubAmt) });
            }
        }

        [Fact]
        public void APosNumberIsRegisteredPerBranchAndMac()
        {
            using (Start())
            {
                var branches = new BranchClient();
                Assert.Equal("", branches.SearchPos("001", "AA-01"));
                Assert.Equal(0, branches.SavePos(new SavePosRequest { BranchId = "001", LoginIp = "AA-01", POSId = "01" }).State);
                Assert.Equal("01", branches.SearchPos("001", "AA-01"));
                Assert.Equal(2, branches.SavePos(new SavePosRequest { BranchId = "001", LoginIp = "BB-02", POSId = "01" }).State);
                Assert.Equal(1, branches.SavePos(new SavePosRequest { BranchId = "999", LoginIp = "AA-01", POSId = "01" }).State);
                Assert.Equal(0, branches.SavePos(new SavePosRequest { BranchId = "002", LoginIp = "BB-02", POSId = "01" }).State);
            }
        }

        [Fact]
        public void SignsAreCheckedWithTheSecretAndUnknownEndpointsRefused()
        {
            string old = KMConfig.KEY_SECRET;
            try
            {
                using (Server server = Start("k1"))
                {
                    KMConfig.KEY_SECRET = "k1";
                    var sys = new SysClient();
                    List<SysSettingEntity> settings = sys.GetSysSettingEntityList(0).List;
                    Assert.Equal("2", settings.Single(s => s.Id == "Fresh_Money_Decimal").Value);
                    Assert.DoesNotContain(settings, s => s.Id == "System_Version_SQL");
                    Assert.Equal(new object[] { "01035", "1", "0", "1" }, sys.GetFunPower("01035", "1002").Rows[0].ItemArray);
                    // Raw Chinese text is signed as written, though it travels escaped.
                    Assert.Equal("总部配送中心", sys.GetOperLoginInfo("001", "总部配送中心", "1001", "张伟", "01").branchName);
                    Assert.True(sys.RemoveOperLoginInfo("001", "1001", "01"));

                    KMConfig.KEY_SECRET = "k2";
                    Assert.Equal("sign check failed", Assert.Throws<Exception>(() => sys.GetSysSettingEntityList(0)).Message);
                    string tampered = HttpUtility.Get(server.BaseAddress + "/posapi/Sheet/GetSheetNo?sheetType=CG&operBranchId=001&sign=" + SignHelper.Sign("sheetType=CG&operBranchId=002"));
                    Assert.Equal(20, JsonConvert.DeserializeObject<ApiResponse<string>>(tampered).Code);
                    Assert.StartsWith("no such endpoint", Assert.Throws<Exception>(() => new ItemClient().GetItemPicEntityList(0)).Message);
                    Assert.StartsWith("no such Supplier", Assert.Throws<Exception>(() => new OperatorClient().GetSupplierSalesman("S999")).Message);
                }
            }
            finally
            {
                KMConfig.KEY_SECRET = old;
            }
        }
    }
}
