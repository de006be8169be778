using System.Configuration;

namespace CybeLix
{
    /// <summary>
    /// Client settings taken from the program's config file.
    /// </summary>
    public class KMConfig
    {
        /// <summary>
        /// Secret put in front of the text that the Sys, Shoubei, Supplier and Upgrade GETs sign.
        /// Set by the appSettings key "KEY_SECRET"; empty unless set.
        /// </summary>
        public static string KEY_SECRET = ConfigurationManager.AppSettings["KEY_SECRET"] ?? string.Empty;
    }
}
