/*
 * Decides whether the client and its separate updater tool need upgrading, starts the updater, and
 * applies local database upgrades. NeedUpgrade and NeedUpTheUPgrader get the local and server
 * versions through VersionRetriever and ask VersionComparator whether the server's is newer. They
 * accept only server answers that carry a version, a folder and UpgradeType 99. LaunchUpgradeApp
 * finds PelmeRaPosUpgrade.exe by walking up from the assembly folder. UpgradeSql runs, in
 * ascending version order, every upgrade class in PelmeRa_Upgrade that is newer than the stored
 * database version, reports progress through the given BackgroundWorker, and then records the
 * highest version reached.
 */
using PriroVex.Util;
using CybeLix;
using TellaRel.App_Code;
using PelmeRa_Upgrade;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TellaRel.Pick;
using PriroVex;

namespace TellaRel.UpgradeService
{
    class UpgradeUtil
    {
        public static bool NeedUpgrade()
        {
            try
            {
                // A failure recorded less than a minute ago blocks a new check: for a failure
                // stored 30 seconds ago the difference is 0.5 minutes and the method returns
                // false. A missing or unparseable value skips this guard, and any exception while
                // reading it is logged and the check goes on.
                string lastUpgradeFailure = BufferList.GetSysSettingById("lastUpgradeFailure").Value;
                DateTime dt = DateTime.Now.AddYears(-1);
                if (lastUpgradeFailure==null)
                {
                    lastUpgradeFailure = "";
                }
                if (DateTime.TryParse(lastUpgradeFailure.ToString(), out dt))
                {
                    if ((DateTime.Now - dt).TotalMinutes < 1)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("UpgradeService", "NeedUpgrade", "", "验证服务器端版本号确认是否需升级出现异常，从注册表读取最后失败的日期", ex);
            }
            var clientVersion = VersionRetriever.GetClientPosVersion();
            var serverVersion = VersionRetriever.GetServerVersion(clientVersion);

            // When offline or on a server error, GetServerVersion returns UpgradeType 0, which
            // fails this test.
            if (string.IsNullOrEmpty(serverVersion.ServerVersion) || string.IsNullOrEmpty(serverVersion.UpgradeFoder) || serverVersion.UpgradeType != 99 || serverVersion == null)
            {
                return false;
            }

                // Unlike in NeedUpTheUPgrader, this call sits outside any try, so a version that
                // Compare rejects throws to the caller instead of answering false.
                return VersionComparator.Compare(serverVersion.ServerVersion, clientVersion.ClientVersion) > 0;
        }

        /// <summary>
        /// Both ref arguments are assigned first, so the caller receives the updater's local and
        /// server version info even when the answer is false.
        /// </summary>
        public  static bool NeedUpTheUPgrader(ref ServerInfo posUpdaterServerVersion, ref ClientUpgradeInfo posUpdaterClientVersion)
        {
            try
            {
                posUpdaterClientVersion = VersionRetriever.GetPosUpdateVersion();
                posUpdaterServerVersion = VersionRetriever.GetPosUpdateServerVersion(posUpdaterClientVersion);
                // A missing updater exe gives an empty local version; offline, the server info
                // echoes it back with UpgradeType 0, so this branch answers false.
                if (string.IsNullOrEmpty(posUpdaterServerVersion.ServerVersion) || string.IsNullOrEmpty(posUpdaterServerVersion.UpgradeFoder) || posUpdaterServerVersion.UpgradeType != 99 || posUpdaterServerVersion == null)
                {
                    return false;
                }
                else
                {

                    // Ordered as NeedUpgrade orders the client's versions; an empty or unknown
                    // version throws into the catch below, which answers false.
                    return VersionComparator.Compare(posUpdaterServerVersion.ServerVersion, posUpdaterClientVersion.ClientVersion) > 0;
                }
            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("UpgradeService", "NeedUpTheUPgrader", "", "验证服务器端版本号确认(升级工具)是否需升级出现异常，从注册表读取最后失败的日期", ex);
            }
            return false;
        }

        /// <summary>
        /// Looks for the updater under the running assembly's folder and its ancestors, then starts
        /// it with this client's path as the argument. True once the updater has started.
        /// </summary>
        public static bool LaunchUpgradeApp()
        {
            try
            {
                var upgradeApp = SearchUpgradeDirInPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                if (string.IsNullOrEmpty(upgradeApp))
                {
                    throw new FileNotFoundException("未找到升级程序 PelmeRaPosUpgrade.exe");
                }
                // Every space becomes '^', so the client path is passed as a single space-free
                // argument.
                var appPath = Application.ExecutablePath.Replace(' ', '^');
                Process.Start(upgradeApp, appPath);//启动KMShopPosUpgrade.exe  
                return true;

            }
            catch (Exception ex)
            {
                LogRecorder.AddExceptionRec("UpgradeUtil", "LaunchUpgradeApp", "", "启动升级程序出现异常", ex);
                Notify.Alert(string.Format("启动升级程序出现异常:{0}",ExceptionAnalyst.Simplify(ex)),"提 示");
            }
            return false;
        }

        /// <summary>
        /// Searches searchDir and all its subfolders for the updater exe and returns the first
        /// match. With no match it retries from the parent, so each level rescans the subtree just
        /// searched, and it returns an empty string after the root. Errors from Directory.GetFiles
        /// are not caught here and reach LaunchUpgradeApp's catch.
        /// </summary>
        private static string SearchUpgradeDirInPath(string searchDir)
        {
            var upgradeApp = Directory.GetFiles(searchDir, "PelmeRaPosUpgrade.exe", SearchOption.AllDirectories);
            if (upgradeApp.Length > 0)
            {
                return upgradeApp[0];
            }
            var upDirInfo = Directory.GetParent(searchDir);
            if (upDirInfo != null)
            {
                return SearchUpgradeDirInPath(upDirInfo.FullName);
            }
            return "";
        }

        public static void UpgradeSql( BackgroundWorker backgroundWorker)
        {
            try
            {
                backgroundWorker.ReportProgress(0);
                PelmeRa_DAO.SQLiteHelper.CreateConnectionString_Base();
                // The database version reduced to digits only: "V1.2.3" gives 123.
                long versionNumber = Convert.ToInt64(_SysSetting.DBversionNumber.Replace(".", "").Replace("V", ""));

                long newVersionNumber = versionNumber;
                string newVersionStr = _SysSetting.DBversionNumber;
                Assembly upgradeAssembly = Assembly.Load("PelmeRa_Upgrade");

                // A class is picked when its name, with "Upgrade_V" and underscores removed, is a
                // number above the stored one. With 123 stored, Upgrade_V1_2_4 (124) runs and
                // Upgrade_V1_2_3 does not. Ordering by that number runs older steps first, and a
                // subclass whose name doesn't reduce to digits makes Convert throw.
                List<Type> types = (from t in upgradeAssembly.GetTypes()
                                    where t.IsSubclassOf(typeof(UpgradeHelperBase)) && Convert.ToInt64(t.Name.Replace("Upgrade_V", "").Replace("_", "")) > versionNumber//当前版本以后的数据库都行调用
                                    orderby Convert.ToInt64(t.Name.Replace("Upgrade_V", "").Replace("_", ""))
                                    select t).ToList();
                for (int i = 0; i < types.Count(); i++)
                {
                    // Each step runs UpgradeTrans first, then UpgradePos with an empty argument.
                    var upgradeHelper = Activator.CreateInstance(types[i]) as UpgradeHelperBase;
                    upgradeHelper.UpgradeTrans();
                    upgradeHelper.UpgradePos("");
                    long versionNumber2 = Convert.ToInt64(types[i].Name.Replace("Upgrade_V", "").Replace("_", ""));
                    // Keeps the highest version reached and its FileVersionNumber; with no steps,
                    // the stored version string is written back unchanged.
                    if (newVersionNumber < versionNumber2)
                    {
                        newVersionNumber = versionNumber2;
                        newVersionStr = upgradeHelper.FileVersionNumber;
                    }
                    // Percent of steps done: with 3 steps, the second gives 66.67 before VarToInt
                    // converts it, and the last gives 100.
                    int pos = Quanerel.Core.BaseUtil.VarToInt((i+1)* 1.0 / types.Count() * 100.0);
                 
                    backgroundWorker.ReportProgress(pos);
                }

                PelmeRa_DAO.SQLiteHelper.CreateConnectionString_Base();

                //更新本地FileVersionNumber信息
                PelmeRa_Upgrade.UpgradeHelperBase.UpgradePosVersion(newVersionStr);
            }
            catch (Exception ex)
            {
                // Any failure skips UpgradePosVersion, so steps already run stay applied while the
                // new version string is not written.
                Share.Log(ex.Message, false);
                MessageBox.Show(ex.ToString());
            }
        }
        public static void UpdateSqlite()
        {
            PelmeRa_Upgrade.UpgradeHelperBase.UpdateSqlite();
        }

    }
}
