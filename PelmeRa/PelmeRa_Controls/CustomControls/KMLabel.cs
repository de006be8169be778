using System.Windows.Forms;

namespace PelmeRa_Controls.CustomControls
{
    /// <summary>
    /// 控件库的标签（与 Label 相同）
    /// </summary>
    public class KMLabel : Label
    {
    }
}
