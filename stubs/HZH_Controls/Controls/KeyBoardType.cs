// Stand-in for HZH_Controls' KeyBoardType (which on-screen keyboard a UCTextBoxEx pops up); TellaRel
// only names the full English one, with the keyboard switched off.
namespace HZH_Controls.Controls
{
    public enum KeyBoardType
    {
        UCKeyBorderAll_EN
    }
}
