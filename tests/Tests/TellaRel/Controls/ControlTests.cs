/*
 * Puts TitleInfoControl and UFullBoardNum on one shown form and clicks the keyboard's keys. The
 * checks cover that the typed text reaches InputChangeEvent, that the search box keeps the focus,
 * and that the clear key empties it and raises eleClearClick once.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using TellaRel.ReceivingPage.UserControls;
using Xunit;

namespace Tests.TellaRel.Controls
{
    /// <summary>
    /// The receiving screen's header (item search box and date) with the on-screen keyboard, as ReceivingForm puts them together.
    /// </summary>
    public class ControlTests
    {
        private static void Click(Control control)
        {
            // Calls the protected OnClick by reflection, which raises Click without mouse input or
            // a focus change.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void TheKeyboardTypesIntoTheFocusedSearchBoxWithoutTakingTheFocus()
        {
            using (Form form = new Form())
            {
                TitleInfoControl title = new TitleInfoControl();
                UFullBoardNum board = new UFullBoardNum();
                form.Controls.Add(title);
                form.Controls.Add(board);
                string searched = null;
                int cleared = 0;
                title.InputChangeEvent += text => searched = text;
                board.eleClearClick += (s, e) => cleared++;
                form.Show();
                title.InputFocus();
                // DoEvents lets the pending focus messages run before any key is clicked.
                Application.DoEvents();

                foreach (string key in new[] { "1", "A", "退格", "7" })
                {
                    Click(board.Controls["key" + key]);
                }
                // 1 and A are typed, the backspace key removes A, and 7 is added, which gives
                // "17".
                Assert.Equal("17", searched);
                Assert.True(title.ContainsFocus);
                // Neither the keyboard nor any key can take the focus, so clicking a key does not
                // steal it from the search box.
                Assert.False(board.CanSelect || board.Controls.Cast<Control>().Any(key => key.CanSelect));

                Click(board.Controls["key清空"]);
                Assert.Equal("", searched);
                Assert.Equal(1, cleared);
            }
        }
    }
}
