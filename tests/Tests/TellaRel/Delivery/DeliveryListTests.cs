/*
 * Drives DeliveryList as an operator reaches it: logging in through LoginSync, then clicking the
 * 配送单 tile on FrmPickMenuNew, with a Terminal whose Server.Store holds the sheets. The list and
 * its dialogs are shown modally, so test code runs from a WinForms timer (When) that finds the
 * open form. An exception is stored there and rethrown once the modal call returns. Private fields
 * and event handlers are reached by reflection through F and Call. The tests cover paging and
 * filtering, approval by right and connectivity, and printing once the print settings exist.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TellaRel;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Pick.SheetInfo;
using Xunit;

namespace Tests.TellaRel.Delivery
{
    /// <summary>
    /// 配送单 (DeliveryList) opened from the main menu's tile, against the head-office stand-in: the
    /// seed's sheets PS0020001 and PS0030001 are dated today, picked and not approved.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class DeliveryListTests
    {
        /// <summary>
        /// Reads a private instance field by name. A wrong name makes GetField return null, and the
        /// test fails with a NullReferenceException.
        /// </summary>
        static T F<T>(object o, string name) => (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);

        /// <summary>
        /// With no arguments, the handler gets a null sender and EventArgs.Empty, as a button
        /// handler expects.
        /// </summary>
        static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args.Length > 0 ? args : new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Each row becomes "SheetId BranchId ApproveFlag" as displayed, so the flag appears as its
        /// text.
        /// </summary>
        static List<string> Rows(DeliveryList list) =>
            F<DataGridView>(list, "dgvData").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["SheetId"].Value + " " + r.Cells["BranchId"].Value + " " + r.Cells["ApproveFlag"].Value).ToList();

        /// <summary>
        /// A left click on column 0 of the row, which ticks that sheet.
        /// </summary>
        static void Tick(DeliveryList list, int row) =>
            Call(list, "dgvData_CellMouseClick", null, new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));

        /// <summary>Runs work on the first shown form of type T (from a timer, so inside its modal loop).</summary>
        static Func<Exception> When<T>(Action<T> work) where T : Form
        {
            Exception failure = null;
            // The timer polls every 50 ms until a visible form of type T appears.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form == null)
                {
                    return;
                }
                // The timer is stopped before the work runs, so the work runs only once.
                timer.Stop();
                try { work(form); }
                catch (Exception ex) { failure = ex; }
            };
            timer.Start();
            // If the form never appears, the function returns null and the timer keeps running.
            return () => failure;
        }

        /// <summary>Logs in as the program does, clicks the menu's 配送单 tile and runs work on the list.</summary>
        static void FromMenu(string operId, string password, Action<DeliveryList> work)
        {
            using (var login = new LoginSync())
                Assert.True(login.Login(operId, password));
            using (var menu = new FrmPickMenuNew())
            {
                menu.Show();
                Application.DoEvents();
                // Set up before the click, because PerformClick blocks in the list's modal loop.
                // Closing the list in finally ends that loop, so PerformClick returns.
                var failure = When<DeliveryList>(list => { try { work(list); } finally { list.Close(); } });
                menu.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => b.Text == "配送单").PerformClick();
                if (failure() != null)
                {
                    // Wraps the failure so the inner exception keeps the stack trace from the
                    // list.
                    throw new Exception("in the delivery list", failure());
                }
            }
        }

        [Fact]
        public void TheListPagesEightSheetsAndFiltersByBranchAndDate()
        {
            using (Terminal t = Terminal.Start())
            {
                for (int i = 1; i <= 8; i++)
                {
                    // Adds eight sheets, PS0040001 to PS0040008, for branch 004 dated today,
                    // making ten with the two seeded sheets.
                    t.Server.Store.Execute("insert into DeliverySheet values (@s, '001', '004', date('now', 'localtime'), '1001', '0', '2')", "@s", "PS004000" + i);
                }
                FromMenu("1001", "123", list =>
                {
                    var up = F<Control>(list, "kmBtnUp");
                    var down = F<Control>(list, "kmBtnDown");
                    Assert.Equal(new[] { "PS0020001 002 未审核", "PS0030001 003 未审核", "PS0040001 004 未审核" }, Rows(list).Take(3));
                    // A page holds eight of the ten sheets, so Up starts disabled and Down
                    // enabled.
                    Assert.Equal(8, Rows(list).Count);
                    Assert.False(up.Enabled);
                    Assert.True(down.Enabled);
                    Call(list, "kmBtnDown_Click");
                    // The second page holds the remaining two sheets.
                    Assert.Equal(new[] { "PS0040007 004 未审核", "PS0040008 004 未审核" }, Rows(list));
                    Assert.True(up.Enabled);
                    Assert.False(down.Enabled);
                    Call(list, "kmBtnUp_Click");
                    Assert.Equal("PS0020001 002 未审核", Rows(list)[0]);

                    // 选择机构: the branches the centre delivers to; picking 004 queries that branch only.
                    var failure = When<SelectBranch>(select =>
                    {
                        var grid = F<DataGridView>(select, "dgvBranch");
                        Assert.Equal(new[] { "002", "003", "004", "005" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Id"].Value));
                        // Row index 2 is branch 004.
                        grid.CurrentCell = grid.Rows[2].Cells[0];
                        Call(select, "OKBtn_Click");
                    });
                    // Opens SelectBranch modally, and the timer set up above does the picking
                    // inside it.
                    Call(list, "btnBranch_Click");
                    Assert.Null(failure());
                    Assert.Equal("南门店", F<global::TellaRel.UserControls.enterCon>(list, "btnBranch").labStrText);
                    // Only the eight sheets of branch 004 remain, so they fit on one page.
                    Assert.Equal(8, Rows(list).Count(r => r.Contains(" 004 ")));

                    F<HZH_Controls.Controls.UCDatePickerExt3>(list, "dtpTime").CurrentTime = DateTime.Today.AddDays(-1);
                    Call(list, "QueryButton_eleClick");
                    // Dating the query yesterday finds no sheets and disables both paging buttons.
                    Assert.Empty(Rows(list));
                    Assert.False(up.Enabled || down.Enabled);
                });
            }
        }

        [Fact]
        public void TickedSheetsAreApprovedOnTheServerOnlyWithTheRightAndOnline()
        {
            using (Terminal t = Terminal.Start())
            {
                FromMenu("1001", "123", list =>
                {
                    Assert.True(F<Control>(list, "btnApprove").Visible);
                    // The sheet is approved on the server behind the list's back, so approving it
                    // from the list fails.
                    t.Server.Store.Execute("update DeliverySheet set ApproveFlag='1' where SheetId='PS0030001'");
                    Tick(list, 0);
                    Tick(list, 1);
                    // The queued answers go to the dialogs in order: Yes to the confirmation, OK
                    // to the failure and OK to the completion notice. The returned list collects
                    // their texts.
                    var texts = Terminal.AnswerDialogs(DialogResult.Yes, DialogResult.OK, DialogResult.OK);
                    Call(list, "btnApprove_eleClick");
                    Assert.Equal(new[] { "是否确认审核已选择的单据？", "配送单[PS0030001]审核失败: delivery sheet PS0030001 is already approved", "审核操作完成" }, texts);
                    // The other ticked sheet was approved on the server.
                    Assert.Equal("1", t.Server.Store.Scalar("select ApproveFlag from DeliverySheet where SheetId='PS0020001'"));
                    // After approval, the list under its current filter shows no sheets.
                    Assert.Empty(Rows(list));
                    F<ComboBox>(list, "cbApproveFlag").SelectedIndex = 1;
                    Call(list, "QueryButton_eleClick");
                    // Index 1 of the approval filter lists the approved sheets.
                    Assert.Equal(new[] { "PS0020001 002 已审核", "PS0030001 003 已审核" }, Rows(list));

                    // Offline the query is refused and the last results stay.
                    FrmPickMenuNew.isInternet = false;
                    texts = Terminal.AnswerDialogs(DialogResult.OK);
                    Call(list, "QueryButton_eleClick");
                    Assert.Equal(new[] { "断网,无法查询配送单" }, texts);
                    // The refused query leaves the two rows shown before.
                    Assert.Equal(2, Rows(list).Count);
                });
                FromMenu("1002", "456", list =>
                {
                    // Operator 1002 has no approve button but can print.
                    Assert.False(F<Control>(list, "btnApprove").Visible);
                    Assert.True(F<Control>(list, "btnPrint").Visible);
                });
            }
        }

        [Fact]
        public void TickedSheetsPrintOnTheSheetPrinterOnceItIsSet()
        {
            string dir = Path.Combine(Path.GetTempPath(), "delivery-print-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // PRINTER_PORT_DIR makes port output land as files in this folder, so COM7 becomes a
            // file read back at the end.
            Environment.SetEnvironmentVariable("PRINTER_PORT_DIR", dir);
            try
            {
                using (Terminal.Start())
                    FromMenu("1002", "456", list =>
                    {
                        Tick(list, 0);
                        Tick(list, 1);
                        // Four answers for the two refusals, the confirmation and the completion
                        // notice of the three presses below.
                        var texts = Terminal.AnswerDialogs(DialogResult.OK, DialogResult.OK, DialogResult.Yes, DialogResult.OK);
                        // With no printer settings, the first press asks for a driver printer to
                        // be chosen.
                        Call(list, "btnPrint_eleClick");
                        BufferList.UpdateSessting("Sheet_Print_Type", "1", true, "", "", "");
                        BufferList.UpdateSessting("Sheet_CmdPrint_Type", "1", true, "", "", "");
                        BufferList.UpdateSessting("Sheet_CmdPrint_Port", "COM7", true, "", "", "");
                        Call(list, "btnPrint_eleClick");
                        // With the port set but no print format, the second press asks for the
                        // format and writes nothing.
                        Assert.False(File.Exists(Path.Combine(dir, "COM7")));
                        BufferList.UpdateSessting("PrintType", "1", true, "", "", "");
                        // With PrintType set, the third press asks for confirmation and prints
                        // both ticked sheets.
                        Call(list, "btnPrint_eleClick");
                        Assert.Equal(new[] { "请先选择驱动打印机", "请先设置打印格式", "是否确认打印已选择的单据？", "打印操作完成" }, texts);
                        // The port file is read as UTF-8 and must hold both branches' headers and
                        // a goods line.
                        string printed = File.ReadAllText(Path.Combine(dir, "COM7"), Encoding.UTF8);
                        Assert.Contains("收货机构：[002]东湖店", printed);
                        Assert.Contains("收货机构：[003]西城店", printed);
                        Assert.Contains("鲜鸡蛋30枚", printed);
                    });
            }
            finally
            {
                // The temp folder is removed even when the test fails.
                Directory.Delete(dir, true);
            }
        }
    }
}
