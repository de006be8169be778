/*
 * Reads and writes the local SQLite tables behind fresh-goods receiving: category and item lists
 * for filters, one day's receiving lines with item names, the buyer list, and saving one receiving
 * line. Every call goes through SQLiteHelper with parameters given as name/value pairs. Null
 * filters become empty strings, which the SQL reads as no filter.
 */
using System.Collections.Generic;
using PelmeRa_DAO;
using PelmeRa_Model;

namespace PelmeRa_BLL
{
    /// <summary>
    /// 生鲜收货：本地 FreshNeedReceiveItem 表（由同步填入）与商品、类别、操作员资料
    /// </summary>
    public class FreshNeedReceiveItemBLL
    {
        /// <summary>
        /// 指定级别（如 "1,2"）的商品类别
        /// </summary>
        public List<SelectModel> GetItemClsListByLevel(string levels)
        {
            // Both the list and each ClsLevel are wrapped in commas and spaces are stripped, so
            // "1, 2" becomes ",1,2," and matches ClsLevel 1 or 2 but not 12.
            return SQLiteHelper.ExecuteList<SelectModel>("select Id, Name from ItemCls where ','||replace(@Levels,' ','')||',' like '%,'||ClsLevel||',%' order by Id",
                "@Levels", levels ?? "");
        }

        /// <summary>
        /// 生鲜商品；clsId 为类别（含其下级类别），code 为编号、条码或助记码的一部分，空为不筛选
        /// </summary>
        public List<SelectModel> GetFreshItemList(string clsId, string code)
        {
            // The category filter reaches one level down only (direct children by ParentId), not
            // grandchildren; the code filter is a substring match on any of the three codes.
            return SQLiteHelper.ExecuteList<SelectModel>(@"select Id, ItemName as Name, MnemonicCode, BarCode, ValuationFlag from Item
                where FreshFlag='1' and (@Cls='' or ItemClsId=@Cls or ItemClsId in (select Id from ItemCls where ParentId=@Cls))
                and (@Code='' or Id like '%'||@Code||'%' or BarCode like '%'||@Code||'%' or MnemonicCode like '%'||@Code||'%') order by Id",
                "@Cls", clsId ?? "", "@Code", code ?? "");
        }

        /// <summary>
        /// 某日（yyyy-MM-dd）的待收货明细，带商品名称
        /// </summary>
        public List<FreshNeedReceiveItem> GetReceiveDataList(string date)
        {
            // The left join keeps lines whose item is absent from Item, with ItemName null; date
            // is compared exactly, so it must use the yyyy-MM-dd form that SaveReceiveEntry
            // writes.
            return SQLiteHelper.ExecuteList<FreshNeedReceiveItem>(@"select f.*, i.ItemName from FreshNeedReceiveItem f left join Item i on i.Id=f.ItemId
                where f.OperDate=@Date order by f.SupplierId, f.FlowId", "@Date", date);
        }

        /// <summary>
        /// 采购员：采购组里的操作员；没有采购组时为全部操作员
        /// </summary>
        public List<SelectModel> GetOperatorList()
        {
            // OperatoeId is the join column as named in PurchaseGroupOperator; distinct keeps an
            // operator in several groups to one row.
            List<SelectModel> list = SQLiteHelper.ExecuteList<SelectModel>("select distinct o.Id, o.Name from Operator o join PurchaseGroupOperator g on g.OperatoeId=o.Id order by o.Id");
            // The second query runs only when the group join returns no rows.
            return list.Count > 0 ? list : SQLiteHelper.ExecuteList<SelectModel>("select Id, Name from Operator order by Id");
        }

        /// <summary>
        /// 记下一次收货：新增或改写该行，并标为已收货
        /// </summary>
        public void SaveReceiveEntry(FreshNeedReceiveItem e, bool isInsert)
        {
            // Both statements set ReceivingState to '1'; the update keys on FlowId and leaves
            // BranchId, ItemId, Barcode and OperDate as first inserted.
            string sql = isInsert
                ? @"insert into FreshNeedReceiveItem(FlowId, SheetId, BranchId, ItemId, Barcode, PurchaseQty, ReceivingQty, HasReceivingQty, DiffQty, PurchasePrice, SubAmt,
                    SupplierId, SupplierName, OperId, OperName, TareWeight, PurchaseFactor, OperDate, ReceivingState)
                    values(@FlowId, @SheetId, @BranchId, @ItemId, @Barcode, @PurchaseQty, @ReceivingQty, @HasReceivingQty, @DiffQty, @PurchasePrice, @SubAmt,
                    @SupplierId, @SupplierName, @OperId, @OperName, @TareWeight, @PurchaseFactor, @OperDate, '1')"
                : @"update FreshNeedReceiveItem set SheetId=@SheetId, PurchaseQty=@PurchaseQty, ReceivingQty=@ReceivingQty, HasReceivingQty=@HasReceivingQty,
                    DiffQty=@DiffQty, PurchasePrice=@PurchasePrice, SubAmt=@SubAmt, SupplierId=@SupplierId, SupplierName=@SupplierName, OperId=@OperId,
                    OperName=@OperName, TareWeight=@TareWeight, PurchaseFactor=@PurchaseFactor, ReceivingState='1' where FlowId=@FlowId";
            // OperDate is written as yyyy-MM-dd text, the form GetReceiveDataList compares
            // against.
            SQLiteHelper.ExecuteNonQuery(sql, "@FlowId", e.FlowId, "@SheetId", e.SheetId, "@BranchId", e.BranchId, "@ItemId", e.ItemId, "@Barcode", e.Barcode,
                "@PurchaseQty", e.PurchaseQty, "@ReceivingQty", e.ReceivingQty, "@HasReceivingQty", e.HasReceivingQty, "@DiffQty", e.DiffQty,
                "@PurchasePrice", e.PurchasePrice, "@SubAmt", e.SubAmt, "@SupplierId", e.SupplierId, "@SupplierName", e.SupplierName, "@OperId", e.OperId,
                "@OperName", e.OperName, "@TareWeight", e.TareWeight, "@PurchaseFactor", e.PurchaseFactor, "@OperDate", e.OperDate.ToString("yyyy-MM-dd"));
        }
    }
}
