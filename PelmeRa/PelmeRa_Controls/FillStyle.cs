namespace PelmeRa_Controls
{
    /// <summary>
    /// 面板填充方式：Default 用背景色，Gradient 用 FillColorStart 到 FillColorEnd 的渐变
    /// </summary>
    public enum FillStyle
    {
        Default = 0,
        Gradient = 1
    }
}
