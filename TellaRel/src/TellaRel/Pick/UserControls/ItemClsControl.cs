using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.UserControls.Btn;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 商品类别方块（每页 14 个，另两格翻页）；点选一个类别，再点一次取消；SaveData 写入 BufferList.SelectCls
    /// </summary>
    public class ItemClsControl : UserControl
    {
        private const int showItem = 14;
        private readonly List<ItemCls> DatalList;
        private readonly TableLayoutPanel ItemBlockPanel = new TableLayoutPanel { ColumnCount = 4, RowCount = 4, Location = new Point(10, 8), Size = new Size(600, 320) };
        private int startIndex;

        /// <summary>
        /// 当前选中的类别；Id 为空表示不按类别过滤
        /// </summary>
        public ItemCls SelectItem { get; private set; }

        public ItemClsControl(List<ItemCls> list)
        {
            DatalList = list ?? new List<ItemCls>();
            SelectItem = BufferList.SelectCls ?? new ItemCls();
            for (int i = 0; i < 4; i++)
            {
                ItemBlockPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
                ItemBlockPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 80F));
            }
            BackColor = Color.White;
            Size = new Size(610, 330);
            Controls.Add(ItemBlockPanel);
            Load += (s, e) => SetItemList();
        }

        private void SetItemList()
        {
            ItemBlockPanel.Controls.Clear();
            int end = Math.Min(startIndex + showItem, DatalList.Count);
            for (int i = startIndex; i < end; i++)
            {
                ItemCls cls = DatalList[i];
                BaseTextBtn btn = new BaseTextBtn(new SelectModel { Id = cls.Id, Name = cls.ItemClsName, IsSelect = cls.Id == SelectItem.Id }) { Dock = DockStyle.Fill, Tag = cls };
                btn.ClickEnent += (s, model) =>
                {
                    SelectItem = model.IsSelect ? new ItemCls() : (ItemCls)((Control)s).Tag;
                    foreach (BaseTextBtn b in ItemBlockPanel.Controls.OfType<BaseTextBtn>().Where(b => b.Tag is ItemCls))
                    {
                        b.SelModel.IsSelect = ((ItemCls)b.Tag).Id == SelectItem.Id;
                        b.Invalidate();
                    }
                };
                ItemBlockPanel.Controls.Add(btn, (i - startIndex) % 4, (i - startIndex) / 4);
            }
            if (DatalList.Count > showItem)
            {
                AddPageButton("上一页", 2, () => startIndex > 0, -showItem);
                AddPageButton("下一页", 3, () => end < DatalList.Count, showItem);
            }
        }

        private void AddPageButton(string text, int col, Func<bool> can, int step)
        {
            BaseTextBtn btn = new BaseTextBtn(new SelectModel { Name = text }) { Dock = DockStyle.Fill };
            btn.ClickEnent += (s, m) =>
            {
                if (!can())
                {
                    return;
                }
                startIndex += step;
                SetItemList();
            };
            ItemBlockPanel.Controls.Add(btn, col, 3);
        }

        public void SaveData()
        {
            BufferList.SelectCls = SelectItem;
        }
    }
}
