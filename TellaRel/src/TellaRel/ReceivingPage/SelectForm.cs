using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.Setting;
using TellaRel.UserControls.Btn;

namespace TellaRel.ReceivingPage
{
    /// <summary>
    /// 选择一项（商品类别、采购员、供应商）：点一项选中它，确定后 ResultModel 为选中的项；
    /// 没有选中时确定同取消
    /// </summary>
    public class SelectForm : PickBaseForm
    {
        private readonly FlowLayoutPanel listPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, Padding = new Padding(10) };

        public SelectModel ResultModel { get; private set; }

        public SelectForm(List<SelectModel> list, string title)
        {
            ClientSize = new Size(850, 620);
            Title = title;
            foreach (SelectModel model in list ?? new List<SelectModel>())
            {
                model.IsSelect = false;
                BaseTextBtn tile = new BaseTextBtn(model) { Size = new Size(190, 70) };
                tile.ClickEnent += Tile_ClickEnent;
                listPanel.Controls.Add(tile);
            }
            MainPanel.Controls.Add(listPanel);
        }

        private void Tile_ClickEnent(object sender, SelectModel model)
        {
            if (ResultModel != null)
            {
                ResultModel.IsSelect = false;
            }
            model.IsSelect = true;
            ResultModel = model;
            listPanel.Invalidate(true);
        }

        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            if (ResultModel == null)
            {
                CancelBtn_Click(sender, e);
            }
            else
            {
                base.OKBtn_Click(sender, e);
            }
        }
    }
}
