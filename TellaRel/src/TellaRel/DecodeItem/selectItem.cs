/*
 * A modal list dialog for choosing one item among several candidates. The constructor shows the
 * supplied items and preselects the first row. Search replaces the rows with a fresh lookup using
 * the option properties, which the caller sets before showing the dialog. Confirming through the
 * button, a double-click or Choose stores the selected row's Item in item and closes with OK.
 * Cancel closes without setting item, which then stays null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_BLL;
using PelmeRa_Model;

namespace TellaRel.DecodeItem
{
    /// <summary>
    /// 多个商品符合输入时选择其一；可改输入按同样的规则再查。确定后 item 为所选商品
    /// </summary>
    public class selectItem : Form
    {
        public string InputStr { get; set; }
        public bool IsShowGrade { get; set; }
        public bool IsSearch { get; set; }
        public string MnemonicCodeFlag { get; set; }
        public bool VagueSearchBarcodeUnit { get; set; }
        public bool IsSearchBarcodeUnit { get; set; }
        /// <summary>
        /// 所选商品
        /// </summary>
        public Item item;

        private readonly TextBox txtInput = new TextBox { Location = new Point(20, 20), Size = new Size(560, 34) };
        private readonly ListView listItems = new ListView { Location = new Point(20, 70), Size = new Size(760, 400), View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };

        public selectItem(List<Item> items)
        {
            Text = "选择商品";
            Font = new Font("微软雅黑", 12F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 550);
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            listItems.Columns.Add("编码", 110);
            listItems.Columns.Add("条码", 170);
            listItems.Columns.Add("名称", 250);
            listItems.Columns.Add("单位", 80);
            listItems.Columns.Add("售价", 120, HorizontalAlignment.Right);
            // Double-click goes through the same selection check as the OK button.
            listItems.DoubleClick += (s, e) => Ok_Click(s, e);
            Button search = new Button { Text = "查 询", Location = new Point(600, 16), Size = new Size(180, 42) };
            Button ok = new Button { Text = "确 定", Location = new Point(490, 488), Size = new Size(140, 46) };
            Button cancel = new Button { Text = "取 消", Location = new Point(640, 488), Size = new Size(140, 46), DialogResult = DialogResult.Cancel };
            search.Click += (s, e) => Search(txtInput.Text.Trim());
            ok.Click += Ok_Click;
            Controls.AddRange(new Control[] { txtInput, search, listItems, ok, cancel });
            CancelButton = cancel;
            Fill(items);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set in OnLoad, not the constructor, because the caller assigns InputStr after
            // constructing the form.
            txtInput.Text = InputStr;
        }

        /// <summary>
        /// 按输入再查：编码、条码、名称、助记码模糊查找，允许时也查多条码
        /// </summary>
        internal void Search(string input)
        {
            ItemBLL itemBLL = new ItemBLL();
            // The barcode-unit lookup runs only when both flags are true; otherwise the result
            // starts empty and only the id lookup below adds rows.
            List<Item> items = IsSearchBarcodeUnit && VagueSearchBarcodeUnit
                ? itemBLL.SelectItemListBarcodeUnit(input, User.posBranchId, MnemonicCodeFlag, IsShowGrade) : new List<Item>();
            List<string> ids = itemBLL.SelectItemList(input, MnemonicCodeFlag, IsShowGrade, true).ToList();
            if (ids.Count > 0)
            {
                // The ids are quoted and comma-joined, so ids A1 and B2 become "'A1','B2'", passed
                // as the sixth argument of SelectItem.
                items.AddRange(itemBLL.SelectItem(User.posBranchId, "", "", true, "", string.Join(",", ids.Select(id => "'" + id + "'")), false, false));
            }
            Fill(items);
        }

        private void Fill(List<Item> items)
        {
            // Clearing first makes Fill replace the rows rather than append to them.
            listItems.Items.Clear();
            foreach (Item i in items)
            {
                // The row's Tag holds the Item, which Ok_Click and Items read back; the price is
                // shown with two decimals.
                listItems.Items.Add(new ListViewItem(new[] { i.Id, i.BarCode, i.ItemName, i.UnitName, i.RetailPrice.ToString("0.00") }) { Tag = i });
            }
            if (listItems.Items.Count > 0)
            {
                // Preselecting the first row lets 确定 take it without a click. An empty list leaves
                // nothing selected.
                listItems.Items[0].Selected = true;
            }
        }

        /// <summary>
        /// 列表中的商品
        /// </summary>
        internal List<Item> Items
        {
            // Returns the items in display order, rebuilt from the row tags.
            get { return listItems.Items.Cast<ListViewItem>().Select(r => (Item)r.Tag).ToList(); }
        }

        /// <summary>
        /// 选中第 index 行并确定
        /// </summary>
        internal void Choose(int index)
        {
            // An index outside the list throws ArgumentOutOfRangeException. Because MultiSelect is
            // false, this replaces any earlier selection.
            listItems.Items[index].Selected = true;
            Ok_Click(this, EventArgs.Empty);
        }

        private void Ok_Click(object sender, EventArgs e)
        {
            // With no selection, the user is prompted and the dialog stays open.
            if (listItems.SelectedItems.Count == 0)
            {
                MessageHelper.ShowInfo("请选择商品");
                return;
            }
            item = (Item)listItems.SelectedItems[0].Tag;
            DialogResult = DialogResult.OK;
        }
    }
}
