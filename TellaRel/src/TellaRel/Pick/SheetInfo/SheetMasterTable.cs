/*
 * Pairs a control name with its value, both as strings set by the constructor.
 */
namespace TellaRel.Pick.SheetInfo
{
    public class SheetMasterTable
    {
        public SheetMasterTable(string name, string value)
        {
            this.ControlName = name;
            this.ControlValue = value;
        }

        public string ControlName { get; set; }

        public string ControlValue { get; set; }
    }
}
