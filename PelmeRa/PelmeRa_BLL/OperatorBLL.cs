/*
 * Checks operator credentials against the local Operator table.
 */
using System.Linq;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    public class OperatorBLL
    {
        /// <summary>
        /// 按编号和密码取操作员；不符时为 null
        /// </summary>
        public Operator Login(string id, string password)
        {
            // ifnull makes a null stored password equal an empty input; no match gives null.
            return SQLiteHelper.ExecuteList<Operator>("select * from Operator where Id=@Id and ifnull(Password,'')=@Password",
                "@Id", id ?? "", "@Password", password ?? "").FirstOrDefault();
        }
    }
}
