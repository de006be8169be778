using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using CalculateWeightScale;
using PelmeRa_Model;
using TellaRel;
using TellaRel.App_Code;
using TellaRel.FuctionForm;
using TellaRel.Pick;
using TellaRel.Pick.PickFormEx;
using TellaRel.Pick.Model;
using TellaRel.Pick.UserControls;
using TellaRel.UpgradeService;
using TellaRel.UserControls.Btn;
using Xunit;

namespace Tests.TellaRel.Pick
{
    /// <summary>
    /// The pick screens opened from the main menu and driven through their buttons, on the scale
    /// stand-in (Toledo iSmart, load in a file) and the head-office stand-in. In the Printing
    /// collection: the scale stand-in, the printer port and BufferList are shared.
    /// Operator 1001 picks the fresh items: 100001 for stores 002/003/005 (flows 1, 5, 12),
    /// 100002 (6, 003), 100003 (8, 004), 100004 (2, 002), 100005 (11, 005), 100006 (9, 004).
    /// </summary>
    [Collection("Printing")]
    public class PickTests : IDisposable
    {
        /// <summary>
        /// The scale type id, used both for the setting and for the weight calculation factory.
        /// </summary>
        const string Toledo = "ToledoISmartEvo";
        /// <summary>
        /// Static, so every test of the class shares one folder name; each constructor creates it
        /// and each Dispose deletes it with its contents.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "pick-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string LoadFile = Path.Combine(Dir, "load.txt");
        /// <summary>
        /// Static because the OnDialog timer callbacks are static; only the first exception is
        /// kept, and FromMenu clears it and rethrows it.
        /// </summary>
        static Exception failure;
        readonly Terminal terminal;

        public PickTests()
        {
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("POS_AD_LOAD_FILE", LoadFile);
            Environment.SetEnvironmentVariable("PRINTER_PORT_DIR", Dir);
            // Files left in MultiplePickingFile by an earlier test are removed so multiple picking
            // starts empty.
            string parts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MultiplePickingFile");
            if (Directory.Exists(parts))
            {
                Directory.Delete(parts, true);
            }
            terminal = Terminal.Start();
            BufferList.isPosPrint = false;
            // The scale type is written before loadData runs.
            Set("Retail_WeighScale_Type", Toledo);
            new AppStartUtil().loadData();
            // An empty scale, then zero and clear tare, so every test starts weighing from 0 kg
            // with no tare; the weight and message coming back are not used.
            File.WriteAllText(LoadFile, "0");
            decimal w;
            string m;
            weightCalculateFactory.SendZero(Toledo);
            weightCalculateFactory.ClearTare(Toledo, new[] { "9600", "8", "COM1", "1", "0", "0" }, null, out w, out m);
        }

        public void Dispose()
        {
            // The terminal is disposed before the folder is deleted.
            terminal.Dispose();
            Directory.Delete(Dir, true);
        }

        static void Set(params string[] idsAndValues)
        {
            // Takes id and value pairs: Set("a", "1", "b", "2") writes two settings; an odd count
            // throws when it reaches the missing value at i + 1.
            for (int i = 0; i < idsAndValues.Length; i += 2)
            {
                BufferList.UpdateSessting(idsAndValues[i], idsAndValues[i + 1], true, "", "", "");
            }
        }

        static void Pump(int ms)
        {
            // The test runs on the UI thread, so Forms timers, OnDialog handlers and screen
            // refreshes only happen while messages are pumped; 10 ms sleeps keep the loop from
            // spinning.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10))
            {
                Application.DoEvents();
            }
        }

        /// <summary>Puts a load (kg) on the scale and lets the screen read it.</summary>
        static void Load(double kg)
        {
            // Invariant culture so 1.5 is written "1.5" whatever the current culture.
            File.WriteAllText(LoadFile, kg.ToString(CultureInfo.InvariantCulture));
            Pump(500);
        }

