using PelmeRa_Model;

namespace TellaRel.Pick.UserControls
{
    /// <summary>
    /// 预置筐按钮：点击时记为 TareSettingControl.SelTare；多选时切换这个筐的 IsSelect，最多 2 个
    /// </summary>
    public class TareButton : PickTileButton
    {
        public TareSetting tareSetting { get; private set; }

        public TareButton(TareSetting tare)
        {
            tareSetting = tare;
            Text = string.IsNullOrEmpty(tare.Name) ? "" : string.Format("{0}\n{1}kg", tare.Name, tare.TareWeight);
        }

        protected override bool ShowSelected { get { return TareSettingControl.Multiple ? tareSetting.IsSelect : IsSelect; } }

        protected override void Choose()
        {
            TareSettingControl.SelTare = tareSetting;
            if (TareSettingControl.Multiple)
            {
                if (!tareSetting.IsSelect && TareSettingControl.DatalList.FindAll(t => t.IsSelect).Count >= 2)
                {
                    MessageHelper.ShowInfo("最多只能选择2个预置筐");
                    return;
                }
                tareSetting.IsSelect = !tareSetting.IsSelect;
            }
        }
    }
}
