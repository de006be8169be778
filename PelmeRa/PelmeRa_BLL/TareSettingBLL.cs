/*
 * Reads preset tare weights from local SQLite, all of them or those a system setting selects.
 */
using System.Collections.Generic;
using System.Linq;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    public class TareSettingBLL
    {
        /// <summary>
        /// 全部预置皮重
        /// </summary>
        public List<TareSetting> GetDataList()
        {
            return SQLiteHelper.ExecuteList<TareSetting>("select * from TareSetting order by Id");
        }

        /// <summary>
        /// 设置 Pick_TareSettingSelect（如 "3,7"）所选的皮重，按所选顺序
        /// </summary>
        public List<TareSetting> GetSettingDataList()
        {
            string select = (SQLiteHelper.ExecuteScalar("select Value from SysSetting where Id='Pick_TareSettingSelect'") ?? "").ToString();
            List<TareSetting> all = GetDataList();
            // Keeps the setting's order and drops unknown ids, so "7,3,9" without tare 9 gives 7
            // then 3; ids are not trimmed, so "3, 7" misses 7.
            return select.Split(',').Select(id => all.Find(t => t.Id == id)).Where(t => t != null).ToList();
        }
    }
}
