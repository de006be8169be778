/*
 * Drives the purchase-receiving screen end to end through real WinForms forms, with the scale's
 * reading controlled by writing a kilogram value to a temp file. FromMenu opens the screen from
 * the main menu and runs each test body on it. Dialogs that open later are handled by polling
 * timers registered with On<T> before the click that shows them. Errors raised inside those
 * callbacks are kept in the static failure field and rethrown once the menu closes. Results are
 * checked both on screen and as rows read from the server store and the local SQLite database.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using CalculateWeightScale;
using PelmeRa_Model;
using PriroVex;
using TellaRel.App_Code;
using TellaRel.FuctionForm;
using TellaRel.Pick;
using TellaRel.Pick.PickFormEx;
using TellaRel.ReceivingPage;
using TellaRel.ReceivingPage.UserControls;
using TellaRel.UpgradeService;
using Xunit;

namespace Tests.TellaRel.Receiving
{
    // Alone, after the parallel collections: the scale's stand-in (Tests.Scale) and the terminal are shared.
    [CollectionDefinition("Receiving", DisableParallelization = true)]
    public class ReceivingCollection
    {
    }

    /// <summary>
    /// 采购收货 as the user runs it: the main menu's tile opens ReceivingForm on a synced terminal
    /// (today's five lines of S001/S002), the scale is the pos_ad_dll stand-in with its load file.
    /// </summary>
    [Collection("Receiving")]
    public class ReceivingTests : IDisposable
    {
        /// <summary>
        /// Whatever number this file holds is the load the scale reports. Load rewrites it, and the
        /// environment variable set in the constructor points the scale library at it.
        /// </summary>
        static readonly string LoadFile = Path.Combine(Path.GetTempPath(), "receiving-load.txt");
        /// <summary>
        /// Keeps the first exception thrown inside a timer callback. Those callbacks run on the UI
        /// loop, not in the test body, so FromMenu rethrows this after the screen closes.
        /// </summary>
        static Exception failure;
        /// <summary>
        /// Timers still polling for a form. FromMenu disposes whatever is left so that a handler
        /// whose form never appeared cannot fire during a later test.
        /// </summary>
        static readonly List<Timer> waiting = new List<Timer>();
        readonly Terminal t;

        public ReceivingTests()
        {
            // Set before Terminal.Start and the scale calls, so the library reads this test's load
            // file.
            Environment.SetEnvironmentVariable("POS_AD_LOAD_FILE", LoadFile);
            t = Terminal.Start();
            BufferList.UpdateSessting("Retail_WeighScale_Type", "ToledoISmartEvo", true, "", "", "");
            new AppStartUtil().loadData();
            decimal w;
            string m;
            // The zero is taken at 0 kg and the tare is cleared, so each test starts with Load
            // values read as they are, e.g. Load("3") reads 3.
            Load("0");
            weightCalculateFactory.SendZero("ToledoISmartEvo");
            weightCalculateFactory.ClearTare("ToledoISmartEvo", new[] { "", "", "", "", "", "" }, null, out w, out m);
        }

        public void Dispose()
        {
            t.Dispose();
            // The offline test leaves a cached "no network" answer behind, and resetting it here
            // keeps that answer out of the next test.
            CheckNetworkAgain();
        }

        /// <summary>NetworkSpy keeps its answer a few seconds; the next read checks again.</summary>
        static void CheckNetworkAgain()
        {
            // With MinValue the cached time looks expired, so the next read checks the network
            // again.
            typeof(NetworkSpy).GetField("_checkedAt", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, DateTime.MinValue);
        }

        static void Load(string kg)
        {
            File.WriteAllText(LoadFile, kg);
        }

        /// <summary>Opens 采购收货 from the main menu and runs body on the screen once its items are listed.</summary>
        static void FromMenu(Action<ReceivingForm> body)
        {
            failure = null;
            using (var menu = new FrmPickMenuNew())
            {
                menu.Show();
                // Registered before the tile is clicked, because the click may not return until
                // the opened form is closed.
                On<ReceivingForm>(f =>
                {
                    try
                    {
                        // The body runs only once the sheet list has items; Wait fails after 5 s
                        // otherwise.
                        Wait(() => Get<SheetItemListControls>(f, "sheetItemListControls").ItemList.Count > 0);
                        body(f);
                    }
                    finally
                    {
                        // Closed even when the body throws, so the click on the tile can return
                        // and FromMenu can rethrow.
                        f.Close();
                    }
                });
                Click(Find(menu, c => c.Text == "采购收货"));
            }
            // Handlers that never fired are disposed here, for example On<ReceivingInfo> when no
            // dialog was shown.
            waiting.ForEach(w => w.Dispose());
            waiting.Clear();
            if (failure != null)
            {
                // Rethrows with the original stack, so xunit reports the assertion line inside the
                // callback.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        /// <summary>Runs act on the next T the code shows (a modal dialog runs its own loop).</summary>
        static void On<T>(Action<T> act) where T : Form
        {
            var timer = new Timer { Interval = 50 };
            waiting.Add(timer);
            timer.Tick += (s, e) =>
            {
                // Polls every 50 ms for the most recently opened visible form of type T; the tick
                // also fires inside a modal dialog's own message loop.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // Removed before act runs, so the handler fires only once even if act opens a
                // dialog that keeps the message loop turning.
                waiting.Remove(timer);
                timer.Dispose();
                try
                {
                    act(form);
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                    // Closing the form ends its modal loop, so the click that opened it returns
                    // and the failure surfaces.
                    form.Close();
                }
            };
            timer.Start();
        }

        static void Wait(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done())
            {
                // Gives up after 5 seconds with "timed out".
                Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
                // DoEvents lets pending UI updates and the On<T> timers run while the test thread
                // waits.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        static Control Find(Control root, Func<Control, bool> match)
        {
            foreach (Control c in root.Controls)
            {
                // Depth-first with a parent checked before its children; the first match wins and
                // null means none.
                Control hit = match(c) ? c : Find(c, match);
                if (hit != null)
                {
                    return hit;
                }
            }
            return null;
        }

        static IEnumerable<Control> All(Control root)
        {
            // Flattens every descendant, each parent followed by its own subtree.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        static T Get<T>(Control root, string name) where T : Control
        {
            // Returns null when no control has the name; a control of another type throws on the
            // cast.
            return (T)Find(root, c => c.Name == name);
        }

        static void Click(Control c)
        {
            // Invoking the protected OnClick raises Click on any control, including labels and
            // panels that have no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
        }

        static void Click(Control root, string text)
        {
            Click(Find(root, c => c.Text == text));
        }

        /// <summary>Picks the tile named text in the SelectForm that clicking opener shows.</summary>
        static void Choose(Control opener, string text)
        {
            // The handler clicks the tile and then the confirm button; it is registered first
            // because clicking opener can block while the SelectForm is open.
            On<SelectForm>(s => { Click(s, text); Click(s, "确 定"); });
            Click(opener);
        }

        static void Type(Form input, string value)
        {
            // Fills the number pad's text box and presses its OK label, which closes the
            // InputNumber form.
            Get<Control>(input, "ucQuantityTxt").Text = value;
            Click(Get<Control>(input, "lblOk"));
        }

        static List<FreshNeedReceiveItem> Lines(Form f)
        {
            // Each ItemInfoCtrl carries its receiving line in Tag; the list is read in control
            // order.
            return All(Get<ItemModuleListCtrl>(f, "itemModuleListCtrl")).OfType<ItemInfoCtrl>().Select(c => (FreshNeedReceiveItem)c.Tag).ToList();
        }

        static List<string> Items(Form f)
        {
            Control list = Get<Control>(f, "ListLitemCtrl");
            // Sorted by TabIndex to get the order the items are listed in, independent of the
            // Controls collection's order.
            return list.Controls.OfType<SheetItemControl>().OrderBy(c => c.TabIndex).Select(c => c.ItemName).ToList();
        }

        static string Pending(Form f)
        {
            // The label shows how many lines are still waiting to be received.
            return Get<Label>(f, "DocNumLable").Text;
        }

        [Fact]
        public void ListsTheItemsDueFiltersSearchesAndShowsTheLines()
        {
            FromMenu(f =>
            {
                Assert.Equal(new[] { "西红柿", "黄瓜", "土豆", "红富士苹果", "香蕉", "猪五花肉", "牛腱子", "鲜鸡蛋30枚" }, Items(f));
                // The first item is chosen: its line of today.
                Assert.Equal("1", Pending(f));
                // Only one line is due for the first item today, with a purchase quantity of 50.
                Assert.Equal(new[] { "CG0010001 张伟 50" }, Lines(f).Select(l => l.SheetId + " " + l.OperName + " " + l.PurchaseQty));

                Choose(Get<Control>(f, "ItemTypeBtn"), "水果");
                Assert.Equal(new[] { "红富士苹果", "香蕉" }, Items(f));
                Assert.Equal("水果", Get<Control>(f, "ItemTypeBtn").Text);
                Get<Control>(f, "textBox1").Text = "XJ";
                Assert.Equal(new[] { "香蕉" }, Items(f));
                // After filtering and searching, no lines are shown until an item is clicked
                // again.
                Assert.Empty(Lines(f));

                Choose(Get<Control>(f, "ItemTypeBtn"), "生鲜");
                Get<Control>(f, "textBox1").Text = "";
                Click(Find(f, c => c is SheetItemControl && ((SheetItemControl)c).ItemName == "猪五花肉"));
                Assert.Equal(new[] { "CG0010002 李娜 25" }, Lines(f).Select(l => l.SheetId + " " + l.OperName + " " + l.PurchaseQty));
                // Another day has no lines due.
                Get<HZH_Controls.Controls.UCDatePickerExt3>(f, "PickDateCtrl").CurrentTime = DateTime.Today.AddDays(1);
                Assert.Empty(Lines(f));
                // Moving the date forward one day leaves nothing pending, so the count drops to 0.
                Assert.Equal("0", Pending(f));
            });
        }

        [Fact]
        public void WeighsWithAPresetCrateAndConfirmsTheReceipt()
        {
            List<string> texts = null;
            FromMenu(f =>
            {
                // 5.2 kg on the scale less the 0.5 kg crate tare gives the 4.7 kg weight that the
                // Wait below expects.
                Load("5.2");
                On<SelectTareSetting>(s => { Click(Find(s, c => c.Text.StartsWith("塑料筐"))); Click(s, "确 定"); });
                Click(Get<Control>(f, "PresetBoxBtn"));
                var scale = Get<PurchaseMainControl>(f, "purchaseMainControl");
                Wait(() => Math.Abs(scale.Weight - 4.7f) < 0.001f);
                // A purchase-sheet line shows its purchaser, supplier, amount and quantity locked.
                bool locked = true;
                // The check runs inside the dialog before it is confirmed; a disabled amount box
                // counts as locked.
                On<ReceivingInfo>(d => { locked = !Get<Control>(d, "inputSubAmt").Enabled; Click(d, "确 定"); });
                // Dialogs are answered OK and their texts collected; this has to be set up before
                // CompletedBtn is clicked.
                texts = Terminal.AnswerDialogs(DialogResult.OK);
                Click(Get<Control>(f, "CompletedBtn"));
                Assert.True(locked);
                Assert.Equal("0", Pending(f));
                Assert.Equal("4.700", Find(f, c => c.Name == "AcceptanceDataLabel").Text);
            });
            Assert.Equal(new[] { "收货完成" }, texts);
            // DiffQty 45.3 is the line's purchase quantity 50 minus the received 4.7, and
            // TareWeight records the crate's 0.5.
            Assert.Equal("4.7 4.7 45.3 0.5", Server("select ReceivingQty, HasReceivingQty, DiffQty, TareWeight from FreshNeedReceiveItem where FlowId=1"));
            // Locally the same figures are stored, plus ReceivingState 1 for a received line.
            Assert.Equal("4.7 4.7 45.3 0.5 1", Local("select ReceivingQty, HasReceivingQty, DiffQty, TareWeight, ReceivingState from FreshNeedReceiveItem where FlowId=1"));
        }

        [Fact]
        public void ANewLineTakesTheTypedQuantityAndNeedsPurchaserAndSupplier()
        {
            List<string> texts = null;
            FromMenu(f =>
            {
                // Adding a line raises the pending count from 1 to 2.
                Click(Find(f, c => c is ItemAddCtrl));
                Assert.Equal("2", Pending(f));
                On<InputNumber>(i => Type(i, "0.4"));
                Click(Get<Control>(f, "CustTareWeighBtn"));
                On<InputNumber>(i =>
                {
                    // Answers in order: Yes to removing the tare, OK to the prompts for a missing
                    // purchaser and a missing supplier, and OK to the completion message.
                    texts = Terminal.AnswerDialogs(DialogResult.Yes, DialogResult.OK, DialogResult.OK, DialogResult.OK);
                    Type(i, "3");
                });
                Click(Get<Control>(f, "QuantityLostBtn"));
                // The first confirm has neither a purchaser nor a supplier, the second has only
                // the purchaser, and the third also fills the amount and quantity.
                On<ReceivingInfo>(d =>
                {
                    Click(d, "确 定");
                    Choose(Get<Control>(d, "rbOperId"), "李娜");
                    Click(d, "确 定");
                    Choose(Get<Control>(d, "rbSupplierId"), "绿源蔬果合作社");
                    Get<Control>(d, "inputSubAmt").Text = "10.5";
                    Get<Control>(d, "inputPurchaseQty").Text = "3";
                    Click(d, "确 定");
                });
                Click(Get<Control>(f, "CompletedBtn"));
                Assert.Equal("1", Pending(f));
                // The new line gets FlowId 6, after the five synced lines.
                Assert.Equal(6, Lines(f).Last().FlowId);
            });
            Assert.Equal(new[] { "是否需要去掉皮重?", "请选择采购员", "请选择供应商", "收货完成" }, texts);
            // ReceivingQty 2.6 is the typed 3 kg minus the 0.4 kg tare the dialog was told to
            // remove.
            string line = "100001 2.6 0.4 1002 S001 10.5 3 ";
            Assert.Equal(line + "CG00109", Server("select ItemId, ReceivingQty, TareWeight, OperId, SupplierId, SubAmt, PurchaseQty, substr(SheetId, 1, 7) from FreshNeedReceiveItem where FlowId=6"));
            Assert.Equal(line + "1", Local("select ItemId, ReceivingQty, TareWeight, OperId, SupplierId, SubAmt, PurchaseQty, ReceivingState from FreshNeedReceiveItem where FlowId=6"));
        }

        [Fact]
        public void AReceiptTheServerRefusesOrCannotGetIsNotReported()
        {
            var texts = new List<List<string>>();
            FromMenu(f =>
            {
                Load("3");
                Wait(() => Math.Abs(Get<PurchaseMainControl>(f, "purchaseMainControl").Weight - 3) < 0.001f);
                // With the server's line deleted, the upload is refused and the server's message
                // is shown.
                t.Server.Store.Delete("FreshNeedReceiveItem", "FlowId", 1);
                On<ReceivingInfo>(d => Click(d, "确 定"));
                texts.Add(Terminal.AnswerDialogs(DialogResult.OK));
                Click(Get<Control>(f, "CompletedBtn"));
                // Offline when the dialog is confirmed: the network check refuses before any upload.
                On<ReceivingInfo>(d =>
                {
                    // The base address is pointed at a port where nothing answers, and the cache
                    // is reset so the check runs now rather than reusing the earlier online
                    // answer.
                    global::CybeLix.ClientGlobal.BaseAddress = "http://127.0.0.1:1";
                    CheckNetworkAgain();
                    Click(d, "确 定");
                });
                texts.Add(Terminal.AnswerDialogs(DialogResult.OK));
                Click(Get<Control>(f, "CompletedBtn"));
                Assert.Equal("1", Pending(f));
                // Both refusals leave the line pending and not received.
                Assert.False(Lines(f).Single().ReceivingState);
            });
            Assert.Equal(new[] { "no such receiving line: 1", "断网,无法上传拣货数据" }, texts.SelectMany(x => x));
            // The local row keeps zero received and state 0, so nothing was written locally.
            Assert.Equal("0 0", Local("select HasReceivingQty, ReceivingState from FreshNeedReceiveItem where FlowId=1"));
        }

        [Fact]
        public void ZeroingClearsTheTareAndZeroesTheScale()
        {
            FromMenu(f =>
            {
                var scale = Get<PurchaseMainControl>(f, "purchaseMainControl");
                Load("0.1");
                On<InputNumber>(i => Type(i, "0.4"));
                Click(Get<Control>(f, "CustTareWeighBtn"));
                // The 0.1 kg load minus the typed 0.4 kg tare reads −0.3.
                Wait(() => Math.Abs(scale.Weight + 0.3f) < 0.001f);
                Click(Get<Control>(f, "ZeroBtn"));
                Assert.Equal(0, scale.TareWeigh);
                Load("2.1");
                // The zero was taken at 0.1 kg with no tare left, so 2.1 kg now reads 2.
                Wait(() => Math.Abs(scale.Weight - 2) < 0.001f);
            });
        }

        string Server(string sql)
        {
            // Reads the first row from the terminal's server store.
            return Row(t.Server.Store.Query(sql).Rows[0].ItemArray);
        }

        static string Local(string sql)
        {
            // Reads the first row from the local SQLite database.
            return Row(PelmeRa_DAO.SQLiteHelper.ExecuteDataTable(sql).Rows[0].ItemArray);
        }

        static string Row(IEnumerable<object> values)
        {
            // Doubles are rounded to 3 places, so float noise in values such as 45.3 does not
            // break the string comparison.
            return string.Join(" ", values.Select(v => v is double ? Math.Round((double)v, 3).ToString() : Convert.ToString(v)));
        }
    }
}
