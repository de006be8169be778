/*
 * Reads and writes the local SysSetting table and clears base data. ResetSqlDataInfo and
 * SetTransFlag both empty TransType, which CommonBll.DataIntegrityCheck reads as a reason to
 * download base data again.
 */
using System.Collections.Generic;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    public class SysSettingBLL
    {
        /// <summary>
        /// 全部系统设置；表还不存在时为空
        /// </summary>
        public List<SysSetting> GetList()
        {
            // Only SQLiteException is caught, such as a missing table; other errors still
            // propagate.
            try
            {
                return SQLiteHelper.ExecuteList<SysSetting>("select * from SysSetting");
            }
            catch (System.Data.SQLite.SQLiteException)
            {
                return new List<SysSetting>();
            }
        }

        /// <summary>
        /// 新增或更新一条设置（名称、可改标志、说明为空时保留原值）
        /// </summary>
        public void AddSysSetting(SysSetting setting)
        {
            // The update changes an existing row, then the insert adds one only if the Id is still
            // absent; an empty Name, ModifiableFlag or Description keeps the stored value, while
            // Value is overwritten even with an empty string.
            SQLiteHelper.ExecuteNonQuery(@"update SysSetting set Value=@Value, Name=coalesce(nullif(@Name,''), Name),
                    ModifiableFlag=coalesce(nullif(@ModifiableFlag,''), ModifiableFlag), Description=coalesce(nullif(@Description,''), Description) where Id=@Id;
                insert into SysSetting(Id, Name, Value, ModifiableFlag, Description) select @Id, @Name, @Value, @ModifiableFlag, @Description
                where not exists(select 1 from SysSetting where Id=@Id);",
                "@Id", setting.Id, "@Name", setting.Name ?? "", "@Value", setting.Value ?? "", "@ModifiableFlag", setting.ModifiableFlag ?? "", "@Description", setting.Description ?? "");
        }

        /// <summary>
        /// 清空本地基础资料（保留系统设置），下次启动时重新下载
        /// </summary>
        public bool ResetSqlDataInfo()
        {
            // System settings survive; emptying TransType, Branch and Operator is what makes the
            // next integrity check ask for a download.
            SQLiteHelper.ExecuteNonQuery(@"delete from Operator; delete from Branch; delete from PickBranchItem; delete from Picking; delete from PickingItem;
                delete from PickingOperator; delete from PurchaseGroup; delete from PurchaseGroupEntry; delete from PurchaseGroupOperator; delete from DeliveryWay;
                delete from DeliveryWayEntry; delete from DictTable; delete from TareSetting; delete from Unit; delete from Item; delete from ItemCls;
                delete from FreshNeedReceiveItem; delete from ItemBarcodeUnit; delete from ItemBarcodeUnitBranch; delete from Promotion; delete from TransType;");
            return true;
        }

        /// <summary>
        /// 标记基础资料需要全部重新同步
        /// </summary>
        public void SetTransFlag()
        {
            SQLiteHelper.ExecuteNonQuery("delete from TransType");
        }
    }
}
