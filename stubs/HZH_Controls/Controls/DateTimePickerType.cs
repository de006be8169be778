// Stand-in for HZH_Controls' DateTimePickerType (what a date picker lets the user choose); TellaRel
// only uses Date.
namespace HZH_Controls.Controls
{
    public enum DateTimePickerType
    {
        /// <summary>
        /// 只选日期
        /// </summary>
        Date
    }
}
