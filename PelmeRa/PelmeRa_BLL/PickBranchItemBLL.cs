/*
 * Serves the picking screens from local SQLite: a picker's lines for a day, delivery routes, lines
 * waiting to upload, and recording pick results and upload marks. The two line readers share one
 * SELECT template whose {0} slot lets GetPickDataListAuto add a column. UpdateFlag links the
 * steps: lines with PickState 1 or 2 and UpdateFlag 0 are offered for upload, UpdateUpLoad or
 * UpdateEntry set it to 1, and once any of a picker's lines has it, GetIsEditPickInfo returns
 * false.
 */
using System.Collections.Generic;
using System.Linq;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    /// <summary>
    /// 拣货明细：本地 PickBranchItem 表（由同步填入），拣货员的行是其拣货组（PickingOperator/PickingItem）里的商品
    /// </summary>
    public class PickBranchItemBLL
    {
        /// <summary>
        /// {0} is filled by string.Format, so the template may hold no other braces; substr keeps
        /// ten characters, so an OperDate stored with a time still matches a yyyy-MM-dd date.
        /// </summary>
        private const string SelectLines = @"select p.FlowId, p.OperDate, p.BoxId, p.SheetId, p.Sequence, p.BranchId, b.Name as BranchName, p.BranchId as BranchCode,
            p.ItemId, p.ItemId as ItemCode, i.ItemName, i.ItemName as ItemSubName, p.Barcode, i.ItemClsId, c.Name as ItemClsName, i.UnitId as ItemUnitId,
            u.Name as ItemUnitName, i.ValuationFlag, coalesce(i.DeliveryFactor, 1) as DeliveryFactor, p.OperId, p.PsQty, p.PickQty, p.DiffQty, p.PickTime,
            p.PickState, p.SaleFlag, p.IsPrint, p.Memo, i.FreshFlag{0}
            from PickBranchItem p left join Item i on i.Id=p.ItemId left join Branch b on b.Id=p.BranchId
            left join ItemCls c on c.Id=i.ItemClsId left join Unit u on u.Id=i.UnitId
            where substr(p.OperDate, 1, 10)=@Date
            and p.ItemId in (select t.ItemId from PickingItem t join PickingOperator o on o.PickingNo=t.PickingNo where o.OperatoeId=@OperId)
            order by p.ItemId, p.BranchId, p.FlowId";

        /// <summary>
        /// 拣货员已上传过的行不能再改
        /// </summary>
        public bool GetIsEditPickInfo(string operId)
        {
            // ExecuteScalar gives null when no row matches, so true means none of this picker's
            // lines is marked uploaded.
            return SQLiteHelper.ExecuteScalar("select 1 from PickBranchItem where OperId=@OperId and UpdateFlag=1 limit 1", "@OperId", operId) == null;
        }

        /// <summary>
        /// 某日（yyyy-MM-dd）拣货员的拣货明细，带门店、商品、类别与单位资料
        /// </summary>
        public List<PickBranchItem> GetPickDataList(string operId, string operDate)
        {
            // An empty string removes the {0} slot, leaving the plain column list.
            return SQLiteHelper.ExecuteList<PickBranchItem>(string.Format(SelectLines, ""), "@Date", operDate, "@OperId", operId);
        }

        /// <summary>
        /// 同 GetPickDataList；IsHaveDistribute 为该行已分给这个拣货员（本地 PickTask）
        /// </summary>
        public List<PickBranchItem> GetPickDataListAuto(string operId, string operDate)
        {
            // exists yields 0 or 1 per line; the same @OperId and @Date values serve the filter
            // and this column.
            return SQLiteHelper.ExecuteList<PickBranchItem>(string.Format(SelectLines,
                ", exists(select 1 from PickTask k where k.PickFlowId=p.FlowId and k.LoginUserId=@OperId and k.SheetDate=@Date) as IsHaveDistribute"),
                "@Date", operDate, "@OperId", operId);
        }

        /// <summary>
        /// 配送路线及其门店
        /// </summary>
        public List<DeliveryWayItem> GetDeliveryWayData()
        {
            // One extra query per route fills its entries, ordered by Sequence.
            List<DeliveryWayItem> ways = SQLiteHelper.ExecuteList<DeliveryWayItem>("select ID, Name from DeliveryWay order by ID");
            foreach (DeliveryWayItem way in ways)
            {
                way.DeliveryWayList = SQLiteHelper.ExecuteList<DeliveryWayEntry>("select FlowId, BranchId, Sequence from DeliveryWayEntry where ID=@ID order by Sequence", "@ID", way.ID);
            }
            return ways;
        }

        /// <summary>
        /// 拣货员已拣（或缺货）而未上传的行
        /// </summary>
        public List<PickBranchItem> GetUploadDataList(string operId)
        {
            // coalesce counts a null UpdateFlag as not uploaded.
            return SQLiteHelper.ExecuteList<PickBranchItem>(@"select p.*, i.ItemName, i.UnitId as ItemUnitId from PickBranchItem p left join Item i on i.Id=p.ItemId
                where p.OperId=@OperId and p.PickState in ('1','2') and coalesce(p.UpdateFlag, 0)=0 order by p.FlowId", "@OperId", operId);
        }

        /// <summary>
        /// 标为已上传
        /// </summary>
        public void UpdateUpLoad(List<double> flowIds)
        {
            // One statement per id; an id that matches no row changes nothing.
            foreach (double flowId in flowIds)
            {
                SQLiteHelper.ExecuteNonQuery("update PickBranchItem set UpdateFlag=1 where FlowId=@FlowId", "@FlowId", flowId);
            }
        }

        /// <summary>
        /// 记下一行的拣货结果；uploaded 为服务端已收下
        /// </summary>
        public void UpdateEntry(PickBranchItem e, bool uploaded)
        {
            // uploaded false writes UpdateFlag 0, so saving a line again clears an earlier upload
            // mark.
            SQLiteHelper.ExecuteNonQuery(@"update PickBranchItem set PickState=@PickState, PickQty=@PickQty, DiffQty=@DiffQty, PickTime=@PickTime, OperId=@OperId,
                IsPrint=@IsPrint, UpdateFlag=@UpdateFlag where FlowId=@FlowId",
                "@PickState", e.PickState, "@PickQty", e.PickQty, "@DiffQty", e.DiffQty, "@PickTime", e.PickTime, "@OperId", e.OperId,
                "@IsPrint", e.IsPrint, "@UpdateFlag", uploaded ? 1 : 0, "@FlowId", e.FlowId);
        }
    }
}
