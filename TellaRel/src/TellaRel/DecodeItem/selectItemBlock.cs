/*
 * A modal dialog that shows each candidate item as a large button in a scrolling flow panel, with
 * name, barcode and price on three lines. Clicking a button records that item's Id and BarCode and
 * closes with OK. Cancel closes with Cancel and leaves both properties null.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;

namespace TellaRel.DecodeItem
{
    /// <summary>
    /// 同一编码或条码对应多个商品时，按块（大按钮）选择其一。确定后 ItemId、ItemBarcode 为所选商品的编码和条码
    /// </summary>
    public class selectItemBlock : Form
    {
        public string ItemId { get; private set; }
        public string ItemBarcode { get; private set; }

        /// <summary>
        /// title、prompt 为空时用默认的标题和提示
        /// </summary>
        public selectItemBlock(string title, string prompt, List<Item> items)
        {
            // Only null falls back to the default; an empty string gives an empty title, and the
            // same holds for prompt below.
            Text = title ?? "选择商品";
            Font = new Font("微软雅黑", 12F);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(800, 550);
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            Controls.Add(new Label { Text = prompt ?? "以下商品的编码或条码相同，请选择", Location = new Point(20, 16), Size = new Size(760, 32) });
            FlowLayoutPanel blocks = new FlowLayoutPanel { Location = new Point(20, 56), Size = new Size(760, 420), AutoScroll = true };
            foreach (Item item in items)
            {
                // The price is formatted with two decimals, and the button's Tag holds the item
                // that the click handler passes to Choose.
                Button block = new Button { Text = string.Format("{0}\n{1}\n{2:0.00}", item.ItemName, item.BarCode, item.RetailPrice), Size = new Size(240, 96), Tag = item };
                block.Click += (s, e) => Choose((Item)((Control)s).Tag);
                blocks.Controls.Add(block);
            }
            Button cancel = new Button { Text = "取 消", Location = new Point(640, 488), Size = new Size(140, 46), DialogResult = DialogResult.Cancel };
            Controls.Add(blocks);
            Controls.Add(cancel);
            CancelButton = cancel;
        }

        private void Choose(Item item)
        {
            ItemId = item.Id;
            ItemBarcode = item.BarCode;
            DialogResult = DialogResult.OK;
        }
    }
}
