/*
 * Turns one synced fresh-goods receiving record into SQLite commands on the FreshNeedReceiveItem
 * table. Each command property creates its SQLiteCommand on PosDataConn the first time it is read,
 * binds values from Entity, and returns that same object on every later read. IsDelete reports
 * whether the record's Func flag marks a deletion. KeyWordValue and the two key-name properties
 * identify the row by FlowId, which is the column the update and delete match on.
 */
using CybeLix;
using Quanerel.Core;

namespace PriroVex.Entity
{
    /// <summary>
    /// 生鲜待收货：FreshNeedReceiveItemEntity 写入本地 FreshNeedReceiveItem 表，按 FlowId。
    /// 本机的收货状态 ReceivingState 只由收货界面写，同步不改它。
    /// </summary>
    [ApiClientType(typeof(PickingClient))]
    public class FreshNeedReceiveItemEntityAgent
        : EntityAgent<FreshNeedReceiveItemEntity>
    {
        /// <summary>
        /// Only stores the entity in EntityAgent; the command properties read their parameter
        /// values from it.
        /// </summary>
        public FreshNeedReceiveItemEntityAgent(FreshNeedReceiveItemEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "生鲜待收货"; }
        }

        /// <summary>
        /// Func is upper-cased before the comparison, so both "d" and "D" mark a deletion and any
        /// other value does not.
        /// </summary>
        public override bool IsDelete
        {
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        /// <summary>
        /// FlowId as text through VarToStr, so a null or DBNull FlowId gives an empty string.
        /// </summary>
        public override string KeyWordValue
        {
            get { return BaseUtil.VarToStr(Entity.FlowId); }
        }

        #region SQLite

        /// <summary>
        /// Has no where clause and no parameters, so it empties the whole table, including
        /// ReceivingState values set on this machine, and its effect does not depend on Entity.
        /// </summary>
        public override System.Data.IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _deleteAllCmd.CommandText = @"delete from FreshNeedReceiveItem ";
                }
                return _deleteAllCmd;
            }
        }

        public override System.Data.IDbCommand InsertCommand
        {
            get
            {
                // Built only on the first read, so the parameter values are those of Entity at
                // that moment; this getter never sets them again.
                if (_insertCommand == null)
                {
                    _insertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Every column except ReceivingState is listed, so a new row gets that
                    // column's table default of '0'.
                    _insertCommand.CommandText = @"insert into FreshNeedReceiveItem(FlowId,SheetId,BranchId,ItemId,Barcode,
                        PurchaseQty,ReceivingQty,HasReceivingQty,DiffQty,PurchasePrice,
                        SubAmt,SupplierId,SupplierName,OperId,OperName,
                        TareWeight,PurchaseFactor,OperDate)
                        values (@FlowId,@SheetId,@BranchId,@ItemId,@Barcode,
                        @PurchaseQty,@ReceivingQty,@HasReceivingQty,@DiffQty,@PurchasePrice,
                        @SubAmt,@SupplierId,@SupplierName,@OperId,@OperName,
                        @TareWeight,@PurchaseFactor,@OperDate);";
                    // Text columns pass through VarToStr, so a null value is stored as an empty
                    // string instead of NULL; FlowId and the quantity, price and amount columns
                    // are bound as the entity holds them.
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FlowId", Entity.FlowId));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SheetId", BaseUtil.VarToStr(Entity.SheetId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchaseQty", Entity.PurchaseQty));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ReceivingQty", Entity.ReceivingQty));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@HasReceivingQty", Entity.HasReceivingQty));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@DiffQty", Entity.DiffQty));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchasePrice", Entity.PurchasePrice));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SubAmt", Entity.SubAmt));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SupplierId", BaseUtil.VarToStr(Entity.SupplierId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SupplierName", BaseUtil.VarToStr(Entity.SupplierName)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperId", BaseUtil.VarToStr(Entity.OperId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperName", BaseUtil.VarToStr(Entity.OperName)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@TareWeight", Entity.TareWeight));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchaseFactor", Entity.PurchaseFactor));
                    // Only the day is written, as yyyy-MM-dd text, so a record taken at any hour
                    // is stored as that day alone.
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperDate", Entity.OperDate.ToString("yyyy-MM-dd")));
                }
                return _insertCommand;
            }
        }

        /// <summary>
        /// Reads the same way as InsertCommand: created once, with values fixed when it is built.
        /// </summary>
        public override System.Data.IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // ReceivingState is not in the set list, so the local receiving state survives
                    // a resync. A FlowId that is not in the table updates no row and raises no
                    // error.
                    _updateCommand.CommandText = @"update FreshNeedReceiveItem set SheetId=@SheetId,BranchId=@BranchId,ItemId=@ItemId,Barcode=@Barcode,PurchaseQty=@PurchaseQty,
                        ReceivingQty=@ReceivingQty,HasReceivingQty=@HasReceivingQty,DiffQty=@DiffQty,PurchasePrice=@PurchasePrice,SubAmt=@SubAmt,
                        SupplierId=@SupplierId,SupplierName=@SupplierName,OperId=@OperId,OperName=@OperName,TareWeight=@TareWeight,
                        PurchaseFactor=@PurchaseFactor,OperDate=@OperDate
                        where FlowId=@FlowId;";
                    // Parameters are bound by name, so their order here does not need to follow
                    // the order in the SQL text.
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FlowId", Entity.FlowId));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SheetId", BaseUtil.VarToStr(Entity.SheetId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchaseQty", Entity.PurchaseQty));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ReceivingQty", Entity.ReceivingQty));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@HasReceivingQty", Entity.HasReceivingQty));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@DiffQty", Entity.DiffQty));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchasePrice", Entity.PurchasePrice));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SubAmt", Entity.SubAmt));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SupplierId", BaseUtil.VarToStr(Entity.SupplierId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@SupplierName", BaseUtil.VarToStr(Entity.SupplierName)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperId", BaseUtil.VarToStr(Entity.OperId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperName", BaseUtil.VarToStr(Entity.OperName)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@TareWeight", Entity.TareWeight));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchaseFactor", Entity.PurchaseFactor));
                    // Same day-only format as the insert, so an update also drops the time of day.
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@OperDate", Entity.OperDate.ToString("yyyy-MM-dd")));
                }
                return _updateCommand;
            }
        }

        public override System.Data.IDbCommand DeleteCommand
        {
            get
            {
                if (_deleteCommand == null)
                {
                    _deleteCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // FlowId is the primary key, so at most one row is removed; if no row matches,
                    // nothing is deleted.
                    _deleteCommand.CommandText = @"delete from FreshNeedReceiveItem where FlowId=@FlowId;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FlowId", Entity.FlowId));
                }
                return _deleteCommand;
            }
        }

        #endregion

        /// <summary>
        /// Both key names are FlowId, the column the delete and update match on and the value
        /// KeyWordValue returns as text.
        /// </summary>
        public override string PrimaryKeyFieldCode
        {
            get { return "FlowId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "FlowId"; }
        }
    }
}
