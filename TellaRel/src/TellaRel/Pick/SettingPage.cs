/*
 * Base form for setting pages. It maps each setting id to an input control placed on a two-column
 * grid. Subclasses register fields in their constructors and may override SaveAlone. OnLoad fills
 * every control from the local setting store, Value reads a control back as a string, and WriteAll
 * writes all registered fields back. The bottom Save/Close bar shows only when the page runs as a
 * top-level window, and every close of the form raises CloseFather.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Controls.CustomControls;
using TellaRel.App_Code;

namespace TellaRel.Pick
{
    /// <summary>
    /// 设置页（硬件设置、打印设置）的底板：每个选项对应一条系统设置（Id → 控件），打开时显示本地设置的值，
    /// Save 写回本地库。系统设置（SettingMenu）把页面嵌在右侧；FrmPickSetting 单独打开时底部有“保存”“关闭”。
    /// 页面自己关闭（Esc、关闭）时通知父窗体
    /// </summary>
    public class SettingPage : Form
    {
        /// <summary>
        /// Keyed by setting id; registering the same id twice keeps the later control, though both
        /// stay on the form.
        /// </summary>
        private readonly Dictionary<string, Control> fields = new Dictionary<string, Control>();
        private readonly Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 64 };

        public event PickSetting.SettingMenu.ChildClose CloseFather;

        public SettingPage()
        {
            Font = new Font("微软雅黑", 15F);
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.FromArgb(0xf6, 0xf6, 0xf6);
            ClientSize = new Size(960, 620);
            KMButton save = new KMButton { Text = "保存", CornerRadius = 5, Size = new Size(120, 46), Location = new Point(660, 9) };
            KMButton close = new KMButton { Text = "关闭", CornerRadius = 5, Size = new Size(120, 46), Location = new Point(800, 9) };
            // A failed SaveAlone returns early and leaves the page open; success sets DialogResult
            // to OK and closes.
            save.Click += (s, e) =>
            {
                if (!SaveAlone())
                {
                    return;
                }
                MessageHelper.ShowInfo("保存成功");
                DialogResult = DialogResult.OK;
                Close();
            };
            close.Click += (s, e) => Close();
            bottom.Controls.Add(save);
            bottom.Controls.Add(close);
            Controls.Add(bottom);
            // Raised on every close, whether from Save, the Close button or Esc.
            FormClosed += (s, e) => CloseFather?.Invoke();
        }

        /// <summary>
        /// 单独打开时的保存；失败时已提示原因
        /// </summary>
        protected virtual bool SaveAlone()
        {
            return true;
        }

        /// <summary>
        /// 第 column 栏第 row 行：标题和控件
        /// </summary>
        protected T Field<T>(string id, int column, int row, string caption, T control) where T : Control
        {
            // Columns are 470 pixels apart and rows 56. For example, column 1, row 2 puts the
            // caption at (480, 132) and the 270-wide control 165 pixels to its right, at (645,
            // 132).
            Point at = new Point(10 + column * 470, 20 + row * 56);
            control.Location = new Point(at.X + 165, at.Y);
            control.Width = 270;
            Controls.Add(control);
            Controls.Add(new Label { Text = caption, Location = at, Size = new Size(160, 34), TextAlign = ContentAlignment.MiddleRight });
            fields[id] = control;
            return control;
        }

        /// <summary>
        /// 第 column 栏第 row 行的小标题
        /// </summary>
        protected void Header(int column, int row, string text)
        {
            Controls.Add(new Label { Text = text, Location = new Point(20 + column * 470, 20 + row * 56), Size = new Size(420, 40), Font = new Font(Font, FontStyle.Bold), TextAlign = ContentAlignment.BottomLeft });
        }

        /// <summary>
        /// 下拉选择，按 值、显示文字 成对给出，第一项是设置为空时的选择
        /// </summary>
        protected static ComboBox Choice(params string[] valuesAndTexts)
        {
            List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
            // Walks the arguments in pairs, and a trailing value without a text is dropped;
            // Choice("0","驱动打印","1","指令打印") yields two entries.
            for (int i = 0; i + 1 < valuesAndTexts.Length; i += 2)
            {
                list.Add(new KeyValuePair<string, string>(valuesAndTexts[i], valuesAndTexts[i + 1]));
            }
            // The list is kept in Tag and bound only in OnLoad, after any stored value missing
            // from it has been appended.
            return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Tag = list, ValueMember = "Key", DisplayMember = "Value" };
        }

        /// <summary>
        /// 可输入的下拉（端口）
        /// </summary>
        protected static ComboBox Editable(params string[] items)
        {
            ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            box.Items.AddRange(items);
            return box;
        }

        /// <summary>
        /// 选项当前的值：勾选为 "1"/"0"
        /// </summary>
        protected string Value(string id)
        {
            Control control = fields[id];
            CheckBox check = control as CheckBox;
            if (check != null)
            {
                return check.Checked ? "1" : "0";
            }
            ComboBox box = control as ComboBox;
            // Only fixed lists (DropDownList, built by Choice) return the bound key; editable
            // combos and NumericUpDown fall through to their trimmed Text.
            if (box != null && box.DropDownStyle == ComboBoxStyle.DropDownList)
            {
                return Convert.ToString(box.SelectedValue);
            }
            return control.Text.Trim();
        }

        /// <summary>
        /// 写回本地设置
        /// </summary>
        protected void WriteAll()
        {
            foreach (string id in fields.Keys)
            {
                // Every registered field is written, including those the user did not touch.
                BufferList.UpdateSessting(id, Value(id), true, "", "", "");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // When embedded in another window the page is not top-level, so its own Save/Close bar
            // is hidden.
            bottom.Visible = TopLevel;
            foreach (KeyValuePair<string, Control> field in fields)
            {
                // A null setting value is read as an empty string.
                string value = BufferList.GetSysSettingById(field.Key).Value ?? "";
                CheckBox check = field.Value as CheckBox;
                ComboBox box = field.Value as ComboBox;
                NumericUpDown number = field.Value as NumericUpDown;
                if (check != null)
                {
                    check.Checked = value == "1";
                }
                else if (box != null && box.Tag is List<KeyValuePair<string, string>>)
                {
                    // 本机已有而列表里没有的值（如已删除的打印机）照样列出，不被悄悄换掉
                    List<KeyValuePair<string, string>> list = (List<KeyValuePair<string, string>>)box.Tag;
                    if (value != "" && !list.Any(x => x.Key == value))
                    {
                        list.Add(new KeyValuePair<string, string>(value, value));
                    }
                    box.DataSource = list;
                    // An empty setting selects the first pair, e.g. "4" (不打印) for PrintType.
                    box.SelectedValue = value == "" ? list[0].Key : value;
                }
                else if (number != null)
                {
                    // A stored value outside the range is clamped, so 25 becomes 20 for the font
                    // sizes; the control's current value is passed as VarToInt's second argument.
                    number.Value = Math.Min(number.Maximum, Math.Max(number.Minimum, Quanerel.Core.BaseUtil.VarToInt(value, (int)number.Value)));
                }
                else
                {
                    // Reached by editable combos: an empty setting shows the first item, e.g.
                    // "LPT1" for a port.
                    field.Value.Text = value == "" && box != null && box.Items.Count > 0 ? box.Items[0].ToString() : value;
                }
            }
            base.OnLoad(e);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Escape closes the page, which raises CloseFather, and the key is consumed.
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
