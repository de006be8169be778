/*
 * Supplies the fixed version string this build reports and stores in config.
 */
namespace TellaRel.UpgradeService
{
   public class AppVersion
    {
        public string CurrentVersion { get { return "V20.25.13.20220530"; } }
    }
}
