/*
 * Plain settings holder with four public read-write properties and no validation or logic.
 */
namespace TellaRel.Pick
{
    public class SysSettingBaseView
    {
        public string Branch { get; set; }

        public bool ISEnabledTouch { get; set; }

        public string PosId { get; set; }
        public string Storages { get; set; }
    }
}
