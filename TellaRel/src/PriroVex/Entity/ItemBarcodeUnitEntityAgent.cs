/*
 * Turns one synced item-unit-barcode record into SQLite commands on ItemBarcodeUnit, each created
 * on PosDataConn on the first read and then reused. Besides the single-row insert, update and
 * delete, it offers a two-step removal: TempInsertCommand writes the record's Barcode into
 * Temp_Deleted, and TempDeleteCommand then removes every ItemBarcodeUnit row whose Barcode is
 * listed there. For each deleted record, the first command must run before the second.
 * InsertCommand and UpdateCommand get their parameters from AddParameters.
 */
using Quanerel.Core;
using CybeLix;

namespace PriroVex.Entity
{
    /// <summary>
    /// Item unit barcodes (商品多条码): a further barcode of an item with its own unit, factor and
    /// prices. Records are keyed by Barcode, on the entity and in the ItemBarcodeUnit table.
    /// </summary>
    [ApiClientType(typeof(ItemClient))]
    public class ItemBarcodeUnitEntityAgent
        : EntityAgent<ItemBarcodeUnitEntity>
    {
        public ItemBarcodeUnitEntityAgent(ItemBarcodeUnitEntity entity)
            : base(entity)
        {
        }

        public override string Name
        {
            get { return "商品多条码"; }
        }

        /// <summary>
        /// Func is upper-cased first, so "d" and "D" both mark a deletion.
        /// </summary>
        public override bool IsDelete
        {
            get { return Entity.Func.ToUpper().Equals("D"); }
        }

        /// <summary>
        /// A null or DBNull Barcode gives an empty string here and in every bound Barcode
        /// parameter.
        /// </summary>
        public override string KeyWordValue
        {
            get { return BaseUtil.VarToStr(Entity.Barcode); }
        }

        #region SQLite

        /// <summary>
        /// Like the other command properties, it is built once, and the Barcode is taken from
        /// Entity at that time.
        /// </summary>
        public override System.Data.IDbCommand TempInsertCommand
        {
            get
            {
                if (_tempInsertCommand == null)
                {
                    _tempInsertCommand = new System.Data.SQLite.SQLiteCommand(PosDataConn as System.Data.SQLite.SQLiteConnection);
                    // Temp_Deleted has the single text column Id, which holds the Barcode.
                    _tempInsertCommand.CommandText = @"insert into Temp_Deleted(Id) values(@Id) ";
                    _tempInsertCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Id", BaseUtil.VarToStr(Entity.Barcode)));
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
                    // Takes no parameters and reads nothing from Entity, so one run removes the
                    // rows of all barcodes gathered in Temp_Deleted so far. For example, with
                    // '111' and '222' there, both rows go at once. It deletes only from
                    // ItemBarcodeUnit and leaves the Temp_Deleted rows in place.
                    _tempDeleteCommand.CommandText = @"delete from ItemBarcodeUnit 
                         where exists(select 1 from Temp_Deleted where Temp_Deleted.Id=ItemBarcodeUnit.Barcode limit 1) ";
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
                    // No where clause: empties the whole table.
                    _deleteAllCmd.CommandText = @"delete from ItemBarcodeUnit ";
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
                    // Barcode is the table's primary key, so inserting a barcode that is already
                    // present fails.
                    _insertCommand.CommandText = @"insert into ItemBarcodeUnit(Barcode,ItemId,BarcodeName,UnitId,UnitFactor,RetailPrice,VipPrice,MinRetailPrice)
                                                 values (@Barcode,@ItemId,@BarcodeName,@UnitId,@UnitFactor,@RetailPrice,@VipPrice,@MinRetailPrice);";
                    // The update text uses the same eight parameter names, so both commands can
                    // share one binding routine.
                    AddParameters(_insertCommand);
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
                    // Sets every column except Barcode, which picks the row; a barcode that is not
                    // in the table updates nothing.
                    _updateCommand.CommandText = @"update ItemBarcodeUnit set ItemId=@ItemId,BarcodeName=@BarcodeName,UnitId=@UnitId,UnitFactor=@UnitFactor,
                                                 RetailPrice=@RetailPrice,VipPrice=@VipPrice,MinRetailPrice=@MinRetailPrice 
                                                 where Barcode=@Barcode;";
                    AddParameters(_updateCommand);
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
                    // Removes at most one row, because Barcode is the primary key.
                    _deleteCommand.CommandText = @"delete from ItemBarcodeUnit where Barcode=@Barcode;";
                    _deleteCommand.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
                }
                return _deleteCommand;
            }
        }

        /// <summary>
        /// The insert and the update take the same values.
        /// </summary>
        private void AddParameters(System.Data.IDbCommand command)
        {
            // Parameters are matched to the SQL by name, so this order does not need to follow the
            // column order of either statement.
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@Barcode", BaseUtil.VarToStr(Entity.Barcode)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@ItemId", BaseUtil.VarToStr(Entity.ItemId)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@BarcodeName", BaseUtil.VarToStr(Entity.BarcodeName)));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@UnitId", BaseUtil.VarToStr(Entity.UnitId)));
            // UnitFactor and the three prices are bound as the entity holds them; only the text
            // columns go through VarToStr.
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@UnitFactor", Entity.UnitFactor));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@RetailPrice", Entity.RetailPrice));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@VipPrice", Entity.VipPrice));
            command.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@MinRetailPrice", Entity.MinRetailPrice));
        }

        #endregion

        /// <summary>
        /// Both key names are Barcode, the column the update and delete match on.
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
