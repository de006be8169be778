using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CalculateWeightScale;
using TellaRel;
using TellaRel.App_Code;
using TellaRel.Pick;
using TellaRel.Pick.PickSetting;
using TellaRel.Setting;
using VELTELIX.print;
using Xunit;

namespace Tests.TellaRel.Settings
{
    /// <summary>
    /// 系统设置 (SettingMenu) and its pages as the menu opens them; ConfigUtil.ReStartApp, which ends
    /// the process, is never reached: a change of the terminal's ids is saved through the page alone.
    /// </summary>
    [Collection("HeadOfficeClients")]
    public class SettingsTests
    {
        /// <summary>
        /// Must run after Terminal.Start, because the endpoint address needs the server's
        /// BaseAddress, which only exists once the server is up. The config file is rewritten on
        /// every start, so no test sees another's endpoint.
        /// </summary>
        static Terminal Start()
        {
            Terminal t = Terminal.Start();
            ConfigUtil.ConfigFile = Path.Combine(Path.GetTempPath(), "settings-tests.config");
            File.WriteAllText(ConfigUtil.ConfigFile, "<configuration><system.serviceModel><client><endpoint name=\"IShopWCFService\" address=\""
                + t.Server.BaseAddress + "/WCF/Shop/ShopWcfService.svc\" /></client></system.serviceModel></configuration>");
            User.posId = "A1"; // "01" of the fixture is no valid POS number here
            return t;
        }

