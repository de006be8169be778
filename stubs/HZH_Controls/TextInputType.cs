// Stand-in for HZH_Controls' TextInputType (what a UCTextBoxEx accepts); TellaRel only uses NotControl.
namespace HZH_Controls
{
    public enum TextInputType
    {
        /// <summary>
        /// 不限制输入
        /// </summary>
        NotControl
    }
}
