namespace TellaRel.UserControls.TextBox
{
    /// <summary>
    /// 数量、金额输入框（与 TextBox_Watermark 相同）
    /// </summary>
    public class TextBox_Number : TextBox_Watermark
    {
    }
}
