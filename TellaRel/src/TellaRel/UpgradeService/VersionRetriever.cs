/*
 * Gathers local and server version information for the client and for its updater tool. Local
 * versions come from AppVersion or from the updater exe's file description. Server versions come
 * from UpgradeClient only while FrmPickMenuNew.isInternet is set; otherwise the methods fall back
 * to an answer that echoes the local version with UpgradeType 0, which UpgradeUtil treats as no
 * upgrade.
 */
using CybeLix;
using TellaRel.Pick;
using PriroVex;
using PriroVex.Util;
using System;
using System.Diagnostics;
using System.IO;

namespace TellaRel.UpgradeService
{
    public class VersionRetriever
    {
        public static ClientPosInfo GetClientPosVersion()
        {
            var posInfo = new ClientPosInfo();
            posInfo.ClientVersion = new AppVersion().CurrentVersion;

            return posInfo;
        }
        public static ClientUpgradeInfo GetPosUpdateVersion()
        {
            var posInfo = new ClientUpgradeInfo();
            string pathUpgrade = string.Empty;
            // Looks in an Upgrade folder under the parent of the current working directory, not
            // the assembly folder that LaunchUpgradeApp searches from; if that folder is missing,
            // ClientVersion is not set.
            string StrPath =System.IO.Path.Combine(System.IO.Directory.GetParent(Environment.CurrentDirectory).FullName, "Upgrade");
            if (!Directory.Exists(StrPath))
            {
                pathUpgrade = string.Empty;
            }
            else
            {
                try
                {
                    FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Path.Combine(StrPath, "PelmeRaPosUpgrade.exe"));
                    // A file description with an underscore after its first character supplies the
                    // text between the first and second underscores, so "Tool_V10.2001.02.03.04"
                    // gives V10.2001.02.03.04; otherwise this fixed version is used. A missing exe
                    // or any other exception gives an empty version.
                    pathUpgrade = "V10.2000.01.01.01";
                    if (fileVersion.FileDescription.IndexOf('_') > 0)
                    {
                        pathUpgrade = fileVersion.FileDescription.Split('_')[1];
                    }
                }
                catch (Exception)
                {
                    pathUpgrade = string.Empty;
                }

                posInfo.ClientVersion = pathUpgrade;
            }
            return posInfo;
        }


        public static ServerInfo GetServerVersion(ClientPosInfo clientVersion)
        {
            // Default answer for offline or failed checks: echoing the local version with
            // UpgradeType 0 never passes UpgradeUtil's UpgradeType 99 test.
            ServerInfo serverInfo = new ServerInfo() { ServerVersion = clientVersion.ClientVersion, UpgradeType = 0 };
            try
            {
                if (FrmPickMenuNew.isInternet)
                {
                    serverInfo = new UpgradeClient().CheckVersion(clientVersion);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown to the user, then the default answer is returned.
                LogRecorder.AddExceptionRec("VersionRetriever", "GetServerVersion", "", "获取服务器端版本信息出现异常", ex);

                Notify.Alert("获取服务器端版本信息出现异常，请检查网络", "提 示");
            }

            return serverInfo;
        }

        public static ServerInfo GetPosUpdateServerVersion(ClientUpgradeInfo clientVersion)
        {
            // Same fallback as GetServerVersion, here for the updater's version.
            ServerInfo serverInfo = new ServerInfo() { ServerVersion = clientVersion.ClientVersion, UpgradeType = 0 };
            try
            {
                if (FrmPickMenuNew.isInternet)
                {
                    serverInfo = new UpgradeClient().CheckUpgradeVersion(clientVersion);
                }
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("VersionRetriever", "GetPosUpdateServerVersion", "", "获取服务器端版本信息出现异常", ex);

                Notify.Alert("获取服务器端版本信息出现异常，请检查网络", "提 示");
            }

            return serverInfo;
        }
    }
}
