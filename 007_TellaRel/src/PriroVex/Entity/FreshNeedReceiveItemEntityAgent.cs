using CybeLix;
using Quanerel.Core;
using System.Data;

namespace PriroVex.Entity
{
    /// <summary>
    /// 生鲜待收货：FreshNeedReceiveItemEntity 写入本地 FreshNeedReceiveItem 表，按 FlowId。
    /// 本机的收货状态 ReceivingState 只由收货界面写，同步不改它。
    /// </summary>
    [ApiClientType(typeof(PickingClient))]
    public class FreshNeedReceiveItemEntityAgent : EntityAgent<FreshNeedReceiveItemEntity>
    {
        private const string Columns = "FlowId, SheetId, BranchId, ItemId, Barcode, PurchaseQty, ReceivingQty, HasReceivingQty, DiffQty, PurchasePrice, SubAmt, SupplierId, SupplierName, OperId, OperName, TareWeight, PurchaseFactor, OperDate";

        public FreshNeedReceiveItemEntityAgent(FreshNeedReceiveItemEntity entity) : base(entity) { }

        public override string Name { get { return "生鲜待收货"; } }

        public override bool IsDelete { get { return Entity.Func.ToUpper().Equals("D"); } }

        public override string KeyWordValue { get { return BaseUtil.VarToStr(Entity.FlowId); } }

        public override IDbCommand DeleteAllCmd
        {
            get { return _deleteAllCmd ?? (_deleteAllCmd = NewCommand("delete from FreshNeedReceiveItem")); }
        }

        public override IDbCommand InsertCommand
        {
            get { return _insertCommand ?? (_insertCommand = NewCommand("insert into FreshNeedReceiveItem(" + Columns + ") values(@" + Columns.Replace(", ", ", @") + ")", Values())); }
        }

        public override IDbCommand UpdateCommand
        {
            get
            {
                return _updateCommand ?? (_updateCommand = NewCommand(@"update FreshNeedReceiveItem set SheetId=@SheetId, BranchId=@BranchId, ItemId=@ItemId, Barcode=@Barcode,
                    PurchaseQty=@PurchaseQty, ReceivingQty=@ReceivingQty, HasReceivingQty=@HasReceivingQty, DiffQty=@DiffQty, PurchasePrice=@PurchasePrice, SubAmt=@SubAmt,
                    SupplierId=@SupplierId, SupplierName=@SupplierName, OperId=@OperId, OperName=@OperName, TareWeight=@TareWeight, PurchaseFactor=@PurchaseFactor,
                    OperDate=@OperDate where FlowId=@FlowId", Values()));
            }
        }

        public override IDbCommand DeleteCommand
        {
            get { return _deleteCommand ?? (_deleteCommand = NewCommand("delete from FreshNeedReceiveItem where FlowId=@FlowId", "@FlowId", Entity.FlowId)); }
        }

        private object[] Values()
        {
            return new object[] { "@FlowId", Entity.FlowId, "@SheetId", BaseUtil.VarToStr(Entity.SheetId), "@BranchId", BaseUtil.VarToStr(Entity.BranchId),
                "@ItemId", BaseUtil.VarToStr(Entity.ItemId), "@Barcode", BaseUtil.VarToStr(Entity.Barcode), "@PurchaseQty", Entity.PurchaseQty,
                "@ReceivingQty", Entity.ReceivingQty, "@HasReceivingQty", Entity.HasReceivingQty, "@DiffQty", Entity.DiffQty, "@PurchasePrice", Entity.PurchasePrice,
                "@SubAmt", Entity.SubAmt, "@SupplierId", BaseUtil.VarToStr(Entity.SupplierId), "@SupplierName", BaseUtil.VarToStr(Entity.SupplierName),
                "@OperId", BaseUtil.VarToStr(Entity.OperId), "@OperName", BaseUtil.VarToStr(Entity.OperName), "@TareWeight", Entity.TareWeight,
                "@PurchaseFactor", Entity.PurchaseFactor, "@OperDate", Entity.OperDate.ToString("yyyy-MM-dd") };
        }

        public override string PrimaryKeyFieldCode { get { return "FlowId"; } }

        public override string PrimaryKeyDbCode { get { return "FlowId"; } }
    }
}