        static IEnumerable<Control> All(Control root)
        {
            // Depth first, each control before its children.
            return root.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        /// <summary>The control of type T named (or captioned) so, or the first of type T.</summary>
        static T Get<T>(Control root, string nameOrText = null) where T : Control
        {
            // First throws when nothing matches, which fails the test with the control that was
            // looked for.
            return All(root).OfType<T>().First(c => nameOrText == null || c.Name == nameOrText || c.Text == nameOrText);
        }

        /// <summary>A tap on a control (buttons and the tiles alike).</summary>
        static void Tap(Control root, string nameOrText)
        {
            Tap(Get<Control>(root, nameOrText));
        }

        static void Tap(Control c)
        {
            // OnClick is protected, so it is invoked by reflection: the Click handlers run without
            // a mouse event, and DoEvents lets what they start proceed.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
            Application.DoEvents();
        }

        static string Text(Control root, string name)
        {
            return Get<Control>(root, name).Text;
        }

        /// <summary>Runs act on the next dialog of type T once it shows (act closes it).</summary>
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            // Polls every 50 ms for the most recently opened visible form of type T, so a dialog
            // shown modally by a later tap is caught inside that modal loop.
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // Stopped before act runs, so act runs once even if it pumps messages and the
                // timer would tick again.
                timer.Stop();
                try
                {
                    // Lets the dialog finish loading before act reads or taps it.
                    Pump(100);
                    act(form);
                }
                catch (Exception ex)
                {
                    // The form is closed so its modal loop ends and the test goes on to rethrow
                    // instead of hanging.
                    failure = failure ?? ex;
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>Enters a value into the next number pad; then runs before it closes.</summary>
        static void Input(string value, Action then = null)
        {
            // then runs while the pad is still open, which is the place to register handlers for
            // dialogs the confirmed value brings up; OK then closes the pad.
            OnDialog<InputNumber>(d =>
            {
                d.InputValue = value;
                then?.Invoke();
                d.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>Opens a pick screen with its tile on the main menu and runs the steps on it.</summary>
        static void FromMenu(string tile, Action<PickForm> steps)
        {
            // Cleared so a failure of an earlier call is not rethrown here.
            failure = null;
            using (var menu = new FrmPickMenuNew())
            {
                menu.Show();
                // Registered before the tap, since the timer has to be running when the screen
                // opens; closing the screen after the steps lets the tap return.
                OnDialog<PickForm>(f =>
                {
                    Pump(400);
                    steps(f);
                    f.Close();
                });
                Tap(menu, tile);
            }
            if (failure != null)
            {
                // Rethrown after the menu is disposed, keeping the original stack trace.
                ExceptionDispatchInfo.Capture(failure).Throw();
            }
        }

        static List<string> Unpicked(PickForm f)
        {
            // Item ids in the order the pick list control holds them.
            return Get<PickItemListGropControls>(f).PickItemList.Select(i => i.PicEntity.ItemId).ToList();
        }

        static object Line(string column, int flowId)
        {
            // The column name goes into the SQL text, so only names written in the tests belong
            // here; values come back typed as stored, e.g. PickState as a string, UpdateFlag as a
            // long, PickQty as a double.
            return Terminal.Scalar("select " + column + " from PickBranchItem where FlowId=@f", "@f", flowId);
        }

        object Server(string sql)
        {
            // Reads the head-office store directly, to check what an upload reached.
            return terminal.Server.Store.Scalar(sql);
        }

        [Fact]
        public void PickByItemWeighsLessTheTareEntersSplitsAndMarksOutOfStock()
        {
            FromMenu("按商品拣货", f =>
            {
                Assert.Equal("[002]东湖店", Text(f, "CurrentStoreLable"));
                // Out of stock on flow 1 (store 002) is saved locally and uploaded: both hold
                // PickState "2", and the store counts read 1 picked, 2 to pick.
                Tap(f, "OutStockBtn");
                Assert.Equal("2", Line("PickState", 1));
                Assert.Equal("2", Server("select PickState from PickBranchItem where FlowId=1"));
                Assert.Equal(new[] { "1", "2" }, new[] { Text(f, "StorePickedDataLable"), Text(f, "StoreToBepickedDataLable") });
                Get<PickControl>(f).FindStrData("");
                Assert.Equal("100001", Unpicked(f)[0]);

                Tap(f, "NextBtn");
                Load(2);
                // Two weighings of 2 kg and 1.5 kg on store 003's line add up: 2 + 1.5 = 3.5 on
                // flow 5.
                OnDialog<MultiplePicking>(m =>
                {
                    Assert.Equal("西红柿[003-西城店]", m.Text);
                    Tap(m, "称重");
                    Load(1.5);
                    Tap(m, "称重");
                    m.Confirm();
                });
                Tap(f, "MultipleBtn");
                Assert.Equal(3.5, (double)Line("PickQty", 5), 3);

                Tap(f, "NextBtn");
                // A custom tare of 0.3 kg is entered, so the 5.2 kg load records 5.2 - 0.3 = 4.9
                // on flow 12, marked uploaded (UpdateFlag 1) and stored on the server.
                Input("0.3");
                Tap(f, "CustTareWeighBtn");
                Load(5.2);
                Tap(f, "TakeWeightBtn");
                Assert.Equal(4.9, (double)Line("PickQty", 12), 3);
                Assert.Equal(1L, Line("UpdateFlag", 12));
                Assert.Equal(4.9, Convert.ToDouble(Server("select PickQty from PickBranchItem where FlowId=12")), 3);
                Assert.DoesNotContain("100001", Unpicked(f));
                Assert.Equal(new[] { "6", "1", "5" }, new[] { Text(f, "ItemNumDataLable"), Text(f, "ItemPickedDataLable"), Text(f, "ItemToBepickedDataLable") });

                Assert.Equal("黄瓜", Get<PickMainControl>(f).CurrentItemName);
                // The shortage is entered by hand as 6.2 for the next item; the line counts as
                // picked with a DiffQty of -0.2.
                Tap(f, "ZeroBtn");
                Input("6.2");
                Tap(f, "QuantityLostBtn");
                Assert.Equal(new object[] { "1", 6.2, -0.2 }, new[] { Line("PickState", 6), Math.Round((double)Line("PickQty", 6), 3), Math.Round((double)Line("DiffQty", 6), 3) });
            });
        }

        [Fact]
        public void AutoWeighingClaimsTheServersTasksAndReleasesTheConfirmedOne()
        {
            Set("Fresh_Auto_Weighing", "1");
            FromMenu("按商品拣货", f =>
            {
                // With automatic weighing the weigh button first reads as start picking; tapping
                // it claims the server's tasks for operator 1001, two of which land in the local
                // PickTask table.
                Assert.Equal("开始拣货", Text(f, "TakeWeightBtn"));
                Tap(f, "TakeWeightBtn");
                Assert.Equal("称重", Text(f, "TakeWeightBtn"));
                Assert.Equal("1001", Server("select LoginUserId from PickTask where PickFlowId=12"));
                Assert.Equal(2L, Terminal.Scalar("select count(*) from PickTask where LoginUserId='1001'"));

                Get<PickItemListGropControls>(f).SetPickCtrl(false);
                Assert.Equal("[002]东湖店", Text(f, "CurrentStoreLable"));
                Load(12.4);
                // Confirming 12.4 kg on store 002 releases that task on the server (state "1")
                // while flow 12's task stays open, and the screen moves on to store 005.
                Tap(f, "TakeWeightBtn");
                Assert.Equal(12.4, (double)Line("PickQty", 1), 3);
                Assert.Equal("1", Server("select PickState from PickTask where PickFlowId=1"));
                Assert.Equal("0", Server("select PickState from PickTask where PickFlowId=12"));
                Assert.Equal("[005]北站店", Text(f, "CurrentStoreLable"));
            });
        }

        [Fact]
        public void AutoWeighingAsksToStartPickingBeforeAnyStoreIsClaimed()
        {
            Set("Fresh_Auto_Weighing", "1");
            FromMenu("按商品拣货", f =>
            {
                // Each of the three actions, tried before picking was started, answers with the
                // same prompt; the third prompt appears after the number pad closes, so its
                // handler is registered from Input's then.
                List<string> texts = Terminal.AnswerDialogs(DialogResult.OK, DialogResult.OK), quantity = null;
                Tap(f, "OutStockBtn");
                Tap(f, "MultipleBtn");
                Input("2", () => quantity = Terminal.AnswerDialogs(DialogResult.OK));
                Tap(f, "QuantityLostBtn");
                Pump(200);
                Assert.Equal(new[] { "请点击开始拣货", "请点击开始拣货", "请点击开始拣货" }, texts.Concat(quantity));
                // None of them changed flow 1.
                Assert.Equal("0", Line("PickState", 1));
            });
        }

        [Fact]
        public void LabelsPickedByStoreAndBySheetPrintTheStoresRoute()
        {
            string printed = Path.Combine(Dir, "scale.txt");
            Environment.SetEnvironmentVariable("POS_AD_PRINT_FILE", printed);
            Set("PrintType", "1", "Retail_IsUsingCmdPrint", "1", "Retail_CmdPrint_Type", "1", "Retail_CmdPrint_PrintWidth", "58");
            new AppStartUtil().LoadPosInfo();
            try
            {
                foreach (string tile in new[] { "按门店拣货", "按单拣货" })
                {
                    FromMenu(tile, f =>
                    {
                        Input("2");
                        Tap(f, "QuantityLostBtn");
                        // Waits up to 100 × 50 ms for the label to appear, then 300 ms more so the
                        // write can finish before the file is read.
                        for (int i = 0; i < 100 && !File.Exists(printed); i++)
                        {
                            Pump(50);
                        }
                        Pump(300);
                        Assert.Contains("路线:[L1]东线", File.ReadAllText(printed));
                        File.Delete(printed);
                    });
                }
            }
            finally
            {
                BufferList.isPosPrint = false;
                Environment.SetEnvironmentVariable("POS_AD_PRINT_FILE", null);
            }
        }

        [Fact]
        public void PickByStoreAndBySheetChooseTheStoreOrSheetAndPickItsItems()
        {
            Set("Pick_Shijin", "1");
            // Changed in the terminal's local table only.
            Terminal.Scalar("update PickBranchItem set SaleFlag=1 where BranchId='002'");
            Func<PickSelectBranchForm, List<BranchCls>> rows = d => (List<BranchCls>)Get<DataGridView>(d).DataSource;
            // Picks the grid row whose store or sheet id equals key; an unknown key makes
            // FindIndex return -1, and the row lookup then throws, which OnDialog records as the
            // failure.
            Action<string> choose = key => OnDialog<PickSelectBranchForm>(d =>
            {
                DataGridView grid = Get<DataGridView>(d);
                grid.CurrentCell = grid.Rows[rows(d).FindIndex(b => b.BranchId == key || b.SheetId == key)].Cells[0];
                d.DialogResult = DialogResult.OK;
            });
            FromMenu("按门店拣货", f =>
            {
                Assert.Equal("东湖店", Text(f, "StoreSelectBtn"));
                Get<PickControl>(f).FindStrData("");
                Assert.Equal(new[] { "100001", "100004" }, Unpicked(f));

                choose("004");
                Tap(f, "StoreSelectBtn");
                Assert.Equal(new[] { "100003", "100006" }, Unpicked(f));
                // After choosing store 004, its two items are listed, 30 in quantity across one
                // store.
                Assert.Equal(new[] { "30", "1" }, new[] { Text(f, "ItemQtyDataLable"), Text(f, "StoreQtyDataLable") });
                Input("15");
                Tap(f, "QuantityLostBtn");
                Assert.Equal("1", Line("PickState", 8));
                Tap(f, "OutStockBtn");
                Assert.Equal("2", Line("PickState", 9));
                Get<PickControl>(f).FindStrData("");
                OnDialog<PickSelectBranchForm>(d =>
                {
                    // The chooser now lists four rows, the last of them picked.
                    Assert.Equal(new[] { "未拣", "未拣", "未拣", "已拣" }, rows(d).Select(b => b.PickStatus));
                    d.DialogResult = DialogResult.Cancel;
                });
                Tap(f, "StoreSelectBtn");
            });
            FromMenu("按单拣货", f =>
            {
                Assert.Equal("下一个商品", Text(f, "LastStoreLable"));
                choose("YH0050001");
                Tap(f, "StoreSelectBtn");
                Assert.Equal("YH0050001", Text(f, "StoreSelectBtn"));
                Assert.Equal(new[] { "100001", "100005" }, Unpicked(f));
                Input("2.5");
                Tap(f, "QuantityLostBtn");
                Assert.Equal(2.5, (double)Line("PickQty", 12), 3);
            });
        }

        [Fact]
        public void FiltersByCategoryRouteTypeDateCodeAndChosenItems()
        {
            // The tests run as operator 1002, whose pick lines include the standard items in the
            // 200000 range.
            User.oper = new PelmeRa_BLL.OperatorBLL().Login("1002", "456");
            User.userId = User.oper.Id;
            Set("System_Pick_Type", "1", "Pick_Shijin", "1");
            FromMenu("按商品拣货", f =>
            {
                Assert.Equal(9, Unpicked(f).Count);
                Tap(f, "NextBtn");
                Tap(f, "NextBtn");
                Tap(f, "NextBtn");
                Assert.Equal("黄瓜", Get<PickMainControl>(f).CurrentItemName);
                // Three steps forward and one back land on store 005's line.
                Tap(f, "PreviousBtn");
                Assert.Equal("[005]北站店", Text(f, "CurrentStoreLable"));

                OnDialog<SelectItemCls>(d => { Tap(d, "水果"); Tap(d, "确 定"); });
                Tap(f, "ItemTypeBtn");
                Assert.Equal(new[] { "100004", "100005" }, Unpicked(f));
                Get<PickControl>(f).FindStrData("100005");
                Assert.Equal(new[] { "100005" }, Unpicked(f));
                Get<PickControl>(f).FindStrData("");
                OnDialog<SelectItemCls>(d => { Tap(d, "水果"); Tap(d, "确 定"); });
                // Tapping the same category again and confirming clears the category filter before
                // the route filter is tried.
                Tap(f, "ItemTypeBtn");

                OnDialog<SelectDeliveryWay>(d => { Tap(d, "西线"); Tap(d, "确 定"); });
                Tap(f, "DeliveryWayBtn");
                Assert.Equal(new[] { "100001", "100003", "100005", "100006", "200004" }, Unpicked(f));

                OnDialog<SelectPickTypeForm>(d => { Tap(d, "标品"); Tap(d, "确 定"); });
                Tap(f, "PickTypeSelectBtn");
                Assert.Equal(new[] { "200002", "200004" }, Unpicked(f));
                Load(1.5);
                // A 1.5 kg load is shown in 斤, at 2 斤 to the kilogram: 1.5 × 2 = 3.000.
                Assert.Equal("3.000斤", Text(f, "WeightLable"));
                Load(0);
                OnDialog<SelectPickTypeForm>(d => { Tap(d, "生鲜+标品"); Tap(d, "确 定"); });
                Tap(f, "PickTypeSelectBtn");

                var date = Get<HZH_Controls.Controls.UCDatePickerExt3>(f);
                // The lines are dated today, so yesterday's date shows no items and today's shows
                // all nine again.
                date.CurrentTime = DateTime.Today.AddDays(-1);
                Assert.Equal("0", Text(f, "ItemNumDataLable"));
                date.CurrentTime = DateTime.Today;
                Assert.Equal("9", Text(f, "ItemNumDataLable"));

                OnDialog<SelectItemForm>(d => { Tap(d, "全选"); Tap(d, "红富士苹果"); Tap(d, "香蕉"); Tap(d, "确 定"); });
                Tap(f, "FilterBtn");
                Assert.Equal(new[] { "100004", "100005" }, Unpicked(f));
                Input("8");
                Tap(f, "QuantityLostBtn");
                OnDialog<SelectItemForm>(d =>
                {
                    // Once 100004 is picked in full, apple is no longer offered in the item
                    // picker.
                    Assert.Null(All(d).OfType<SelectButtonEx>().FirstOrDefault(b => b.Text == "红富士苹果"));
                    Tap(d, "全选");
                    Tap(d, "确 定");
                });
                Tap(f, "FilterBtn");
                Assert.DoesNotContain("100004", Unpicked(f));
                Assert.Equal(8, Unpicked(f).Count);
            });
        }

        [Fact]
        public void PresetCratesCustomTareZeroContinuousWeighingAndChangeOfBox()
        {
            FromMenu("按商品拣货", f =>
            {
                // Choosing two preset crates stores their positions "1,3" as a setting and names
                // the first tare button after the first crate.
                OnDialog<SelectTareSetting>(d => { Tap(d, "塑料筐\n0.5kg"); Tap(d, "纸箱\n0.8kg"); Tap(d, "确 定"); });
                Tap(f, "预置筐");
                Assert.Equal("1,3", BufferList.GetSysSettingById("Pick_TareSettingSelect").Value);
                Assert.Equal("塑料筐 0.5kg", Text(f, "FirstTareWeighBtn"));
                var buttons = Get<FunBtnControl>(f);
                // Growing and shrinking the screen must leave the weigh button inside the button
                // panel.
                f.Height += 400;
                f.Height -= 400;
                Assert.InRange(Get<Control>(buttons, "TakeWeightBtn").Bottom, 0, buttons.Height);
                var main = Get<PickMainControl>(f);
                Tap(f, "FirstTareWeighBtn");
                Tap(f, "TwoTareWeighBtn");
                Load(3);
                // Both crate tares are taken off: 3 - 0.5 - 0.8 = 1.7.
                Assert.Equal(1.7f, main.Weight, 3);
                Tap(f, "ZeroBtn");
                Load(0.1);
                // With tare cleared, the 0.1 kg load becomes the new zero, so 2.1 kg then reads
                // 2.1 - 0.1 = 2.0.
                Tap(f, "置零");
                Load(2.1);
                Assert.Equal(2f, main.Weight, 3);

                Tap(f, "连续称重");
                Tap(f, "TakeWeightBtn");
                Load(4.5);
                // In continuous weighing the weight already taken is deducted: 4.5 - 2.1 = 2.4.
                Assert.Equal(2.4f, main.Weight, 3);
                Tap(f, "NextBtn");
                Pump(500);
                Tap(f, "TakeWeightBtn");
                // The 2.0 taken first went to flow 1, the 2.4 to flow 5 after moving to the next
                // store.
                Assert.Equal(new[] { 2.0, 2.4 }, new[] { Math.Round((double)Line("PickQty", 1), 3), Math.Round((double)Line("PickQty", 5), 3) });
                Tap(f, "换箱");
                Pump(500);
                // After a change of box the full load counts again: 4.5 - 0.1 zero = 4.4.
                Assert.Equal(4.4f, main.Weight, 3);
                Tap(f, "连续称重");
            });
        }

        [Fact]
        public void UploadAllResendsRefusedPicksAndThePickListShowsProgress()
        {
            // A deleted row on the server makes the upload of flow 2 fail, so its local line stays
            // unsent (UpdateFlag 0).
            terminal.Server.Store.Execute("update PickBranchItem set Deleted=1 where FlowId=2");
            FromMenu("按商品拣货", f =>
            {
                Tap(f, "OutStockBtn");
                OnDialog<SelectItemForm>(d => { Tap(d, "全选"); Tap(d, "红富士苹果"); Tap(d, "确 定"); });
                Tap(f, "FilterBtn");
                List<string> texts = null;
                Input("7.5", () => texts = Terminal.AnswerDialogs(DialogResult.OK));
                Tap(f, "QuantityLostBtn");
                Pump(200);
                Assert.Equal(new[] { "no such pick line: 2" }, texts);
                Assert.Equal(0L, Line("UpdateFlag", 2));

                terminal.Server.Store.Execute("update PickBranchItem set Deleted=0 where FlowId=2");
                texts = Terminal.AnswerDialogs(DialogResult.OK);
                // Finishing picking resends the refused line once the server row exists again.
                Tap(f, "拣货完成");
                Pump(200);
                Assert.Equal(new[] { "拣货数据上传成功" }, texts);
                Assert.Equal(1L, Line("UpdateFlag", 2));
                Assert.Equal(7.5, Convert.ToDouble(Server("select PickQty from PickBranchItem where FlowId=2")), 3);

                OnDialog<FrmPickList>(l =>
                {
                    PickListData apple = l.Rows.Single(r => r.DataId == "100004");
                    // Apple's 8 ordered and 7.5 picked leave a difference of 8 - 7.5 = 0.5 and
                    // count as partly out of stock.
                    Assert.Equal(new object[] { 8.0, 7.5, 0.5, 1 }, new object[] { apple.Total, apple.Already, apple.Diff, apple.ItemCount });
                    Assert.Equal(new[] { "", "部分缺货" }, l.Rows.Where(r => r.DataId == "100001" || r.DataId == "100004").Select(r => r.LackStatus).OrderBy(s => s));
                    // The handler is registered first, since ShowDetails opens the dialog.
                    OnDialog<PickBranchDetails>(d =>
                    {
                        Assert.Equal(new[] { "002", "003", "005" }, Get<DataGridView>(d).Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["BranchId"].Value));
                        Heading(d, "西红柿");
                        d.Close();
                    });
                    l.ShowDetails(l.Rows.FindIndex(r => r.DataId == "100001"));
                    OnDialog<PickItemDetails>(d => { Heading(d, "东湖店"); d.Close(); });
                    // A by-store list is opened inside the by-item one to check the store detail
                    // heading as well.
                    using (var byStore = new FrmPickList(PickTypeEnum.PickByBranch))
                    {
                        byStore.Show();
                        byStore.ShowDetails(byStore.Rows.FindIndex(r => r.DataId == "002"));
                    }
                    l.Close();
                });
                Tap(f, "拣货清单");
            });
        }

        /// <summary>The detail dialog's heading holds the name and is tall enough to show its line.</summary>
        static void Heading(Form details, string name)
        {
            Label heading = Get<Label>(details, "txtBranchName");
            Assert.Equal(name, heading.Text);
            // Fails when the label is shorter than the height it needs for its text.
            Assert.True(heading.Height >= heading.PreferredHeight, "heading too low to show its text");
        }

        [Fact]
        public void TheItemPickerPagesBackAPageAndOffersNoEmptyPage()
        {
            Func<int, SelectItemForm> open = count =>
            {
                var form = new SelectItemForm();
                form.InitData(Enumerable.Range(0, count).Select(i => new SelectModel { Id = i.ToString(), Name = "商品" + i, MnemonicCode = "" }).ToList());
                form.Show();
                return form;
            };
            Func<Form, string> first = form => All(form).OfType<SelectButtonEx>().First(b => b.Text != "全选").Text;
            // 34 items fit on one page, so no next page is offered.
            using (var form = open(34))
                Assert.DoesNotContain(All(form), c => c.Text == "下一页");
            // 100 items make three pages: the third starts at 商品67 and has no next page, and going
            // back shows the second, starting at 商品34.
            using (var form = open(100))
            {
                Tap(form, "下一页");
                Tap(form, "下一页");
                Assert.Equal("商品67", first(form));
                Assert.DoesNotContain(All(form), c => c.Text == "下一页");
                Tap(form, "上一页");
                Assert.Equal("商品34", first(form));
            }

            // A position past the pick list's first page falls back to that page's first item.
            using (var list = new PickItemListControls(1) { Height = 80 + 3 * 65 })
            {
                // Ten items, each with one unpicked store; a list of height 80 + 3 × 65 = 275
                // holds three per page, so position 5 lies past the first page.
                var items = Enumerable.Range(0, 10).Select(i => new PickItemData { PicEntity = new PickBranchItem { ItemName = "商品" + i },
                    StoreInfo = new List<StoreEntity> { new StoreEntity { PickState = "0" } } }).ToList();
                object selected = null;
                list.SelectItemEvent += (item, index) => selected = item;
                list.InitListItemData(items, 5);
                Assert.Equal(3, list.PageSize);
                Assert.Same(items[0], selected);
            }
        }

        [Fact]
        public void AConfirmedPickPrintsItsLabelWhenPrintingIsOn()
        {
            Set("PrintType", "1", "Retail_WeighScale_Type", "0", "Retail_IsUsingCmdPrint", "1", "Retail_CmdPrint_Type", "1",
                "Retail_CmdPrint_Port", "LPT1", "Retail_CmdPrint_PrintWidth", "58", "Print_Cut", "1", "retailPrinter", "PDF", "Print_OuterBox", "1");
            new AppStartUtil().LoadPosInfo();
            // The label printer on LPT1 writes into a file of that name in the folder set as
            // PRINTER_PORT_DIR.
            string port = Path.Combine(Dir, "LPT1");
            try
            {
                FromMenu("按商品拣货", f =>
                {
                    Tap(f, "NextBtn");
                    Input("9.5");
                    Tap(f, "QuantityLostBtn");
                    // Waits up to 100 × 50 ms for the port file, then 300 ms more for the label to
                    // be complete.
                    for (int i = 0; i < 100 && !File.Exists(port); i++)
                    {
                        Pump(50);
                    }
                    Pump(300);
                    string label = File.ReadAllText(port);
                    Assert.Contains("机构:[003]西城店", label);
                    Assert.Contains("分拣:9.5KG", label);
                    File.Delete(port);
                    // A change of box prints a second label carrying the box code.
                    Tap(f, "换箱");
                    for (int i = 0; i < 100 && !File.Exists(port); i++)
                    {
                        Pump(50);
                    }
                    Pump(300);
                    Assert.Contains("箱码:01", File.ReadAllText(port));
                });
            }
            finally
            {
                BufferList.isPosPrint = false;
            }
        }
    }
}
