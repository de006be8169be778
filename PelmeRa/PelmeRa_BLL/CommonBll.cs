/*
 * Decides whether local base data must be downloaded again, checking the SQLite file first and
 * then whether any of three tables is empty.
 */
using System;
using System.IO;
using PelmeRa_DAO;

namespace PelmeRa_BLL
{
    public class CommonBll
    {
        /// <summary>
        /// 本地基础资料是否需要重新下载：数据库不存在、没有同步记录（从未同步或已标记重新同步），
        /// 或门店、操作员资料为空
        /// </summary>
        public bool DataIntegrityCheck()
        {
            // Drops as many leading characters as "Data Source=" has, so the path is right only if
            // the connection string begins with that key.
            string file = SQLiteHelper.CreateConnectionString_Base().Substring("Data Source=".Length);
            if (!File.Exists(file))
            {
                return true;
            }
            try
            {
                return Convert.ToInt32(SQLiteHelper.ExecuteScalar("select count(*) from TransType")) == 0
                    || Convert.ToInt32(SQLiteHelper.ExecuteScalar("select count(*) from Branch")) == 0
                    || Convert.ToInt32(SQLiteHelper.ExecuteScalar("select count(*) from Operator")) == 0;
            }
            catch (Exception)
            {
                // 表还没有建立
                return true;
            }
        }
    }
}
