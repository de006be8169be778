using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using PelmeRa_Controls.CustomControls;
using TellaRel.App_Code;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 多次分拣：一个门店的货分几次称。每次取秤上的净重（或输入）记为一份并发出 ClickEvent(重量, 第几份)；
    /// 确定时各份之和为该门店的拣货数量。未确定的各份记在 BufferList.MultiplePickingFile，再打开时接着称
    /// </summary>
    public class MultiplePicking : Form
    {
        public event Action<double, int> ClickEvent;

        private readonly StoreEntity store;
        private readonly PickMainControl main;
        private readonly List<double> parts;
        private readonly ListBox partList = new ListBox { Dock = DockStyle.Fill, Font = new Font("微软雅黑", 16F), IntegralHeight = false };
        private readonly Label sumLabel = new Label { Dock = DockStyle.Bottom, Height = 44, Font = new Font("微软雅黑", 16F), TextAlign = ContentAlignment.MiddleLeft };

        public MultiplePicking(string title, StoreEntity store, PickMainControl main)
        {
            this.store = store;
            this.main = main;
            parts = LoadParts();
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(640, 480);
            Font = new Font("微软雅黑", 12F);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 180, FlowDirection = FlowDirection.TopDown, Padding = new Padding(10) };
            buttons.Controls.Add(NewButton("称重", (s, e) => AddPart(main.Weight)));
            buttons.Controls.Add(NewButton("输入", (s, e) => InputPart()));
            buttons.Controls.Add(NewButton("删除", (s, e) => RemoveLastPart()));
            buttons.Controls.Add(NewButton("确定", (s, e) => Confirm()));
            buttons.Controls.Add(NewButton("取消", (s, e) => { DialogResult = DialogResult.Cancel; Close(); }));
            Controls.Add(partList);
            Controls.Add(sumLabel);
            Controls.Add(new Label { Text = title, Dock = DockStyle.Top, Height = 48, BackColor = Color.FromArgb(97, 116, 140), ForeColor = Color.White, Font = new Font("微软雅黑", 16F), TextAlign = ContentAlignment.MiddleLeft });
            Controls.Add(buttons);
            ShowParts();
        }

        private static Button NewButton(string text, EventHandler click)
        {
            RadiusButton btn = new RadiusButton { Text = text, Size = new Size(150, 64), Radius = 10, FlatStyle = FlatStyle.Flat, BtnBackColor = Color.FromArgb(41, 46, 58), BtnForeColor = Color.White, BtnBorderColor = Color.FromArgb(62, 173, 250), Margin = new Padding(4, 6, 4, 6) };
            btn.Click += click;
            return btn;
        }

        /// <summary>
        /// 记一份；秤上没有货（重量不大于 0）时不记
        /// </summary>
        internal void AddPart(double weight)
        {
            if (weight <= 0)
            {
                MessageHelper.ShowWarning("请放入商品");
                return;
            }
            parts.Add(Math.Round(weight, 3));
            SaveParts();
            ShowParts();
            if (ClickEvent != null)
            {
                ClickEvent(parts[parts.Count - 1], parts.Count);
            }
        }

        private void InputPart()
        {
            FuctionForm.InputNumber frm = new FuctionForm.InputNumber("W");
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AddPart(Quanerel.Core.BaseUtil.VarToFloat(frm.InputValue));
            }
        }

        internal void RemoveLastPart()
        {
            if (parts.Count == 0)
            {
                return;
            }
            parts.RemoveAt(parts.Count - 1);
            SaveParts();
            ShowParts();
        }

        /// <summary>
        /// 各份之和记为门店的拣货数量，差异为配送数量减拣货数量
        /// </summary>
        internal void Confirm()
        {
            if (parts.Count == 0)
            {
                MessageHelper.ShowWarning("请先称重");
                return;
            }
            store.PickQty = Math.Round(parts.Sum(), 3);
            store.DiffQty = store.PsQty - store.PickQty;
            parts.Clear();
            SaveParts();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void ShowParts()
        {
            partList.Items.Clear();
            for (int i = 0; i < parts.Count; i++)
            {
                partList.Items.Add(string.Format("第{0}份  {1:f3}kg", i + 1, parts[i]));
            }
            sumLabel.Text = string.Format("  共{0}份  合计 {1:f3}kg  配送 {2:0.###}", parts.Count, parts.Sum(), store.PsQty);
        }

        private XElement ReadFile()
        {
            string file = BufferList.MultiplePickingFile;
            return !string.IsNullOrEmpty(file) && File.Exists(file) ? XElement.Load(file) : new XElement("root");
        }

        private XElement StoreNode(XElement root)
        {
            return root.Elements("store").FirstOrDefault(x => (string)x.Attribute("FlowId") == store.FlowId.ToString(CultureInfo.InvariantCulture));
        }

        private List<double> LoadParts()
        {
            XElement node = StoreNode(ReadFile());
            return node == null ? new List<double>() : node.Elements("part").Select(p => double.Parse(p.Value, CultureInfo.InvariantCulture)).ToList();
        }

        private void SaveParts()
        {
            if (string.IsNullOrEmpty(BufferList.MultiplePickingFile))
            {
                return;
            }
            XElement root = ReadFile();
            XElement node = StoreNode(root);
            if (node != null)
            {
                node.Remove();
            }
            if (parts.Count > 0)
            {
                root.Add(new XElement("store", new XAttribute("FlowId", store.FlowId.ToString(CultureInfo.InvariantCulture)),
                    parts.Select(p => new XElement("part", p.ToString(CultureInfo.InvariantCulture)))));
            }
            root.Save(BufferList.MultiplePickingFile);
        }
    }
}
