using System;
using System.Drawing;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.ReceivingPage.UserControls;
using TellaRel.Setting;

namespace TellaRel.ReceivingPage
{
    /// <summary>
    /// 收货信息：采购员、供应商、采购金额和数量（ReceivingInfoControl）。
    /// 确定只在 OnValidate 通过后返回 OK，它把金额和数量写进收货明细
    /// </summary>
    public class ReceivingInfo : PickBaseForm
    {
        private readonly ReceivingInfoControl infoControl;

        public ReceivingInfo(FreshNeedReceiveItem item)
        {
            infoControl = new ReceivingInfoControl(item);
            ClientSize = new Size(infoControl.Width + 2, infoControl.Height + 122);
            Title = "收货信息  " + item.ItemName;
            infoControl.Dock = DockStyle.Fill;
            MainPanel.Controls.Add(infoControl);
        }

        protected override void OKBtn_Click(object sender, EventArgs e)
        {
            if (infoControl.OnValidate())
            {
                base.OKBtn_Click(sender, e);
            }
        }
    }
}
