using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PelmeRa_Model;
using TellaRel.App_Code;
using TellaRel.UserControls.Btn;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 拣货类型：标品、生鲜、生鲜+标品；SaveData 写入 BufferList.SelectPickType
    /// </summary>
    public class SelectPickTypeChildControl : UserControl
    {
        private PickType selectType = BufferList.SelectPickType;

        public SelectPickTypeChildControl()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(20) };
            foreach (var type in new[] { new { Type = PickType.Standard, Name = "标品" }, new { Type = PickType.Fresh, Name = "生鲜" }, new { Type = PickType.Mix, Name = "生鲜+标品" } })
            {
                BaseTextBtn btn = new BaseTextBtn(new SelectModel { Id = type.Type.ToString(), Name = type.Name, IsSelect = type.Type == selectType }) { Size = new Size(170, 90), Tag = type.Type };
                btn.ClickEnent += (s, model) =>
                {
                    selectType = (PickType)((Control)s).Tag;
                    foreach (BaseTextBtn b in panel.Controls.OfType<BaseTextBtn>())
                    {
                        b.SelModel.IsSelect = (PickType)b.Tag == selectType;
                        b.Invalidate();
                    }
                };
                panel.Controls.Add(btn);
            }
            BackColor = Color.White;
            Controls.Add(panel);
        }

        public void SaveData()
        {
            BufferList.SelectPickType = selectType;
        }
    }
}
