using System.Data;
using System.Linq;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    public class BranchBLL
    {
        /// <summary>
        /// 按编号取机构；没有时返回空的机构
        /// </summary>
        public Branch Load(string id)
        {
            return SQLiteHelper.ExecuteList<Branch>("select * from Branch where Id=@Id", "@Id", id ?? "").FirstOrDefault() ?? new Branch();
        }

        /// <summary>
        /// 机构列表；andWhereSuffix 为追加在条件后的 SQL 片段（如 " and UseFlag='1' order by Id "）
        /// </summary>
        public DataTable GetList(string andWhereSuffix)
        {
            return SQLiteHelper.ExecuteDataTable("select * from Branch where 1=1 " + andWhereSuffix);
        }
    }
}
