/*
 * Decodes scanned codes into items on a started terminal: weighed-item scale labels of 13 and 18
 * digits, plain barcodes and mnemonic codes, and unit barcodes. Settings written through Set
 * switch what the label fields hold and how many decimal places amounts keep. Each test starts its
 * own Terminal, and some tests change its data with SQL. When several items match, the selectItem
 * or selectItemBlock dialog is answered through Terminal.WhenShown before the decode call that
 * opens it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.DecodeItem;
using Xunit;

namespace Tests.TellaRel.Rest
{
    /// <summary>
    /// Shares a collection with the other head-office tests, so xunit does not run them in parallel
    /// with these.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class DecodeItemTests
    {
        /// <summary>
        /// Writes a setting for the running terminal; the decode calls that follow read it.
        /// </summary>
        private static void Set(string id, string value)
        {
            BufferList.UpdateSessting(id, value, false, "", "", "");
        }

        /// <summary>
        /// Runs act on the dialog of type T once the code shows it.
        /// </summary>
        [Fact]
        public void AThirteenDigitWeightLabelGivesTheItemItsWeightAndAmount()
        {
            using (Terminal.Start())
            {
                Item item = new Decode13FreshItem("2010001012505").GetItemInfo(false);
                Assert.Equal(new object[] { "100001", "西红柿", "千克", 1.25, 8.5, true }, new object[] { item.Id, item.ItemName, item.UnitName, item.ItemQty, item.ItemAmt, item.IsFresh });
            }
        }

        [Fact]
        public void TheFlagsChooseWhatTheLabelFieldsHoldAndTheAmountKeepsFreshMoneyDecimalPlaces()
        {
            using (Terminal.Start())
            {
                // A label whose item code matches no item decodes to null.
                Assert.Null(new Decode13FreshItem("2099999012505").GetItemInfo(false));

                Set("Fresh_13ScalesCode_Flag", "0");
                Set("Fresh_SendScales_SpecialPrice", "1");
                Item amount = new Decode13FreshItem("2010001012505").GetItemInfo(false);
                // With the label holding the amount: 12.5 at a price of 6.8 gives the quantity
                // 12.5 / 6.8.
                Assert.Equal(new[] { 12.5, 6.8, 12.5 / 6.8 }, new[] { amount.ItemAmt, amount.ItemSellprice, amount.ItemQty });

                Terminal.Scalar("update Item set ScaleCode='20001' where Id='200001'");
                Item counted = new Decode13FreshItem("2020001030000", true).GetItemInfo(false);
                // A counted item: 3 pieces at 26.9 each give 80.7.
                Assert.Equal(new[] { 3, 80.7 }, new[] { counted.ItemQty, counted.ItemAmt });

                Set("Fresh_18ScalesCode_Flag", "0");
                Set("Fresh_Money_Decimal", "3");
                Item label = new Decode18FreshItem("201000101250123456").GetItemInfo(false);
                // With Fresh_Money_Decimal 3, the amount keeps three decimal places (12.345).
                Assert.Equal(new[] { 1.25, 12.345 }, new[] { label.ItemQty, label.ItemAmt });

                Set("Fresh_18ScalesCode_Flag", "1");
                Set("ScaleCode_18_CodePrice_Flag", "1");
                Item priced = new Decode18FreshItem("201000101250010006").GetItemInfo(false);
                // With the price in the code, the 1.25 kg at 10.0 gives 12.5, and the retail price
                // is taken from the label.
                Assert.Equal(new object[] { 1.25, 10.0, 12.5, 10.0, true }, new object[] { priced.ItemQty, priced.ItemSellprice, priced.ItemAmt, priced.RetailPrice, priced.Is_18_CodePrice });
            }
        }

        [Fact]
        public void APlainCodeFindsTheItemByBarcodeOrMnemonicCode()
        {
            using (Terminal.Start())
            {
                Item item = new DecodeNormalItem("6901234500011").GetItemInfo(false);
                Assert.Equal(new object[] { "200001", "盒", 1.0, 26.9 }, new object[] { item.Id, item.UnitName, item.ItemQty, item.ItemSellprice });
                Assert.Equal("100001", new DecodeNormalItem("xhs").GetItemInfo(false).Id);
                // A code matching neither a barcode nor a mnemonic code gives null.
                Assert.Null(new DecodeNormalItem("nothing").GetItemInfo(false));
            }
        }

        [Fact]
        public void SeveralMatchesAreOfferedForChoice()
        {
            using (Terminal.Start())
            {
                int offered = 0, found = 0;
                // Registered before the decode that shows the dialog. It records how many items
                // are offered, narrows them with a search and picks the second row.
                Terminal.WhenShown<selectItem>(f =>
                {
                    offered = f.Items.Count;
                    f.Search("XJ");
                    found = f.Items.Count;
                    f.Choose(1);
                });
                Assert.Equal("200001", new DecodeNormalItem("1000").GetItemInfo(false).Id);
                // Seven items are offered for "1000", and searching "XJ" leaves two.
                Assert.Equal(new[] { 7, 2 }, new[] { offered, found });

                // Adds a second item with barcode 100002, so that code now matches more than one
                // item and the block chooser appears.
                Terminal.Scalar("insert into Item(Id, ItemName, BarCode, UnitId, ValuationFlag, RetailPrice) values('300001', '黄瓜礼盒', '100002', '02', '2', 30)");
                // Clicks the second button in the chooser's panel, which picks the inserted item.
                Terminal.WhenShown<selectItemBlock>(f => ((Button)f.Controls.OfType<FlowLayoutPanel>().Single().Controls[1]).PerformClick());
                Item chosen = new DecodeNormalItem("100002").GetItemInfo(true);
                Assert.Equal(new object[] { "300001", 30.0 }, new object[] { chosen.Id, chosen.ItemSellprice });

                Terminal.WhenShown<selectItemBlock>(f => f.CancelButton.PerformClick());
                // Cancelling the chooser throws ExceptionInfo with an empty message instead of
                // returning null.
                Assert.Equal("", Assert.Throws<ExceptionInfo>(() => new DecodeNormalItem("100002").GetItemInfo(true)).Message);
            }
        }

        [Fact]
        public void AUnitBarcodeGivesTheItemItsUnitPricesAndBranchPriceAndTheListKeepsTheGradeRule()
        {
            using (Terminal.Start())
            {
                Item carton = new DecodeNormalItem("16901234500049").GetItemInfo(false);
                // The carton barcode returns the carton's unit, size and prices with
                // IsItemBarcodeUnit set.
                Assert.Equal(new object[] { "200004", "矿泉水550ml(箱)", "05", "箱", "24", 45.0, 43.0, 40.0, 44.0, true },
                    new object[] { carton.Id, carton.ItemName, carton.UnitId, carton.UnitName, carton.ItemSize, carton.RetailPrice, carton.ViplPrice, carton.MinRetailPrice, carton.BranchPrice, carton.IsItemBarcodeUnit });

                Terminal.Scalar("update ItemBarcodeUnit set BarcodeName='矿泉水整箱'");
                Terminal.Scalar("insert into Item(Id, ItemName, BarCode, UnitId, ValuationFlag, ParentId, RetailPrice) values('200006', '矿泉水次品', '200006', '04', '2', '200004', 1)");
                Terminal.Scalar("insert into ItemBarcodeUnit(Barcode, ItemId, UnitId, UnitFactor, RetailPrice) values('16901234500056', '200006', '05', 24, 20)");
                // The partial code matches both unit barcodes, yet the result is the parent item,
                // named by its updated BarcodeName.
                Item found = new DecodeNormalItem("1690123").GetItemInfo(false, false);
                Assert.Equal(new object[] { "200004", "16901234500049", "矿泉水整箱", 24.0, 45.0, 44.0 },
                    new object[] { found.Id, found.BarCode, found.ItemName, found.UnitFactor, found.ItemSellprice, found.BranchPrice });
            }
        }

        [Fact]
        public void OnlyAPromotionRunningTodayAtTheBranchHoldsBackTheStandingSpecialPrice()
        {
            using (Terminal.Start())
            {
                Set("Fresh_SendScales_SpecialPrice", "1");
                Func<double> price = () => new Decode13FreshItem("2010004012505").GetItemInfo(false).ItemSellprice;
                // The promotion ended yesterday, so it does not count and the price is 11.8.
                Terminal.Scalar("update Promotion set EndDate=@d where FlowId=3", "@d", DateTime.Today.AddDays(-1).ToString("yyyy-MM-dd"));
                Assert.Equal(11.8, price());
                Terminal.Scalar("update Promotion set BeginDate=null, EndDate=@d where FlowId=3", "@d", DateTime.Today.ToString("yyyy-MM-dd"));
                // Ending today with no begin date, the promotion is running, and the price is
                // 12.8.
                Assert.Equal(12.8, price());
                Terminal.Scalar("update Promotion set BranchId='002' where FlowId=3");
                // Moved to another branch, the promotion no longer applies here, so the price is
                // 11.8 again.
                Assert.Equal(11.8, price());
            }
        }
    }
}
