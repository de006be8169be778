/*
 * Drives the supplier receiving sheet through its real controls inside a Terminal. Each test opens
 * the page with its own draft file, chooses a supplier in the SelectSupplier dialog and adds items
 * through the item box. It then reads the left item list, the draft XML, the server's
 * ReceivingNote rows or the printer output. Dialogs are answered by timers from Terminal.WhenShown
 * and Terminal.AnswerDialogs, so each must be armed before the click that opens its dialog; it
 * acts while that dialog's modal loop runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using PelmeRa_BLL;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.DecodeItem;
using TellaRel.FuctionForm;
using TellaRel.Pick;
using TellaRel.Pick.SheetInfo;
using TellaRel.SheetInfo;
using TellaRel.UpgradeService;
using TellaRel.UserControls.SheetInfo;
using TellaRel.UserControls.function;
using Xunit;
using User = global::TellaRel.User;

namespace Tests.TellaRel.Sheet
{
    /// <summary>
    /// The supplier receiving sheet (采购收货单) as its buttons, item box and list drive it.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class ReceivingSheetTests : IDisposable
    {
        // Each test's own draft file (the program keeps it beside the running executable).
        readonly string draft = "\\sheet-test-" + Guid.NewGuid().ToString("N") + ".xml";

        /// <summary>
        /// xUnit makes a new instance per test and disposes it afterwards, so each test's draft is
        /// removed. File.Delete does nothing if the page already deleted it.
        /// </summary>
        public void Dispose()
        {
            File.Delete(Draft());
        }

        Sheet_SupplierDeliveryReceivingInfo Open()
        {
            // DraftfileName is set before Show so the page reads and writes this test's draft.
            // DoEvents lets the page handle the messages queued by showing it before the test
            // reads its controls.
            var page = new Sheet_SupplierDeliveryReceivingInfo { DraftfileName = draft };
            page.Show();
            Application.DoEvents();
            return page;
        }

        static T Find<T>(Control root, string name) where T : Control
        {
            // Searches all nested controls. Single throws when the name is missing or used twice,
            // so a renamed control fails the test at once.
            return (T)root.Controls.Find(name, true).Single();
        }

        static void Click(Control root, string name)
        {
            // Calls the protected OnClick through reflection so the Click handlers run for any
            // control, including labels such as lblOk that have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Find<Control>(root, name), new object[] { EventArgs.Empty });
        }

        static void SetNumber(string value)
        {
            // Only arms a watcher, so it must come before the click that opens the InputNumber
            // dialog; the watcher fills and confirms that dialog once it is shown.
            Terminal.WhenShown<InputNumber>(f => { Find<Control>(f, "ucQuantityTxt").Text = value; Click(f, "lblOk"); });
        }

        static void Choose(Form page, string supplier)
        {
            Terminal.WhenShown<SelectSupplier>(f => { f.Filter = supplier; f.Choose(); });
            // The watcher is armed before the click because the supplier dialog blocks until it is
            // closed.
            Click(page, "btnSupplierId");
        }

        static void Add(Form page, params string[] codes)
        {
            foreach (string code in codes)
            {
                // Each code is confirmed on its own, in the given order. As the carton test shows,
                // the same item entered twice makes two lines rather than one summed line.
                Find<ItemBox>(page, "itemBox1").Code = code;
                Find<ItemBox>(page, "itemBox1").Confirm();
            }
        }

        static List<SheetDetailItem> Lines(Form page)
        {
            return Find<LeftItemList>(page, "leftItemList1").Items;
        }

        string Draft()
        {
            return SheetAgent.DraftPath(draft);
        }

        [Fact]
        public void TheMenuTileOpensTheSheetAndTheOperatorsRightsSetItsButtons()
        {
            using (Terminal.Start())
            using (var menu = new FrmPickMenuNew())
            {
                menu.Show();
                string shown = null;
                // Armed before the tile is clicked. It records operator 1001's approve right, the
                // approve button's state and the page title, then closes the page.
                Terminal.WhenShown<Sheet_SupplierDeliveryReceivingInfo>(p =>
                {
                    shown = p.Power.CanApprove + " " + Find<Control>(p, "btnSaveAndApprove").Enabled + " " + Find<pageBorder>(p, "pageBorder").labStrText;
                    p.Close();
                });
                menu.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "采购收货单").PerformClick();
                Assert.Equal("True True 采购收货", shown);

                // With 1002 logged in, a freshly opened page disables save-and-approve but keeps
                // Save visible and Print enabled.
                User.oper = new OperatorBLL().Login("1002", "456");
                using (var page = Open())
                    Assert.Equal(new[] { false, true, true }, new[] { Find<Control>(page, "btnSaveAndApprove").Enabled, Find<Control>(page, "btnSave").Visible, Find<Control>(page, "btnPrint").Enabled });
            }
        }

        [Fact]
        public void ItemsAreAddedByCodeAndByScaleLabelAtTheSuppliersPrice()
        {
            using (Terminal.Start())
            using (var page = Open())
            {
                // Adding before a supplier is chosen shows one message and adds no line.
                var texts = Terminal.AnswerDialogs(DialogResult.OK);
                Add(page, "100001");
                Assert.Equal(new[] { "请选择供应商" }, texts);
                Assert.Empty(Lines(page));

                Choose(page, "S001");
                Assert.Equal("[S001]绿源蔬果合作社", Find<Control>(page, "txt_SupplierId").Text);
                Add(page, "100001", "2010001012505");
                // The scale label's 1.25 kg of a fresh item: its price raised by operator 1001's 5 %.
                Assert.Equal(new object[] { "100001", "1", 4.0, 4.0, "100001", "1.25", 4.2, 4.0 },
                    Lines(page).SelectMany(l => new object[] { l.ItemId, l.InputNum, l.PurchasePrice, l.HidActualPrice }));
                // The sum is quantity times purchase price over the lines: 1 × 4.0 + 1.25 × 4.2 =
                // 9.25.
                Assert.Equal(9.25, Find<LeftItemList>(page, "leftItemList1").SumAmt());

                texts = Terminal.AnswerDialogs(DialogResult.OK);
                // Once lines exist, the supplier button refuses with a message.
                Click(page, "btnSupplierId");
                Assert.Equal(new[] { "已选商品，不允许切换供应商" }, texts);
                page.Close();
            }
        }

        [Fact]
        public void ACartonBarcodeAddsTheLineAsThatUnitAndPartOfItOffersTheItem()
        {
            using (Terminal.Start())
            using (var page = Open())
            {
                Choose(page, "S001");
                Add(page, "16901234500049");
                string offered = null;
                // A partial code opens selectItem listing both the carton and the single-item
                // barcode. Choosing index 0 takes the carton, and the using disposes the watcher's
                // timer.
                using (Terminal.WhenShown<selectItem>(f => { offered = string.Join(" ", f.Items.Select(i => i.BarCode)); f.Choose(0); }))
                    Add(page, "690123450004");
                Assert.Equal("16901234500049 6901234500042", offered);
                // The carton: unit 箱 of 24 at its retail price, bought at 24 times the item's purchase price.
                Assert.Equal(Enumerable.Repeat(new object[] { "200004", "16901234500049", "矿泉水550ml(箱)", "05", 24.0, 45.0, "1", 21.6 }, 2).SelectMany(l => l),
                    Lines(page).SelectMany(l => new object[] { l.ItemId, l.ItemBarcode, l.ItemName, l.UnitId, l.UnitFactor, l.RetailPrice, l.InputNum, l.PurchasePrice }));
                page.Close();
            }
        }

        [Fact]
        public void WithScaleSpecialPricesALabelTakesTheStandingSpecialPriceUnlessAPromotionRunsToday()
        {
            using (Terminal.Start())
            using (var page = Open())
            {
                BufferList.UpdateSessting("Fresh_SendScales_SpecialPrice", "1", false, "", "", "");
                var found = new List<Item>();
                // With the special-price setting on, the ItemFound handler records the item that
                // each label resolves to.
                Find<ItemBox>(page, "itemBox1").ItemFound += found.Add;
                Choose(page, "S001");
                Add(page, "2010002012505", "2010004012505");
                // Each amount is 1.25 times its price, as in 4.8 × 1.25 = 6.0 and 12.8 × 1.25 =
                // 16.0.
                Assert.Equal(new[] { 4.8, 6.0, 12.8, 16.0 }, found.SelectMany(i => new[] { i.ItemSellprice, i.ItemAmt }));
                page.Close();
            }
        }

        [Fact]
        public void QuantityAndPriceChangeOnTheSelectedLineAndAHiddenCostPriceCannotBeChanged()
        {
            using (Terminal.Start())
            {
                using (var page = Open())
                {
                    Choose(page, "S002");
                    Add(page, "100006", "100007");
                    // The change applies to the selected line, which after adding is the last one,
                    // 100007.
                    SetNumber("3");
                    Click(page, "btnChangeNumber");
                    SetNumber("50");
                    Click(page, "btnChangePrice");
                    Assert.Equal(new object[] { "1", 20.5, "3", 50.0 }, Lines(page).SelectMany(l => new object[] { l.InputNum, l.PurchasePrice }));
                    // The total follows from the lines: 1 × 20.5 + 3 × 50 = 170.5.
                    Assert.Equal(170.5, Find<LeftItemList>(page, "leftItemList1").SumAmt());
                    // The change reaches the draft before the page closes.
                    Assert.Contains("<InputNum>3</InputNum>", File.ReadAllText(Draft()));
                    page.Close();
                }

                // With the hide-cost flag set, the reopened page reloads both lines from the draft
                // and hides the price button. UpdatePrice returns false even with 60 offered,
                // leaving 50.
                User.oper.HideCostPriceFlag = "1";
                using (var page = Open())
                {
                    Assert.Equal(2, Lines(page).Count);
                    Assert.False(Find<Control>(page, "btnChangePrice").Visible);
                    using (Terminal.WhenShown<InputNumber>(f => { Find<Control>(f, "ucQuantityTxt").Text = "60"; Click(f, "lblOk"); }))
                        Assert.False(Find<LeftItemList>(page, "leftItemList1").UpdatePrice());
                    Assert.Equal(50.0, Lines(page)[1].PurchasePrice);
                    page.Close();
                }
            }
        }

        [Fact]
        public void TheDraftIsKeptOnLeavingAndSavingStoresTheSheetOnTheServer()
        {
            using (var t = Terminal.Start())
            {
                using (var page = Open())
                {
                    Choose(page, "S001");
                    Add(page, "100001", "100002");
                    page.Close();
                }
                // Closing with lines keeps the draft, and reopening restores the supplier and
                // lines from it.
                Assert.True(File.Exists(Draft()));
                using (var page = Open())
                {
                    Assert.Equal("[S001]绿源蔬果合作社", Find<Control>(page, "txt_SupplierId").Text);
                    Assert.Equal(new[] { "100001", "100002" }, Lines(page).Select(l => l.ItemId));
                    // Yes confirms the save and OK dismisses the success message. The save clears
                    // the lines and deletes the draft.
                    var texts = Terminal.AnswerDialogs(DialogResult.Yes, DialogResult.OK);
                    Click(page, "btnSave");
                    Assert.Equal(new[] { "确定保存吗", "保存成功" }, texts);
                    Assert.Empty(Lines(page));
                    Assert.False(File.Exists(Draft()));

                    Choose(page, "S002");
                    Add(page, "100006");
                    texts = Terminal.AnswerDialogs(DialogResult.Yes, DialogResult.OK);
                    Click(page, "btnSaveAndApprove");
                    Assert.Equal(new[] { "确定保存并审核吗", "保存审核成功" }, texts);
                    page.Close();
                }
                Assert.False(File.Exists(Draft()));
                string day = DateTime.Today.ToString("yyMMdd");
                // Ids are a fixed prefix, today's date as yyMMdd and a running number. The first
                // sheet is unapproved, with two lines and amount 7.4; the second is approved, with
                // one line of 20.5.
                Assert.Equal(new[] { "SQ001" + day + "0001 S001 0 7.4 2", "SQ001" + day + "0002 S002 1 20.5 1" }, t.Server.Store.Query(
                    "select Id||' '||SupplierId||' '||ApproveFlag||' '||Amount||' '||(select count(*) from ReceivingDetail where SheetId=n.Id) from ReceivingNote n order by Id")
                    .Rows.Cast<System.Data.DataRow>().Select(r => (string)r[0]));
            }
        }

        [Fact]
        public void SavingIsRefusedWithoutSupplierOrItemsOrWhenTheSupplierDoesNotSupplyAnItem()
        {
            using (var t = Terminal.Start())
            using (var page = Open())
            {
                var texts = new List<string>();
                // Each save arms one OK answer before clicking, so the texts collect in the order
                // the checks fire.
                Action save = () => { List<string> answered = Terminal.AnswerDialogs(DialogResult.OK); Click(page, "btnSave"); texts.AddRange(answered); };
                save();
                Choose(page, "S001");
                save();
                Add(page, "100001", "200001");
                save();
                // The checks run supplier first, then items, then the supply relation, and none of
                // the three attempts stores a sheet.
                Assert.Equal(new[] { "请选择供应商", "请添加商品", "以下商品与供应商不存在供应关系:鲜鸡蛋30枚" }, texts);
                Assert.Equal(0L, t.Server.Store.Scalar("select count(*) from ReceivingNote"));
                page.Close();
            }
        }

        [Fact]
        public void ThePrintButtonPrintsTheSheetsLines()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sheet-print-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The variable is set before Start, and the test reads the printer output from the
            // file named after the port inside this directory.
            Environment.SetEnvironmentVariable("PRINTER_PORT_DIR", dir);
            using (Terminal.Start())
            using (var page = Open())
            {
                // The flat list is paired by index / 2 into key and value, so each setting is
                // written with its value. LoadPosInfo then reloads the printing setup.
                foreach (var s in new[] { "PrintType", "1", "Retail_WeighScale_Type", "0", "Retail_IsUsingCmdPrint", "1", "Retail_CmdPrint_Type", "1", "Retail_CmdPrint_Port", "LPT1", "Print_Cut", "0" }
                    .Select((v, i) => new { v, i }).GroupBy(x => x.i / 2, x => x.v))
                {
                    BufferList.UpdateSessting(s.First(), s.Last(), true, "", "", "");
                }
                new AppStartUtil().LoadPosInfo();
                var texts = Terminal.AnswerDialogs(DialogResult.OK);
                Click(page, "btnPrint");
                Assert.Equal(new[] { "没有可打印的数据" }, texts);

                Choose(page, "S001");
                Add(page, "100001", "2010001012505");
                Click(page, "btnPrint");
                string printed = Encoding.UTF8.GetString(File.ReadAllBytes(Path.Combine(dir, "LPT1")));
                // The total quantity is 1 + 1.25 = 2.25, and the amount is the list's 9.25.
                foreach (string line in new[] { "采购收货单", "[100001]西红柿", "1.25", "合计数量: 2.25", "合计金额: 9.25" })
                {
                    Assert.Contains(line, printed);
                }
                page.Close();
            }
            Directory.Delete(dir, true);
        }
    }
}
