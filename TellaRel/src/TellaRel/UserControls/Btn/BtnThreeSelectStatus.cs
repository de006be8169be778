using System.Windows.Forms;

namespace TellaRel.UserControls.Btn
{
    /// <summary>
    /// The three states follow the order default, select, selected, with values from 0 to 2.
    /// </summary>
    public enum BtnThreeSelectStatus
    {
        /// <summary>
        /// 默认
        /// </summary>
        Default = 0,
        /// <summary>
        /// 选择
        /// </summary>
        Select=1,
        /// <summary>
        /// 选中
        /// </summary>
        Selected=2
    }
}
