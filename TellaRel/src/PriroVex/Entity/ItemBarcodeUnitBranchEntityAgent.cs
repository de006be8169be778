/*
 * Turns one synced branch-price record into SQLite commands on ItemBarcodeUnitBranch, each created
 * on PosDataConn on the first read and then reused. The update and delete match a row on BranchId
 * and Barcode together. KeyWordValue and the two key-name properties give only the Barcode, so the
 * same barcode priced in several branches yields the same key text for each of those rows.
 */
using Quanerel.Core;
using CybeLix;

namespace PriroVex.Entity
{
    /// <summary>
    /// The branch's prices of item unit barcodes (商品多条码机构价), fetched for the terminal's branch.
    /// A row is keyed by BranchId and Barcode together; Temp_Deleted holds one key column, so a
    /// deleted row is removed at once by DeleteCommand and no temp commands are given.
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemBarcodeUnitBranchEntityAgent
        : EntityAgent<ItemBarcodeUnitBranchEntity>
    {
        public ItemBarcodeUnitBranchEntityAgent(ItemBarcodeUnitBranchEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "商品多条码机构价"; }
        }

        /// <summary>
        /// Func is upper-cased first, so "d" and "D" both count as a deletion.
        /// </summary>
        public override bool IsDelete
        {
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            get { return BaseUtil.VarToStr(Entity.Barcode); }
        }

        #region SQLite

        /// <summary>
        /// The command's text and parameters are fixed when it is first built.
        /// </summary>
        public override System.Data.IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // No where clause: removes the prices of every branch, not just the entity's
                    // branch.
                    _deleteAllCmd.CommandText = @"delete from ItemBarcodeUnitBranch ";
                }
                return _deleteAllCmd;
            }
        }

        public override System.Data.IDbCommand InsertCommand
        {
            get
            {
                if (_insertCommand == null)
                {
                    _insertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // The table declares no conflict clause, so inserting a (BranchId, Barcode)
                    // pair that is already present breaks the primary key and fails.
                    _insertCommand.CommandText = @"insert into ItemBarcodeUnitBranch(BranchId,Barcode,ItemId,BranchPrice)
                                                 values (@BranchId,@Barcode,@ItemId,@BranchPrice);";
                    // BranchId, Barcode and ItemId go through VarToStr, so null becomes an empty
                    // string; BranchPrice is bound as it stands.
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchPrice", Entity.BranchPrice));
                }
                return _insertCommand;
            }
        }

        public override System.Data.IDbCommand UpdateCommand
        {
            get
            {
                if (_updateCommand == null)
                {
                    _updateCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Only ItemId and BranchPrice change, and the two key columns pick the row.
                    // For example, branch B and barcode 690 with price 3.5 sets 3.5 on that single
                    // row, while other branches that sell barcode 690 keep their own prices.
                    _updateCommand.CommandText = @"update ItemBarcodeUnitBranch set ItemId=@ItemId,BranchPrice=@BranchPrice 
                                                 where BranchId=@BranchId and Barcode=@Barcode;";
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchPrice", Entity.BranchPrice));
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
                    // Both key columns are matched, so only this branch's row for the barcode is
                    // removed.
                    _deleteCommand.CommandText = @"delete from ItemBarcodeUnitBranch where BranchId=@BranchId and Barcode=@Barcode;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BranchId", BaseUtil.VarToStr(Entity.BranchId)));
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        /// <summary>
        /// Barcode alone; the commands bind BranchId themselves to reach a single row.
        /// </summary>
        public override string PrimaryKeyFieldCode
        {
            get { return "Barcode"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Barcode"; }
        }
    }
}