        /// <summary>
        /// Walks up the base types because GetField with NonPublic|Instance does not return private
        /// fields declared on a base class. A missing name throws MissingFieldException, so a
        /// renamed field fails the test instead of yielding null.
        /// </summary>
        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
                if (f != null)
                {
                    return f.GetValue(o);
                }
            }
            throw new MissingFieldException(name);
        }

        /// <summary>
        /// Looks only at the runtime type. An exception thrown by the invoked method comes back
        /// wrapped in a TargetInvocationException.
        /// </summary>
        static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>
        /// DoEvents drains pending window messages after Show, so the page fields the tests read
        /// are in place.
        /// </summary>
        static SettingMenu OpenMenu()
        {
            SettingMenu menu = new SettingMenu();
            menu.Show();
            Application.DoEvents();
            return menu;
        }

        /// <summary>Opens page n (0 basic, 1 scale, 2 print) as its menu button does.</summary>
        static T Page<T>(SettingMenu menu, int n, string field) where T : Form
        {
            // Invokes the click handler with the button as sender, the same arguments a real click
            // gives. DoEvents lets the page settle before its field is read.
            Call(menu, "eleClick", Get(menu, "baseMenuButton" + n), EventArgs.Empty);
            Application.DoEvents();
            return (T)Get(menu, field);
        }

        /// <summary>
        /// Uses the page's private map from setting id to input control. A checkbox is checked only
        /// by "1"; any other value clears it.
        /// </summary>
        static void Set(Form page, string id, string value)
        {
            Control c = ((Dictionary<string, Control>)Get(page, "fields"))[id];
            ComboBox box = c as ComboBox;
            if (c is CheckBox)
            {
                ((CheckBox)c).Checked = value == "1";
            }
            else if (box != null && box.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                // A drop-down list takes the value through SelectedValue, so it must match an
                // item's value, e.g. "2" for Pos_Scale_OddEven. Editable combos and text boxes
                // take it as Text.
                box.SelectedValue = value;
            }
            else
            {
                c.Text = value;
            }
        }

        /// <summary>
        /// Reads the cached setting; a setting that was never saved reads as "".
        /// </summary>
        static string Setting(string id)
        {
            return BufferList.GetSysSettingById(id).Value;
        }

        /// <summary>
        /// Runs act, answering every message box it shows (their texts are returned); a settings
        /// page opened as a dialog goes to onPage.
        /// </summary>
        static List<string> Answering(Action act, DialogResult answer = DialogResult.OK, Action<Form> onPage = null)
        {
            List<string> texts = new List<string>();
            // A WinForms timer ticks on the UI thread, also inside the nested modal loops act
            // opens, so dialogs are answered while act is still blocked.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The last modal form in OpenForms is the one on top.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                    // Tag marks a settings page as handled, so onPage runs once even though the
                    // page stays open over many ticks.
                    if (top is SettingPage && top.Tag == null && onPage != null)
                    {
                        top.Tag = "seen";
                        onPage(top);
                    }
                    else if (top != null && !(top is SettingPage))
                    {
                        // Any other modal form counts as a message box: its first label's text is
                        // recorded, and setting DialogResult closes it.
                        texts.Add(top.Controls.OfType<Label>().First().Text);
                        top.DialogResult = answer;
                    }
                };
                timer.Start();
                // Disposing the timer when act returns stops all answering, so boxes shown later
                // stay open.
                act();
            }
            return texts;
        }

        static List<string> Ok(SettingMenu menu)
        {
            // Presses OK with a null sender, as the tests never look at it.
            return Answering(() => Call(menu, "OKBtn_Click", null, EventArgs.Empty));
        }

        /// <summary>
        /// The first round saves through OK with the POS number left at "A1". The second changes
        /// the number and saves through the page, which reports through the ref flag that a restart
        /// is needed.
        /// </summary>
        [Fact]
        public void BasicSettingsSaveTheColumnsAndRegisterANewPosNumber()
        {
            using (Terminal t = Start())
            {
                using (SettingMenu menu = OpenMenu())
                {
                    BaseSetting page = (BaseSetting)Get(menu, "fBaseSetting");
                    ((NumericUpDown)Get(page, "ShowItemColNumeric")).Value = 2;
                    ((CheckBox)Get(page, "AutoJumpCheck")).Checked = true;
                    ((CheckBox)Get(page, "IsShijinCheckBox")).Checked = true;
                    Assert.Equal(new[] { "保存成功" }, Ok(menu));
                    Assert.Equal(DialogResult.OK, menu.DialogResult);
                }
                // Checkboxes are stored as "1", the column count as "2", and the unchanged POS
                // number from Start as "A1".
                Assert.Equal(new[] { "2", "1", "1", "A1" }, new[] { Setting("ShowItemListCount"), Setting("Pick_AutoJump"), Setting("Pick_Shijin"), Setting("Retail_PosId") });

                using (SettingMenu menu = OpenMenu())
                {
                    BaseSetting page = (BaseSetting)Get(menu, "fBaseSetting");
                    ((TextBox)Get(page, "txtPosId")).Text = "B2";
                    string message = "";
                    bool restart = false;
                    Assert.True(page.SaveSetting(ref message, ref restart));
                    Assert.True(restart);
                    Assert.Equal("保存成功，由于您修改了POS 机号，需立即重启该软件。", message);
                }
                Assert.Equal("B2", Setting("Retail_PosId"));
                Assert.Equal("B2", User.posId);
                // The new number is also registered at the head office for branch 001.
                Assert.Equal("B2", t.Server.Store.Scalar("select PosId from PosRegister where BranchId='001'"));
            }
        }

        /// <summary>
        /// Refusals are checked in the order the page tests them: offline, number format, number
        /// already taken, then the column count for the screen width. Each refused save must leave
        /// the settings and the registration untouched.
        /// </summary>
        [Fact]
        public void BasicSettingsAreRefusedOfflineForABadOrTakenPosNumberAndForThreeColumnsOnThisScreen()
        {
            using (Terminal t = Start())
            using (SettingMenu menu = OpenMenu())
            {
                // Another machine's registration makes "C3" taken for branch 001.
                t.Server.Store.Execute("insert into PosRegister(BranchId, Mac, PosId, MachineName) values('001', 'another', 'C3', 'other')");
                BaseSetting page = (BaseSetting)Get(menu, "fBaseSetting");
                TextBox pos = (TextBox)Get(page, "txtPosId");
                Func<string> save = () =>
                {
                    string message = "";
                    bool restart = false;
                    Assert.False(page.SaveSetting(ref message, ref restart));
                    return message;
                };
                FrmPickMenuNew.isInternet = false;
                Assert.Equal("断网状态不能保存配置信息", save());
                FrmPickMenuNew.isInternet = true;
                pos.Text = "A0";
                Assert.Equal("POS编号只能为1-9数字或字母。", save());
                pos.Text = "C3";
                Assert.Equal("门店对应的POS编号已经存在,请重新设置。", save());
                Assert.Equal("", Setting("Retail_PosId"));
                pos.Text = "B2";
                ((NumericUpDown)Get(page, "ShowItemColNumeric")).Value = 3;
                // The three-column refusal depends on this screen width, so the precondition is
                // asserted first.
                Assert.True(BufferList.ScreenRange.Width < 1366);
                Assert.Equal("当前分辨率下不适合使用三列商品显示", save());
                Assert.Equal("", Setting("ShowItemListCount"));
                Assert.Equal("", Setting("Retail_PosId"));
                // No registration row is written for the valid "B2", because the save as a whole
                // was refused.
                Assert.Equal(0L, t.Server.Store.Scalar("select count(*) from PosRegister where PosId='B2'"));
            }
        }

        [Fact]
        public void TheScalePageSetsUpTheScaleAndAFailedScaleSaveIsNotReportedAsSaved()
        {
            using (Terminal t = Start())
            using (SettingMenu menu = OpenMenu())
            {
                // The print page is opened too, so OK also saves it. PrintType shows whether
                // anything was saved.
                FrmPickGetWeigetSetting scale = Page<FrmPickGetWeigetSetting>(menu, 1, "fWeigetSetting");
                Page<PrintSetting>(menu, 2, "fPrintSetting");
                Set(scale, "Retail_WeighScale_Type", "AcsAB");
                Set(scale, "Retail_weighScale_Port", "");
                // A scale type without a port is refused, the menu stays open, and the print page
                // is not saved either.
                Assert.Equal(new[] { "请选择电子秤端口" }, Ok(menu));
                Assert.NotEqual(DialogResult.OK, menu.DialogResult);
                Assert.Equal("", Setting("PrintType"));

                Set(scale, "Retail_weighScale_Port", "COM3");
                Set(scale, "Pos_Scale_BaudRate", "4800");
                Set(scale, "Pos_Scale_DataLength", "7");
                Set(scale, "Pos_Scale_StopLength", "3");
                Set(scale, "Pos_Scale_OddEven", "2");
                Assert.Equal(new[] { "保存成功" }, Ok(menu));
                Assert.Equal("AcsAB COM3 4800 7 3 2", string.Join(" ", new[] { "Retail_WeighScale_Type", "Retail_weighScale_Port",
                    "Pos_Scale_BaudRate", "Pos_Scale_DataLength", "Pos_Scale_StopLength", "Pos_Scale_OddEven" }.Select(Setting)));
                CalulateWeight driver = weightCalculateFactory.GetInstance("AcsAB");
                // Shows how the stored codes become port settings: stop length "3" gives
                // StopBits.Two and odd-even "2" gives Parity.Even.
                Assert.Equal("COM3 4800 7 Two Even", string.Join(" ", driver.PortName, driver.BaudRate, driver.DataBits, driver.StopBits, driver.MyParity));
                Assert.Equal("4", Setting("PrintType"));
            }
        }

        [Fact]
        public void ThePrintPageChoosesThePrintersThePrintCodeUses()
        {
            using (Terminal t = Start())
            using (SettingMenu menu = OpenMenu())
            {
                PrintSetting print = Page<PrintSetting>(menu, 2, "fPrintSetting");
                foreach (string[] pair in new[] { new[] { "PrintType", "1" }, new[] { "Retail_IsUsingCmdPrint", "1" }, new[] { "Retail_CmdPrint_Type", "1" },
                    new[] { "Retail_CmdPrint_Port", "LPT2" }, new[] { "Retail_CmdPrint_PrintWidth", "80" }, new[] { "Print_Cut", "1" }, new[] { "Sheet_Print_Type", "1" } })
                {
                    Set(print, pair[0], pair[1]);
                }
                // Command printing of sheets (Sheet_Print_Type "1") is refused until a sheet
                // printer type and port are set.
                Assert.Equal(new[] { "请设置单据的指令打印机和端口" }, Ok(menu));
                Set(print, "Sheet_CmdPrint_Type", "1");
                Set(print, "Sheet_CmdPrint_Port", "COM2");
                Assert.Equal(new[] { "保存成功" }, Ok(menu));

                // The sheet width "58" and font size "8" are never set here; they are the values
                // the page saves on its own.
                Assert.Equal("1 1 1 LPT2 80 1 1 1 COM2 58 8", string.Join(" ", new[] { "PrintType", "Retail_IsUsingCmdPrint", "Retail_CmdPrint_Type", "Retail_CmdPrint_Port",
                    "Retail_CmdPrint_PrintWidth", "Print_Cut", "Sheet_Print_Type", "Sheet_CmdPrint_Type", "Sheet_CmdPrint_Port", "Sheet_CmdPrint_PrintWidth", "Sheet_Print_FontSize" }.Select(Setting)));
                Assert.True(BufferList.isPosPrint);
                PosPrint label = FactoryPrint.GetPrintObj(), sheet = FactoryPrint.GetPrintObj("SheetPrint");
                Assert.IsType<ZhiLingPrint>(label);
                // An 80-wide command printer yields 48 characters per line.
                Assert.Equal(48, label.charWidth);
                Assert.True(sheet is ZhiLingPrint && sheet.IsSheetPrint);
            }
        }

        [Fact]
        public void TheKeyboardMovesBetweenPagesAndCancelOrNoToSwitchingServerKeepsEverything()
        {
            using (Terminal t = Start())
            using (SettingMenu menu = OpenMenu())
            {
                // 0x100 is WM_KEYDOWN.
                Message down = Message.Create(IntPtr.Zero, 0x100, IntPtr.Zero, IntPtr.Zero);
                // Ctrl+Down moves from the basic page to the scale page inside the content box.
                Call(menu, "ProcessCmdKey", down, Keys.Control | Keys.Down);
                Form scale = (Form)Get(menu, "fWeigetSetting");
                Assert.True(scale.Visible && scale.Parent == Get(menu, "ContenBox"));
                // Enter keeps the current page.
                Call(menu, "ProcessCmdKey", down, Keys.Enter);
                Assert.True(scale.Visible && scale.Parent == Get(menu, "ContenBox"));

                BaseSetting page = Page<BaseSetting>(menu, 0, "fBaseSetting");
                Assert.False(scale.Visible);
                ((NumericUpDown)Get(page, "ShowItemColNumeric")).Value = 2;
                // Answering No to the server switch prompt must leave the local data, the six
                // synced branches, in place.
                Assert.Equal(new[] { "切换服务本地基础数据将清除？" }, Answering(() => Call(page, "picTestConn_Click", null, EventArgs.Empty), DialogResult.No));
                Assert.Equal(6L, Terminal.Scalar("select count(*) from Branch"));
                // Cancel discards the unsaved column change.
                Call(menu, "CancelBtn_Click", null, EventArgs.Empty);
                Assert.Equal("", Setting("ShowItemListCount"));
            }
        }

        [Fact]
        public void TheOlderLauncherOpensThePagesAndWhatItOpensSaves()
        {
            using (Terminal t = Start())
            using (FrmPickSetting launcher = new FrmPickSetting())
            {
                launcher.Show();
                // The older launcher shows each page as its own modal dialog, so the page is
                // filled in through onPage.
                List<string> texts = Answering(() => ((Button)Get(launcher, "btnWeiget")).PerformClick(), DialogResult.OK, page =>
                {
                    Set(page, "Retail_WeighScale_Type", "Viva4111Scale");
                    // The click on the bottom panel's first button is posted with BeginInvoke, so
                    // it runs after the timer tick returns, inside the page's modal loop.
                    page.BeginInvoke((Action)((Button)((Panel)Get(page, "bottom")).Controls[0]).PerformClick);
                });
                Assert.Equal(new[] { "保存成功" }, texts);
                Assert.Equal("Viva4111Scale", Setting("Retail_WeighScale_Type"));
                // The port was never set, so it is saved as "COM1", the value the scale page
                // supplies.
                Assert.Equal("COM1", Setting("Retail_weighScale_Port"));
            }
        }
    }
}
