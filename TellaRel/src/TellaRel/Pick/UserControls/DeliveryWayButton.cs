using PelmeRa_Model;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 配送路线按钮：点击时记为 DeliveryWayControl.SelectItem
    /// </summary>
    public class DeliveryWayButton : PickTileButton
    {
        public DeliveryWayItem Way { get; private set; }

        /// <summary>
        /// 圆角显示（方块按钮一律按同样方式绘制）
        /// </summary>
        public bool IsSetRound { get; set; }

        public DeliveryWayButton(DeliveryWayItem way)
        {
            Way = way;
            Text = way.Name ?? "";
        }

        protected override void Choose()
        {
            DeliveryWayControl.SelectItem = Way;
        }
    }
}
