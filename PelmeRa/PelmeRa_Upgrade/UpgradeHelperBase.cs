using PelmeRa_DAO;

namespace PelmeRa_Upgrade
{
    /// <summary>
    /// 本地数据库升级：子类名为 Upgrade_V版本号（如 Upgrade_V10_2025_01_01_01），版本号高于已记录的
    /// System_Version_SQL 时按顺序执行
    /// </summary>
    public abstract class UpgradeHelperBase
    {
        /// <summary>
        /// 本次升级后的数据库版本，如 V10.2025.01.01.01
        /// </summary>
        public abstract string FileVersionNumber { get; }

        /// <summary>
        /// 同步记录（TransType、TransLog）的表结构
        /// </summary>
        public abstract void UpgradeTrans();

        /// <summary>
        /// 门店 POS 资料的表结构
        /// </summary>
        public abstract void UpgradePos(string branchId);

        /// <summary>
        /// 记录本地数据库版本（SysSetting.System_Version_SQL）
        /// </summary>
        public static void UpgradePosVersion(string version)
        {
            SQLiteHelper.ExecuteNonQuery(@"update SysSetting set Value=@Value where Id='System_Version_SQL';
                insert into SysSetting(Id, Name, Value, ModifiableFlag, Description) select 'System_Version_SQL', '数据库版本', @Value, '0', ''
                where not exists(select 1 from SysSetting where Id='System_Version_SQL');", "@Value", version);
        }

        /// <summary>
        /// 升级后整理数据库文件
        /// </summary>
        public static void UpdateSqlite()
        {
            SQLiteHelper.ExecuteNonQuery("vacuum");
        }
    }
}
