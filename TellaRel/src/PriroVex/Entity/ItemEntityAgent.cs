/*
 * Maps one product record from the server onto the local Item table. Each command getter creates
 * its SQLite command on PosDataConn on first read, caches it in a base-class field, and captures
 * the entity's values as parameters at that point. The sync engine makes a fresh agent for every
 * record, so nothing is shared between records except the connection. A record marked for deletion
 * is staged in Temp_Deleted. After the batch, TempDeleteCommand removes all staged Item rows at
 * once, while other records go through update-then-insert.
 */
using CybeLix;
using Quanerel.Core;

namespace PriroVex.Entity
{
    /// <summary>
    /// 商品：ItemEntity 写入本地 Item 表（实体的 ItemId 对应表的 Id）
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemEntityAgent
        : EntityAgent<ItemEntity>
    {
        public ItemEntityAgent(ItemEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "商品信息"; }
        }

        public override bool IsDelete
        {
            // Upper-cases Func before comparing, so "D" and "d" both mean delete. Every other Func
            // value is treated as an add or change.
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        public override string KeyWordValue
        {
            // String form of ItemId, the same value each command binds to @Id.
            get { return BaseUtil.VarToStr(Entity.ItemId); }
        }

        #region SQLite

        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                // Created only on the first read. Later reads return the same command with the
                // parameter values it captured then.
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    // Stages this item's Id. Nothing is removed from Item until TempDeleteCommand
                    // runs.
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ItemId)));
                }
                return _tempInsertCommand;
            }
        }

        public override System.Data.IDbCommand TempDeleteCommand
        {
            get
            {
                if (_tempDeleteCommand == null)
                {
                    _tempDeleteCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Parameterless, so it is the same for every Item agent. It deletes each Item
                    // row whose Id appears in Temp_Deleted, which the engine empties at the start
                    // of every table's sync.
                    _tempDeleteCommand.CommandText = @"delete from Item 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=Item.Id limit 1) ";
                }
                return _tempDeleteCommand;
            }
        }

        public override System.Data.IDbCommand DeleteAllCmd
        {
            get
            {
                if (_deleteAllCmd == null)
                {
                    _deleteAllCmd = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Does not depend on Entity, which lets the engine run it from an agent built
                    // around an empty ItemEntity when flowId is 0.
                    _deleteAllCmd.CommandText = @"delete from Item ";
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
                    // Fifteen columns, each bound by a parameter of the same name below. The
                    // Barcode property is written to the BarCode column.
                    _insertCommand.CommandText = @"insert into Item(Id,ItemName,BarCode,ScaleCode,MnemonicCode,
                        ItemClsId,UnitId,ValuationFlag,FreshFlag,ItemSize,
                        ParentId,RetailPrice,VipPrice,PurchasePrice,DeliveryFactor)
                        values (@Id,@ItemName,@BarCode,@ScaleCode,@MnemonicCode,
                        @ItemClsId,@UnitId,@ValuationFlag,@FreshFlag,@ItemSize,
                        @ParentId,@RetailPrice,@VipPrice,@PurchasePrice,@DeliveryFactor);";
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ItemId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemName", BaseUtil.VarToStr(Entity.ItemName)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BarCode", BaseUtil.VarToStr(Entity.Barcode)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ScaleCode", BaseUtil.VarToStr(Entity.ScaleCode)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@MnemonicCode", BaseUtil.VarToStr(Entity.MnemonicCode)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemClsId", BaseUtil.VarToStr(Entity.ItemClsId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@UnitId", BaseUtil.VarToStr(Entity.UnitId)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ValuationFlag", BaseUtil.VarToStr(Entity.ValuationFlag)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FreshFlag", BaseUtil.VarToStr(Entity.FreshFlag)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemSize", BaseUtil.VarToStr(Entity.ItemSize)));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ParentId", BaseUtil.VarToStr(Entity.ParentId)));
                    // The four numeric values are bound as they are. All values before them are
                    // converted with VarToStr.
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@RetailPrice", Entity.RetailPrice));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@VipPrice", Entity.VipPrice));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchasePrice", Entity.PurchasePrice));
                    _insertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@DeliveryFactor", Entity.DeliveryFactor));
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
                    // Sets the fourteen non-key columns, and Id appears only in the where clause.
                    // Zero affected rows means the item is new, and the engine then runs
                    // InsertCommand.
                    _updateCommand.CommandText = @"update Item set ItemName=@ItemName,BarCode=@BarCode,ScaleCode=@ScaleCode,MnemonicCode=@MnemonicCode,ItemClsId=@ItemClsId,
                        UnitId=@UnitId,ValuationFlag=@ValuationFlag,FreshFlag=@FreshFlag,ItemSize=@ItemSize,ParentId=@ParentId,
                        RetailPrice=@RetailPrice,VipPrice=@VipPrice,PurchasePrice=@PurchasePrice,DeliveryFactor=@DeliveryFactor
                        where Id=@Id;";
                    // Builds the same parameter list as InsertCommand separately. A new column has
                    // to be added to the SQL text and parameters of both commands.
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ItemId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemName", BaseUtil.VarToStr(Entity.ItemName)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BarCode", BaseUtil.VarToStr(Entity.Barcode)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ScaleCode", BaseUtil.VarToStr(Entity.ScaleCode)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@MnemonicCode", BaseUtil.VarToStr(Entity.MnemonicCode)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemClsId", BaseUtil.VarToStr(Entity.ItemClsId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@UnitId", BaseUtil.VarToStr(Entity.UnitId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ValuationFlag", BaseUtil.VarToStr(Entity.ValuationFlag)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@FreshFlag", BaseUtil.VarToStr(Entity.FreshFlag)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemSize", BaseUtil.VarToStr(Entity.ItemSize)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ParentId", BaseUtil.VarToStr(Entity.ParentId)));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@RetailPrice", Entity.RetailPrice));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@VipPrice", Entity.VipPrice));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@PurchasePrice", Entity.PurchasePrice));
                    _updateCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@DeliveryFactor", Entity.DeliveryFactor));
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
                    // The engine uses this command in the delete-then-insert path of Save, or for
                    // a delete when TempInsertCommand is null, which this class never returns.
                    _deleteCommand.CommandText = @"delete from Item where Id=@Id;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.ItemId)));
                }
                return _deleteCommand;
            }
        }

        #endregion

        public override string PrimaryKeyFieldCode
        {
            // The entity property holding the key. PrimaryKeyDbCode gives the matching column, so
            // ItemId is stored as Id.
            get { return "ItemId"; }
        }

        public override string PrimaryKeyDbCode
        {
            get { return "Id"; }
        }
    }
}
